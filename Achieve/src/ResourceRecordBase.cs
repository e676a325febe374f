using System;
using Dalriza;
using Dalriza.Record;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Reflection; //for PropertyInfo
using System.Linq;
using Dalriza.Achieve.PTA;

#region ResourceRecordBase

	/// <summary>
	/// Represents a Resource record.
	/// </summary>
	/// <remarks>
	/// Resources are all things that you depend upon to produce the items you are
	/// making.  Think of them as anything you require that must be paid for or used in
	/// order to do what you do.  Resources typically include people, facilities,
	/// raw material, services and equipment.
	///
	/// <para>In terms of task management, Resources are typically people.</para>
	/// </remarks>
	public partial class ResourceRecordBase : ScheduleRecordBase
	{
		private CalendarRecord _cachedCalendar;
		private Contact _cachedContact;
		private ProjectTeamRoleCollection _projectTeamRoles;
		private ResourceAvailabilityCollection _resourceAvailabilityRecords;
		private ResourcePoolCollection _resourcePools;
		private TaskWorkResourceCollection _taskWorkResources;
		private object _cachedCalendarId;
		private object _cachedContactId;
		#region RTTI

	    /// <summary>
        /// Gets the record type number of this record.
        /// </summary>
        public override int RecordType
        {
            get { return 17; }
        }

		/// <summary>
		/// Gets the record type number of resource records.
		/// </summary>
		public static int GetRecordType ()
		{
			return 17;
		}

		/// <summary>
		/// Gets the display name of this record type.
		/// </summary>
		public override string RecordTypeDisplayName
		{
			get { return StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎ"); }
		}

		/// <summary>
		/// Gets the display name of this record.
		/// </summary>
		public override string RecordDisplayName
		{
			get { return string.Empty; }
		}

		#endregion RTTI
		#region ctors

		/// <summary>
		/// Creates a Resource object that is part of the specified Database.
		/// </summary>
		/// <param name="database">Database this object will belong to.</param>
        public ResourceRecordBase ( ProjectDataSet database )
		{
			database.Resources.InitializeRecord(this);

			// Every record needs an id. If initialization left ResourceId without a valid Guid, a
			// new one is generated here.
			if (false == DataRecord.IsValidId(ResourceId))
				ResourceId = Guid.NewGuid();
		}

        /// <summary>
        /// Intializing the  new Resource based on an existing Resource.
        /// </summary>
        /// <param name="resource"></param>
	    public ResourceRecordBase(ResourceRecordBase resource)
		{
            // A copy can only be made from a resource that belongs to a database. Without one, an
            // ArgumentException is thrown instead of returning a record with no table behind it.
            ProjectDataSet database = resource.Database;
            if (database != null)
            {
                database.Resources.CopyRecord(resource, this);
                // The copy gets its own Guid when initialization did not supply one, so the copy
                // never shares the source's id through this path.
                if (false == DataRecord.IsValidId(ResourceId))
                    ResourceId = Guid.NewGuid();
            }
            else
                throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}

        /// <summary>
		/// Creates a Resource object that is based on a row view.
		/// </summary>
		/// <param name="rowView"><see cref="DataRowView"></see> for this database table object.</param>
		/// <param name="owner">Record this object belongs to.</param>
		public ResourceRecordBase ( DataRowView rowView , DataViewRecordList owner ) : base (rowView, owner)
		{
			// Rows loaded without a usable id get a fresh Guid, which keeps RecordId usable for
			// the related-table filters below.
			if ( ! DataRecord.IsValidId(ResourceId))
				ResourceId = Guid.NewGuid();
		}

		/// <summary>
		/// Creates a Resource object that is based on an existing row.
		/// </summary>
		/// <param name="row"><see cref="DataRow"></see> for this database table object.</param>
		public ResourceRecordBase ( DataRow row ) : base (row)
		{
			if ( ! DataRecord.IsValidId(ResourceId))
				ResourceId = Guid.NewGuid();
		}

		/// <summary>
		/// Makes a shallow copy of this Resource
		/// </summary>
		/// <returns>A copy of a Resource</returns>
		public override DataRecord CopyShallow ()
		{
			return new Resource ((Resource) this);
		}

		/// <summary>
		/// Make a deep copy of a Resource together with its owned records.
		/// </summary>
		/// <param name="copiedRecords">Hashtable of copied records.  Passing null will
		/// create this parameter.</param>
		/// <returns>A copy of a Resource</returns>
		public override DataRecord CopyDeep (Hashtable copiedRecords)
		{
			// One hashtable is shared across the whole recursive copy, so a record reached twice
			// is copied only once and cycles end.
			if (null == copiedRecords)
				copiedRecords = new Hashtable ();

			// The shallow copy comes first because the owned records are re-pointed at it. Copying
			// subordinates before it existed would leave them nothing to attach to.
			DataRecord newResource = this.CopyShallow ();
			CopyOwnedSubordinates ((Resource) newResource, copiedRecords);

			return newResource;
		}

		#endregion ctors

		#region overrides

		/// <summary>
		/// Performs a search of the records in the database that are related to this Resource
		/// </summary>
		/// <param name="searchResults">This will contain the search results.
		/// Passing it in allows you to cascade multiple search results together.</param>
		/// <param name="resultCollection"></param>
		/// <param name="description">Description of the current search.  Can be null.</param>
		/// <param name="recordType"></param>
		/// <param name="searchStart">Object that starts off the search or null.</param>
		/// <param name="searchCaller">Object doing the calling or null.</param>
		public override void PerformSearch(SearchContext searchResults, ArrayList resultCollection, string description, string recordType, string filter, object searchStart, object searchCaller, object context)
		{
			if (description == null)
				description = this.RecordDisplayName;

			// The caller's recordType is always replaced with this type's display name.
			recordType = RecordTypeDisplayName;
			if (searchStart == null)
				searchStart = this;

			if (searchCaller == null)
				searchCaller = this;

			base.PerformSearch(searchResults, resultCollection, description, recordType, filter, searchStart, searchCaller, context);
		}

		#endregion overrides

		/// <summary>
		///  Gets a Resource based on its unique identifier.
		/// </summary>
		/// <param name="database">Database to look for the Resource object.</param>
		/// <param name="resourceId">Unique ID of this row.</param>
		/// <returns>An existing Resource if it exists, null otherwise.</returns>
		public static Resource LoadById ( ProjectDataSet database , Guid resourceId )
		{
			return database.Resources.FindById(resourceId);
		}

		/// <summary>
		/// Searches for and returns records that meets the specified selection criteria.
		/// </summary>
		/// <param name="database">Database to search.</param>
		/// <param name="criteria">Selection criteria used to search for records.</param>
		/// <returns>List of the records that match the search criteria.</returns>
		public static ArrayList LoadByCriteria ( ProjectDataSet database , RecordSelectCriteria criteria )
		{
			return database.Resources.SelectBase(criteria);
		}

        /// <summary>
        /// Returns the PropertyInfo for a given name.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        public override PropertyInfo GetProperty(string name)
        {
            ProjectDataSet database = this.Database;
            
            return database.Resources.GetPropertyInfo(name);

        }

        /// <summary>
        /// Returns a PropertyInfo for each of the specified names passed in.
        /// </summary>
        /// <param name="names">Names of the properties.</param>
        public override PropertyInfo[] GetProperties(params string[] names)
        {
            ProjectDataSet database = this.Database;
            
            return database.Resources.GetPropertyInfos(names);

        }

		#region Database

        /// <summary>
		/// Gets the resource id stored in the row.
		/// </summary>
		/// <returns>The value, or null if the field is empty.</returns>
		public static object ReadNullableValue ( DataRow dataRow )
		{
			// DBNull is mapped to null, so callers test for null rather than DBNull.
			object obj = dataRow [StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ")];
			if (obj is DBNull)
				return null;
			return obj;
        }

		/// <summary>
		/// Gets the resource id stored in the specified version of the row.
		/// </summary>
		/// <returns>The value, or null if the field is empty.</returns>
		public static object ReadNullableVersionedValue ( DataRow dataRow , DataRowVersion version )
		{
			object obj = dataRow [StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), version];
			if (obj is DBNull)
				return null;
			return obj;
		}

		/// <summary>
		/// Get a list of ID columns in the database that represents a complete ID identifier
		/// for this table object.
		/// </summary>
		/// <returns>An ArrayList containing strings of IDs in the database.</returns>
		protected override ArrayList GetIDFieldNames()
		{
			// The three names together form the full id of this table object. Changing their order
			// or content changes how records are identified.
			return new ArrayList (
				new string [] {
					StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),
					StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"),
					StringDecoder.Decode("ᒬᓊᓕᓎᓗᓍᓊᓛᒲᓍ")});

		}

        /// <summary>
        /// Helper function to handle copying all owned subordinates from one Resource to another.
        /// </summary>
        /// <param name="otherResource">Resource to put the copy of the owned subordinates into.</param>
        /// <param name="copiedRecords">Hashtable of recods that have already been copied.  This
        /// prevents infinite recursion.</param>
		private void CopyOwnedSubordinates ( Resource otherResource , Hashtable copiedRecords )
		{
			// Without a database there is nothing to select, so the copy keeps no subordinates.
			ProjectDataSet database = Database;

			if (database != null)
			{
				RecordSelectCriteria selectCriteria;

				// Each related table is selected by this record's id. Every copy that
				// CopyRelatedRecord returns is re-pointed at the new resource, and a null result
				// (for example, one already handled) is skipped.
				selectCriteria = new RecordSelectCriteria (true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

				foreach ( ProjectEntity object1 in database.Projects.SelectBase(selectCriteria))
				{
					ProjectEntity otherProject = (ProjectEntity) CopyRelatedRecord (object1, StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), copiedRecords);

					if (null != otherProject)
						otherProject.DefaultResourceId = otherResource.ResourceId;
				}

				selectCriteria = new RecordSelectCriteria (true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

				foreach ( ScheduleRecord object1 in database.ProjectTimeCommitments.SelectBase(selectCriteria))
				{
					ScheduleRecord otherScheduleRecord = (ScheduleRecord) CopyRelatedRecord (object1, StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), copiedRecords);

					if (null != otherScheduleRecord)
						otherScheduleRecord.ResourceId = otherResource.ResourceId;
				}

				selectCriteria = new RecordSelectCriteria (true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

				foreach ( SortableAvailability object1 in database.ResourceAvailabilities.SelectBase(selectCriteria))
				{
					SortableAvailability otherAvailability = (SortableAvailability) CopyRelatedRecord (object1, StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), copiedRecords);

					if (null != otherAvailability)
						otherAvailability.ResourceId = otherResource.ResourceId;
				}

				selectCriteria = new RecordSelectCriteria (true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

				foreach ( PooledResourceRecord object1 in database.PooledResources.SelectBase(selectCriteria))
				{
					PooledResourceRecord otherPooledResource = (PooledResourceRecord) CopyRelatedRecord (object1, StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), copiedRecords);

					if (null != otherPooledResource)
						otherPooledResource.ResourceId = otherResource.ResourceId;
				}

				selectCriteria = new RecordSelectCriteria (true);
				selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

				foreach ( TaskResource object1 in database.TaskResources.SelectBase(selectCriteria))
				{
					TaskResource otherTaskResource = (TaskResource) CopyRelatedRecord (object1, StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), copiedRecords);

					if (null != otherTaskResource)
						otherTaskResource.ResourceId = otherResource.ResourceId;
				}
			}
		}

        /// <summary>
		/// Helper function for DeepSearchHelper that preforms a search on
		/// all instances that reference the record that this object represents.
		/// </summary>
		/// <param name="results">This will contain all the results.</param>
		/// <param name="description">Description of the current search.  Can be null.</param>
		/// <param name="searchStart">Object that starts off the search or null.</param>
		/// <param name="searchCaller">Object doing the calling or null.</param>
		protected override void DeepSearchHelper ( SearchContext results , string description , object searchStart , object searchCaller )
		{
			// Without a database no referencing records can be searched.
			ProjectDataSet database = Database;

			if (null != database)
			{
				RecordSelectCriteria selectCriteria;

				// ContinueSearch is checked again before each table so a search that has been
				// stopped skips the remaining tables.
				if ( results.ContinueSearch && database.IsNotTopSearchableTable(database.Projects) )
				{
					selectCriteria = new RecordSelectCriteria (true);
					selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

					database.Projects.Search(selectCriteria, results, description, this, searchStart, searchCaller);
				}

				if ( results.ContinueSearch && database.IsNotTopSearchableTable(database.ProjectTimeCommitments) )
				{
					selectCriteria = new RecordSelectCriteria (true);
					selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

					database.ProjectTimeCommitments.Search(selectCriteria, results, description, this, searchStart, searchCaller);
				}

				if ( results.ContinueSearch && database.IsNotTopSearchableTable(database.ResourceAvailabilities) )
				{
					selectCriteria = new RecordSelectCriteria (true);
					selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

					database.ResourceAvailabilities.Search(selectCriteria, results, description, this, searchStart, searchCaller);
				}

				if ( results.ContinueSearch && database.IsNotTopSearchableTable(database.PooledResources) )
				{
					selectCriteria = new RecordSelectCriteria (true);
					selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

					database.PooledResources.Search(selectCriteria, results, description, this, searchStart, searchCaller);
				}

				if ( results.ContinueSearch && database.IsNotTopSearchableTable(database.TaskResources) )
				{
					selectCriteria = new RecordSelectCriteria (true);
					selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"),RecordFilterOperator.Equal,RecordId);

					database.TaskResources.Search(selectCriteria, results, description, this, searchStart, searchCaller);
				}
			}
		}

		/// <summary>
		/// If the underlying data source provided a DataSet, it can hold extended properties with information
        /// on how to get to that DataSet.  If so, then initialize the table field in the database object for that table.
		/// </summary>
		protected override void InitializeDatabaseTable ()
		{
			DataSet dataSet = DataSet;
			if (null != dataSet)
			{
				// The database object is read from the DataSet's extended properties. When it is
				// absent the table field stays unset.
				ProjectDataSet database = (ProjectDataSet) dataSet.ExtendedProperties [StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
				if (null != database)
				{
					SetDatabaseTable (database.Resources);
				}
			}
		}

		/// <summary>
		/// Gets or sets the collection this record belongs to.
		/// </summary>
		public virtual ResourceCollection Collection
		{
			get { return (ResourceCollection) this.ParentCollection; }
			set { this.ParentCollection = value; }
		}

		/// <summary>
		/// Gets the database this record belongs to.
		/// </summary>
		public virtual ProjectDataSet Database
		{
			get { return (ProjectDataSet) DatabaseBase; }
		}

		#endregion Database

		#region Fields

		/// <summary>
		/// Get/Set the unique identifier of this record.
		/// </summary>
		[Label("RecordId")]
		public override object RecordId
		{
			get { return ResourceId; }
			// The cast throws if a non-Guid value is assigned to RecordId.
			set { ResourceId = (Guid) value; }
		}

        /// <summary>
		/// Get/Set the ResourceId value.
		/// </summary>
		[FieldName("ResourceId")]
		[Column("ResourceId")]
		public virtual Guid ResourceId
		{
			get
			{
				object value = base [0];
				// A DBNull or non-Guid cell reads as Guid.Empty. The setter stores DBNull for any
				// value IsAGuid rejects, so the column never holds an invalid Guid.
				return value is Guid ? (Guid) value : Guid.Empty;
			}
			set
			{
				if (DataRecord.IsValidId(value))
				{
					base [0] = value;
				}
				else
				{
					base [0] = DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Get/Set the ContactId value.
		/// </summary>
		[FieldName("ContactId")]
		[Column("ContactId")]
		public virtual Guid ContactId
		{
			get
			{
				object value = base [1];
				return value is Guid ? (Guid) value : Guid.Empty;
			}
			set
			{
				if (DataRecord.IsValidId(value))
				{
					base [1] = value;
				}
				else
				{
					base [1] = DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Get/Set the ResourceName value.
		/// </summary>
		[Column("ResourceName")]
		[FieldName("ResourceName")]
		[SearchableField("ResourceName", SearchableFieldType.Text)]
		public virtual string ResourceName
		{
			get { return ScheduleRecordBase.ValueOrDefault(base [2], String.Empty); }
			set { base [2] = value; }
		}

		/// <summary>
		/// Get/Set the MaxUnits value.
		/// </summary>
		[FieldName("MaxUnits")]
		[Column("MaxUnits")]
		public virtual int MaxUnits
		{
			// An empty field reads as 10000, the same full value that Overhead subtracts from.
			get { return ScheduleRecordBase.ValueOrDefault(base [3], 10000); }
			set { base [3] = value; }
		}

		/// <summary>
		/// Get/Set the Effectiveness value.
		/// </summary>
		[FieldName("Effectiveness")]
		[Column("Effectiveness")]
		public virtual int Effectiveness
		{
			get { return ScheduleRecordBase.ValueOrDefault(base [4], 10000); }
			set { base [4] = value; }
		}

		/// <summary>
		/// Get/Set the WorkHoursMonday value.
		/// </summary>
		[FieldName("WorkHoursMonday")]
		[Column("WorkHoursMonday")]
		public virtual int WorkHoursMonday
		{
			// An empty weekday field reads as 480. Saturday and Sunday read as 0 instead.
			get { return ScheduleRecordBase.ValueOrDefault(base [5], 480); }
			set { base [5] = value; }
		}

		/// <summary>
		/// Get/Set the WorkHoursTuesday value.
		/// </summary>
		[FieldName("WorkHoursTuesday")]
		[Column("WorkHoursTuesday")]
		public virtual int WorkHoursTuesday
		{
			get { return ScheduleRecordBase.ValueOrDefault(base [6], 480); }
			set { base [6] = value; }
		}

		/// <summary>
		/// Get/Set the WorkHoursWednesday value.
		/// </summary>
		[FieldName("WorkHoursWednesday")]
		[Column("WorkHoursWednesday")]
		public virtual int WorkHoursWednesday
		{
			get { return ScheduleRecordBase.ValueOrDefault(base [7], 480); }
			set { base [7] = value; }
		}

		/// <summary>
		/// Get/Set the WorkHoursThursday value.
		/// </summary>
		[Column("WorkHoursThursday")]
		[FieldName("WorkHoursThursday")]
		public virtual int WorkHoursThursday
		{
			get { return ScheduleRecordBase.ValueOrDefault(base [8], 480); }
			set { base [8] = value; }
		}

		/// <summary>
		/// Get/Set the WorkHoursFriday value.
		/// </summary>
		[FieldName("WorkHoursFriday")]
		[Column("WorkHoursFriday")]
		public virtual int WorkHoursFriday
		{
			get { return ScheduleRecordBase.ValueOrDefault(base [9], 480); }
			set { base [9] = value; }
		}

		/// <summary>
		/// Get/Set the WorkHoursSaturday value.
		/// </summary>
		[Column("WorkHoursSaturday")]
		[FieldName("WorkHoursSaturday")]
		public virtual int WorkHoursSaturday
		{
			// Weekend days default to 0 when the field is empty.
			get { return ScheduleRecordBase.ValueOrDefault(base [10], 0); }
			set { base [10] = value; }
		}

		/// <summary>
		/// Get/Set the WorkHoursSunday value.
		/// </summary>
		[Column("WorkHoursSunday")]
		[FieldName("WorkHoursSunday")]
		public virtual int WorkHoursSunday
		{
			get { return ScheduleRecordBase.ValueOrDefault(base [11], 0); }
			set { base [11] = value; }
		}

		/// <summary>
		/// Get/Set the Description value.
		/// </summary>
		[SearchableField("Description", SearchableFieldType.Text)]
		[FieldName("Description")]
		[Column("Description")]
		public virtual string Description
		{
			get { return ScheduleRecordBase.ValueOrDefault(base [12], String.Empty); }
			set { base [12] = value; }
		}

		/// <summary>
		/// Get/Set the CalendarId value.
		/// </summary>
		[FieldName("CalendarId")]
		[Column("CalendarId")]
		public virtual Guid CalendarId
		{
			get
			{
				object value = base [13];
				return value is Guid ? (Guid) value : Guid.Empty;
			}
			set
			{
				if (DataRecord.IsValidId(value))
				{
					base [13] = value;
				}
				else
				{
					base [13] = DBNull.Value;
				}
			}
		}

		#endregion Fields
		#region References

		/// <summary>
		/// Gets the <see cref="Contact">Contact</see> object that this
		/// object has a reference to.
		/// </summary>
		/// <returns><see cref="Contact">Contact</see> that pertains to this object.</returns>
		protected Contact LoadContact ()
		{
			object value = ContactId;

			// The cached contact is reused only while ContactId still equals the id it was loaded
			// for. Otherwise the cache is cleared and the contact is fetched again.
			if (null != _cachedContact)
			{
				if (null != value  &&  value.Equals(_cachedContactId))
					return _cachedContact;

				_cachedContact = null;
				_cachedContactId = value;
			}

			// With no database the method returns the cleared cache, which is null.
			ProjectDataSet database = Database;
			if (null != database)
			{
				_cachedContact = database.Contacts.FindById (value);
				_cachedContactId = value;
			}

			return _cachedContact;
		}

		/// <summary>
		/// Gets the <see cref="Contact">Contact</see> object that this
		/// object has a reference to.
		/// </summary>
		/// <value><see cref="Contact">Contact</see> that pertains to this object.</value>
		public virtual Contact Contact
		{
			get { return LoadContact (); }
		}

		#endregion References

		#region ExternalRefs

		/// <summary>
		/// Gets the calendar object that this object has a reference to.
		/// </summary>
		/// <returns>Calendar that pertains to this object.</returns>
		protected CalendarRecord LoadCalendar ()
		{
			object value = CalendarId;

			// The calendar cache follows the same rule as the contact cache: it is reused only
			// while CalendarId matches the cached id.
			if (null != _cachedCalendar)
			{
				if (null != value  &&  value.Equals(_cachedCalendarId))
					return _cachedCalendar;

				_cachedCalendar = null;
				_cachedCalendarId = value;
			}

			ProjectDataSet database = Database;
			if (null != database)
			{
				_cachedCalendar = database.Calendars.FindById (value);
				_cachedCalendarId = value;
			}

			return _cachedCalendar;
		}

		/// <summary>
		/// Gets or sets the calendar object that this object has a reference to.
		/// </summary>
		/// <value>Calendar that pertains to this object.</value>
		public virtual CalendarRecord Calendar
		{
			get { return LoadCalendar (); }
			// Assigning null stores Guid.Empty, which the CalendarId setter writes as DBNull when
			// IsAGuid rejects it.
			set { CalendarId = (null == value) ? Guid.Empty : (Guid) value.RecordId; }
		}

		#endregion ExternalRefs
		#region Collections

		/// <summary>
		/// This property gives a handle to the project team roles of this resource.
		/// </summary>
		/// <value>A handle to the project team roles referenced by this object.</value>
		public virtual ProjectTeamRoleCollection ProjectTeamRoles
		{
			get
			{
				// Each related collection is created lazily on first access and then reused for
				// the life of this record.
				if (null == _projectTeamRoles)
					_projectTeamRoles = CreateProjectTeamRolesCollection();
				return _projectTeamRoles;
			}
		}

	    /// <summary>
	    /// This is a virtual method used to create the project team roles collection owned by this object.
	    /// </summary>
	    /// <returns>A newly instantiated collection of the right type.</returns>
	    protected virtual ProjectTeamRoleCollection CreateProjectTeamRolesCollection()
        {
            return new ProjectTeamRoleCollection(this);
        }

        /// <summary>
		/// This property gives a handle to the availability records of this resource.
		/// </summary>
		/// <value>A handle to the availability records referenced by this object.</value>
		public virtual ResourceAvailabilityCollection ResourceAvailabilityRecords
		{
			get
			{
				if (null == _resourceAvailabilityRecords)
					_resourceAvailabilityRecords = CreateResourceAvailabilityRecordsCollection();
				return _resourceAvailabilityRecords;
			}
		}

	    /// <summary>
	    /// This is a virtual method used to create the availability collection owned by this object.
	    /// </summary>
	    /// <returns>A newly instantiated collection of the right type.</returns>
	    protected virtual ResourceAvailabilityCollection CreateResourceAvailabilityRecordsCollection()
        {
            return new ResourceAvailabilityCollection(this);
        }

        /// <summary>
		/// This property gives a handle to the resource pools this resource belongs to.
		/// </summary>
		/// <value>A handle to the resource pools referenced by this object.</value>
		public virtual ResourcePoolCollection ResourcePools
		{
			get
			{
				if (null == _resourcePools)
					_resourcePools = CreateResourcePoolsCollection();
				return _resourcePools;
			}
		}

	    /// <summary>
	    /// This is a virtual method used to create the resource pools collection owned by this object.
	    /// </summary>
	    /// <returns>A newly instantiated collection of the right type.</returns>
	    protected virtual ResourcePoolCollection CreateResourcePoolsCollection()
        {
            return new ResourcePoolCollection(this);
        }

        /// <summary>
		/// This property gives a handle to the task work resources of this resource.
		/// </summary>
		/// <value>A handle to the task work resources referenced by this object.</value>
		public virtual TaskWorkResourceCollection TaskWorkResources
		{
			get
			{
				if (null == _taskWorkResources)
					_taskWorkResources = CreateTaskWorkResourcesCollection();
				return _taskWorkResources;
			}
		}

	    /// <summary>
	    /// This is a virtual method used to create the task work resources collection owned by this object.
	    /// </summary>
	    /// <returns>A newly instantiated collection of the right type.</returns>
	    protected virtual TaskWorkResourceCollection CreateTaskWorkResourcesCollection()
        {
            return new TaskWorkResourceCollection(this);
        }

        #endregion Collections

		#region Nested types

		public class ResourceMarkerBase
		{
			public ResourceMarkerBase()
			{
			}
		}

		/// <summary>
		/// Team roles of a resource.
		/// </summary>
		public partial class ProjectTeamRoleCollection : RecordCollection
		{
			private ProjectDataSet _database;
			private ResourceRecordBase _resource;
			public ProjectTeamRoleCollection(ResourceRecordBase resource)
			{
				// The collection captures the database when it is built, so a resource must
				// already belong to a database for these collections to reach their tables.
				this._database = resource.Database;
				_resource = resource;
			}

			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria(true);
				criteria.AddRecordIdFilter(StringDecoder.Decode("ᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.Equal, _resource.RecordId);
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return this._database.TeamRoles;
			}

			protected override void AssociateRecord(DataRecord record)
			{
				TeamRoleRecord teamRole = (TeamRoleRecord) record;
				// Associating a team role writes this resource's id into the role. InvalidateCache
				// then makes the next read reselect.
				teamRole.WorkResourceId = _resource.ResourceId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord record)
			{
				((TeamRoleRecord) record).WorkResourceId = Guid.Empty;
				InvalidateCache();
			}
		}

		/// <summary>
		/// Availability records of a resource.
		/// </summary>
		public partial class ResourceAvailabilityCollection : RecordCollection
		{
			private ProjectDataSet _database;
			private ResourceRecordBase _resource;
			public ResourceAvailabilityCollection(ResourceRecordBase resource)
			{
				this._database = resource.Database;
				_resource = resource;
			}

			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria(true);
				criteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.Equal, _resource.RecordId);
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return this._database.ResourceAvailabilities;
			}

			protected override void AssociateRecord(DataRecord record)
			{
				SortableAvailability availability = (SortableAvailability) record;
				availability.ResourceId = _resource.ResourceId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord record)
			{
				((SortableAvailability) record).ResourceId = Guid.Empty;
				InvalidateCache();
			}
		}

		/// <summary>
		/// Resource pools a resource belongs to.
		/// </summary>
		public partial class ResourcePoolCollection : RecordCollection
		{
			private ProjectDataSet _database;
			private ResourceRecordBase _resource;
			private RecordSelectCriteria _selectCriteria;
			public ResourcePoolCollection(ResourceRecordBase resource)
			{
				this._database = resource.Database;
				_resource = resource;
				// The filter is built once, using the RecordId at construction time. A later
				// change to ResourceId is not reflected in this collection's selection.
				_selectCriteria = new RecordSelectCriteria(true);
				_selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.Equal, _resource.RecordId);
			}

			public override RecordSelectCriteria GetSelectCriteria()
			{
				return _selectCriteria;
			}

			public override IRecordTable GetTable()
			{
				return this._database.ResourcePools;
			}

			protected override void BreakAssociation(DataRecord record)
			{
				// Pools are linked through separate link records. Removing a pool deletes every
				// link row that matches both the pool id and this resource id, and leaves the pool
				// itself untouched.
				RecordSelectCriteria criteria = new RecordSelectCriteria(true);
				criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓘᓘᓕᒲᓍ"), RecordFilterOperator.Equal, record.RecordId);
				criteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.Equal, _resource.RecordId);
				ArrayList entries = this._database.PooledResources.SelectBase(criteria);
				foreach (DataRecord entry in entries)
				{
					entry.DeleteRecord(false, true);
				}
				InvalidateCache();
			}

			protected override void AssociateRecord(DataRecord record)
			{
				// Associating a pool creates a new link record rather than changing the pool
				// record.
				new PooledResourceRecord(this._database, StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), (Guid) _resource.RecordId, StringDecoder.Decode("ᒹᓘᓘᓕᒲᓍ"), (Guid) record.RecordId);
				InvalidateCache();
			}
		}

		/// <summary>
		/// Task work resources of a resource.
		/// </summary>
		public partial class TaskWorkResourceCollection : RecordCollection
		{
			private ProjectDataSet _database;
			private ResourceRecordBase _resource;
			public TaskWorkResourceCollection(ResourceRecordBase resource)
			{
				this._database = resource.Database;
				_resource = resource;
			}

			public override RecordSelectCriteria GetSelectCriteria()
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria(true);
				criteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.Equal, _resource.RecordId);
				return criteria;
			}

			public override IRecordTable GetTable()
			{
				return this._database.TaskResources;
			}

			protected override void AssociateRecord(DataRecord record)
			{
				TaskResource taskResource = (TaskResource) record;
				taskResource.ResourceId = _resource.ResourceId;
				InvalidateCache();
			}

			protected override void BreakAssociation(DataRecord record)
			{
				((TaskResource) record).ResourceId = Guid.Empty;
				InvalidateCache();
			}
		}

		#endregion Nested types
	}
    
    #endregion ResourceRecordBase

    #region Resource

    ///<summary>
    /// Represents a Resource that is visible to the user.
    /// </summary>
    public partial class Resource : ResourceRecordBase
	{
        #region ctors

		/// <summary>
		/// Creates a Resource object that is part of the specified Database.
		/// </summary>
		/// <param name="database">Database this object will belong to.</param>
		public Resource ( ProjectDataSet database ) : base (database)
		{
		}

	    /// <summary>
        /// Init a Resource from an existing Resource
        /// </summary>
        /// <param name="resource"></param>
	    public Resource(Resource resource) : base(resource)
	    {
	    }

		/// <summary>
		/// Creates a Resource object that is based on an existing row.
		/// </summary>
		/// <param name="row"><see cref="DataRow"></see> for this database table object.</param>
		public Resource ( DataRow row ) : base (row)
		{
		}

	    /// <summary>
		/// Creates a Resource object that is based on a row view.
		/// </summary>
		/// <param name="rowView"><see cref="DataRowView"></see> for this database table object.</param>
		/// <param name="owner">Record this object belongs to.</param>
		public Resource ( DataRowView rowView , DataViewRecordList owner ) : base (rowView, owner)
		{
		}

		#endregion ctors

		#region methods

		/// <summary>
		/// Gets the resource name stored in the row.
		/// </summary>
		/// <param name="row">Row to read.</param>
		/// <returns>The resource name or null.</returns>
		public static new string ReadNullableValue(DataRow row)
		{
			// This hides the base ReadNullableValue and reads a different column. Using "as" means
			// a DBNull or non-string value comes back as null.
			return row[StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒷᓊᓖᓎ")] as string;
		}

		/// <summary>
		/// Applies the calendar's working time for the given date and the two adjustments.
		/// </summary>
		public TimeDuration ApplyCalendarHours(DateTime date, CalendarRecord calendar, TimeDuration workTime, int firstAdjustment, int secondAdjustment)
		{
			// A null calendar leaves workTime unchanged. Both adjustments are always applied,
			// first then second.
			if (calendar != null)
				workTime = calendar.GetWorkingTime(date, workTime);
			workTime.ScaleByPercentage(firstAdjustment);
			workTime.ScaleByPercentage(secondAdjustment);
			return workTime;
		}

        /// <summary>
        /// Next available working date after the given date for this resource - no resource availability consulted.
        /// </summary>
        /// <param name="startOn"></param>
        /// <returns></returns>
        public virtual DateTime GetNextAvailableFutureWorkDate ( DateTime startOn )
        {
            DateTime maxDateTime = DateTime.MaxValue.Date;

            while (startOn < maxDateTime)
            {
                startOn = startOn.AddDays(1).Date;

                //Check if on work date
                for (int i = 0; i < 7; i++)
                {
                    if (GetDayWorkTime(startOn.DayOfWeek).HasValue)
                        break;

                    startOn = startOn.AddDays(1);
                }

                DateTime dt2 = SetStartTime(startOn);
                if (dt2 == startOn)
                    return startOn;
            }

            return startOn;
        }

        /// <summary>
        /// The work hours of this resource for a weekday.
        /// </summary>
        public TimeDuration GetDayWorkTime(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday: return GetMondayHours();
                case DayOfWeek.Tuesday: return GetTuesdayHours();
                case DayOfWeek.Wednesday: return GetWednesdayHours();
                case DayOfWeek.Thursday: return GetThursdayHours();
                case DayOfWeek.Friday: return GetFridayHours();
                case DayOfWeek.Saturday: return GetSaturdayHours();
                default: return GetSundayHours();
            }
        }

        /// <summary>
        /// Next available non-leave working date for this resource - no resource availability consulted.
        /// </summary>
        /// <param name="startOn"></param>
        /// <returns></returns>
        public DateTime SetStartTime(DateTime startOn)
        {
            return startOn;
        }

		/// <summary>
		/// Check if the resource name is unique.
		/// </summary>
		/// <param name="resourceName">Value to find within the table.</param>
		/// <returns>
		/// True if specified value is unique; throws if another record already has it.
		/// </returns>
		public virtual bool CheckUniqueResourceName(string resourceName)
		{
			// A missing database, or a null or empty name, skips the check and returns true.
			if (Database != null && resourceName != null && resourceName.Length > 0)
			{
				RecordSelectCriteria criteria = new RecordSelectCriteria(true);
				criteria.AddFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒷᓊᓖᓎ"), RecordFilterOperator.Equal, resourceName);
				ArrayList al = Database.Resources.SelectBase(criteria);
				if (al.Count > 0)
				{
					foreach (Resource obj in al)
					{
						// Only a different record with the same name counts as a clash, so a
						// resource can keep its own name. The clash is thrown as
						// DataFormatException, not returned as false.
						if ( ! obj.ResourceId.Equals(ResourceId))
							throw new DataFormatException (
								String.Format(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒉᓠᓒᓝᓑᒉᓗᓊᓖᓎᒉᒐᓤᒙᓦᒐᒉᓊᓕᓛᓎᓊᓍᓢᒉᓎᓡᓒᓜᓝᓜᒗᒉᒻᓎᓜᓘᓞᓛᓌᓎᒉᓗᓊᓖᓎᓜᒉᓖᓞᓜᓝᒉᓋᓎᒉᓞᓗᓒᓚᓞᓎᒗ"), resourceName),
								String.Format(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒉᓠᓒᓝᓑᒉᓗᓊᓖᓎᒉᒐᓤᒙᓦᒐᒉᓊᓕᓛᓎᓊᓍᓢᒉᓎᓡᓒᓜᓝᓜᒗᒉᒻᓎᓜᓘᓞᓛᓌᓎᒉᓗᓊᓖᓎᓜᒉᓖᓞᓜᓝᒉᓋᓎᒉᓞᓗᓒᓚᓞᓎᒗ"), resourceName));
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the calendar of this resource, creating one if there is none.
		/// </summary>
		/// <returns>Calendar object associated to this resource.</returns>
		public CalendarRecord EnsureCalendar()
		{
			CalendarRecord cal = Calendar;
			if (cal == null)
			{
				// The new calendar takes the resource's name. It is linked through CalendarId, so
				// Calendar returns it on later reads.
				cal = new CalendarRecord(Database);
				cal.Name = this.ResourceName;
				cal.TypedInformationForm();
				Calendar = cal;
			}
			return cal;
		}

		/// <summary>
		/// Returns the sorted names of the resources that can be used in combo boxes, etc.
		/// </summary>
		/// <param name="document">Document containing the database to get information from.</param>
		/// <returns>ArrayList of resource names.</returns>
		public static ArrayList GetResourceNames(DocumentModel document)
		{
			ArrayList sa = new ArrayList();

            // A null criteria is passed to select all resources.
            ArrayList objList = document.GetDatabase().Resources.SelectBase(null);
			foreach (Resource obj in objList)
			{
				sa.Add(obj.ResourceName);
			}
			// Names are sorted for display. Duplicates are not removed.
			sa.Sort();
			return sa;
		}

        #endregion methods

        #region props

		/// <summary>
		/// Gets/sets the name of the resource
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return base.ResourceName;
			}
			set
			{
				string val;
				// Trim throws on a null value. The name is trimmed before the uniqueness check, so
				// "Ann " and "Ann" clash.
				val = value.Trim();

				// This runs before the assignment, so a duplicate name throws and the stored name
				// stays unchanged.
				CheckUniqueResourceName(val);

				base.ResourceName = val;
			}
		}

        /// <summary>
		/// Gets/sets the Max Units value
		/// </summary>
        public override int MaxUnits
		{
            get { return base.MaxUnits; }
            // Negative values are stored as 0. For example, -500 becomes 0.
            set { base.MaxUnits = Math.Max(0, value); }
		}

		/// <summary>
		/// Gets/sets the Effectiveness value
		/// </summary>
        public override int Effectiveness
		{
            get { return base.Effectiveness; }
            // Effectiveness is kept at zero or above, in the same way as MaxUnits.
            set { base.Effectiveness = Math.Max(0, value); }
		}

		/// <summary>
		/// Gets the WorkHoursMonday value
		/// </summary>
		public TimeDuration GetMondayHours()
        {
            return new TimeDuration(WorkHoursMonday);
        }

		/// <summary>
		/// Sets the WorkHoursMonday value
		/// </summary>
		public void SetMondayHours(TimeDuration value)
        {
            WorkHoursMonday = value.TotalMinutes;
        }

		/// <summary>
		/// Gets the WorkHoursTuesday value
		/// </summary>
		public TimeDuration GetTuesdayHours()
        {
            return new TimeDuration(WorkHoursTuesday);
        }

		/// <summary>
		/// Sets the WorkHoursTuesday value
		/// </summary>
		public void SetTuesdayHours(TimeDuration value)
        {
            WorkHoursTuesday = value.TotalMinutes;
        }

		/// <summary>
		/// Gets the WorkHoursWednesday value
		/// </summary>
		public TimeDuration GetWednesdayHours()
        {
            return new TimeDuration(WorkHoursWednesday);
        }

		/// <summary>
		/// Sets the WorkHoursWednesday value
		/// </summary>
		public void SetWednesdayHours(TimeDuration value)
        {
            WorkHoursWednesday = value.TotalMinutes;
        }

		/// <summary>
		/// Gets the WorkHoursThursday value
		/// </summary>
		public TimeDuration GetThursdayHours()
        {
            return new TimeDuration(WorkHoursThursday);
        }

		/// <summary>
		/// Sets the WorkHoursThursday value
		/// </summary>
		public void SetThursdayHours(TimeDuration value)
        {
            WorkHoursThursday = value.TotalMinutes;
        }

		/// <summary>
		/// Gets the WorkHoursFriday value
		/// </summary>
		public TimeDuration GetFridayHours()
        {
            return new TimeDuration(WorkHoursFriday);
        }

		/// <summary>
		/// Sets the WorkHoursFriday value
		/// </summary>
		public void SetFridayHours(TimeDuration value)
        {
            WorkHoursFriday = value.TotalMinutes;
        }

		/// <summary>
		/// Gets the WorkHoursSaturday value
		/// </summary>
		public TimeDuration GetSaturdayHours()
        {
            return new TimeDuration(WorkHoursSaturday);
        }

		/// <summary>
		/// Sets the WorkHoursSaturday value
		/// </summary>
		public void SetSaturdayHours(TimeDuration value)
        {
            WorkHoursSaturday = value.TotalMinutes;
        }

		/// <summary>
		/// Gets the WorkHoursSunday value
		/// </summary>
		public TimeDuration GetSundayHours()
        {
            return new TimeDuration(WorkHoursSunday);
        }

		/// <summary>
		/// Sets the WorkHoursSunday value
		/// </summary>
		public void SetSundayHours(TimeDuration value)
        {
            WorkHoursSunday = value.TotalMinutes;
        }

		/// <summary>
		/// Gets/sets the max units value in a written text format.
		/// </summary>
		[Label("MaxUnitsText")]
		public virtual string MaxUnitsText
		{
            // The text form goes through PercentConverter in both directions, so the stored value is
            // always the integer.
            get { return PercentConverter.FormatPercentWhole(MaxUnits); }
            set { MaxUnits = PercentConverter.ParsePercent(value); }
		}

		/// <summary>
		/// Gets/sets the effectiveness value in a written text format.
		/// </summary>
		[Label("EffectivenessText")]
		public virtual string EffectivenessText
		{
            get { return PercentConverter.FormatPercentWhole(Effectiveness); }
            set { Effectiveness = PercentConverter.ParsePercent(value); }
		}

        /// <summary>
        /// Implicit overhead of non available units for this resource.
        /// </summary>
        public virtual int Overhead
        {
            // Overhead is the remainder of 10000. For example, MaxUnits 8000 gives Overhead 2000.
            get { return 10000 - MaxUnits; }
            // Setting Overhead 2500 stores MaxUnits 7500. An Overhead above 10000 gives a negative
            // MaxUnits, which the MaxUnits setter stores as 0. For example, 12000 stores 0.
            set { MaxUnits = 10000 - value; }
        }

        /// <summary>
        /// Overhead of non available units in a written text format.
        /// </summary>
		[Label("OverheadText")]
		public virtual string OverheadText
		{
			get { return PercentConverter.FormatPercentWhole(Overhead); }
			set { Overhead = PercentConverter.ParsePercent(value); }
		}

        #endregion props

		public class ResourceMarker : ResourceRecordBase.ResourceMarkerBase
		{
			public ResourceMarker()
			{
			}
		}
	}
    #endregion Resource
