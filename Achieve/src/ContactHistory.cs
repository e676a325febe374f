using System;
using System.Data;
using System.Collections;

/// <summary>
/// A contact history record; entries can be nested beneath a parent entry.
/// </summary>
public partial class ContactHistory : ScheduleRecordBase
{
	private ChildRecordCollection mChildrenCollection;
	private Contact mContact;
	private ContactHistoryEntry mMasterParentEntry;
	private object mContactLastKey;
	private object mMasterParentEntryLastKey;
	#region Public Constructors

	/// <summary>
	/// Generic Constructor
	/// </summary>
	/// <param name="database">DatabaseContext - This is the value to use for the underlying database for this record</param>
	public ContactHistory(ProjectDataSet database)
	{
		// Registering with the table first lets the record read any key the table assigned, so a
		// fresh Guid is only generated when none came back.
		database.ContactHistories.InitializeRecord(this);
		// An empty Guid is stored as DBNull, so an unset key reads back as Guid.Empty and a new
		// identifier is generated for it.
		if (HistoryEntryId.Equals(System.Guid.Empty)){
			HistoryEntryId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Copy Constructor
	/// </summary>
	/// <param name="recToCopy">ContactHistory - The record to copy from</param>
	public ContactHistory(ContactHistory recToCopy)
	{
		// A copy must belong to a database, because the table copies the source's values into this
		// record; a detached source throws instead.
		ProjectDataSet database = recToCopy.Database;
		if (database != null) {
			database.ContactHistories.CopyRecord(recToCopy, this);
			// The copied values may carry no key, so a new identifier is assigned only when the
			// key is still empty.
			if (HistoryEntryId.Equals(System.Guid.Empty)){
				HistoryEntryId = System.Guid.NewGuid();
			}
		}
		else {
			throw new System.ArgumentException ( StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ") ) ;
		}
	}

	/// <summary>
	/// View Constructor
	/// </summary>
	/// <param name="view">DataRowView - data from a DataSet that represents a ContactHistory</param>
	/// <param name="database">LimitedRiskRecord - This is the value to use for the underlying database for this record</param>
	public ContactHistory (DataRowView view, DataViewRecordList database) : base (view, database)
	{
		// Rows loaded from a view may lack a key; one is generated so RecordId is never empty
		// after construction.
		if (HistoryEntryId.Equals(System.Guid.Empty)){
			HistoryEntryId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// DataRow Constructor
	/// </summary>
	/// <param name="dataRow">DataRow - The DataRow to copy from</param>
	public ContactHistory (DataRow dataRow) : base(dataRow)
	{
		// Same rule as the view constructor: an empty key is replaced with a fresh Guid.
		if (HistoryEntryId.Equals(System.Guid.Empty)){
			HistoryEntryId = System.Guid.NewGuid();
		}
	}
	#endregion

	#region Copy
	/// <summary>
	/// Return a shallow copy of the record without adding it to the new database
	/// </summary>
	/// <returns>DataRecord - The shallow Copy of the record</returns>
	public override DataRecord CopyShallow() {
		// The copy is built as a ContactHistoryEntry, so this cast throws if the instance is a
		// plain ContactHistory.
		ContactHistoryEntry copiedRec = new ContactHistoryEntry((ContactHistoryEntry)this);
	
		return copiedRec;
	}
	/// <summary>
	/// Return a deep copy of the record without adding the new record to any databases
	/// </summary>
	/// <returns>DataRecord - The Copied Record</returns>
	public override DataRecord CopyDeep(Hashtable recMappings) {
		// A null mapping table is replaced so children copied during one call share a single map
		// of original to copied records.
		if (recMappings == null) {
			recMappings = new Hashtable();
		}
		// The shallow copy is made first because the deep step attaches copied children to it as
		// their parent.
		DataRecord copiedRec = this.CopyShallow();
		CopyDeep((ContactHistoryEntry)copiedRec, recMappings);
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
		// A null name falls back to this record's display name, which is its Subject.
		if(name == null)
		{
			name = RecordDisplayName;
		}
		// The type name passed in is always replaced by this record's own type display name.
		typeName = RecordTypeDisplayName;
		// Null recursion anchors default to this record, so a top-level search treats it as both
		// current and parent.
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

	#region Undo
	/// <summary>
	/// Save State, used when deleting the record
	/// </summary>
	/// <returns>object - The State that was saved</returns>
	public override object SaveParentState() {
		// The parent id and the contact id are captured so an undone delete can reattach the
		// record to the same parent and contact.
		return new ParentStateSnapshot(ParentHistoryEntryId, this);
	}
	/// <summary>
	/// Restore State, used when undoing the delete of the record
	/// </summary>
	/// <param name="state">object - The state information that was saved</param>
	public override void RestoreParentState(object state) {
		// Only snapshots made by SaveParentState are restored here; any other state object goes to
		// the base class.
		if (state is ParentStateSnapshot) {
			(state as ParentStateSnapshot).RestoreState(this );
		}
		else {
			base.RestoreParentState(state);
		}
	}
	#endregion

	#region Object Accessors
		/// <summary>
		/// Get the Record from the DatabaseContext with the given RecordId
		/// </summary>
		/// <param name="database">DatabaseContext - The database to query against</param>
		/// <param name="recordId">System.Guid - The unique identifier of the record to retrieve</param>
		/// <returns>ContactHistoryEntry - The Record with the information requested</returns>
		public static ContactHistoryEntry LoadById(ProjectDataSet database, System.Guid recordId) {
			return database.ContactHistories.FindById(recordId);
		}

		/// <summary>
		/// Select Records from database by using the given criteria
		/// </summary>
		/// <param name="database">DatabaseContext - The database to query against</param>
		/// <param name="searchCriteria">Dalriza.Record.RecordSelectCriteria - The criteria to use to find the records</param>
		/// <returns>ArrayList - The Records that were found with the criteria given</returns>
		public static System.Collections.ArrayList LoadByCriteria ( ProjectDataSet database, Dalriza.Record.RecordSelectCriteria searchCriteria ) {
			return database.ContactHistories.SelectBase(searchCriteria);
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
		// Property lookup goes through the table, so the record must be attached to a database or
		// the calls fail.
		return database.ContactHistories.GetPropertyInfo(propertyName);
	}
	/// <summary>
	/// Handle runtime type description access to look up the properties of the specified types
	/// </summary>
	/// <param name="propertyNames">An array of the property names to look up</param>
	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames)  {
		return Database.ContactHistories.GetPropertyInfos(propertyNames);
	}
	#endregion GetProperty(ies)
	#region Helpers
	/// <summary>
	/// Get the Current value
	/// </summary>
	/// <param name="row">DataRow - The row to get the value from</param>
	/// <returns>object - The value of the property</returns>
	public static object ReadNullableValue ( DataRow row ) {
		// A DBNull column value is returned as null so callers never see DBNull.
		object result = row[StringDecoder.Decode("ᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ")];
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
		// Reads the requested row version, such as Original, with the same DBNull-to-null mapping.
		object result = row[StringDecoder.Decode("ᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"),rowState];
		if (result is System.DBNull) {
			return null;
		}
		return result;
	}
	#endregion
	#region IRecordParentValidation Implementation

	/// <summary>
	/// Determine if the record has a potential parent in collections
	/// </summary>
	/// <returns>bool - True if there is a potential parent, False if this record can be a root</returns>
	public override bool HasPotentialParentInCollection() {
		// An empty parent id marks a root entry; any other value means a parent should be looked
		// up.
		return ParentHistoryEntryId.Equals(System.Guid.Empty) == false;
	}

	#endregion

	#region Fields
	/// <summary>
	/// Get the Field names in order to connect to the datarow.
	/// </summary>
	protected override System.Collections.ArrayList GetIDFieldNames()  {
		// The order of these names should match the column indexes used by the key fields below.
		return new System.Collections.ArrayList(new string[]{StringDecoder.Decode("ᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"),StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"),StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ")});
	}

	/// <summary>
	/// Process Copy
	/// </summary>
	/// <param name="copyRec"></param>
	/// <param name="recMappings"></param>
	private void CopyDeep(ContactHistoryEntry copyRec, Hashtable recMappings) {
		// Without a database no children can be found, so the copy stays without children.
		ProjectDataSet database = Database;
		if (database != null) {
			Dalriza.Record.RecordSelectCriteria search = new Dalriza.Record.RecordSelectCriteria (true);
	        // Children are the entries whose parent column equals this record's id.
	        search.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, RecordId);
			foreach (ContactHistoryEntry childRec in database.ContactHistories.SelectBase(search)) {
				// MapCopiedRecord uses recMappings, so a child already copied in this pass can be
				// reused rather than copied twice.
				ContactHistoryEntry copiedChild = (ContactHistoryEntry)CopyRelatedRecord(childRec, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"), recMappings);
				if (copiedChild != null) {
					// Each copied child is re-pointed at the copied parent, keeping the copied
					// tree apart from the source tree.
					copiedChild.MasterParentEntry = copyRec;
				}
			}
		}
	}

	#endregion

	#region Searching Helpers
	protected override void DeepSearchHelper(SearchContext searcher, string name, object currentCustomRecord, object parentCustomRecord)
	{
		ProjectDataSet database = Database;
		// Child entries are searched only when the search is still running and this table is not
		// already searched at the top level, so nothing is reported twice.
		if (database != null && searcher.ContinueSearch && database.IsNotTopSearchableTable(database.ContactHistories)) {
			Dalriza.Record.RecordSelectCriteria search = new Dalriza.Record.RecordSelectCriteria(true);
			search.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"),Dalriza.Record.RecordFilterOperator.EqualTo, RecordId);
			database.ContactHistories.Search(search,searcher,name,this, currentCustomRecord, parentCustomRecord);
		}
	}
	#endregion
	/// <summary>
	/// Method to allow record to set the tree expansion state using its custom method
	/// </summary>
	/// <param name="expanded">bool - True if record should be expanded, false otherwise</param>
	public override void SetExpansionState(bool expanded) {
		IsExpanded = expanded;
	}

	/// <summary>
	/// Method to allow record to get the tree expansion state using its custom method
	/// </summary>
	/// <returns>bool - True if record is expanded, false otherwise</returns>
	public override bool GetExpansionState() {
		return IsExpanded;
	}

	/// <summary>
	/// Children inherit ContactId from their parent; a source that is not a ContactHistory is
	/// ignored.
	/// </summary>
	public override void PropagateValues ( DataRecord records )  {
		ContactHistory source = records as ContactHistory;
		if (source == null) {
			return;
		}

		    // Assigning only when different avoids re-running the ContactId setter, which walks
		    // all children and may detach from the parent.
		    if (ContactId.Equals(source.ContactId) == false) {
				ContactId = source.ContactId;
			}

	}

	/// <summary>
	/// Get Child Records, calls the database for the records
	/// </summary>
	/// <returns>System.Collections.ArrayList - The Child Records</returns>
	public override System.Collections.ArrayList GetChildRecords() {
		// Without a bound table, the base implementation supplies the children.
		if (this.DatabaseTable != null) {
			Dalriza.Record.RecordSelectCriteria searchCriteria = new Dalriza.Record.RecordSelectCriteria(true) ;
			searchCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, HistoryEntryId);
			return this.DatabaseTable.SelectBase(searchCriteria);
		}
		return base.GetChildRecords();
	}
	#region InitializeDatabaseTable
	/// <summary>
	/// Initialize the DatabaseTable property, use the information from the underlying Set
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		System.Data.DataSet dataSet = DataSet;
		if ( dataSet != null ) {
			// The owning project database is stored in the DataSet's extended properties; without
			// it the table binding is left unset.
			ProjectDataSet db = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if ( db != null ) {
				SetDatabaseTable (db.ContactHistories);
			}
		}
	}
	#endregion
	#region ParentChanged
	/// <summary>
	/// Propagate values from the new parent
	/// </summary>
	protected override void ParentChanged() {
		// The base class updates the parent link first, so ParentRecord already returns the new
		// parent here.
		base.ParentChanged();
		ContactHistory destRec = (ContactHistory)ParentRecord;
		if ( destRec != null ) {
			PropagateValues(destRec);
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
			return HistoryEntryId;
		}
		set {
			HistoryEntryId = (System.Guid)value;
		}
	}

	#endregion
	#region ParentRecord - Derived Property
	/// <summary>
	/// The ParentContactHistoryEntry
	/// </summary>
	public virtual ContactHistoryEntry ParentContactHistoryEntry {
		get {
			DataRecord parentRecord = null;
			// The in-memory collection is asked first; the database lookup by ParentId runs only
			// when the collection gives no parent.
			if (this.HasPotentialParentInCollection()) {
				if ( Collection != null ) {
					parentRecord = Collection.GetParentRecord(this);
				}
				ProjectDataSet database = Database;
				if ((parentRecord == null) && (database != null))
				{
					parentRecord = database.ContactHistories.FindById(ParentId);
				}
			}
			return (ContactHistoryEntry)parentRecord;
		}
		set {
			SetParent(value);
		}
	}

	public override DataRecord ParentRecord {
		get {
			return ParentContactHistoryEntry;
		}
	}

	public override object ParentId {
		get {
			return ParentHistoryEntryId;
		}
	}
	#endregion

	#region HistoryEntryId Field
	/// <summary>
	/// HistoryEntryId.  A Unique Identifier that is the primary key of the underlying database's table.
	/// </summary>
	[ColumnAttribute("HistoryEntryId")]
	[FieldNameAttribute("HistoryEntryId")]
	public virtual System.Guid HistoryEntryId {
		get {
			object value = this[0];
			return (value is System.Guid) ? (System.Guid)value : System.Guid.Empty;
		}
		set {
			if (value.Equals(System.Guid.Empty)) {
				// Guid.Empty is stored as DBNull, so an empty key and a missing key cannot be told
				// apart.
				this[0] = System.DBNull.Value;
			} else {
				this[0] = value;
			}
		}
	}

	#endregion
	#region ContactId Field
	/// <summary>
	/// ContactId.  A Unique Identifier that represents the Contact.
	/// </summary>
	[ColumnAttribute("ContactId")]
	[FieldNameAttribute("ContactId")]
	public virtual System.Guid ContactId {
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
			// A contact change cascades down through every descendant, because each child's setter
			// repeats this step.
			ArrayList childRecords = GetChildRecords();
			if (childRecords != null) {
				foreach (ContactHistory child in childRecords) {
					child.ContactId = value;
				}
			}
			// A history tree must share one contact, so a record whose contact no longer matches
			// its parent's is detached from that parent.
			ContactHistory parentRecord = (ContactHistory)ParentRecord;
			if ((parentRecord != null) && (value.Equals(parentRecord.ContactId) == false))
			{
				SetParent(null);
			}
		}
	}

	#endregion
	#region HasStartDateTime Field
	/// <summary>
	/// HasStartDateTime
	/// </summary>
	[FieldNameAttribute("HasStartDateTime")]
	public virtual bool HasStartDateTime {
		get {
			// A DBNull start time means none was recorded.
			return !(this[2] is System.DBNull);
		}
	}

	#endregion
	#region StartDateTime Field
	/// <summary>
	/// StartDateTime.  
	/// </summary>
	[ColumnAttribute("StartDateTime")]
	[SearchableField("StartDateTime", Dalriza.Record.SearchableFieldType.SearchFieldDate)]
	[FieldNameAttribute("StartDateTime")]
	public virtual System.DateTime StartDateTime {
		get {
			return ScheduleRecordBase.ToDateTime(this[2]);
		}
		set {
			this[2] = value;
		}
	}

	#endregion
	#region Duration Field
	/// <summary>
	/// Duration.  
	/// </summary>
	[ColumnAttribute("Duration")]
	[FieldNameAttribute("Duration")]
	public virtual System.TimeSpan Duration {
		get {
			// A missing duration reads as zero.
			return ScheduleRecordBase.ValueOrDefault(this[3],new System.TimeSpan(0));
		}
		set {
			this[3] = value;
		}
	}

	#endregion
	#region Subject Field
	/// <summary>
	/// Subject.  
	/// </summary>
	[FieldNameAttribute("Subject")]
	[SearchableField("Subject", Dalriza.Record.SearchableFieldType.SearchFieldText)]
	[ColumnAttribute("Subject")]
	public virtual string Subject {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[4],string.Empty);
		}
		set {
			this[4] = value;
		}
	}

	#endregion
	#region Notes Field
	/// <summary>
	/// Notes.  
	/// </summary>
	[SearchableField("Notes", Dalriza.Record.SearchableFieldType.SearchFieldText)]
	[ColumnAttribute("Notes")]
	[FieldNameAttribute("Notes")]
	public virtual string Notes {
		get {
			return ScheduleRecordBase.ValueOrDefault(this[5],string.Empty);
		}
		set {
			this[5] = value;
		}
	}

	#endregion
	#region ParentHistoryEntryId Field
	/// <summary>
	/// ParentHistoryEntryId.  A Unique Identifier that represents a relationship between two records of type ContactHistory
	/// </summary>
	[FieldNameAttribute("ParentHistoryEntryId")]
	[ColumnAttribute("ParentHistoryEntryId")]
	public virtual System.Guid ParentHistoryEntryId {
		get {
			object value = this[6];
			return (value is System.Guid) ? (System.Guid)value : System.Guid.Empty;
		}
		set {
			if (value.Equals(System.Guid.Empty)) {
				this[6] = System.DBNull.Value;
			} else {
				this[6] = value;
			}
		}
	}
	#endregion

	#region IsExpanded Field
	/// <summary>
	/// IsExpanded.  
	/// </summary>
	[FieldNameAttribute("IsExpanded")]
	[ColumnAttribute("IsExpanded")]
	public virtual bool IsExpanded {
		get {
			// Entries with no stored state read as expanded.
			return ScheduleRecordBase.ValueOrDefault(this[7],true);
		}
		set {
			this[7] = value;
		}
	}

	#endregion
	#region Type Field
	/// <summary>
	/// Type.  
	/// </summary>
	[FieldNameAttribute("Type")]
	public virtual Dalriza.Achieve.CRM.ContactHistoryType Type {
		get {
			// A missing value reads as the enum member with value 0.
			return (Dalriza.Achieve.CRM.ContactHistoryType)ScheduleRecordBase.ValueOrDefault(this[8],(int)Dalriza.Achieve.CRM.ContactHistoryType.Other);
		}
		set {
			this[8] = (int)value;
		}
	}
	/// <summary>
	/// Type - As Raw Value
	/// </summary>
	[ColumnAttribute("Type")]
	public virtual int TypeAsint {
		get {
			return (int)Type;
		}
		set {
			Type = (Dalriza.Achieve.CRM.ContactHistoryType)(value);
		}
	}
	#endregion Type Field
	#region TypeText Property
	/// <summary>
	/// Get String Value of Type - Localized
	/// </summary>
	/// <param name="value">ContactHistoryType - The Enumeration value</param>
	/// <returns>string - The Localized String version of the enum value</returns>
	public static  string FormatType(Dalriza.Achieve.CRM.ContactHistoryType value) {
		return EnumDescription.GetName ( value ) ;
	}
	/// <summary>
	/// Get Enumeration Value for Type from the localized string
	/// </summary>
	/// <param name="text">string - The localized string version of the enum value</param>
	/// <returns>ContactHistoryType - The Enumeration value</returns>
	public static  Dalriza.Achieve.CRM.ContactHistoryType ParseType(string text) {
		// Parsing uses the same localized text that FormatType produces, so the text round-trips.
		return (Dalriza.Achieve.CRM.ContactHistoryType)EnumDescription.GetValue(typeof(Dalriza.Achieve.CRM.ContactHistoryType),text);
	}
	/// <summary>
	/// Get/Set Value of Type - Localized
	/// </summary>
	[FieldNameAttribute("TypeText")]
	[Label("TypeText")]
	public virtual string TypeText {
		get {
			return FormatType ( Type ) ;
		}
		set {
			Type = ParseType(value);
		}
	}
	#endregion TypeText Property
	#region Context Field
	/// <summary>
	/// Context.  
	/// </summary>
	[FieldNameAttribute("Context")]
	public virtual Dalriza.Achieve.CRM.ContactHistoryContext Context {
		get {
			return (Dalriza.Achieve.CRM.ContactHistoryContext)ScheduleRecordBase.ValueOrDefault(this[9],(int)Dalriza.Achieve.CRM.ContactHistoryContext.Other);
		}
		set {
			this[9] = (int)value;
		}
	}
	/// <summary>
	/// Context - As Raw Value
	/// </summary>
	[ColumnAttribute("Context")]
	public virtual int ContextAsint {
		get {
			return (int)Context;
		}
		set {
			Context = (Dalriza.Achieve.CRM.ContactHistoryContext)(value);
		}
	}
	#endregion Context Field
	#region ContextText Property
	/// <summary>
	/// Get String Value of Context - Localized
	/// </summary>
	/// <param name="value">ContactHistoryContext - The Enumeration value</param>
	/// <returns>string - The Localized String version of the enum value</returns>
	public static  string FormatContext(Dalriza.Achieve.CRM.ContactHistoryContext value) {
		return EnumDescription.GetName ( value ) ;
	}
	/// <summary>
	/// Get Enumeration Value for Context from the localized string
	/// </summary>
	/// <param name="text">string - The localized string version of the enum value</param>
	/// <returns>ContactHistoryContext - The Enumeration value</returns>
	public static  Dalriza.Achieve.CRM.ContactHistoryContext ParseContext(string text) {
		return (Dalriza.Achieve.CRM.ContactHistoryContext)EnumDescription.GetValue(typeof(Dalriza.Achieve.CRM.ContactHistoryContext),text);
	}
	/// <summary>
	/// Get/Set Value of Context - Localized
	/// </summary>
	[FieldNameAttribute("ContextText")]
	[Label("ContextText")]
	public virtual string ContextText {
		get {
			return FormatContext ( Context ) ;
		}
		set {
			Context = ParseContext(value);
		}
	}
	#endregion ContextText Property

	#region Contact
	/// <summary>
	/// Retrieve the Contact record that matches the ContactId from the database
	/// </summary>
	/// <returns>Contact - A Contact record that matches the ContactId</returns>
	protected Contact ResolveContact() {
		// The resolved contact is cached together with the key it was loaded for, and reloaded
		// when ContactId changes.
		object objKey = ContactId;
		if (mContact != null) {
			if ((objKey != null) && (objKey.Equals(mContactLastKey)))
			{
				return mContact;
			}
			mContact = null;
			mContactLastKey = objKey;
		}
		ProjectDataSet database = Database;
		if (database != null) {
			// When no contact matches, null is cached, and the next call queries again because the
			// cache check needs a non-null record.
			mContact = database.Contacts.FindById(objKey);
			mContactLastKey = objKey;
		}
		return mContact; 
	}

	/// <summary>
	/// Contact from Database that matches the ContactId
	/// </summary>
	public virtual Contact Contact {
		get {
			return ResolveContact();
		}
	}
	#endregion
	#region MasterParentEntry
	/// <summary>
	/// Retrieve the ContactHistoryEntry record that matches the ParentHistoryEntryId from the database
	/// </summary>
	/// <returns>ContactHistoryEntry - A ContactHistoryEntry record that matches the ParentHistoryEntryId</returns>
	protected ContactHistoryEntry ResolveMasterParentEntry() {
		object objKey = ParentHistoryEntryId;
		if (mMasterParentEntry != null) {
			if ((objKey != null) && (objKey.Equals(mMasterParentEntryLastKey)))
			{
				return mMasterParentEntry;
			}
			mMasterParentEntry = null;
			mMasterParentEntryLastKey = objKey;
		}
		ProjectDataSet database = Database;
		if (database != null) {
			mMasterParentEntry = database.ContactHistories.FindById(objKey);
			mMasterParentEntryLastKey = objKey;
		}
		return mMasterParentEntry; 
	}

	/// <summary>
	/// ContactHistoryEntry from Database that matches the ParentHistoryEntryId
	/// </summary>
	public virtual ContactHistoryEntry MasterParentEntry {
		get {
			return ResolveMasterParentEntry();
		}
		set {
			// Setting null clears the parent link, which turns this entry into a root.
			ParentHistoryEntryId = (value != null) ? value.HistoryEntryId : System.Guid.Empty;
		}
	}
	#endregion
	#region Children
	/// <summary>
	/// Children - Get the associated children, read-only. To create the collection for the record use this collection's Add method.
	/// </summary>
	public virtual ChildRecordCollection Children {
		get
		{
			// The collection is created on first use and then reused for the life of the record.
			if ( mChildrenCollection == null ) {
				mChildrenCollection = CreateChildrenCollection();
			}
			return mChildrenCollection;
		}
	}

	/// <summary>
	/// CreateChildrenCollection - Create the children collection
	/// </summary>
	/// <returns>ChildRecordCollection - the children collection</returns>
	protected virtual ChildRecordCollection CreateChildrenCollection() {
		return new ChildRecordCollection(this);
	}
	#endregion
	#region NameLevelExpansionCombo
	/// <summary>
	/// Get name, level and expansion state of a ContactHistory.
	/// </summary>
	[ColumnAttribute("Subject")]
	public virtual ExpansionCombo NameLevelExpansionCombo {
		get {
			return new ExpansionCombo(this);
		}
		set {
			if (value != null) {
				Subject = value.Name;
				IsExpanded = value.IsExpanded;
			} else {
				// A null combo resets the entry to an empty subject in the expanded state.
				Subject = string.Empty;
				IsExpanded = true;
			}
		}
	}
	#endregion
	
	#region Non-Browsable properties
	/// <summary>
	/// indicates the record type for this database record
	/// </summary>
	public override int RecordType {
		get {
			// RecordType and the static GetRecordType must return the same number.
			return 54;
		}
	}
	/// <summary>
	/// Access the record type identifier without an instance of the record.
	/// </summary>
	public static int GetRecordType() {
		return 54;
	}
	/// <summary>
	/// The Parent records by accessing the underlying collection.
	/// </summary>
	public virtual ContactHistoryList Collection {
		get {
			return (ContactHistoryList)ParentCollection;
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
			return StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒉᒱᓒᓜᓝᓘᓛᓢ");
		}
	}
	/// <summary>
	/// The Display Name of the record
	/// </summary>
	public override string RecordDisplayName {
		get {
			return NameLevelExpansionCombo.Name;
		}
	}
	#endregion

	/// <summary>
	/// State Preservation class that facilitates undoable actions.
	/// </summary>
	public partial class ParentStateSnapshot : RecordParentState
	{
		private System.Guid savedContactId;
		/// <summary>
		/// Constructor that saves the state of the record
		/// </summary>
		/// <param name="parentId">object - The ParentId.</param>
		/// <param name="record">ContactHistory - The record to save the state of before deleting.</param>
		public ParentStateSnapshot ( object parentId, ContactHistory record) : base (parentId) {
			SaveState(record);
		}
		/// <summary>
		/// Save the state from the record
		/// </summary>
		/// <param name="record">ContactHistory - the record that needs to have its state saved.</param>
		public virtual void SaveState(ContactHistory record) {
			base.SetParentId(record.ParentHistoryEntryId);
			savedContactId = record.ContactId;
		}
		/// <summary>
		/// Restore the state of the record after a delete.
		/// </summary>
		/// <param name="record">ContactHistory - The record to restore.</param>
		public virtual void RestoreState(ContactHistory record) {
			// The parent id saved in SaveState is read back through the base class and cast to
			// Guid.
			record.ParentHistoryEntryId = (System.Guid)base.ParentId;
			// ContactId is restored after the parent id; its setter also pushes the contact down
			// to any children.
			record.ContactId = savedContactId;
		}
	}
	/// <summary>
	/// Custom structure to represent Name, Level and Expansion State.
	/// </summary>
	public class ExpansionCombo : DataRecord.GridRecord
	{
		/// <summary>
		/// Constructor to create instance from a single ContactHistory.
		/// </summary>
		/// <param name="record">ContactHistory - The record whose name and expansion state will be passed.</param>
		public ExpansionCombo ( ContactHistory record ) : base (record.IsExpanded,record.Subject, record) {}
	}
	/// <summary>
	/// Children Collection for this record
	/// </summary>
	public partial class ChildRecordCollection : RecordCollection {
	private ContactHistory myParentRecord;
	private ProjectDataSet database;

		/// <summary>
		/// Constructor for ChildRecordCollection
		/// </summary>
		/// <param name="parentRecord">ContactHistory - The Parent record</param>
		public ChildRecordCollection (ContactHistory parentRecord) {
			database = parentRecord.Database;
			myParentRecord = parentRecord;
		}

		/// <summary>
		/// Return a set of fields that can be used to search for the children of the Parent
		/// </summary>
		/// <returns>RecordSelectCriteria - The search specific for the ParentHistoryEntryId field</returns>
		public override Dalriza.Record.RecordSelectCriteria GetSelectCriteria() {
			Dalriza.Record.RecordSelectCriteria result = new Dalriza.Record.RecordSelectCriteria(true);
			// Children are the entries whose parent column equals the owning record's id.
			result.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, myParentRecord.RecordId);
			return result;
		}

		/// <summary>
		/// Get the table associated with this collection
		/// </summary>
		/// <returns>IRecordTable - The table to use to retrieve records</returns>
		public override IRecordTable GetTable ( ) {
			return database.ContactHistories;
		}

		/// <summary>
		/// Set the parent field value
		/// </summary>
		/// <param name="rec">DataRecord - The Record that will get the Parent field set.</param>
		protected override void AssociateRecord (DataRecord rec)
		{
			ContactHistoryEntry entriesRec = (ContactHistoryEntry)rec;
			// Adding a record links it by parent id; the cache is then cleared so the next read
			// reloads the children.
			entriesRec.ParentHistoryEntryId = myParentRecord.HistoryEntryId;
			InvalidateCache();
		}
	}
}
