/*
 * Wish is a record backed by a data row and forms a tree: each wish belongs to a result area and
 * may have a parent wish. Its columns are read and written by position through the record indexer.
 * Changing a wish's result area cascades down to its child wishes and cuts the link to a parent in
 * a different area. When the parent changes, the wish takes the parent's area. Parent lookup tries
 * the owning collection and then the database, and the result area and master parent are cached
 * against the id they were fetched for. Nested types save and restore parent state around updates,
 * prioritize siblings that share an area and a parent, and collect child wishes. MotivationWish
 * adds motivation labels and search text.
 */
using System;
using System.Data;
using System.Drawing.Text;
using System.Collections;
using System.Reflection;
using Dalriza.Record;
using Dalriza.Achieve.DGP;

public partial class Wish : ScheduleRecordBase
{
	/// <summary>
	/// Created lazily by ChildWishes and then reused.
	/// </summary>
	private ChildWishCollection proactiveChildWishesCollection;
	/// <summary>
	/// The two cached lookups are each paired with the id they were fetched for and are reused only
	/// while that id still matches.
	/// </summary>
	private MotivationWish lastProactiveMasterParentWish;
	private ResultArea lastProactiveResultArea;
	private object lastMasterParentWishId;
	private object lastResultAreaId;
	#region Public Constructors

	/// <summary>
	/// The table initializes the record first. A fresh id is assigned only if none is valid, and
	/// every constructor below repeats this check.
	/// </summary>
	public Wish(ProjectDataSet database)
	{
		database.Wishes.InitializeRecord(this);
		if(!DataRecord.IsValidId(WishId)){WishId = Guid.NewGuid();}
	}

