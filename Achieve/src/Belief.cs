/*
 * Wraps one row of the project's Beliefs table as a schedule record whose fields are read and
 * written by column index. Every constructor ends with a usable BeliefId. Beliefs form a tree
 * through ParentBeliefId, and each one also points at a goal. Setting GoalId pushes the value down
 * to every child and cuts the link to a parent that has a different goal. ParentChanged copies the
 * goal back down from a new parent. Goal and parent lookups are cached against the id they were
 * fetched with. The nested prioritizer treats two beliefs as related when they share both goal and
 * parent.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

#region Belief
public class Belief : ScheduleRecordBase
{
	/// <summary>
	/// The Beliefs table fills in the field values first; a fresh Guid is assigned only when that
	/// leaves BeliefId invalid, so a new record always has a key.
	/// </summary>
	public Belief(ProjectDataSet database)
		: base()
	{
		database.Beliefs.InitializeRecord(this);
		if (!DataRecord.IsValidId(this.BeliefId))
		{
			this.BeliefId = Guid.NewGuid();
		}
	}
	/// <summary>
	/// The original must belong to a database because its field values are copied through the
	/// Beliefs table. A valid copied id is kept as it is. Without a database, an ArgumentException
	/// is thrown.
	/// </summary>
	public Belief(Belief original) : base()
	{
		ProjectDataSet database = original.Database;
		if (database != null)
		{
			database.Beliefs.CopyRecord(original, this);
			if (!DataRecord.IsValidId(this.BeliefId))
			{
				this.BeliefId = Guid.NewGuid();
			}
		}
		else
		{
			throw new ArgumentException
			(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}
	/// <summary>
	/// Wraps an existing row. If the row's id is invalid, a new Guid goes through the BeliefId
	/// setter into column 0 of that row.
	/// </summary>
	public Belief(DataRowView dataRowView, DataViewRecordList collection) 
		: base (dataRowView, collection)
	{
		if (!DataRecord.IsValidId(this.BeliefId))
		{
			this.BeliefId = Guid.NewGuid();
		}
	}
	public Belief(DataRow dataRow)
		:
		base(dataRow)
	{
		if (!DataRecord.IsValidId(this.BeliefId))
		{
			this.BeliefId = Guid.NewGuid();
		}
	}
	public override DataRecord CopyShallow()
	{
		return new GoalRecordView((GoalRecordView) this);
	}

	/// <summary>
	/// A null map gets a fresh Hashtable so one map is shared by all nested copies. The shallow
	/// copy is made first because SafeDeepCopy points the children's copies at its BeliefId.
	/// </summary>
	public override DataRecord CopyDeep(System.Collections.Hashtable copyHash)
	{
		if (copyHash == null)
			copyHash = new Hashtable();
		
		DataRecord copy = this.CopyShallow();
		SafeDeepCopy((GoalRecordView) copy, copyHash);
		
		return copy;
	}


	/// <summary>
	/// A null title falls back to the display name, and a null collection or copier falls back to
	/// this record. recordTypeTitle is always replaced, whatever the caller passed.
	/// </summary>
	public override void PerformSearch(SearchContext searcher, ArrayList mruRecords, string title, string recordTypeTitle, string stringIdKey, object collection, object recordCopier, object saveManager)
	{
		if (title == null)
		{
			title = this.RecordDisplayName;
		}

		recordTypeTitle = this.RecordTypeDisplayName;

		if (recordCopier == null)
		{
			recordCopier = this;
		}
		if (collection == null)
		{
			collection = this;
		}

		base.PerformSearch(searcher, mruRecords, title, recordTypeTitle, stringIdKey, collection, recordCopier, saveManager);
	}
	#region SaveParentState

	/// <summary>
	/// The snapshot holds ParentBeliefId and GoalId so that both can be put back together. A state
	/// object of any other type is handed to the base class.
	/// </summary>
	public override Object SaveParentState()
	{
		return new ParentStateSnapshot(ParentBeliefId, this);
	}

	public override void RestoreParentState(Object savedState)
	{
		ParentStateSnapshot state = savedState as ParentStateSnapshot;
		if (state != null)
			state.RestoreState(this);
		else
			base.RestoreParentState(savedState);
	}

	public class ParentStateSnapshot : RecordParentState
	{
		public ParentStateSnapshot(object oldParentId, Belief belief)
			:
			base(oldParentId)
		{
			// SaveState overwrites the parent id given to the base constructor with the node's
			// current ParentBeliefId. When the snapshot comes from SaveParentState, both values
			// are the same.
			SaveState(belief);
		}

		public virtual void SaveState(Belief node)
		{
			base.SetParentId(node.ParentBeliefId);
			this.GoalId = node.GoalId;
		}

		public virtual void RestoreState(Belief node)
		{
			// The unboxing cast relies on SaveState having stored a Guid as the parent id.
			node.ParentBeliefId = (Guid) base.ParentId;
			node.GoalId = this.GoalId;
		}
		protected System.Guid GoalId;
	}
	#endregion
	#region convenience database methods
	public static GoalRecordView LoadById(ProjectDataSet database, Guid tableID)
	{ return database.Beliefs.FindById(tableID); }

	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria criteria)
	{ return database.Beliefs.SelectBase(criteria); }
	#endregion	// Convenience DB methods

	#region GetProperty[Info]

	public override PropertyInfo GetProperty(string propertyName) { return Database.Beliefs.GetPropertyInfo(propertyName); }
	public override PropertyInfo[] GetProperties(params string[] propertyNames) { return Database.Beliefs.GetPropertyInfos(propertyNames); }
	
	#endregion

	/// <summary>
	/// Reads the record's id column (the first name in GetIDFieldNames) straight from a row,
	/// turning DBNull into null. The versioned overload can read, for example, the Original version
	/// to see the value from before an edit.
	/// </summary>
	public static object ReadNullableValue(DataRow row)
	{
		object value = row[StringDecoder.Decode("ᒫᓎᓕᓒᓎᓏᒲᓍ")];
		return (value is DBNull)? null : value;
	}
	public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
	{
		object value = row[StringDecoder.Decode("ᒫᓎᓕᓒᓎᓏᒲᓍ"), version];
		return (value is DBNull)? null : value;
	}

	public override bool HasPotentialParentInCollection()
	{
		return DataRecord.IsValidId(ParentBeliefId);
	}

	 /// <summary>
	 /// The third name is the parent-link column that every child query in this class filters on.
	 /// </summary>
	 protected override System.Collections.ArrayList GetIDFieldNames()
	 {
		 return new System.Collections.ArrayList(new string[] {StringDecoder.Decode("ᒫᓎᓕᓒᓎᓏᒲᓍ"), StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ")});
	 }

	/// <summary>
	/// Selects every belief whose parent column equals this record's id, copies each one with the
	/// shared copyHash, and re-points each copy at dest's BeliefId. A null copy is skipped. Nothing
	/// happens without a database.
	/// </summary>
	private void SafeDeepCopy(GoalRecordView dest, System.Collections.Hashtable copyHash)
	{
		ProjectDataSet database = this.Database;
		if (database != null)
		{
			RecordSelectCriteria childCriteria = new RecordSelectCriteria(true);
			childCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), RecordFilterOperator.EqualTo,
				this.RecordId);

			foreach (GoalRecordView child in database.Beliefs.SelectBase(childCriteria))
			{
				GoalRecordView childCopy = (GoalRecordView) CopyRelatedRecord(child, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), copyHash);
				if (childCopy != null)
				childCopy.ParentBeliefId = dest.BeliefId;
			}
		}
	}

	/// <summary>
	/// Only this record's direct children are searched, with this record passed as their parent.
	/// The search runs only while the searcher still wants results and the database reports Beliefs
	/// as not the top searchable table.
	/// </summary>
	protected override void DeepSearchHelper(SearchContext searcher, string title, object collection, 
		object recordCopier)
	{
		ProjectDataSet database = this.Database;
		if(database != null && searcher.ContinueSearch
			&& database.IsNotTopSearchableTable(database.Beliefs))
		{
			RecordSelectCriteria childCriteria = new RecordSelectCriteria(true);
			childCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), RecordFilterOperator.EqualTo,
				this.RecordId);
			database.Beliefs.Search(childCriteria, searcher, title, this, collection,
				recordCopier);
		}
	}
	public override void SetExpansionState(bool isExpanded)
	{
		this.IsExpanded = isExpanded;
	}

	public override bool GetExpansionState()
	{
		return this.IsExpanded;
	}

    /// <summary>
    /// Only GoalId is taken, and only when it differs, so the setter's cascade to children and its
    /// parent check do not run when nothing changes. Sources that are not beliefs are ignored.
    /// </summary>
    public override void PropagateValues(DataRecord source)
    {
        Belief sourceBelief = source as Belief;
        if (sourceBelief == null)
            return;

        if(!this.GoalId.Equals(sourceBelief.GoalId))
                this.GoalId = sourceBelief.GoalId;
    }

    public override void PropagateRelatedProperties(DataRecord source)
    {
        // Unlike PropagateValues, this assigns even an equal GoalId, so the setter's cascade
        // always runs.
        Belief sourceBelief = source as Belief;
        if(sourceBelief != null)
            this.GoalId = sourceBelief.GoalId;
    }



    public override int GetPriority()
    {
        return this.Priority;
    }

    /// <summary>
    /// Children are the rows whose parent column equals BeliefId. Without a table, the base class
    /// answers.
    /// </summary>
    public override System.Collections.ArrayList GetChildRecords()
    {
        if (this.DatabaseTable != null)
        {
            RecordSelectCriteria childCriteria = new RecordSelectCriteria(true);
            childCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), RecordFilterOperator.EqualTo,
                this.BeliefId);
            return this.DatabaseTable.SelectBase(childCriteria);
        }
        return base.GetChildRecords();
    }

	#region Initialize DatabaseTable
	protected override void InitializeDatabaseTable()
	{
		DataSet ds = this.DataSet;
		if (ds != null)
		{
			// The ProjectDataSet is kept in the DataSet's extended properties. If either the
			// DataSet or that entry is missing, no table is set.
			ProjectDataSet database = (ProjectDataSet) ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
			{
				this.SetDatabaseTable(database.Beliefs);
			}
		}
	}
	#endregion

    /// <summary>
    /// After the base class handles the change, the new parent's goal is copied down. This keeps a
    /// child on its parent's goal. The cast requires the parent to be a Belief.
    /// </summary>
    protected override void ParentChanged()
    {
        base.ParentChanged();
        Belief parent = (Belief)ParentRecord;
        if (parent != null)
            this.PropagateValues(parent);
    }

    /// <summary>
    /// Same goal and same parent, which matches BeliefPrioritizer.AreRelated.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
    {
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.EqualTo, GoalId);
        criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), RecordFilterOperator.EqualTo, ParentBeliefId);
        return criteria;
    }

    protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool allRelated)
    {
        RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
        selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.EqualTo, this.GoalId);
        // With allRelated set, the selection covers every belief of the goal under any parent.
        // Otherwise it is limited to siblings.
        if (!allRelated)
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), RecordFilterOperator.EqualTo,
                this.ParentBeliefId);
        return selectCriteria;
    }

	#region Database fields expressed as properties

	[Label("RecordId")]
	public override object RecordId
	{
		get{return BeliefId;}
		// The setter unboxes to Guid, so a value of any other type throws InvalidCastException.
		set{BeliefId = (Guid) value;}
	}

	public virtual GoalRecordView ParentGoalEmpoweringBelief
	{
		get
		{
			DataRecord parent = null;
			// The owning collection is asked first, then the table is searched by ParentId. The
			// result is null when ParentBeliefId is not a valid id.
			if (this.HasPotentialParentInCollection())
			{
				if (this.Collection != null)
					parent = this.Collection.GetParentRecord(this);

				ProjectDataSet database = this.Database;
				if (parent == null && database != null)
					parent = database.Beliefs.FindById(this.ParentId);
			}
			return (GoalRecordView) parent;
		}
		set
		{
			this.SetParent(value);
		}
	}
	public override DataRecord ParentRecord
	{
		get { return this.ParentGoalEmpoweringBelief; }
	}
	public override object ParentId
	{
		get { return this.ParentBeliefId; }
	}

	[Column("BeliefId")]
	[FieldName("BeliefId")]
	public virtual System.Guid BeliefId
	{
		get
		{
			object value = this[0];
			// DBNull reads as Guid.Empty. On write, any id that fails IsValidId is stored as
			// DBNull.
			return (value is DBNull) ? Guid.Empty : (Guid) value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = System.DBNull.Value;
		}
	}
	[Column("GoalId")]
	[FieldName("GoalId")]
	public virtual System.Guid GoalId
	{
		get
		{
			object value = this[1];
			return (value is DBNull) ? Guid.Empty : (Guid) value;
		}
		set
		{
			// After the column is written, each child receives the same value through its own
			// setter, which recurses down the tree. Then the parent link is cleared if the
			// parent's goal differs. Example: moving a belief whose parent sits under goal G1 to
			// goal G2 detaches it from that parent, while its whole subtree follows it to G2.
			if (DataRecord.IsValidId(value))
                this[1] = value;
            else
                this[1] = System.DBNull.Value;
            System.Collections.ArrayList children = GetChildRecords();
            if (children != null)
            {
                foreach (Belief child in children)
                {
                    child.GoalId = value;
                }
            }
            Belief parent = (Belief)ParentRecord;
            if (parent != null && !value.Equals(parent.GoalId))
                this.SetParent(null);
		}
	}
	[FieldName("ParentBeliefId")]
	[Column("ParentBeliefId")]
	public virtual System.Guid ParentBeliefId
	{
		get
		{
			object value = this[2];
			return (value is DBNull) ? Guid.Empty : (Guid) value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[2] = value;
			else
				this[2] = System.DBNull.Value;
		}
	}
	[FieldName("Priority")]
	[Column("Priority")]
	public virtual int Priority
	{
		get
		{
			object _o = this[3];
			// DBNull reads as 100000, and stored values are capped at 100000 on read only. Stored
			// 250000 reads as 100000; stored 50 reads as 50. The setter stores whatever it is
			// given.
			if (_o is DBNull)
				return 100000;
			else
				return Math.Min((int) _o, 100000);
		}
		set
		{
			this[3] = value;
		}
	}
	[Label("PriorityText")]
	[FieldName("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			return ScheduleRecordBase.PriorityToText(Priority);
		}
		// Setting the text replaces Priority with the value parsed by
		// ScheduleRecordBase.PriorityFromText.
		set
		{
			Priority = ScheduleRecordBase.PriorityFromText(value);
		}
	}
	[SearchableField("Title", SearchableFieldType.Text)]
	[FieldName("Title")]
	[Column("Title")]
	public virtual System.String Title
	{
		// The text columns read as an empty string when null.
		get{return ScheduleRecordBase.ValueOrDefault(this[4], System.String.Empty);}
		set{this[4] = value;}
	}
	[SearchableField("Description", SearchableFieldType.Text)]
	[FieldName("Description")]
	[Column("Description")]
	public virtual System.String Description
	{
		get{return ScheduleRecordBase.ValueOrDefault(this[5], System.String.Empty);}
		set{this[5] = value;}
	}
	[SearchableField("Evidence", SearchableFieldType.Text)]
	[Column("Evidence")]
	[FieldName("Evidence")]
	public virtual System.String Evidence
	{
		get{return ScheduleRecordBase.ValueOrDefault(this[6], System.String.Empty);}
		set{this[6] = value;}
	}
	[FieldName("IsExpanded")]
	[Column("IsExpanded")]
	public virtual bool IsExpanded
	{
		// A null column reads as expanded.
		get{return ScheduleRecordBase.ValueOrDefault(this[7], true);}
		set{this[7] = value;}
	}

	/// <summary>
	/// The goal record last fetched, and the GoalId it was fetched with.
	/// </summary>
	protected ProjectRecord _goalParentGoal;
	protected object _goalParentGoal_goalIdCache;

	/// <summary>
	/// The cached goal is returned only when one is held and the current GoalId equals the cached
	/// id. Otherwise the goal is looked up again in Goals and the id is recorded. A null lookup
	/// result is never returned as a hit, so the next call looks it up again.
	/// </summary>
	protected ProjectRecord GetCachedGoal()
	{
		object goalId = this.GoalId;
		if (_goalParentGoal != null)
		{
			if (goalId != null && goalId.Equals(_goalParentGoal_goalIdCache))
				return _goalParentGoal;
			_goalParentGoal = null;
			_goalParentGoal_goalIdCache = goalId;
		}
		ProjectDataSet database = this.Database;
		if (database != null)
		{
			_goalParentGoal = database.Goals.FindById(goalId);
			_goalParentGoal_goalIdCache = goalId;
		}
		return _goalParentGoal;
	}

	public virtual ProjectRecord ParentGoal
	{
		get
		{
			return GetCachedGoal();
		}
	}
	protected GoalRecordView _goalMasterParentBelief;
	protected object _goalParentBelief_parentBeliefIdCache;

	/// <summary>
	/// Works the same way as GetCachedGoal, but looks up ParentBeliefId in the Beliefs table.
	/// </summary>
	protected GoalRecordView GetCachedMasterParentBelief()
	{
		object parentBeliefId = this.ParentBeliefId;
		if (_goalMasterParentBelief != null)
		{
			if (parentBeliefId != null && parentBeliefId.Equals(_goalParentBelief_parentBeliefIdCache))
				return _goalMasterParentBelief;
			_goalMasterParentBelief = null;
			_goalParentBelief_parentBeliefIdCache = parentBeliefId;
		}
		ProjectDataSet database = this.Database;
		if (database != null)
		{
			_goalMasterParentBelief = database.Beliefs.FindById(parentBeliefId);
			_goalParentBelief_parentBeliefIdCache = parentBeliefId;
		}
		return _goalMasterParentBelief;
	}

	public virtual GoalRecordView MasterParentBelief
	{
		get
		{
			return GetCachedMasterParentBelief();
		}
	}

    protected ChildBeliefCollection _childBeliefs;
    public virtual ChildBeliefCollection ChildBeliefs
    {
        get
        {
            // The collection is built on first access and then kept for the life of this record.
            // Subclasses can supply their own through the factory method.
            if (_childBeliefs == null)
                _childBeliefs = CreateChildBeliefsCollection();
            return _childBeliefs;
        }
    }
    protected virtual ChildBeliefCollection CreateChildBeliefsCollection()
    {
        return new ChildBeliefCollection(this);
    }

	#region NameLevelCombo Property
	[Column("Title")]
	public virtual NameLevelExpansionState NameLevelExpansionCombo
	{
		// Each read builds a new state object from the current title and flag. Setting null resets
		// the title to empty and the flag to expanded.
		get
		{
			return new NameLevelExpansionState(this);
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
				this.Title = String.Empty;
				this.IsExpanded = true;
			}
		}
	}

	public class NameLevelExpansionState : DataRecord.GridRecord
	{
		public NameLevelExpansionState(Belief belief)
			: base(belief.IsExpanded, belief.Title, belief)
		{ }
	}

	#endregion


	#endregion


	// Standard stuff
	public override int RecordType
	{
		// This must stay equal to the number returned by the static GetRecordType.
		get { return 42; }
	}

	public static int GetRecordType()
	{ return 42; }

	public virtual BeliefRecordCollection Collection
	{
		// The cast throws if the parent collection is of any other type.
		get { return (BeliefRecordCollection) this.ParentCollection; }
		set { this.ParentCollection = value; }
	}

	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet) this.DatabaseBase; }
	}
	public override ITaskPriorityRules RecordPrioritizer
	{
		get
		{
			// Each access returns a new prioritizer, which carries no state of its own.
			return new BeliefPrioritizer();
		}
	}

	public override string RecordTypeDisplayName
	{
		get { return StringDecoder.Decode("ᒰᓘᓊᓕᒉᒫᓎᓕᓒᓎᓏ"); }
	}

	public override string RecordDisplayName
	{
		get { return this.NameLevelExpansionCombo.Name; }
	}

	protected class BeliefPrioritizer : RecordPriorityManager
	{
		/// <summary>
		/// True only when both records are beliefs with equal GoalId and equal ParentBeliefId.
		/// </summary>
		public override bool AreRelated(DataRecord record1, DataRecord record2)
		{
			Belief belief1 = record1 as Belief;
			Belief belief2 = record2 as Belief;

			if (belief1 == null || belief2 == null)
				return false;

			Guid goalId1 = belief1.GoalId;
			Guid goalId2 = belief2.GoalId;

			if (!(goalId1.Equals(goalId2)))
				return false;

			if (!(belief1.ParentBeliefId.Equals(belief2.ParentBeliefId)))
				return false;

			return true;
		}

        protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
        {
            // Both criteria methods delegate to the record's own virtual methods, so subclasses of
            // Belief can change how records are grouped. The casts require Belief records.
            return ((Belief) record).GetPrioritizationRelatedRecordCriteria();
        }

        public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool allRelated)
        {
            return ((Belief)record).GetPrioritizationSelectCriteria(allRelated);
        }
	}

	public class ReservedSlot
	{
	}

	#region ChildBeliefCollection
	/// <summary>
	/// The child collection's contents are defined entirely by GetSelectCriteria.
	/// </summary>
	public class ChildBeliefCollection : RecordCollection
	{
		/// <summary>
		/// The database is taken from the belief once, when the collection is created.
		/// </summary>
		public ChildBeliefCollection(Belief belief)
		{
			this.Database = belief.Database;
			this.ParentBelief = belief;
		}


		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			// Filters on the parent's RecordId, so the contents follow the parent's current id.
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓕᓒᓎᓏᒲᓍ"), RecordFilterOperator.EqualTo, this.ParentBelief.RecordId);
			return criteria;
		}

		public override IRecordTable GetTable()
		{
			return this.Database.Beliefs;
		}

		/// <summary>
		/// Points the record at the parent's BeliefId and then invalidates the cache so that the
		/// next read selects again.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			GoalRecordView childBelief = (GoalRecordView) record;
			childBelief.ParentBeliefId = this.ParentBelief.BeliefId;
			this.InvalidateCache();
		}

		protected Belief ParentBelief;
		protected ProjectDataSet Database;
	}
	#endregion
}
#endregion
