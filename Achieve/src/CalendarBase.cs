using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Reflection;
using System.Globalization;
using Dalriza.Record;

/// <summary>
/// Business object for a working-hours calendar.
/// </summary>
public class CalendarBase : ScheduleRecordBase
{
	private CalendarRecord baseCalendar;
	private object baseCalendarKey;
	private SpecialDatesCollection specialDates;

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="database">Database context.</param>
	public CalendarBase(ProjectDataSet database)
    {
		// InitNewRecord may already fill CalendarId. A new Guid is issued only when it is still
		// null afterwards.
		database.Calendars.InitializeRecord(this);

		if (!DataRecord.IsValidId(this.CalendarId))
		{
			this.CalendarId = Guid.NewGuid();
		}
    }

	/// <summary>
	/// Copy Constructor.
	/// </summary>
	/// <param name="other">Calendar object to copy from.</param>
	public CalendarBase(CalendarBase other)
	{
        // Copying needs the source's database context. A source without one throws
        // ArgumentException.
        ProjectDataSet database = other.Database;
        if (database != null)
		{
			database.Calendars.CopyRecord(other, this);

			if (!DataRecord.IsValidId(this.CalendarId))
			{
				this.CalendarId = Guid.NewGuid();
			}
        }
	    else
	    {
	        throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
	    }
    }

