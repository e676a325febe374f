/*
 * Wraps one row of the project issues table as a record whose ten columns are read and written by
 * position, with a missing id replaced by a new Guid whenever a record is built. Issues form a
 * tree through a parent issue id within a project: changing the project cascades down to the
 * children and drops a parent from another project, while deep copies, searches and child listings
 * look up children by this record's id. Lookups of the project and the parent issue are cached per
 * id. Nested types hold a parent-state snapshot, the name/expansion grid item, the priority rules
 * and the child collection.
 */
using System.Collections;
using System.Data;

using Dalriza.Record;

public partial class IssueRecord : ScheduleRecordBase
{
	/// <summary>
	/// Created on first read of ChildIssues and then reused.
	/// </summary>
	private ChildIssuesCollection childIssuesCollection;
	/// <summary>
	/// Cached parent issue, valid only while cachedParentId equals the current ParentIssueId.
	/// </summary>
	private IssueRecord2 cachedParentIssue;
	/// <summary>
	/// Cached project, valid only while cachedProjectId equals the current ProjectId.
	/// </summary>
	private ProjectEntity cachedProject;
	private object cachedParentId;
	private object cachedProjectId;
	/// <summary>
	/// Each constructor that completes leaves the record with a valid IssueId, creating a new Guid
	/// if the row had none.
	/// </summary>
	public IssueRecord(ProjectDataSet database) : base()
	{
		database.ProjectIssues.InitializeRecord(this);

		if (!DataRecord.IsValidId(IssueId))
		{	IssueId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Copies through the source record's data set, so a source with no Database throws
	/// ArgumentException instead of building an empty record.
	/// </summary>
	public IssueRecord(IssueRecord pjIssueRecord)
	{	ProjectDataSet databaseObject = pjIssueRecord.Database;
		if (databaseObject != null) 
		{	databaseObject.ProjectIssues.CopyRecord(pjIssueRecord, this);
			if (!DataRecord.IsValidId(IssueId))
			{	IssueId = System.Guid.NewGuid();
			}
			return;
		}

		throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
	}

	public IssueRecord(DataRowView rowView, DataViewRecordList collection) : base(rowView, collection)
	{	if (!DataRecord.IsValidId(IssueId))
		{	IssueId = System.Guid.NewGuid();
		}
	}

	public IssueRecord(DataRow dataRow) : base(dataRow)
	{	if (!DataRecord.IsValidId(IssueId))
		{	IssueId = System.Guid.NewGuid();
		}
	}

	///
	/// Copy Shallow

	public override DataRecord CopyShallow()
	{	IssueRecord2 pjIssue;
		// A shallow copy holds only this record's own values; CopyDeep adds the children.
		pjIssue = new IssueRecord2((IssueRecord2)this);
		return pjIssue;
	}

	///
	/// Copy Deep

	public override DataRecord CopyDeep(Hashtable copyMap)
	{	if (copyMap == null)
		{	copyMap = new Hashtable();
		}

		// The copy is made before the children, because each copied child is then pointed at this
		// copy's IssueId.
		DataRecord destPjRecord =	CopyShallow();

		IssueRecord2 destIssue = (IssueRecord2)destPjRecord;

		// Passing the same copyMap down lets every record reached in one deep copy share a single
		// map.
		CopyDeepChildCopyIssue(destIssue, copyMap);
		
		return destPjRecord;
	}

	///
	/// Perform Search

	public override void PerformSearch(SearchContext search, ArrayList recordResults, string memberName, string memberDisplayName, string memberValue, object parentObject, object topLevelObject, object grandTopLevelObject) 
	{	if (memberName == null)
		{	memberName = RecordDisplayName;
		}

		// The display name is always replaced by the record type name, whatever the caller passed.
		memberDisplayName = RecordTypeDisplayName;

		// A search started at this record treats it as both the top-level and the parent object.
		if (topLevelObject == null)
		{	topLevelObject = this;
		}
		
		if (parentObject == null)
		{	parentObject = this;
		}

		base.PerformSearch(search, recordResults, memberName, memberDisplayName, memberValue, parentObject, topLevelObject, grandTopLevelObject);
	}

	///
	/// Save parent state

	public override object SaveParentState()
	{	return new ParentStateSnapshot(ParentIssueId, this);		
	}

	///
	/// Restore parent state

	public override void RestoreParentState(object parentState)
	{	ParentStateSnapshot pjIssueParentState = parentState as ParentStateSnapshot;
		// A state object of any other type goes to the base class.
		if (pjIssueParentState != null)
		{	pjIssueParentState.RestoreState(this);
		}
		else
		{	base.RestoreParentState(parentState);
		}
	}
	///
	/// Static methods - lookup

	public static IssueRecord2 LoadById(ProjectDataSet database, System.Guid recordId)
	{	return database.ProjectIssues.FindById(recordId);
	}

	/// <summary>
	/// Returns whatever the table selects for the criteria; no ordering is added here.
	/// </summary>
	public static ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria selectCriteria)
	{	return database.ProjectIssues.SelectBase(selectCriteria);
	}

	/// <summary>
	/// Needs a Database; on a detached record this dereferences null.
	/// </summary>
	public override System.Reflection.PropertyInfo GetProperty(string propertyID)
	{	ProjectDataSet databaseObject = Database;

		return databaseObject.ProjectIssues.GetPropertyInfo(propertyID);
	}

	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyIds)
	{	ProjectDataSet databaseObject = Database;

		return databaseObject.ProjectIssues.GetPropertyInfos(propertyIds);
	}

