/*
 * Wraps one row of the Addresses table as a typed record. Every constructor binds the row and then
 * makes sure AddressId is valid, creating a new Guid when it is not. Field properties read and
 * write the row by column index 0 to 9, passing an empty Guid, an empty string or Business as the
 * fallback, and an invalid id is stored as DBNull. Lookups, property metadata and table binding
 * all go through the owning ProjectDataSet, so those members need the record to be attached to
 * one. The linked Contact is fetched on demand and cached until ContactId changes.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Data;

using Dalriza.Record;


public class Address : ScheduleRecordBase {
  /// <summary>
  /// Lets the Addresses table set up the new record's row first, so the id check below sees
  /// whatever id that set-up leaves.
  /// </summary>
  public Address(ProjectDataSet database) : base() {

    database.Addresses.InitializeRecord(this);

    if (!DataRecord.IsValidId(AddressId)) {
      AddressId = System.Guid.NewGuid();
    }
  }


  /// <summary>
  /// Copies field values through the source's own database table. A source with no database cannot
  /// be copied and raises ArgumentException.
  /// </summary>
  public Address(Address source) {

    ProjectDataSet source_database = source.Database;
    if (source_database != null) {

      source_database.Addresses.CopyRecord(source, this);

      if (!DataRecord.IsValidId(AddressId)) {
        AddressId = System.Guid.NewGuid();
      }
    }
    else {

      // Constructing a record off an orphaned source is not possible.
      throw new ArgumentException("Cannot create a copy of a record which is trasient to a database.");
    }
  }


  /// <summary>
  /// Wraps a row seen through a collection's view, and MasterTable is the list the record belongs
  /// to.
  /// </summary>
  public Address(System.Data.DataRowView source, DataViewRecordList MasterTable) : base(source, MasterTable) {

    if (!DataRecord.IsValidId(AddressId)) {
      AddressId = System.Guid.NewGuid();
    }
  }


  public Address(System.Data.DataRow source) : base(source) {

    if (!DataRecord.IsValidId(AddressId)) {
      AddressId = System.Guid.NewGuid();
    }
  }


  /// <summary>
  /// Builds the copy through the copy constructor, so it throws the same ArgumentException when
  /// this record has no database.
  /// </summary>
  public override DataRecord CopyShallow() {

    Address result = new Address(this);

    return result;
  }


  public override DataRecord CopyDeep(Hashtable DataObjectClonesCache) {

    // A missing cache is replaced with an empty one, so callers may pass null.
    if (DataObjectClonesCache == null) {
      DataObjectClonesCache = new Hashtable();
    }

    DataRecord result = CopyShallow();

    this.CopyChildRecords((Address)result, DataObjectClonesCache);

    return result;
  }


  /// <summary>
  /// Fills any null arguments with this record's own values before handing the search to the base
  /// class. The record type description is always replaced by RecordTypeDisplayName, whatever the
  /// caller passed.
  /// </summary>
  public override void PerformSearch(SearchContext rx, ArrayList SearchResults, string SearchableFieldDescription, string record_type_description, string FieldName, object cloned_object, object source_record, object cloned_record) {

    if (SearchableFieldDescription == null) {
      SearchableFieldDescription = this.RecordDisplayName;
    }

    record_type_description = this.RecordTypeDisplayName;

    if (source_record == null) {
      source_record = this;
    }

    if (cloned_object == null) {
      cloned_object = this;
    }

    base.PerformSearch(rx, SearchResults, SearchableFieldDescription, record_type_description, FieldName, cloned_object, source_record, cloned_record);
  }


  /// <summary>
  /// Thin wrapper over the Addresses table of the given database, which must not be null.
  /// </summary>
  public static Address LoadById(ProjectDataSet database, System.Guid AddressId) {

    return database.Addresses.FindById(AddressId);
  }


  public static ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria Criteria) {

    return database.Addresses.SelectBase(Criteria);
  }


  /// <summary>
  /// Property metadata comes from this record's database table, so the record must be attached to a
  /// database when this is called.
  /// </summary>
  public override PropertyInfo GetProperty(string FieldName) {
    ProjectDataSet database;
    database = this.Database;
    return database.Addresses.GetPropertyInfo(FieldName);
  }


  public override PropertyInfo[] GetProperties(params string[] PropertyNames) {
    ProjectDataSet database;
    database = this.Database;
    return database.Addresses.GetPropertyInfos(PropertyNames);
  }


  /// <summary>
  /// Returns the row's AddressId as an object, turning DBNull into null so callers can use a plain
  /// null check.
  /// </summary>
  public static object ReadNullableValue(DataRow datarow) {

    object result = datarow["AddressId"];

    if (result is System.DBNull) {

      return null;
    }

    return result;
  }


  /// <summary>
  /// Works like ReadNullableValue but reads a chosen DataRowVersion, for example Original, to see
  /// the id as it was before unsaved edits.
  /// </summary>
  public static object ReadNullableVersionedValue(DataRow datarow, System.Data.DataRowVersion RowVersion) {

    object result = datarow["AddressId", RowVersion];

    if (result is System.DBNull) {

      return null;
    }

    return result;
  }


  /// <summary>
  /// The identity fields are AddressId plus RowVersion, and a new list is returned on each call.
  /// </summary>
  protected override System.Collections.ArrayList GetIDFieldNames() {

    return new System.Collections.ArrayList(new string[] {"AddressId", "RowVersion"});
  }


  private void CopyChildRecords(Address Target, Hashtable DataObjectClonesCache) {
  }


  /// <summary>
  /// Finds the owning ProjectDataSet through the DataSet's "Database" extended property. When the
  /// record has no DataSet or that property is absent, no table is set.
  /// </summary>
  protected override void InitializeDatabaseTable() {
    DataSet ThisDataSet = this.DataSet;

    if (ThisDataSet != null) {
      ProjectDataSet database = (ProjectDataSet)ThisDataSet.ExtendedProperties["Database"];

      if (database != null) {
        SetDatabaseTable(database.Addresses);
      }
    }
  }


  /// <summary>
  /// Generic id access maps onto AddressId. The setter unboxes, so value must be a boxed Guid or
  /// the cast throws.
  /// </summary>
  [Label("RecordId")]
  public override object RecordId {
    get {
      return AddressId;
    }
    set {
      AddressId = (System.Guid)value;
    }
  }

  [ColumnAttribute("AddressId")]
  [FieldNameAttribute("AddressId")]
  public virtual System.Guid AddressId {
    // Uses column 0. The getter falls back to Guid.Empty, and the setter stores DBNull for any
    // value IsValidId rejects, so an invalid id is never written to the row.
    get {

      return ScheduleRecordBase.ValueOrDefault(this[0], System.Guid.Empty);
      }
    set {

      if(DataRecord.IsValidId(value)) {
        this[0] = value;
        }
      else {
        this[0] = System.DBNull.Value;
        }
      }
  }

  /// <summary>
  /// Uses column 1 under the same rules, and this is the key that LoadContact looks up.
  /// </summary>
  [FieldNameAttribute("ContactId")]
  [ColumnAttribute("ContactId")]
  public virtual System.Guid ContactId {
    get {

      return ScheduleRecordBase.ValueOrDefault(this[1], System.Guid.Empty);
      }
    set {

      if(DataRecord.IsValidId(value)) {
        this[1] = value;
        }
      else {
        this[1] = System.DBNull.Value;
        }
      }
  }

  /// <summary>
  /// Column 2 holds the enum as an int, with Business as the fallback. Only TypeAsint carries the
  /// column mapping.
  /// </summary>
  [FieldNameAttribute("Type")]
  public virtual Dalriza.Achieve.CRM.AddressType Type {
    get {
      return (Dalriza.Achieve.CRM.AddressType)ScheduleRecordBase.ValueOrDefault(this[2], (int)Dalriza.Achieve.CRM.AddressType.Business);
      }
    set {
      this[2] = (int)value;
      }
  }

  [ColumnAttribute("Type")]
  public virtual int TypeAsint {
    get {
      return (int)Type;
      }
    set {
      Type = (Dalriza.Achieve.CRM.AddressType)value;
      }
  }

  public static string GetTypeName(Dalriza.Achieve.CRM.AddressType EnumValue) {

    return EnumDescription.GetName(EnumValue);
  }


  /// <summary>
  /// EnumName must be a name that EnumDescription knows for AddressType. TypeText's setter relies
  /// on this round trip with GetTypeName.
  /// </summary>
  public static Dalriza.Achieve.CRM.AddressType ParseType(string EnumName) {

    return (Dalriza.Achieve.CRM.AddressType)EnumDescription.GetValue(typeof(Dalriza.Achieve.CRM.AddressType), EnumName);
  }


  [FieldNameAttribute("TypeText")]
  [Label("TypeText")]
  public virtual string TypeText {
    get {
      return Address.GetTypeName(Type);
    }
    set {
      Type = Address.ParseType(value);
    }
  }

  /// <summary>
  /// The text fields occupy columns 3 to 9. Each falls back to an empty string and is marked
  /// searchable.
  /// </summary>
  [SearchableField("Name", Dalriza.Record.SearchableFieldType.String)]
  [FieldNameAttribute("Name")]
  [ColumnAttribute("Name")]
  public virtual string Name {
    get {

      return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
      }
    set {

      this[3] = value;
      }
  }

  [FieldNameAttribute("City")]
  [SearchableField("City", Dalriza.Record.SearchableFieldType.String)]
  [ColumnAttribute("City")]
  public virtual string City {
    get {

      return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty);
      }
    set {

      this[4] = value;
      }
  }

  [SearchableField("State", Dalriza.Record.SearchableFieldType.String)]
  [FieldNameAttribute("State")]
  [ColumnAttribute("State")]
  public virtual string State {
    get {

      return ScheduleRecordBase.ValueOrDefault(this[5], string.Empty);
      }
    set {

      this[5] = value;
      }
  }

  [FieldNameAttribute("Country")]
  [SearchableField("Country", Dalriza.Record.SearchableFieldType.String)]
  [ColumnAttribute("Country")]
  public virtual string Country {
    get {

      return ScheduleRecordBase.ValueOrDefault(this[6], string.Empty);
      }
    set {

      this[6] = value;
      }
  }

  [FieldNameAttribute("PostalCode")]
  [ColumnAttribute("PostalCode")]
  [SearchableField("PostalCode", Dalriza.Record.SearchableFieldType.String)]
  public virtual string PostalCode {
    get {

      return ScheduleRecordBase.ValueOrDefault(this[7], string.Empty);
      }
    set {

      this[7] = value;
      }
  }

  [FieldNameAttribute("Street")]
  [ColumnAttribute("Street")]
  [SearchableField("Street", Dalriza.Record.SearchableFieldType.String)]
  public virtual string Street {
    get {

      return ScheduleRecordBase.ValueOrDefault(this[8], string.Empty);
      }
    set {

      this[8] = value;
      }
  }

  [SearchableField("Notes", Dalriza.Record.SearchableFieldType.String)]
  [FieldNameAttribute("Notes")]
  [ColumnAttribute("Notes")]
  public virtual string Notes {
    get {

      return ScheduleRecordBase.ValueOrDefault(this[9], string.Empty);
      }
    set {

      this[9] = value;
      }
  }


  /// <summary>
  /// Cache for LoadContact, holding the last loaded Contact and the ContactId it was loaded for.
  /// </summary>
  private Contact cachedInstance;
  private object lastInstance;

  /// <summary>
  /// Returns the cached Contact while ContactId matches the key it was loaded with; otherwise the
  /// cache is cleared and the Contact is looked up again. For example, after ContactId changes from
  /// A to B, the first call finds B and later calls reuse it. A lookup that finds nothing leaves
  /// the cache empty, so the next call queries again. With no database the result is null.
  /// </summary>
  protected Contact LoadContact() {
    object keyInstance = ContactId;
    if (cachedInstance != null) {
      if (keyInstance != null && keyInstance.Equals(lastInstance)) {
        return cachedInstance;
      }

      cachedInstance = null;
      lastInstance = keyInstance;
    }

    ProjectDataSet database = Database;

    if (database != null) {
      cachedInstance = database.Contacts.FindById(keyInstance);
      lastInstance = keyInstance;
    }

    return cachedInstance;
  }

  public virtual Contact Contact {
    get {
      return LoadContact();}
  }



  /// <summary>
  /// The same fixed type number is exposed here and through StaticRecordType, so code without an
  /// instance can compare against it.
  /// </summary>
  public override int RecordType {
    get {
      return 48;
      }
    }

  public static int StaticRecordType {
    get {
      return 48;
      }
    }

  /// <summary>
  /// Casts ParentCollection, so it is null when the record has no parent collection.
  /// </summary>
  public virtual AddressList Collection {
    get {
      return (AddressList)ParentCollection;
    }
    set {
      ParentCollection = value;
    }
  }

  public virtual ProjectDataSet Database {
    get {
      return (ProjectDataSet)DatabaseBase;
    }
  }


  /// <summary>
  /// The display name is decoded from an encoded string on every read.
  /// </summary>
  public override string RecordTypeDisplayName {
    get {
      return StringDecoder.Decode("ᒪᓍᓍᓛᓎᓜᓜ");
    }
  }

  public override string RecordDisplayName {
    get {
      return string.Empty;
    }
  }


  public class AddressDefaults {
    public AddressDefaults() {
    }
  }
}