	/// <summary>
	/// The prototype must belong to a database. Otherwise an ArgumentException is thrown and
	/// nothing is copied.
	/// </summary>
	public Wish (Wish pProto)
	{
		ProjectDataSet database = pProto.Database;
		if(database != null)
		{
			database.Wishes.CopyRecord(pProto, this);
			if(!DataRecord.IsValidId(WishId))
			{WishId = Guid.NewGuid();}
		}
		else
		{throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));}
	}

	public Wish(System.Data.DataRowView rowView, DataViewRecordList table) : base (rowView,table){if(!DataRecord.IsValidId(WishId)){WishId = Guid.NewGuid();}}

	public Wish(System.Data.DataRow row):base(row)
	{
		if(!DataRecord.IsValidId(WishId)){WishId = Guid.NewGuid();}
	}
	#endregion

	#region Public Methods related to copying objects
	/// <summary>
	/// This function returns a copy of this record making a shallow copy of this record.
	/// </summary>
	/// <returns></returns>
	public override DataRecord CopyShallow ()
	{MotivationWish record = new MotivationWish((MotivationWish)this);return record;}

	/// <summary>
	/// Makes a shallow copy first. WishCopyDeepHelper then copies the child wishes, with the shared
	/// hashtable passed along (a new one is created when null).
	/// </summary>
	public override DataRecord CopyDeep(Hashtable pCopiedObjects)
	{
		if(pCopiedObjects == null){pCopiedObjects = new Hashtable();}
		DataRecord record;
		record = CopyShallow();
		WishCopyDeepHelper((MotivationWish)record,pCopiedObjects);
		return record;
	}
	#endregion

	#region Public PerformSearch Methods
	/// <summary>
	/// Fills in this wish's display name, its type name and itself wherever the caller passed null,
	/// then lets the base record the match.
	/// </summary>
	public override void PerformSearch(SearchContext pSearchResult,ArrayList pMatchedTableCols,	string pMatchedValue, string pMatchedValueSourceName, string pTouchedValue, object pMatchingObject, object pResultReferenceObject, object pUserData)
	{
		if(pMatchedValue == null){pMatchedValue = RecordDisplayName;}
		pMatchedValueSourceName = this.RecordTypeDisplayName;
		if(pResultReferenceObject == null){pResultReferenceObject = this;}
		if(pMatchingObject == null){pMatchingObject = this;}
		base.PerformSearch (pSearchResult, pMatchedTableCols, pMatchedValue, pMatchedValueSourceName, pTouchedValue, pMatchingObject, pResultReferenceObject, pUserData);
	}
	#endregion

	#region Public Methods related to parent state

	// Saves the parent wish id and result area while the record is updated in the database.
	public override object SaveParentState()
	{return new ParentStateSnapshot(ParentWishId,this);}

	// Restoring parent state
	public override void RestoreParentState(object pStoredParentIDState)
	{
		// Only a ParentStateSnapshot is restored here. Any other saved state object goes to the
		// base implementation.
		ParentStateSnapshot objWParentIDHelper =
			pStoredParentIDState as ParentStateSnapshot;
		if(objWParentIDHelper != null)
		{objWParentIDHelper.RestoreState(this);}
		else
		{base.RestoreParentState (pStoredParentIDState);}
	}
	#endregion

	#region Public Static Methods

	public static MotivationWish LoadById(ProjectDataSet database, Guid wishId)
	{
		return database.Wishes.FindById(wishId);
	}

	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria rsc)
	{
		return database.Wishes.SelectBase(rsc);
	}
	#endregion

	#region Property Accessor overrides

	public override System.Reflection.PropertyInfo GetProperty(string id)
	{
		return Database.Wishes.GetPropertyInfo(id);
	}

	public override PropertyInfo[] GetProperties(params string[] ids)
	{
		return Database.Wishes.GetPropertyInfos(ids);
	}
	#endregion

	#region Static Wish ID's

	/// <summary>
	/// Returns null instead of DBNull when the column is empty, so callers can test for null. The
	/// versioned overload does the same for a given row version.
	/// </summary>
	public static object ReadNullableValue (System.Data.DataRow row)
	{
		object id = row[StringDecoder.Decode("ᓀᓒᓜᓑᒲᓍ")];
		if(id is System.DBNull)
		{return null;}
		return id;
	}

	public static object ReadNullableVersionedValue(System.Data.DataRow row, System.Data.DataRowVersion version)
	{
		object id = row[StringDecoder.Decode("ᓀᓒᓜᓑᒲᓍ"),version];
		if(id is System.DBNull)
		{return null;}
		return id;
	}
	#endregion

	#region Record overrides

	public override bool HasPotentialParentInCollection()
	{
		return DataRecord.IsValidId(ParentWishId);
	}

	/// <summary>
	/// Returns three id column names in a fixed order.
	/// </summary>
	protected override ArrayList GetIDFieldNames()
	{
		string[] names = new string[3];
		names[0] = StringDecoder.Decode("ᓀᓒᓜᓑᒲᓍ");
		names[1] = StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ");
		names[2] = StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ");
		return new ArrayList(names);
	}

	/// <summary>
	/// Selects the wishes whose parent column equals this record's id and copies each one through
	/// CopyRelatedRecord with the shared hashtable. Each copy that comes back is re-parented to the
	/// new copy, not to the original.
	/// </summary>
	private void WishCopyDeepHelper(MotivationWish copy, Hashtable pCopiedObjects)
	{
		ProjectDataSet database = Database;
		if(database != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"), RecordFilterOperator.Equal, RecordId);
			MotivationWish childCopy;
			foreach(MotivationWish child in database.Wishes.SelectBase(criteria))
			{
				childCopy = (MotivationWish)base.CopyRelatedRecord(child, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"), pCopiedObjects);
				if(childCopy != null)
				{childCopy.ParentWish = copy;}
			}
		}
	}

	/// <summary>
	/// Searches child wishes only while the search context says to continue and the wishes table is
	/// not a top searchable table.
	/// </summary>
	protected override void DeepSearchHelper(SearchContext searchContext, string searchText, object sourceObject, object userData)
	{
		ProjectDataSet database = Database;
		if(database != null && searchContext.ContinueSearch && database.IsNotTopSearchableTable(database.Wishes))
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"), RecordFilterOperator.Equal, RecordId);
			database.Wishes.Search(criteria, searchContext, searchText, this, sourceObject, userData);
		}
	}

	public override void SetExpansionState(bool expanded)
	{
		IsExpanded = expanded;
	}

	public override bool GetExpansionState()
	{
		return IsExpanded;
	}

	/// <summary>
	/// Compares first so that the ResultAreaId setter, with its cascade to children and possible
	/// parent detach, runs only when the area actually differs. PropagateRelatedProperties below
	/// assigns the area unconditionally.
	/// </summary>
	public override void PropagateValues(DataRecord record)
	{
		Wish wish = record as Wish;
		if(wish == null)
		{return;}
		if(!ResultAreaId.Equals(wish.ResultAreaId))
		{ResultAreaId = wish.ResultAreaId;}
	}

	public override void PropagateRelatedProperties(DataRecord record)
	{
		Wish wish = record as Wish;
		if(wish != null)
		{ResultAreaId = wish.ResultAreaId;}
	}

	public override int GetPriority()
	{
		return Priority;
	}

	/// <summary>
	/// Filters on WishId. A record without a table falls back to the base child list.
	/// </summary>
	public override ArrayList GetChildRecords()
	{
		if(this.DatabaseTable != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"), RecordFilterOperator.Equal, WishId);
			return this.DatabaseTable.SelectBase(criteria);
		}
		return base.GetChildRecords();
	}

	/// <summary>
	/// The project database is found through an extended property of the underlying DataSet.
	/// Without a DataSet or that property, no table is set.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		System.Data.DataSet dataSet = DataSet;
		if(dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if(database != null)
			{SetDatabaseTable(database.Wishes);}
		}
	}

	/// <summary>
	/// After the base handles the change, the wish inherits the new parent's result area.
	/// </summary>
	protected override void ParentChanged()
	{
		base.ParentChanged();
		Wish parentWish = (Wish)ParentRecord;
		if(parentWish != null)
		{PropagateValues(parentWish);}
	}

	/// <summary>
	/// Related records always share both the result area and the parent. The select criteria below
	/// drop the parent filter for local prioritization and match on area alone.
	/// </summary>
	protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), RecordFilterOperator.Equal, ResultAreaId);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"), RecordFilterOperator.Equal, ParentWishId);
		return criteria;
	}

	protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool isLocalPrioritization)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), RecordFilterOperator.Equal, ResultAreaId);
		if(!isLocalPrioritization)
		{
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"), RecordFilterOperator.Equal, ParentWishId);
		}
		return criteria;
	}
	#endregion

	#region Parent accessors

	/// <summary>
	/// The setter casts to Guid, so any other value type fails with an InvalidCastException.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId
	{
		get {return WishId;}
		set {WishId = (Guid)value;}
	}

	/// <summary>
	/// Returns null unless the parent id is valid. Otherwise it asks the collection first and
	/// queries the database by ParentId only if the collection found nothing.
	/// </summary>
	public virtual MotivationWish ParentWish
	{
		get
		{
			DataRecord parent = null;
			if(HasPotentialParentInCollection())
			{
				if(Collection != null)
				{parent = Collection.GetParentRecord(this);}
				ProjectDataSet database = Database;
				if(parent == null && database != null)
				{parent = database.Wishes.FindById(ParentId);}
			}
			return (MotivationWish)parent;
		}
		set {SetParent(value);}
	}

	public override DataRecord ParentRecord
	{
		get {return ParentWish;}
	}

	public override object ParentId
	{
		get {return ParentWishId;}
	}
	#endregion

	#region Direct Wish Functions
	/// <summary>
	/// Columns are addressed by position, 0 through 9. Invalid ids are stored as DBNull rather than
	/// as the value.
	/// </summary>
	[FieldName("WishId")]
	[Column("WishId")]
	public virtual System.Guid WishId
	{
		get
		{
			return ToGuid(this[0]);
		}
		set 
		{
			if (DataRecord.IsValidId(value))
			{
				this[0] = value;
			}
			else
			{this[0] = DBNull.Value;}
		}
	}

	[Column("UserId")]
	[FieldName("UserId")]
	public virtual System.Guid UserId
	{
		get
		{
			return ToGuid(this[1]);
		}
		set
		{
			// Only Guid.Empty is stored as DBNull here. Other ids are not checked with IsValidId.
			if(value.Equals(Guid.Empty))
			{
				this[1] = DBNull.Value;
			}
			else
			{
				this[1] = value;
			}
		}
	}

	[Column("ResultAreaId")]
	[FieldName("ResultAreaId")]
	public virtual System.Guid ResultAreaId
	{
		get
		{
			return ToGuid(this[2]);
		}
		// The area is stored, pushed down through each child's own setter (so it reaches the whole
		// subtree), and then the parent is cleared if its area differs. Example: setting area B on
		// W, whose parent has area A, gives W and all its descendants B and leaves W without a
		// parent. Each child sees W, now in B, as its parent and keeps it.
		set
		{
			if(DataRecord.IsValidId(value))
			{
				this[2] = value;
			}
			else
			{
				this[2] = DBNull.Value;
			}
			ArrayList childWishes = GetChildRecords();
			if(childWishes != null)
			{
				foreach(Wish wish in childWishes)
				{
					wish.ResultAreaId = value;
				}
			}
			Wish parentWish = (Wish) ParentRecord;
			if(parentWish!=null)
			{
				if(!value.Equals(parentWish.ResultAreaId))
				{SetParent(null);}
			}
		}
	}

	[FieldName("Title")]
	[Column("Title")]
	[SearchableField("Title", SearchableFieldType.Text)]
	public virtual string Title
	{
		get 
		{return ValueOrDefault(this[3],string.Empty);}
		set 
		{this[3] = value;}
	}

	[Column("Description")]
	[FieldName("Description")]
	[SearchableField("Description", SearchableFieldType.Text)]
	public virtual string Description
	{
		get 
		{return ValueOrDefault(this[4],string.Empty);}
		set 
		{this[4] = value;}
	}

	[FieldName("Priority")]
	[Column("Priority")]
	public virtual int Priority
	{
		// An empty column reads as 100000 and larger values are capped. For example, 250000 reads
		// as 100000 and 42 reads as 42.
		get 
		{
			object value = this[5];
			if(value is System.DBNull)
			{return 100000;}
			return Math.Min((int)value, 100000);
		}
		set 
		{this[5] = value;}
	}

	[Label("PriorityText")]
	[FieldName("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			return PriorityToText(Priority);
		}
		set
		{
			Priority = PriorityFromText(value);
		}
	}
	
	[FieldName("Purpose")]
	[Column("Purpose")]
	[SearchableField("Purpose", SearchableFieldType.Text)]
	public virtual string Purpose
	{
		get 
		{return ValueOrDefault(this[6],string.Empty);}
		set
		{this[6] = value;}
	}

	[FieldName("Type")]
	public virtual MotivationType Type
	{
		// Stored as an int in column 7, defaulting to WantAndDontHave. TypeAsint exposes the same
		// value under the Type column.
		get 
		{return (MotivationType) ValueOrDefault(this[7],(int)MotivationType.WantAndDontHave);}
		set 
		{this[7] = (int) value;}
	}

	[Column("Type")]
	public virtual int TypeAsint
	{
		get {return (int) Type;}
		set	{Type = (MotivationType) value;}
	}

	public static string GetShortMotivationLabel(MotivationType type)
	{return EnumDescription.GetName(type);}

	public static MotivationType TypeToValue(string text)
	{return (MotivationType) EnumDescription.GetValue(typeof(MotivationType),text);}

	/// <summary>
	/// GetShortMotivationLabel is static, so this always calls Wish's version, even on a
	/// MotivationWish. MotivationTypeText is what uses the hiding version.
	/// </summary>
	[Label("TypeText")]
	[FieldName("TypeText")]
	public virtual string TypeText
	{
		get	{return GetShortMotivationLabel(Type);}
		set	{Type = TypeToValue(value);}
	}

	[FieldName("ParentWishId")]
	[Column("ParentWishId")]
	public virtual System.Guid ParentWishId
	{
		get
		{
			return ToGuid(this[8]);
		}
		set 
		{
			if(DataRecord.IsValidId(value))
			{
				this[8] = value;
			}
			else
			{
				this[8] = DBNull.Value;
			}
		}
	}

	[FieldName("IsExpanded")]
	[Column("IsExpanded")]
	public virtual bool IsExpanded
	{
		get 
		{ 
			return ValueOrDefault(this[9],false);
		}
		set 
		{
			this[9] = value;}
	}
	#endregion

	#region Direct Wish Object Functions

	/// <summary>
	/// Returns the cached area while the id is unchanged. Otherwise it clears the cache and looks
	/// the area up again; with no database it returns null. A lookup that finds nothing leaves the
	/// cache null, so the next call queries again.
	/// </summary>
	protected ResultArea GetResultArea()
	{
		object toMatchKey = ResultAreaId;
		if(lastProactiveResultArea != null)
		{
			if(toMatchKey != null && toMatchKey.Equals(lastResultAreaId))
			{return lastProactiveResultArea;}
			lastProactiveResultArea = null;
			lastResultAreaId = toMatchKey;
		}
		ProjectDataSet db = Database;
		if(db != null)
		{
			lastProactiveResultArea = db.ResultAreas.FindById(toMatchKey);
			lastResultAreaId = toMatchKey;
		}
		return lastProactiveResultArea;
	}

	public virtual ResultArea ResultArea
	{
		get {return GetResultArea();}
	}

	/// <summary>
	/// Uses the same caching scheme as GetResultArea, keyed on ParentWishId.
	/// </summary>
	protected MotivationWish GetMasterParentWish()
	{
		object toMatchKey = ParentWishId;
		if(lastProactiveMasterParentWish != null)
		{
			if(toMatchKey != null && toMatchKey.Equals(lastMasterParentWishId))
			{return lastProactiveMasterParentWish;}
			lastProactiveMasterParentWish = null;
			lastMasterParentWishId = toMatchKey;
		}
		ProjectDataSet db = Database;
		if(db != null)
		{
			lastProactiveMasterParentWish =
				db.Wishes.FindById(toMatchKey);
			lastMasterParentWishId = toMatchKey;
		}
		return lastProactiveMasterParentWish;
	}

	public virtual MotivationWish MasterParentWish
	{
		get{return GetMasterParentWish();}
	}

	public virtual ChildWishCollection ChildWishes
	{
		get {if(proactiveChildWishesCollection == null){proactiveChildWishesCollection = CreateChildWishesCollection();} return proactiveChildWishesCollection;}
	}

	protected virtual ChildWishCollection CreateChildWishesCollection(){return new ChildWishCollection(this);}

	#region Name <-> Level Expansion Combination Property

	/// <summary>
	/// The getter builds a new item on every read. Setting null clears the title and marks the wish
	/// expanded.
	/// </summary>
	[Column("Title")]
	public virtual NameLevelExpansionItem NameLevelExpansionCombo
	{
		get
		{
			return new NameLevelExpansionItem(this);
		}
		set
		{
			if(value != null)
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

	#endregion

	#region Protected Record Methods

	#region Key helpers
	/// <summary>
	/// Returns the same constant as StaticRecordType, so instance and static callers agree.
	/// </summary>
	public override int RecordType { get { return 29;}}

	public static int StaticRecordType { get { return 29;}}

	public virtual MotivationRecordSource Collection
	{
		get {return (MotivationRecordSource) ParentCollection;}
		set {ParentCollection = value;}
	}

	public virtual ProjectDataSet Database
	{
		get {return (ProjectDataSet) DatabaseBase;}
	}
	#endregion

	#region Prioritization

	/// <summary>
	/// Each read creates a new prioritizer, which holds no per-record state.
	/// </summary>
	public override ITaskPriorityRules RecordPrioritizer
	{
		get
		{
			return new WishPrioritizer();
		}
	}
	#endregion

	#region Display methods
	public override string RecordTypeDisplayName {get {return StringDecoder.Decode("ᓀᓒᓜᓑ");}}
	public override string RecordDisplayName { get { return NameLevelExpansionCombo.Name;	}}
	#endregion

	#endregion

	#region Helper Classes

	/// <summary>
	/// Stores the parent wish id and result area of a wish so that
	/// they can be restored after the record has been saved.
	/// </summary>
	public partial class ParentStateSnapshot : RecordParentState
	{
		/// <summary>
		/// Captures the parent id (through the base) and the result area when the snapshot is
		/// built. RestoreState sets the parent id before the area, so the area setter checks
		/// against the restored parent.
		/// </summary>
		private System.Guid resultAreaId;
		public ParentStateSnapshot(object sourceId, Wish destination)
			: base(sourceId)
		{ SaveState(destination); }

		public virtual void SaveState(Wish wish)
		{
			SetParentId(wish.ParentWishId);
			resultAreaId = wish.ResultAreaId;
		}

		public virtual void RestoreState(Wish dest)
		{
			dest.ParentWishId = (Guid) ParentId;
			dest.ResultAreaId = resultAreaId;
		}
	}

	/// <summary>
	/// Describes the expansion state and name of a wish.
	/// </summary>
	public class NameLevelExpansionItem : DataRecord.GridRecord
	{
		public NameLevelExpansionItem(Wish wish) : base(wish.IsExpanded, wish.Title, wish)
		{ }
	}

	protected class WishPrioritizer: RecordPriorityManager
	{
		public WishPrioritizer()
		{
		}

		/// <summary>
		/// Two wishes are related only if both are wishes with the same result area and the same
		/// parent id. Two wishes without a parent share the same empty id and count as related.
		/// </summary>
		public override  bool AreRelated(DataRecord objX, DataRecord objY)
		{
			Wish X = objX as Wish;
			Wish Y = objY as Wish;
			if(X == null || Y == null)
			{return false;}
			Guid rArea = X.ResultAreaId;
			if(!rArea.Equals(Y.ResultAreaId))
			{return false;}
			if(!X.ParentWishId.Equals(Y.ParentWishId))
			{return false;}
			return true;
		}

		protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord rec)
		{
			return ((Wish) rec).GetPrioritizationRelatedRecordCriteria();
		}

		public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord rec,bool isLocalPrioritization)
		{
			return ((Wish) rec).GetPrioritizationSelectCriteria(isLocalPrioritization);
		}
	}

	#region Child Wishes Associated type member functions.
	public partial class ChildWishCollection : RecordCollection
	{
		private ProjectDataSet database;
		private Wish parentWish;
		public ChildWishCollection(Wish wish)
		{
			database = wish.Database;
			parentWish = wish;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᓀᓒᓜᓑᒲᓍ"),RecordFilterOperator.Equal,parentWish.RecordId);
			return criteria;
		}

		public override IRecordTable GetTable()
		{return database.Wishes;}

		/// <summary>
		/// Points the record at the owning wish and invalidates the cache so the collection reloads
		/// its members.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			MotivationWish wish = (MotivationWish) record;
			wish.ParentWishId = parentWish.WishId;
			InvalidateCache();
		}
	}
	#endregion

	#endregion
}