	///
	/// Static methods - identity

	public static object ReadNullableValue(DataRow dataRow)
	{	object id = dataRow[StringDecoder.Decode("ᒲᓜᓜᓞᓎᒲᓍ")];
		// Turns a database null into a C# null, so callers test against null instead of DBNull.
		if (id is System.DBNull)
		{	return null;
		}
		return id;
	}

	/// <summary>
	/// Same as ReadNullableValue but reads the chosen row version, for example the original value
	/// before an edit.
	/// </summary>
	public static object ReadNullableVersionedValue(DataRow dataRow, DataRowVersion rowVersion)
	{	object id = dataRow[StringDecoder.Decode("ᒲᓜᓜᓞᓎᒲᓍ"), rowVersion];
		if (id is System.DBNull)
		{	return null;
		}
		return id;
	}

	/// 
	/// Parent issue

	public override bool HasPotentialParentInCollection()
	{	return DataRecord.IsValidId(ParentIssueId);
	}

	///
	/// Get id field name

	protected override System.Collections.ArrayList GetIDFieldNames()
	{	string[] idArray = {StringDecoder.Decode("ᒲᓜᓜᓞᓎᒲᓍ"), StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ")};
		// The three decoded names are returned in a fresh list, so callers may change it.
		return new System.Collections.ArrayList(idArray);
	}

	///
	/// Child copy helper

	private void CopyDeepChildCopyIssue(IssueRecord2 destIssue, Hashtable copyMap)
	{	ProjectDataSet databaseObject = Database;
		// With no Database no children can be found, so the copy stays shallow.
		if (databaseObject != null)
		{	Dalriza.Record.RecordSelectCriteria childRecordSelectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
			childRecordSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"), RecordFilterOperator.Equal, RecordId);

			// Children are the issues whose column, named by the decoded string, equals this
			// record's id.
			ArrayList childRecords = databaseObject.ProjectIssues.SelectBase(childRecordSelectCriteria);
			IssueRecord2 childIssueRecord;
			IssueRecord2 destChildIssue;
			foreach (IssueRecord2 issueRecord in childRecords)
			{	childIssueRecord = issueRecord;
				
				destChildIssue = (IssueRecord2)CopyRelatedRecord(childIssueRecord, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"), copyMap);
				// CopyRelatedRecord can return null; such a child is skipped and not re-parented.
				if (destChildIssue != null)
				{	destChildIssue.ParentIssueId = destIssue.IssueId;
				}
			}
		}
	}

	///
	/// Deep search helper

	protected override void DeepSearchHelper(SearchContext search, string memberName, object parentObject, object topLevelObject)
	{	ProjectDataSet databaseObject = Database;
		// The child search runs only while the search is still going and only when the issue table
		// is not the top searchable table.
		if (databaseObject != null && search.ContinueSearch && databaseObject.IsNotTopSearchableTable(databaseObject.ProjectIssues))
		{	Dalriza.Record.RecordSelectCriteria childRecordSelectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
			childRecordSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"), RecordFilterOperator.Equal, RecordId);
			
			databaseObject.ProjectIssues.Search(childRecordSelectCriteria, search, memberName, this, parentObject, topLevelObject);
		}
	}

	///
	/// Child records

	public override ArrayList GetChildRecords()
	{	if (DatabaseTable != null)
		{	Dalriza.Record.RecordSelectCriteria childCriteria = new Dalriza.Record.RecordSelectCriteria(true);
			// IssueId equals RecordId, so this selects the same children that CopyDeep and
			// ChildIssuesCollection use.
			childCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"), RecordFilterOperator.Equal, IssueId);

			return DatabaseTable.SelectBase(childCriteria);
		}
		return base.GetChildRecords();
	}

	///
	/// Database table

	protected override void InitializeDatabaseTable()
	{	System.Data.DataSet dataSet = DataSet;
		if (dataSet != null)
		{	ProjectDataSet databaseObject = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (databaseObject != null)
			{	SetDatabaseTable(databaseObject.ProjectIssues);
			}
		}
	}

	///
	/// Parent changed

	protected override void ParentChanged()
	{	base.ParentChanged();

		// The base step runs first, then the new parent's project is copied down, so a moved issue
		// joins its parent's project.
		IssueRecord parentIssue = (IssueRecord)ParentRecord;
		if (parentIssue != null)
		{	PropagateValues(parentIssue);
		}
	}

	///
	/// Expansion state methods

	public override void SetExpansionState(bool expand)
	{	IsExpanded = expand;
	}

	public override bool GetExpansionState()
	{	return IsExpanded;
	}

	///
	/// Propagate property values methods

	public override void PropagateValues(DataRecord pjRecord)
	{	IssueRecord sourceIssue = pjRecord as IssueRecord;
		if (sourceIssue == null)
		{	return;
		}

		// Assigning only on a change avoids the ProjectId setter's cascade to the children and its
		// parent check when nothing differs.
		if (!ProjectId.Equals(sourceIssue.ProjectId))
		{	ProjectId = sourceIssue.ProjectId;
		}
	}

	///
	/// Propagate related properties

	public override void PropagateRelatedProperties(DataRecord pjRecord)
	{	IssueRecord sourceIssue = pjRecord as IssueRecord;
		// Unlike PropagateValues, this always assigns, so the child cascade and parent check in
		// the ProjectId setter always run.
		if (sourceIssue != null)
		{	ProjectId = sourceIssue.ProjectId;
		}
	}

	///
	/// Priority methods

	public override int GetPriority()
	{	return Priority;
	}

	/// <summary>
	/// Completion for priority purposes is the Resolved flag.
	/// </summary>
	public override bool GetPriorityCompleted()
	{	return Resolved;
	}

	///
	/// Prioritization methods for searching and grouping

	protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{	Dalriza.Record.RecordSelectCriteria relatedRecordCriteria = new Dalriza.Record.RecordSelectCriteria(true);

		// Related records share both project and parent, matching IssuePrioritizer.AreRelated.
		relatedRecordCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, ProjectId);
		relatedRecordCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"), RecordFilterOperator.Equal, ParentIssueId);

		return relatedRecordCriteria;
	}

	/// <summary>
	/// With optimizeRelatedRecordSelection true the parent filter is left out, so unresolved issues
	/// from the whole project are selected.
	/// </summary>
	protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(bool optimizeRelatedRecordSelection)
	{	Dalriza.Record.RecordSelectCriteria prioritizationSelectCriteria;

		prioritizationSelectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
		
		//
		// Always include project
			
		prioritizationSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, ProjectId);
				
		//
		// Include parent

		if (!optimizeRelatedRecordSelection)
		{	prioritizationSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"), RecordFilterOperator.Equal, ParentIssueId);
		}

		//
		// Exclude completed issues

		prioritizationSelectCriteria.AddFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓕᓟᓎᓍ"), RecordFilterOperator.Equal, false);

		return prioritizationSelectCriteria;
	}

