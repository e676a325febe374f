using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// This class represents the TimeChart data item.
/// </summary>
public class TimeChartRecord : ScheduleRecordBase
{
	#region Constructors
	
	/// <summary>
	/// Construct a TimeChart object in the given database.
	/// </summary>
	public TimeChartRecord(ProjectDataSet database)
	{
		// The factory fills this instance, so the id check below only assigns a new Guid when the
		// factory left none.
		database.TimeCharts.InitializeRecord(this);
		
		// Every constructor keeps the rule that a record never stays without a valid id.
		if(!DataRecord.IsValidId(this.TimeChartId))
			this.TimeChartId = System.Guid.NewGuid();
	}
	
	/// <summary>
	/// Constructs a copy of the given time chart.
	/// </summary>
	public TimeChartRecord(TimeChartRecord copyFrom)
	{
		// A copy needs the source's database to reach the factory; a detached source cannot be
		// copied and throws ArgumentException.
		ProjectDataSet database = copyFrom.Database;
		if(database != null)
		{
			database.TimeCharts.CopyRecord(copyFrom, this);

			// The factory copy may carry no valid id, so a fresh Guid is issued to keep the copy
			// distinct.
			if(!DataRecord.IsValidId(this.TimeChartId))
				this.TimeChartId = System.Guid.NewGuid();
		}
		else
		{
			throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}
	
	/// <summary>
	/// Create the Time Chart given a database table row.
	/// </summary>
	public TimeChartRecord(System.Data.DataRowView row, DataViewRecordList dbCommand)
		: base(row, dbCommand)
	{
		// Rows read from the database with a null or invalid id get a new Guid, so they gain an id
		// in memory.
		if(!DataRecord.IsValidId(this.TimeChartId))
			this.TimeChartId = System.Guid.NewGuid();
	}
	
	/// <summary>
	/// Create the Time Chart given a data row.
	/// </summary>
	public TimeChartRecord(System.Data.DataRow row) : base(row)
	{
		if(!DataRecord.IsValidId(this.TimeChartId))
			this.TimeChartId = System.Guid.NewGuid();
	}
	#endregion
	
	#region CopyShallow and CopyDeep Implementation
	
	/// <summary>
	/// Makes a copy of the record.
	/// </summary>
	public override DataRecord CopyShallow()
	{
		// The copy goes through the TimeChart copy constructor, so the source must be a TimeChart
		// and must belong to a database.
		return new TimeChart((TimeChart) this);
	}
	
	/// <summary>
	/// Makes a copy of the record and all the dependent data records.
	/// </summary>
	public override DataRecord CopyDeep(System.Collections.Hashtable newRecords)
	{
		// A null table is replaced so callers may start a deep copy without one; the table maps
		// old records to their copies.
		if(newRecords == null)
			newRecords = new Hashtable();

		// Copy the object
		DataRecord record = CopyShallow();
		// The shallow copy is made first so the copied areas can be pointed at the new chart.
		CopyDeep((TimeChart) record, newRecords);
		
		return record;
	}
	
	/// <summary>
	/// Makes a copy of the record and all the dependent data records.
	/// </summary>
	/// <param name="current">The record to be copied.</param>
	/// <param name="newRecords">A hashtable of all the old records and the new records.</param>
	private void CopyDeep(TimeChart current, System.Collections.Hashtable newRecords)
	{
		// Copy the time chart areas
		ProjectDataSet database = Database;
		if(database != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			// Selects the areas that point at this chart, the source, by its record id.
			selectCriteria.AddRecordIdFilter(nameof(ChartItem.TimeChartId), RecordFilterOperator.EqualTo, RecordId);
			foreach(ChartItem current1 in database.TimeChartAreas.SelectBase(selectCriteria))
			{
				// A null result means that area was not copied, so it is not relinked.
				ChartItem newRecord = (ChartItem)CopyRelatedRecord(current1, nameof(ChartItem.TimeChartId), newRecords);
				if(null != newRecord) 
					newRecord.TimeChartId = (System.Guid)current.RecordId;
				
			}
		}
	}
	#endregion
	
	/// <summary>
	/// This method performs the search for dependent/associated record with the
	/// given criteria.  It also resolves the type and display name.
	/// </summary>
	public override void PerformSearch(SearchContext traverseResult, ArrayList results, string displayName, string typeName, string path, object currentObject, object previousObject, object parameterObject)
	{
		// A caller's display name wins; the type name is always replaced with this record's own.
		if(displayName == null)
			displayName = RecordDisplayName;
		typeName = RecordTypeDisplayName;
		
		// When no objects are given, this record stands in for both.
		if(previousObject == null)
			previousObject = this;
		if(currentObject == null)
			currentObject = this;

		base.PerformSearch(traverseResult, results, displayName, typeName, path, currentObject, previousObject, parameterObject);
	}
	
	/// <summary>
	/// Loads the time chart with the given id.
	/// </summary>
	public static TimeChart LoadById(ProjectDataSet database, System.Guid id)
	{
		return database.TimeCharts.FindById(id);
	}
	
	/// <summary>
	/// Loads the time charts that match the given criteria.
	/// </summary>
	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		return database.TimeCharts.SelectBase(selectCriteria);
	}
	