public class MotivationWish : Wish
{
	#region Public Constructors
	public MotivationWish(ProjectDataSet database) : base(database)
	{InitializeObject();}

	public MotivationWish (MotivationWish proto):base(proto){InitializeObject();}

	public MotivationWish(System.Data.DataRowView dataRow, DataViewRecordList table) : base(dataRow,table){InitializeObject();}

	public MotivationWish(System.Data.DataRow row):base(row){}
	#endregion

	#region Initialization
	void InitializeObject(){}
	#endregion

	#region Static methods
	/// <summary>
	/// Hides the Wish version. Calls resolve to this one only through the MotivationWish type.
	/// Unknown types yield an empty string.
	/// </summary>
	public static new string GetShortMotivationLabel(MotivationType type)
	{
		switch(type)
		{
			case MotivationType.WantAndDontHave:
				return StringDecoder.Decode("ᓀᒘᒭᒱ");
			case MotivationType.DontWantAndDontHave:
				return StringDecoder.Decode("ᒭᓀᒘᒭᒱ");
			case MotivationType.DontWantAndHave:
				return StringDecoder.Decode("ᒭᓀᒘᒱ");
			case MotivationType.WantAndHave:
				return StringDecoder.Decode("ᓀᒘᒱ");
			default:
				return string.Empty;
		}
	}

