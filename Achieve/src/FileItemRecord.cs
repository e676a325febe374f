/*
 * Defines the abstract file-item record, a typed view over one row of the project's file-items
 * table in which each property reads or writes a fixed column slot, from 0 for the Guid id through
 * 12 for the categories text. Each constructor fills or wraps the row and then assigns a fresh
 * Guid when the stored id fails DataRecord.IsValidId. Lookups, selects, property metadata and the
 * record's table binding all go through the dataset's FileItems table, so those calls need an
 * owning ProjectDataSet. Copies are always built as FileItemRecordWithDefaults, the concrete
 * subclass.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using Dalriza.Record;
using Dalriza.Achieve.EFL;

public abstract class FileItemRecord : ScheduleRecordBase
{
    /// <summary>
    /// Creates a record in the given dataset. InitializeRecord runs first, so a valid id it
    /// supplies is kept; only a missing or invalid one is replaced.
    /// </summary>
    public FileItemRecord(ProjectDataSet database)
    {
        database.FileItems.InitializeRecord(this);
        if (!DataRecord.IsValidId(FileItemId))
        {
            FileItemId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Copies another record's column values into this one through the source's own FileItems
    /// table. A source with no database cannot be copied and raises ArgumentException.
    /// </summary>
    public FileItemRecord(FileItemRecord copyRecord)
    {
        ProjectDataSet database = copyRecord.Database;
        if (database != null)
        {
            database.FileItems.CopyRecord(copyRecord, this);
            // The copied id is kept when valid, so source and copy can share a FileItemId until
            // one of them is changed.
            if (!DataRecord.IsValidId(FileItemId))
            {
                FileItemId = Guid.NewGuid();
            }
        }
        else
        {
            throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
        }
    }

    /// <summary>
    /// Wraps a row that already sits in a DataView-backed list; an invalid id in that row is
    /// overwritten with a new Guid.
    /// </summary>
    public FileItemRecord(DataRowView dataRowView, DataViewRecordList sourceComponent) : base(dataRowView, sourceComponent)
    {
        if (!DataRecord.IsValidId(FileItemId))
        {
            FileItemId = Guid.NewGuid();
        }
    }

    public FileItemRecord(DataRow dataRow) : base(dataRow)
    {
        if (!DataRecord.IsValidId(FileItemId))
        {
            FileItemId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Looks the id up in the dataset's FileItems table and returns whatever FindById yields for
    /// it.
    /// </summary>
    public static FileItemRecordWithDefaults LoadById(ProjectDataSet database, Guid fileItemId)
    {
        return database.FileItems.FindById(fileItemId);
    }

    /// <summary>
    /// Returns the records that the table's SelectBase matches for the criteria.
    /// </summary>
    public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria recordSelectCriteria)
    {
        return database.FileItems.SelectBase(recordSelectCriteria);
    }

    public override DataRecord CopyShallow()
    {
        // Casts this to FileItemRecordWithDefaults, so calling it on any other subclass throws
        // InvalidCastException.
        return new FileItemRecordWithDefaults((FileItemRecordWithDefaults)this);
    }

    public override DataRecord CopyDeep(Hashtable copyTable)
    {
        // A null copy table is replaced by an empty one, so callers may start a deep copy without
        // providing one.
        if (copyTable == null)
        {
            copyTable = new Hashtable();
        }

        DataRecord component1 = this.CopyShallow();
        this.CopyDeepChildren((FileItemRecordWithDefaults)component1, copyTable);

        return component1;
    }

    /// <summary>
    /// Fills in defaults before delegating the search: a null display name becomes
    /// RecordDisplayName, and a null matching value or matching source becomes this record. The
    /// type display name passed in is always replaced by this record's own.
    /// </summary>
    public override void PerformSearch(SearchContext searcher, ArrayList resultSet, string recordDisplayName, string recordTypeDisplayName, string searchText, object matchingValue, object matchingRecordSource, object recordDisplaySource)
    {
        if (recordDisplayName == null)
        {
            recordDisplayName = this.RecordDisplayName;
        }

        recordTypeDisplayName = this.RecordTypeDisplayName;

        if (matchingRecordSource == null)
        {
            matchingRecordSource = this;
        }

        if (matchingValue == null)
        {
            matchingValue = this;
        }

        base.PerformSearch(searcher, resultSet, recordDisplayName, recordTypeDisplayName, searchText, matchingValue, matchingRecordSource, recordDisplaySource);
    }

    /// <summary>
    /// Property metadata comes from the FileItems table, so Database must not be null here.
    /// </summary>
    public override PropertyInfo GetProperty(string propName)
    {
        return this.Database.FileItems.GetPropertyInfo(propName);
    }

    public override PropertyInfo[] GetProperties(params string[] propNames)
    {
        return this.Database.FileItems.GetPropertyInfos(propNames);
    }

    /// <summary>
    /// Reads the column named in GetIDFieldNames and turns DBNull into null, so callers see either
    /// null or the stored value.
    /// </summary>
    public static object ReadNullableValue(DataRow dataRow)
    {
        object val1 = dataRow[StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒲᓍ")];

        if (val1 is DBNull)
        {
            return null;
        }
        else
        {
            return val1;
        }
    }

    /// <summary>
    /// Same as ReadNullableValue but reads the requested DataRowVersion, such as Original or
    /// Current.
    /// </summary>
    public static object ReadNullableVersionedValue(DataRow dataRow, DataRowVersion version)
    {
        object val1 = dataRow[StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒲᓍ"), version];

        if (val1 is DBNull)
        {
            return null;
        }
        else
        {
            return val1;
        }
    }

    /// <summary>
    /// Returns a one-element list holding the same column name that ReadNullableValue reads.
    /// </summary>
    protected override ArrayList GetIDFieldNames()
    {
        string[] idFields = new string[1];
        idFields[0] = StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒲᓍ");

        return new ArrayList(idFields);
    }

    public override void PerformMergeConsistencyCheck()
    {
        base.PerformMergeConsistencyCheck();
    }

    private void CopyDeepChildren(FileItemRecordWithDefaults dstCompnt, Hashtable copyTable)
    {
    }

    protected override void InitializeDatabaseTable()
    {
        // The ProjectDataSet is found in the DataSet's ExtendedProperties; if the row has no
        // DataSet or that entry is null, no table is set.
        DataSet dataSet1 = this.DataSet;
        if (dataSet1 != null)
        {
            ProjectDataSet database1 = (ProjectDataSet)dataSet1.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (database1 != null)
            {
                this.SetDatabaseTable(database1.FileItems);
            }
        }
    }

    [Label("RecordId")]
    public override Object RecordId
    {
        get
        {
            return this.FileItemId;
        }
        // Unboxes to Guid: a value of another type throws InvalidCastException, and null throws
        // NullReferenceException.
        set
        {
            this.FileItemId = (Guid)value;
        }
    }

    [FieldName("FileItemId")]
    [Column("FileItemId")]
    public virtual Guid FileItemId
    {
        get
        {
            return ScheduleRecordBase.ToGuid(this[0]);
        }
        // Ids that fail IsValidId are stored as DBNull rather than as the raw value.
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[0] = value;
            }
            else
            {
                this[0] = System.DBNull.Value;
            }
        }
    }

    [SearchableField("Location", Dalriza.Record.SearchableFieldType.TextFree)]
    [FieldName("Location")]
    [Column("Location")]
    public virtual string Location
    {
        // Slot 1; the getter hands back the value or string.Empty when ValueOrDefault gives the
        // default.
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[1], string.Empty);
        }
        set
        {
            this[1] = value;
        }
    }

    [FieldName("Title")]
    [Column("Title")]
    [SearchableField("Title", Dalriza.Record.SearchableFieldType.TextFree)]
    public virtual string Title
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
        }
        set
        {
            this[2] = value;
        }
    }

    [Column("Description")]
    [FieldName("Description")]
    [SearchableField("Description", Dalriza.Record.SearchableFieldType.TextFree)]
    public virtual string Description
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
        }
        set
        {
            this[3] = value;
        }
    }

    [FieldName("HasCreationDate")]
    public virtual bool HasCreationDate
    {
        // True only when slot 4 holds something other than DBNull; CreationDate reads the same
        // slot through ToDateTime.
        get
        {
            return !(this[4] is System.DBNull);
        }
    }

    [FieldName("CreationDate")]
    [SearchableField("CreationDate", Dalriza.Record.SearchableFieldType.DateRange)]
    [Column("CreationDate")]
    public virtual DateTime CreationDate
    {
        get
        {
            return ScheduleRecordBase.ToDateTime(this[4]);
        }
        set
        {
            this[4] = value;
        }
    }

    [FieldName("HasLastUseDate")]
    public virtual bool HasLastUseDate
    {
        // Reports whether slot 5 is set. LastUseDate has only a getter here, so this class never
        // writes that slot.
        get
        {
            return !(this[5] is System.DBNull);
        }
    }

    [Column("LastUseDate")]
    [SearchableField("LastUseDate", Dalriza.Record.SearchableFieldType.DateRange)]
    [FieldName("LastUseDate")]
    public virtual DateTime LastUseDate
    {
        get
        {
            return ScheduleRecordBase.ToDateTime(this[5]);
        }
    }

    [Column("Folder")]
    [FieldName("Folder")]
    [SearchableField("Folder", Dalriza.Record.SearchableFieldType.TextFree)]
    public virtual string Folder
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[6], string.Empty);
        }
        set
        {
            this[6] = value;
        }
    }

    [FieldName("FolderType")]
    public virtual FolderType FolderType
    {
        // Slot 7 stores the enum as an int; ValueOrDefault falls back to FolderType.General.
        get
        {
            return (FolderType)ScheduleRecordBase.ValueOrDefault(this[7], (int)FolderType.General);
        }
        set
        {
            this[7] = (int)value;
        }
    }

    /// <summary>
    /// Integer view of slot 7 bound to the FolderType column; both accessors round-trip through the
    /// FolderType property.
    /// </summary>
    [Column("FolderType")]
    public virtual int FolderTypeAsint
    {
        get
        {
            return (int)this.FolderType;
        }
        set
        {
            this.FolderType = (FolderType)value;
        }
    }

    public static string FolderTypeToText(FolderType folderType)
    {
        return EnumDescription.GetName(folderType);
    }

    public static FolderType ParseFolderType(string folderType)
    {
        return (FolderType)EnumDescription.GetValue(typeof(FolderType), folderType);
    }

    /// <summary>
    /// Text form of FolderType via EnumDescription; setting it parses the text back and stores the
    /// enum's int in slot 7.
    /// </summary>
    [FieldName("FolderTypeText")]
    [Label("FolderTypeText")]
    public virtual string FolderTypeText
    {
        get
        {
            return FileItemRecord.FolderTypeToText(this.FolderType);
        }
        set
        {
            this.FolderType = FileItemRecord.ParseFolderType(value);
        }
    }

    [FieldName("HasReviewDate")]
    public virtual bool HasReviewDate
    {
        // Reports whether slot 8 is set, checked the same way as HasCreationDate.
        get
        {
            return !(this[8] is System.DBNull);
        }
    }

    [FieldName("ReviewDate")]
    [Column("ReviewDate")]
    [SearchableField("ReviewDate", Dalriza.Record.SearchableFieldType.DateRange)]
    public virtual DateTime ReviewDate
    {
        get
        {
            return ScheduleRecordBase.ToDateTime(this[8]);
        }
        set
        {
            this[8] = value;
        }
    }

    [FieldName("Keywords")]
    [Column("Keywords")]
    [SearchableField("Keywords", Dalriza.Record.SearchableFieldType.TextFree)]
    public virtual string Keywords
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[9], string.Empty);
        }
        set
        {
            this[9] = value;
        }
    }

    [FieldName("NeedsPurging")]
    [Column("NeedsPurging")]
    public virtual bool NeedsPurging
    {
        // Slot 10 holds the purge flag and reads as false when ValueOrDefault gives the default.
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[10], false);
        }
        set
        {
            this[10] = value;
        }
    }

    [SearchableField("Type", Dalriza.Record.SearchableFieldType.TextFree)]
    [Column("Type")]
    [FieldName("Type")]
    public virtual string Type
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[11], string.Empty);
        }
        set
        {
            this[11] = value;
        }
    }

    [FieldName("Categories")]
    [Column("Categories")]
    [SearchableField("Categories", Dalriza.Record.SearchableFieldType.TextFree)]
    public virtual string Categories
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[12], string.Empty);
        }
        set
        {
            this[12] = value;
        }
    }

    /// <summary>
    /// Type code 59 identifies file item records; GetRecordType returns the same number.
    /// </summary>
    public override int RecordType
    {
        get
        {
            return 59;
        }
    }

    /// <summary>
    /// Static counterpart of RecordType, so the code is available without an instance.
    /// </summary>
    public static int GetRecordType()
    {
        return 59;
    }

    #region Generated Code - Do Not Modify Manually

    /// <summary>
    /// Gets / Sets the collection to which this Record component is parented
    /// </summary>
    public virtual FileItemList Collection
    {
        // Cast of ParentCollection; a parent of another list type throws InvalidCastException.
        get
        {
            return (FileItemList)this.ParentCollection;
        }
        set
        {
            this.ParentCollection = value;
        }
    }

    /// <summary>
    /// Gets the Achieve database which the component works with
    /// </summary>
    public virtual ProjectDataSet Database
    {
        get
        {
            return (ProjectDataSet)this.DatabaseBase;
        }
    }

    #endregion // Generated Code - Do Not Modify Manually
    public override string RecordTypeDisplayName
    {
        get
        {
            // Decoded anew on each read.
            string displayName = StringDecoder.Decode("ᒯᓒᓕᓎᒉᒲᓝᓎᓖ");

            return displayName;
        }
    }

    public override string RecordDisplayName
    {
        get
        {
            // Always empty, so PerformSearch uses an empty display name when the caller passes
            // none.
            return string.Empty;
        }
    }

    public class RecordPlaceholder
    {
        public RecordPlaceholder()
        {
        }
    }
}
