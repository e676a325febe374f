using System;
using System.Data;
using System.Collections;
using System.Reflection;

using Dalriza.Record;


/// <summary>
/// Source contact.
/// </summary>
public class TaskContact : ScheduleRecordBase {

  #region Construction, Cloning
  /// <summary>
  /// Constructs a new instance
  /// </summary>
  public TaskContact( ProjectDataSet database ) {
    database.TaskContacts.InitializeRecord(this);
    // Every constructor makes sure the record has an identity, generating a new Guid when the
    // stored one is not usable.
    if ( !DataRecord.IsValidId( TaskContactId ) ) {
      TaskContactId = System.Guid.NewGuid();
    }
  }


  /// <summary>
  /// Creates a new instance from a source object.
  /// </summary>
  public TaskContact( TaskContact source ) {
    // Exercise caution to ensure each member is copied as we add new members to object
    ProjectDataSet db = source.Database;

    // The copy needs the source's database to initialise its fields. A source with no database
    // throws ArgumentException.
    if ( db != null ) {
      db.TaskContacts.CopyRecord(source, this);

      if ( !DataRecord.IsValidId( TaskContactId ) ) {
        TaskContactId = System.Guid.NewGuid();
      }
    } else {
      throw new System.ArgumentException( StringDecoder.Decode( "ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ" ) );
    }
  }


  /// <summary>
  /// Constructs from a DataRowView
  /// </summary>
  public TaskContact( DataRowView rowView, DataViewRecordList collection ) : base( rowView, collection ) {
    if ( !DataRecord.IsValidId( TaskContactId ) ) {
      TaskContactId = System.Guid.NewGuid();
    }
  }


  /// <summary>
  /// Constructs from a DataRow.  This method should not be used by business objects.
  /// </summary>
  public TaskContact( DataRow row ) : base( row ) {
    if ( !DataRecord.IsValidId( TaskContactId ) ) {
      TaskContactId = System.Guid.NewGuid();
    }
  }

  /// <summary>
  /// Creates a new shallow copy of this record.  A shallow-copied record is only
  /// valid long enough until the original record is saved and requeried from the
  /// database (following that a new shallow-copied record must be created to
  /// continue if the original record is changed again)
  /// </summary>
  /// <returns></returns>
  public override DataRecord CopyShallow() {
    TaskContactRecord that = new TaskContactRecord( (TaskContactRecord) this );

    return that;
  }

  /// <summary>
  /// Creates a new copy of this record that is indepedent of this record and
  /// can be saved at any time (with the original remaining in the database
  /// unchanged, while the new record represents all of the data in this record).
  /// </summary>
  public override DataRecord CopyDeep( System.Collections.Hashtable deepCopiedTable ) {
    // The table is shared through the recursion so that records already copied are tracked in one
    // place.
    if ( deepCopiedTable == null ) {
      deepCopiedTable = new System.Collections.Hashtable();
    }

    DataRecord result = this.CopyShallow();

    // Recursive portions of shallow copy go here

    CopyDeepHelper( (TaskContactRecord) result, deepCopiedTable );

    return result;
  }
  #endregion


  #region Search Related

  /// <summary>
  /// This method can be called on any object extended from DataRecord.  It performs a depth-first traversal
  /// based on the installed search engine on all member types that are also Records themselves.  When it encounters
  /// a searchable type, it calls the appropriate member function on the record object
  /// to perform the search.
  /// </summary>
  public override void PerformSearch( SearchContext matcher, ArrayList route,
                                      string recordName, string recordType, string location,
                                      object drv, object rCollection, object record ) {
    if ( recordName == null ) recordName = this.RecordDisplayName;
    recordType = this.RecordTypeDisplayName;
    if ( rCollection == null ) rCollection = this;
    if ( drv == null ) drv = this;

    base.PerformSearch( matcher, route, recordName, recordType, location, drv, rCollection, record );
  }


  /// <summary>
  /// Overridden to save context about whether parent has changed.
  /// </summary>
  public override object SaveParentState() {
    // Captures the parent id and TaskId so a failed parent change can be undone.
    return new TaskContactParentState( this.ParentTaskContactId, this );
  }


  /// <summary>
  /// Overridden to restore/apply context prior to an attempt to save parent state.
  /// </summary>
  public override void RestoreParentState( object savedObject ) {
    TaskContactParentState savedData = savedObject as TaskContactParentState;
    if ( savedData != null ) {
      savedData.RestoreState( this );
    } else {
      // State saved by other record types is handed to the base class.
      base.RestoreParentState( savedObject );
    }
  }