	public static string GetLongMotivationLabel(MotivationType type)
	{
		switch(type)
		{
			case MotivationType.WantAndDontHave:
				return StringDecoder.Decode("ᓀᓊᓗᓝᒉᓊᓗᓍᒉᒭᓘᓗᒐᓝᒉᒱᓊᓟᓎ");
			case MotivationType.DontWantAndDontHave:
				return StringDecoder.Decode("ᓀᓊᓗᓝᒉᓝᓘᒉᒪᓟᓘᓒᓍ");
			case MotivationType.DontWantAndHave:
				return StringDecoder.Decode("ᒭᓘᓗᒐᓝᒉᓀᓊᓗᓝᒉᓊᓗᓍᒉᒱᓊᓟᓎ");
			case MotivationType.WantAndHave:
				return StringDecoder.Decode("ᓀᓊᓗᓝᒉᓊᓗᓍᒉᒱᓊᓟᓎ");
			default:
				return string.Empty;
		}
	}

	#endregion
	public override void PerformSearch(SearchContext pSearchResult,ArrayList pMatchedTableCols,	string pMatchedValue, string pMatchedValueSourceName, string pTouchedValue, object pMatchingObject, object pResultReferenceObject, object pUserData)
	{
			// Preconditions.
		if(pTouchedValue == null){pTouchedValue = string.Empty;}
		// Builds the touched value from the incoming value (empty when null) and the Title, using
		// a format string, before delegating.
		pTouchedValue = string.Format (StringDecoder.Decode("ᓤᒙᓦᒘᓤᒚᓦ"), pTouchedValue, Title);
		base.PerformSearch (pSearchResult, pMatchedTableCols, pMatchedValue, pMatchedValueSourceName, pTouchedValue, pMatchingObject, pResultReferenceObject, pUserData);
	}