	/// <summary>
	/// Constructor from DataRowView.
	/// </summary>
	/// <param name="dataRowView">DataRowView object.</param>
	/// <param name="parentCollection">Parent collection.</param>
	public CalendarBase(System.Data.DataRowView dataRowView, DataViewRecordList parentCollection) : 
		base(dataRowView, parentCollection)
	{
		// Every constructor guarantees a non-null CalendarId, so the child filters keyed on it
		// always have a value.
		if (!DataRecord.IsValidId(this.CalendarId))
		{
			this.CalendarId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Constructor from DataRow.
	/// </summary>
	/// <param name="dataRow">DataRow object.</param>
	public CalendarBase(System.Data.DataRow dataRow) : 
		base(dataRow)
	{
		if (!DataRecord.IsValidId(this.CalendarId))
		{
			this.CalendarId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Produces a shallow copy of this Calendar. Shallow copy means
    /// that only fields are copied. Objects contained within a list or
    /// such of this object will not be copied.
	/// </summary>
	/// <returns>Calendar.</returns>
	public override DataRecord CopyShallow() 
	{
	
		return new CalendarRecord((CalendarRecord)this);
	}

	/// <summary>
	/// Produces a deep copy of this Calendar.  Deep copy means that
    /// not only are fields copied, but objects contained within a list or
    /// such of this object are copied as well.
	/// </summary>
	/// <param name="objMap">Hashtable.</param>
	/// <returns>Calendar.</returns>
	public override DataRecord CopyDeep(Hashtable objMap) 
	{
		// A null map is replaced with a fresh one, so this deep copy shares no object mapping.
		if (objMap == null) 
		{
			objMap = new Hashtable();
		}
		
		// The shallow copy must exist before the resources and special dates can be re-pointed to
		// it.
		DataRecord newBusinessObject = CopyShallow();
		this.CopyContainedObjects((CalendarRecord)newBusinessObject, objMap);
		
		return newBusinessObject;
	}

	/// <summary>
	/// Performs a text search.
	/// </summary>
	/// <param name="searchEngine">Search engine reference.</param>
	/// <param name="searchableObjectStack">StrollableStack reference.</param>
	/// <param name="parentRecordDisplayName">Parent Record Display Name.</param>
	/// <param name="parentRecordTypeDisplayName">Parent Type Display Name.</param>
	/// <param name="relationship">Relationship information.</param>
    /// <param name="topRecord">Top record being searched.  This may be 
    /// necessary in order to perform certain special processing on objects
    /// related to this.</param>
    /// <param name="topSearchableSelf">Top searchable object self.  This too
    /// may be necessary for performing processing, but only on first level
    /// related objects.</param>
	/// <param name="searchingField">Field being searching.</param>
	public override void PerformSearch(
		SearchContext     searchEngine, 
		ArrayList         searchableObjectStack, 
		string            parentRecordDisplayName, 
		string            parentRecordTypeDisplayName,
		string            relationship,
        object            topRecord,
        object            topSearchableSelf,
		object            searchingField)
	{
	    if (parentRecordDisplayName == null)
	    {
	        parentRecordDisplayName = this.RecordDisplayName;
	    }
	    parentRecordTypeDisplayName = this.RecordTypeDisplayName;
        if (topRecord == null)
        {
            topRecord = this;
        }

        if (topSearchableSelf == null)
	    {
	        topSearchableSelf = this;
	    }
	    base.PerformSearch(
			searchEngine,
			searchableObjectStack,
			parentRecordDisplayName,
			parentRecordTypeDisplayName,
			relationship,
            topRecord,
            topSearchableSelf,
			searchingField);
	}

	/// <summary>
	/// Finds a Calendar based upon its ID.
	/// </summary>
	/// <param name="database">The database context.</param>
	/// <param name="calendarId">The Guid.</param>
	/// <returns>Calendar.</returns>
	public static CalendarRecord LoadById(ProjectDataSet database, 
			System.Guid calendarId)
	{
		return database.Calendars.FindById(calendarId);
	}

	/// <summary>
	/// Finds a Calendar based upon provided select criteria.
	/// </summary>
	/// <param name="database">The database context.</param>
	/// <param name="selectCriteria">The select criteria to use.</param>
    /// <returns>Array list containing zero or more Calendar objects.</returns>
	public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, 
			RecordSelectCriteria selectCriteria)
	{
		return database.Calendars.SelectBase(selectCriteria);
	}

	/// <summary>
	/// Gets a named property.
	/// </summary>
	/// <param name="name">The field name.</param>
	/// <returns>The database field's PropertyInfo object.</returns>
	public override System.Reflection.PropertyInfo GetProperty(string name)
	{	
		return Database.Calendars.GetPropertyInfo(name);
	}
	
	/// <summary>
	/// Gets all properties for this table.
	/// </summary>
	/// <param name="names">The field names to exclude (optional).</param>
	/// <returns>Array of PropertyInfo objects.</returns>
	public override PropertyInfo[] GetProperties(params string[] names)
	{	
		return Database.Calendars.GetPropertyInfos(names);
	}	

	/// <summary>
	/// Gets a record ID from a data row.
	/// </summary>
	/// <param name="dataRow">The data row.</param>
	/// <returns>The record ID.</returns>
	public static object ReadNullableValue(System.Data.DataRow dataRow)
	{
		object recordId = dataRow[DatabaseConstants.CALENDAR_ID_FIELD];
		if (recordId is DBNull)
		{
			return null;
		}
		
		return recordId;
	}

	/// <summary>
	/// Gets a record ID from a data row.
	/// </summary>
	/// <param name="dataRow">The data row.</param>
	/// <param name="dataRowVersion">The data row version to find record id.</param>
	/// <returns>The record ID.</returns>
	public static object ReadNullableVersionedValue(System.Data.DataRow        dataRow, 
	                                                System.Data.DataRowVersion dataRowVersion)
	{
		object recordId = dataRow[DatabaseConstants.CALENDAR_ID_FIELD, 
		                          dataRowVersion];
		if (recordId is DBNull)
		{
			return null;
		}
		
		return recordId;	
	}

	/// <summary>
	/// Retrieves the ID field names--there may be more than one.<p />
	/// 
	/// These are retrieved as a string array since Infragistics inexplicably
	/// requires them as strings, and .NET 2005 will not allow you to coerce
	/// the type to convert to ArrayList.
	/// </summary>
	/// <returns>The ID field names.</returns>
	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		// The key is reported as two ID fields, CalendarId and BaseCalendarId, though RecordId
		// returns only CalendarId.
		string[] arr = new string[]{DatabaseConstants.CALENDAR_ID_FIELD, DatabaseConstants.BASE_CALENDAR_ID_FIELD};
		return new ArrayList(arr);
	}

	#region CopyDeep Overload

	/// <summary>
	/// Copies all contained objects.
	/// </summary>
	/// <param name="newCalendar">The object to copy to.</param>
	/// <param name="objMap">Hashtable</param>
	private void CopyContainedObjects(
		CalendarRecord         newCalendar, 
		Hashtable         objMap) 
	{
		ProjectDataSet database = Database;
		if (database != null)
		{
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(
				    DatabaseConstants.CALENDAR_ID_FIELD, 
				    RecordFilterOperator.Equals, 
				    this.RecordId);
				// Resources that use this calendar are deep-copied, and each copy is attached to
				// the new calendar.
				foreach (Resource businessObject in database.Resources.SelectBase(selectCriteria))
				{
					Resource newBusinessObject = (Resource)this.CopyRelatedRecord(businessObject, DatabaseConstants.CALENDAR_ID_FIELD, objMap);
					if (newBusinessObject != null)
					{
						newBusinessObject.Calendar = newCalendar;
					}
				}
			}
			{
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(
				    DatabaseConstants.CALENDAR_ID_FIELD, 
				    RecordFilterOperator.Equals, 
				    this.RecordId);
				// Special dates are copied next in the same way. Both lists use the same objMap,
				// so a record reached twice maps to one copy.
				foreach (SpecialDate businessObject in database.CalendarSpecialDates.SelectBase(selectCriteria))
				{
					SpecialDate newBusinessObject = (SpecialDate)this.CopyRelatedRecord(businessObject, DatabaseConstants.CALENDAR_ID_FIELD, objMap);
					if (newBusinessObject != null)
					{
						newBusinessObject.Calendar = newCalendar;
					}
				}
            }
		}
	}

	#endregion
	 
	#region Search overrides

	/// <summary>
	/// Deep search helper method.
	/// </summary>
	/// <param name="searchEngine">The search engine.</param>
	/// <param name="parentRecordDisplayName">Parent Record Display Name.</param>
	/// <param name="topRecord">Top record being searched.</param>
    /// <param name="topSearchableSelf">Top searchable object self.</param>
	protected override void DeepSearchHelper(
		SearchContext     searchEngine, 
		string            parentRecordDisplayName, 
		object            topRecord, 
		object            topSearchableSelf)
	{
		ProjectDataSet database = Database;
        if (database != null)
        {
			// Resources are searched first and special dates second. Each step runs only while
			// ContinueSearch is still true.
			if (searchEngine.ContinueSearch &&
                database.IsNotTopSearchableTable(database.Resources))
            {
	            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
	            selectCriteria.AddRecordIdFilter(
	                DatabaseConstants.CALENDAR_ID_FIELD, 
	                RecordFilterOperator.Equals, 
	                RecordId);
	
			    database.Resources.Search(
			        selectCriteria, 
			        searchEngine, 
			        parentRecordDisplayName, 
			        this, 
			        topRecord,
			        topSearchableSelf);
			}
			
			if (searchEngine.ContinueSearch &&
            database.IsNotTopSearchableTable(database.CalendarSpecialDates))
            {
	            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
	            selectCriteria.AddRecordIdFilter(
	                DatabaseConstants.CALENDAR_ID_FIELD, 
	                RecordFilterOperator.Equals, 
	                RecordId);
	
			    database.CalendarSpecialDates.Search(
			        selectCriteria, 
			        searchEngine, 
			        parentRecordDisplayName, 
			        this, 
			        topRecord,
			        topSearchableSelf);
			}
		}
	}

	#endregion

	#region InitializeDatabaseTable Override
	/// <summary>
	/// (Re)initializes the database table reference.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[
			                        DatabaseConstants.DATABASE_FIELD];
			if (database != null)
			{
				SetDatabaseTable(database.Calendars);
			}
		}
	}
	#endregion

	#region Properties

	/// <summary>
	/// Gets or sets the record ID.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return CalendarId;
		}
		set
		{
			CalendarId = (System.Guid)value;
		}
	}

	/// <summary>
	/// Gets or sets the calendar ID.
	/// </summary>
	[FieldName("CalendarId")]
	[Column("CalendarId")]
	public virtual System.Guid CalendarId
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[0], Guid.Empty);
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[0] = value;
				return;
			}
			this[0] = DBNull.Value;
		}
	}

	/// <summary>
	/// Gets or sets the calendar name.
	/// </summary>
	[SearchableField("Name", SearchableFieldType.Text)]
	[FieldName("Name")]
	[Column("Name")]
	public virtual string Name
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[1], string.Empty);
		}
		set
		{
			this[1] = value;
		}
	}

	/// <summary>
	/// Gets or sets whether this is a base calendar.
	/// </summary>
	[Column("IsBaseCalendar")]
	[FieldName("IsBaseCalendar")]
	public virtual bool IsBaseCalendar
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[2], false);
		}
		set
		{
			this[2] = value;
		}
	}

	/// <summary>
	/// Gets or sets the base calendar ID.
	/// </summary>
	[Column("BaseCalendarId")]
	[FieldName("BaseCalendarId")]
	public virtual System.Guid BaseCalendarId
	{
		get
		{
			// An unset base calendar reads as Guid.Empty, not null.
			return ScheduleRecordBase.ValueOrDefault(this[3], Guid.Empty);
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[3] = value;
				return;
			}
			this[3] = DBNull.Value;
		}
	}

	/// <summary>
	/// Loads the base calendar, reusing the cached one while its ID is unchanged.
	/// </summary>
	/// <returns>The base calendar.</returns>
	protected CalendarRecord LoadBaseCalendar()
	{
		// The boxed Guid is never null, so the cache check below turns on whether the ID equals
		// the cached key.
		object baseCalendarId = BaseCalendarId;
		if (baseCalendar != null)
		{
			// While the ID is unchanged, the cached calendar is returned without a lookup. When
			// the ID changes, the cache is dropped and reloaded below.
			if (baseCalendarId != null && baseCalendarId.Equals(baseCalendarKey))
			{
				return baseCalendar;
			}
			baseCalendar = null;
			baseCalendarKey = baseCalendarId;
		}
		ProjectDataSet database = Database;
		// Without a database the last cached value is returned, which is null once the ID has
		// changed.
		if (database != null)
		{
			baseCalendar = database.Calendars.FindById(baseCalendarId);
			baseCalendarKey = baseCalendarId;
		}
		return baseCalendar;
	}

	/// <summary>
	/// Gets the base calendar.
	/// </summary>
	public virtual CalendarRecord BaseCalendar
	{
		get
		{
			return LoadBaseCalendar();
		}
		set
		{
			BaseCalendarId = (null == value) ? Guid.Empty : value.CalendarId;
			baseCalendar = value;
			baseCalendarKey = BaseCalendarId;
		}
	}

	/// <summary>
	/// Gets the special dates of this calendar.
	/// </summary>
	public virtual SpecialDatesCollection SpecialDates
	{
		get
		{
			if (specialDates == null)
			{
				specialDates = CreateSpecialDatesCollection();
			}
			return specialDates;
		}
	}

	/// <summary>
	/// Creates the collection of special dates.
	/// </summary>
	/// <returns>SpecialDatesCollection object.</returns>
	protected virtual SpecialDatesCollection CreateSpecialDatesCollection()
	{
		return new SpecialDatesCollection(this);
	}

	/// <summary>
	/// Gets the record type.
	/// </summary>
	public override int RecordType
	{
		get
		{
			// This must stay equal to GetRecordType.
			return 62;
		}
	}

	/// <summary>
	/// Gets the record type of this class.
	/// </summary>
	/// <returns>The record type.</returns>
	public static int GetRecordType()
	{
		return 62;
	}

	/// <summary>
	/// Gets or sets the owning collection.
	/// </summary>
	public virtual CalendarRecordCollection Collection
	{
		get
		{
			return (CalendarRecordCollection)this.ParentCollection;
		}
		set
		{
			this.ParentCollection = value;
		}
	}

	/// <summary>
	/// Gets the database.
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)DatabaseBase;
		}
	}

	/// <summary>
	/// Gets the record type display name.
	/// </summary>
	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒬᓊᓕᓎᓗᓍᓊᓛ");
		}
	}

	/// <summary>
	/// Gets the record display name.
	/// </summary>
	public override string RecordDisplayName
	{
		get
		{
			return string.Empty;
		}
	}

	#endregion

	/// <summary>
	/// Marker class.
	/// </summary>
	public class CalendarMarker
	{
	}

	// Collections
	/// <summary>
	/// Type specific collection of SpecialDates.
	/// </summary>
	public class SpecialDatesCollection : RecordCollection
	{
		private ProjectDataSet database;
		private CalendarBase specialDates;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="calendar">The parent.</param>
		public SpecialDatesCollection(CalendarBase calendar)
		{
			this.database = calendar.Database;
			specialDates = calendar;
		}
		
		/// <summary>
		/// Gets a select criteria useful for retrieving data records contained 
	    /// within this collection.
		/// </summary>
		/// <returns>RecordSelectCriteria object.</returns>
		public override RecordSelectCriteria GetSelectCriteria()
		{
			// The filter is built on each call, so it follows the calendar's current ID.
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter(DatabaseConstants.CALENDAR_ID_FIELD, 
			        RecordFilterOperator.Equals, specialDates.RecordId);

			return selectCriteria;
		}
		
		/// <summary>
		/// Gets the table object for this collection.
		/// </summary>
		/// <returns>CalendarSpecialDateTable object.</returns>
		public override IRecordTable GetTable()
		{
			return database.CalendarSpecialDates;
		}
		
		/// <summary>
		/// Associates a record with this collection.
		/// </summary>
		/// <param name="businessObject">Record object.</param>
		protected override void AssociateRecord(DataRecord businessObject) 
		{				
			SpecialDate businessObj = (SpecialDate)businessObject; 
			// Linking sets the special date's calendar foreign key, then the cache is cleared so
			// the change shows on the next read.
			businessObj.CalendarId = specialDates.CalendarId;
			
			InvalidateCache();
		}
	}	// SpecialDatesCollection

}	// CalendarBase
