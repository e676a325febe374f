using System;
using System.Data;
using System.Collections;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// Record that one can use to examine/change a time chart area
/// within the project database.
/// </summary>
public class TimeChartArea : ScheduleRecordBase
{
   /// <summary>
   /// Initializes an instance of this type of record for the indicated database.
   /// </summary>
   ///
   /// <param name="database">Database object that the record will belong to.</param>
   public TimeChartArea(ProjectDataSet database)
   {
      // Initialize the database table
      database.TimeChartAreas.InitializeRecord(this);

      // Initialize some fields to default values
      if (!DataRecord.IsValidId(TimeChartAreaId))
      {
         // Gives a record without a valid id a fresh Guid so it has a key before saving.
         TimeChartAreaId = System.Guid.NewGuid();
      }
   }

   /// <summary>
   /// Copy constructor.
   /// </summary>
   /// <param name="other">Record to copy into this one.</param>
   public TimeChartArea(TimeChartArea other)
   {
      // The copy needs the source's database table; a source not bound to a database cannot be
      // copied.
      ProjectDataSet database = other.Database;
      if (database != null)
      {
         database.TimeChartAreas.CopyRecord(other, this);

         // Initialize some fields to default values
         if (!DataRecord.IsValidId(TimeChartAreaId))
         {
            // Runs after the copy, so a copied valid id is kept and only an invalid one is
            // replaced.
            TimeChartAreaId = System.Guid.NewGuid();
         }
      }
      else
      {
         throw new ArgumentException("Copy constructor requires database connection");
      }
   }


   /// <summary>
   /// Constructor used in the creation of RecordViews.
   /// </summary>
   /// <param name="rowView">DataRowView containing the data.</param>
   /// <param name="owner">The collection from which this record comes.</param>
   public TimeChartArea(DataRowView rowView, DataViewRecordList owner)
      : base(rowView, owner)
   {
      // Initialize some fields to default values
      if (!DataRecord.IsValidId(TimeChartAreaId))
      {
         TimeChartAreaId = System.Guid.NewGuid();
      }
   }


   /// <summary>
   /// Constructor used to convert from a DataRow into a complete record object.
   /// </summary>
   /// <param name="row">DataRow containing the data.</param>
   public TimeChartArea(DataRow row)
      : base(row)
   {
      // Initialize some fields to default values
      if (!DataRecord.IsValidId(TimeChartAreaId))
      {
         TimeChartAreaId = System.Guid.NewGuid();
      }
   }


   /// <summary>
   /// Create a copy of the record that holds no references to other records.
   /// </summary>
   /// <returns>Copy of the record without record references.</returns>
   public override DataRecord CopyShallow()
   {
      // The cast works only when this instance is a ChartItem; otherwise it throws
      // InvalidCastException.
      return new ChartItem((ChartItem)this);
   }


   /// <summary>
   /// Creates a copy of the record and any records that it references.
   /// </summary>
   /// <param name="replacements">Hash of original records to replacements to be used when repairing.</param>
   /// <returns>Copy of this record and any referenced records.</returns>
   public override DataRecord CopyDeep(Hashtable replacements)
   {
      if (replacements == null)
      {
         // A null map is replaced so the helper can record original-to-copy pairs.
         replacements = new Hashtable();
      }

      DataRecord copy = CopyShallow();
      // The label record is copied too and the copy is pointed at the new label, so the two areas
      // do not share one label.
      CopyDeepHelper((ChartItem)copy, replacements);

      return copy;
   }


   /// <summary>
   /// Search the record by the specified search context and return the value(s) located in their respective records.
   /// </summary>
   /// <param name="stack">Initialized stack.</param>
   /// <param name="locatedValues">An ArrayList containing copies of the results.</param>
   /// <param name="recordName">The current record name.</param>
   /// <param name="recordType">The current record-type name.</param>
   /// <param name="recordId">The current record ID.</param>
   /// <param name="fieldValues">The current record fields and their corresponding search values.</param>
   /// <param name="searchResult">The result record.</param>
   /// <param name="mappedField">The record which maps to the currently examined search field.</param>
   public override void PerformSearch(SearchContext stack, System.Collections.ArrayList locatedValues, string recordName, string recordType, string recordId, object fieldValues, object searchResult, object mappedField)
   {
      string rName = recordName;
      string rType = recordType;
      object sResult = searchResult;
      object fValues = fieldValues;
      if (rName == null)
      {
         rName = this.RecordDisplayName;
      }
      // The type name is always this record's own, whatever the caller passed.
      rType = this.RecordTypeDisplayName;
      if (sResult == null)
      {
         sResult = this;
      }
      if (fValues == null)
      {
         fValues = this;
      }

      base.PerformSearch(stack, locatedValues, rName, rType, recordId, fValues, sResult, mappedField);
   }