	#region Accessor property overrides

	[FieldName("MotivationTypeText")]
	[Label("MotivationTypeText")]
	public virtual string MotivationTypeText
	{
		get	{return GetShortMotivationLabel(Type);}
		set
		{
			// Null or empty text gives WantAndDontHave. Otherwise one exact match is checked, then
			// two prefixes in order, and anything else falls back to WantAndDontHave. The
			// comparison runs on the lower-cased text, and the longer prefix is tested before the
			// one-character prefix.
			string key = value != null ? value.ToLower() : string.Empty;
			if(value == null || value.Length == 0)
			{
				Type = MotivationType.WantAndDontHave;
			}
			else if(key == StringDecoder.Decode("ᓠᒘᓑ"))
			{
				Type = MotivationType.WantAndHave;
			}
			else if(key.StartsWith(StringDecoder.Decode("ᓠᒘᓊ")))
			{
				Type = MotivationType.DontWantAndDontHave;
			}
			else if(key.StartsWith(StringDecoder.Decode("ᓍ")))
			{
				Type = MotivationType.DontWantAndHave;
			}
			else
			{
				Type = MotivationType.WantAndDontHave;
			}
		}
	}

	[Label("ResultAreaName")]
	public virtual string ResultAreaName
	{
		get
		{
			// Falls back to a fixed text when no result area is found.
			ResultArea ra = ResultArea;
			if(ra != null){return ra.Name;}
			return StringDecoder.Decode("ᒷᓘᓗᓎ");
		}
	}

	#endregion Accessor properties
}
