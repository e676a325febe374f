using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;


/// <summary>
/// class to encapsulate an Objective record of a project, supporting prioritization among its siblings
/// and an expansion state in tree views
/// </summary>
public class Objective : ScheduleRecordBase
{	
	#region Constructors
	/// <summary>
	/// Declares a new instance of the Objective class
	/// </summary>
	/// <param name="database">database to which the record will belong</param>
	public Objective (ProjectDataSet database)
	{
		database.ProjectObjectives.InitializeRecord(this);
		
		// Registration in the objective table happens first, so a record that already carries an
		// id keeps it; a fresh GUID is only assigned when the id is still empty.
		if (!DataRecord.IsValidId(ObjectiveId))
		{
			ObjectiveId = Guid.NewGuid();
		}
	}


	/// <summary>
	/// Declares a new instance of the Objective class
	/// </summary>
	/// <param name="objective">objective supplying the database on which the new obejctive will reside</param>
	/// <exception cref="ArgumentException">if passed-in objective's database is null</exception>
	public Objective (Objective objective)
	{
		// The source objective's database decides where the copy lives; without one the copy has
		// nowhere to be registered, so construction fails instead of leaving a detached record.
		ProjectDataSet database = objective.Database;
		if (database != null)
		{
			database.ProjectObjectives.CopyRecord(objective, this);
			// The table may fill this record from the source objective, so a new id is only
			// generated if none came across.
			if (!DataRecord.IsValidId(ObjectiveId))
			{
				ObjectiveId = Guid.NewGuid();
			}
		}
		else
		{
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}


	/// <summary>
	/// Declares a new instance of the Objective class
	/// </summary>
	/// <param name="dataRowView">data row view from which the data will be populated</param>
    /// <param name="dbView">view the data row view belongs to</param>
	public Objective(DataRowView dataRowView, DataViewRecordList dbView) : base(dataRowView, dbView)
	{
		// Records built from an existing row keep the id stored in that row; only rows without an
		// id get a new GUID.
		if (!DataRecord.IsValidId(ObjectiveId))
		{
			ObjectiveId = Guid.NewGuid();
		}

	}

	
	/// <summary>
	/// Declares a new instance of the Objective class
	/// </summary>
	/// <param name="dataRow">data row from which the data will be populated</param>
	public Objective(DataRow dataRow) : base(dataRow)
	{
		if (!DataRecord.IsValidId(ObjectiveId))
		{
			ObjectiveId = Guid.NewGuid();
		}
	}
	#endregion
	

	#region Copy Members
	/// <summary>
	/// Instantiates and returns a new objective that is "shallow copy" of this one,
	/// i.e. data fields are simply copied, and no searches are spawned to explore the
	/// whole tree from this object and make copies of all entities
	/// </summary>
	public override DataRecord CopyShallow()
	{
		// The copy is registered through the copy constructor, so it already belongs to the same
		// table as this objective.
		return new ProjectObjective((ProjectObjective) this);
	}


	/// <summary>
	/// Instantiates and returns a new objective that is "deep copy" of this one,
	/// i.e. the child objectives are re-attached to the copy as well
	/// </summary>
	/// <param name="referenceMap">contains information that keeps track of copied objects to avoid infinite loops; 
	/// this could be passed in-empty table in the beginning of a deep copy tree-search</param>
	public override DataRecord CopyDeep (Hashtable referenceMap)
	{
		// A null map starts a fresh deep copy; nested calls should pass the same map so records
		// copied earlier are reused rather than copied again.
		if (referenceMap == null)
		{
			referenceMap = new Hashtable();
		}
		DataRecord record = CopyShallow();
		// The shallow copy has to exist before propagation, because copied children are
		// re-parented onto it.
		PostCopyPropagate((ProjectObjective) record, referenceMap);

		return record;
	}
	#endregion


	#region DeepSearch/Copies
	/// <summary>
	/// Performs a search on this objective - context
	/// is in the passed in SearchContext argument
	/// </summary>
	/// <param name="searchContext">context of one search or analysis</param>
	/// <param name="elementList">list of previously explored Objects</param>
    /// <param name="stringFieldToSearch">name of the field whose contents are being examined; defaults to the record's display name</param>
    /// <param name="format">replaced by the record type's display name</param>
    /// <param name="predicate">passed on unchanged</param>
    /// <param name="destObject">target object; defaults to this record</param>
    /// <param name="sourceObject">source object; defaults to this record</param>
    /// <param name="parent">parent of the searched record</param>

    public override void PerformSearch(SearchContext searchContext, ArrayList elementList, string stringFieldToSearch, string format, 
									   string predicate, object destObject, object sourceObject, object parent)
	{
		if (stringFieldToSearch == null)
		{
			stringFieldToSearch = RecordDisplayName;
		}

        // The incoming format is always replaced, so callers cannot override the type name shown
        // in search results.
        format = RecordTypeDisplayName;

		if (sourceObject == null)
		{ 
			sourceObject = this;
		}
		if (destObject == null)
		{
			destObject = this;
		}
	
		// Null source and target default to this record, so the base search always gets non-null
		// objects.
		base.PerformSearch(searchContext, elementList, stringFieldToSearch, format, 
						   predicate, destObject, sourceObject, parent);
	}


    /// <summary>
    /// Saves the parent state
    /// </summary>
    public override object SaveParentState()
    {
        // Both the parent objective id and the project id are captured, so a later restore can
        // move the objective back to its old project as well as its old parent.
        return new ObjectiveParentState(ParentObjectiveId, this);
    }


    /// <summary>
    /// Restores the parent state
    /// </summary>
    public override void RestoreParentState (object state)
    {
        // Only state saved by this class is restored here; any other state object falls through to
        // the base implementation.
        ObjectiveParentState cpState = state as ObjectiveParentState;
        if (cpState != null)
        {
            cpState.RestoreState(this);
            return;
        }
        base.RestoreParentState(state);
    }


    /// <summary>
    /// state holding an objective's previous parent objective and project
    /// </summary>
    public class ObjectiveParentState : RecordParentState
    {
        public ObjectiveParentState (object previousParentId, Objective objective) : base(previousParentId)
        {
            SaveState(objective);
        }

        public virtual void SaveState (Objective objective)
        {
            base.SetParentId(objective.ParentObjectiveId);
            previousProjectId = objective.ProjectId;
        }

        public virtual void RestoreState (Objective objective)
        {
            // The parent id is restored before the project id, because setting the project id can
            // detach the objective from a parent in a different project.
            objective.ParentObjectiveId = (Guid) base.ParentId;
            objective.ProjectId = previousProjectId;
        }

        private Guid previousProjectId;
    }
    #endregion


	#region Static methods
	/// <summary>
	/// Returns an instance of objective with the passed-in record Id
	/// </summary>
	/// <param name="database">database to search from</param>
	/// <param name="objectiveId">value of the record id</param>
	/// <returns>an objective</returns>
	public static ProjectObjective LoadById (ProjectDataSet database, Guid objectiveId)
	{
		return database.ProjectObjectives.FindById(objectiveId);
	}


    /// <summary>
    /// Executes an objective select operation using the passed-in criterion
    /// </summary>
    /// <param name="database">database to select from</param>
    /// <param name="selectCriteria">criterian to use for select</param>
    /// <returns>an array list of objectives</returns>
    public static ArrayList LoadByCriteria (ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		return database.ProjectObjectives.SelectBase(selectCriteria);
	}


	/// <summary>
	/// Returns the property of the objective with the passed-in name
	/// </summary>
	/// <param name="name">name of the property</param>
	/// <returns>the property information</returns>
	public override PropertyInfo GetProperty (string name)
	{
		return Database.ProjectObjectives.GetPropertyInfo(name);
	}


	/// <summary>
	/// Returns the properties of the objective with the passed-in names
	/// </summary>
	/// <param name="names">names of the properties</param>
	/// <returns>the properties information</returns>
	public override PropertyInfo[] GetProperties (params string[] names)
	{
		return Database.ProjectObjectives.GetPropertyInfos(names);
	}


	/// <summary>
	/// Returns the passed-in data row's raw objective id value
	/// </summary>
	/// <param name="dataRow">row whose value to be returned</param>
	/// <returns>raw value of the objective id, or null</returns>
	public static object ReadNullableValue (DataRow dataRow)
	{
		// A DBNull column value comes back as null, so callers only need to test for null.
		object rawValue = dataRow[StringDecoder.Decode("ᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ")];
		if (rawValue is DBNull)
		{
			return null;
		}
		else
		{
			return rawValue;
		}
	}

	
	/// <summary>
	/// Returns the passed-in data row's objective id value for the specified version
	/// </summary>
	/// <param name="dataRow">row whose value to be returned</param>
	/// <param name="dataRowVersion">version of the field which will be returned</param>
	/// <returns>row version specific value of the objective id, or null</returns>
	public static object ReadNullableVersionedValue (DataRow dataRow, DataRowVersion dataRowVersion)
	{
		object rawValue = dataRow[StringDecoder.Decode("ᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), dataRowVersion];
		if (rawValue is DBNull)
		{
			return null;
		}
		else
		{
			return rawValue;
		}
	}
	#endregion


	#region Inexpansive Overrides
	/// <summary>
	/// Tells whether this record may have a parent in the collection
	/// </summary>
	/// <returns>true if a parent objective id is set</returns>
	public override bool HasPotentialParentInCollection()
	{
		return DataRecord.IsValidId(ParentObjectiveId);
	}


	/// <summary>
	/// Returns an array of id field names
	/// </summary>
	/// <returns>an arraylist of id field names</returns>
	protected override ArrayList GetIDFieldNames()
	{
		string[] fieldNames = {StringDecoder.Decode("ᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ")};
		return new ArrayList(fieldNames);
	}


	/// <summary>
	/// internal implementation of fixing up references of children and parent referring the previous copy
	/// </summary>
	/// <param name="record">record whose child objects to fix</param>
	/// <param name="referenceMap">work table for copied objects</param>
	private void PostCopyPropagate (ProjectObjective record, Hashtable referenceMap)
	{
		// Children are found by their parent id field matching this record's id; only children
		// already present in the reference map are re-parented onto the copy.
		ProjectDataSet database = Database;
		if (database != null)
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), RecordFilterOperator.Equals, RecordId);
			ArrayList objectives = database.ProjectObjectives.SelectBase(searchCriteria);
			foreach (ProjectObjective objective in objectives)
			{
				ProjectObjective copy = (ProjectObjective) CopyRelatedRecord(objective, StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), referenceMap);
				// Children that were never copied are skipped, so the original children stay
				// attached to this objective.
				if (copy != null)
				{
					copy.MasterParentObjective = record;
				}
			}
		}
	}


	/// <summary>
	/// triggers the actual search domwn a tree
	/// </summary>
	/// <param name="searchContext">context of search</param>
    /// <param name="stringFieldToSearch">name of the field whose contents are being examined</param>
    /// <param name="destObject">target object of the search</param>
    /// <param name="sourceObject">source object of the search</param>
    protected override void DeepSearchHelper (SearchContext searchContext, string stringFieldToSearch, object destObject, object sourceObject)
    {
        ProjectDataSet db = Database;
        // The child search only runs while the search context asks to continue and the objective
        // table is not the top searchable table, which keeps the descent from repeating a
        // top-level search.
        if (db != null && searchContext.ContinueSearch && db.IsNotTopSearchableTable(db.ProjectObjectives))
        {
            RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
            searchCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), RecordFilterOperator.Equals, RecordId);
            db.ProjectObjectives.Search(searchCriteria, searchContext, stringFieldToSearch, this, destObject, sourceObject);
        }
    }


	/// <summary>
	/// sets the expansion state, with the record's context
	/// </summary>
	/// <param name="state">state of expansion</param>
	public override void SetExpansionState(bool state)
	{
		IsExpanded = state;
	}


	/// <summary>
	/// returns the expansion state of the record
	/// </summary>
	/// <returns>boolean state of expansion</returns>
	public override bool GetExpansionState()
	{
		return IsExpanded;
	}


	/// <summary>
	/// propagate values from a parent to this record
	/// </summary>
	/// <param name="parentRecord">parent from which the values to be taken</param>
	public override void PropagateValues (DataRecord parentRecord)
	{
		Objective parentObjective = parentRecord as Objective;
		if (parentObjective == null)
		{
			return;
		}
		// The project id is only written when it differs, because its setter cascades to all
		// children and may detach the parent.
		if (!ProjectId.Equals(parentObjective.ProjectId))
		{
			ProjectId = parentObjective.ProjectId;
		}
	}


	/// <summary>
	/// propagate only the value needed to support an active relationship to the parent
	/// </summary>
	/// <param name="parentRecord">parent to establish relationship with</param>
	public override void PropagateRelatedProperties (DataRecord parentRecord)
	{
		Objective parentObjective = parentRecord as Objective;
		if (parentObjective != null)
		{
			ProjectId = parentObjective.ProjectId;
		}
	}


	/// <summary>
	/// returns the objective's prioritization value
	/// </summary>
	/// <returns>the priority</returns>
	public override int GetPriority()
	{
		return Priority;
	}


	/// <summary>
	/// Returns child record in the owner draw tree
	/// </summary>
	/// <returns>arraylist of child objectives</returns>
	public override ArrayList GetChildRecords()
	{
		// Without a primary table, child lookup is left to the base class.
		if (DatabaseTable != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), RecordFilterOperator.Equals,
											 ObjectiveId);
			return DatabaseTable.SelectBase(selectCriteria);
		}
		return base.GetChildRecords();
	}
	#endregion


	#region Virtual methods
    /// <summary>
    /// initializes primary table based on the dataset
    /// </summary>
    protected override void InitializeDatabaseTable()
    {
        DataSet ds = DataSet;
        if (ds != null)
        {
            // The owning project database is read from the dataset's extended properties; a
            // dataset without that entry leaves the primary table unset.
            ProjectDataSet db = (ProjectDataSet) ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
            if (db != null)
            {
                SetDatabaseTable(db.ProjectObjectives);
            }
        }
    }


    /// <summary>
    /// callback that occurs when the record's parent has been changed
    /// </summary>
    protected override void ParentChanged()
	{
		base.ParentChanged();
		// The new parent's project is pushed down to this objective so an objective and its parent
		// always share a project.
		Objective parentObjective = (Objective) this.ParentRecord;
		if (parentObjective != null)
		{
			PropagateValues(parentObjective);
		}
	}
	#endregion
	

	#region Prioritization methods
	/// <summary>
	/// returned criteria used in prioritization relationship checks
	/// </summary>
	/// <returns>select criterai to be used in select from prority relationship checks</returns>
	protected virtual RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
	{
		// Related records for ranking are the siblings that share both the project and the parent
		// objective.
		RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
		searchCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equals, ProjectId);
		searchCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), RecordFilterOperator.Equals,
										 ParentObjectiveId);
		return searchCriteria;
	}


	/// <summary>
	/// returns the criteria to be used in prioritization select
	/// </summary>
	/// <param name="ignoreCurrentParent">flag to ignore current parent in the select</param>
	/// <returns>select criteria for prioritization select</returns>
	protected virtual RecordSelectCriteria GetPrioritizationSelectCriteria(bool ignoreCurrentParent)
	{
		RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
		searchCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equals, ProjectId);
		// Ignoring the current parent widens the ranking pool to every objective in the project.
		if (! ignoreCurrentParent)
		{
			searchCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), RecordFilterOperator.Equals,
										 ParentObjectiveId);
		}
		return searchCriteria;
    }


    /// <summary>
    /// choser of a prioritizer logic object based on context 
    /// </summary>
    public override ITaskPriorityRules RecordPrioritizer
    {
        get
        {
            return new ObjectivePrioritizer();
        }
    }


    /// <summary>
    /// priotirizer object encapsulating the logic of relationship checks and select criteria setting
    /// </summary>
    protected class ObjectivePrioritizer : RecordPriorityManager
    {
        public ObjectivePrioritizer ()
        {
        }


        public override bool AreRelated (DataRecord record1, DataRecord record2)
        {
            Objective objective1 = record1 as Objective;
            Objective objective2 = record2 as Objective;

            if (objective1 == null || objective2 == null)
            {
                return false;
            }
            
            // Two objectives are only ranked against each other when they share a project and a
            // parent objective; a null or non-objective record is never related.
            if (! objective1.ProjectId.Equals(objective2.ProjectId))
            {
                return false;
            }
            
            if (! objective1.ParentObjectiveId.Equals(objective2.ParentObjectiveId))
            {
                return false;
            }
            return true;
        }


        protected override RecordSelectCriteria GetRelatedRecordCriteria (DataRecord record)
        {
            return ((Objective) record).GetPrioritizationRelatedRecordCriteria();
        }


        public override RecordSelectCriteria GetPrioritizationSelectCriteria (DataRecord record, bool ignoreCurrentParent)
        {
            return ((Objective) record).GetPrioritizationSelectCriteria(ignoreCurrentParent);
        }
    }
    #endregion


    #region Concrete properties
    /// <summary>
    /// property to gte or set a record's id
    /// </summary>
    [Label("RecordId")]
    public override object RecordId
    {
        get
        {
            return ObjectiveId;
        }
        set
        {
            ObjectiveId = (Guid) value;
        }
    }


    /// <summary>
    /// the parent objective
    /// </summary>
    public virtual ProjectObjective ParentProjectObjective
	{
		get
		{
			DataRecord parent = null;
			// The owning collection is checked first and the database table is the fallback; with
			// an empty parent id no lookup is done and null is returned.
			if (HasPotentialParentInCollection())
            {
                if (Collection != null)
                {
                    parent = Collection.GetParentRecord(this);
                }
                ProjectDataSet database = Database;
                if (parent == null && database != null)
                {
                    parent = database.ProjectObjectives.FindById(ParentId);
                }
            }
            return (ProjectObjective) parent;
		}
		set
		{
            SetParent(value);
		}
	}
	
	
	/// <summary>
	/// parent record of this objective
	/// </summary>
	public override DataRecord ParentRecord
	{
		get { return ParentProjectObjective; }
	}
	
	
	/// <summary>
	/// id of the parent record of this objective
	/// </summary>
	public override object ParentId
	{
		get { return ParentObjectiveId; }
	}


    /// <summary>
    /// objective id
    /// </summary>
    [Column("ObjectiveId")]
    [FieldName("ObjectiveId")]
    public virtual Guid ObjectiveId
    {
        get
        {
            object objectiveId = this[0];
            // A DBNull or non-GUID value reads back as Guid.Empty, and an empty GUID is written as
            // DBNull, so empty and null mean the same thing here.
            return objectiveId is Guid ? (Guid) objectiveId : Guid.Empty;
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
    /// returns or sets the project id of the object
    /// </summary>
    [FieldName("ProjectId")]
    [Column("ProjectId")]
    public virtual Guid ProjectId
    {
        get
        {
            object projectId = this[1];
            return projectId is Guid ? (Guid) projectId : Guid.Empty;
        }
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
            // A change of project cascades to every child objective recursively, so a whole
            // subtree moves together.
            ArrayList objectives = GetChildRecords();
            if (objectives != null)
            {
                foreach (Objective objective in objectives)
                {
                    objective.ProjectId = value;
                }
            }
            
            // A parent left in another project is dropped, so an objective never points at a
            // parent outside its own project.
            Objective parentObjective = (Objective) ParentRecord;
            if (parentObjective != null && ! value.Equals(parentObjective.ProjectId))
            {
                SetParent(null);
            }
		}
    }


    /// <summary>
    /// users' designation of an objective's title
    /// </summary>
    [FieldName("Title")]
    [Column("Title")]
    [SearchableField("Title", SearchableFieldType.Normal)]
    public virtual string Title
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


    /// <summary>
    /// changeable text description by user
    /// </summary>
    [SearchableField("Description", SearchableFieldType.Normal)]
    [Column("Description")]
    [FieldName("Description")]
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
	/// the visual stack-rank-position of the objective on which the user can act
	/// </summary>
	[FieldName("Priority")]
	[Column("Priority")]
	public virtual int Priority
	{
		get
		{
			// A missing priority reads as 100000, and stored values are capped at 100000, so
			// unranked objectives sort with the largest value. For example, a stored 250000 reads
			// back as 100000.
			object priority = this[4];
			if (priority is DBNull)
			{
				return 100000;
			}
			return Math.Min((int) priority, 100000);
		}
		set
		{
			// The cap is applied only on read, so larger values can still be stored.
			this[4] = value;
		}
	}


	/// <summary>
	/// textual version of <see cref="Priority"/>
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
			Priority = ScheduleRecordBase.PriorityFromText(value);
		}
	}
    

    /// <summary>
    /// criteria by which the objective is measured
    /// </summary>
    [FieldName("Criteria")]
    [SearchableField("Criteria", SearchableFieldType.Normal)]
    [Column("Criteria")]
    public virtual string Criteria
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[5], string.Empty);
		}
		set
		{
			this[5] = value;
		}
	}
    
    
    /// <summary>
    /// changeable text description by user indicating people in the project
    /// </summary>
    [SearchableField("Stakeholders", SearchableFieldType.Normal)]
    [FieldName("Stakeholders")]
    [Column("Stakeholders")]
    public virtual string Stakeholders
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[6], string.Empty);
		}
		set
		{
			this[6] = value;
		}
	}


    /// <summary>
    /// id of a parent objective
    /// </summary>
    [Column("ParentObjectiveId")]
    [FieldName("ParentObjectiveId")]
    public virtual Guid ParentObjectiveId
    {
        get
        {
            object parentObjectiveId = this[7];
            return parentObjectiveId is Guid ? (Guid) parentObjectiveId : Guid.Empty;
        }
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
    /// expansion state of the objective in tree views
    /// </summary>
    [Column("IsExpanded")]
    [FieldName("IsExpanded")]
    public virtual bool IsExpanded
	{
		get
		{
			// An objective with no stored expansion state is shown expanded.
			return ScheduleRecordBase.ValueOrDefault(this[8], true);
		}
		set
		{
			this[8] = value;
		}
	}
	

	/// <summary>
	/// Returns an objective's master project object.
	/// </summary>
	protected ProjectEntity LoadMasterProject3()
	{
		object projectId = ProjectId;
		// The cached project is reused only while the project id still matches the id it was
		// loaded for; a changed id clears the cache and reloads it.
		if (ourMasterProject != null)
		{
			if (projectId != null && projectId.Equals(projectIdOfMastProject))
			{
				return ourMasterProject;
			}
			else
			{
				ourMasterProject = null;
				projectIdOfMastProject = projectId;
			}
		}
		ProjectDataSet database = Database;
		if (database != null)
		{
			// Without a database the cache is cleared but not reloaded, so null is returned.
			ourMasterProject = database.Projects.FindById(projectId);
			projectIdOfMastProject = projectId;
		}
		return ourMasterProject;
	}


    /// <summary>
    /// Returns an objective's master project object.
    /// </summary>
    public virtual ProjectEntity MasterProject
    {
        get
        {
            return LoadMasterProject3();
        }
    }


    /// <summary>
    /// gets the parent objective of the objective, or null if the objective has no parent objective
    /// </summary>
    protected ProjectObjective LoadMasterParentObjective()
	{
		object parentObjectiveId = ParentObjectiveId;
		// The same cache rule as the master project applies: the cached parent is dropped once the
		// parent id changes.
		if (ourMasterParentObjective != null)
		{
			if (parentObjectiveId != null && parentObjectiveId.Equals(parentIdOfMasterParent))
			{
				return ourMasterParentObjective;
			}
			else
			{
				ourMasterParentObjective = null;
				parentIdOfMasterParent = parentObjectiveId;
			}
		}
        ProjectDataSet database = Database;
        if (database != null)
        {
            ourMasterParentObjective = database.ProjectObjectives.FindById(parentObjectiveId);
            parentIdOfMasterParent = parentObjectiveId;
        }
        return ourMasterParentObjective;
	}


    /// <summary>
    /// gets the parent objective of the objective, or null if the objective has no parent objective
    /// </summary>
    public virtual ProjectObjective MasterParentObjective
    {
        get
        {
            return LoadMasterParentObjective();
        }
        set
        {
            // Setting the master parent goes through the parent property, so the same SetParent
            // logic runs.
            ParentProjectObjective = value;
        }
    }


    /// <summary>
    /// collection of the child objectives
    /// </summary>
    public virtual ChildObjectiveCollection ChildObjectives
	{
		get
		{
			// The child collection is created on first use and kept for this objective's lifetime.
			if (objectives == null)
			{
				objectives = CreateChildObjectivesCollection();
			}
			return objectives; 
		}
	}
	
	
	/// <summary>
	/// method to create child objectives collection
	/// </summary>
	/// <returns>an instance of child objectives collection</returns>
	protected virtual ChildObjectiveCollection CreateChildObjectivesCollection()
	{
		return new ChildObjectiveCollection(this);
    }


    /// <summary>
    /// combination of the title and the expansion state of the objective
    /// </summary>
    [Column("Title")]
    public virtual ObjectiveNameItem NameLevelExpansionCombo
	{
		get 
        { 
            return new ObjectiveNameItem(this);
        }
		set
		{
            // A null value resets the title to empty and the expansion state to expanded, matching
            // the read defaults.
            if (value != null)
            {
                Title          = value.Name;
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
	/// the UI-relevant object type
	/// </summary>
	public override int RecordType
	{
		// The record type value must equal the one returned by the static method below.
		get { return 4; }
	}


    /// <summary>
    /// returns the object type
    /// </summary>
    /// <returns>the reserved object type</returns>
    public static int GetRecordType ()
    {
        return 4;
    }


    /// <summary>
    /// gets or sets the objective's owning collection
    /// </summary>
    public virtual ProjectObjectiveList Collection
	{
		get
		{
			return (ProjectObjectiveList) ParentCollection;
		}
        set
        {
            ParentCollection = value;
        }
	}


    /// <summary>
    /// gets the database the objective belongs to
    /// </summary>
    public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet) DatabaseBase;
		}
	}


    /// <summary>
    /// display name of the record type
    /// </summary>
    public override string RecordTypeDisplayName
    {
        get
        {
            return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒸᓋᓓᓎᓌᓝᓒᓟᓎ");
        }
    }


    /// <summary>
    /// display name of the record
    /// </summary>
    public override string RecordDisplayName
    {
        get
        {
            return NameLevelExpansionCombo.Name;
        }
    }
	#endregion


	#region Nested types
	/// <summary>
	/// marker type for objective states
	/// </summary>
	public class ObjectiveStateMarker
	{
		public ObjectiveStateMarker()
		{
		}
	}


	/// <summary>
	/// title and expansion state of an objective
	/// </summary>
	public class ObjectiveNameItem : DataRecord.GridRecord
	{
		public ObjectiveNameItem(Objective objective) : base(objective.IsExpanded, objective.Title, objective)
		{
		}
	}


	/// <summary>
	/// collection of the child objectives of an objective
	/// </summary>
	public class ChildObjectiveCollection : RecordCollection
	{
		public ChildObjectiveCollection(Objective parentObjective)
		{
			// The database is captured when the collection is created, so the collection keeps
			// using it even if the parent objective later moves.
			database = parentObjective.Database;
			this.parentObjective = parentObjective;
		}


		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒲᓍ"), RecordFilterOperator.Equals, parentObjective.RecordId);
			return selectCriteria;
		}


		public override IRecordTable GetTable()
		{
			return database.ProjectObjectives;
		}


		protected override void AssociateRecord(DataRecord record)
		{
			ProjectObjective objective = (ProjectObjective) record;
			// Adding a record sets its parent id to this objective, and the cached contents are
			// invalidated so the next read reflects the change.
			objective.ParentObjectiveId = parentObjective.ObjectiveId;
			InvalidateCache();
		}


		private ProjectDataSet database;
		private Objective parentObjective;
	}
	#endregion


	#region FIELDS
	private ChildObjectiveCollection objectives;
	private ProjectEntity ourMasterProject;
	private ProjectObjective ourMasterParentObjective;
	private object projectIdOfMastProject;
	private object parentIdOfMasterParent;
	#endregion
}
