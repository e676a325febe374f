/*
 * Wraps one benefit row, where each benefit belongs to a goal and may point to a parent benefit,
 * and turns DBNull cells into typed defaults when fields are read. Every constructor ensures a
 * usable primary key by generating a new Guid when the row has none. A goal change is written down
 * through GetChildRecords to every descendant, and it detaches the record from a parent whose goal
 * no longer matches; ParentChanged pulls the goal from a new parent. Goal and parent-benefit
 * lookups are cached against the key they were resolved for. Nested helpers save and restore
 * parent links, decide which benefits are prioritized together, and bind child collections to
 * their owner.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Data;

using Dalriza.Record;

public partial class BenefitRecord
	: ScheduleRecordBase
{
	/// <summary>
	/// Cached result of ResolveMasterParentBenefit; it is valid only while cachedParentBenefitKey
	/// matches the current ParentBenefitId.
	/// </summary>
	private ActivityRecord cachedParentBenefit;
	private BenefitChildCollection childrenCollection;
	/// <summary>
	/// Cached result of ResolveMasterGoal, paired with cachedGoalKey in the same way.
	/// </summary>
	private ProjectRecord cachedMasterGoal;
	private object cachedGoalKey;
	private object cachedParentBenefitKey;
	/// <summary>
	/// Create a new benefit record. Default fields are assigned.</summary>
	/// <param name="database">The database that provides the benefit table.</param>
	public BenefitRecord(ProjectDataSet database)
	{
		// The table fills this record's default fields; a new Guid is assigned only if that leaves
		// the key invalid.
		database.Benefits.InitializeRecord(this);
		if (!DataRecord.IsValidId(BenefitId))
		{
			BenefitId = System.Guid.NewGuid();
		}
	}
	/// <summary>
	/// Copy the incoming benefit record
	/// </summary>
	/// <param name="rd">The benefit record to use to initialize the current object.</param>
	public BenefitRecord(BenefitRecord rd)
	{
		ProjectDataSet database = rd.Database;
		if (null != database)
		{
			// The table copies the source's field values into this record; if the copied key is
			// invalid, a fresh Guid replaces it.
			database.Benefits.CopyRecord(rd, this);
			if (!DataRecord.IsValidId(BenefitId))
			{
				BenefitId = System.Guid.NewGuid();
			}
		}
		else
		{
			// A source record without a database cannot be copied, so it is rejected with an
			// ArgumentException.
			throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}
	public BenefitRecord(DataRowView dataRowView, DataViewRecordList collection)
		: base(dataRowView, collection)
	{
		// Rows loaded through a view or directly may lack a key, so one is generated here to keep
		// every record identifiable.
		if (!DataRecord.IsValidId(BenefitId))
		{
			BenefitId = System.Guid.NewGuid();
		}
	}
	public BenefitRecord(DataRow dataRow)
		: base(dataRow)
	{
		if (!DataRecord.IsValidId(BenefitId))
		{
			BenefitId = System.Guid.NewGuid();
		}
	}
	public override DataRecord CopyShallow()
	{
		return new ActivityRecord((ActivityRecord)this);
	}
	/// <summary>
	/// Passing a null table starts a new copy graph. The table is threaded through
	/// AssociateChildren so records already copied in this pass are handled by CopyRelatedRecord
	/// rather than copied again.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable alreadyCopied)
	{
		if (null == alreadyCopied)
		{
			alreadyCopied = new Hashtable();
		}
		DataRecord instance = CopyShallow();
		AssociateChildren((ActivityRecord)instance, alreadyCopied);
		return instance;
	}
	/// <summary>
	/// Null arguments default to this record and its display name. searchKeyOrField is always
	/// replaced with the type display name, whatever value the caller passed.
	/// </summary>
	public override void PerformSearch(SearchContext searchDataObject, ArrayList alreadySearched, string parentTable, string searchKeyOrField, string searchValue, object relatedRecord, object searchHost, object foundData)
	{
		if (null == parentTable)
		{
			parentTable = RecordDisplayName;
		}
		searchKeyOrField = RecordTypeDisplayName;
		if (null == searchHost)
		{
			searchHost = this;
		}
		if (null == relatedRecord)
		{
			relatedRecord = this;
		}
		base.PerformSearch(searchDataObject, alreadySearched, parentTable, searchKeyOrField, searchValue, relatedRecord, searchHost, foundData);
	}
	public override object SaveParentState()
	{
		// Captures ParentBenefitId and GoalId together so a later RestoreParentState can put both
		// back.
		return new BenefitParentState(ParentBenefitId, this);
	}
	public override void RestoreParentState(object state)
	{
		// State objects of other types are passed to the base class unchanged.
		BenefitParentState typedState = state as BenefitParentState;
		if (null != typedState)
		{
			typedState.RestoreState(this);
		}
		else
		{
			base.RestoreParentState(state);
		}
	}

	public static ActivityRecord LoadById(ProjectDataSet database, System.Guid id)
	{
		return database.Benefits.FindById(id);
	}

	/// <summary>
	/// Gets a collection of benefit records from the database.
	/// </summary>
	/// <param name="database">The database connection to load records from.</param>
	/// <param name="selectCriteria">A description of the benefit records to load into the object collection.</param>
	/// <returns>A collection of benefit records.</returns>
	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		return database.Benefits.SelectBase(selectCriteria);
	}

	// Statics
	public static object ReadNullableValue(DataRow dr)
	{
		object value = dr[StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᒲᓍ")];
		if (value is System.DBNull) return null;
		return value;
	}

	public static object ReadNullableVersionedValue(DataRow dr, DataRowVersion rowVer)
	{
		object value = dr[StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), rowVer];
		if (value is System.DBNull) return null;
		return value;
	}

	// Required to access properties
	public override PropertyInfo GetProperty(string propertyName)
	{
		return Database.Benefits.GetPropertyInfo(propertyName);
	}

	public override PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return Database.Benefits.GetPropertyInfos(propertyNames);
	}

	/// <summary>
	/// A record counts as possibly parented whenever its parent id is a valid id, even if no such
	/// parent exists.
	/// </summary>
	public override bool HasPotentialParentInCollection()
	{
		return DataRecord.IsValidId(ParentBenefitId);
	}

	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList(new string[] { StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ") });
	}

	/// <summary>
	/// Selects the benefits whose decoded column equals this record's id. It copies each one
	/// through CopyRelatedRecord and points each returned copy at the new parent's BenefitId, so
	/// the copied subtree hangs under the copy and not under the original. Nothing happens when
	/// there is no database.
	/// </summary>
	private void AssociateChildren(ActivityRecord parent, Hashtable alreadyCopied)
	{
		// Associate the deep copied children
		ProjectDataSet db = Database;
		if (null != db)
		{
			RecordSelectCriteria sc = new RecordSelectCriteria(true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), RecordFilterOperator.Equal, RecordId);
			foreach (ActivityRecord rd in db.Benefits.SelectBase(sc))
			{
				ActivityRecord child = (ActivityRecord)CopyRelatedRecord(rd, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), alreadyCopied);
				if (null != child)
				{
					child.ParentBenefitId = parent.BenefitId;
				}
			}
		}
	}
	protected override void DeepSearchHelper(SearchContext searchDataObject, string parentTable, object relatedRecord, object alreadySearched)
	{
		ProjectDataSet db = this.Database;
		// The search descends only when there is a database, the context still wants results, and
		// the benefit table is not treated as a top searchable table.
		if (null != db && searchDataObject.ContinueSearch && db.IsNotTopSearchableTable(db.Benefits))
		{
			RecordSelectCriteria sc = new RecordSelectCriteria(true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), RecordFilterOperator.Equal, RecordId);
			db.Benefits.Search(sc, searchDataObject, parentTable, this, relatedRecord, alreadySearched);
		}
	}

	public override void SetExpansionState(bool isExpanded)
	{
		IsExpanded = isExpanded;
	}
	public override bool GetExpansionState()
	{
		return IsExpanded;
	}

	/// <summary>
	/// Copies only the goal, and only when it differs, so the GoalId setter and its walk over the
	/// children do not run when nothing changes. A parent that is not a benefit is ignored.
	/// </summary>
	public override void PropagateValues(DataRecord parent)
	{
		BenefitRecord parentRecord = parent as BenefitRecord;
		if (null == parentRecord)
		{
			return;
		}
		if (!GoalId.Equals(parentRecord.GoalId))
		{
			GoalId = parentRecord.GoalId;
		}
	}

	/// <summary>
	/// Unlike PropagateValues, this assigns the goal even when it is equal, so the GoalId setter
	/// always runs.
	/// </summary>
	public override void PropagateRelatedProperties(DataRecord parent)
	{
		BenefitRecord parentRecord = parent as BenefitRecord;
		if (null != parentRecord)
		{
			GoalId = parentRecord.GoalId;
		}
	}

	public override int GetPriority()
	{ 
		return Priority; 
	}
	public override bool GetPriorityCompleted() 
	{ 
		return Received; 
	}
	/// <summary>
	/// Returns the benefits whose decoded column equals this BenefitId. Without a table it falls
	/// back to the base implementation.
	/// </summary>
	public override ArrayList GetChildRecords()
	{
		if (null != DatabaseTable)
		{
			RecordSelectCriteria sc = new RecordSelectCriteria(true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), RecordFilterOperator.Equal, BenefitId);
			return DatabaseTable.SelectBase(sc);
		}
		else
		{
			return base.GetChildRecords();
		}
	}

	protected override void InitializeDatabaseTable()
	{
		// The ProjectDataSet is found in the DataSet's extended properties under a decoded key.
		// When the DataSet or that entry is missing, no table is set.
		DataSet ds = DataSet;
		if (null != ds)
		{
			ProjectDataSet db = (ProjectDataSet)ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (null != db)
			{
				SetDatabaseTable(db.Benefits);
			}
		}
	}

	protected override void ParentChanged()
	{
		base.ParentChanged();
		// Runs after the base class has processed the new parent, so the parent that is read here
		// is already current; the goal is then inherited from it.
		BenefitRecord parentRecord = (BenefitRecord)ParentRecord;
		if (null != parentRecord)
		{
			PropagateValues(parentRecord);
		}
	}

	/// <summary>
	/// Groups records that share both this goal and this parent benefit, the same pair AreRelated
	/// compares.
	/// </summary>
	protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{
		RecordSelectCriteria sc = new RecordSelectCriteria(true);
		sc.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, this.GoalId);
		sc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), RecordFilterOperator.Equal, this.ParentBenefitId);
		return sc;
	}

	protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool lookingForParent)
	{
		RecordSelectCriteria sc = new RecordSelectCriteria(true);
		sc.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, this.GoalId);
		// When a parent is being looked for, only the goal filter applies; otherwise the parent
		// filter also narrows the search to siblings. Both cases add a filter that requires a
		// decoded boolean field to be false.
		if (!lookingForParent)
		{
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), RecordFilterOperator.Equal, this.ParentBenefitId);
		}
		sc.AddFilter(StringDecoder.Decode("ᒻᓎᓌᓎᓒᓟᓎᓍ"), RecordFilterOperator.Equal, false);
		return sc;
	}

	#region Basic Accessors and Mutators

	[Label("RecordId")]
	public override object RecordId
	{
		get { return BenefitId; }
		set { BenefitId = (System.Guid)value; }
	}

	/// <summary>
	/// The owning collection is asked first. If it returns nothing, the table is searched by
	/// ParentId. Both lookups are skipped when ParentBenefitId is not a valid id, which gives null.
	/// </summary>
	public virtual ActivityRecord ParentGoalBenefit
	{
		get
		{
			DataRecord rd = null;
			if (HasPotentialParentInCollection())
			{
				if (null != Collection)
				{
					rd = Collection.GetParentRecord(this);
				}
				ProjectDataSet db = Database;
				if (rd == null && null != db)
				{
					rd = db.Benefits.FindById(ParentId);
				}
			}
			return (ActivityRecord)rd;
		}
		set
		{
			SetParent(value);
		}
	}

	public override DataRecord ParentRecord
	{
		get
		{
			return ParentGoalBenefit;
		}
	}

	public override object ParentId
	{
		get
		{
			return ParentBenefitId;
		}
	}
	#endregion
	#region Accessors and Mutators for entire Benefit record
	/// <summary>
	/// The BenefitId field. It is the primary key for the row.
	/// </summary>
	[Column("BenefitId")]
	[FieldName("BenefitId")]
	public virtual System.Guid BenefitId
	{
		// A DBNull cell reads as Guid.Empty. An invalid id is stored as DBNull rather than as a
		// value.
		get
		{
			object value = this[0];
			if (value is DBNull) return Guid.Empty;
			return (Guid)value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[0] = value;
			}
			else
			{
				this[0] = DBNull.Value;
			}
		}
	}
	/// <summary>
	/// The GoalId field.
	/// </summary>
	[FieldName("GoalId")]
	[Column("GoalId")]
	public virtual System.Guid GoalId
	{
		get
		{
			object value = this[1];
			if (value is DBNull) return Guid.Empty;
			return (Guid)value;
		}
		set
		{
			// Invalid ids are stored as DBNull, in the same way as BenefitId.
			if (DataRecord.IsValidId(value))
			{
				this[1] = value;
			}
			else
			{
				this[1] = DBNull.Value;
			}

			// Each child's own GoalId setter repeats this step, so the new goal reaches the whole
			// subtree.
			ArrayList children = GetChildRecords();
			if (null != children)
			{
				foreach (BenefitRecord kid in children)
				{
					kid.GoalId = value;
				}
			}

			// If the current parent belongs to a different goal, the record is detached. Example:
			// moving a benefit from goal A to goal B while its parent stays under A clears the
			// parent link.
			BenefitRecord parent = (BenefitRecord)ParentRecord;
			if ((null != parent) && (!value.Equals(parent.GoalId)))
			{
				SetParent(null);
			}
		}
	}
	/// <summary>
	/// The Priority field.
	/// </summary>
	[Column("Priority")]
	[FieldName("Priority")]
	public virtual int Priority
	{
		get
		{
			// A null cell reads as 100000, and stored values above that are capped. Example: a
			// stored 250000 reads as 100000, while 7 reads as 7.
			object value = this[2];
			if (value is DBNull) return 100000;
			return Math.Min((int)value, 100000);
		}
		set
		{
			this[2] = value;
		}
	}
	/// <summary>
	/// The priority as text.
	/// </summary>
	[Label("PriorityText")]
	[FieldName("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			// The text form goes through the clamped Priority, and setting it parses the text back
			// with PriorityFromText.
			return PriorityToText(Priority);
		}
		set
		{
			Priority = PriorityFromText(value);
		}
	}
	/// <summary>
	/// The Title field. 
	/// </summary>
	[SearchableField("Title", SearchableFieldType.AlphaNumeric)]
	[FieldName("Title")]
	[Column("Title")]
	public virtual string Title
	{
		get
		{
			return ValueOrDefault(this[3], string.Empty);
		}
		set
		{
			this[3] = value;
		}
	}
	/// <summary>
	/// The Description field.
	/// </summary>
	[Column("Description")]
	[SearchableField("Description", SearchableFieldType.AlphaNumeric)]
	[FieldName("Description")]
	public virtual string Description
	{
		get
		{
			return ValueOrDefault(this[4], string.Empty);
		}
		set
		{
			this[4] = value;
		}
	}
	/// <summary>
	/// The ParentBenefitId field.
	/// </summary>
	[FieldName("ParentBenefitId")]
	[Column("ParentBenefitId")]
	public virtual System.Guid ParentBenefitId
	{
		get
		{
			object value = this[5];
			if (value is DBNull) return Guid.Empty;
			return (Guid)value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[5] = value;
			}
			else
			{
				this[5] = DBNull.Value;
			}
		}
	}
	/// <summary>
	/// Indicates whether the benefit is shown expanded; defaults to true.
	/// </summary>
	[FieldName("IsExpanded")]
	[Column("IsExpanded")]
	public virtual bool IsExpanded
	{
		get
		{
			// A missing cell reads as expanded.
			return ValueOrDefault(this[6], true);
		}
		set
		{
			this[6] = value;
		}
	}
	/// <summary>
	/// The Received field; defaults to false.
	/// </summary>
	[Column("Received")]
	[FieldName("Received")]
	public virtual bool Received
	{
		get
		{
			return ValueOrDefault(this[7], false);
		}
		set
		{
			this[7] = value;
		}
	}
	/// <summary>
	/// Returns true if the DateReceived field has a value.
	/// </summary>
	[FieldName("HasDateReceived")]
	public virtual bool HasDateReceived
	{
		get
		{
			// Check this before DateReceived, which has no setter and converts the raw cell with
			// ToDateTime.
			return !(this[8] is DBNull);
		}
	}
	/// <summary>
	/// Gets the DateReceived field.  Use the HasDateReceived to determine if the field has a value.
	/// </summary>
	[SearchableField("DateReceived", SearchableFieldType.Date)]
	[FieldName("DateReceived")]
	[Column("DateReceived")]
	public virtual System.DateTime DateReceived
	{
		get
		{
			return ToDateTime(this[8]);
		}
	}
	#endregion

	#region Master Table Accessors
	// returns the goal record corresponding to GoalId
	protected ProjectRecord ResolveMasterGoal()
	{
		// GoalId is a boxed Guid, so it is never null here. On a key mismatch the cache is cleared
		// before the lookup. If there is no database, the cleared cache means null is returned.
		object goalId = GoalId;
		if (null != cachedMasterGoal)
		{
			if (null != goalId && goalId.Equals(cachedGoalKey))
			{
				return cachedMasterGoal;
			}
			else
			{
				cachedMasterGoal = null;
				cachedGoalKey = goalId;
			}
		}
		ProjectDataSet db = Database;
		if (null != db)
		{
			cachedMasterGoal = db.Goals.FindById(goalId);
			cachedGoalKey = goalId;
		}
		return cachedMasterGoal;
	}
	/// <summary>
	/// Retrieves the goal record corresponding to GoalId
	/// </summary>
	/// <returns>goal record or null if not found</returns>
	public virtual ProjectRecord MasterGoal
	{
		get { return ResolveMasterGoal(); }
	}

	// returns the benefit record corresponding to ParentBenefitId
	protected ActivityRecord ResolveMasterParentBenefit()
	{
		// Uses the same key-checked caching as ResolveMasterGoal, applied to ParentBenefitId and
		// the benefit table.
		object parentBenefitId = ParentBenefitId;
		if (null != cachedParentBenefit)
		{
			if (null != parentBenefitId && parentBenefitId.Equals(cachedParentBenefitKey))
			{
				return cachedParentBenefit;
			}
			else
			{
				cachedParentBenefit = null;
				cachedParentBenefitKey = parentBenefitId;
			}
		}
		ProjectDataSet db = Database;
		if (null != db)
		{
			cachedParentBenefit = db.Benefits.FindById(parentBenefitId);
			cachedParentBenefitKey = parentBenefitId;
		}
		return cachedParentBenefit;
	}
	/// <summary>
	/// Retrieves the benefit record corresponding to ParentBenefitId
	/// </summary>
	/// <returns>benefit record or null if not found</returns>
	public virtual ActivityRecord MasterParentBenefit
	{
		get { return ResolveMasterParentBenefit(); }
	}
	#endregion

	#region Child table accessors

	/// <summary>
	/// Object that represents the child benefits of this benefit.
	/// </summary>
	public virtual BenefitChildCollection Children
	{
		get
		{
			// Created on first access and reused afterwards, so every caller shares one
			// collection.
			if (null == childrenCollection)
			{
				childrenCollection = CreateChildrenCollection();
			}
			return childrenCollection;
		}
	}
	protected virtual BenefitChildCollection CreateChildrenCollection()
	{
		return new BenefitChildCollection(this);
	}
	#endregion

	#region Name Level Expansion

	/// <summary>
	/// Combines the title and the expansion state of this benefit.
	/// </summary>
	[Column("Title")]
	public virtual BenefitNameLevelCombo NameLevelExpansionCombo
	{
		get
		{
			return new BenefitNameLevelCombo(this);
		}
		set
		{
			// A null value resets the record to an empty title, shown expanded.
			if (null != value)
			{
				Title = value.Name;
				IsExpanded = value.IsExpanded;
			}
			else
			{
				Title = string.Empty;
				IsExpanded = true;
			}
		}
	}
	#endregion

	public override int RecordType
	{
		get
		{
			// Must match StaticRecordType so that instance and static type checks agree.
			return 45;
		}
	}

	public static int StaticRecordType
	{
		get
		{
			return 45;
		}
	}


	#region Non-Database Accessors and Mutators
	/// <summary>
	/// Accessor to the collection of records to which this data object will be added.
	/// </summary>
	public virtual BenefitRecordList Collection
	{
		get { return (BenefitRecordList)ParentCollection; }
		set { ParentCollection = value; }
	}
	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet)DatabaseBase; }
	}
	#endregion

	#region Record Prioritizer
	public override ITaskPriorityRules RecordPrioritizer
	{
		get
		{
			// A new prioritizer is returned on each access. It groups benefits by goal and parent.
			return new BenefitRecordPrioritizer();
		}
	}
	#endregion

	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒰᓘᓊᓕᒉᒫᓎᓗᓎᓏᓒᓝ");
		}
	}
	public override string RecordDisplayName
	{
		get { return NameLevelExpansionCombo.Name; }
	}

	#region Helper Classes
	public class BenefitRecordSettings
	{
		public BenefitRecordSettings()
		{
		}
	}
	public class BenefitNameLevelCombo : DataRecord.GridRecord
	{
		public BenefitNameLevelCombo(BenefitRecord benefit)
			: base(benefit.IsExpanded, benefit.Title, benefit)
		{
		}
	}
	#endregion
	#region Helpers
	public partial class BenefitParentState : RecordParentState
	{
		/// <summary>
		/// The goal at the time of saving; the parent id itself is kept by the base state.
		/// </summary>
		private System.Guid savedGoalId;
		public BenefitParentState(object id, BenefitRecord benefit)
			: base(id)
		{
			SaveState(benefit);
		}
		public virtual void SaveState(BenefitRecord payload)
		{
			SetParentId(payload.ParentBenefitId);
			savedGoalId = payload.GoalId;
		}
		public virtual void RestoreState(BenefitRecord payload)
		{
			// The parent id is restored before the goal because the GoalId setter compares the new
			// goal with ParentRecord's goal. Restoring in this order lets that check see the
			// restored parent.
			payload.ParentBenefitId = (System.Guid)ParentId;
			payload.GoalId = savedGoalId;
		}
	}
	protected class BenefitRecordPrioritizer : RecordPriorityManager
	{
		public BenefitRecordPrioritizer()
		{
		}
		/// <summary>
		/// Two benefits are related only when both their goals and their parent ids are equal.
		/// Example: two top-level benefits of the same goal both have Guid.Empty as parent id and
		/// are therefore related. Anything that is not a benefit is never related.
		/// </summary>
		public override bool AreRelated(DataRecord firstRecord, DataRecord secondRecord)
		{
			BenefitRecord lhs = firstRecord as BenefitRecord;
			BenefitRecord rhs = secondRecord as BenefitRecord;
			if (null == lhs || null == rhs)
			{
				return false;
			}
			System.Guid lhsGoalId = lhs.GoalId;
			if (!lhsGoalId.Equals(rhs.GoalId))
			{
				return false;
			}
			if (!lhs.ParentBenefitId.Equals(rhs.ParentBenefitId))
			{
				return false;
			}
			return true;
		}
		protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
		{
			return ((BenefitRecord)record).GetPrioritizationRelatedRecordCriteria();
		}
		public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool isParent)
		{
			return ((BenefitRecord)record).GetPrioritizationSelectCriteria(isParent);
		}
	}
	public partial class BenefitChildCollection : RecordCollection
	{
		private BenefitRecord ownerBenefit;
		private ProjectDataSet database;
		public BenefitChildCollection(BenefitRecord parent)
		{
			// The database is captured once at construction, and GetTable later reads from it.
			database = parent.Database;
			ownerBenefit = parent;
		}
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria sc = new RecordSelectCriteria(true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒫᓎᓗᓎᓏᓒᓝᒲᓍ"), RecordFilterOperator.Equal, ownerBenefit.RecordId);
			return sc;
		}
		public override IRecordTable GetTable()
		{
			return database.Benefits;
		}
		/// <summary>
		/// Attaching a record sets its parent id to the owner, then invalidates the cache so the
		/// next read queries again.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			ActivityRecord displayedRecord = (ActivityRecord)record;
			displayedRecord.ParentBenefitId = ownerBenefit.BenefitId;
			InvalidateCache();
		}
	}
	#endregion
}