  #region Non-Searchable References

  /// <summary>
  /// Provides a shortcut to get the parent task contact without instantiating a new object.
  /// </summary>
  public static TaskContactRecord LoadById( ProjectDataSet database, Guid parentTaskContactId ) {
    return database.TaskContacts.FindById( parentTaskContactId );
  }


  /// <summary>
  /// Provides a shortcut to search for a given criteria without instantiating a new
  /// DataSet.
  /// </summary>
  public static ArrayList LoadByCriteria( ProjectDataSet database, RecordSelectCriteria criteria ) {
    return database.TaskContacts.SelectBase(criteria);
  }


  /// <summary>
  /// Gets a list of the searchable fields and their associated data.
  /// </summary>
  public override PropertyInfo GetProperty( string name ) {
    ProjectDataSet database = Database;

    return database.TaskContacts.GetPropertyInfo( name );
  }


  /// <summary>
  /// Gets a list of the searchable fields and their associated data.
  /// </summary>
  public override PropertyInfo[] GetProperties( params string[] names ) {
    ProjectDataSet database = Database;

    return database.TaskContacts.GetPropertyInfos( names );
  }
  #endregion
  public static object ReadNullableValue( DataRow drow ) {
    object result = drow[StringDecoder.Decode( "ᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" )];
    if ( result is System.DBNull ) {
      return null;
    } else {
      return result;
    }
  }


