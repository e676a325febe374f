using System;
using System.Data;
using System.Collections;

/// <summary>
/// Associates a task with a resource.
/// </summary>
public partial class TaskAssociation : ScheduleRecordBase
{
	private Resource mMasterResource;
	private TaskRecord mMasterTask;
	private object mMasterResourceLastKey;
	private object mMasterTaskLastKey;
	#region Public Constructors

	/// <summary>
	/// Generic Constructor
	/// </summary>
	/// <param name="database">DatabaseContext - This is the value to use for the underlying database for this record</param>
	public TaskAssociation(ProjectDataSet database)
	{
		// Registering first lets the table supply a key; a new Guid is generated only when the key
		// is still empty.
		database.TaskResources.InitializeRecord(this);
		if (AssociationId.Equals(System.Guid.Empty)){
			AssociationId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Copy Constructor
	/// </summary>
	/// <param name="recToCopy">TaskAssociation - The record to copy from</param>
	public TaskAssociation(TaskAssociation recToCopy)
	{
		// A copy needs the source's database to copy values into this record; a detached source
		// throws.
		ProjectDataSet database = recToCopy.Database;
		if (database != null) {
			database.TaskResources.CopyRecord(recToCopy, this);
			if (AssociationId.Equals(System.Guid.Empty)){
				AssociationId = System.Guid.NewGuid();
			}
		}
		else {
			throw new System.ArgumentException ( StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ") ) ;
		}
	}

	/// <summary>
	/// View Constructor
	/// </summary>
	/// <param name="view">DataRowView - data from a DataSet that represents a TaskAssociation</param>
	/// <param name="database">LimitedRiskRecord - This is the value to use for the underlying database for this record</param>
	public TaskAssociation (DataRowView view, DataViewRecordList database) : base (view, database)
	{
		// Loaded rows without a key get a fresh Guid, so RecordId is never empty.
		if (AssociationId.Equals(System.Guid.Empty)){
			AssociationId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// DataRow Constructor
	/// </summary>
	/// <param name="dataRow">DataRow - The DataRow to copy from</param>
	public TaskAssociation (DataRow dataRow) : base(dataRow)
	{
		if (AssociationId.Equals(System.Guid.Empty)){
			AssociationId = System.Guid.NewGuid();
		}
	}
	#endregion

	#region Copy
	/// <summary>
	/// Return a shallow copy of the record without adding it to the new database
	/// </summary>
	/// <returns>DataRecord - The shallow Copy of the record</returns>
	public override DataRecord CopyShallow() {
		// The copy is a TaskResource, so the cast throws for a plain TaskAssociation.
		TaskResource copiedRec = new TaskResource((TaskResource)this);
	
		return copiedRec;
	}
	/// <summary>
	/// Return a deep copy of the record without adding the new record to any databases
	/// </summary>
	/// <returns>DataRecord - The Copied Record</returns>
	public override DataRecord CopyDeep(Hashtable recMappings) {
		// A null mapping table is replaced so one map is shared across the copy.
		if (recMappings == null) {
			recMappings = new Hashtable();
		}
		DataRecord copiedRec = this.CopyShallow();
		CopyDeep((TaskResource)copiedRec, recMappings);
		return copiedRec;
	}
	#endregion

	#region Searching

	/// <summary>
	/// Perform a search on this record
	/// </summary>
	/// <param name="searcher">SearchContext - Who is requesting the search information, reports will be updated based on this</param>
	/// <param name="results">ArrayList  - The records that match the search, this is updated inside</param>
	/// <param name="name">string - The name to search in the database for</param>
	/// <param name="typeName">string - The name of the type of objects being search for</param>
	/// <param name="tableDisplayName">string - The name of the record displayed in reports</param>
	/// <param name="currentCustomRecord">object - The current custom record, used for recursion</param>
	/// <param name="parentCustomRecord">object - The parent custom record, used for recursion to provide the parent association</param>
	public override void PerformSearch(SearchContext searcher, ArrayList results, string name, string typeName, string tableDisplayName, object currentCustomRecord, object parentCustomRecord, object fieldInformation)
	{
		// A null name falls back to the display name, which is always empty for this record.
		if(name == null)
		{
			name = RecordDisplayName;
		}
		// The incoming type name is always replaced by this record's own.
		typeName = RecordTypeDisplayName;
		if(currentCustomRecord == null)
		{
			currentCustomRecord = this;
		}
		if (parentCustomRecord == null) {
			parentCustomRecord = this;
		}
		base.PerformSearch(searcher, results, name, typeName, tableDisplayName, currentCustomRecord, parentCustomRecord, fieldInformation);

	}

	#endregion Searching
	#region Object Accessors
		/// <summary>
		/// Get the Record from the DatabaseContext with the given RecordId
		/// </summary>
		/// <param name="database">DatabaseContext - The database to query against</param>
		/// <param name="recordId">System.Guid - The unique identifier of the record to retrieve</param>
		/// <returns>TaskResource - The Record with the information requested</returns>
		public static TaskResource LoadById(ProjectDataSet database, System.Guid recordId) {
			return database.TaskResources.FindById(recordId);
		}

		/// <summary>
		/// Select Records from database by using the given criteria
		/// </summary>
		/// <param name="database">DatabaseContext - The database to query against</param>
		/// <param name="searchCriteria">Dalriza.Record.RecordSelectCriteria - The criteria to use to find the records</param>
		/// <returns>ArrayList - The Records that were found with the criteria given</returns>
		public static System.Collections.ArrayList LoadByCriteria ( ProjectDataSet database, Dalriza.Record.RecordSelectCriteria searchCriteria ) {
			return database.TaskResources.SelectBase(searchCriteria);
		}
	#endregion
	#region GetProperty(ies)
	/// <summary>
	/// Handle runtime type description access to look up PropertyInfo for a specific non-static property
	/// </summary>
	/// <param name="propertyName">Name of the property of interest</param>
	/// <returns>PropertyInfo for the property</returns>
	public override System.Reflection.PropertyInfo GetProperty(string propertyName)  {
		ProjectDataSet database = Database;
		// Needs an attached database, or the table access fails.
		return database.TaskResources.GetPropertyInfo(propertyName);
	}
	/// <summary>
	/// Handle runtime type description access to look up the properties of the specified types
	/// </summary>
	/// <param name="propertyNames">An array of the property names to look up</param>
	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames)  {
		return Database.TaskResources.GetPropertyInfos(propertyNames);
	}
	#endregion GetProperty(ies)
	#region Helpers
	/// <summary>
	/// Get the Current value
	/// </summary>
	/// <param name="row">DataRow - The row to get the value from</param>
	/// <returns>object - The value of the property</returns>
	public static object ReadNullableValue ( DataRow row ) {
		// DBNull is returned as null.
		object result = row[StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ")];
		if (result is System.DBNull) {
			return null;
		}
		return result;
	}
	/// <summary>
	/// Get the Current value
	/// </summary>
	/// <param name="row">DataRow - The row to get the value from</param>
	/// <param name="rowState">DataRowVersion - The row version</param>
	/// <returns>object - The value of the property</returns>
	public static object ReadNullableVersionedValue ( DataRow row, DataRowVersion rowState ) {
		object result = row[StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ"),rowState];
		if (result is System.DBNull) {
			return null;
		}
		return result;
	}
	#endregion

	#region Fields
	/// <summary>
	/// Get the Field names in order to connect to the datarow.
	/// </summary>
	protected override System.Collections.ArrayList GetIDFieldNames()  {
		// The order should match the column indexes used by the key fields.
		return new System.Collections.ArrayList(new string[]{StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ"),StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"),StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ")});
	}

	/// <summary>
	/// Process Copy
	/// </summary>
	/// <param name="copyRec"></param>
	/// <param name="recMappings"></param>
	private  void CopyDeep(TaskResource copyRec, Hashtable recMappings) {
	}

	#endregion

	#region InitializeDatabaseTable
	/// <summary>
	/// Initialize the DatabaseTable property, use the information from the underlying Set
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		System.Data.DataSet dataSet = DataSet;
		if ( dataSet != null ) {
			// The project database is read from the DataSet's extended properties; without it no
			// table is bound.
			ProjectDataSet db = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if ( db != null ) {
				SetDatabaseTable (db.TaskResources);
			}
		}
	}
	#endregion
	#region RecordId
	/// <summary>
	/// RecordId
	/// </summary>
	[Label("RecordId")]
	public override object RecordId {
		get {
			return AssociationId;
		}
		set {
			AssociationId = (System.Guid)value;
		}
	}

	#endregion
	#region AssociationId Field
	/// <summary>
	/// AssociationId.  A Unique Identifier that is the primary key of the underlying database's table.
	/// </summary>
	[FieldNameAttribute("AssociationId")]
	[ColumnAttribute("AssociationId")]
	public virtual System.Guid AssociationId {
		get {
			object value = this[0];
			return (value is System.Guid) ? (System.Guid)value : System.Guid.Empty;
		}
		set {
			// Guid.Empty is stored as DBNull.
			if (value.Equals(System.Guid.Empty)) {
				this[0] = System.DBNull.Value;
			} else {
				this[0] = value;
			}
		}
	}

	#endregion
	#region TaskId Field
	/// <summary>
	/// TaskId.  A Unique Identifier that represents the task for the assignment.
	/// </summary>
	[FieldNameAttribute("TaskId")]
	[ColumnAttribute("TaskId")]
	public virtual System.Guid TaskId {
		get {
			object value = this[1];
			return (value is System.Guid) ? (System.Guid)value : System.Guid.Empty;
		}
		set {
			if (value.Equals(System.Guid.Empty)) {
				this[1] = System.DBNull.Value;
			} else {
				this[1] = value;
			}
		}
	}

	#endregion
	#region ResourceId Field
	/// <summary>
	/// ResourceId.  A Unique Identifier that represents the resource for the assignment.
	/// </summary>
	[ColumnAttribute("ResourceId")]
	[FieldNameAttribute("ResourceId")]
	public virtual System.Guid ResourceId {
		get {
			object value = this[2];
			return (value is System.Guid) ? (System.Guid)value : System.Guid.Empty;
		}
		set {
			if (value.Equals(System.Guid.Empty)) {
				this[2] = System.DBNull.Value;
			} else {
				this[2] = value;
			}
		}
	}

	#endregion
	#region Assignment Field
	/// <summary>
	/// Assignment.  
	/// </summary>
	[FieldNameAttribute("Assignment")]
	[ColumnAttribute("Assignment")]
	public virtual int Assignment {
		get {
			// A missing assignment reads as -1, which counts as no specific assignment.
			return ScheduleRecordBase.ValueOrDefault(this[3],-1);
		}
		set {
			this[3] = value;
		}
	}

	/// <summary>
	/// An assignment as text: its percentage, or an empty string for -1 (no specific assignment).
	/// </summary>
	public static string AssignmentToText(int assignment) {
		if (assignment < 0) {
			return string.Empty;
		}
		return PercentConverter.FormatPercentWhole(assignment);
	}

	/// <summary>
	/// The assignment a text gives: empty text is -1 (no specific assignment), else its percentage.
	/// </summary>
	public static int TextToAssignment(string text) {
		if (text == null || text.Trim().Length == 0) {
			return -1;
		}
		return PercentConverter.ParsePercent(text);
	}

	#endregion
	#region MasterTask
	/// <summary>
	/// Retrieve the TaskRecord that matches the TaskId from the database
	/// </summary>
	/// <returns>TaskRecord - A TaskRecord that matches the TaskId</returns>
	protected TaskRecord ResolveMasterTask() {
		object objKey = TaskId;
		// The task is cached with its key and reloaded when TaskId changes; a null result is
		// queried again on the next call.
		if (mMasterTask != null) {
			if ((objKey != null) && (objKey.Equals(mMasterTaskLastKey)))
			{
				return mMasterTask;
			}
			mMasterTask = null;
			mMasterTaskLastKey = objKey;
		}
		ProjectDataSet database = Database;
		if (database != null) {
			mMasterTask = database.Tasks.FindById(objKey);
			mMasterTaskLastKey = objKey;
		}
		return mMasterTask; 
	}

	/// <summary>
	/// Task from Database that matches the TaskId
	/// </summary>
	public virtual TaskRecord MasterTask {
		get {
			return ResolveMasterTask();
		}
	}
	#endregion
	#region MasterResource
	/// <summary>
	/// Retrieve the Resource record that matches the ResourceId from the database
	/// </summary>
	/// <returns>Resource - A Resource record that matches the ResourceId</returns>
	protected Resource ResolveMasterResource() {
		object objKey = ResourceId;
		// Same caching as MasterTask, keyed on ResourceId.
		if (mMasterResource != null) {
			if ((objKey != null) && (objKey.Equals(mMasterResourceLastKey)))
			{
				return mMasterResource;
			}
			mMasterResource = null;
			mMasterResourceLastKey = objKey;
		}
		ProjectDataSet database = Database;
		if (database != null) {
			mMasterResource = database.Resources.FindById(objKey);
			mMasterResourceLastKey = objKey;
		}
		return mMasterResource; 
	}

	/// <summary>
	/// Resource from Database that matches the ResourceId
	/// </summary>
	public virtual Resource MasterResource {
		get {
			return ResolveMasterResource();
		}
	}
	#endregion
	
	#region Non-Browsable properties
	/// <summary>
	/// indicates the record type for this database record
	/// </summary>
	public override int RecordType {
		get {
			// Must match GetRecordType.
			return 22;
		}
	}
	/// <summary>
	/// Access the record type identifier without an instance of the record.
	/// </summary>
	public static int GetRecordType() {
		return 22;
	}
	/// <summary>
	/// The Parent records by accessing the underlying collection.
	/// </summary>
	public virtual DataViewRecordList Collection {
		get {
			return (DataViewRecordList)ParentCollection;
		}
		set {
			ParentCollection = value;
		}
	}
	/// <summary>
	/// The Database for this record, Read-Only
	/// </summary>
	public virtual ProjectDataSet Database {
		get {
			return (ProjectDataSet)DatabaseBase;
		}
	}

	#endregion

	#region Non-Browsable Overrides
	public override string RecordTypeDisplayName {
		get {
			return StringDecoder.Decode("ᒽᓊᓜᓔᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒪᓜᓜᓒᓐᓗᓖᓎᓗᓝ");
		}
	}
	/// <summary>
	/// The Display Name of the record
	/// </summary>
	public override string RecordDisplayName {
		get {
			// Assignments have no display name of their own.
			return String.Empty;
		}
	}
	#endregion
}