	///
	/// Record Id

	[Label("RecordId")]
	public override object RecordId
	{	set
		{	IssueId = (System.Guid)value;
		}

		// RecordId and IssueId are one column; the setter throws if given anything but a Guid.
		get
		{	return IssueId;
		}
	}

	///
	/// Parent project issue

	public virtual IssueRecord2 ParentProjectIssue
	{	get
			{	DataRecord parentPjRecord = null;
				
				// Both lookups are skipped when the parent id is not a valid id, so a root issue
				// returns null.
				if (HasPotentialParentInCollection())
				{	parentPjRecord = Collection == null ? null : Collection.GetParentRecord(this);

					ProjectDataSet databaseObject = Database;
					// The owning collection is asked first; only if it has no answer is the table
					// searched by id.
					if (parentPjRecord == null && databaseObject != null)
					{	parentPjRecord = databaseObject.ProjectIssues.FindById(ParentId);
					}
				}
            
				return (IssueRecord2)parentPjRecord;
            }
		set
			{	SetParent(value);
			}
	}

	public override DataRecord ParentRecord
	{	get
			{	return ParentProjectIssue;
			}
	}

	public override object ParentId
	{	get
			{	return ParentIssueId;
			}
	}

	///
	/// Schema properties

	[FieldName("IssueId")]
	[Column("IssueId")]
	public virtual System.Guid IssueId
	{	get
			{	object issueId = this[0];
				// A null or non-Guid cell reads as Guid.Empty rather than throwing.
				return issueId is System.Guid ? (System.Guid)issueId : System.Guid.Empty;
			}
		set
			{	this[0] = DataRecord.IsValidId(value) ? (object)value : (System.DBNull.Value);
			}
	}