  public static object ReadNullableVersionedValue( DataRow drow, DataRowVersion version ) {
    object result = drow[StringDecoder.Decode( "ᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ), version];
    if ( result is System.DBNull ) {
      return null;
    } else {
      return result;
    }
  }


  public override bool HasPotentialParentInCollection() {
    return DataRecord.IsValidId( ParentTaskContactId );
  }


  /// <summary>
  /// Overridden to support specialized fields.
  /// </summary>
  protected override ArrayList GetIDFieldNames() {
    return new ArrayList( new string[] {
         StringDecoder.Decode( "ᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ),
         StringDecoder.Decode( "ᒽᓊᓜᓔᒲᓍ" ),
         StringDecoder.Decode( "ᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ),
         StringDecoder.Decode( "ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ) } );
  }


  void CopyDeepHelper( TaskContactRecord that, System.Collections.Hashtable visitedTable ) {
    ProjectDataSet db = this.Database;

    if ( db != null ) {
      RecordSelectCriteria criteria = new RecordSelectCriteria( true );
      criteria.AddRecordIdFilter( StringDecoder.Decode( "ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ), RecordFilterOperator.Equal, RecordId );
      // Each direct child is deep-copied through the base helper and re-parented onto the copy. A
      // null result from the helper leaves that child out.
      foreach ( TaskContactRecord obj in db.TaskContacts.SelectBase(criteria) ) {
        TaskContactRecord item = (TaskContactRecord) CopyRelatedRecord( obj, StringDecoder.Decode( "ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ), visitedTable );
        if ( item != null ) {
          item.MasterParentTaskContact = that;
        }
      }
    }
  }

  protected override void DeepSearchHelper( SearchContext matcher, string location, object drv, object rCollection ) {
    ProjectDataSet db = this.Database;
    if ( ( db != null ) && matcher.ContinueSearch && db.IsNotTopSearchableTable( db.TaskContacts ) ) {
      RecordSelectCriteria criteria = new RecordSelectCriteria( true );
      criteria.AddRecordIdFilter( StringDecoder.Decode( "ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ), RecordFilterOperator.Equal, RecordId );
      db.TaskContacts.Search( criteria, matcher, location, this, drv, rCollection );
    }
  }


  /// <summary>
  /// Overridden because this class has an IsExpanded property.
  /// </summary>
  public override void SetExpansionState( bool isExpanded ) {
    this.IsExpanded = isExpanded;
  }


  /// <summary>
  /// Overridden because this class has an IsExpanded property.
  /// </summary>
  /// <returns></returns>
  public override bool GetExpansionState() {
    return this.IsExpanded;
  }


  public override void PropagateValues( DataRecord source ) {
    TaskContact taskContactSource = source as TaskContact;
    if ( taskContactSource == null ) {
      return;
    }

    // TaskId is assigned only when it differs, because its setter cascades to children and may
    // detach the parent.
    if ( !TaskId.Equals( taskContactSource.TaskId ) ) {
      TaskId = taskContactSource.TaskId;
    }
  }


  public override System.Collections.ArrayList GetChildRecords() {
    if ( this.DatabaseTable != null ) {
      RecordSelectCriteria criteria = new RecordSelectCriteria( true );
      criteria.AddRecordIdFilter( StringDecoder.Decode( "ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ), RecordFilterOperator.Equal, this.TaskContactId );

      return this.DatabaseTable.SelectBase( criteria );
    } else {
      return base.GetChildRecords();
    }
  }


  protected override void InitializeDatabaseTable() {
    System.Data.DataSet dataSet = this.DataSet;
    if ( dataSet != null ) {
      ProjectDataSet database = (ProjectDataSet) dataSet.ExtendedProperties[StringDecoder.Decode( "ᒭᓊᓝᓊᓋᓊᓜᓎ" )];
      if ( database != null ) {
        this.SetDatabaseTable( database.TaskContacts );
      }
    }
  }

  /// <summary>
  /// Overridden from DataRecord to run additional business-logic in the event of re-parenting.
  /// </summary>
  protected override void ParentChanged() {
    base.ParentChanged();

    // After a parent change the child takes the parent's TaskId, so parent and child always share
    // a task.
    TaskContact taskContactParent = (TaskContact) this.ParentRecord;
    if ( taskContactParent != null ) {
      this.PropagateValues( taskContactParent );
    }
  }
  #endregion


  #region Table Field accessors

  /// <summary>
  /// Gets the field identifier for this row.  The presence of a value indicates that
  /// the associated record has been persisted in the database.
  /// </summary>
  [Label("RecordId")]
  public override object RecordId {
    get {
      return this.TaskContactId;
    }
    set {
      this.TaskContactId = (Guid) value;
    }
  }


  /// <summary>
  /// Gets the row for the parent object.
  /// </summary>
  public virtual TaskContactRecord ParentTaskContact {
    get {
      DataRecord record = null;
      // Tries the owning collection first and falls back to a database lookup. Without a usable
      // parent id, the result is null.
      if ( this.HasPotentialParentInCollection() ) {
        if ( this.Collection != null ) {
          record = this.Collection.GetParentRecord( this );
        }
        ProjectDataSet database = this.Database;
        if ( ( record == null ) && ( database != null ) ) {
          record = database.TaskContacts.FindById( this.ParentId );
        }
      }
      return (TaskContactRecord) record;
    }
    set {
      this.SetParent( value );
    }
  }
  public override DataRecord ParentRecord {
    get {
      return this.ParentTaskContact;
    }
  }


  public override object ParentId {
    get {
      return this.ParentTaskContactId;
    }
  }


  [Column("TaskContactId")]
  [FieldName("TaskContactId")]
  public virtual System.Guid TaskContactId {
    get {
      object value = this[0];
      return value is System.Guid ? (System.Guid) value : System.Guid.Empty;
    }
    set {
      // An unusable identity is stored as DBNull rather than as the value.
      if ( DataRecord.IsValidId( value ) ) {
        this[0] = value;
      } else {
        this[0] = System.DBNull.Value;
      }
    }
  }


  /// <summary>
  /// Value indicates the TaskId field value (main record identifier).
  /// </summary>
  [FieldName("TaskId")]
  [Column("TaskId")]
  public virtual System.Guid TaskId {
    get {
      object value = this[1];
      return value is System.Guid ? (System.Guid) value : System.Guid.Empty;
    }
    set {
      if ( DataRecord.IsValidId( value ) ) {
        this[1] = value;
      } else {
        this[1] = System.DBNull.Value;
      }

      // The new TaskId cascades to every child, and through their setters to all descendants.
      ArrayList alChildRecords = GetChildRecords();
      if ( alChildRecords != null ) {
        foreach ( TaskContact taskContactChild in alChildRecords ) {
          taskContactChild.TaskId = value;
        }
      }

      // Compelling that a task-contact can only be associated with a single task,
      // this seems like the correct place to clear out the ParentTaskContactId in
      // the event that we're re-parenting a core-level task-contact.
      TaskContact taskContactParent = (TaskContact) this.ParentRecord;
      if ( taskContactParent != null && !value.Equals( taskContactParent.TaskId ) ) {
        SetParent( null );
      }
    }
  }


  /// <summary>
  /// Indicates the ContactId of the task employee.
  /// </summary>
  [Column("ContactId")]
  [FieldName("ContactId")]
  public virtual System.Guid ContactId {
    get {
      object value = this[2];
      return value is System.Guid ? (System.Guid) value : System.Guid.Empty;
    }
    set {
      if ( DataRecord.IsValidId( value ) ) {
        this[2] = value;
      } else {
        this[2] = System.DBNull.Value;
      }
    }
  }


  [FieldName("ParentTaskContactId")]
  [Column("ParentTaskContactId")]
  public virtual System.Guid ParentTaskContactId {
    get {
      object value = this[3];
      return value is System.Guid ? (System.Guid) value : System.Guid.Empty;
    }
    set {
      if ( DataRecord.IsValidId( value ) ) {
        this[3] = value;
      } else {
        this[3] = System.DBNull.Value;
      }
    }
  }


  [Column("IsExpanded")]
  [FieldName("IsExpanded")]
  public virtual bool IsExpanded {
    get {
      // With no stored value, IsExpanded reads as true.
      return ScheduleRecordBase.ValueOrDefault( this[4], true );
    }
    set {
      this[4] = value;
    }
  }


  [Column("Name")]
  [SearchableField("Name", SearchableFieldType.GeneralText)]
  [FieldName("Name")]
  public virtual string Name {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[5], string.Empty);
    }
    set {
      this[5] = value;
    }
  }


  [SearchableField("Association", SearchableFieldType.GeneralText)]
  [FieldName("Association")]
  [Column("Association")]
  public virtual string Association {
    get {
      return ScheduleRecordBase.ValueOrDefault(this[6], string.Empty);
    }
    set {
      this[6] = value;
    }
  }
  #endregion


  #region Special Column Accessors

  TaskRecord fTask;
  object fLastRecordIdUsed_Task;
  protected TaskRecord LoadTask() {
    object recordId = this.TaskId;
    // The cached task is reused only while TaskId matches the id it was loaded with. When nothing
    // is cached, the lookup runs on every call. With no database, the old cached value is
    // returned.
    if ( fTask != null ) {
      if ( recordId != null && recordId.Equals( fLastRecordIdUsed_Task ) ) {
        return fTask;
      } else {
        fTask = null;
        fLastRecordIdUsed_Task = recordId;
      }
    }

    ProjectDataSet db = Database;
    if ( db != null ) {
      fTask = db.Tasks.FindById( recordId );
      fLastRecordIdUsed_Task = recordId;
    }

    return fTask;
  }


  /// <summary>
  /// Gets the associated task.
  /// </summary>
  public virtual TaskRecord Task {
    get {
      return LoadTask();
    }
  }


  /// <summary>
  /// Gets the contact referenced by ContactId.
  /// </summary>
  Contact fContact;
  object fLastRecordIdUsed__Contact;
  protected Contact LoadContact() {
    object recordId = this.ContactId;
    // Same id-keyed cache as LoadTask, keyed on ContactId.
    if ( fContact != null ) {
      if ( recordId != null && recordId.Equals( fLastRecordIdUsed__Contact ) ) {
        return fContact;
      } else {
        fContact = null;
        fLastRecordIdUsed__Contact = recordId;
      }
    }

    ProjectDataSet db = Database;
    if ( db != null ) {
      fContact = db.Contacts.FindById( recordId );
      fLastRecordIdUsed__Contact = recordId;
    }

    return fContact;
  }


  /// <summary>
  /// Gets the associated contact.
  /// </summary>
  public virtual Contact Contact {
    get {
      return LoadContact();
    }
  }


  /// <summary>
  /// Gets the parent task contact referenced by ParentTaskContactId.
  /// </summary>
  TaskContactRecord fMasterParentTaskContact;
  object fLastRecordIdUsed__MasterParentTaskContact;
  protected TaskContactRecord LoadMasterParentTaskContact() {
    object recordId = this.ParentTaskContactId;
    // Same id-keyed cache, keyed on ParentTaskContactId.
    if ( fMasterParentTaskContact != null ) {
      if ( recordId != null && recordId.Equals( fLastRecordIdUsed__MasterParentTaskContact ) ) {
        return fMasterParentTaskContact;
      } else {
        fMasterParentTaskContact = null;
        fLastRecordIdUsed__MasterParentTaskContact = recordId;
      }
    }

    ProjectDataSet db = Database;
    if ( db != null ) {
      fMasterParentTaskContact = db.TaskContacts.FindById( recordId );
      fLastRecordIdUsed__MasterParentTaskContact = recordId;
    }

    return fMasterParentTaskContact;
  }


  public virtual TaskContactRecord MasterParentTaskContact {
    get {
      return LoadMasterParentTaskContact();
    }
    set {
      this.SetParent( value );
    }
  }


  TaskContactChildren fChildTaskContacts;
  public virtual TaskContactChildren ChildTaskContacts {
    get {
      if ( fChildTaskContacts == null ) {
        fChildTaskContacts = CreateChildTaskContactsCollection();
      }
      return fChildTaskContacts;
    }
  }


  protected virtual TaskContactChildren CreateChildTaskContactsCollection() {
    return new TaskContactChildren( this );
  }


  /// <summary>
  /// INPUT:  Reads/Writes the Expansion & Name fields for display in a name-level control.  OUTPUT:  Qualified Name based on Parent/Child heirarchy.
  /// </summary>
  [Column("Name")]
  public virtual TaskContactNameLevel NameLevelExpansionCombo {
    get {
      return new TaskContactNameLevel( this );
    }
    set {
      // A null value resets the record to an empty name in the expanded state.
      if ( value != null ) {
        this.Name = value.Name;
        this.IsExpanded = value.IsExpanded;
      } else {
        this.Name = string.Empty;
        this.IsExpanded = true;
      }
    }
  }


  /// <summary>
  /// Gets the identifier for this record's type.
  /// </summary>
  public override int RecordType {
    get {
      return 23;
    }
  }

  /// <summary>
  /// Returns the same number as RecordType.
  /// </summary>
  public static int StaticRecordType {
    get {
      return 23;
    }
  }
  #endregion


  #region Access Methods
  /// <summary>
  /// Returns the responsible collection object that created this record, or null
  /// if this record was created programmatically.
  /// </summary>
  public virtual TaskContactCollection Collection {
    get {
      return (TaskContactCollection) base.ParentCollection;
    }
    set {
      base.ParentCollection = value;
    }
  }


  /// <summary>
  /// Return the database associated with this record.
  /// </summary>
  public virtual ProjectDataSet Database {
    get {
      return (ProjectDataSet) this.DatabaseBase;
    }
  }
  #endregion


  #region Record Properties
  /// <summary>
  /// Overridden to return a unique user string displaying the type name of this record object.
  /// </summary>
  public override string RecordTypeDisplayName {
    get {
      return StringDecoder.Decode( "ᒽᓊᓜᓔᒉᒬᓘᓗᓝᓊᓌᓝ" );
    }
  }


  /// <summary>
  /// Overridden to return a unique user string displaying the data of this record object.
  /// </summary>
  public override string RecordDisplayName {
    get {
      return this.NameLevelExpansionCombo.Name;
    }
  }
  #endregion


  #region Helper classes

  #region Public/Protected Classes

  public class TaskContactOptions {
    public TaskContactOptions() {
    }
  }


  public class TaskContactParentState : RecordParentState {
    public TaskContactParentState( object fieldToSaveState, TaskContact source ) : base( fieldToSaveState ) {
      this.SaveState( source );
    }

    Guid fTaskIdOrig;

    public virtual void SaveState( TaskContact source ) {
      // The parent id is kept in the base class's slot, and TaskId is kept here.
      base.SetParentId(source.ParentTaskContactId);

      fTaskIdOrig = source.TaskId;
    }

    public virtual void RestoreState( TaskContact source ) {
      // The parent id is restored before TaskId. The TaskId setter then compares against the
      // restored parent and detaches it if the two tasks differ.
      source.ParentTaskContactId = (Guid) base.ParentId;

      source.TaskId = fTaskIdOrig;
    }
  }


  public class TaskContactNameLevel : DataRecord.GridRecord {
    /// <summary>
    /// Default Constructor
    /// </summary>
    public TaskContactNameLevel( TaskContact source )
      : base( source.IsExpanded, source.Name, source ) {
    }
  }

  #endregion


  #region Public/Protected Collections
  public class TaskContactChildren : RecordCollection {
    public TaskContactChildren( TaskContact owner ) {
      this.Database = owner.Database;
      fTaskContactOwner = owner;
    }

    TaskContact fTaskContactOwner;
    ProjectDataSet Database;

    public override RecordSelectCriteria GetSelectCriteria() {
      RecordSelectCriteria criteria = new RecordSelectCriteria( true );
      criteria.AddRecordIdFilter( StringDecoder.Decode( "ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ" ),
                                  RecordFilterOperator.Equal,
                                  fTaskContactOwner.RecordId );
      return criteria;
    }

    public override IRecordTable GetTable() {
      return this.Database.TaskContacts;
    }



    protected override void AssociateRecord( DataRecord record ) {
      TaskContactRecord projectContact = (TaskContactRecord)record;
      // Linking a record here only sets its parent id. The cache is then invalidated so the next
      // read requeries the children.
      projectContact.ParentTaskContactId = fTaskContactOwner.TaskContactId;

      InvalidateCache();
    }
  }
  #endregion
  #endregion
}
