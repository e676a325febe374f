using System; 
using System.Data; 
using System.Data.OleDb; 
using System.Reflection; 
using System.Collections; 
using Exception = System.Exception; 
using Enum = System.Enum; 
using Dalriza.Record; 

/// <summary>
/// A record type that represents data stored in the Step table in its associated database.
/// </summary>
public class GoalStep : ScheduleRecordBase
{
	/// <summary>
	/// Each cached record is kept with the identifier it was loaded for, so a changed identifier
	/// forces a reload.
	/// </summary>
	private ProjectRecord cachedGoal;
	private object cachedGoalId;
	private StepRecord cachedParentStep;
	private object cachedParentStepId;
	private ProjectEntity cachedProject;
	private object cachedProjectId;
	/// <summary>
	/// Created on first use by ChildSteps and then reused for the life of this step.
	/// </summary>
	private GoalStepChildList childSteps;

	/// <summary>
	/// Initializes a new instance of this record type.
	/// </summary>
	/// <param name="database">The database containing the Step table that this record should treated as belonging to.</param>
	public GoalStep(ProjectDataSet database)
	{
		// The table fills this record's fields first, so any identifier it supplies is kept; a new
		// Guid is assigned only when none was set.
		database.Steps.InitializeRecord(this);
		if ( !DataRecord.IsValidId(StepId) )
		{
			StepId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Initializes a new instance of this record type as a copy of an existing record.
	/// </summary>
	/// <param name="record">The record to copy data from.</param>
	public GoalStep(GoalStep record)
	{
		// Database is only null if the record was created with the default constructor and
		// was never assigned one.
		ProjectDataSet database = record.Database;
		// Copying needs the source's table to initialise the new record, so a source without a
		// database cannot be copied.
		if ( database == null )
		{
			throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
		database.Steps.CopyRecord(record, this);
		if ( !DataRecord.IsValidId(StepId) )
		{
			StepId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Initializes a new instance of this record type from the specified DataRowView and record
	/// collection.
	/// </summary>
	/// <param name="dataRowView">The underlying DataRowView object for the new record being constructed.</param>
	/// <param name="collection">The collection that the new record is associated with.</param>
	public GoalStep(System.Data.DataRowView dataRowView, DataViewRecordList collection)
		: base(dataRowView, collection)
	{
		// Rows loaded without a StepId get a new Guid here, which writes into the row itself.
		if ( !DataRecord.IsValidId(StepId) )
		{
			StepId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Initializes a new instance of this record type from the specified database DataRow
	/// object and ignoring all relationships maintained by a DataSet.
	/// </summary>
	/// <param name="dataRow">The DataRow used to initialize the new record instance.</param>
	public GoalStep(System.Data.DataRow dataRow)
		: base(dataRow)
	{
		if ( !DataRecord.IsValidId(StepId) )
		{
			StepId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Creates a DataRow-free copy of a specified record.
	/// </summary>
	/// <returns>
	/// A DataRow-free copy of a specified record.
	/// </returns>
	public override DataRecord CopyShallow()
	{
		// The copy is built through the copy constructor, so it throws when this record has no
		// database.
		return new StepRecord((StepRecord)this);
	}

	/// <summary>
	/// Creates a DataRow-free copy of a specified record, together with appropriate 
	/// copies of all associated records.
	/// </summary>
	/// <returns>
	/// A completed copy of a specified record.
	/// </returns>
	public override DataRecord CopyDeep(System.Collections.Hashtable existingCopies)
	{
		// Callers may pass null to start a fresh copy map; the same map is handed to every child
		// copy so a step reached twice is copied once.
		if ( existingCopies == null )
		{
			existingCopies = new System.Collections.Hashtable();
		}

		// Start with a shallow copy.
		DataRecord newRecord = CopyShallow();

		// Perform a deep copy.
		PopulateDeep((StepRecord)newRecord, existingCopies);

		return newRecord;
	}

	/// <summary>
	/// Searches this record manually for a specified string.
	/// </summary>
	/// <remarks>
	/// A record can only participate in a deep search if one or more strings in one or more
	/// of its associated records contains the specified string.  As such, participation in
	/// the deep search depends on what types of join records this record type maintains, if
	/// any.
	/// <br/>
	/// All record types have some way of participating in a deep search, usually through an
	/// associated join record table, but may have other ways as well.
	/// </remarks>
	public override void PerformSearch(SearchContext searcher, System.Collections.ArrayList matches, string recordStringField, string recordTypeStringField, string parentStringField, object recordRowId, object parentRowId, object evaluation)
	{
		if ( recordStringField == null )
		{
			recordStringField = RecordDisplayName;
		}
		// The type name is always overwritten, while the record name and row identifiers are only
		// defaulted when the caller left them null.
		recordTypeStringField = RecordTypeDisplayName;
		if ( parentRowId == null )
		{
			parentRowId = this;
		}
		if ( recordRowId == null )
		{
			recordRowId = this;
		}
		base.PerformSearch(searcher, matches, recordStringField, recordTypeStringField, parentStringField, recordRowId, parentRowId, evaluation);
	}

	/// <summary>
	/// Returns the Step record with the specified StepId from a specified database.
	/// </summary>
	/// <param name="database">The database the record is to come from.</param>
	/// <param name="stepId">The StepId of the desired record.</param>
	/// <returns>The Step record with the specified StepId from the specified database.</returns>
	public static StepRecord LoadById(ProjectDataSet database, System.Guid stepId)
	{
		return database.Steps.FindById(stepId);
	}

	/// <summary>
	/// Returns a collection of Step records from a specified database that match
	/// a specified RecordSelectCriteria.
	/// </summary>
	/// <param name="database">The database the records are to come from.</param>
	/// <param name="criteria">The criteria the records must match.</param>
	/// <returns>A collection of Step records from the specified database that match a specified RecordSelectCriteria.</returns>
	public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria)
	{
		return database.Steps.SelectBase(criteria);
	}

	/// <summary>
	/// Returns the property of this record type with the specified name.
	/// </summary>
	public override System.Reflection.PropertyInfo GetProperty(string propertyName)
	{
		return Database.Steps.GetPropertyInfo(propertyName);
	}

	/// <summary>
	/// Returns the properties of this record type with the specified names.
	/// </summary>
	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return Database.Steps.GetPropertyInfos(propertyNames);
	}

	/// <summary>
	/// Returns a specific field value from a specified DataRow.  If the field is DBNull,
	/// null is returned instead.
	/// </summary>
	/// <returns>The specific field value from the DataRow.</returns>
	public static object ReadNullableValue(System.Data.DataRow dataRow)
	{
		object result = dataRow[StringDecoder.Decode("ᒼᓝᓎᓙᒲᓍ")];
		if ( result is System.DBNull )
		{
			return null;
		}
		else
		{
			return result;
		}
	}

	/// <summary>
	/// Returns a specific field value in a specified version from a specified DataRow.  If the
	/// field is DBNull, null is returned instead.
	/// </summary>
	/// <returns>The specific field value from the DataRow.</returns>
	public static object ReadNullableVersionedValue(System.Data.DataRow dataRow, System.Data.DataRowVersion version)
	{
		object result = dataRow[StringDecoder.Decode("ᒼᓝᓎᓙᒲᓍ"), version];
		if ( result is System.DBNull )
		{
			return null;
		}
		else
		{
			return result;
		}
	}

	/// <summary>
	/// Returns a value indicating whether or not a parent step is specified in the record's
	/// linked parent property.  Note that this does not guarantee that the parent exists.
	/// </summary>
	/// <returns>
	/// True, if a parent is specified in the record's linked parent property, otherwise
	/// false.
	/// </returns>
	public override bool HasPotentialParentInCollection()
	{
		// Only checks that a parent identifier is stored; the parent itself may be missing from
		// the collection and the database.
		return DataRecord.IsValidId(ParentStepId);
	}

	/// <summary>
	/// Returns an ArrayList of strings that should evaluate to unique key within the
	/// appropriate context.
	/// </summary>
	/// <returns>
	/// An ArrayList of strings that should evaluate to unique key within the appropriate context.
	/// </returns>
	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		// Steps are keyed by four fields: the step, its goal, its parent step and its project.
		string[] fieldNames = new string[4];
		fieldNames[0] = StringDecoder.Decode("ᒼᓝᓎᓙᒲᓍ");
		fieldNames[1] = StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ");
		fieldNames[2] = StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ");
		fieldNames[3] = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ");
		return new System.Collections.ArrayList(fieldNames);
	}

	/// <summary>
	/// Recursively copies the child steps of this record into a specified record.
	/// </summary>
	/// <param name="destinationRecord">The record to copy data to.</param>
	private void PopulateDeep(StepRecord destinationRecord, System.Collections.Hashtable existingCopies)
	{
		ProjectDataSet database = Database;
		// Without a database no children can be found, so the copy keeps no child steps.
		if ( database != null )
		{
			Dalriza.Record.RecordSelectCriteria selectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
			// Children are the steps whose ParentStepId equals this step's identifier.
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, RecordId);
			foreach ( StepRecord record in database.Steps.SelectBase(selectCriteria) )
			{
				StepRecord newRecord = (StepRecord)CopyRelatedRecord(record, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), existingCopies);
				// A null result means this child was not copied, so it is not attached to the
				// destination.
				if (newRecord != null)
				{
					// Each copied child is hung under the copy of this step, not under the
					// original.
					newRecord.ParentStepId = (System.Guid)destinationRecord.RecordId;
				}
			}
		}
	}

	/// <summary>
	/// Performs a recursive search on all records in the database which are associated with the current record.
	/// </summary>
	protected override  void DeepSearchHelper(SearchContext searcher, string parentStringField, object recordRowId, object parentRowId)
	{
		ProjectDataSet database = Database;
		// The search stops when the searcher asks to, and does not descend when the Step table is
		// the top searchable table.
		if ( database != null && searcher.ContinueSearch && database.IsNotTopSearchableTable(database.Steps))
		{
			Dalriza.Record.RecordSelectCriteria selectCriteria = new Dalriza.Record.RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, RecordId);
			database.Steps.Search(selectCriteria, searcher, parentStringField, this, recordRowId, parentRowId);
		}
	}

	/// <summary>
	/// Sets the state of the IsExpanded property to a specified value.
	/// </summary>
	public override  void SetExpansionState(bool value)
	{
		IsExpanded = value;
	}

	/// <summary>
	/// Returns the state of the IsExpanded property.
	/// </summary>
	public override  bool GetExpansionState()
	{
		return IsExpanded;
	}

	/// <summary>
	/// Takes over values from a specified record.  Steps take over none.
	/// </summary>
	/// <param name="source">The record to take values from.</param>
	public  override void PropagateValues(DataRecord source)
	{
		// Steps take over no plain values; the cast result is unused.
		GoalStep castSource = source as GoalStep;
	}

	/// <summary>
	/// Takes over the goal of a specified step.
	/// </summary>
	/// <param name="source">The record to take values from.</param>
	public  override void PropagateRelatedProperties(DataRecord source)
	{
		GoalStep castSource = source as GoalStep;
		// A source that is not a step leaves the goal unchanged.
		if (castSource != null)
		{
			GoalId = castSource.GoalId;
		}
	}

	public override int GetPriority()
	{
		// Goes through Priority, so an empty value counts as 100000 and larger values are capped
		// at it.
		return Priority;
	}
	public override bool GetPriorityCompleted()
	{
		return IsCompleted;
	}

	public override System.Collections.ArrayList GetChildRecords()
	{
		// Without a table the base class decides which records are children.
		if (DatabaseTable != null)
		{
			Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
			// Children are found by matching ParentStepId against this step's StepId.
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, StepId);
			
			return DatabaseTable.SelectBase(criteria);
		}
		else
		{
			return base.GetChildRecords();
		}
	}

	/// <summary>
	/// Initializes the underlying DatabaseTable object for this record to a DatabaseTable
	/// from the Database on the underlying DataSet object for this record.
	/// </summary>
	protected override  void InitializeDatabaseTable()
	{
		System.Data.DataSet dataSet = DataSet;
		// A record not yet attached to a DataSet, or whose DataSet carries no database entry,
		// keeps its current table.
		if ( dataSet != null )
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if ( database != null )
			{
				SetDatabaseTable(database.Steps);
			}
		}
	}

	/// <summary>
	/// Returns the criteria selecting the steps with the same goal and parent step as this one.
	/// </summary>
	protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, GoalId);
		// Top-level steps have an empty ParentStepId, so they are compared only with other
		// top-level steps of the same goal.
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, ParentStepId);
		return criteria;
	}

	/// <summary>
	/// Returns the criteria selecting the uncompleted steps of this step's goal, restricted to
	/// the same parent step unless toParent is set.
	/// </summary>
	protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(bool toParent)
	{
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, GoalId);
		// When toParent is set, the parent filter is left out and the whole goal is selected.
		if (!toParent)
		{
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, ParentStepId);
		}
		// Completed steps are left out, so they never take part in reordering.
		criteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, false);
		return criteria;
	}

	/// <summary>
	/// Gets or sets the underlying RecordId property of the current Record instance.  When the RecordId
	/// property is set, the StepId property is set.  When the
	/// RecordId property is got, the StepId property is returned.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return StepId;
		}
		set
		{
			StepId = (System.Guid)value;
		}
	}

	/// <summary>
	/// Gets or sets the parent step of this step, looked up in the collection first and in the
	/// database otherwise.
	/// </summary>
	public virtual StepRecord ParentGoalStep
	{
		get
		{
			DataRecord parent = null;
			if (HasPotentialParentInCollection())
			{
				// The collection is asked first, which avoids a database query when the parent is
				// already loaded.
				if (Collection != null)
				{
					parent = Collection.GetParentRecord(this);
				}
				ProjectDataSet database = Database;
				// Falls back to the database only when the collection gave nothing and a database
				// is attached; otherwise the result is null.
				if (parent == null && database != null)
				{
					parent = database.Steps.FindById(ParentId);
				}
			}
			return (StepRecord)parent;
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
			return ParentGoalStep;
		}
	}

	public override object ParentId
	{
		get
		{
			return ParentStepId;
		}
	}

	/// <summary>
	/// Used to get and set the value of the StepId property of this record.
	/// </summary>
	[Column("StepId")]
	[FieldName("StepId")]
	public virtual System.Guid StepId
	{
		get
		{
			// An empty column reads as Guid.Empty.
			return ScheduleRecordBase.ValueOrDefault(this[0], System.Guid.Empty);
		}
		set
		{
			// An unpopulated Guid is stored as DBNull, so reading it back gives Guid.Empty again.
			if (DataRecord.IsValidId(value))
			{
				this[0] = value;
			}
			else
			{
				this[0] = System.DBNull.Value;
			}
		}
	}

	/// <summary>
	/// Used to get and set the value of the GoalId property of this record.
	/// </summary>
	[Column("GoalId")]
	[FieldName("GoalId")]
	public virtual System.Guid GoalId
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[1], System.Guid.Empty);
		}
		set
		{
			// An empty GoalId is stored as DBNull, which prioritisation then compares as
			// Guid.Empty.
			if (DataRecord.IsValidId(value))
			{
				this[1] = value;
			}
			else
			{
				this[1] = System.DBNull.Value;
			}
		}
	}

	/// <summary>
	/// Used to get and set the value of the Title property of this record.
	/// </summary>
	[Column("Title")]
	[FieldName("Title")]
	[SearchableField("Title", SearchableFieldType.String)]
	public virtual string Title
	{
		get
		{
			// A null column reads as an empty string; the setter stores whatever it is given, null
			// included.
			return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
		}
		set
		{
			this[2] = value;
		}
	}

	/// <summary>
	/// Used to get and set the value of the Description property of this record.
	/// </summary>
	[Column("Description")]
	[FieldName("Description")]
	[SearchableField("Description", SearchableFieldType.String)]
	public virtual string Description
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
		}
		set
		{
			this[3] = value;
		}
	}

	/// <summary>
	/// Used to get and set the value of the Priority property of this record.  Values are
	/// capped at 100000, which is also returned when no priority is stored.
	/// </summary>
	[Column("Priority")]
	[FieldName("Priority")]
	public virtual int Priority
	{
		get
		{
			object value = this[4];
			// An empty priority sorts as 100000.
			if (value is System.DBNull)
			{
				return 100000;
			}
			// Values above 100000 read as 100000, so steps stored with, say, 250000 and 100000
			// read as equal; the setter stores the value uncapped.
			return System.Math.Min((int)value, 100000);
		}
		set
		{
			this[4] = value;
		}
	}

	/// <summary>
	/// Gets or sets the Priority property as text.
	/// </summary>
	[FieldName("PriorityText")]
	[Label("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			return ScheduleRecordBase.PriorityToText(Priority);
		}
		set
		{
			// Text goes through ParsePriority before being stored in the Priority column.
			Priority = ScheduleRecordBase.PriorityFromText(value);
		}
	}

	/// <summary>
	/// Used to get and set the value of the ParentStepId property of this record.
	/// </summary>
	[Column("ParentStepId")]
	[FieldName("ParentStepId")]
	public virtual System.Guid ParentStepId
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[5], System.Guid.Empty);
		}
		set
		{
			// A Guid.Empty parent is stored as DBNull, making the step top level.
			if (DataRecord.IsValidId(value))
			{
				this[5] = value;
			}
			else
			{
				this[5] = System.DBNull.Value;
			}
		}
	}

	/// <summary>
	/// Used to get and set the value of the IsExpanded property of this record.
	/// </summary>
	[Column("IsExpanded")]
	[FieldName("IsExpanded")]
	public virtual bool IsExpanded
	{
		get
		{
			// A missing value reads as true, so steps without a stored state are shown expanded.
			return ScheduleRecordBase.ValueOrDefault(this[6], true);
		}
		set
		{
			this[6] = value;
		}
	}

	/// <summary>
	/// Used to get and set the value of the ProjectId property of this record.
	/// </summary>
	[Column("ProjectId")]
	[FieldName("ProjectId")]
	public virtual System.Guid ProjectId
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[7], System.Guid.Empty);
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[7] = value;
			}
			else
			{
				this[7] = System.DBNull.Value;
			}
		}
	}

	/// <summary>
	/// Used to get and set the value of the IsMilestone property of this record.
	/// </summary>
	[Column("IsMilestone")]
	[FieldName("IsMilestone")]
	public virtual bool IsMilestone
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[8], false);
		}
		set
		{
			this[8] = value;
		}
	}

	/// <summary>
	/// Gets a value indicating whether a deadline is stored.
	/// </summary>
	[FieldName("HasDeadline")]
	public virtual bool HasDeadline
	{
		get
		{
			// Deadline has no setter here; this is the only way to tell a stored deadline from a
			// default date.
			return !(this[9] is System.DBNull);
		}
	}

	/// <summary>
	/// Gets the value of the Deadline property of this record.
	/// </summary>
	[Column("Deadline")]
	[FieldName("Deadline")]
	[SearchableField("Deadline", SearchableFieldType.Date)]
	public virtual System.DateTime Deadline
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[9]);
		}
		set
		{
			this[9] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}

	/// <summary>
	/// Gets a value indicating whether a completion date is stored.
	/// </summary>
	[FieldName("HasDateCompleted")]
	public virtual bool HasDateCompleted
	{
		get
		{
			// DateCompleted has no setter here; this is the only way to tell a stored date from a
			// default one.
			return !(this[10] is System.DBNull);
		}
	}

	/// <summary>
	/// Gets the value of the DateCompleted property of this record.
	/// </summary>
	[Column("DateCompleted")]
	[FieldName("DateCompleted")]
	[SearchableField("DateCompleted", SearchableFieldType.Date)]
	public virtual System.DateTime DateCompleted
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[10]);
		}
		set
		{
			this[10] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
		}
	}

	/// <summary>
	/// Used to get and set the value of the IsCompleted property of this record.
	/// </summary>
	[Column("IsCompleted")]
	[FieldName("IsCompleted")]
	public virtual bool IsCompleted
	{
		get
		{
			// A missing value reads as false, so such a step counts as open when prioritising.
			return ScheduleRecordBase.ValueOrDefault(this[11], false);
		}
		set
		{
			this[11] = value;
		}
	}

	/// <summary>
	/// Returns the goal of this step, reloading it when the GoalId has changed.
	/// </summary>
	protected ProjectRecord LoadGoal()
	{
		object goalId = GoalId;
		if (cachedGoal != null)
		{
			// The cached goal is reused only when it was loaded for the same GoalId.
			if (goalId != null && goalId.Equals(cachedGoalId))
			{
				return cachedGoal;
			}
			// The identifier has changed, so the stale goal is dropped before reloading.
			cachedGoal = null;
			cachedGoalId = goalId;
		}
		ProjectDataSet database = Database;
		// Without a database, the goal just dropped stays null.
		if (database != null)
		{
			cachedGoal = database.Goals.FindById(goalId);
			cachedGoalId = goalId;
		}
		return cachedGoal;
	}

	public virtual ProjectRecord Goal
	{
		get
		{
			return LoadGoal();
		}
	}

	/// <summary>
	/// Returns the parent step of this step, reloading it when the ParentStepId has changed.
	/// </summary>
	protected StepRecord LoadParentStep()
	{
		object parentStepId = ParentStepId;
		if (cachedParentStep != null)
		{
			// The cached parent is reused only when it was loaded for the same ParentStepId.
			if (parentStepId != null && parentStepId.Equals(cachedParentStepId))
			{
				return cachedParentStep;
			}
			cachedParentStep = null;
			cachedParentStepId = parentStepId;
		}
		ProjectDataSet database = Database;
		// Without a database, the parent just dropped stays null.
		if (database != null)
		{
			cachedParentStep = database.Steps.FindById(parentStepId);
			cachedParentStepId = parentStepId;
		}
		return cachedParentStep;
	}

	public virtual StepRecord ParentStep
	{
		get
		{
			return LoadParentStep();
		}
	}

	/// <summary>
	/// Returns the project of this step, reloading it when the ProjectId has changed.
	/// </summary>
	protected ProjectEntity LoadProject()
	{
		object projectId = ProjectId;
		if (cachedProject != null)
		{
			// The cached project is reused only when it was loaded for the same ProjectId.
			if (projectId != null && projectId.Equals(cachedProjectId))
			{
				return cachedProject;
			}
			cachedProject = null;
			cachedProjectId = projectId;
		}
		ProjectDataSet database = Database;
		// Without a database, the project just dropped stays null.
		if (database != null)
		{
			cachedProject = database.Projects.FindById(projectId);
			cachedProjectId = projectId;
		}
		return cachedProject;
	}

	public virtual ProjectEntity Project
	{
		get
		{
			return LoadProject();
		}
	}

	/// <summary>
	/// Gets the collection of the child steps of this step.
	/// </summary>
	public virtual GoalStepChildList ChildSteps
	{
		get
		{
			// Built once, so the list holds the database this step had at first access.
			if (childSteps == null)
			{
				childSteps = CreateChildStepsCollection();
			}
			return childSteps;
		}
	}

	protected virtual GoalStepChildList CreateChildStepsCollection()
	{
		return new GoalStepChildList(this);
	}

	/// <summary>
	/// Gets or sets the title and the expansion state of this step together.
	/// </summary>
	[Column("Title")]
	public virtual GoalStepExpansionItem NameLevelExpansionCombo
	{
		get
		{
			return new GoalStepExpansionItem(this);
		}
		set
		{
			// A null value resets the title to empty and the step to expanded, matching the
			// defaults for a missing row value.
			if (value != null)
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

	/// <summary>
	/// Gets the specific RecordType of this Record.  RecordType can be used to determine, at run-time,
	/// what type of record a Record instance is.
	/// </summary>
	public override int RecordType
	{
		get
		{
			// This number must match GetRecordType, which gives the same type code without an
			// instance.
			return 38;
		}
	}

	/// <summary>
	/// Gets the value for the RecordType property for all instances of this class.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static int GetRecordType()
	{
		// Kept equal to RecordType so the type can be recognised without creating a record.
		return 38;
	}

	/// <summary>
	/// Gets or sets the collection that this Record instance associated with.  Null means no collection.
	/// </summary>
	public virtual StepRecordList Collection
	{
		get
		{
			return (StepRecordList)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}

	/// <summary>
	/// Gets the database associated with this Record instance.
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)DatabaseBase;
		}
	}

	/// <summary>
	/// Gets a new prioritizer for steps.
	/// </summary>
	public override ITaskPriorityRules RecordPrioritizer
	{
		get
		{
			// A new prioritizer is made on every access; none is shared between calls.
			return new GoalStepPrioritizer();
		}
	}

	/// <summary>
	/// The text string representing this type of record that should be displayed
	/// by the user interface.
	/// </summary>
	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒰᓘᓊᓕᒉᒼᓝᓎᓙ");
		}
	}

	/// <summary>
	/// The text string representing this record that should be displayed
	/// by the user interface.
	/// </summary>
	public override string RecordDisplayName
	{
		get
		{
			// The display name is the step title, read through the combined title and expansion
			// item.
			return NameLevelExpansionCombo.Name;
		}
	}

	public class GoalStepTag
	{
		public GoalStepTag()
		{
		}
	}

	/// <summary>
	/// The title and expansion state of a step.
	/// </summary>
	public class GoalStepExpansionItem : DataRecord.GridRecord
	{
		public GoalStepExpansionItem(GoalStep step)
			: base(step.IsExpanded, step.Title, step)
		{
		}
	}

	/// <summary>
	/// A record comparator for prioritization.
	/// </summary>
	protected class GoalStepPrioritizer : RecordPriorityManager
	{
		public GoalStepPrioritizer() :base() {}

		/// <summary>
		/// Returns a value indicating whether or not two specified records are related enough
		/// to consider prioritizing them.
		/// </summary>
		/// <param name="record1">The first record to consider.</param>
		/// <param name="record2">The second record to consider.</param>
		/// <returns>True, if record1 and record2 are related enough to consider prioritizing them.</returns>
		public override bool AreRelated(DataRecord record1, DataRecord record2)
		{
			GoalStep step1 = record1 as GoalStep;
			GoalStep step2 = record2 as GoalStep;

			// Records that are not steps are never prioritised together.
			if (step1 == null || step2 == null)
			{
				return false;
			}
			else
			{
				System.Guid goal = step1.GoalId;
				if (!goal.Equals(step2.GoalId))
				{
					return false;
				}
				else if (!step1.ParentStepId.Equals(step2.ParentStepId))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Returns a select criteria for finding records that qualify as being "related enough"
		/// to consider prioritizing the records in this set.
		/// </summary>
		/// <param name="record">A record that is in the final set to be prioritized.</param>
		protected override Dalriza.Record.RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
			{
			// The record must be a step; any other type makes the cast throw.
			return ((GoalStep)record).GetPrioritizationRelatedRecordCriteria();
		}

		/// <summary>
		/// Returns the appropriate criteria for selecting records that were associated with a
		/// specified record or the other way around, depending on a specified value.
		/// </summary>
		/// <param name="record">A record to base the criteria on.</param>
		/// <param name="toParent">A value indicating whether or not the criteria should describe
		/// a relationship between a specified record and its parent, or vice versa.</param>
		/// <returns>
		/// The appropriate criteria for selecting records that were associated with a
		///	specified record or the other way around, depending on a specified value.
		/// </returns>
		public override Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool toParent)
		{
			return ((GoalStep)record).GetPrioritizationSelectCriteria(toParent);
		}

	}

	/// <summary>
	/// A collection of the child steps of a step.
	/// </summary>
	public class GoalStepChildList : RecordCollection
	{
		private ProjectDataSet innerParentOwner;
		private GoalStep innerStep;

		public GoalStepChildList(GoalStep step)
		{
			// The database is read when the list is made, so a step attached to a database later
			// still lists through the old one.
			this.innerParentOwner = step.Database;
			this.innerStep = step;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria result = new RecordSelectCriteria(true);
			// Selects the steps whose ParentStepId equals this step's identifier.
			result.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓎᓙᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, innerStep.RecordId);
			return result;
	}

		public override IRecordTable GetTable()
		{
			return innerParentOwner.Steps;
		}

		protected override void AssociateRecord(DataRecord record)
		{
			StepRecord step = (StepRecord)record;
			// Adding a record makes it a child of this step, and the cache is cleared so the new
			// child is listed.
			step.ParentStepId = innerStep.StepId;
			InvalidateCache();
		}

		protected override void BreakAssociation(DataRecord record)
		{
			StepRecord step = (StepRecord)record;
			step.ParentStepId = Guid.Empty;
			InvalidateCache();
		}
}

}