	[FieldName("ProjectId")]
	[Column("ProjectId")]
	public virtual System.Guid ProjectId
	{	get
			{	object projectId = this[1];
				return projectId is System.Guid ? (System.Guid)projectId : System.Guid.Empty;
			}
		set
			{	this[1] = DataRecord.IsValidId(value) ? (object)value : (System.DBNull.Value);

				// Propagate to child

				ArrayList childRecords = GetChildRecords();
				// Each child's assignment runs this same setter, so the change reaches every level
				// of the subtree.
				if (childRecords != null)
				{	foreach (IssueRecord childIssue in childRecords)
					{	childIssue.ProjectId = value;
					}
				}

				// Remove parent if the project doesn't match, reset this after setting the child records

				IssueRecord parentRecord = (IssueRecord)ParentRecord;
				// A parent in another project is dropped after the children are updated; for
				// example, moving an issue to project B while its parent stays in project A clears
				// its parent.
				if (parentRecord != null && !(value.Equals(parentRecord.ProjectId)))
				{	SetParent(null);
				}
			}
	}

	[SearchableField("Summary", SearchableFieldType.String)]
	[FieldName("Summary")]
	[Column("Summary")]
	public virtual string Summary
	{	get
		{	return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
		}
		set
		{	this[2] = value;
		}
	}

	[FieldName("Description")]
	[SearchableField("Description", SearchableFieldType.String)]
	[Column("Description")]
	public virtual string Description
	{	get
		{	return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
		}
		set
		{	this[3] = value;
		}
	}

	[FieldName("Resolved")]
	[Column("Resolved")]
	public virtual bool Resolved
	{	get
		{	return ScheduleRecordBase.ValueOrDefault(this[4], false);
		}
		set
		{	this[4] = value;
		}
	}

	[FieldName("Priority")]
	[Column("Priority")]
	public virtual int Priority
	{	get
		{	object priorityResult = this[5];
			
			// A missing priority reads as 100000.
			if (priorityResult is System.DBNull)
			{	return 100000;
			}

			// Stored values are capped: 250000 reads as 100000, while 5 reads as 5.
			return System.Math.Min((int)priorityResult, 100000);
		}
		set
		{	this[5] = value;
		}
	}
	[FieldName("PriorityText")]
	[Label("PriorityText")]
	public virtual string PriorityText
	{	get
			{	int priority = Priority;
				// The text goes through the capped Priority, so it never reflects a value above
				// 100000.
				return ScheduleRecordBase.PriorityToText(priority);
			}
		set
			{	Priority = ScheduleRecordBase.PriorityFromText(value);
			}
	}

