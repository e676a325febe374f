using System;
using System.ComponentModel;
using System.Data;
using System.Collections;
using System.Drawing.Printing;
using System.Reflection;
using Dalriza.Achieve.DGP;
using Dalriza.Record;

/// <summary>
/// Defines data and relationships for Obstacle records.
/// </summary>
public partial class Obstacle: ScheduleRecordBase
{
	private Obstacle.ChildObstacleCollection childObstacles;
	private ObstacleRollup cachedParentObstacle;
	private object cachedParentObstacleId;
	private ProjectRecord cachedGoal;
	private object cachedGoalId;
	/// <summary>
	/// Create a new Obstacle with the current database.
	/// </summary>
	/// <param name="database">The current database that this Obstacle will be a part of.</param>
	public Obstacle(ProjectDataSet database)
	{
		// The row is added before the id check so that ObstacleId reads the new row's value. If
		// the table left the id empty or invalid, a fresh Guid is assigned so every record gets a
		// usable key.
		database.Obstacles.InitializeRecord(this);
		
		// This id check follows every constructor, because each path can produce a row without a
		// valid id.
		if (!DataRecord.IsValidId(ObstacleId))
		{
			ObstacleId = Guid.NewGuid();
		}
		
	}
	
	/// <summary>
	/// Create a new Obstacle from an existing Obstacle.
	/// </summary>
	/// <param name="original">The original Obstacle to base this Obstacle on.</param>
	public Obstacle(Obstacle original)
	{
		// The copy is placed in the original's database, so an original that has been detached
		// from any database cannot be copied.
		ProjectDataSet cur_database = original.Database;
		if (cur_database == null)
		{
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
		// The copied row comes from the original's values; a new id is assigned below only if that
		// row has no valid id.
		cur_database.Obstacles.CopyRecord(original, this);
		
		if (!DataRecord.IsValidId(ObstacleId))
		{
			ObstacleId = Guid.NewGuid();
		}
		
	}
	
	/// <summary>
	/// Create a new Obstacle from a DataView and RecordSet
	/// </summary>
	/// <param name="view">The DataView this Obstacle is being created from.</param>
	/// <param name="recordSet">The RecordSet this Obstacle will be a part of.</param>
	public Obstacle(System.Data.DataRowView view, DataViewRecordList recordSet): base(view, recordSet)
	{
		if (!DataRecord.IsValidId(ObstacleId))
		{
			ObstacleId = Guid.NewGuid();
		}
	}
	
	/// <summary>
	/// Create a new Obstacle from a DataRow
	/// </summary>
	/// <param name="row">The DataRow this Obstacle is being created from.</param>
	public Obstacle(System.Data.DataRow row): base(row)
	{
		if (!DataRecord.IsValidId(ObstacleId))
		{
			ObstacleId = Guid.NewGuid();
		}
	}
	
	/// <summary>
	/// Create a shallow copy of this record (ignoring relationships).
	/// </summary>
	/// <returns>A shallow copy of this record.</returns>
	public override DataRecord CopyShallow()
	{
		// This cast assumes every Obstacle instance is really an ObstacleRollup; a plain Obstacle
		// here throws InvalidCastException.
		return new ObstacleRollup((ObstacleRollup)this);
	}
	
	/// <summary>
	/// Create a copy of this record (including immediate relationships).
	/// </summary>
	/// <param name="table">A hashtable of already copied records and their new copies used to eliminate duplication of copying.</param>
	public override DataRecord CopyDeep(System.Collections.Hashtable table)
	{
		// A null table starts a new copy session. Callers that copy several records should share
		// one table so that a record reached twice is copied only once.
		if (table == null)
		{
			table = new System.Collections.Hashtable();
		}
		
		// The shallow copy must exist before the helper runs, because the helper re-points the
		// copied children at it.
		DataRecord copy = CopyShallow();
		
		CopyDeepHelper((ObstacleRollup)copy, table);
		
		return copy;
	}
	
	/// <summary>
	/// Performs a Database record search on this Obstacle record.
	/// </summary>
	/// <param name="search">Contains information on what records this search matches.</param>
	/// <param name="searchRootTables">List of Root Tables that are being searched. Each table may only appear once in the list.</param>
	/// <param name="parameterName">The name of the parameter being searched for, null if the search is generic.</param>
	/// <param name="parameterDisplayName">The name to display for the record type.</param>
	/// <param name="parameterRecord">The record that is the entry point into the search.</param>
	/// <param name="topRecord">The record at the top of the logical hierarchy.</param>
	public override void PerformSearch(SearchContext search, System.Collections.ArrayList searchRootTables, string parameterName, string parameterDisplayName, string parameterFilter, object parameterRecord, object topRecord, object hostRecord)
	{
		// Only a generic search (null name) takes this record's display name. The display name is
		// always replaced by the record type name, whatever the caller passed.
		if (parameterName == null)
			parameterName = RecordDisplayName;
		parameterDisplayName = RecordTypeDisplayName;
		// When this record is the entry point, it also serves as the top and parameter record.
		if (topRecord == null)
			topRecord = this;
		if (parameterRecord == null)
			parameterRecord = this;				
		
		// Perform the standard Record search.
		base.PerformSearch(
			search,
			searchRootTables,
			parameterName,
			parameterDisplayName,
			parameterFilter,
			parameterRecord,
			topRecord,
			hostRecord);
	}
	
	/// <summary>
	/// Returns whatever the Obstacle table yields for this id; no fallback is applied here.
	/// </summary>
	public static ObstacleRollup LoadById(ProjectDataSet database, System.Guid recordId)
	{
		return database.Obstacles.FindById(recordId);
	}
	
	public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		return database.Obstacles.SelectBase(selectCriteria);
	}
	