   /// <summary>
   /// Finds a record of this type that exists in the database.
   /// </summary>
   /// <param name="database">database to search</param>
   /// <param name="id">primary key to locate</param>
   /// <returns>Found Record or null</returns>
   public static ChartItem LoadById(ProjectDataSet database,
      Guid id)
   {
      return database.TimeChartAreas.FindById(id);
   }


   /// <summary>
   /// Locates all records of this type that were selected
   /// according to the SelectCriteria.
   /// </summary>
   /// <param name="database">Database to search.</param>
   /// <param name="criteria">Search criteria to use.</param>
   /// <returns>ArrayList of matching Records</returns>
   public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database,
      RecordSelectCriteria criteria)
   {
      return database.TimeChartAreas.SelectBase(criteria);
   }


   /// <summary>
   /// Locates the named property of this record type.
   /// </summary>
   /// <param name="name">Name to locate.</param>
   /// <returns>PropertyInfo object for the name.</returns>
   public override PropertyInfo GetProperty(string name)
   {
      return this.Database.TimeChartAreas.GetPropertyInfo(name);
   }

   /// <summary>
   /// Locates all specified properties.
   /// </summary>
   /// <param name="names">Names to locate</param>
   /// <returns>PropertyInfo objects for each name.</returns>
   public override PropertyInfo[] GetProperties(params string[] names)
   {
      return this.Database.TimeChartAreas.GetPropertyInfos(names);
   }

   /// <summary>
   /// Gets the time chart area id from the data row.
   /// Is null if there isn't one.
   /// </summary>
   /// <param name="dataRow">Data row to examine.</param>
   /// <returns>ID of record, or null if it doesn't exist.</returns>
   public static object ReadNullableValue(DataRow dataRow)
   {
      object id = dataRow["time_chart_area"];
      return id is System.DBNull ? null : id;
   }


   /// <summary>
   /// Gets the time chart area id from the specified data row version.
   /// Returns null if it cannot be located.
   /// </summary>
   /// <param name="dataRow">Data row to examine.</param>
   /// <param name="dataRowVersion">Data row version to examine.</param>
   /// <returns>ID of record, or null if it doesn't exist.</returns>
   public static object ReadNullableVersionedValue(DataRow dataRow, DataRowVersion dataRowVersion)
   {
      object id = dataRow["time_chart_area", dataRowVersion];
      // DBNull becomes null so callers test one empty value.
      return id is System.DBNull ? null : id;
   }


   /// <summary>
   /// Returns an ArrayList of the names of the fields that
   /// identify the Record in the database.
   /// </summary>
   ///
   /// <returns>ArrayList of all fields that identify records uniquely.</returns>
   protected override ArrayList GetIDFieldNames()
   {
      return new ArrayList(new string[] { 
         "time_chart_area",
         "timechartarea",
         StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"),
         StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"),
      });
   }


   /// <summary>
   /// Sets up the copied record's references.
   /// </summary>
   /// <param name="copy">Record that will be changed.</param>
   /// <param name="replacements">Structure that holds of original records to their replacements.</param>
   private void CopyDeepHelper(ChartItem copy, Hashtable replacements)
   {
      ProjectDataSet dbObj = Database;
      if (dbObj != null)
      {
         // Only a valid label id is followed; a record without a label copies with no label.
         if (DataRecord.IsValidId(LabelDataId))
         {
            DataRecord referencedRecord = LabelDataRecord;
            DataRecord copiedReferencedRecord = referencedRecord.CopyDeep(replacements);
            // The copy takes the id of the copied label, not the original's.
            copy.LabelDataId = (System.Guid) copiedReferencedRecord.RecordId;
         }
      }

   }

   /// <summary>
   /// Intentionally empty: no related records are searched.
   /// </summary>
   protected override void DeepSearchHelper(SearchContext stack, string recordId, object fieldValues, object searchResult)
   {
   }
   #region Database Table

   /// <summary>
   /// Binds the record to its database table.
   /// </summary>
   protected override void InitializeDatabaseTable()
   {
      DataSet db = DataSet;
      if (db != null)
      {
		// The dataset keeps its owning ProjectDataSet under the "Database" extended property;
		// without it the record stays unbound.
		ProjectDataSet Db = (ProjectDataSet)db.ExtendedProperties["Database"];
		if (Db != null)
		{
			SetDatabaseTable(Db.TimeChartAreas);
		}
      }
   }
	#endregion // Database Table

   #region Fields

   /// <summary>
   /// Gets/Sets the value of time_chart_area_id.
   /// </summary>
   [Label("RecordId")]
   public override object RecordId
   {
      get
      {
         return TimeChartAreaId;
      }
      set
      {
         TimeChartAreaId = (System.Guid)value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of TimeChartAreaId.
   /// </summary>
   [Column("TimeChartAreaId")]
   [FieldName("TimeChartAreaId")]
   public virtual System.Guid TimeChartAreaId
   {
      // xlat guid from db
      get
      {
         return ScheduleRecordBase.ToGuid(this[0]);
      }

      // xlat guid to db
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
   /// Gets/Sets the value of TimeChartId.
   /// </summary>
   [Column("TimeChartId")]
   [FieldName("TimeChartId")]
   public virtual System.Guid TimeChartId
   {
      // xlat guid from db
      get
      {
         return ScheduleRecordBase.ToGuid(this[1]);
      }

      // xlat guid to db
      set
      {
         if (DataRecord.IsValidId(value))
         {
            this[1] = value;
         }
         else
         {
            this[1] = DBNull.Value;
         }
      }
   }
   /// <summary>
   /// Gets/Sets the value of text.
   /// </summary>
   [SearchableField("Text", SearchableFieldType.String)]
   [Column("Text")]
   [FieldName("Text")]
   public virtual string Text
   {
      // xlat string from db
      get
      {
         return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
      }

      // No need to translate string for db
      set
      {
         this[2] = value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of description.
   /// </summary>
   [SearchableField("Description", SearchableFieldType.String)]
   [Column("Description")]
   [FieldName("Description")]
   public virtual string Description
   {
      // xlat string from db
      get
      {
         return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
      }

      // No need to translate string for db
      set
      {
         this[3] = value;
      }
   }
   /// <summary>
   /// Determines whether a start time has been entered.
   /// </summary>
   [FieldName("HasStartTime")]
   public virtual bool HasStartTime
   {
      get
      {
         bool hasStartTime;
         object o = this[4];
         // Column 4 holds the start time; DBNull means none was entered.
         if ( o is DBNull)
         {
            hasStartTime = false;
         }
         else
         {
            hasStartTime = true;
         }
         return hasStartTime;
      }
   }
   /// <summary>
   /// Gets the start time.
   /// </summary>
   [SearchableField("StartTime", SearchableFieldType.DateTime)]
   [Column("StartTime")]
   [FieldName("StartTime")]
   public virtual DateTime StartTime
   {
      // xlat time from db
      get
      {
         // Check HasStartTime first, since this reads a missing start time as whatever ToDateTime
         // gives for DBNull.
         return ScheduleRecordBase.ToDateTime(this[4]);
      }
      set
      {
         this[4] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of duration.
   /// </summary>
   [Column("Duration")]
   [FieldName("Duration")]
   public virtual TimeSpan Duration
   {
      // xlat TimeSpan from db
      get
      {
         // A missing duration reads as zero.
         return ScheduleRecordBase.ValueOrDefault(this[5], new TimeSpan(0L));
      }

      // No need to translate TimeSpan for db
      set
      {
         this[5] = value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of weekday.
   /// </summary>
   [FieldName("Weekday")]
   public virtual DayOfWeek Weekday
   {
      // xlat weekday from db
      get
      {
         // A missing weekday reads as 0, which is DayOfWeek.Sunday.
         return (DayOfWeek)ScheduleRecordBase.ValueOrDefault(this[6], (int)DayOfWeek.Sunday);
      }
      set
      {
         // Stored as its int value, Sunday 0 to Saturday 6; the cast in the getter does not check
         // the range.
         this[6] = (int)value;
      }
   }
   /// <summary>
   /// Gets/Sets the value of weekday.
   /// </summary>
   [Column("Weekday")]
   public virtual Int32 WeekdayAsint
   {
      get
      {
         return (int)this.Weekday;
      }
      set
      {
         // Same column as Weekday, exposed as an int for the table binding.
         this.Weekday = (DayOfWeek)value;
      }
   }

   /// <summary>
   /// Converts a weekday value to a string.
   /// </summary>
   /// <param name="weekday">Weekday value.</param>
   /// <returns>String the represents the weekday value.</returns>
   public static string GetWeekdayName(DayOfWeek weekday)
   {
      return EnumDescription.GetName(weekday);
   }

   /// <summary>
   /// Converts a string representation of a DayOfWeek value to a actual enum.
   /// </summary>
   /// <param name="weekday">String that should contain a weekday value.</param>
   /// <returns>Weekday enum reprenting the string.</returns>
   public static DayOfWeek ParseWeekday(string weekday)
   {
      return (DayOfWeek)EnumDescription.GetValue(typeof(DayOfWeek), weekday);
   }

   /// <summary>
   /// Gets/Sets the visual value of the weekday.
   /// </summary>
   [FieldName("WeekdayText")]
   [Label("WeekdayText")]
   public virtual string WeekdayText
   {
      get
      {
         return GetWeekdayName(this.Weekday);
      }
      set
      {
         this.Weekday = ParseWeekday(value);
      }
   }

   /// <summary>
   /// Gets/Sets the value of result_area_id.
   /// </summary>
   [Column("ResultAreaId")]
   [FieldName("ResultAreaId")]
   public virtual System.Guid ResultAreaId
   {
      // xlat guid from db
      get
      {
         return ScheduleRecordBase.ToGuid(this[7]);
      }

      // xlat guid to db
      set
      {
         if (DataRecord.IsValidId(value))
         {
            this[7] = value;
         }
         else
         {
            this[7] = DBNull.Value;
         }
      }
   }
   /// <summary>
   /// Gets/Sets the value of labeldataid.
   /// </summary>
   [Column("LabelDataId")]
   [FieldName("LabelDataId")]
   public virtual System.Guid LabelDataId
   {
      // xlat guid from db
      get
      {
         return ScheduleRecordBase.ToGuid(this[8]);
      }

      // xlat guid to db
      set
      {
		 if (DataRecord.IsValidId(value))
		 {
			 this[8] = value;
		 }
		 else
		 {
			// The old label is loaded before the id is cleared, since afterwards the lookup could
			// no longer find it.
			DataRecord cache = LoadLabelData();
			this[8] = DBNull.Value;
			if (cache != null)
			{
				// Clearing the link deletes the label record, so a label belongs to one area and
				// goes with it.
				cache.DeleteRecord(false, true);
			}
		 }
      }
   }
   /// <summary>
   /// Gets/Sets the value of WeekOffset.
   /// </summary>
   [Column("WeekOffset")]
   [FieldName("WeekOffset")]
   public virtual int WeekOffset
   {
      // xlat int from db
      get
      {
         // A missing week offset reads as 0.
         return ScheduleRecordBase.ValueOrDefault(this[9], 0);
      }

      // No need to translate int for db
      set
      {
         this[9] = value;
      }
   }
   #endregion // Fields

   #region RelatedObject Lookups

   /// <summary>
   /// TimeChart Related object lookup cache
   /// </summary>
   TimeChart _TimeChartCache = null;
   /// <summary>
   /// TimeChart cache record id 
   /// </summary>
   object _TimeChartCacheV = null;
   /// <summary>
   /// Accesses the TimeChart related record.
   /// </summary>
   protected TimeChart LoadTimeChart()
   {
      // Check cache
      object id = this.TimeChartId;
      // The cache answers only while the id matches the one it was loaded for; a changed id forces
      // a new lookup.
      if (_TimeChartCache != null)
      {
         if (id != null && id.Equals(_TimeChartCacheV))
         {
            return _TimeChartCache;
         }
         // Remove invalid cache reference to allow lookup
         _TimeChartCache = null;
         _TimeChartCacheV = id;
      }

      // Cache miss; find result
      ProjectDataSet database = Database;
      // Without a database nothing is looked up and the cleared cache gives null.
      if (database != null) // some systems expect null record rather than exception from the lookup
      {
         _TimeChartCache = database.TimeCharts.FindById(id);
         _TimeChartCacheV = id;
      }
      return _TimeChartCache;
   }
   /// <summary>
   /// Accesses the TimeChart related record.
   /// </summary>
   public virtual TimeChart TimeChart
   {
      get
      {
         return LoadTimeChart();
      }
   }
   /// <summary>
   /// ResultArea Related object lookup cache
   /// </summary>
   ResultArea _ResultAreaCache = null;
   /// <summary>
   /// ResultArea cache record id 
   /// </summary>
   object _ResultAreaCacheV = null;
   /// <summary>
   /// Accesses the ResultArea related record.
   /// </summary>
   protected ResultArea LoadResultArea()
   {
      // Check cache
      object id = this.ResultAreaId;
      if (_ResultAreaCache != null)
      {
         if (id != null && id.Equals(_ResultAreaCacheV))
         {
            return _ResultAreaCache;
         }
         // Remove invalid cache reference to allow lookup
         _ResultAreaCache = null;
         _ResultAreaCacheV = id;
      }

      // Cache miss; find result
      ProjectDataSet database = Database;
      if (database != null) // some systems expect null record rather than exception from the lookup
      {
         _ResultAreaCache = database.ResultAreas.FindById(id);
         _ResultAreaCacheV = id;
      }
      return _ResultAreaCache;
   }
   /// <summary>
   /// Accesses the ResultArea related record.
   /// </summary>
   public virtual ResultArea ResultArea
   {
      get
      {
         return LoadResultArea();
      }
   }
   /// <summary>
   /// LabelData Related object lookup cache
   /// </summary>
   ColorRecord _LabelDataCache = null;
   /// <summary>
   /// LabelData cache record id 
   /// </summary>
   object _LabelDataCacheV = null;
   /// <summary>
   /// Accesses the LabelData related record.
   /// </summary>
   protected ColorRecord LoadLabelData()
   {
      // Check cache
      object id = this.LabelDataId;
      if (_LabelDataCache != null)
      {
         if (id != null && id.Equals(_LabelDataCacheV))
         {
            return _LabelDataCache;
         }
         // Remove invalid cache reference to allow lookup
         _LabelDataCache = null;
         _LabelDataCacheV = id;
      }

      // Cache miss; find result
      ProjectDataSet database = Database;
      if (database != null) // some systems expect null record rather than exception from the lookup
      {
         _LabelDataCache = database.LabelData.FindById(id);
         _LabelDataCacheV = id;
      }
      return _LabelDataCache;
   }
   /// <summary>
   /// Accesses the LabelData related record.
   /// </summary>
   public virtual ColorRecord LabelDataRecord
   {
      get
      {
         return LoadLabelData();
      }
      set
      {
         LabelDataId = (null == value) ? Guid.Empty : (Guid)value.RecordId;
      }
   }
   #endregion // RelatedObject Lookups

   #region Record Info

   /// <summary>
   /// Gets the type associated with the TimeChartArea.
   /// </summary>
   public override int RecordType
   {
      get
      {
         // Must match the number returned by GetRecordType.
         return 58;
      }
   }

   /// <summary>
   /// Gets the type number of this kind of record.
   /// </summary>
   [System.Runtime.CompilerServices.SpecialName]
   public static int GetRecordType()
   {
      // Same type number as RecordType, 58, offered without an instance.
      return 58;
   }

   /// <summary>
   /// Gets/Sets the Collection for this record.
   /// </summary>
   public virtual TimeChartAreaRecordList Collection
   {
      get { return (TimeChartAreaRecordList)ParentCollection; }
      set { ParentCollection = value; }
   }

   /// <summary>
   /// Gets the database for this record.
   /// </summary>
   public virtual ProjectDataSet Database
   {
      get { return (ProjectDataSet)DatabaseBase; }
   }

   /// <summary>
   /// Gets the type name for this type of record.
   /// </summary>
   public override string RecordTypeDisplayName
   {
      get
      {
         return "Time Chart Area";
      }
   }

   /// <summary>
   /// Gets the display name for the tab control.
   /// </summary>
   public override string RecordDisplayName
   {
      get
      {
         return string.Empty;
      }
   }
   #endregion // Record Info

   /// <summary>
   /// Type information for time chart area records.
   /// </summary>
   public class TimeChartAreaInfo
   {
   }
}
