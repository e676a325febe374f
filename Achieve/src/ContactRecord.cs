/*
 * Wraps one row of the ContactDates table, an event date attached to a contact, as a typed record.
 * Properties read and write ten indexed slots (0 to 9), turning DBNull into defaults on reads and
 * storing invalid ids as DBNull. Every constructor that completes makes sure DateId holds a valid
 * Guid, generating a fresh one when the loaded or copied value is not valid. Lookups, property
 * metadata and table binding all go through the ContactDates table of the owning ProjectDataSet.
 * The owning Contact is fetched on demand and cached against the ContactId it was loaded for.
 * ContactRecordClone is the concrete subclass that shallow copies and id lookups return.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

public class ContactRecord : ScheduleRecordBase
{
    /// <summary>
    /// Cached owning contact. ContactOld holds the ContactId it was loaded for, so LoadContact can
    /// tell when the cache is stale.
    /// </summary>
    private Contact contact;
    private object ContactOld;

    /// <summary>
    /// The table initialises the fields first. A new id is assigned only when the result lacks a
    /// valid DateId.
    /// </summary>
    public ContactRecord(ProjectDataSet database)
    {
        database.ContactDates.InitializeRecord(this);
        if (!DataRecord.IsValidId(DateId))
        {
            this.DateId = Guid.NewGuid();
        }
    }
    /// <summary>
    /// Requires the source to belong to a database. Without one, an ArgumentException is thrown and
    /// no id is assigned.
    /// </summary>
    public ContactRecord(ContactRecord copy)
    {
        ProjectDataSet database = copy.Database;
        if (database != null)
        {
            database.ContactDates.CopyRecord(copy, this);

            if (!DataRecord.IsValidId(DateId))
            {
                this.DateId = Guid.NewGuid();
            }
        }
        else
            throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
    }
    public ContactRecord(DataRowView inputRow, DataViewRecordList source)
        : base(inputRow, source)
    {
        if (!DataRecord.IsValidId(DateId))
        {
            this.DateId = Guid.NewGuid();
        }
    }
    public ContactRecord(System.Data.DataRow inputRow)
        : base(inputRow)
    {
        if (!DataRecord.IsValidId(DateId))
        {
            this.DateId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// The cast requires this instance to be a ContactRecordClone; a plain ContactRecord fails it
    /// with InvalidCastException.
    /// </summary>
    public override DataRecord CopyShallow()
    {
        return new ContactRecordClone((ContactRecordClone)this);
    }
    /// <summary>
    /// A null symbol table is replaced with an empty one, so CopyHookup always receives a table.
    /// The copy is produced by CopyShallow.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable symbolTable)
    {
        if (symbolTable == null)
            symbolTable = new Hashtable();

        DataRecord copy = CopyShallow();
        CopyHookup((ContactRecordClone)copy, symbolTable);
        return copy;
    }
    /// <summary>
    /// Fills in defaults before delegating to the base. A null name becomes RecordDisplayName,
    /// which is empty here. The type name is always replaced, even when a caller supplies one. A
    /// null id and a null object both default to this record.
    /// </summary>
    public override void PerformSearch(SearchContext search, ArrayList map, string recordName, string recordType, string subDisplay, object recordID, object recordObject, object sender)
    {
        if (recordName == null)
            recordName = RecordDisplayName;

        recordType = RecordTypeDisplayName;

        if (recordID == null)
            recordID = this;

        if (recordObject == null)
            recordObject = this;

        base.PerformSearch(search, map, recordName, recordType, subDisplay, recordID, recordObject, sender);
    }
    /// <summary>
    /// Delegates to the table's id index.
    /// </summary>
    public static ContactRecordClone LoadById(ProjectDataSet database, Guid idValue)
    {
        return database.ContactDates.FindById(idValue);
    }
    /// <summary>
    /// Delegates to the table's criteria selection, returning an untyped list.
    /// </summary>
    public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria criteria)
    {
        return database.ContactDates.SelectBase(criteria);
    }

    /// <summary>
    /// Metadata comes from the ContactDates table rather than from reflection on this class.
    /// </summary>
    public override PropertyInfo GetProperty(string name)
    {
        return Database.ContactDates.GetPropertyInfo(name);
    }

    public override PropertyInfo[] GetProperties(params string[] names)
    {
        return Database.ContactDates.GetPropertyInfos(names);
    }

    /// <summary>
    /// Reads one column of the row's current values and returns null in place of DBNull.
    /// </summary>
    public static object ReadNullableValue(DataRow inputRow)
    {
        object returnValue;
        returnValue = inputRow[StringDecoder.Decode("ᒭᓊᓝᓎᒲᓍ")];
        if (returnValue is System.DBNull)
            return null;
        return returnValue;
    }
    /// <summary>
    /// Same column as ReadNullableValue, read from the requested row version, so callers can see a
    /// value such as Original or Proposed instead of Current.
    /// </summary>
    public static object ReadNullableVersionedValue(DataRow inputRow, System.Data.DataRowVersion inputVersion)
    {
        object dateId = inputRow[StringDecoder.Decode("ᒭᓊᓝᓎᒲᓍ"), inputVersion];
        if (dateId is System.DBNull)
        {
            return null;
        }
        return dateId;
    }

    /// <summary>
    /// Two column names make up this record's identity.
    /// </summary>
    protected override ArrayList GetIDFieldNames()
    {
        string[] columns = new string[2];
        columns[0] = StringDecoder.Decode("ᒭᓊᓝᓎᒲᓍ");
        columns[1] = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ");
        return (new ArrayList(columns));
    }

    void CopyHookup(ContactRecordClone to, Hashtable symbolTable)
    {

    }
    /// <summary>
    /// Binds this record to the ContactDates table of the ProjectDataSet kept in the DataSet's
    /// extended properties. If either the DataSet or that entry is missing, nothing is bound.
    /// </summary>
    protected override void InitializeDatabaseTable()
    {
        System.Data.DataSet cachedDataSet = DataSet;
        if (cachedDataSet != null)
        {
            ProjectDataSet database = (ProjectDataSet)cachedDataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (database != null)
                SetDatabaseTable(database.ContactDates);
        }
    }

    #region Properties
    /// <summary>
    /// Generic id that maps onto DateId. The setter casts to Guid, so any other value type throws
    /// InvalidCastException.
    /// </summary>
    [Label("RecordId")]
    public override object RecordId
    {
        get
        {
            return DateId;
        }
        set
        {
            DateId = (Guid)value;
        }
    }
    /// <summary>
    /// Slot 0. Any id that DataRecord.IsValidId rejects is stored as DBNull and reads back as
    /// Guid.Empty.
    /// </summary>
    [FieldName("DateId")]
    [Column("DateId")]
    public virtual Guid DateId
    {
        set
        {
            if (DataRecord.IsValidId(value))
                this[0] = value;
            else
                this[0] = System.DBNull.Value;
        }
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[0], Guid.Empty);
        }
    }
    /// <summary>
    /// Slot 1, with the same DBNull and Guid.Empty rule as DateId. LoadContact looks up the contact
    /// by this value.
    /// </summary>
    [FieldName("ContactId")]
    [Column("ContactId")]
    public virtual Guid ContactId
    {
        set
        {
            if (DataRecord.IsValidId(value))
                this[1] = value;
            else
                this[1] = System.DBNull.Value;
        }
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[1], Guid.Empty);
        }
    }
    /// <summary>
    /// Slot 2. DBNull reads as an empty string.
    /// </summary>
    [FieldName("Name")]
    [Column("Name")]
    [SearchableField("Name", SearchableFieldType.StringMatch)]
    public virtual string Name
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
    /// <summary>
    /// True whenever slot 3 holds any value other than DBNull. Date has no setter, so slot 3 is
    /// written only through the table.
    /// </summary>
    [FieldName("HasDate")]
    public virtual bool HasDate
    {
        get
        {
            return !(this[3] is System.DBNull);
        }
    }
    [FieldName("Date")]
    [Column("Date")]
    [SearchableField("Date", SearchableFieldType.DateRange)]
    public virtual System.DateTime Date
    {
        get
        {
            return ScheduleRecordBase.ToDateTime(this[3]);
        }
    }
    /// <summary>
    /// Slots 4 to 8 are read with defaults: false for flags and 0 for the integer values.
    /// </summary>
    [Column("Remind")]
    [FieldName("Remind")]
    public virtual bool Remind
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[4], false);
        }
        set
        {
            this[4] = value;
        }
    }
    [Column("RemindValue")]
    [FieldName("RemindValue")]
    public virtual int RemindValue
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[5], 0);
        }
        set
        {
            this[5] = value;
        }
    }
    [FieldName("Reminded")]
    [Column("Reminded")]
    public virtual bool Reminded
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[6], false);
        }
        set
        {
            this[6] = value;
        }
    }
    [FieldName("NextRemind")]
    [Column("NextRemind")]
    public virtual int NextRemind
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[7], 0);
        }
        set
        {
            this[7] = value;
        }
    }
    [FieldName("IsRecurring")]
    [Column("IsRecurring")]
    public virtual bool IsRecurring
    {
        get
        {
            return ScheduleRecordBase.ValueOrDefault(this[8], false);
        }
        set
        {
            this[8] = value;
        }
    }
    /// <summary>
    /// Slot 9, searchable as text. DBNull reads as an empty string.
    /// </summary>
    [SearchableField("Notes", SearchableFieldType.StringMatch)]
    [FieldName("Notes")]
    [Column("Notes")]
    public virtual string Notes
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

    #region RELATIONS

    /// <summary>
    /// Returns the cached contact while ContactId still equals the id it was loaded for. If the id
    /// changed, the cache is cleared and the contact is looked up again. With no database attached,
    /// a stale cache is cleared and null is returned. A lookup that finds nothing leaves contact
    /// null, so every later call repeats the lookup.
    /// </summary>
    protected Contact LoadContact()
    {
        object contactId = this.ContactId;

        if (this.contact != null)
        {
            if (contactId != null && contactId.Equals(this.ContactOld))
                return this.contact;
            this.contact = null;
            this.ContactOld = contactId;
        }

        ProjectDataSet database = Database;
        if (database != null)
        {
            this.contact = database.Contacts.FindById(contactId);
            this.ContactOld = contactId;
        }
        return this.contact;
    }

    public virtual Contact Contact
    {
        get
        {
            return LoadContact();
        }
    }
    #endregion

    /// <summary>
    /// Same value as the static GetRecordType, so the type id can be read without an instance.
    /// </summary>
    public override int RecordType
    {
        get { return 52; }
    }

    public static int GetRecordType()
    {
        return 52;
    }

    /// <summary>
    /// Casts the parent collection, so a record held by any other collection type throws on get.
    /// </summary>
    public virtual ContactDateList Collection
    {
        get { return (ContactDateList)ParentCollection; }
        set { ParentCollection = value; }
    }

    public virtual ProjectDataSet Database
    {
        get { return (ProjectDataSet)DatabaseBase; }
    }

    public override string RecordTypeDisplayName
    {
        get { return StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒉᒭᓊᓝᓎ"); }
    }

    /// <summary>
    /// Empty, so PerformSearch's default record name is an empty string.
    /// </summary>
    public override string RecordDisplayName
    {
        get { return string.Empty; }
    }
    #endregion

    #region Class Definitions
    public class ContactMetadata
    {
    }
    #endregion
}

/// <summary>
/// Concrete record type returned by CopyShallow and LoadById.
/// </summary>
public class ContactRecordClone : ContactRecord
{
    public ContactRecordClone(ProjectDataSet database)
        : base(database)
    {
        InitializeClone();
    }

    /// <summary>
    /// Chains to the base copy constructor, so it throws the same ArgumentException when the source
    /// has no database.
    /// </summary>
    public ContactRecordClone(ContactRecordClone copy)
        : base(copy)
    {
        InitializeClone();
    }

    public ContactRecordClone(DataRowView inputRow, DataViewRecordList source)
        : base(inputRow, source)
    {
        InitializeClone();
    }

    public ContactRecordClone(DataRow inputRow)
        : base(inputRow)
    {
    }

    private void InitializeClone()
    {
    }

    public class ContactCopyHelper : ContactRecord.ContactMetadata
    {
    }
}