	/// <summary>
	/// Returns the PropertyInfo object for the indicated property.
	/// </summary>
	/// <param name="propertyName">The name of the property desired.</param>
	/// <returns>The PropertyInfo object for the desired property.</returns>
	public override PropertyInfo GetProperty(string propertyName)
	{
		return Database.Obstacles.GetPropertyInfo(propertyName);
	}
		
	/// <summary>
	/// Returns an array of PropertyInfo objects for the indicated properties.
	/// </summary>
	/// <param name="propertyNames">The names of the properties desired.</param>
	/// <returns>An array of PropertyInfo objects for the desired properties.</returns>
	public override PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return Database.Obstacles.GetPropertyInfos(propertyNames);
	}
		
	/// <summary>
	/// Gets the indicated field value and returns null if the value is a null.
	/// Returning a null seems more logical than returning a DBNull.Value
	/// </summary>
	/// <param name="row">The DataRow to read the field value from.</param>
	/// <returns>The field value or null, if the value was a DBNull.Value.</returns>
	public static System.Object ReadNullableValue(DataRow row)
	{
		// A DBNull is turned into null so callers can test the value with a plain null check.
		object val = row[ StringDecoder.Decode("ᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ") ];
		if (val is System.DBNull)
		{
			return null;
		}
		else
		{
			return val;
		}
	}

	/// <summary>
	/// Gets the indicated field value and returns null if the value is a null.
	/// Returning a null seems more logical than returning a DBNull.Value
	/// </summary>
	/// <param name="row">The DataRow to read the field value from.</param>
	/// <param name="version">The version of the value to read (Original, Current, Default, Proposed).</param>
	/// <returns>The field value or null, if the value was a DBNull.Value.</returns>
	public static System.Object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
	{
		// Same as ReadNullableValue but reads the requested row version, for example Original to
		// compare with Current before a change is accepted.
		object val = row[ StringDecoder.Decode("ᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), version ];
		if (val is System.DBNull)
		{
			return null;
		}
		else
		{
			return val;
		}
	}

	/// <summary>
	/// Returns whether this record potentially can have a parent record in its collection.
	/// </summary>
	public override bool HasPotentialParentInCollection()
	{
		// A record whose parent-obstacle id is empty or invalid is treated as top level.
		return DataRecord.IsValidId(ParentObstacleId);
	}
	
	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		// The order here does not have to match the column indexes used by the properties below;
		// the list only names which fields hold ids.
		string[] idFields = {StringDecoder.Decode("ᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ")};
		return new ArrayList(idFields);
	}
	
	private void CopyDeepHelper(ObstacleRollup destination, System.Collections.Hashtable copyLookup)
	{
		ProjectDataSet database = Database;
		RecordSelectCriteria selectCriteria;
		ObstacleRollup copiedRecord;
		
		// Without a database there is no way to find the children, so the copy keeps no child
		// relationships.
		if (database != null)
		{
			// Copy child records in the ParentObstacle relationship to this record.
			selectCriteria = new RecordSelectCriteria(true);
			// Selects every obstacle whose parent is this record, that is, the direct children.
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), RecordFilterOperator.Equal, RecordId);
			foreach (ObstacleRollup parentObstacleRecord in database.Obstacles.SelectBase(selectCriteria))
			{
				// CopyRelatedRecord consults copyLookup, so a child already copied in this session
				// is reused instead of being duplicated.
				copiedRecord = (ObstacleRollup)CopyRelatedRecord(parentObstacleRecord, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), copyLookup);
				if (copiedRecord != null)
				{
					// The copied child is attached to the new parent, not to the original.
					copiedRecord.ParentObstacle = destination;
				}
			}
		}
	}

	protected override void DeepSearchHelper(SearchContext search, string sourceTable, object record, object hostRecord)
	{
		ProjectDataSet database = Database;
		// The child search runs only while the search is still active and when the Obstacle table
		// is not a top searchable table. A top table is searched directly, so searching it again
		// through children would report records twice.
		if (database != null && search.ContinueSearch && database.IsNotTopSearchableTable(database.Obstacles))
		{
			RecordSelectCriteria selectCriteria;
			
			// Search Obstacles by child search.
			selectCriteria = new RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), RecordFilterOperator.Equal, RecordId);
			database.Obstacles.Search(
				selectCriteria,
				search,
				sourceTable,
				this,
				record,
				hostRecord);
				
		}
	}
	
	public override void SetExpansionState(bool expanded)
	{
		// Expansion state is kept in the record itself, so it is saved with the data.
		IsExpanded = expanded;
	}
	
	public override bool GetExpansionState()
	{
		return IsExpanded;
	}

	public override void PropagateValues(DataRecord fromRecord)
	{
		// No values are propagated from another obstacle; only related properties are, in
		// PropagateRelatedProperties.
		Obstacle fromObstacle = fromRecord as Obstacle;
	}

	public override void PropagateRelatedProperties(DataRecord fromRecord)
	{
		Obstacle fromObstacle = fromRecord as Obstacle;
		if (fromObstacle != null)
		{
			// Only the goal is inherited, so a new obstacle created from another belongs to the
			// same goal.
			GoalId = fromObstacle.GoalId;
		}
	}

	public override int GetPriority()
	{
		return Priority;
	}
	
	public override bool GetPriorityCompleted()
	{
		return IsCompleted;
	}

	/// <summary>
	/// Gets all records in this collection pointing to this, as a parent record.
	/// </summary>
	/// <returns></returns>
	public override System.Collections.ArrayList GetChildRecords()
	{
		// With a table, the children are queried by parent id. Without one, the base lookup is
		// used.
		if (DatabaseTable != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), RecordFilterOperator.Equal, this.ObstacleId);
			return DatabaseTable.SelectBase(criteria);
		}
		else
		{
			return base.GetChildRecords ();
		}
	}

	protected override void InitializeDatabaseTable()
	{
		System.Data.DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			// The owning ProjectDataSet is found through the DataSet's extended properties. If it
			// was never stored there, the table stays unset.
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
			{
				SetDatabaseTable(database.Obstacles);
			}
		}
	}
	
	protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{
		RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);

		// Related records for resetting priorities are the siblings: same goal and same parent
		// obstacle. Completed ones are included.
		selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, GoalId);
		selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), RecordFilterOperator.Equal, ParentObstacleId);

		return selectCriteria;
	}

	protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(
		bool selectByDefaultSort)
	{
		RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);

		selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, GoalId);

		// The default sort ranks across the whole goal, ignoring the parent. The prioritization
		// sort ranks only among siblings.
		if (!selectByDefaultSort)
		{
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), RecordFilterOperator.Equal, ParentObstacleId);
		}
		
		// Completed obstacles are left out of the ranking.
		selectCriteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), RecordFilterOperator.Equal, false);

		return selectCriteria;
	}
	
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return ObstacleId;
		}
		set
		{
			ObstacleId = (System.Guid)value;
		}
	}

	#region Member Properties

	/// <summary>
	/// This property gets or sets the parent Obstacle of this record.
	/// </summary>
	public virtual ObstacleRollup ParentGoalObstacle
	{
		get
		{
			// The parent is looked up first in the in-memory collection, then in the table. It
			// stays null when the parent id is invalid.
			DataRecord parent = null;
			// See if we have a parent pointer to begin with
			if (HasPotentialParentInCollection())
			{
				if (this.Collection != null)
				{
					parent = Collection.GetParentRecord(this);
				}

				ProjectDataSet database = Database;
				if (parent == null && database != null)
				{
					// Falls back to the table when the collection lacks the parent, for example
					// when this record is shown outside its tree.
					parent = database.Obstacles.FindById(ParentId);
				}
			}
			
			return (ObstacleRollup)parent;
		}
		set
		{
			SetParent(value);
		}
	}
	/// <summary>
	/// This property gets the parent record of this record.
	/// </summary>
	public override DataRecord ParentRecord
	{
		get {return ParentGoalObstacle;}
	}
	/// <summary>
	/// This property gets the parent id of this record.
	/// </summary>
	public override object ParentId
	{
		get {return ParentObstacleId;}
	}
	
	/// <summary>
	/// This property gets or sets the ObstacleId value within this record.
	/// </summary>
	/// <value>
	/// Object.
	/// </value>
	[FieldName("ObstacleId")]
	[Column("ObstacleId")]
	public virtual System.Guid ObstacleId
	{
		get
		{
			// Each column index is fixed by the row layout: 0 is the id, 1 the goal, 10 the
			// parent, and so on. Reordering the columns breaks these accessors.
			object value = this[0];
			if (value is System.DBNull)
			{
				return Guid.Empty;
			}
			return (System.Guid)value;
		}
		set
		{
			// An invalid id is stored as DBNull, so the getter then returns Guid.Empty rather than
			// the invalid value.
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
	/// This property gets or sets the GoalId value within this record.
	/// </summary>
	/// <value>
	/// Object.
	/// </value>
	[Column("GoalId")]
	[FieldName("GoalId")]
	public virtual System.Guid GoalId
	{
		get
		{
			object value = this[1];
			if (value is System.DBNull)
			{
				return Guid.Empty;
			}
			return (System.Guid)value;
		}
		set
		{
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
	/// This property gets or sets the Title value within this record.
	/// </summary>
	/// <value>
	/// String.
	/// </value>
	[FieldName("Title")]
	[SearchableField("Title", SearchableFieldType.Text)]
	[Column("Title")]
	public virtual System.String Title
	{
		get
		{
			return ValueOrDefault(this[2], "");
		}
		set
		{
			this[2] = value;
		}
	}
	/// <summary>
	/// This property gets or sets the Description value within this record.
	/// </summary>
	/// <value>
	/// String.
	/// </value>
	[SearchableField("Description", SearchableFieldType.Text)]
	[Column("Description")]
	[FieldName("Description")]
	public virtual System.String Description
	{
		get
		{
			return ValueOrDefault(this[3], "");
		}
		set
		{
			this[3] = value;
		}
	}
	/// <summary>
	/// This property gets or sets the Type value within this record.
	/// </summary>
	[FieldName("Type")]
	public virtual Dalriza.Achieve.DGP.GoalObstacleType Type
	{
		get
		{
			// A missing type reads as enum value 100.
			return (Dalriza.Achieve.DGP.GoalObstacleType) ValueOrDefault(this[4], (int)Dalriza.Achieve.DGP.GoalObstacleType.Other);
		}
		set
		{
			this[4] = (int) value;
		}
	}
	
	[Column("Type")]
	public virtual int TypeAsint
	{
		get
		{
			return (int) Type;
		}
		set
		{
			// Values are cast without checking, so an int that is not defined in the enum is
			// stored as it is.
			Type = (Dalriza.Achieve.DGP.GoalObstacleType) value;
		}
	}
	/// <summary>
	/// This method converts the specified enum to a string.
	/// </summary>
	/// <param name="enumValue">Int.</param>
	public static System.String GetTypeName(Dalriza.Achieve.DGP.GoalObstacleType enumValue)
	{
		return EnumDescription.GetName(enumValue);
	}
	
	/// <summary>
	/// This method converts the specified string to an enum.
	/// </summary>
	/// <param name="displayName">String.</param>
	public static Dalriza.Achieve.DGP.GoalObstacleType ParseTypeName(System.String displayName)
	{
		return (Dalriza.Achieve.DGP.GoalObstacleType) EnumDescription.GetValue(typeof(Dalriza.Achieve.DGP.GoalObstacleType), displayName);
	}
	
	/// <summary>
	/// This property gets or sets the TypeText value within this record.
	/// </summary>
	/// <value>
	/// String.
	/// </value>
	[Label("TypeText")]
	[FieldName("TypeText")]
	public virtual System.String TypeText
	{
		get
		{
			return GetTypeName(Type);
		}
		
		set
		{
			Type = ParseTypeName(value);
		}
	}
	/// <summary>
	/// This property gets or sets the Strategy value within this record.
	/// </summary>
	/// <value>
	/// String.
	/// </value>
	[FieldName("Strategy")]
	[SearchableField("Strategy", SearchableFieldType.Text)]
	[Column("Strategy")]
	public virtual System.String Strategy
	{
		get
		{
			return ValueOrDefault(this[5], "");
		}
		set
		{
			this[5] = value;
		}
	}
	/// <summary>
	/// This property gets or sets the Priority value within this record.
	/// </summary>
	/// <value>
	/// Int.
	/// </value>
	[Column("Priority")]
	[FieldName("Priority")]
	public virtual System.Int32 Priority
	{
		get
		{
			// A missing priority reads as 100000, and larger stored values are capped. For
			// example, a stored 250000 reads as 100000 and a stored 7 reads as 7. Unprioritized
			// obstacles therefore sort last.
			object priority = this[6];
			if (priority is System.DBNull)
			{
				return 100000;
			}
			else
			{
				return Math.Min((Int32)priority, 100000);
			}
		}
		set
		{
			// The setter does not cap, so the stored value can exceed what the getter returns.
			this[6] = value;
		}
	}
	/// <summary>
	/// This property gets or sets the PriorityText value within this record.
	/// </summary>
	/// <value>
	/// String.
	/// </value>
	[FieldName("PriorityText")]
	[Label("PriorityText")]
	public virtual System.String PriorityText
	{
		get
		{
			return ScheduleRecordBase.PriorityToText(Priority);
		}
		
		set
		{
			Priority = ScheduleRecordBase.PriorityFromText(value);
		}
	}
	/// <summary>
	/// This property gets or sets the IsCompleted value within this record.
	/// </summary>
	/// <value>
	/// Bool.
	/// </value>
	[Column("IsCompleted")]
	[FieldName("IsCompleted")]
	public virtual System.Boolean IsCompleted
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
	/// This property gets or sets the People value within this record.
	/// </summary>
	/// <value>
	/// String.
	/// </value>
	[SearchableField("People", SearchableFieldType.Text)]
	[Column("People")]
	[FieldName("People")]
	public virtual System.String People
	{
		get
		{
			return ValueOrDefault(this[8], "");
		}
		set
		{
			this[8] = value;
		}
	}
	/// <summary>
	/// This property gets or sets the Processed value within this record.
	/// </summary>
	/// <value>
	/// Bool.
	/// </value>
	[FieldName("Processed")]
	[Column("Processed")]
	public virtual System.Boolean Processed
	{
		get
		{
			return ValueOrDefault(this[9], false);
		}
		set
		{
			this[9] = value;
		}
	}
	/// <summary>
	/// This property gets or sets the ParentObstacleId value within this record.
	/// </summary>
	/// <value>
	/// Object.
	/// </value>
	[FieldName("ParentObstacleId")]
	[Column("ParentObstacleId")]
	public virtual System.Guid ParentObstacleId
	{
		get
		{
			object value = this[10];
			if (value is System.DBNull)
			{
				return Guid.Empty;
			}
			return (System.Guid)value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[10] = value;
			}
			else
			{
				this[10] = System.DBNull.Value;
			}
		}
	}
	/// <summary>
	/// This property gets or sets the IsExpanded value within this record.
	/// </summary>
	/// <value>
	/// Bool.
	/// </value>
	[FieldName("IsExpanded")]
	[Column("IsExpanded")]
	public virtual System.Boolean IsExpanded
	{
		get
		{
			// Missing data reads as expanded, so new nodes show their children.
			return ValueOrDefault(this[11], true);
		}
		set
		{
			this[11] = value;
		}
	}
	/// <summary>
	/// This property indicates whether the DateCompleted field has a value.
	/// </summary>
	[FieldName("HasDateCompleted")]
	public virtual bool HasDateCompleted
	{
		get
		{
			return !(this[12] is System.DBNull);
		}
	}
	/// <summary>
	/// This property gets the DateCompleted value within this record.
	/// </summary>
	/// <value>
	/// DateTime.
	/// </value>
	[FieldName("DateCompleted")]
	[SearchableField("DateCompleted", SearchableFieldType.Date)]
	[Column("DateCompleted")]
	public virtual System.DateTime DateCompleted
	{
		get
		{
			// Check HasDateCompleted first. ValueOrDefault returns MinDateTime for a missing value.
			return ValueOrDefault(this[12], DataRecord.MinDateTime);
		}
	}
	#endregion

	#region Related and Child Records
	#region Parent Goal Handling

	protected ProjectRecord LoadGoal()
	{
		// The Guid is boxed so it can be compared with the cached id by value through Equals.
		object currentRelationshipValue = GoalId;
		// The cached goal is reused only while GoalId still matches the id it was loaded for; a
		// changed GoalId forces a reload.
		if (cachedGoal != null)
		{
			// If the related row object is for the correct related table record, return it.
			if (currentRelationshipValue != null && currentRelationshipValue.Equals(cachedGoalId))
			{
				return cachedGoal;
			}
			
			// Reset cached copy.
			cachedGoal = null;
			cachedGoalId = currentRelationshipValue;
		}

		ProjectDataSet database = Database;
		if (database != null)
		{
			// Query and load related row copy.
			cachedGoal = database.Goals.FindById(currentRelationshipValue);

			// Cache relationship id.
			cachedGoalId = currentRelationshipValue;
		}

		return cachedGoal;
	}

	/// <summary>
	/// Provides an accessor for the Goal property of this row.
	/// </summary>
	public virtual ProjectRecord Goal
	{
		get
		{
			return LoadGoal();
		}
	}
	#endregion

	#region Parent ParentObstacle Handling

	protected ObstacleRollup LoadParentObstacle()
	{
		// Same caching rule as LoadGoal, keyed on ParentObstacleId.
		object currentRelationshipValue = ParentObstacleId;
		if (cachedParentObstacle != null)
		{
			// If the related row object is for the correct related table record, return it.
			if (currentRelationshipValue != null && currentRelationshipValue.Equals(this.cachedParentObstacleId))
			{
				return cachedParentObstacle;
			}
			
			// Reset cached copy.
			cachedParentObstacle = null;
			this.cachedParentObstacleId = currentRelationshipValue;
		}

		ProjectDataSet database = Database;
		if (database != null)
		{
			// Query and load related row copy.
			cachedParentObstacle = database.Obstacles.FindById(currentRelationshipValue);

			// Cache relationship id.
			this.cachedParentObstacleId = currentRelationshipValue;
		}

		return cachedParentObstacle;
	}

	/// <summary>
	/// Provides an accessor for the ParentObstacle property of this row.
	/// </summary>
	public virtual ObstacleRollup ParentObstacle
	{
		get
		{
			return LoadParentObstacle();
		}
		set
		{
			// Assigning null stores Guid.Empty, which the id setter turns into DBNull, making the
			// obstacle top level.
			ParentObstacleId = (value != null) ? value.ObstacleId : Guid.Empty;
		}
	}
	#endregion
	#region Child ChildObstacles Handling
	/// <summary>
	/// Provides an accessor for the ChildObstacles rows related to this row.
	/// </summary>
	public virtual Obstacle.ChildObstacleCollection ChildObstacles
	{
		get
		{
			if (childObstacles == null)
			{
				// The collection is created on first use and then kept for the life of this
				// record.
				childObstacles = CreateChildObstaclesCollection();
			}
			return childObstacles;
		}
	}

	/// <summary>
	/// This method creates a new (empty, unfilled) child ChildObstacles collection.
	/// </summary>
	/// <returns>The newly instantiated child collection.</returns>
	protected virtual Obstacle.ChildObstacleCollection CreateChildObstaclesCollection()
	{
		return new Obstacle.ChildObstacleCollection(this);
	}
	#endregion
	#endregion

	#region Custom Code
	#region NameLevelExpansionCombo
	public class NameLevelExpansionItem : DataRecord.GridRecord
	{
		public NameLevelExpansionItem(Obstacle record): base(record.IsExpanded, record.Title, record) {}
	}

	/// <summary>
	/// This property is used to get or set a combination of Name, ExpansionState, and Level.
	/// </summary>
	/// <value>NameLevelExpansionItem combination.</value>
	[Column("Title")]
	public virtual NameLevelExpansionItem NameLevelExpansionCombo
	{
		get
		{
			return new NameLevelExpansionItem(this);
		}
		set
		{
			// A null combo resets the title to empty and the node to expanded, which match the
			// read defaults.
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
	#endregion

	/// <summary>
	/// Returns the RecordType for this record.
	/// </summary>
	public override int RecordType
	{
		// Must equal TypeId; both identify Obstacle records.
		get {return 34;}
	}

	/// <summary>
	/// Returns the RecordType shared by all Obstacle records.
	/// </summary>
	public static int TypeId
	{
		get {return 34;}
	}

	public virtual ObstacleList Collection
	{
		get
		{
			return (ObstacleList)this.ParentCollection;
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
			return (ProjectDataSet)DatabaseBase;
		}
	}

	public override ITaskPriorityRules RecordPrioritizer
	{
		get
		{
			// A new prioritizer is built on each access; it holds no state.
			return new ObstaclePrioritizer();
		}
	}

	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒰᓘᓊᓕᒉᒸᓋᓜᓝᓊᓌᓕᓎ");
		}
	}

	public override string RecordDisplayName
	{
		get
		{
			// The display name is the title, taken through the combo.
			return NameLevelExpansionCombo.Name;
		}
	}
	#endregion
	
	public class RecordBase
	{
		public RecordBase()
		{
		}
	}
	
	/// <summary>
	/// Used to prioritize Obstacles.
	/// </summary>
	protected class ObstaclePrioritizer : RecordPriorityManager
	{
		public ObstaclePrioritizer()
		{
		}

		public override bool AreRelated(DataRecord record1, DataRecord record2)
		{
			Obstacle obstacle1 = record1 as Obstacle;
			Obstacle obstacle2 = record2 as Obstacle;
			
			// Records that are not obstacles are never related.
			if (obstacle1 == null || obstacle2 == null)
			{
				return false;
			}
			
			// Two obstacles are related only when both the goal and the parent match, which is the
			// same sibling rule as GetPrioritizationRelatedRecordCriteria.
			Guid goal1GoalId = obstacle1.GoalId;
			if (!(goal1GoalId.Equals(obstacle2.GoalId)))
			{
				return false;
			}
			
			if (!(obstacle1.ParentObstacleId.Equals(obstacle2.ParentObstacleId)))
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Creates the criteria used to select all other records that the specified record
		/// is related to (for example records with the same parent) - used when resetting priorities
		/// </summary>
		/// <param name="record"></param>
		/// <returns></returns>
		protected override RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
		{
			return ((Obstacle)record).GetPrioritizationRelatedRecordCriteria();
		}

		/// <summary>
		/// Creates the criteria used to select all other records that the specified record
		/// is related to (for example records with the same parent), used when modifying priorities.
		/// </summary>
		/// <param name="record"></param>
		/// <param name="selectByDefaultSort">Whether to realign by the default sort or the prioritization sort.</param>
		/// <returns></returns>
		public override RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool selectByDefaultSort)
		{
			return ((Obstacle)record).GetPrioritizationSelectCriteria(selectByDefaultSort);
		}
	}
	
	#region Helper Classes
	#region SlaveCollection Classes
	
	/// <summary>
	/// Lets us access the child Obstacles of an Obstacle.
	/// </summary>
	public partial class ChildObstacleCollection : RecordCollection
	{
		private Obstacle owner;
		private ProjectDataSet Database;
		public ChildObstacleCollection(Obstacle master)
		{
			this.Database = master.Database;
			owner = master;
		}
		
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			// Selects the obstacles whose parent is the owner.
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓜᓝᓊᓌᓕᓎᒲᓍ"), RecordFilterOperator.Equal, owner.RecordId);
			return selectCriteria;
		}
		
		public override IRecordTable GetTable()
		{
			return this.Database.Obstacles;
		}

		protected override void AssociateRecord(DataRecord record)
		{
			ObstacleRollup childRecord = (ObstacleRollup)record;
			// Attaching a record to this collection re-points its parent to the owner. The cache
			// is then invalidated so the next read re-queries.
			childRecord.ParentObstacleId = owner.ObstacleId;
			
			InvalidateCache();
		}
	}

	#endregion
	
	#endregion
}
