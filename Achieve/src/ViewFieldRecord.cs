/*
 * Wraps one row of view-field settings as thirteen properties, each bound to a fixed position from
 * 0 to 12 of the record. The properties cover three Guid ids, visibility and position, label and
 * description, three widths and three further flags. Every constructor ends with a new Guid in
 * EntryId when the row or copy lacks a valid one. The Guid setters store DBNull in place of an
 * empty or rejected id, and the other getters pass fixed fallbacks to ValueOrDefault. The linked
 * CustomRecordViewData is looked up through Database and cached against the id it was found for.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// Provides accessor methods for an individual record view field entity.
/// </summary>
public class ViewFieldRecord : ScheduleRecordBase
{
    /// <summary>
    /// These hold the cached customization and the id it was looked up for.
    /// GetRecordViewCustomization compares the current id with this key before reusing the cache.
    /// </summary>
    private CustomRecordViewData _recordViewCustomization;
    private object _recordViewCustomizationKey;

    /// <summary>
    /// Constructor for ViewFieldRecord.
    /// </summary>
    public ViewFieldRecord(ProjectDataSet db)
    {
        // The table initializes the row first. A missing or invalid EntryId found afterwards is
        // replaced with a new Guid.
        db.RecordViewFields.InitializeRecord(this);
        if (!DataRecord.IsValidId(this.EntryId))
        {
            this.EntryId = System.Guid.NewGuid();
        }
    }
    /// <summary>
    /// Create a copy.
    /// </summary>
    public ViewFieldRecord(ViewFieldRecord record)
    {
        // The source must belong to a data set; otherwise ArgumentException is thrown and nothing
        // is copied. A valid EntryId brought over by CopyRecord is kept, so the copy can share the
        // source's id.
        ProjectDataSet db = record.Database;
        if (db != null)
        {
            db.RecordViewFields.CopyRecord(record, this);
            if (!DataRecord.IsValidId(this.EntryId))
            {
                this.EntryId = System.Guid.NewGuid();
            }
            return;
        }
        throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
    }
    /// <summary>
    /// Constructor for ViewFieldRecord.
    /// </summary>
    public ViewFieldRecord(System.Data.DataRowView dataRowView, DataViewRecordList collection) : 
            base(dataRowView, collection)
    {
        // A row loaded without a valid EntryId gets a new one here, which writes into position 0
        // of the record.
        if (!DataRecord.IsValidId(this.EntryId))
        {
            this.EntryId = System.Guid.NewGuid();
        }
    }
    /// <summary>
    /// Constructor for ViewFieldRecord.
    /// </summary>
    public ViewFieldRecord(System.Data.DataRow dataRow) : 
            base(dataRow)
    {
        if (!DataRecord.IsValidId(this.EntryId))
        {
            this.EntryId = System.Guid.NewGuid();
        }
    }
    
    /// <summary>
    /// Create a shallow copy of this record
    /// </summary>
    public override DataRecord CopyShallow()
    {
        return new RecordCopy((RecordCopy)(object)this);
    }
    
    /// <summary>
    /// Create a deep copy of this record
    /// </summary>
    public override DataRecord CopyDeep(Hashtable copyTable)
    {
        // A null copy table is replaced with a new one, so callers may pass null. The shallow copy
        // is the record that is returned.
        if (copyTable == null)
        {
            copyTable = new System.Collections.Hashtable();
        }
        DataRecord recordCopy = this.CopyShallow();
        this.CopyDeep(((RecordCopy)(object)(recordCopy)), copyTable);
        return recordCopy;
    }
    
    /// <summary>
    /// Provides the ability to search a record using multiple values
    /// </summary>
    public override void PerformSearch(SearchContext visitor, System.Collections.ArrayList results, string recordName, string recordType, string attachmentLocation, object obj1, object obj2, object obj3)
    {
        // Check for a record name
        if ((recordName == null))
        {
            // RecordDisplayName is always empty for this type, so a null name becomes the empty
            // string. Any recordType the caller passes is overwritten, and obj3 passes through
            // unchanged.
            recordName = RecordDisplayName;
        }
        // Use the record type display name
        recordType = RecordTypeDisplayName;
        // Check for a first object
        if ((obj1 == null))
        {
            obj1 = this;
        }
        // Check for a second object
        if ((obj2 == null))
        {
            obj2 = this;
        }
        // Do the search
        base.PerformSearch(visitor, results, recordName, recordType, attachmentLocation, obj1, obj2, obj3);
    }
    
    public static RecordCopy LoadById(ProjectDataSet db, System.Guid id)
    {
        return db.RecordViewFields.FindById(id);
    }
    public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet db, RecordSelectCriteria selector)
    {
        return db.RecordViewFields.SelectBase(selector);
    }
    /// <summary>
    /// Both property lookups go through Database, so a null Database makes them throw
    /// NullReferenceException.
    /// </summary>
    public override PropertyInfo GetProperty(string name)
    {
        return Database.RecordViewFields.GetPropertyInfo(name);
    }
    public override PropertyInfo[] GetProperties(params string[] names)
    {
        return Database.RecordViewFields.GetPropertyInfos(names);
    }
    public static object ReadNullableValue(System.Data.DataRow record)
    {
        // A DBNull in the column comes back as null, so callers test for null instead of DBNull.
        // Any other value is returned as stored.
        object obj = record[StringDecoder.Decode("ᒮᓗᓝᓛᓢᒲᓍ")];
        if ((obj is System.DBNull))
        {
            return null;
        }
        return obj;
    }
    public static object ReadNullableVersionedValue(System.Data.DataRow record, System.Data.DataRowVersion version)
    {
        // This applies the same mapping to a chosen row version. Asking for a version the row
        // lacks, such as Original on a newly added row, makes the DataRow indexer throw.
        object obj = record[StringDecoder.Decode("ᒮᓗᓝᓛᓢᒲᓍ"), version];
        if ((obj is System.DBNull))
        {
            return null;
        }
        return obj;
    }
    protected override System.Collections.ArrayList GetIDFieldNames()
    {
        // The id fields are these two column names, in this order, and a new list is built on
        // every call.
        string[] names = new string[] {
                StringDecoder.Decode("ᒮᓗᓝᓛᓢᒲᓍ"),
                StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒿᓒᓎᓠᒬᓞᓜᓝᓘᓖᓒᓣᓊᓝᓒᓘᓗᒮᓗᓝᓛᓢᒲᓍ")};
        return new System.Collections.ArrayList(names);
    }
    private void CopyDeep(RecordCopy copy, System.Collections.Hashtable hashtable)
    {
    }
    protected override void InitializeDatabaseTable()
    {
        // The owning ProjectDataSet is read from the data set's extended properties under a
        // decoded key. With no data set or no entry, the table is left unset. An entry of another
        // type makes the cast throw.
        System.Data.DataSet dataSet = DataSet;
        if ((dataSet != null))
        {
            ProjectDataSet db = ((ProjectDataSet)(dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")]));
            if ((db != null))
            {
                this.SetDatabaseTable(db.RecordViewFields);
            }
        }
    }
    /// <summary>
    /// Identifier uniquely identifies this record.
    /// </summary>
    [Label("RecordId")]
    public override object RecordId
    {
        get
        {
            return this.EntryId;
        }
        // Unboxing needs a Guid: any other type throws InvalidCastException, and null throws
        // NullReferenceException.
        set
        {
            this.EntryId = ((System.Guid)(value));
        }
    }
    
    [Column("EntryId")]
    [FieldName("EntryId")]
    public virtual System.Guid EntryId
    {
        get
        {
            return ScheduleRecordBase.ToGuid(this[0]);
        }
        set
        {
            // An id that DataRecord.IsValidId rejects is stored as DBNull instead of being written
            // as a value.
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
    
    [Column("RecordViewCustomizationEntryId")]
    [FieldName("RecordViewCustomizationEntryId")]
    public virtual System.Guid RecordViewCustomizationEntryId
    {
        get
        {
            return ScheduleRecordBase.ToGuid(this[1]);
        }
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[1] = value;
            }
            else
            {
                this[1] = System.DBNull.Value;
            }
        }
    }
    
    [FieldName("RecordViewFieldId")]
    [Column("RecordViewFieldId")]
    public virtual System.Guid RecordViewFieldId
    {
        get
        {
            return ScheduleRecordBase.ToGuid(this[2]);
        }
        set
        {
            // Unlike the other two ids, only Guid.Empty becomes DBNull here; every other Guid is
            // written without an IsValidId check.
            System.Guid guid = System.Guid.Empty;
            if (guid.Equals(value))
            {
                this[2] = System.DBNull.Value;
            }
            else
            {
                this[2] = value;
            }
        }
    }
    
    [Column("Visible")]
    [FieldName("Visible")]
    public virtual bool Visible
    {
        get
        {
            // Visible and AllowRowFiltering pass true as their ValueOrDefault fallback, while
            // Multiline and HasMultiline pass false.
            return ScheduleRecordBase.ValueOrDefault(this[3], true);
        }
        set
        {
            this[3] = value;
        }
    }
    
    [FieldName("VisiblePosition")]
    [Column("VisiblePosition")]
    public virtual int VisiblePosition
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[4], 0);
        }
        set
        {
            this[4] = value;
        }
    }
    
    [SearchableField("Label", SearchableFieldType.Text)]
    [Column("Label")]
    [FieldName("Label")]
    public virtual string Label
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[5], string.Empty);
        }
        set
        {
            this[5] = value;
        }
    }
    
    [Column("Description")]
    [FieldName("Description")]
    [SearchableField("Description", SearchableFieldType.Text)]
    public virtual string Description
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
    
    [FieldName("MaxWidth")]
    [Column("MaxWidth")]
    public virtual double MaxWidth
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[7], 0d);
        }
        set
        {
            // Setters write values as given, so nothing here keeps MinWidth at or below MaxWidth,
            // Width between them, or VisiblePosition non-negative.
            this[7] = value;
        }
    }
    
    [Column("MinWidth")]
    [FieldName("MinWidth")]
    public virtual double MinWidth
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[8], 0d);
        }
        set
        {
            this[8] = value;
        }
    }
    
    [FieldName("Width")]
    [Column("Width")]
    public virtual double Width
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[9], 0d);
        }
        set
        {
            this[9] = value;
        }
    }
    
    [Column("AllowRowFiltering")]
    [FieldName("AllowRowFiltering")]
    public virtual bool AllowRowFiltering
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[10], true);
        }
        set
        {
            this[10] = value;
        }
    }
    
    [FieldName("Multiline")]
    [Column("Multiline")]
    public virtual bool Multiline
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[11], false);
        }
        set
        {
            this[11] = value;
        }
    }
    
    [Column("HasMultiline")]
    [FieldName("HasMultiline")]
    public virtual bool HasMultiline
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[12], false);
        }
        set
        {
            this[12] = value;
        }
    }

    protected CustomRecordViewData GetRecordViewCustomization()
    {
        object key = RecordViewCustomizationEntryId;
        // The id is a boxed Guid, so key is never null. Example: with a cache found for id A, a
        // call made after the id changes to B sees the mismatch, drops the cache and looks up B.
        if (_recordViewCustomization != null)
        {
            if (key != null && key.Equals(_recordViewCustomizationKey))
            {
                return _recordViewCustomization;
            }
            _recordViewCustomization = null;
            _recordViewCustomizationKey = key;
        }
        // A lookup that finds nothing leaves the cache null, so the next call looks up again. With
        // no Database, any stale entry has already been dropped and null is returned.
        ProjectDataSet db = Database;
        if (db != null)
        {
            _recordViewCustomization = db.CustomRecordViews.FindById(key);
            _recordViewCustomizationKey = key;
        }
        return _recordViewCustomization;
    }
    
    public virtual CustomRecordViewData RecordViewCustomization
    {
        get
        {
            return GetRecordViewCustomization();
        }
    }
    
    public override int RecordType
    {
        get
        {
            // RecordType and StaticRecordType return the same value, so both must change
            // together.
            return 68;
        }
    }
    
    /// <summary>
    /// This returns the same value as RecordType and can be read without an instance.
    /// </summary>
    public static int StaticRecordType
    {
        get
        {
            return 68;
        }
    }
    
    public virtual DataViewRecordList Collection
    {
        get
        {
            // The parent collection must be a DataViewRecordList or null, or the cast throws.
            return ((DataViewRecordList)(object)(this.ParentCollection));
        }
        set
        {
            this.ParentCollection = value;
        }
    }
    
    public virtual ProjectDataSet Database
    {
        get
        {
            // This is null when DatabaseBase is null, which is why the copy constructor and
            // GetRecordViewCustomization test it before use.
            return ((ProjectDataSet)(object)(this.DatabaseBase));
        }
    }
    
    public override string RecordTypeDisplayName
    {
        get
        {
            return StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒿᓒᓎᓠᒯᓒᓎᓕᓍᒬᓞᓜᓝᓘᓖᓒᓣᓊᓝᓒᓘᓗ");
        }
    }
    
    public override string RecordDisplayName
    {
        get
        {
            return System.String.Empty;
        }
    }
    
    public class ViewFieldConstants
    {
        public ViewFieldConstants()
        {
        }
    }
}