	/// <summary>
	/// Returns the property with the given name.
	/// </summary>
	public override PropertyInfo GetProperty(string name)
	{
		ProjectDataSet database = Database;
		// Unlike the other members, there is no null check here, so a record outside any database
		// fails here.
		return database.TimeCharts.GetPropertyInfo(name);
	}
	
	/// <summary>
	/// Returns the properties with the given names.
	/// </summary>
	public override PropertyInfo[] GetProperties(params string[] names)
	{
		return Database.TimeCharts.GetPropertyInfos(names);
	}
	
	/// <summary>
	/// Reads the time chart id from the row, null if it is not set.
	/// </summary>
	public static object ReadNullableValue(System.Data.DataRow row)
	{
		// A database null comes back as C# null, so callers need not test for DBNull.
		object value = row[nameof(TimeChartId)];
		if(value is System.DBNull)
			return null;
		return value;
	}
	
	/// <summary>
	/// Reads the given version of the time chart id from the row, null if it is not set.
	/// </summary>
	public static object ReadNullableVersionedValue(System.Data.DataRow row, System.Data.DataRowVersion version)
	{
		object value = row[nameof(TimeChartId), version];
		if(value is System.DBNull)
			return null;
		return value;
	}
	
	/// <summary>
	/// Returns the names of the id fields.
	/// </summary>
	protected override ArrayList GetIDFieldNames()
	{
		string[] names = new string[1];
		// The single key field is TimeChartId.
		names[0] = nameof(TimeChartId);
		return new ArrayList(names);
	}
	
	/// <summary>
	/// Checks the consistency of the record after a merge.
	/// </summary>
	public override void PerformMergeConsistencyCheck()
	{
		base.PerformMergeConsistencyCheck();			
	}