	[FieldName("Resolution")]
	[Column("Resolution")]
	[SearchableField("Resolution", SearchableFieldType.String)]
	public virtual string Resolution
	{	get
		{	return ScheduleRecordBase.ValueOrDefault(this[6], string.Empty);
		}
		set
		{	this[6] = value;
		}
	}

	[Column("ParentIssueId")]
	[FieldName("ParentIssueId")]
	public virtual System.Guid ParentIssueId
	{	get
			{	object parentIssueId = this[7];
				return parentIssueId is System.Guid ? (System.Guid)parentIssueId : System.Guid.Empty;
			}
		set
			{	this[7] = DataRecord.IsValidId(value) ? (object)value : (System.DBNull.Value);
			}
	}

	[FieldName("IsExpanded")]
	[Column("IsExpanded")]
	public virtual bool IsExpanded
	{	get
		{	return ScheduleRecordBase.ValueOrDefault(this[8], true);
		}
		set
		{	this[8] = value;
		}
	}

	[FieldName("Source")]
	[Column("Source")]
	[SearchableField("Source", SearchableFieldType.String)]
	public virtual string Source
	{	get
		{	return ScheduleRecordBase.ValueOrDefault(this[9], string.Empty);
		}
		set
		{	this[9] = value;
		}
	}

	///
	/// Master project

	protected ProjectEntity GetCachedProject()
	{	object id = ProjectId;

		// The cached project is reused only for the same id; on a different id it is dropped
		// before a fresh lookup.
		if (cachedProject != null)
		{	if (id != null && id.Equals(cachedProjectId))
			{	return cachedProject;
			}

			cachedProject = null;
			cachedProjectId = id;
		}

		ProjectDataSet databaseObject = Database;
		// Without a Database the method returns null; a lookup that finds nothing leaves the cache
		// empty, so the next call searches again.
		if (databaseObject != null)
		{	cachedProject = databaseObject.Projects.FindById(id);
			cachedProjectId = id;
		}
		
		return cachedProject;
	}

	public virtual ProjectEntity MasterProject
	{	get
			{	return GetCachedProject();
			}
	}

	///
	/// Master project issue

	protected IssueRecord2 GetCachedParentIssue()
	{	object id = ParentIssueId;

		// Same id-keyed cache as GetCachedProject, here for the parent issue.
		if (cachedParentIssue != null)
		{	if (id != null && id.Equals(cachedParentId))
			{	return cachedParentIssue;
			}

			cachedParentIssue = null;
			cachedParentId = id;
		}

		ProjectDataSet databaseObject = Database;
		if (databaseObject != null)
		{	cachedParentIssue = databaseObject.ProjectIssues.FindById(id);
			cachedParentId = id;
		}
		
		return cachedParentIssue;
	}

	public virtual IssueRecord2 MasterParentIssue
	{	get
			{	return GetCachedParentIssue();
			}
	}

	///
	/// Child issues

	public virtual ChildIssuesCollection ChildIssues
	{
		get
		{	if (childIssuesCollection == null)
			{	childIssuesCollection = CreateChildIssuesCollection();
			}
			return childIssuesCollection;
		}
	}

	protected virtual ChildIssuesCollection CreateChildIssuesCollection()
	{	return new ChildIssuesCollection(this);
	}

	///
	/// Name expansion method

	[Column("Summary")]
	public virtual ExpansionComboItem NameLevelExpansionCombo
	{	set 													
		{	if (value != null)	
			{	Summary = value.Name;
				IsExpanded = value.IsExpanded;
			}
			else
			{	Summary = string.Empty;
				IsExpanded = true;
			}
		}
		
		// Each read builds a new item from the current IsExpanded and Summary.
		get 
		{	return new ExpansionComboItem(this);
		}
	}
		
	///
	/// Type of record

	public override int RecordType
	{	get
		{	return 9;
		}
	}

	///
	/// Table

	public static int GetRecordType()
	{	return 9;
	}

	///
	/// Collection

	public virtual IssueCollection Collection
	{
		// The cast throws if the parent collection is of another type.
		get
			{	return (IssueCollection)ParentCollection;
			}
		set
			{	ParentCollection = value;
			}
	}

	///
	/// Database

	public virtual ProjectDataSet Database
	{	get
		{	return (ProjectDataSet)DatabaseBase;
		}
	}
    
	///
	/// Prioritizer

