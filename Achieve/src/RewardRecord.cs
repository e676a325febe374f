/*
 * Wraps a row of the project data set's Rewards table as a reward that belongs to a goal and may
 * sit under a parent reward, forming a tree through ParentRewardId. Field properties read and
 * write fixed column slots by index. Id setters store DBNull for ids that fail IsValidId. Setting
 * GoalId cascades down the children and detaches the record from a parent whose goal differs. The
 * goal and the parent reward are looked up through the database and cached against the id they
 * were found for. Nested types save and restore parent state, rank rewards that share a goal and
 * parent, and list child rewards.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza;
using Dalriza.Record;

public partial class RewardRecord : ScheduleRecordBase {
    /// <summary>
    /// Created lazily by the Children property, once per record.
    /// </summary>
    private ChildRewardCollection children;
    private MetricTrackingGroup masterParentReward;
    private object rightDockArea;
    private ProjectRecord masterGoal;
    private object masterGoalId;
    #region Field Filters

    public class RewardRecordDefaults {
        public RewardRecordDefaults() {
        }
    }

    #endregion Field Filters

    /// <summary>
    /// Each constructor ends with a usable RewardId: when the initialized or copied row has none
    /// that passes IsValidId, a new Guid is generated.
    /// </summary>
    public RewardRecord(ProjectDataSet database) {
        database.Rewards.InitializeRecord(this);
        if (!DataRecord.IsValidId(RewardId)) {
            RewardId = Guid.NewGuid();
        }
    }

    /// <summary>
    /// Copying needs the source's database to copy the row, so a source without one raises
    /// ArgumentException.
    /// </summary>
    public RewardRecord(RewardRecord record) {
        ProjectDataSet database = record.Database;
        if (database != null) {
            database.Rewards.CopyRecord(record, this);
            if (!DataRecord.IsValidId(RewardId)) {
                RewardId = Guid.NewGuid();
            }
        } else throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
    }

    public RewardRecord(DataRowView dataRowView, DataViewRecordList recordCollection) : base(dataRowView, recordCollection) {
        if (!DataRecord.IsValidId(RewardId)) {
            RewardId = Guid.NewGuid();
        }
    }

    public RewardRecord(DataRow dataRow) : base(dataRow) {
        if (!DataRecord.IsValidId(RewardId)) {
            RewardId = Guid.NewGuid();
        }
    }

    public override DataRecord CopyShallow() {
        return new MetricTrackingGroup((MetricTrackingGroup) this);
    }

    /// <summary>
    /// A null map is replaced by a new Hashtable, which is then shared with CopyRelatedRecordsTo so
    /// related records are tracked across the whole copy.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable copiedRecords) {
        if (copiedRecords == null) {
            copiedRecords = new Hashtable();
        }

        DataRecord record = CopyShallow();
        CopyRelatedRecordsTo((MetricTrackingGroup) record, copiedRecords);

        return record;
    }

	/// <summary>
	/// A null name becomes the record display name, and the type is always replaced by the record
	/// type display name. A null owner or origin becomes this record before the base search runs.
	/// </summary>
	public override void PerformSearch(SearchContext query, ArrayList criteria, string name, string type, string loadingDescription, object origin, object owner, object topOwner) {
        if (name == null) {
            name = RecordDisplayName;
        }
        type = RecordTypeDisplayName;
        if (owner == null) {
            owner = this;
        }
        if (origin == null) {
            origin = this;
        }
        base.PerformSearch(query, criteria, name, type, loadingDescription, origin, owner, topOwner);
	}

    public override object SaveParentState() {
        return new RewardParentState(ParentRewardId, this);
    }

    /// <summary>
    /// State made by SaveParentState is restored here; any other object goes to the base handling.
    /// </summary>
    public override void RestoreParentState(object parentState) {
        RewardParentState state = parentState as RewardParentState;
        if (state != null) {
            state.RestoreState(this);
        } else {
            base.RestoreParentState(parentState);
        }
    }

    #region Load/Search/Delete From DB
    public static MetricTrackingGroup LoadById(ProjectDataSet database, Guid recordId) {
        return database.Rewards.FindById(recordId);
    }

    public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria) {
        return database.Rewards.SelectBase(selectCriteria);
    }
    #endregion Load/Search/Delete From DB

   public override PropertyInfo GetProperty(string name) {
        return Database.Rewards.GetPropertyInfo(name);
    }

    public override PropertyInfo[] GetProperties(params string[] names) {
        return Database.Rewards.GetPropertyInfos(names);
    }

    /// <summary>
    /// Reads the column named by the decoded key; DBNull comes back as null and any other value
    /// unchanged.
    /// </summary>
    public static object ReadNullableValue(DataRow dataRow) {
        object val = dataRow[StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᒲᓍ")];
        if (val is DBNull) {
            return null;
        }
        return val;
    }

    /// <summary>
    /// Same as ReadNullableValue, but reads the requested row version, such as Original instead of
    /// Current.
    /// </summary>
    public static object ReadNullableVersionedValue(DataRow dataRow, DataRowVersion dataRowVersion) {
        object val = dataRow[StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᒲᓍ"), dataRowVersion];
        if (val is DBNull) {
            return null;
        }
        return val;
    }

    /// <summary>
    /// Only a ParentRewardId that passes IsValidId signals a possible parent, and ParentGoalReward
    /// looks nothing up otherwise.
    /// </summary>
    public override bool HasPotentialParentInCollection() {
        return DataRecord.IsValidId(ParentRewardId);
    }

    protected override ArrayList GetIDFieldNames() {
        return new ArrayList(new string[] {StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᒲᓍ"), StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ")});
    }

    /// <summary>
    /// Selects the rewards whose decoded parent column equals this RecordId and copies each through
    /// CopyRelatedRecord with the shared map. Each non-null copy is then pointed at the
    /// destination's RewardId, so copied children hang under the copy, not the source.
    /// </summary>
    private void CopyRelatedRecordsTo(MetricTrackingGroup destination, Hashtable copiedRecords) {
        ProjectDataSet database = Database;
        if (database != null) {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), RecordFilterOperator.Equal, RecordId);
            foreach (MetricTrackingGroup r in database.Rewards.SelectBase(selectCriteria)) {
                MetricTrackingGroup match = (MetricTrackingGroup) CopyRelatedRecord(r, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), copiedRecords);
                if (match != null) {
                    match.ParentRewardId = destination.RewardId;
                }
            }
        }
    }

    /// <summary>
    /// Searches child rewards only when there is a database, the query still wants to continue, and
    /// Rewards is not a top searchable table. The filter matches rows whose parent column equals
    /// this record's id.
    /// </summary>
    protected override void DeepSearchHelper(SearchContext query, string loadingDescription, object origin, object owner) {
        ProjectDataSet database = Database;
        if (database != null 
        && query.ContinueSearch 
        && database.IsNotTopSearchableTable(database.Rewards)) {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), RecordFilterOperator.Equal, RecordId);
            database.Rewards.Search(selectCriteria, query, loadingDescription, this, origin, owner);
        }
    }

    public override void SetExpansionState(bool isExpanded) {
        IsExpanded = isExpanded;
    }

    public override bool GetExpansionState() {
        return IsExpanded;
    }

    /// <summary>
    /// Only a RewardRecord parent counts. The goal is written only when it differs, which skips the
    /// GoalId setter's cascade and parent check when nothing changes.
    /// </summary>
    public override void PropagateValues(DataRecord parent) {
        RewardRecord parentGoalReward = parent as RewardRecord;
        if (parentGoalReward == null) {
            return;
        }
        
        if (!GoalId.Equals(parentGoalReward.GoalId)) {
            GoalId = parentGoalReward.GoalId;
        }
    }

    /// <summary>
    /// Unlike PropagateValues, this assigns even an equal goal, so the setter's cascade to children
    /// and its parent check always run.
    /// </summary>
    public override void PropagateRelatedProperties(DataRecord parent) {
        RewardRecord parentGoalReward = parent as RewardRecord;
        if (parentGoalReward != null) {
            GoalId = parentGoalReward.GoalId;
        }
    }

    #region IHasPriority Members
    public override int GetPriority() {
        return Priority;
    }

    /// <summary>
    /// An awarded reward counts as completed for prioritization.
    /// </summary>
    public override bool GetPriorityCompleted() {
        return Awarded;
    }

    #endregion

    /// <summary>
    /// Children are rows whose decoded parent column equals RewardId; without a table the base
    /// result is returned.
    /// </summary>
    public override ArrayList GetChildRecords() {
        IRecordTable table = DatabaseTable;
        if (table != null) {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), RecordFilterOperator.Equal, RewardId);
            
            return table.SelectBase(selectCriteria);
        }
        
        return base.GetChildRecords();
    }

    /// <summary>
    /// The owning ProjectDataSet is taken from the DataSet's extended properties under a decoded
    /// key. When either the DataSet or that entry is missing, no table is set.
    /// </summary>
    protected override void InitializeDatabaseTable() {
        DataSet dataSet = DataSet;
        if (dataSet != null) {
            ProjectDataSet database = (ProjectDataSet) dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (database != null) {
                SetDatabaseTable(database.Rewards);
            }
        }
    }

    /// <summary>
    /// After the base handling, the new parent's goal is pulled down through PropagateValues.
    /// </summary>
    protected override void ParentChanged() {
        base.ParentChanged();
        RewardRecord goalReward = (RewardRecord) ParentRecord;
        if (goalReward != null) {
            PropagateValues(goalReward);
        }
    }

    /// <summary>
    /// Related records for prioritization share both GoalId and ParentRewardId, the same test
    /// AreRelated applies to records in memory.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria() {
        RecordSelectCriteria prioritizationRelatedCriteria = new RecordSelectCriteria(true);
        prioritizationRelatedCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, GoalId);
        prioritizationRelatedCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), RecordFilterOperator.Equal, ParentRewardId);
        return prioritizationRelatedCriteria;
    }

    /// <summary>
    /// At top level only the goal filter applies, so rewards at any depth under the goal qualify.
    /// Otherwise the selection is narrowed to siblings under the same parent, and awarded rewards
    /// are excluded in both cases.
    /// </summary>
    protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool topLevel) {
        RecordSelectCriteria prioritizationCriteria = new RecordSelectCriteria(true);

        // include only records that are children of this goal
        prioritizationCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, GoalId);
        if (!topLevel) {
            prioritizationCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), RecordFilterOperator.Equal, ParentRewardId);
        }
        prioritizationCriteria.AddFilter(StringDecoder.Decode("ᒪᓠᓊᓛᓍᓎᓍ"), RecordFilterOperator.Equal, false); // do not include awarded/completed rewards
        return prioritizationCriteria;
    }

    #region Properties

    [Label("RecordId")]
    public override object RecordId {
        get { return RewardId; }
        set { RewardId = (Guid) value; }
    }

    /// <summary>
    /// Looks in the owning collection first, then falls back to a Rewards lookup by ParentId.
    /// Without a valid parent id the result is null and nothing is looked up.
    /// </summary>
    public virtual MetricTrackingGroup ParentGoalReward {
        get {
            DataRecord parent = null;
            if (HasPotentialParentInCollection()) {
                if (Collection != null) {
                    parent = Collection.GetParentRecord(this);
                }
                ProjectDataSet database = Database;
                if (parent == null && database != null) {
                    parent = database.Rewards.FindById(ParentId);
                }
            }
            return (MetricTrackingGroup) parent;
        }
        set {
            SetParent(value);
        }
    }

    public override DataRecord ParentRecord {
        get { return ParentGoalReward; }
    }

    public override object ParentId {
        get { return ParentRewardId; }
    }

    /// <summary>
    /// Slot 0. A DBNull or non-Guid value reads back as Guid.Empty, and values failing IsValidId
    /// are stored as DBNull.
    /// </summary>
    [Column("RewardId")]
    [FieldName("RewardId")]
    public virtual Guid RewardId {
        get {
            return (this[0] as Guid?) ?? Guid.Empty;
        }
        set {
            if (DataRecord.IsValidId(value)) {
                this[0] = value;
            } else {
                this[0] = DBNull.Value;
            }
        }
    }
    
    /// <summary>
    /// Slot 7, with the same storage rule as RewardId.
    /// </summary>
    [FieldName("ParentRewardId")]
    [Column("ParentRewardId")]
    public virtual Guid ParentRewardId {
        get {
            return (this[7] as Guid?) ?? Guid.Empty;
        }
        set {
            if (DataRecord.IsValidId(value)) {
                this[7] = value;
            } else {
                this[7] = DBNull.Value;
            }
        }
    }

     /// <summary>
     /// Slot 1. This record's slot is written before the children's, so each child's own parent
     /// check sees the new goal and the child stays attached. Each child's setter recurses, so the
     /// whole subtree takes the value. Example: moving B from goal G1 to G2 while its parent A
     /// stays in G1 sets B and all of B's descendants to G2, then calls SetParent(null) on B.
     /// </summary>
     [Column("GoalId")]
     [FieldName("GoalId")]
     public virtual Guid GoalId {
         get {
             return (this[1] as Guid?) ?? Guid.Empty;
         }
         set {
             if (DataRecord.IsValidId(value)) {
                  this[1] = value;
             } else {
                  this[1] = DBNull.Value;
             }
             ArrayList children = GetChildRecords();
             if (children != null) {
                 foreach (RewardRecord child in children) {
                     child.GoalId = value;
                 }
             }

             RewardRecord parent = (RewardRecord) ParentRecord;
             if (parent != null) {
                 if (!value.Equals(parent.GoalId)) {
                     SetParent(null);
                 }
             }
         }
     }

    [Column("Title")]
    [FieldName("Title")]
    [SearchableField("Title", SearchableFieldType.Default)]
    public virtual string Title {
        get {
            return (this[2] as string) ?? String.Empty;
        }  
        set {
            this[2] = value;
        }
    }
   
    [SearchableField("Description", SearchableFieldType.Default)]
    [FieldName("Description")]
    [Column("Description")]
    public virtual string Description {
        get {
            return (this[3] as string) ?? String.Empty;
        }
        set {
            this[3] = value;
        }
    }

    [FieldName("Condition")]
    [Column("Condition")]
    [SearchableField("Condition", SearchableFieldType.Default)]
    public virtual string Condition {
        get {
            return (this[4] as string) ?? String.Empty;
        }
        set {
            this[4] = value;
        }
    }

     [Column("Awarded")]
     [FieldName("Awarded")]
     public virtual bool Awarded {
        get {
            return (this[5] as bool?) ?? false;
        }
        set {
            this[5] = value;
        }
     }

    /// <summary>
    /// An unset slot reads as 100000, and stored values are capped there on read only; the setter
    /// stores any value. Example: a stored 250000 reads as 100000.
    /// </summary>
    [Column("Priority")]
    [FieldName("Priority")]
    public virtual int Priority {
        get {
            const int priorityMax = 100000;
            object val = this[6];
            if (val is DBNull) {
                return priorityMax;
            }
            return Math.Min((int) val, priorityMax);            
        }
        set {
            this[6] = value;
        }
    }

    /// <summary>
    /// Uses int.Parse, so non-numeric text throws FormatException. Since the text goes through
    /// Priority, values above 100000 come back as 100000.
    /// </summary>
    [FieldName("PriorityText")]
    [Label("PriorityText")]
    public virtual string PriorityText {
        get {
            return Priority.ToString();
        }
        set {
            Priority = int.Parse(value);
        }
    } 
	#region IsExpanded
    /// <summary>
    /// Slot 8; an unset value reads as expanded.
    /// </summary>
    [FieldName("IsExpanded")]
    [Column("IsExpanded")]
    public virtual bool IsExpanded {
        get {
            return (this[8] as bool?) ?? true;
        }
        set {
            this[8] = value;
        }
    } 
            #endregion IsExpanded
    #region Awarded
    [FieldName("HasDateAwarded")]
    public virtual bool HasDateAwarded {
        get {
            return !(this[9] is DBNull);
        }
    }

    /// <summary>
    /// Read-only. A missing date reads as DateTime.MinValue, so check HasDateAwarded first.
    /// </summary>
    [FieldName("DateAwarded")]
    [Column("DateAwarded")]
    [SearchableField("DateAwarded", SearchableFieldType.Date)]
    public virtual DateTime DateAwarded {
        get {
            return (this[9] as DateTime?) ?? DateTime.MinValue;
        }
    }
            #endregion Awarded

		#region Related Records
			#region Master Goal		
				/// <summary>
				/// The cached goal is reused only while GoalId still equals the id it was loaded
				/// for; otherwise the cache is cleared and reloaded from Goals. Without a database,
				/// a cleared cache stays null.
				/// </summary>
				protected ProjectRecord FindMasterGoal()
				{
					object minid = GoalId;
					if (masterGoal != null)
					{
						if ((minid != null) && minid.Equals(masterGoalId)) return masterGoal;
						else 
						{
							masterGoal = null;
							masterGoalId = minid;
						}
					}
					ProjectDataSet db = this.Database;
					if (db != null) 
					{
						masterGoal = db.Goals.FindById(minid);
						masterGoalId = minid;
					}
					return masterGoal;
				}
				
				public virtual ProjectRecord MasterGoal
				{
					get { return FindMasterGoal(); }
				}
			#endregion Master Goal		
			#region Master Parent Reward		
				/// <summary>
				/// Same caching as FindMasterGoal, keyed on ParentRewardId, with the loaded id kept
				/// in rightDockArea.
				/// </summary>
				protected MetricTrackingGroup FindMasterParentReward()
				{
					object minid = ParentRewardId;
					if (masterParentReward != null)
					{
						if ((minid != null) && minid.Equals(rightDockArea)) return masterParentReward;
						else 
						{
							masterParentReward = null;
							rightDockArea = minid;
						}
					}
					ProjectDataSet db = this.Database;
					if (db != null) 
					{
						masterParentReward = db.Rewards.FindById(minid);
						rightDockArea = minid;
					}
					return masterParentReward;
				}
				
				public virtual MetricTrackingGroup MasterParentReward
				{
					get { return FindMasterParentReward(); }
				}
			#endregion Master Parent Reward		
			#region Children
				public virtual ChildRewardCollection Children {
					get {
						if (children == null) children = CreateChildrenCollection();
						return children;
					}
				}
				
				protected virtual ChildRewardCollection CreateChildrenCollection() {
					return new ChildRewardCollection(this);
				}
			#endregion Children		
		#endregion Related Records

    #region Name/Level/Expansion
    /// <summary>
    /// Reading builds a new item each time from the current IsExpanded and Title. Setting null
    /// clears Title and restores the expanded default.
    /// </summary>
    [Column("Title")]
    public virtual RecordExpansionItem NameLevelExpansionCombo {
        get {
            return new RecordExpansionItem(this);
        }
        set {
            if (value != null) {
                Title = value.Name;
                IsExpanded = value.IsExpanded;
            } else {
                Title = String.Empty;
                IsExpanded = true; // the default if there is no data
            }
        }
    }

    #endregion Name/Level/Expansion

    public override int RecordType {
        // Same type code that GetRecordType returns; change both together.
        get { return 44; }
    }

    public static int GetRecordType() {
        return 44;
    }

    public virtual GoalRecordSource Collection {
        get { return (GoalRecordSource) ParentCollection; }
        set { ParentCollection = value; }
    }

    public virtual ProjectDataSet Database {
        get { return (ProjectDataSet) DatabaseBase; }
    }

    /// <summary>
    /// Each access returns a new prioritizer instance.
    /// </summary>
    public override ITaskPriorityRules RecordPrioritizer {
        get {
            return new RewardPrioritizer();
        }
    }

    public override string RecordTypeDisplayName {
        get { return StringDecoder.Decode("ᒰᓘᓊᓕᒉᒻᓎᓠᓊᓛᓍ"); }
    }

    public override string RecordDisplayName {
        get { return NameLevelExpansionCombo.Name; }
    }
    #endregion Properties

    public partial class RewardParentState : RecordParentState {
        private Guid goalId;

        /// <summary>
        /// The base receives the original parent id, then SaveState calls SetParentId with the
        /// record's current ParentRewardId and captures its GoalId.
        /// </summary>
        public RewardParentState(object originalParentId, RewardRecord record) : base(originalParentId) {
            SaveState(record);
        }

        public virtual void SaveState(RewardRecord record) {
            base.SetParentId(record.ParentRewardId);
            this.goalId = record.GoalId;  
        }

        /// <summary>
        /// ParentRewardId is restored before GoalId, so the GoalId setter checks the restored
        /// parent and detaches the record if their goals disagree.
        /// </summary>
        public virtual void RestoreState(RewardRecord record) {
            record.ParentRewardId = (Guid) base.ParentId;
            record.GoalId = this.goalId;
        }
    }

    #region Children
    public class RecordExpansionItem : DataRecord.GridRecord {
        public RecordExpansionItem(RewardRecord p) : base(p.IsExpanded, p.Title, p) {}
    }

    #region Prioritization
    protected class RewardPrioritizer : RecordPriorityManager {
        public RewardPrioritizer() {
        }

        /// <summary>
        /// Two records are related only when both are RewardRecords with equal GoalId and equal
        /// ParentRewardId; a record of any other type never is.
        /// </summary>
        public override bool AreRelated(DataRecord record1, DataRecord record2) {

            RewardRecord reward1 = record1 as RewardRecord;
            RewardRecord reward2 = record2 as RewardRecord;

            if ((reward1 == null) || (reward2 == null)) {
                return false;            
            }

            Guid reward1Goal = reward1.GoalId;  
            if (!reward1Goal.Equals(reward2.GoalId)) {
                return false;
            }

            if (!reward1.ParentRewardId.Equals(reward2.ParentRewardId)) {
                return false;
            }
            return true;            
        }

        /// <summary>
        /// Both overrides cast the record directly to RewardRecord and defer to its own criteria
        /// methods.
        /// </summary>
        protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record) {
            return ((RewardRecord) record).GetPrioritizationRelatedRecordCriteria();
        }

        public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool topLevel) {
            return ((RewardRecord) record).GetPrioritizationSelectCriteria(topLevel);
        }

    }

    public partial class ChildRewardCollection : RecordCollection {
        private RewardRecord parent;
        private ProjectDataSet Database;
        /// <summary>
        /// The database is captured from the parent when the collection is created, not read again
        /// later.
        /// </summary>
        public ChildRewardCollection(RewardRecord p) {
            Database = p.Database;
            parent = p;
        }

        public override RecordSelectCriteria GetSelectCriteria() {
            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), RecordFilterOperator.Equal, parent.RecordId);
            return selectCriteria;
        }

        public override IRecordTable GetTable() {
            return Database.Rewards;
        }

        /// <summary>
        /// Attaching points the record's parent id at the owning reward's RewardId, then
        /// invalidates the cache.
        /// </summary>
        protected override void AssociateRecord(DataRecord r) {            
            MetricTrackingGroup reward = (MetricTrackingGroup) r;
            reward.ParentRewardId = parent.RewardId;
            InvalidateCache();
        }
    }
    #endregion
    #endregion Children
}
