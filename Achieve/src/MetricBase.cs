using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Dalriza.Achieve.DGP;
using Dalriza.Common.Recurrence;
using Dalriza.Record;

/*
 * Class MetricBase
 *  extends ScheduleRecordBase
 */
public partial class MetricBase : ScheduleRecordBase
{
	private MetricTrackingEntries TrackingEntriesInternal;
	#region Constructors
	// Constructor
	public MetricBase(ProjectDataSet database)
	{
		// The row must be initialized before MetricId is read below, because the getter reads
		// column 0 of that row.
		database.Metrics.InitializeRecord(this);

		// Assign a metric id, if we haven't already been assigned one
		if (MetricId.Equals(Guid.Empty))
		{
			this.MetricId = Guid.NewGuid();
		}
	}
	
	// Constructor
	public MetricBase(MetricBase cc)
	{
		// get a reference to the database
		ProjectDataSet db = cc.Database;
		
		// Make sure that we actually can raise the exception if we aren't assigned to a database
		if (db != null)
		{
			// Get the initial data
			db.Metrics.CopyRecord(cc, this);
			
			// Assign a metric id, if we haven't already been assigned one
			if (MetricId.Equals(Guid.Empty))
			{
				this.MetricId = Guid.NewGuid();
			}
		}
		else
		{
			// Otherwise we have a big problem
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	// Constructor
	public MetricBase(DataRowView v, DataViewRecordList dbt)
		: base(v,dbt)
	{
		// Assign a metric id, if we haven't already been assigned one
		if (MetricId.Equals(Guid.Empty))
		{
			this.MetricId = Guid.NewGuid();
		}
	}

	// Constructor
	public MetricBase(DataRow dr)
	: base(dr)
	{
		// Assign a metric id, if we haven't already been assigned one
		if (MetricId.Equals(Guid.Empty))
		{
			this.MetricId = Guid.NewGuid();
		}
	}
	#endregion

	#region Copy Methods
	
	public override DataRecord CopyShallow()
	{
		return new MetricRecord((MetricRecord)(object)this);
	}
	public override DataRecord CopyDeep(Hashtable _copyHash)
	{
		// Make sure we have a valid copy hash
		if (_copyHash == null)
		{
			// One hash is shared by the whole copy, so every child copy made below receives the
			// same table.
			_copyHash = new Hashtable();
		}
	
		// get the shallow copy
		DataRecord outVal  = this.CopyShallow();
	
		// Perform the deep copy of the child records
		CopyDeepMetric((MetricRecord)outVal, _copyHash);
	
		// Outta here
		return outVal;
	} // CopyDeep
	#endregion

	#region Search
	// General record search
	public override void PerformSearch(SearchContext parameters, ArrayList attributes, string defaultSearchableFieldName, string defaultDisplayName, String hyperLink, object inContext, object relatedRecord, object dataObject)
	{
		// Each null argument falls back to this record, so the base search always receives a field
		// name, a context and a related record.
		if (defaultSearchableFieldName == null)
		{
			// get the default searchable field name...
			defaultSearchableFieldName = this.RecordDisplayName;
		}

		// The caller's display name is always replaced by this record type's name, whatever was
		// passed in.
		defaultDisplayName = this.RecordTypeDisplayName;

		if (relatedRecord == null)
		{
			// get the record locator...
			relatedRecord = this;
		}

		if (inContext == null)
		{
			// use this record as the context
			inContext = this;
		}

		base.PerformSearch(parameters, attributes, defaultSearchableFieldName,
		                   defaultDisplayName, hyperLink, inContext, relatedRecord, dataObject);
	} // PerformSearch
	#endregion

	#region Misc Methods
	public static MetricRecord LoadById(ProjectDataSet db, Guid id)
	{
		// Perform a select and return the value, if we found it...
		return db.Metrics.FindById(id);
	} // LoadById

	public static ArrayList LoadByCriteria(ProjectDataSet db, RecordSelectCriteria sc)
	{
		// Perform the select and return the value, if we found it...
		ArrayList results = db.Metrics.SelectBase(sc);

		// Outta here
		return results;
	} // LoadByCriteria
	#endregion

	#region Abstract Overrides

	#region Property Access
	public override PropertyInfo GetProperty(String name)
	{
		ProjectDataSet db = Database;
		// Property lookup is delegated to the metrics table, which must act as a PropertyResolver.
		return db.Metrics.GetPropertyInfo(name);
	} // GetProperty
	
	public override PropertyInfo[] GetProperties(params String[] name)
	{
		return Database.Metrics.GetPropertyInfos(name);
	} // GetProperties
	#endregion

	public static Object ReadNullableValue(DataRow drow)
	{
		Object outVal = drow[StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ")];
		// DBNull becomes null, so callers test with a null check instead of comparing against
		// DBNull.
		if (outVal is System.DBNull)
		{
			outVal = null; 
		}
		
		// Outta here
		return outVal;
	} // ReadNullableValue
	
	public static Object ReadNullableVersionedValue(DataRow drow, DataRowVersion drowVersion)
	{
		// Same as ReadNullableValue, but reads the requested row version, for example the original
		// value before an edit.
		Object outVal = drow[StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ"), drowVersion];
		if (outVal is System.DBNull)
		{
			outVal = null; 
		}
		
		// Outta here
		return outVal;
	} // ReadNullableVersionedValue

	protected override ArrayList GetIDFieldNames()
	{
		// The record is identified by this single column.
		string[] tmp = {StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ")};
		return new ArrayList(tmp);
	}

	public override void PerformMergeConsistencyCheck()
	{
		base.PerformMergeConsistencyCheck();
	}
	
	#region Deep Copy
	/// <summary>
	/// Copies each tracking entry whose metric id equals this record's id and attaches the copy to
	/// the new metric. Nothing is copied when the record has no database.
	/// </summary>
	private void CopyDeepMetric(MetricRecord cm, Hashtable _copyHash)
	{
		// get a reference to the database
		ProjectDataSet db = this.Database;

		if (db != null)
		{
			// Now, Copy from a a collection of child tracking entry records...
			
			RecordSelectCriteria sc = new RecordSelectCriteria(true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
			
			foreach (MetricTrackingEntryRecord tmpRecord in db.MetricTrackingEntries.SelectBase(sc))
			{
				// The shared copy hash is passed on, so nested copies of one entry go through the
				// same table.
				MetricTrackingEntryRecord newRecord = (MetricTrackingEntryRecord)CopyRelatedRecord(tmpRecord, StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ"), _copyHash);
				// A null result is skipped, so an entry that yields no copy is never attached to
				// the new metric.
				if (newRecord != null)
				{
					newRecord.MetricId = cm.MetricId;
				} 
			}
		}
		return;
	}
	#endregion

	protected override void DeepSearchHelper(SearchContext parameters, // our params...
						  String hyperLink, // Do we have a hyperLink to use? If so, what is it?
						  object inContext, // What document are we generating the link for?
						  object relatedRecord) // provide a reference to the top level record as a context parameter to the attribute
	{
		ProjectDataSet db = Database;
		// Searching goes deeper only when a database is present, the search has not been stopped,
		// and the metrics table is not the top searchable table. Otherwise the call does nothing.
		if (db != null && 
			parameters.ContinueSearch && 
			db.IsNotTopSearchableTable(db.Metrics))
		{
			// Record's Set Related Infrastructure Searching:
			RecordSelectCriteria sc = new RecordSelectCriteria(true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ"), RecordFilterOperator.Equal, this.RecordId);
			db.Metrics.Search(sc, parameters,
			                  hyperLink,
			                  this,
			                  inContext, 
			                  relatedRecord);
		} // if first level...
	} // DeepSearchHelper
	#endregion

	#region Bool Overrides

	public override int GetPriority()
	{
		return Priority;
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet ds = DataSet;
		if (ds != null)
		{
			// The owning database is kept in the DataSet's extended properties. When the DataSet
			// or that entry is missing, no table is set.
			ProjectDataSet db = (ProjectDataSet)ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (db != null)
			{
				SetDatabaseTable(db.Metrics);
			}
		}
	}

	protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{
		// The criteria are returned with no filters added. The method is virtual so that derived
		// records can narrow it.
		return new RecordSelectCriteria(true);
	}

	protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool prioritizationRules)
	{
		// The prioritizationRules flag is not used here. Overrides may use it.
		return new RecordSelectCriteria(true);
	}

	// Record Identifier
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			// RecordId is another view of MetricId, so the generic record code and the typed key
			// always agree.
			return this.MetricId;
		}
		set
		{
			// The value must be a boxed Guid. Any other type throws InvalidCastException, and null
			// throws NullReferenceException on unboxing.
			this.MetricId = (Guid)value;
		}
	}
	#endregion

	#region Properties
	#region Access
	// Host record identifier.
	//********** Primary Key **********//
	[FieldName("MetricId")]
	[Column("MetricId")]
	public virtual Guid MetricId
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[0]);
		}

		set
		{
			// An empty Guid is stored as DBNull rather than as a value, so the key column holds
			// either a real id or null.
			if (value.Equals(Guid.Empty) == false)
			{
				this[0] = value;
			}
			else
			{
				this[0] = DBNull.Value;
			}
		}
	}

	// User identifier.
	[FieldName("UserId")]
	[Column("UserId")]
	public virtual Guid UserId
	{
		get 
		{ 
			return ScheduleRecordBase.ToGuid(this[1]);
		}
		
		set
		{
			Guid empty = Guid.Empty;
			if (empty.Equals(value))
			{
				this[1] = DBNull.Value;
			}
			else
			{
				this[1] = value;
			}
		}
	}

	// Owner identifier.
	[FieldName("OwnerId")]
	[Column("OwnerId")]
	public virtual Guid OwnerId
	{
		get 
		{ 
			return ScheduleRecordBase.ToGuid(this[2]);
		}
		
		set
		{
			Guid empty = Guid.Empty;
			if (empty.Equals(value))
			{
				this[2] = DBNull.Value;
			}
			else
			{
				this[2] = value;
			}
		}
	}

	// Owner Type
	[FieldName("OwnerType")]
	public virtual MetricOwnerType OwnerType
	{
		get 
		{ 
			return (MetricOwnerType)ScheduleRecordBase.ValueOrDefault(this[3], (int)MetricOwnerType.None);
		}
		
		set
		{
			this[3] = (int)value;
		}
	}
	
	/// <summary>
	/// The persisted column is bound to the int form. The enum form and the text form are both
	/// views over the same column 3.
	/// </summary>
	[Column("OwnerType")]
	public virtual int OwnerTypeAsint
	{
		get
		{
			return (int)OwnerType;
		}
		set
		{
			OwnerType = (MetricOwnerType)value;
		}
	}
	public static string FormatOwnerType(MetricOwnerType mVal) 
	{ 
		// Conversion to and from the stored text goes through StepListForm for every enum on this
		// record, so each Text property round-trips through the same mapping.
		return EnumDescription.GetName(mVal);
	}
	public static MetricOwnerType ParseOwnerType(string dbVal)
	{
		return (MetricOwnerType)EnumDescription.GetValue(typeof(MetricOwnerType), dbVal);
	}
	[Label("OwnerTypeText")]
	[FieldName("OwnerTypeText")]
	public virtual string OwnerTypeText
	{
		get 
		{ 
			return FormatOwnerType(this.OwnerType);
		}

		set
		{
			this.OwnerType = ParseOwnerType(value);
		}
	}

	// Priority
	[Column("Priority")]
	[FieldName("Priority")]
	public virtual int Priority
	{
		get 
		{ 
			object val = this[4];
			if (val is DBNull) 
			{ 
				// A null priority falls back to the same value as the cap, so reading never fails
				// on a missing column.
				return 100000; 
			}
			
			// Values above 100000 are capped when read, and a null column reads as 100000, so
			// unset metrics sort with the largest value. For example, stored 250000 reads 100000
			// and stored 12 reads 12. The setter stores the value uncapped, so a value can read
			// back different from what was written.
			return Math.Min((int)val, 100000); 
		}
		
		set
		{
			this[4] = value;
		}
	}
	
	[FieldName("PriorityText")]
	[Label("PriorityText")]
	public virtual string PriorityText
	{
		get 
		{
			return ScheduleRecordBase.PriorityToText(this.Priority);
		}
		
		set
		{
			this.Priority = ScheduleRecordBase.PriorityFromText(value);
		}
	}

	// Metric Name
	[FieldName("Title")]
	[Column("Title")]
	[SearchableField("Title", SearchableFieldType.Text)]
	public virtual string Title
	{
		// A null text column reads as an empty string, so callers never see null from these
		// getters.
		get { return ScheduleRecordBase.ValueOrDefault(this[5], String.Empty); }
		set { this[5] = value; }
	}

	// Metric Description
	[FieldName("Description")]
	[SearchableField("Description", SearchableFieldType.Text)]
	[Column("Description")]
	public virtual string Description
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[6], String.Empty); }
		set { this[6] = value; }
	}

	// Reason
	[SearchableField("Reason", SearchableFieldType.Text)]
	[Column("Reason")]
	[FieldName("Reason")]
	public virtual string Reason
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[7], String.Empty); }
		set { this[7] = value; }
	}

	// Category
	[SearchableField("Category", SearchableFieldType.Text)]
	[FieldName("Category")]
	[Column("Category")]
	public virtual string Category
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[8], String.Empty); }
		set { this[8] = value; }
	}

	// Metric Question
	[Column("Question")]
	[FieldName("Question")]
	[SearchableField("Question", SearchableFieldType.Text)]
	public virtual string Question
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[9], String.Empty); }
		set { this[9] = value; }
	}

	// Metric Units
	[FieldName("Units")]
	[Column("Units")]
	[SearchableField("Units", SearchableFieldType.Text)]
	public virtual string Units
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[10], String.Empty); }
		set { this[10] = value; }
	}

	// Metric Type
	[FieldName("Type")]
	public virtual MetricType Type
	{
		get 
		{ 
			return (MetricType)ScheduleRecordBase.ValueOrDefault(this[11], (int)MetricType.Total);
		}
		
		set
		{
			this[11] = (int)value;
		}
	}
	
	[Column("Type")]
	public virtual int TypeAsint
	{
		get
		{
			return (int)Type;
		}
		set
		{
			Type = (MetricType)value;
		}
	}
	public static string FormatType(MetricType mVal) 
	{ 
		return EnumDescription.GetName(mVal);
	}
	public static MetricType ParseType(string dbVal)
	{
		return (MetricType)EnumDescription.GetValue(typeof(MetricType), dbVal);
	}
	[Label("TypeText")]
	[FieldName("TypeText")]
	public virtual string TypeText
	{
		get 
		{ 
			return FormatType(this.Type);
		}

		set
		{
			this.Type = ParseType(value);
		}
	}

	// Objective Target -- either count listed, or number tracking entries
	[Column("HasObjectiveTarget")]
	[FieldName("HasObjectiveTarget")]
	public virtual bool HasObjectiveTarget
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[12], false); }
		set { this[12] = value; }
	}

	// Objective Target -- either count listed, or number tracking entries
	[Column("ObjectiveTarget")]
	[FieldName("ObjectiveTarget")]
	public virtual double ObjectiveTarget
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[13], (double)0); }
		set { this[13] = value; }
	}

	// Contribution Target Type
	[FieldName("ContributionTargetType")]
	public virtual MetricContributionTargetType ContributionTargetType
	{
		get 
		{ 
			return (MetricContributionTargetType)ScheduleRecordBase.ValueOrDefault(this[14], (int)MetricContributionTargetType.None);
		}
		
		set
		{
			this[14] = (int)value;
		}
	}
	
	[Column("ContributionTargetType")]
	public virtual int ContributionTargetTypeAsint
	{
		get
		{
			return (int)ContributionTargetType;
		}
		set
		{
			ContributionTargetType = (MetricContributionTargetType)value;
		}
	}
	public static string FormatContributionTargetType(MetricContributionTargetType mVal) 
	{ 
		return EnumDescription.GetName(mVal);
	}
	public static MetricContributionTargetType ParseContributionTargetType(string dbVal)
	{
		return (MetricContributionTargetType)EnumDescription.GetValue(typeof(MetricContributionTargetType), dbVal);
	}
	[Label("ContributionTargetTypeText")]
	[FieldName("ContributionTargetTypeText")]
	public virtual string ContributionTargetTypeText
	{
		get 
		{ 
			return FormatContributionTargetType(this.ContributionTargetType);
		}

		set
		{
			this.ContributionTargetType = ParseContributionTargetType(value);
		}
	}

	// Contribution Target -- default for tracking entries
	[FieldName("DefaultContributionTarget")]
	[Column("DefaultContributionTarget")]
	public virtual double DefaultContributionTarget
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[15], (double)0); }
		set { this[15] = value; }
	}

	// Contribution Target -- Monday default for tracking entries
	[Column("DefaultCTMonday")]
	[FieldName("DefaultCTMonday")]
	public virtual double DefaultCTMonday
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[16], (double)0); }
		set { this[16] = value; }
	}

	// Contribution Target -- Tuesday default for tracking entries
	[FieldName("DefaultCTTuesday")]
	[Column("DefaultCTTuesday")]
	public virtual double DefaultCTTuesday
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[17], (double)0); }
		set { this[17] = value; }
	}

	// Contribution Target -- Wednesday default for tracking entries
	[FieldName("DefaultCTWednesday")]
	[Column("DefaultCTWednesday")]
	public virtual double DefaultCTWednesday
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[18], (double)0); }
		set { this[18] = value; }
	}

	// Contribution Target -- Thursday default for tracking entries
	[FieldName("DefaultCTThursday")]
	[Column("DefaultCTThursday")]
	public virtual double DefaultCTThursday
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[19], (double)0); }
		set { this[19] = value; }
	}

	// Contribution Target -- Friday default for tracking entries
	[FieldName("DefaultCTFriday")]
	[Column("DefaultCTFriday")]
	public virtual double DefaultCTFriday
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[20], (double)0); }
		set { this[20] = value; }
	}

	// Contribution Target -- Saturday default for tracking entries
	[FieldName("DefaultCTSaturday")]
	[Column("DefaultCTSaturday")]
	public virtual double DefaultCTSaturday
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[21], (double)0); }
		set { this[21] = value; }
	}

	// Contribution Target -- Sunday default for tracking entries
	[FieldName("DefaultCTSunday")]
	[Column("DefaultCTSunday")]
	public virtual double DefaultCTSunday
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[22], (double)0); }
		set { this[22] = value; }
	}

	// Automatic contribution target increase type
	[FieldName("AutoCTIncreaseType")]
	public virtual MetricContributionTargetAutoIncreaseType AutoCTIncreaseType
	{
		get 
		{ 
			return (MetricContributionTargetAutoIncreaseType)ScheduleRecordBase.ValueOrDefault(this[23], (int)MetricContributionTargetAutoIncreaseType.None);
		}
		
		set
		{
			this[23] = (int)value;
		}
	}
	
	[Column("AutoCTIncreaseType")]
	public virtual int AutoCTIncreaseTypeAsint
	{
		get
		{
			return (int)AutoCTIncreaseType;
		}
		set
		{
			AutoCTIncreaseType = (MetricContributionTargetAutoIncreaseType)value;
		}
	}
	public static string FormatAutoCTIncreaseType(MetricContributionTargetAutoIncreaseType mVal) 
	{ 
		return EnumDescription.GetName(mVal);
	}
	public static MetricContributionTargetAutoIncreaseType ParseAutoCTIncreaseType(string dbVal)
	{
		return (MetricContributionTargetAutoIncreaseType)EnumDescription.GetValue(typeof(MetricContributionTargetAutoIncreaseType), dbVal);
	}
	[Label("AutoCTIncreaseTypeText")]
	[FieldName("AutoCTIncreaseTypeText")]
	public virtual string AutoCTIncreaseTypeText
	{
		get 
		{ 
			return FormatAutoCTIncreaseType(this.AutoCTIncreaseType);
		}

		set
		{
			this.AutoCTIncreaseType = ParseAutoCTIncreaseType(value);
		}
	}

	// Automatic contribution target increase amount
	[FieldName("AutoCTIncreaseAmount")]
	[Column("AutoCTIncreaseAmount")]
	public virtual double AutoCTIncreaseAmount
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[24], (double)0); }
		set { this[24] = value; }
	}

	// Automatic contribution target increase base
	[FieldName("AutoCTIncreaseFrom")]
	public virtual AutoContributionTargetIncreaseFrom AutoCTIncreaseFrom
	{
		get 
		{ 
			return (AutoContributionTargetIncreaseFrom)ScheduleRecordBase.ValueOrDefault(this[25], (int)AutoContributionTargetIncreaseFrom.LastContributionTarget);
		}
		
		set
		{
			this[25] = (int)value;
		}
	}
	
	[Column("AutoCTIncreaseFrom")]
	public virtual int AutoCTIncreaseFromAsint
	{
		get
		{
			return (int)AutoCTIncreaseFrom;
		}
		set
		{
			AutoCTIncreaseFrom = (AutoContributionTargetIncreaseFrom)value;
		}
	}
	public static string FormatAutoCTIncreaseFrom(AutoContributionTargetIncreaseFrom mVal) 
	{ 
		return EnumDescription.GetName(mVal);
	}
	public static AutoContributionTargetIncreaseFrom ParseAutoCTIncreaseFrom(string dbVal)
	{
		return (AutoContributionTargetIncreaseFrom)EnumDescription.GetValue(typeof(AutoContributionTargetIncreaseFrom), dbVal);
	}
	[FieldName("AutoCTIncreaseFromText")]
	[Label("AutoCTIncreaseFromText")]
	public virtual string AutoCTIncreaseFromText
	{
		get 
		{ 
			return FormatAutoCTIncreaseFrom(this.AutoCTIncreaseFrom);
		}

		set
		{
			this.AutoCTIncreaseFrom = ParseAutoCTIncreaseFrom(value);
		}
	}

	// Contribution Target -- for use with tracking entries... maximum automatic increase limit
	[FieldName("AutoCTIncreaseMax")]
	[Column("AutoCTIncreaseMax")]
	public virtual double AutoCTIncreaseMax
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[26], (double)0); }
		set { this[26] = value; }
	}

	// Contribution Target -- for use with tracking entries... minimum automatic increase limit
	[FieldName("AutoCTIncreaseMin")]
	[Column("AutoCTIncreaseMin")]
	public virtual double AutoCTIncreaseMin
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[27], (double)0); }
		set { this[27] = value; }
	}

	// Active flag
	[FieldName("Active")]
	[Column("Active")]
	public virtual bool Active
	{
		// A null Active column reads as true, so a row with the column unset is treated as active.
		get { return ScheduleRecordBase.ValueOrDefault(this[28], true); }
		set { this[28] = value; }
	}

	// Flag for whether messages should been sent out related to the status of the metric.
	[FieldName("HasReminder")]
	[Column("HasReminder")]
	public virtual bool HasReminder
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[29], false); }
		set { this[29] = value; }
	}

	[FieldName("HasReminderTime")]
	public virtual bool HasReminderTime
	{
		// These flags tell a stored date apart from a null column, so check the flag before relying
		// on the date.
		get { return (this[30] is System.DBNull) == false; }
	}

	// The start of the regular occurrence in which the messages about the status of the metric are sent out.
	[FieldName("ReminderTime")]
	[Column("ReminderTime")]
	[SearchableField("ReminderTime", SearchableFieldType.Date)]
	public virtual DateTime ReminderTime
	{
		get { return ScheduleRecordBase.ToDateTime(this[30]); }
		set { this[30] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
	}

	// Date of last expired reminder sent?
	[FieldName("HasLastExpiredReminderDateTime")]
	public virtual bool HasLastExpiredReminderDateTime
	{
		get { return (this[31] is System.DBNull) == false; }
	}

	[SearchableField("LastExpiredReminderDateTime", SearchableFieldType.Date)]
	[FieldName("LastExpiredReminderDateTime")]
	[Column("LastExpiredReminderDateTime")]
	public virtual DateTime LastExpiredReminderDateTime
	{
		get { return ScheduleRecordBase.ToDateTime(this[31]); }
		set { this[31] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
	}

	// Flag for whether the messages should occur automatically.
	[Column("HasRecurrence")]
	[FieldName("HasRecurrence")]
	public virtual bool HasRecurrence
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[32], false); }
		set { this[32] = value; }
	}

	// Whether or not this has a recurrence start date
	[FieldName("HasRecurrenceStart")]
	public virtual bool HasRecurrenceStart
	{
		get { return (this[33] is System.DBNull) == false; }
	}

	// The start of the regular occurrence in which the messages about the status of the metric are sent out.
	[FieldName("RecurrenceStart")]
	[Column("RecurrenceStart")]
	[SearchableField("RecurrenceStart", SearchableFieldType.Date)]
	public virtual DateTime RecurrenceStart
	{
		get { return ScheduleRecordBase.ToDateTime(this[33]); }
		set { this[33] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
	}

	// This is the record that can be set, and the view will map this to which value, depending upon what was selected in RecurrencePatternText.
	[FieldName("RecurrencePattern")]
	public virtual RecurrencePattern RecurrencePattern
	{
		get 
		{ 
			// A null pattern reads as enum value 3, unlike the other enum columns here, which read
			// as 0.
			return (RecurrencePattern)ScheduleRecordBase.ValueOrDefault(this[34], (int)RecurrencePattern.Weekly);
		}
		
		set
		{
			this[34] = (int)value;
		}
	}
	
	[Column("RecurrencePattern")]
	public virtual int RecurrencePatternAsint
	{
		get
		{
			return (int)RecurrencePattern;
		}
		set
		{
			RecurrencePattern = (RecurrencePattern)value;
		}
	}
	public static string FormatRecurrencePattern(RecurrencePattern mVal) 
	{ 
		return EnumDescription.GetName(mVal);
	}
	public static RecurrencePattern ParseRecurrencePattern(string dbVal)
	{
		return (RecurrencePattern)EnumDescription.GetValue(typeof(RecurrencePattern), dbVal);
	}
	[FieldName("RecurrencePatternText")]
	[Label("RecurrencePatternText")]
	public virtual string RecurrencePatternText
	{
		get 
		{ 
			return FormatRecurrencePattern(this.RecurrencePattern);
		}

		set
		{
			this.RecurrencePattern = ParseRecurrencePattern(value);
		}
	}

	// Time between regular occurrence of messages about the status of the metric.
	[FieldName("RecurrencePeriod")]
	[Column("RecurrencePeriod")]
	public virtual int RecurrencePeriod
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[35], 0); }
		set { this[35] = value; }
	}

	[Column("RecurrenceData1")]
	[FieldName("RecurrenceData1")]
	public virtual int RecurrenceData1
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[36], 0); }
		set { this[36] = value; }
	}

	[FieldName("RecurrenceData2")]
	[Column("RecurrenceData2")]
	public virtual int RecurrenceData2
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[37], 0); }
		set { this[37] = value; }
	}

	// Recurrence Range Type
	[FieldName("RecurrenceRangeType")]
	public virtual RecurrenceRange RecurrenceRangeType
	{
		get 
		{ 
			return (RecurrenceRange)ScheduleRecordBase.ValueOrDefault(this[38], (int)RecurrenceRange.NoEnd);
		}
		
		set
		{
			this[38] = (int)value;
		}
	}
	
	[Column("RecurrenceRangeType")]
	public virtual int RecurrenceRangeTypeAsint
	{
		get
		{
			return (int)RecurrenceRangeType;
		}
		set
		{
			RecurrenceRangeType = (RecurrenceRange)value;
		}
	}
	public static string FormatRecurrenceRange(RecurrenceRange mVal) 
	{ 
		return EnumDescription.GetName(mVal);
	}
	public static RecurrenceRange ParseRecurrenceRange(string dbVal)
	{
		return (RecurrenceRange)EnumDescription.GetValue(typeof(RecurrenceRange), dbVal);
	}
	[FieldName("RecurrenceRangeTypeText")]
	[Label("RecurrenceRangeTypeText")]
	public virtual string RecurrenceRangeTypeText
	{
		get 
		{ 
			return FormatRecurrenceRange(this.RecurrenceRangeType);
		}

		set
		{
			this.RecurrenceRangeType = ParseRecurrenceRange(value);
		}
	}

	[Column("RecurrenceRangePeriod")]
	[FieldName("RecurrenceRangePeriod")]
	public virtual int RecurrenceRangePeriod
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[39], 0); }
		set { this[39] = value; }
	}

	// Whether or not this has a recurrence range end
	[FieldName("HasRecurrenceRangeEnd")]
	public virtual bool HasRecurrenceRangeEnd
	{
		get { return (this[40] is System.DBNull) == false; }
	}

	[FieldName("RecurrenceRangeEnd")]
	[Column("RecurrenceRangeEnd")]
	[SearchableField("RecurrenceRangeEnd", SearchableFieldType.Date)]
	public virtual DateTime RecurrenceRangeEnd
	{
		get { return ScheduleRecordBase.ToDateTime(this[40]); }
		set { this[40] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
	}

	// Whether or not this has an objective target date
	[FieldName("HasObjectiveTargetDate")]
	public virtual bool HasObjectiveTargetDate
	{
		get { return (this[41] is System.DBNull) == false; }
	}

	[SearchableField("ObjectiveTargetDate", SearchableFieldType.Date)]
	[FieldName("ObjectiveTargetDate")]
	[Column("ObjectiveTargetDate")]
	public virtual DateTime ObjectiveTargetDate
	{
		get { return ScheduleRecordBase.ToDateTime(this[41]); }
		set { this[41] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
	}

	// Calculate objective target based upon start point?
	[Column("ObjectiveAutoTarget")]
	[FieldName("ObjectiveAutoTarget")]
	public virtual bool ObjectiveAutoTarget
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[42], false); }
		set { this[42] = value; }
	}

	// Objective start point
	[Column("ObjectiveStartValue")]
	[FieldName("ObjectiveStartValue")]
	public virtual double ObjectiveStartValue
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[43], (double)0); }
		set { this[43] = value; }
	}

	// Whether or not this has an objective start date
	[FieldName("HasObjectiveStartDate")]
	public virtual bool HasObjectiveStartDate
	{
		get { return (this[44] is System.DBNull) == false; }
	}

	[SearchableField("ObjectiveStartDate", SearchableFieldType.Date)]
	[FieldName("ObjectiveStartDate")]
	[Column("ObjectiveStartDate")]
	public virtual DateTime ObjectiveStartDate
	{
		get { return ScheduleRecordBase.ToDateTime(this[44]); }
		set { this[44] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
	}

	[FieldName("GraphXScale")]
	[Column("GraphXScale")]
	public virtual double GraphXScale
	{
		// The scales default to 1 and the scrolls default to 0 when the column is null.
		get { return ScheduleRecordBase.ValueOrDefault(this[45], (double)1); }
		set { this[45] = value; }
	}

	[FieldName("GraphYScale")]
	[Column("GraphYScale")]
	public virtual double GraphYScale
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[46], (double)1); }
		set { this[46] = value; }
	}

	[Column("GraphXScroll")]
	[FieldName("GraphXScroll")]
	public virtual double GraphXScroll
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[47], (double)0); }
		set { this[47] = value; }
	}

	[Column("GraphYScroll")]
	[FieldName("GraphYScroll")]
	public virtual double GraphYScroll
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[48], (double)0); }
		set { this[48] = value; }
	}

	#endregion

	#region Dependent Attribute Collections
	public  virtual MetricTrackingEntries   TrackingEntries
	{
		get
		{
			// The collection is created on first access and reused afterwards, so every caller
			// shares one instance.
			if (TrackingEntriesInternal == null )
			{
				TrackingEntriesInternal = CreateTrackingEntriesCollection();
			}
			return TrackingEntriesInternal;
		}
	}
	
	protected  virtual MetricTrackingEntries CreateTrackingEntriesCollection()
	{
		// Virtual so that a derived record can supply its own collection type.
		return new MetricTrackingEntries(this);
	}
	#endregion

	#region Records
	public override int RecordType
	{
		get
		{
			// The record type and StaticRecordType both return 64.
			return 64;
		}
	}
	static public int StaticRecordType
	{
		get
		{
			return 64;
		}
	}
	#endregion

	#region Data Entity Collection Access
	public virtual MetricCollection Collection
	{
		get
		{
			// The cast assumes the parent collection is a MetricCollection. Any other type throws
			// InvalidCastException.
			return (MetricCollection)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}
	#endregion

	#region Data Table Access
	public virtual ProjectDataSet Database
	{
		get
		{
			// The cast assumes the base database is a ProjectDataSet. Any other type throws
			// InvalidCastException.
			return (ProjectDataSet)DatabaseBase;
		}
	}
	#endregion

	#region Display
	public override ITaskPriorityRules RecordPrioritizer
	{
		get
		{
			// A new prioritizer is built on every read, so no state carries over between uses.
			return new MetricPrioritizer();
		}
	}

	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌ");
		}
	}

	public override string RecordDisplayName
	{
		get
		{
			return string.Empty;
		}
	}
	#endregion
	#endregion

	#region Objective Management Methods and classes

	/// <summary>
	/// This class has no members.
	/// </summary>
	public class MetricPlaceholder
	{
	}

	/// <summary>
	/// Class MetricPrioritizer defines logic for prioritizing a metric.
	/// </summary>
	protected class MetricPrioritizer : RecordPriorityManager
	{
		/// <summary>
		/// Any two MetricBase instances count as related. A null argument or a record of another type
		/// never does.
		/// </summary>
		public override bool AreRelated(DataRecord lhs, DataRecord rhs)
		{ 
			// 1. Convert the records to a specific type of instance.
			MetricBase leftion= lhs as MetricBase;
			MetricBase rightion = rhs as MetricBase;
			
			// 2. If the conversions didn't work correctly, there is no relation.
			if (leftion == null || rightion == null)
			{
				return false;
			}
			
			// 3. Otherwise they are.
			return true;
		}

		/// <summary>
		/// Returns the criteria for finding records related to the specified metric.
		/// </summary>
		protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord data)
		{
			// Delegates to the metric so that a derived metric can narrow the related-record
			// criteria.
			return ((MetricBase)data).GetPrioritizationRelatedRecordCriteria();
		}
		
		/// <summary>
		/// Returns the select criteria used as filters for identifying
		/// records related to the specified metric.
		/// </summary>
		public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord inTarget, bool prioritizationRules)
		{
			return ((MetricBase)inTarget).GetPrioritizationSelectCriteria(prioritizationRules);
		}
	}
	#endregion
	
	#region Dependent Attribute Collections
	#region Metric Tracking Entries
	/*
	 * Class MetricTrackingEntries
	 *  extends ContactBeliefCollection
	 */
	public partial class MetricTrackingEntries : RecordCollection
	{
		private MetricBase astMetricInternal;
		private ProjectDataSet Database;
		/// <summary>
		/// The database is taken from the metric once, when the collection is created.
		/// </summary>
		public MetricTrackingEntries(MetricBase astMetric)
		{
			ProjectDataSet db = astMetric.Database;
			
			Database = db;
			astMetricInternal = astMetric;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			// Get the record select criteria for just the desired entity from the table...
			RecordSelectCriteria outVal = new RecordSelectCriteria(true);
			// The filter uses the owner's RecordId, which is its MetricId, so only entries of this
			// metric are selected.
			outVal.AddRecordIdFilter(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒲᓍ"), RecordFilterOperator.Equal, astMetricInternal.RecordId);
			return outVal;
		}
		
		public override IRecordTable GetTable()
		{
			return Database.MetricTrackingEntries;
		}

		protected override void AssociateRecord(DataRecord val)
		{
			MetricTrackingEntryRecord tmpVal = (MetricTrackingEntryRecord)val;
			// The entry is bound to its owner by id before the cache is cleared, so the next read
			// reloads and includes it.
			tmpVal.MetricId = astMetricInternal.MetricId;
			InvalidateCache();
		}
	}
	#endregion
	#endregion
}
