using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// Business object for a resource pool.
/// </summary>
public class ResourcePool : ScheduleRecordBase
{
	private ProjectsUsingPoolCollection projectsUsingPool;
	private ResourcesCollection resources;

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="database">Database context.</param>
	public ResourcePool(ProjectDataSet database)
    {
		// InitNewRecord may already fill PoolId, for example from a column default. A new Guid is
		// issued only when that left it null, so an ID set there is kept.
		database.ResourcePools.InitializeRecord(this);

		// Every constructor ends with this check, so no ResourcePool object leaves construction
		// without a pool ID, whichever path created it.
		if (!DataRecord.IsValidId(this.PoolId))
		{
			this.PoolId = Guid.NewGuid();
		}
    }

	/// <summary>
	/// Copy Constructor.
	/// </summary>
	/// <param name="other">ResourcePool object to copy from.</param>
	public ResourcePool(ResourcePool other)
	{
        // The copy goes through the source's database context. A source with no database cannot be
        // copied and throws below instead of returning a half-built record.
        ProjectDataSet database = other.Database;
        if (database != null)
		{
			database.ResourcePools.CopyRecord(other, this);

			// If the copied fields brought no pool ID, a fresh one is issued so the new record
			// still has a key.
			if (!DataRecord.IsValidId(this.PoolId))
			{
				this.PoolId = Guid.NewGuid();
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
	public ResourcePool(System.Data.DataRowView dataRowView, DataViewRecordList parentCollection) : 
		base(dataRowView, parentCollection)
	{
		// Rows read from a view can carry a null key. A Guid is assigned here so RecordId and the
		// child filters built from it always have a value.
		if (!DataRecord.IsValidId(this.PoolId))
		{
			this.PoolId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Constructor from DataRow.
	/// </summary>
	/// <param name="dataRow">DataRow object.</param>
	public ResourcePool(System.Data.DataRow dataRow) : 
		base(dataRow)
	{
		// The same guarantee applies for a raw DataRow: a null PoolId is replaced with a new Guid
		// during construction.
		if (!DataRecord.IsValidId(this.PoolId))
		{
			this.PoolId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Produces a shallow copy of this ResourcePool. Shallow copy means
    /// that only fields are copied. Objects contained within a list or
    /// such of this object will not be copied.
	/// </summary>
	/// <returns>ResourcePool.</returns>
	public override DataRecord CopyShallow() 
	{
	
		// The shallow copy is built through the copy constructor, so it gets its own record in the
		// same database context and a new ID when none is copied.
		return new AssignmentRecord((AssignmentRecord)this);
	}

	/// <summary>
	/// Produces a deep copy of this ResourcePool.  Deep copy means that
    /// not only are fields copied, but objects contained within a list or
    /// such of this object are copied as well.
	/// </summary>
	/// <param name="objMap">Hashtable.</param>
	/// <returns>ResourcePool.</returns>
	public override DataRecord CopyDeep(Hashtable objMap) 
	{
		// Callers may pass null. A fresh map is then used, so this copy shares no object mapping
		// with any other deep copy.
		if (objMap == null) 
		{
			objMap = new Hashtable();
		}
		
		// Fields are copied first and the linked records second, because the linked copies are
		// attached to the new object returned here.
		DataRecord newBusinessObject = CopyShallow();
		this.CopyContainedObjects((AssignmentRecord)newBusinessObject, objMap);
		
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
	    // A caller-supplied parent name wins. Only a null one falls back to this record's display
	    // name, which is always empty here.
	    if (parentRecordDisplayName == null)
	    {
	        parentRecordDisplayName = this.RecordDisplayName;
	    }
	    // The type display name is always replaced by this record's own, whatever the caller
	    // passed.
	    parentRecordTypeDisplayName = this.RecordTypeDisplayName;
        // At the top of a search both references start as this record. Nested calls pass their own
        // values through unchanged.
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
	/// Finds a ResourcePool based upon its ID.
	/// </summary>
	/// <param name="database">The database context.</param>
	/// <param name="poolId">The Guid.</param>
	/// <returns>ResourcePool.</returns>
	public static AssignmentRecord LoadById(ProjectDataSet database, 
			System.Guid poolId)
	{
		return database.ResourcePools.FindById(poolId);
	}

	/// <summary>
	/// Finds a ResourcePool based upon provided select criteria.
	/// </summary>
	/// <param name="database">The database context.</param>
	/// <param name="selectCriteria">The select criteria to use.</param>
    /// <returns>Array list containing zero or more ResourcePool objects.</returns>
	public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, 
			RecordSelectCriteria selectCriteria)
	{
		return database.ResourcePools.SelectBase(selectCriteria);
	}

	/// <summary>
	/// Gets a named property.
	/// </summary>
	/// <param name="name">The field name.</param>
	/// <returns>The database field's PropertyInfo object.</returns>
	public override System.Reflection.PropertyInfo GetProperty(string name)
	{	
		return Database.ResourcePools.GetPropertyInfo(name);
	}
	
	/// <summary>
	/// Gets all properties for this table.
	/// </summary>
	/// <param name="names">The field names to exclude (optional).</param>
	/// <returns>Array of PropertyInfo objects.</returns>
	public override PropertyInfo[] GetProperties(params string[] names)
	{	
		return Database.ResourcePools.GetPropertyInfos(names);
	}	

	/// <summary>
	/// Gets a record ID from a data row.
	/// </summary>
	/// <param name="dataRow">The data row.</param>
	/// <returns>The record ID.</returns>
	public static object ReadNullableValue(System.Data.DataRow dataRow)
	{
		// DBNull is mapped to a C# null, so callers test for a missing ID with a plain null check.
		object recordId = dataRow[DatabaseConstants.POOL_ID_FIELD];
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
		// The same mapping applies for a chosen row version, for example Original on a modified or
		// deleted row.
		object recordId = dataRow[DatabaseConstants.POOL_ID_FIELD, 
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
		// The pool is keyed by a single ID column.
		string[] arr = new string[]{DatabaseConstants.POOL_ID_FIELD};
		return new ArrayList(arr);
	}

	/// <summary>
	/// Performs consistency checks in preparation for a merge function.
	/// </summary>
	public override void PerformMergeConsistencyCheck()
	{
		// This adds no checks of its own beyond the base class.
		base.PerformMergeConsistencyCheck();
	}
	
	#region CopyDeep Overload

	/// <summary>
	/// Copies all contained objects.
	/// </summary>
	/// <param name="newResourcePool">The object to copy to.</param>
	/// <param name="objMap">Hashtable</param>
	private void CopyContainedObjects(
		AssignmentRecord  newResourcePool, 
		Hashtable         objMap) 
	{
		ProjectDataSet database = Database;
		if (database != null)
		{
			{
				// Every ResourcePoolProject row keyed to this pool is copied. Each copy is then
				// pointed at the new pool so it does not stay linked to the source.
				RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
				selectCriteria.AddRecordIdFilter(
				    DatabaseConstants.POOL_ID_FIELD, 
				    RecordFilterOperator.Equals, 
				    this.RecordId);
				foreach (PooledResourceRecord businessObject in database.PooledResources.SelectBase(selectCriteria))
				{
					PooledResourceRecord newBusinessObject = (PooledResourceRecord)this.CopyRelatedRecord(businessObject, DatabaseConstants.POOL_ID_FIELD, objMap);
					// The CopyDeep overload may return null; such rows are skipped.
					if (newBusinessObject != null)
					{
						newBusinessObject.PoolId = newResourcePool.PoolId;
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
			// The search stops as soon as the engine says so. The child table is skipped when it
			// is the top searchable table, so the search does not run through it twice.
			if (searchEngine.ContinueSearch &&
                database.IsNotTopSearchableTable(database.PooledResources))
            {
	            RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
	            selectCriteria.AddRecordIdFilter(
	                DatabaseConstants.POOL_ID_FIELD, 
	                RecordFilterOperator.Equals, 
	                RecordId);
	
			    database.PooledResources.Search(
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
			// The database context is found through the DataSet's ExtendedProperties. Without a
			// DataSet or that entry, the table reference is left untouched.
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[
			                        DatabaseConstants.DATABASE_FIELD];
			if (database != null)
			{
				SetDatabaseTable(database.ResourcePools);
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
			return PoolId;
		}
		set
		{
			// The cast throws for anything but a boxed Guid. A null value cannot be stored through
			// this path.
			PoolId = (System.Guid)value;
		}
	}

	/// <summary>
	/// Gets or sets the pool ID.
	/// </summary>
	[Column("PoolId")]
	[FieldName("PoolId")]
	public virtual System.Guid PoolId
	{
		get
		{
			// A DBNull in the column reads as Guid.Empty, not null.
			return ScheduleRecordBase.ValueOrDefault(this[0], Guid.Empty);
		}
		set
		{
			// Values that IsNotNull rejects are stored as DBNull rather than as the value itself.
			if (DataRecord.IsValidId(value))
			{
				this[0] = value;
				return;
			}
			this[0] = DBNull.Value;
		}
	}

	/// <summary>
	/// Gets or sets the pool name.
	/// </summary>
	[FieldName("Name")]
	[Column("Name")]
	[SearchableField("Name", SearchableFieldType.Text)]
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
	/// Gets the projects using this pool.
	/// </summary>
	public virtual ProjectsUsingPoolCollection ProjectsUsingPool
	{
		get
		{
			// The collection is created on first access and then reused for the life of this
			// object.
			if (projectsUsingPool == null)
			{
				projectsUsingPool = CreateProjectsUsingPoolCollection();
			}
			return projectsUsingPool;
		}
	}

	/// <summary>
	/// Creates the collection of projects using this pool.
	/// </summary>
	/// <returns>ProjectsUsingPoolCollection object.</returns>
	protected virtual ProjectsUsingPoolCollection CreateProjectsUsingPoolCollection()
	{
		return new ProjectsUsingPoolCollection(this);
	}

	/// <summary>
	/// Gets the resources in this pool.
	/// </summary>
	public virtual ResourcesCollection Resources
	{
		get
		{
			if (resources == null)
			{
				resources = CreateResourcesCollection();
			}
			return resources;
		}
	}

	/// <summary>
	/// Creates the collection of resources in this pool.
	/// </summary>
	/// <returns>ResourcesCollection object.</returns>
	protected virtual ResourcesCollection CreateResourcesCollection()
	{
		return new ResourcesCollection(this);
	}

	/// <summary>
	/// Gets the record type.
	/// </summary>
	public override int RecordType
	{
		get
		{
			// This must stay equal to GetRecordType, which returns the same code without an
			// instance.
			return 15;
		}
	}

	/// <summary>
	/// Gets the record type of this class.
	/// </summary>
	/// <returns>The record type.</returns>
	public static int GetRecordType()
	{
		return 15;
	}

	/// <summary>
	/// Gets or sets the owning collection.
	/// </summary>
	public virtual PoolCollection Collection
	{
		get
		{
			return (PoolCollection)this.ParentCollection;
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
			return StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒹᓘᓘᓕ");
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
	public class ResourcePoolMarker
	{
	}

	// Collections

	/// <summary>
	/// Type specific collection of ProjectsUsingPool.
	/// </summary>
	public class ProjectsUsingPoolCollection : RecordCollection
	{
		private ProjectDataSet database;
		private ResourcePool projectsUsingPool;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="resourcePool">The parent.</param>
		public ProjectsUsingPoolCollection(ResourcePool resourcePool)
		{
			this.database = resourcePool.Database;
			projectsUsingPool = resourcePool;
		}
		
		/// <summary>
		/// Gets a select criteria useful for retrieving data records contained 
	    /// within this collection.
		/// </summary>
		/// <returns>RecordSelectCriteria object.</returns>
		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			// This filter is built on each call, so it always uses the pool's current ID.
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒹᓘᓘᓕᒲᓍ"), 
			        RecordFilterOperator.Equals, projectsUsingPool.RecordId);

			return selectCriteria;
		}
		
		/// <summary>
		/// Gets the table object for this collection.
		/// </summary>
		/// <returns>Table object.</returns>
		public override IRecordTable GetTable()
		{
			return database.Projects;
		}
		
		/// <summary>
		/// Associates a record with this collection.
		/// </summary>
		/// <param name="businessObject">Record object.</param>
		protected override void AssociateRecord(DataRecord businessObject) 
		{				
			ProjectEntity businessObj = (ProjectEntity)businessObject;
			// Linking a project sets its pool foreign key. InvalidateCache then makes the next
			// read pick up the change.
			businessObj.ResourcePoolId = projectsUsingPool.PoolId;
			
			InvalidateCache();
		}

		protected override void BreakAssociation(DataRecord businessObject)
		{
			ProjectEntity businessObj = (ProjectEntity)businessObject;
			businessObj.ResourcePoolId = Guid.Empty;
			InvalidateCache();
		}
	}	// ProjectsUsingPoolCollection

	/// <summary>
	/// Type specific collection of Resources.
	/// </summary>
	public class ResourcesCollection : RecordCollection
	{
		private ProjectDataSet database;
		private ResourcePool resourcesUsingPool;
		private RecordSelectCriteria selectCriteria;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="resourcePool">The parent.</param>
		public ResourcesCollection(ResourcePool resourcePool)
		{
			this.database = resourcePool.Database;
			resourcesUsingPool = resourcePool;
			
			// The filter is captured once, when the collection is built. If RecordId changes
			// afterwards, this collection still selects by the old ID.
			selectCriteria = new RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter(DatabaseConstants.POOL_ID_FIELD, 
			        RecordFilterOperator.Equals, resourcesUsingPool.RecordId);

		}
		
		/// <summary>
		/// Gets a select criteria useful for retrieving data records contained 
	    /// within this collection.
		/// </summary>
		/// <returns>RecordSelectCriteria object.</returns>
		public override RecordSelectCriteria GetSelectCriteria()
		{
			return selectCriteria;
		}
		
		/// <summary>
		/// Gets the table object for this collection.
		/// </summary>
		/// <returns>ResourceTable object.</returns>
		public override IRecordTable GetTable()
		{
			return database.Resources;
		}

		/// <summary>
		/// The pool's resources are the ones its link rows (PooledResources) name.
		/// </summary>
		protected override long GetRecords()
		{
			ArrayList resources = new ArrayList();
			foreach (PooledResourceRecord link in database.PooledResources.SelectBase(selectCriteria))
			{
				Resource resource = database.Resources.FindById(link.ResourceId);
				if (resource != null)
					resources.Add(resource);
			}
			cachedRecords = resources;
			cachedRevision = GetTable().TableRevision;
			return cachedRevision;
		}
		
		/// <summary>
		/// Breaks record association.
		/// </summary>
		/// <param name="businessObject">Record object.</param>
		protected override void BreakAssociation(DataRecord businessObject)
		{			
			// since ResourcePoolProject entries also have to be deleted for each 
			// resource, we need to find them and delete them as well.
			RecordSelectCriteria resourcePoolProjectFilter = 
			        new RecordSelectCriteria(true);
			// Both filters apply, so only link rows for this resource within this pool are
			// removed. Links of the same resource in other pools are left alone.
			resourcePoolProjectFilter.AddRecordIdFilter(
			    DatabaseConstants.RESOURCE_ID_FIELD, 
			    RecordFilterOperator.Equals, 
			    businessObject.RecordId);
			resourcePoolProjectFilter.AddRecordIdFilter(
			    DatabaseConstants.POOL_ID_FIELD, 
			    RecordFilterOperator.Equals, 
			    resourcesUsingPool.RecordId);
			ArrayList resourcePoolProjects = 
			        database.PooledResources.SelectBase(
			                resourcePoolProjectFilter);
			foreach (DataRecord resourcePoolProject in 
			        resourcePoolProjects)
			{
				// Each matching link row is deleted, then the cache is cleared so the collection
				// reloads.
				resourcePoolProject.DeleteRecord(false, true);
			}
			
			InvalidateCache();
		}
		
		/// <summary>
		/// Associates a record with this collection.
		/// </summary>
		/// <param name="businessObject">Record object.</param>
		protected override void AssociateRecord(DataRecord businessObject) 
		{				
			// A new link row is created that holds the pool and resource IDs. Both IDs are cast to
			// Guid, so each record must already have a Guid key.
			new PooledResourceRecord(
				database,
				DatabaseConstants.POOL_ID_FIELD,
				(System.Guid) this.resourcesUsingPool.RecordId,
				DatabaseConstants.RESOURCE_ID_FIELD,
				(System.Guid) businessObject.RecordId);
			
			InvalidateCache();
		}
	}	// ResourcesCollection

}	// ResourcePool