	/// <summary>
	/// This method performs a deep search for dependent/associated record with the given criteria.
	/// Dependent records in this case are all the records that point to this record.  This is used
	/// to find all the potential references to a record.
	/// </summary>
	protected override void DeepSearchHelper(SearchContext traverseResult, string path, object current, object parameter)
	{
		ProjectDataSet database = Database;
		if(database != null)
		{
			// The search only runs while the context allows it to continue and while the time
			// chart table is not a top searchable table.
			if(traverseResult.ContinueSearch && database.IsNotTopSearchableTable(database.TimeCharts))
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(nameof(TimeChartId), RecordFilterOperator.EqualTo, RecordId);
				database.TimeCharts.Search(selectCriteria, traverseResult, path, this, current, parameter);
			}
		}
	}
	
	/// <summary>
	/// Initialize the database table type.  This is a help method.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		System.Data.DataSet dataSet = DataSet;
		if(dataSet != null)
		{
			// The database is found through the data set's extended properties; without it the
			// table stays unset.
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[nameof(Database)];
			if(database != null)
			{
				SetDatabaseTable(database.TimeCharts);
			}
		}
	}
	
	#region Properties
	#region RecordId
	/// <summary>
	/// Property for the main record id.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return TimeChartId;
		}
		
		set
		{
			// Only a Guid can be set; any other type throws InvalidCastException.
			TimeChartId = (Guid) value;
		}
	}
	#endregion
	
	#region TimeChartId
	/// <summary>
	/// Property to set/get the TimeChartId data item.
	/// </summary>
	[Column(nameof(TimeChartId))]
	[FieldName(nameof(TimeChartId))]
	public virtual Guid TimeChartId
	{
		get
		{
			object value = this[0];
			// A missing or null value reads as Guid.Empty.
			return value is Guid ? (Guid) value : Guid.Empty;
		}
		
		set
		{
			// An invalid Guid is stored as DBNull, so reading it back gives Guid.Empty.
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = System.DBNull.Value;
		}
	}
	#endregion

	#region Name
	/// <summary>
	/// Property to set/get the Name data item.
	/// </summary>
	[Column(nameof(Name))]
	[FieldName(nameof(Name))]
	[SearchableField(nameof(Name), SearchableFieldType.String)]
	public virtual string Name
	{
		get
		{
			// A null column reads as an empty string, never null.
			return ScheduleRecordBase.ValueOrDefault(this[1], string.Empty);
		}
		
		set
		{
			this[1] = value;
		}
	}
	#endregion

	#region Description
	/// <summary>
	/// Property to set/get the Description data item.
	/// </summary>
	[SearchableField(nameof(Description), SearchableFieldType.String)]
	[Column(nameof(Description))]
	[FieldName(nameof(Description))]
	public virtual string Description
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
		}
		
		set
		{
			this[2] = value;
		}
	}
	#endregion

	#region TimeChartAreas
	/// <summary>
	/// This member variable stores the TimeChartAreas records.
	/// </summary>
	private TimeChartAreaCollection timeChartTimeChartAreas = null;

	/// <summary>
	/// Returns the collection of time chart areas.
	/// </summary>
	public virtual TimeChartAreaCollection TimeChartAreas
	{
		get
		{
			// Created once on first use and reused afterwards.
			if(timeChartTimeChartAreas == null)
				timeChartTimeChartAreas = CreateTimeChartAreasCollection();
			
			return timeChartTimeChartAreas;
		}
	}

	/// <summary>
	/// Creates the collection of time chart areas.
	/// </summary>
	protected virtual TimeChartAreaCollection CreateTimeChartAreasCollection()
	{
		return new TimeChartAreaCollection(this);
	}
	#endregion
	#endregion
	
	#region Methods

	#region RecordType
	/// <summary>
	/// Property to get the RecordType.
	/// </summary>
	public override int RecordType
	{
		get
		{
			// Must stay equal to the StaticRecordType value.
			return 57;
		}
	}
	
	/// <summary>
	/// Gets the RecordType as int.
	/// </summary>
	public static int StaticRecordType
	{
		get
		{
			return 57;
		}
	}
	#endregion

	#region Collection
	/// <summary>
	/// Property to get the parent collection.
	/// </summary>		
	public virtual TimeChartListBase Collection
	{
		get
		{
			return (TimeChartListBase)ParentCollection;
		}
		
		set
		{
			ParentCollection = value;
		}
	}
	#endregion
	
	#region Database
	/// <summary>
	/// Returns the database that the data item lives in.
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet) DatabaseBase;
		}
	}
	#endregion
	
	#region RecordTypeDisplayName
	/// <summary>
	/// Returns the display name of the record type as a string.  
	/// </summary>
	public override string RecordTypeDisplayName
	{
		get
		{
			return "Time Chart";
		}
	}
	#endregion
	
	#region RecordDisplayName
	/// <summary>
	/// Returns the display name of a record as a string.  
	/// </summary>
	public override string RecordDisplayName
	{
		get
		{
			return string.Empty;
		}
	}		
	#endregion
	#endregion
	
	#region Nested classes
	/// <summary>
	/// Helper type of the time chart record.
	/// </summary>
	public class TimeChartRecordHelper
	{
		/// <summary>
		/// Constructs the helper.
		/// </summary>
		public TimeChartRecordHelper()
		{
		}
	}
	
	/// <summary>
	/// Collection with the areas of the Time Chart.
	/// </summary>
	public class TimeChartAreaCollection : RecordCollection
	{
		/// <summary>
		/// The database of the owning time chart.
		/// </summary>
		private ProjectDataSet database;
		
		/// <summary>
		/// The time chart that owns this collection.
		/// </summary>
		private TimeChartRecord owner;
		
		/// <summary>
		/// This method constructs the collection.
		/// </summary>
		public TimeChartAreaCollection(TimeChartRecord timeChart)
		{
			// Set the database and the time chart values
			this.database = timeChart.Database;
			// The database is captured at creation, so the collection keeps that one even if the
			// owner moves.
			this.owner = timeChart;
		}
		
		/// <summary>
		/// Returns the select criteria that is necessary to get all the values.
		/// </summary>
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			
			// Holds the owner's id when each query is built, so the id in use at that moment
			// decides which areas match.
			selectCriteria.AddRecordIdFilter(nameof(ChartItem.TimeChartId), RecordFilterOperator.EqualTo, owner.RecordId);
			
			return selectCriteria;
		}
		
		/// <summary>
		/// Returns the database table that these records are derived from.
		/// </summary>
		public override IRecordTable GetTable()
		{
			return database.TimeChartAreas;
		}
		
		/// <summary>
		/// This method sets the given record to be associated with this collection.
		/// This is used for getting the proper default values when a new item is added.
		/// </summary>
		protected override void AssociateRecord(DataRecord record)
		{
			ChartItem chartItem = (ChartItem) record;
			// New areas inherit the owner's id before the cache is dropped, so the next read
			// includes them.
			chartItem.TimeChartId = owner.TimeChartId;
			
			InvalidateCache();
		}

		protected override void BreakAssociation(DataRecord record)
		{
			ChartItem chartItem = (ChartItem)record;
			chartItem.TimeChartId = Guid.Empty;
			InvalidateCache();
		}
	}
	#endregion
}
