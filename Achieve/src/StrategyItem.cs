/*
 * Maps one hierarchical record type onto positional columns of a data row, and defines two list
 * classes for the same data set. StrategyItem reads and writes its fields by column index. It
 * finds its parent, children and project through the ProjectDataSet it belongs to, and keeps
 * ProjectId the same across a parent-child tree by pushing changes down to children and detaching
 * from a parent in another project. Prioritization, parent-state snapshots, deep copies and
 * searches all filter sibling or child records by project and by parent id. ProjectCollection and
 * ContactWebSiteList are filtered views whose filter values also become defaults stamped onto
 * newly added records.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// A record that lives in the data set's Strategies table. Parent and child links are formed by
/// ParentStrategyId pointing at another record's StrategyId, and an invalid parent id means the
/// record is top level.
/// </summary>
public class StrategyItem
	: ScheduleRecordBase
{
	/// <summary>
	/// Lets the Strategies table fill the record's fields first. A fresh Guid is then assigned only
	/// if the table left the id invalid, so every new record ends up with a usable key.
	/// </summary>
	public StrategyItem(ProjectDataSet database)
	{
		database.Strategies.InitializeRecord(this);
		if (!DataRecord.IsValidId(this.StrategyId))
			this.StrategyId = System.Guid.NewGuid();
	}

	/// <summary>
	/// Copies the source's field values through the source's own Strategies table. A source with no
	/// database cannot be copied and raises ArgumentException. Like the other constructors, it
	/// replaces an invalid id with a new Guid.
	/// </summary>
	public StrategyItem(StrategyItem source)
	{
		ProjectDataSet database = source.Database;
		if (database != null)
		{
			database.Strategies.CopyRecord(source, this);
			if (!DataRecord.IsValidId(this.StrategyId))
				this.StrategyId = System.Guid.NewGuid();
		}
		else
			throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
	}

	/// <summary>
	/// Wraps a row view that belongs to a record list, and gives the row a new Guid when its id is
	/// missing or invalid.
	/// </summary>
	public StrategyItem(System.Data.DataRowView view, DataViewRecordList databaseTable)
		: base(view, databaseTable)
	{
		if (!DataRecord.IsValidId(this.StrategyId))
			this.StrategyId = System.Guid.NewGuid();
	}

	/// <summary>
	/// Wraps a bare DataRow, which gets the same id repair as the other constructors.
	/// </summary>
	public StrategyItem(System.Data.DataRow row)
		: base(row)
	{
		if (!DataRecord.IsValidId(this.StrategyId))
			this.StrategyId = System.Guid.NewGuid();
	}

	public override DataRecord CopyShallow()
	{
		return new DecisionRecord((DecisionRecord)this);
	}//CopyShallow

	/// <summary>
	/// A null refMap starts a new map. The same map is then handed to every nested copy so related
	/// records share one map. The shallow copy is made before children are copied, because the
	/// children need the new record's StrategyId as their parent id.
	/// </summary>
	public override DataRecord CopyDeep(System.Collections.Hashtable refMap)
	{
		if (refMap == null)
			refMap = new System.Collections.Hashtable();
		DataRecord record = CopyShallow();
		CopyPropertiesDeep((DecisionRecord)record, refMap);
		return record;
	}

	/// <summary>
	/// Search paths default to this record's display name, and the search and tag parents default
	/// to this record. The type path is always replaced with this record's type name, whatever the
	/// caller passed.
	/// </summary>
	public override void PerformSearch(SearchContext e, ArrayList searchables, 
		string parentPath, string parentTypePath, string searchPath, 
		object searchParent, object tagParent, object tagTop)
	{
		if (parentPath == null)
			parentPath = this.RecordDisplayName;
		parentTypePath = this.RecordTypeDisplayName;
		if (tagParent == null)
			tagParent = this;
		if (searchParent == null)
			searchParent = this;
		base.PerformSearch(e, searchables, parentPath, parentTypePath, searchPath, searchParent, tagParent, tagTop);
	}//PerformSearch

	/// <summary>
	/// Captures the current parent id and ProjectId so RestoreParentState can put both back later,
	/// for example after a move is undone.
	/// </summary>
	public override object SaveParentState()
	{
		return new StrategyItem.ParentStateSnapshot(this.ParentStrategyId, this);
	}

	/// <summary>
	/// Handles only snapshots made by this class and hands any other state object to the base
	/// class.
	/// </summary>
	public override void RestoreParentState(object state)
	{
		if (state is StrategyItem.ParentStateSnapshot)
		{
			((StrategyItem.ParentStateSnapshot)state).RestoreState(this);
		}//if
		else
			base.RestoreParentState(state);
	}

	public static DecisionRecord LoadById(ProjectDataSet database, System.Guid rowId)
	{
		return database.Strategies.FindById(rowId);
	}

	public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria selectCriteria)
	{
		return database.Strategies.SelectBase(selectCriteria);
	}

	public override System.Reflection.PropertyInfo GetProperty(string propertyPath)
	{
		return this.Database.Strategies.GetPropertyInfo(propertyPath);
	}

	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyPaths)
	{
		return this.Database.Strategies.GetPropertyInfos(propertyPaths);
	}

	/// <summary>
	/// Reads one decoded column from the current row and turns DBNull into null, so callers can
	/// test for a missing value with a plain null check.
	/// </summary>
	public static object ReadNullableValue(System.Data.DataRow aRow)
	{
		object temp = aRow[StringDecoder.Decode("ᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ")];
		if (temp is System.DBNull)
			temp = null;
		return temp;
	}

	/// <summary>
	/// Same as ReadNullableValue, but reads the requested DataRowVersion (such as Original or
	/// Proposed) instead of the current value.
	/// </summary>
	public static object ReadNullableVersionedValue(System.Data.DataRow aRow, System.Data.DataRowVersion aRowVersion)
	{
		object temp = aRow[StringDecoder.Decode("ᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), aRowVersion];
		if (temp is System.DBNull)
			temp = null;
		return temp;
	}

	/// <summary>
	/// True when ParentStrategyId holds a valid id. This only says a parent may exist; the parent
	/// record itself may still not be found.
	/// </summary>
	public override bool HasPotentialParentInCollection()
	{
		return DataRecord.IsValidId(this.ParentStrategyId);
	}

	/// <summary>
	/// Builds a new three-element list of decoded field names on each call, so callers may change
	/// the result freely.
	/// </summary>
	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		System.Collections.ArrayList arrayList = new System.Collections.ArrayList(new string[]{
			StringDecoder.Decode("ᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ")});

		return arrayList;
	}

	/// <summary>
	/// Selects the records whose decoded parent field equals this record's RecordId and copies each
	/// one with the shared refMap. Each copy that comes back is re-pointed at the new record's
	/// StrategyId, so copied children hang under the copy rather than the original. Nothing is
	/// copied when the record has no database.
	/// </summary>
	private void CopyPropertiesDeep(DecisionRecord newRecordValue, Hashtable refMap)
	{
		ProjectDataSet db = this.Database;

		if (db != null)
		{
			RecordSelectCriteria sel = new Dalriza.Record.RecordSelectCriteria(true);
			sel.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);

			foreach (DecisionRecord child in db.Strategies.SelectBase(sel))
			{
				DecisionRecord newChild = (DecisionRecord)base.CopyRelatedRecord(child, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), refMap);
				if (newChild != null)
				{
					newChild.ParentStrategyId = newRecordValue.StrategyId;
				}//if (newChild != null)
			}//foreach
		}//if (db != null)
	}

	/// <summary>
	/// Searches child records only when a database exists, the search has not been stopped, and the
	/// data set reports the Strategies table as not a top searchable table. This record is passed
	/// as the parent of the nested search.
	/// </summary>
	protected override void DeepSearchHelper(SearchContext e, string parentPath, object searchParent, object tagParent)
	{
		ProjectDataSet db = this.Database;
		if (db != null && e.ContinueSearch && db.IsNotTopSearchableTable(db.Strategies))
		{
			Dalriza.Record.RecordSelectCriteria sel = new Dalriza.Record.RecordSelectCriteria(true);
			sel.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.RecordId);
			db.Strategies.Search(sel, e, parentPath, this, searchParent, tagParent);
		}//if (db != null && needsSearching)
	}//DeepSearchHelper

	public override void SetExpansionState(bool isExpanded)
	{
		this.IsExpanded = isExpanded;
	}

	public override bool GetExpansionState()
	{
		return this.IsExpanded;
	}

	/// <summary>
	/// Copies ProjectId from another StrategyItem and ignores any other record type. The setter is
	/// called only when the value differs, because every ProjectId assignment also walks all
	/// children and checks the parent.
	/// </summary>
	public override void PropagateValues(DataRecord sourceRecord)
	{
		StrategyItem source = sourceRecord as StrategyItem;
		if (source == null)
			return;
		if(this.ProjectId != source.ProjectId)
			this.ProjectId = source.ProjectId;
	}

	/// <summary>
	/// Unlike PropagateValues, this always assigns ProjectId, so the child walk and parent check
	/// run even when the value is unchanged.
	/// </summary>
	public override void PropagateRelatedProperties(DataRecord sourceRecord)
	{
		StrategyItem source = sourceRecord as StrategyItem;
		if (source == null)
			return;
		this.ProjectId = source.ProjectId;
	}

	public override int GetPriority()
	{
		return this.Priority;
	}

	/// <summary>
	/// Selects from the bound table the records whose decoded parent field equals this StrategyId.
	/// If no table is bound, it falls back to the base class's child lookup.
	/// </summary>
	public override System.Collections.ArrayList GetChildRecords()
	{
		if (this.DatabaseTable != null)
		{
			Dalriza.Record.RecordSelectCriteria sel = new Dalriza.Record.RecordSelectCriteria(true);
			sel.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), RecordFilterOperator.Equal, this.StrategyId);
			return this.DatabaseTable.SelectBase(sel);
		}
		else
			return base.GetChildRecords();
	}

	/// <summary>
	/// Finds the owning ProjectDataSet, which is stored in the DataSet's ExtendedProperties under a
	/// decoded key, and binds this record to its Strategies table. Nothing is bound when either the
	/// DataSet or the stored entry is missing.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		System.Data.DataSet dataSet = this.DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
				this.SetDatabaseTable(database.Strategies);
		}
	}

	/// <summary>
	/// Runs the base handling first and then copies ProjectId from the new parent, so a record
	/// moved under another parent takes on that parent's project.
	/// </summary>
	protected override void ParentChanged()
	{
		base.ParentChanged();
		StrategyItem parent = (StrategyItem)this.ParentRecord;
		if (parent != null)
			this.PropagateValues(parent);
	}

	/// <summary>
	/// Related records for prioritization are those with the same ProjectId and the same parent id,
	/// which are this record's siblings.
	/// </summary>
	protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{
		Dalriza.Record.RecordSelectCriteria sel = new Dalriza.Record.RecordSelectCriteria(true);
		sel.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ProjectId);
		sel.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ParentStrategyId);
		return sel;
	}

	/// <summary>
	/// With inclusive set, only the project filter is used, so all records of the project qualify.
	/// Otherwise the parent filter is added and only siblings qualify.
	/// </summary>
	protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(bool inclusive)
	{
		Dalriza.Record.RecordSelectCriteria sel = new Dalriza.Record.RecordSelectCriteria(true);
		sel.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ProjectId);
		if (!inclusive)
			sel.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ParentStrategyId);
		return sel;
	}

	/// <summary>
	/// RecordId is the StrategyId itself. The setter casts directly, so it only accepts a boxed
	/// Guid.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return this.StrategyId;
		}//get
		set
		{
			this.StrategyId = (System.Guid)value;
		}//set
	}//RecordId

	/// <summary>
	/// Returns null when the parent id is invalid. Otherwise it asks the owning collection first
	/// and falls back to a lookup by ParentId in the Strategies table when the collection is
	/// missing or has no match.
	/// </summary>
	public virtual DecisionRecord ParentProjectStrategy
	{
		get
		{
			DataRecord parent = null;
			if (this.HasPotentialParentInCollection())
			{
				if (this.Collection != null)
					parent = this.Collection.GetParentRecord(this);
				ProjectDataSet database = this.Database;
				if (parent == null && database != null)
					parent = database.Strategies.FindById(this.ParentId);
			}
			return (DecisionRecord)parent;
		}
		set
		{
			this.SetParent(value);
		}
	}//ParentProjectStrategy

	public override DataRecord ParentRecord
	{
		get
		{
			return this.ParentProjectStrategy;
		}
	}//ParentRecord

	public override object ParentId
	{
		get { return this.ParentStrategyId; }
	}

	/// <summary>
	/// Stored at column index 0. An invalid Guid is written as DBNull, and the getter casts the
	/// stored value straight to Guid.
	/// </summary>
	[FieldName("StrategyId")]
	[Column("StrategyId")]
	public virtual System.Guid StrategyId
	{
		get { return ((System.Guid)this[0]); }
		set
		{
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = System.DBNull.Value;
		}
	}//StrategyId

	/// <summary>
	/// Stored at column index 1. The setter first pushes the same value to each child, and each
	/// child does the same for its own children, so a whole subtree changes project. It then
	/// detaches this record from a parent whose project differs. For example, setting project B on
	/// a record whose parent is in project A leaves the record top level in B.
	/// </summary>
	[Column("ProjectId")]
	[FieldName("ProjectId")]
	public virtual System.Guid ProjectId
	{
		get { return ((System.Guid)this[1]); }
		set
		{
			if (DataRecord.IsValidId(value))
				this[1] = value;
			else
				this[1] = System.DBNull.Value;

			System.Collections.ArrayList children = this.GetChildRecords();

			if (children != null)
			{
				foreach (StrategyItem child in children)
				{
					child.ProjectId = value;
				}//foreach
			}//if


			StrategyItem parent = (StrategyItem)this.ParentRecord;
			if (parent != null && !value.Equals(parent.ProjectId))
				this.SetParent(null);
		}
	}//ProjectId

	/// <summary>
	/// Stored at column index 2. A DBNull reads as 100000, and any stored value above 100000 is
	/// capped. For example, a stored 250000 reads as 100000, while 7 reads as 7. The setter stores
	/// the value without a cap.
	/// </summary>
	[FieldName("Priority")]
	[Column("Priority")]
	public virtual int Priority
	{
		get
		{
			object retObj = this[2];
			if (retObj is System.DBNull)
				return unchecked(100000);

			return System.Math.Min((int)retObj, unchecked(100000));
		}
		set
		{
			this[2] = value;
		}
	}//Priority

	/// <summary>
	/// Converts to and from text with the base class helpers, going through Priority so the cap
	/// still applies on reads.
	/// </summary>
	[FieldName("PriorityText")]
	[Label("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			return ScheduleRecordBase.PriorityToText(this.Priority);
		}//get
		set
		{
			this.Priority = ScheduleRecordBase.PriorityFromText(value);
		}//set
	}//PriorityText

	/// <summary>
	/// Stored at column index 3. A missing value reads as Guid.Empty, and an invalid id is written
	/// as DBNull, so top-level records keep no parent value.
	/// </summary>
	[FieldName("ParentStrategyId")]
	[Column("ParentStrategyId")]
	public virtual System.Guid ParentStrategyId
	{
		get { return ValueOrDefault(this[3], System.Guid.Empty); }
		set
		{
			if (DataRecord.IsValidId(value))
				this[3] = value;
			else
				this[3] = System.DBNull.Value;
		}
	}//ParentStrategyId

	/// <summary>
	/// Stored at column index 4, and reads as expanded (true) when no value has been stored.
	/// </summary>
	[Column("IsExpanded")]
	[FieldName("IsExpanded")]
	public virtual bool IsExpanded
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[4], true); }
		set { this[4] = value; }
	}//IsExpanded

	/// <summary>
	/// Stored at column index 5. The text fields at indexes 5 to 9 read as an empty string when
	/// null and are marked searchable.
	/// </summary>
	[FieldName("Title")]
	[Column("Title")]
	[SearchableField("Title", Dalriza.Record.SearchableFieldType.RegularSearchable)]
	public virtual string Title
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[5], string.Empty); }
		set { this[5] = value; }
	}//Title

	[SearchableField("Description", Dalriza.Record.SearchableFieldType.RegularSearchable)]
	[FieldName("Description")]
	[Column("Description")]
	public virtual string Description
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[6], string.Empty); }
		set { this[6] = value; }
	}//Description

	[FieldName("Advantages")]
	[SearchableField("Advantages", Dalriza.Record.SearchableFieldType.RegularSearchable)]
	[Column("Advantages")]
	public virtual string Advantages
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[7], string.Empty); }
		set { this[7] = value; }
	}//Advantages

	[FieldName("Disadvantages")]
	[SearchableField("Disadvantages", Dalriza.Record.SearchableFieldType.RegularSearchable)]
	[Column("Disadvantages")]
	public virtual string Disadvantages
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[8], string.Empty); }
		set { this[8] = value; }
	}//Disadvantages

	[SearchableField("Decision", Dalriza.Record.SearchableFieldType.RegularSearchable)]
	[Column("Decision")]
	[FieldName("Decision")]
	public virtual string Decision
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[9], string.Empty); }
		set { this[9] = value; }
	}//Decision

	/// <summary>
	/// Cache for LoadProject. The project id is kept with it so a ProjectId change can be detected.
	/// </summary>
	protected ProjectEntity cachedProject = null;
	protected object cachedProjectId = null;

	/// <summary>
	/// Returns the cached project while ProjectId still matches the id it was loaded for. Otherwise
	/// it clears the cache and looks the project up in the database. A lookup that finds nothing
	/// leaves the cache null, so the next call queries again. Without a database the result is null
	/// whenever the cache was not a match.
	/// </summary>
	protected ProjectEntity LoadProject()
	{
		object projectIdField = this.ProjectId;

		if (this.cachedProject != null)
		{
			if (projectIdField != null && projectIdField.Equals(this.cachedProjectId))
				return this.cachedProject;
			else
			{
				this.cachedProject = null;
				this.cachedProjectId = projectIdField;
			}//else
		}//if

		ProjectDataSet database = this.Database;
		if (database != null)
		{
			this.cachedProject = database.Projects.FindById(projectIdField);
			this.cachedProjectId = projectIdField;
		}
		return this.cachedProject;
	}//LoadProject

	public virtual ProjectEntity Project
	{
		get
		{
			return LoadProject();
		}
	}//Project

	/// <summary>
	/// Cache for LoadMasterParentStrategy, kept with the parent id it was loaded for.
	/// </summary>
	protected DecisionRecord cachedMasterParent = null;
	protected object cachedParentStrategyId = null;

	/// <summary>
	/// Works like LoadProject, but is keyed on ParentStrategyId and looks the record up in the
	/// Strategies table. It reuses the cached record only while the parent id is unchanged.
	/// </summary>
	protected DecisionRecord LoadMasterParentStrategy()
	{
		object parentStrategyIdField = this.ParentStrategyId;

		if (this.cachedMasterParent != null)
		{
			if (parentStrategyIdField != null && parentStrategyIdField.Equals(this.cachedParentStrategyId))
				return this.cachedMasterParent;
			else
			{
				this.cachedMasterParent = null;
				this.cachedParentStrategyId = parentStrategyIdField;
			}//else
		}//if

		ProjectDataSet database = this.Database;
		if (database != null)
		{
			this.cachedMasterParent = database.Strategies.FindById(parentStrategyIdField);
			this.cachedParentStrategyId = parentStrategyIdField;
		}
		return this.cachedMasterParent;
	}//LoadMasterParentStrategy

	public virtual DecisionRecord MasterParentStrategy
	{
		get
		{
			return LoadMasterParentStrategy();
		}
	}//MasterParentStrategy

	private StrategyItem.ChildStrategyCollection cachedChildStrategies = null;

	//ChildStrategies
	public virtual StrategyItem.ChildStrategyCollection ChildStrategies
	{
		get
		{
			if (this.cachedChildStrategies == null)
				this.cachedChildStrategies = this.CreateChildStrategiesCollection();
			return this.cachedChildStrategies;
		}
	}

	protected virtual StrategyItem.ChildStrategyCollection CreateChildStrategiesCollection()
	{
		return new StrategyItem.ChildStrategyCollection(this);
	}

	//NameLevelExpansionCombo
	[Column("Title")]
	public virtual StrategyItem.NameLevelExpansionState NameLevelExpansionCombo
	{
		get
		{
			return new StrategyItem.NameLevelExpansionState(this);
		}
		set
		{
			if (value != null)
			{
				this.Title = value.Name;
				this.IsExpanded = value.IsExpanded;
			}
			else
			{
				this.Title = string.Empty;
				this.IsExpanded = true;
			}
		}
	}

	/// <summary>
	/// Determines the type of the record.
	/// </summary>
	public override int RecordType
	{
		get
		{
			return StrategyItem.StaticRecordType;
		}
	}

	/// <summary>
	/// The instance RecordType returns this same value, so code can test the type without having a
	/// record.
	/// </summary>
	public static int StaticRecordType
	{
		get
		{
			return 11;
		}
	}

	/// <summary>
	/// Specifies the collection to which this record belongs.
	/// </summary>
	public virtual StrategyList Collection
	{
		get
		{
			return (StrategyList)this.ParentCollection;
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
			return (ProjectDataSet)this.DatabaseBase;
		}
	}

	/// <summary>
	/// Returns a new prioritizer on each access; the prioritizer keeps no state of its own.
	/// </summary>
	public override ITaskPriorityRules RecordPrioritizer
	{
		get
		{
			return new StrategyItem.StrategyPrioritizer();
		}
	}

	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒼᓝᓛᓊᓝᓎᓐᓢ");
		}
	}

	/// <summary>
	/// Builds a new name wrapper on each call just to read its Name, so the display name follows
	/// Title.
	/// </summary>
	public override string RecordDisplayName
	{
		get
		{
			return NameLevelExpansionCombo.Name;
		}
	}//RecordDisplayName

	#region Specialized SavedState Class

	/// <summary>
	/// Holds the parent id, through the base class, together with ProjectId. RestoreState writes
	/// the parent id first, so the ProjectId setter's parent check runs against the restored
	/// parent.
	/// </summary>
	public class ParentStateSnapshot : RecordParentState
	{
		private System.Guid savedProjectId;

		public ParentStateSnapshot(object parentRecordId, StrategyItem baseRecord)
			: base(parentRecordId)
		{
			this.SaveState(baseRecord);
		}//Constructor

		/// <summary>
		/// Sets the parent id again from the record, so the value passed to the constructor is
		/// overwritten with the record's current ParentStrategyId.
		/// </summary>
		public virtual void SaveState(StrategyItem baseRecord)
		{
			this.SetParentId(baseRecord.ParentStrategyId);
			this.savedProjectId = baseRecord.ProjectId;
		}//SaveState

		public virtual void RestoreState(StrategyItem baseRecord)
		{
			baseRecord.ParentStrategyId = (System.Guid)this.ParentId;
			baseRecord.ProjectId = this.savedProjectId;
		}//RestoreState
	}

	/// <summary>
	/// Pairs a record's expansion flag and Title for grid display. The values are read once, when
	/// the wrapper is built.
	/// </summary>
	public class NameLevelExpansionState : DataRecord.GridRecord
	{
		public NameLevelExpansionState(StrategyItem source)
			: base(source.IsExpanded, source.Title, source)
		{
		}
	}

	#endregion

	/// <summary>
	/// Treats records as siblings for priority ordering when they share a project and a parent.
	/// </summary>
	protected class StrategyPrioritizer : RecordPriorityManager
	{
		public StrategyPrioritizer()
		{
		}

		/// <summary>
		/// Any non-StrategyItem argument makes two records unrelated. Two top-level records in the
		/// same project match because both parent ids read as Guid.Empty.
		/// </summary>
		public override bool AreRelated(DataRecord rec1, DataRecord rec2)
		{
			StrategyItem strat1 = rec1 as StrategyItem;
			StrategyItem strat2 = rec2 as StrategyItem;
			if (strat1 == null || strat2 == null)
				return false;

			System.Guid newProjectId = strat1.ProjectId;
			if (!newProjectId.Equals(strat2.ProjectId))
				return false;
			if (!strat1.ParentStrategyId.Equals(strat2.ParentStrategyId))
				return false;

			return true;
		}

		protected override Dalriza.Record.RecordSelectCriteria GetRelatedRecordCriteria(DataRecord rec)
		{
			return ((StrategyItem)rec).GetPrioritizationRelatedRecordCriteria();
		}

		public override Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord rec, bool inclusive)
		{
			return ((StrategyItem)rec).GetPrioritizationSelectCriteria(inclusive);
		}
	}

	#region Collections
	/// <summary>
	/// A live child list for one owner record. Adding a record sets its parent id to the owner, and
	/// removing it clears that id. The data set reference is taken once, when the list is created.
	/// </summary>
	public class ChildStrategyCollection : RecordCollection
	{
		private ProjectDataSet Database;
		private StrategyItem ownerStrategy;

		public ChildStrategyCollection(StrategyItem source)
			: base()
		{
			this.Database = source.Database;
			this.ownerStrategy = source;
		}//Constructor

		public override Dalriza.Record.RecordSelectCriteria GetSelectCriteria()
		{
			Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓛᓊᓝᓎᓐᓢᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.ownerStrategy.RecordId);
			return criteria;
		}//GetSelectCriteria

		public override IRecordTable GetTable()
		{
			return this.Database.Strategies;
		}//GetTable

		/// <summary>
		/// Points the added child at the owner and clears the cache so the next read sees the new
		/// member.
		/// </summary>
		protected override void AssociateRecord(DataRecord newRecord)
		{
			DecisionRecord aChild = (DecisionRecord)newRecord;
			aChild.ParentStrategyId = this.ownerStrategy.StrategyId;
			this.InvalidateCache();
		}

		/// <summary>
		/// Setting Guid.Empty goes through the ParentStrategyId setter, which makes the child top
		/// level, and then the cache is cleared.
		/// </summary>
		protected override void BreakAssociation(DataRecord newRecord)
		{
			DecisionRecord aChild = (DecisionRecord)newRecord;
			aChild.ParentStrategyId = Guid.Empty;
			this.InvalidateCache();
		}//AssociateRecord
	}//class ChildStrategyCollection
	#endregion
}//class StrategyItem

/// <summary>
/// Represents a set of project records.
/// </summary>
public class ProjectCollection : DataViewRecordList
{
	private ProjectDataSet database;
	private object defaultResultAreaId;
	private object defaultParentProjectId;
	private object defaultResourceId;
	private object defaultResourcePoolId;
	private object defaultLabelDataId;

	/// <summary>
	/// Lets the Projects table set up the list with the given criteria, then calls Initialize,
	/// which must run after that setup.
	/// </summary>
	public ProjectCollection(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria selectCriteria)
	{
		database.Projects.InitializeCollection(this, selectCriteria);
		this.Initialize();
	}

	/// <summary>
	/// Replaces the named criteria rather than adding to it, because the same decoded name is
	/// removed and then reused. A null value removes the filter and clears the default. The list is
	/// refreshed afterwards so the view shows the new filter. The other FilterOn methods follow the
	/// same steps.
	/// </summary>
	public virtual void FilterOnResultAreaId(object resultAreaIdValue)
	{
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"));
		if (resultAreaIdValue != null)
		{
			Dalriza.Record.RecordSelectCriteria filterLinkAnimationTemplateId = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), true);
			filterLinkAnimationTemplateId.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, resultAreaIdValue);
			this.AddSelectCriteria(filterLinkAnimationTemplateId);
		}//if (resultAreaIdValue != null)
		this.DefaultResultAreaId = resultAreaIdValue;
		this.Refresh();
	}

	public virtual void FilterOnParentProjectId(object parentProjectIdValue)
	{
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
		if (parentProjectIdValue != null)
		{
			Dalriza.Record.RecordSelectCriteria filterLinkAnimationTemplateId = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);
			filterLinkAnimationTemplateId.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, parentProjectIdValue);
			this.AddSelectCriteria(filterLinkAnimationTemplateId);
		}//if (parentProjectIdValue != null)
		this.DefaultParentProjectId = parentProjectIdValue;
		this.Refresh();
	}

	public virtual void FilterOnDefaultResourceId(object defaultResourceIdValue)
	{
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"));
		if (defaultResourceIdValue != null)
		{
			Dalriza.Record.RecordSelectCriteria filterLinkAnimationTemplateId = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), true);
			filterLinkAnimationTemplateId.AddRecordIdFilter(StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, defaultResourceIdValue);
			this.AddSelectCriteria(filterLinkAnimationTemplateId);
		}//if (defaultResourceIdValue != null)
		this.DefaultDefaultResourceId = defaultResourceIdValue;
		this.Refresh();
	}

	public virtual void FilterOnResourcePoolId(object resourcePoolIdValue)
	{
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓘᓞᓛᓌᓎᒹᓘᓘᓕᒲᓍ"));
		if (resourcePoolIdValue != null)
		{
			Dalriza.Record.RecordSelectCriteria filterLinkAnimationTemplateId = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓘᓞᓛᓌᓎᒹᓘᓘᓕᒲᓍ"), true);
			filterLinkAnimationTemplateId.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒹᓘᓘᓕᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, resourcePoolIdValue);
			this.AddSelectCriteria(filterLinkAnimationTemplateId);
		}//if (resourcePoolIdValue != null)
		this.DefaultResourcePoolId = resourcePoolIdValue;
		this.Refresh();
	}

	public virtual void FilterOnLabelDataId(object labelDataIdValue)
	{
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"));
		if (labelDataIdValue != null)
		{
			Dalriza.Record.RecordSelectCriteria filterLinkAnimationTemplateId = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"), true);
			filterLinkAnimationTemplateId.AddRecordIdFilter(StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, labelDataIdValue);
			this.AddSelectCriteria(filterLinkAnimationTemplateId);
		}//if (labelDataIdValue != null)
		this.DefaultLabelDataId = labelDataIdValue;
		this.Refresh();
	}

	public override string GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒷᓊᓖᓎ");
	}//GetNameLevelExpansionColumn

	#region Property Properties

	//HasNameLevelExpansionColumn
	public override bool HasNameLevelExpansionColumn
	{
		get
		{
			return true;
		}
	}//HasNameLevelExpansionColumn

	//SupportsParentChildRelationships
	public override bool SupportsParentChildRelationships
	{
		get
		{
			return true;
		}
	}//SupportsParentChildRelationships
	#endregion

	/// <summary>
	/// Selects all rows that match the supplied criteria and returns the matching records of this set.
	/// </summary>
	/// <param name="RecordSelectCriteria">The criteria specifying how the filtering is to take place.</param>
	/// <returns>An array list of all records that match the criteria.</returns>
	public System.Collections.ArrayList FindRecords(Dalriza.Record.RecordSelectCriteria RecordSelectCriteria)
	{
		System.Collections.ArrayList temp = Database.Projects.SelectBase(RecordSelectCriteria);
		System.Collections.ArrayList retval = new System.Collections.ArrayList(temp.Count);
		DataRecord rec;
		foreach (DataRecord row in temp)
		{
			rec = this.FindMatchingRecord(row.DataRow);
			if (rec != null)
				retval.Add(rec);
		}//foreach
		return retval;
	}//FindRecords

	protected override DataRecord CreateRecord(System.Data.DataRowView aView)
	{
		return new ProjectEntity(aView, this);
	}

	protected override System.Type GetRecordComponentType()
	{
		return typeof(ProjectEntity);
	}

	/// <summary>
	/// Copies each default that is a valid id onto the new record before the base adjustment runs.
	/// For example, after FilterOnParentProjectId(g), each added project gets ParentProjectId g.
	/// Defaults must be boxed Guids because they are cast directly.
	/// </summary>
	protected override void AdjustNewRecord(DataRecord rec)
	{
		ProjectBase record = (ProjectBase)rec;
		if (DataRecord.IsValidId(this.DefaultResultAreaId))
			record.ResultAreaId = (System.Guid)this.DefaultResultAreaId;
		if (DataRecord.IsValidId(this.DefaultParentProjectId))
			record.ParentProjectId = (System.Guid)this.DefaultParentProjectId;
		if (DataRecord.IsValidId(this.DefaultDefaultResourceId))
			record.DefaultResourceId = (System.Guid)this.DefaultDefaultResourceId;
		if (DataRecord.IsValidId(this.DefaultResourcePoolId))
			record.ResourcePoolId = (System.Guid)this.DefaultResourcePoolId;
		if (DataRecord.IsValidId(this.DefaultLabelDataId))
			record.LabelDataId = (System.Guid)this.DefaultLabelDataId;
		base.AdjustNewRecord(rec);
	}


	#region Filter Properties

	public virtual object DefaultResultAreaId
	{
		get
		{
			return this.defaultResultAreaId;
		}//get
		set
		{
			this.defaultResultAreaId = value;
		}//set
	}//DefaultResultAreaId

	public virtual object DefaultParentProjectId
	{
		get
		{
			return this.defaultParentProjectId;
		}//get
		set
		{
			this.defaultParentProjectId = value;
		}//set
	}//DefaultParentProjectId

	public virtual object DefaultDefaultResourceId
	{
		get
		{
			return this.defaultResourceId;
		}//get
		set
		{
			this.defaultResourceId = value;
		}//set
	}//DefaultDefaultResourceId

	public virtual object DefaultResourcePoolId
	{
		get
		{
			return this.defaultResourcePoolId;
		}//get
		set
		{
			this.defaultResourcePoolId = value;
		}//set
	}//DefaultResourcePoolId

	public virtual object DefaultLabelDataId
	{
		get
		{
			return this.defaultLabelDataId;
		}//get
		set
		{
			this.defaultLabelDataId = value;
		}//set
	}//DefaultLabelDataId
	#endregion

	/// <summary>
	/// Manages a connection to the underlying database for this record set.
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return this.database;
		}
		set
		{
			this.database = value;
		}
	}//Database

	/// <summary>
	/// Reads the backing field directly, so the Database property must be set before the table is
	/// used.
	/// </summary>
	public override IRecordTable DatabaseTable
	{
		get
		{
			return database.Projects;
		}
	}//DatabaseTable
}//class ProjectCollection

#region Collection
/// <summary>
/// A filtered view of the WebSites table with a single contact filter, which also becomes a default
/// for added records.
/// </summary>
public class ContactWebSiteList : DataViewRecordList
{
	private ProjectDataSet database;
	private object defaultContactId;

	public ContactWebSiteList(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria selectCriteria)
	{
		database.WebSites.InitializeCollection(this, selectCriteria);
		this.Initialize();
	}//Constructor

	/// <summary>
	/// Removes and re-adds the criteria under the same decoded name, stores the value as the
	/// default, and refreshes. A null value clears both the filter and the default.
	/// </summary>
	public virtual void FilterOnContactId(object contactIdValue)
	{
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));
		if (contactIdValue != null)
		{
			Dalriza.Record.RecordSelectCriteria filterContactMessageFaxId = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);
			filterContactMessageFaxId.AddRecordIdFilter(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, contactIdValue);
			this.AddSelectCriteria(filterContactMessageFaxId);
		}//if (contactIdValue != null)
		this.DefaultContactId = contactIdValue;
		this.Refresh();
	}//FilterOnContactId

	/// <summary>
	/// Selects all rows that match the supplied criteria and returns the matching records of this set.
	/// </summary>
	/// <param name="RecordSelectCriteria">The criteria specifying how the filtering is to take place.</param>
	/// <returns>An array list of all records that match the criteria.</returns>
	public System.Collections.ArrayList FindRecords(Dalriza.Record.RecordSelectCriteria RecordSelectCriteria)
	{
		System.Collections.ArrayList temp = Database.WebSites.SelectBase(RecordSelectCriteria);
		System.Collections.ArrayList retval = new System.Collections.ArrayList(temp.Count);
		DataRecord rec;
		foreach (DataRecord row in temp)
		{
			rec = this.FindMatchingRecord(row.DataRow);
			if (rec != null)
				retval.Add(rec);
		}//foreach
		return retval;
	}//FindRecords

	protected override DataRecord CreateRecord(System.Data.DataRowView aView)
	{
		return new ResultRecord(aView, this);
	}//CreateRecord

	protected override System.Type GetRecordComponentType()
	{
		return typeof(ResultRecord);
	}//GetRecordComponentType

	/// <summary>
	/// Writes the default contact id onto the new record only when it is a valid id, then lets the
	/// base class finish the adjustment.
	/// </summary>
	protected override void AdjustNewRecord(DataRecord rec)
	{
		WebSite record = (WebSite)rec;
		if (DataRecord.IsValidId(this.DefaultContactId))
			record.ContactId = (System.Guid)this.DefaultContactId;
		base.AdjustNewRecord(rec);
	}//AdjustNewRecord

	#region Filter Properties
	public virtual object DefaultContactId
	{
		get
		{
			return this.defaultContactId;
		}//get
		set
		{
			this.defaultContactId = value;
		}//set
	}//DefaultContactId
	#endregion

	/// <summary>
	/// Manages a connection to the underlying database for this ContactWebSiteList.
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return this.database;
		}
		set
		{
			this.database = value;
		}
	}//Database

	public override IRecordTable DatabaseTable
	{
		get
		{
			return database.WebSites;
		}
	}//DatabaseTable
}//class ContactWebSiteList
#endregion