	public override ITaskPriorityRules RecordPrioritizer
	{	get
		{	IssuePrioritizer prioritizer = new IssuePrioritizer();
			return prioritizer;
		}
	}

	///
	/// Record display name

	public override string RecordTypeDisplayName
	{	get
			{	return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒲᓜᓜᓞᓎ");
			}
	}

	/// <summary>
	/// The name comes from a new expansion item built on every read.
	/// </summary>
	public override string RecordDisplayName
	{	get
		{	return NameLevelExpansionCombo.Name;
		}
	}

	public class Placeholder
	{	public Placeholder()
		{
		}
	}

	public partial class ParentStateSnapshot : RecordParentState
	{
		private System.Guid projectId;
		/// <summary>
		/// SaveState sets the parent id again from the record, overwriting the parentId passed to
		/// the base.
		/// </summary>
		public ParentStateSnapshot(object parentId, IssueRecord pjRecord) : base(parentId)
		{	SaveState(pjRecord);
		}

		public virtual void SaveState(IssueRecord pjIssue)
		{	SetParentId(pjIssue.ParentIssueId);
			projectId = pjIssue.ProjectId;
		}

		public virtual void RestoreState(IssueRecord pjIssue)
		{	pjIssue.ParentIssueId = (System.Guid)ParentId;
			pjIssue.ProjectId = projectId;
		}
	}

	public class ExpansionComboItem : DataRecord.GridRecord
	{	public ExpansionComboItem(IssueRecord recordSource) : base(recordSource.IsExpanded, recordSource.Summary, recordSource)
		{
		}
	}

	///
	/// IssuePrioritizer

	protected class IssuePrioritizer : RecordPriorityManager
	{	public IssuePrioritizer() : base()
		{
		}

		public override bool AreRelated(DataRecord pjRecordA, DataRecord pjRecordB)
		{	IssueRecord issueA = pjRecordA as IssueRecord;
			IssueRecord issueB = pjRecordB as IssueRecord;

			// Any record that is not an issue is unrelated.
			if (issueA == null || issueB == null)
			{	return false;
			}

			object projectId = issueA.ProjectId;
			if (!projectId.Equals(issueB.ProjectId))
			{	return false;
			}

			// Two top-level issues in one project both have an empty parent id, so they count as
			// related.
			if (!issueA.ParentIssueId.Equals(issueB.ParentIssueId))
			{	return false;
			}

			return true;
		}

		/// <summary>
		/// Both methods cast to IssueRecord, so they only accept issue records.
		/// </summary>
		protected override Dalriza.Record.RecordSelectCriteria GetRelatedRecordCriteria(DataRecord pjRecord)
		{	return ((IssueRecord)pjRecord).GetPrioritizationRelatedRecordCriteria();
		}

		public override Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord pjRecord, bool optimizeRelatedRecordSelection)
		{	return ((IssueRecord)pjRecord).GetPrioritizationSelectCriteria(optimizeRelatedRecordSelection);
		}
	}

	public partial class ChildIssuesCollection : RecordCollection
	{
		private IssueRecord issue;
		private ProjectDataSet database;
		public ChildIssuesCollection(IssueRecord projectIssue)
		{
			// The Database is taken once here; later changes to the issue's Database are not seen.
			database = projectIssue.Database;
			issue = projectIssue;
		}

		///
		/// Selection criteria	

		public override Dalriza.Record.RecordSelectCriteria GetSelectCriteria()
		{	Dalriza.Record.RecordSelectCriteria childRecordSelectCriteria;
			childRecordSelectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
			// Selects issues whose column, named by the decoded string, equals the owning issue's
			// id.
			childRecordSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"), RecordFilterOperator.Equal, issue.RecordId);

			return childRecordSelectCriteria;
		}
		
		///
		/// Table abstraction methods

		public override IRecordTable GetTable()
		{	return database.ProjectIssues;
		}

		///
		/// Associate record

		protected override void AssociateRecord(DataRecord pjRecord)
		{	IssueRecord2 pjIssue = (IssueRecord2)pjRecord;
			
			// Adding a record to this collection re-parents it under the owning issue.
			pjIssue.ParentIssueId = issue.IssueId;
				
			// The cache is dropped because the set of children has just changed.
			InvalidateCache();
		}
	}
}
