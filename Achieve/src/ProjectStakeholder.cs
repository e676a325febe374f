/*
 * Models the stakeholders of a project as rows of the ProjectStakeholders table, where each
 * stakeholder may sit under a parent stakeholder. It also defines a project contact record that
 * can take its name from an entry in the database's Contacts table. Typed properties read and
 * write fixed column slots 0 to 8, turning DBNull into Guid.Empty or a default. Setting ProjectId
 * pushes the value down through the child stakeholders and drops a parent that belongs to another
 * project. Parent and project are found through the owning list view or the database, using small
 * caches keyed by id. Nested types save and restore parent links, hold a record's children, and
 * rank stakeholders that share a project and a parent.
 */
using System;
using System.Reflection;
using System.Collections;
using Dalriza.Record;
using Dalriza.Achieve.PTA;

public class Stakeholder : ScheduleRecordBase
{
    /// <summary>
    /// Cache for GetMasterProject: the project found last and the ProjectId it was found for. The
    /// cached project is reused only while ProjectId still equals the cached id.
    /// </summary>
    private ProjectEntity cachedMasterProject;
    private object cachedMasterProjectId;
    /// <summary>
    /// The same caching pair for GetMasterParentStakeholder, keyed by ParentStakeholderId.
    /// </summary>
    private ProjectStakeholder cachedMasterParentStakeholder;
    private object cachedMasterParentStakeholderId;
    /// <summary>
    /// Created on the first read of ChildStakeholders and kept from then on.
    /// </summary>
    private Stakeholder.ChildStakeholderCollection childStakeholders;


    /// <summary>
    /// Lets the ProjectStakeholders table initialize the new record. If the initialized row has no
    /// valid StakeholderId, a fresh Guid is assigned, so the record leaves the constructor with a
    /// usable key.
    /// </summary>
    public Stakeholder(ProjectDataSet database)
    {
        database.ProjectStakeholders.InitializeRecord(this);
        if (!DataRecord.IsValidId(StakeholderId))
        {
            StakeholderId = Guid.NewGuid();
        }
    }


    /// <summary>
    /// Copies the row of an existing record through its table. The source must belong to a
    /// database; otherwise ArgumentException is thrown and nothing is copied. A new Guid is
    /// generated only when the copied StakeholderId is not valid.
    /// </summary>
    public Stakeholder(Stakeholder record)
    {
        ProjectDataSet currentDatabase = record.Database;
        if (currentDatabase != null)
        {
            currentDatabase.ProjectStakeholders.CopyRecord(record, this);
            if (!DataRecord.IsValidId(StakeholderId))
            {
                StakeholderId = Guid.NewGuid();
            }
        }
        else
        {
            throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
        }
    }


    /// <summary>
    /// Wraps a row of a data view. As in the other constructors, a StakeholderId is generated when
    /// the row has none.
    /// </summary>
    public Stakeholder(System.Data.DataRowView dbRecord, DataViewRecordList collection) : base(dbRecord, collection)
    {
        if (!DataRecord.IsValidId(StakeholderId))
        {
            StakeholderId = Guid.NewGuid();
        }
    }


    public Stakeholder(System.Data.DataRow dbRecord) : base(dbRecord)
    {
        if (!DataRecord.IsValidId(StakeholderId))
        {
            StakeholderId = Guid.NewGuid();
        }
    }


    /// <summary>
    /// The cast requires this instance to be a ProjectStakeholder; on a plain Stakeholder it throws
    /// InvalidCastException. Child stakeholders are not copied here; CopyDeep adds them afterwards.
    /// </summary>
    public override DataRecord CopyShallow()
    {
        ProjectStakeholder newRecord = new ProjectStakeholder((ProjectStakeholder) this);

        return newRecord;
    }


    /// <summary>
    /// Builds on CopyShallow and then copies the child stakeholders. One recordMapping table is
    /// shared across the whole copy, so a null argument is replaced by a new table that the child
    /// copies then use.
    /// </summary>
    public override DataRecord CopyDeep(Hashtable recordMapping)
    {
        if (recordMapping == null)
        {
            recordMapping = new Hashtable();
        }

        DataRecord ret = CopyShallow();

        CopyProjectStakeholderDeepData((ProjectStakeholder) ret, recordMapping);
        return ret;
    }


    /// <summary>
    /// Fills unset arguments from this record: the field name falls back to RecordDisplayName, and
    /// both the record to position on and the source record fall back to this. The incoming
    /// searchValue is replaced by RecordTypeDisplayName before the call reaches the base
    /// implementation.
    /// </summary>
    public override void PerformSearch(SearchContext searchArgs, System.Collections.ArrayList events, string fieldName, string searchValue, string recordValue, object sourceRecord, object recordsToPositionOn, object dataValue)
    {
        if (fieldName == null)
        {
            fieldName = RecordDisplayName;
        }

        searchValue = RecordTypeDisplayName;

        if (recordsToPositionOn == null)
        {
            recordsToPositionOn = this;
        }

        if (sourceRecord == null)
        {
            sourceRecord = this;
        }
        base.PerformSearch(searchArgs, events, fieldName, searchValue, recordValue, sourceRecord, recordsToPositionOn, dataValue);
    }


    /// <summary>
    /// Captures ParentStakeholderId and ProjectId so that RestoreParentState can write them back
    /// later; see StakeholderParentState.
    /// </summary>
    public override object SaveParentState()
    {
        return new StakeholderParentState(ParentStakeholderId, this);
    }


    /// <summary>
    /// Only state objects made by SaveParentState are restored here; any other object is handed to
    /// the base implementation.
    /// </summary>
    public override void RestoreParentState(object parentState)
    {
        StakeholderParentState restoreParams = parentState as StakeholderParentState;

        if (restoreParams != null)
        {
            restoreParams.RestoreState(this);
        }
        else
        {
            base.RestoreParentState(parentState);
        }
    }


    /// <summary>
    /// Returns whatever FindById yields for the id in the given database's stakeholder table.
    /// </summary>
    public static ProjectStakeholder LoadById(ProjectDataSet database, System.Guid StakeholderId)
    {
        return database.ProjectStakeholders.FindById(StakeholderId);
    }


    public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria)
    {
        return database.ProjectStakeholders.SelectBase(criteria);
    }


    public override PropertyInfo GetProperty(string name)
    {
        return Database.ProjectStakeholders.GetPropertyInfo(name);
    }


    public override PropertyInfo[] GetProperties(params string[] names)
    {
        return Database.ProjectStakeholders.GetPropertyInfos(names);
    }


    /// <summary>
    /// Reads StakeholderId straight from a DataRow and maps DBNull to null, so callers get either
    /// the stored value or null. ReadNullableVersionedValue does the same for a chosen row version,
    /// such as the original value before an edit.
    /// </summary>
    public static object ReadNullableValue(System.Data.DataRow row)
    {
        object value = row["StakeholderId"];
        if (value is DBNull)
        {
            return null;
        }
        return value;
    }


    public static object ReadNullableVersionedValue(System.Data.DataRow row, System.Data.DataRowVersion version)
    {
        object value = row["StakeholderId", version];
        if (value is DBNull)
        {
            return null;
        }
        return value;
    }


    /// <summary>
    /// True only when ParentStakeholderId is a valid id. When this is false,
    /// ParentProjectStakeholder skips both of its parent lookups.
    /// </summary>
    public override bool HasPotentialParentInCollection()
    {
        return DataRecord.IsValidId(ParentStakeholderId);
    }


    /// <summary>
    /// The three Guid columns that hold record ids: the record's own key, its project and its
    /// parent stakeholder.
    /// </summary>
    protected override ArrayList GetIDFieldNames()
    {
        string[] fieldNames = new string[] 
                                          {
                                              "StakeholderId",
                                              "ProjectId",
                                              "ParentStakeholderId",
                                          };

        return new ArrayList(fieldNames);
    }


    /// <summary>
    /// Selects the stakeholders whose ParentStakeholderId equals this record's id and copies each
    /// through CopyRelatedRecord with the shared mapping. Each copy that comes back is placed under
    /// newRecord through MasterParentStakeholder, which calls SetParent, so the copied children
    /// hang under the copy.
    /// </summary>
    private void CopyProjectStakeholderDeepData(ProjectStakeholder newRecord, System.Collections.Hashtable recordMapping)
    {
        //deep copy objects that refer to this parent
        
        ProjectDataSet currentDatabase = Database;

        // Without a database no children can be selected, so a detached record is copied without
        // its children.
        if (currentDatabase != null)
        {
            Dalriza.Record.RecordSelectCriteria ProjectStakeholderRelatedRecordQuery = new Dalriza.Record.RecordSelectCriteria(true);
            
            ProjectStakeholderRelatedRecordQuery.AddRecordIdFilter("ParentStakeholderId", 
                        Dalriza.Record.RecordFilterOperator.Equal, RecordId);
            System.Collections.ArrayList ProjectStakeholderChildren = currentDatabase.ProjectStakeholders.
                        SelectBase(ProjectStakeholderRelatedRecordQuery);

            ProjectStakeholder copyProjectStakeholderChild;

            foreach (ProjectStakeholder ProjectStakeholderChild in ProjectStakeholderChildren)
            {
                copyProjectStakeholderChild = (ProjectStakeholder) CopyRelatedRecord(ProjectStakeholderChild, "ParentStakeholderId", recordMapping);
                if (copyProjectStakeholderChild != null)
                {
                    copyProjectStakeholderChild.MasterParentStakeholder = newRecord;
                }
            }
        }
    }


    /// <summary>
    /// Extends a search to the child stakeholders of this record, passing this record as the
    /// source. It runs only when the record has a database, the search has not been stopped, and
    /// the database reports the stakeholder table as not a top searchable table.
    /// </summary>
    protected override void DeepSearchHelper(SearchContext searchArgs, string fieldName, object searchValue, object recordsToPositionOn)
    {
        ProjectDataSet currentDatabase = Database;

        if ((currentDatabase != null) && (searchArgs.ContinueSearch) && (currentDatabase.IsNotTopSearchableTable(currentDatabase.ProjectStakeholders)))
        {
            Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);

            criteria.AddRecordIdFilter("ParentStakeholderId", Dalriza.Record.RecordFilterOperator.Equal, RecordId);
            currentDatabase.ProjectStakeholders.Search(
                criteria, searchArgs, fieldName, this, searchValue, recordsToPositionOn);
        }
    }


    /// <summary>
    /// Expansion state lives in the IsExpanded column, so it is stored with the row.
    /// </summary>
    public override void SetExpansionState(bool state)
    {
        IsExpanded = state;
    }


    public override bool GetExpansionState()
    {
        return IsExpanded;
    }


    /// <summary>
    /// Copies the other stakeholder's ProjectId only when it differs. Writing ProjectId runs the
    /// setter's pass over every child and its parent check, so equal values skip that work. A
    /// record that is not a Stakeholder is ignored.
    /// </summary>
    public override void PropagateValues(DataRecord otherRec)
    {
        Stakeholder otherProjectStakeholder = otherRec as Stakeholder;

        if (otherProjectStakeholder == null)
        {
            return;
        }

        if (!ProjectId.Equals(otherProjectStakeholder.ProjectId))
        {
            ProjectId = otherProjectStakeholder.ProjectId;
        }
    }


    /// <summary>
    /// Unlike PropagateValues, this writes ProjectId even when the value is already equal, so the
    /// setter's pass over the children always runs.
    /// </summary>
    public override void PropagateRelatedProperties(DataRecord otherRec)
    {
        Stakeholder otherProjectStakeholder = otherRec as Stakeholder;
        
        if (otherProjectStakeholder != null)
        {
            ProjectId = otherProjectStakeholder.ProjectId;                
        }
    }


    public override int GetPriority()
    {
        return Priority;
    }


    /// <summary>
    /// Selects from the record's table the stakeholders whose ParentStakeholderId equals this
    /// StakeholderId. When no table is set yet, the base implementation answers. The ProjectId
    /// setter walks this list.
    /// </summary>
    public override System.Collections.ArrayList GetChildRecords()
    {
        if (DatabaseTable != null)
        {
            Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);

            criteria.AddRecordIdFilter("ParentStakeholderId", Dalriza.Record.RecordFilterOperator.Equal, StakeholderId);
            return DatabaseTable.SelectBase(criteria);
        }
        return base.GetChildRecords();
    }


    /// <summary>
    /// The owning ProjectDataSet is read from the DataSet's extended properties under a fixed key.
    /// If the row has no DataSet or that entry is missing, the table stays unset.
    /// </summary>
    protected override void InitializeDatabaseTable()
    {
        System.Data.DataSet dataSet = DataSet;

        if (dataSet != null)
        {
            ProjectDataSet database = (ProjectDataSet) dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];

            if (database != null)
            {
                SetDatabaseTable(database.ProjectStakeholders);
            }
        }
    }


    /// <summary>
    /// After the base handling, copies the new parent's ProjectId into this record so the child
    /// takes its parent's project. The cast assumes the parent record is a Stakeholder.
    /// </summary>
    protected override void ParentChanged()
    {
        base.ParentChanged();

        Stakeholder parent = (Stakeholder) ParentRecord;

        if (parent != null)
        {
            PropagateValues(parent);
        }
    }


    /// <summary>
    /// Siblings for prioritization are the stakeholders in the same project with the same parent.
    /// This is the same filter that GetPrioritizationSelectCriteria builds with allLevels false.
    /// </summary>
    protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationRelatedRecordCriteria()
    {
        Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);

        criteria.AddRecordIdFilter("ProjectId", Dalriza.Record.RecordFilterOperator.Equal, ProjectId);
        criteria.AddRecordIdFilter("ParentStakeholderId", Dalriza.Record.RecordFilterOperator.Equal, ParentStakeholderId);
        return criteria;
    }


    /// <summary>
    /// With allLevels true, the parent filter is dropped and every stakeholder of the project
    /// matches; with false, only the siblings under the same parent match. For example, take a
    /// project with two top-level stakeholders, each with three children. For any of the children,
    /// true selects all eight stakeholders, while false selects that child's three siblings, itself
    /// included.
    /// </summary>
    protected virtual Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(bool allLevels)
    {
        Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);

        criteria.AddRecordIdFilter("ProjectId", Dalriza.Record.RecordFilterOperator.Equal, ProjectId);
        if (!allLevels)
        {
            criteria.AddRecordIdFilter("ParentStakeholderId", Dalriza.Record.RecordFilterOperator.Equal, ParentStakeholderId);
        }
        return criteria;
    }


    #region Access to properties

    //////////////////////// Record Id ///////////////////// 
    [Label("RecordId")]
    public override object RecordId
    {
        get
        {
            return StakeholderId;
        }
        // The cast requires a System.Guid; a value of any other type throws InvalidCastException.
        set
        {
            StakeholderId = (System.Guid) value;
        }
    }

     
    ////////////////////// Parent Record /////////////////////
    /// <summary>
    /// ProjectStakeholder - ParentStakeholderId
    /// Get/set the parent ProjectStakeholder of this ProjectStakeholder
    /// </summary>
    public virtual ProjectStakeholder ParentProjectStakeholder
    {
        // Looks for a parent only when ParentStakeholderId is valid, first in the owning list view
        // and then by id in the database table. Returns null when neither lookup finds it or no
        // parent id is set.
        get
        {
            DataRecord ret = null;

            if (HasPotentialParentInCollection())
            {
                if (Collection != null)
                {
                    ret = Collection.GetParentRecord(this);
                }
                ProjectDataSet database = Database;

                if (ret == null && database != null)
                {
                    ret = database.ProjectStakeholders.FindById(ParentId);
                }
            }

            return (ProjectStakeholder) ret;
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
            return ParentProjectStakeholder;
        }
    }


    public override object ParentId
    {
        get
        {
            return ParentStakeholderId;
        }
    }

    
    [Column("StakeholderId")]
    [FieldName("StakeholderId")]
    public virtual System.Guid StakeholderId
    {
        // Column slot 0; a DBNull value reads as Guid.Empty.
        get
        {
            object value = this[0];

            if (value is DBNull)
            {
                return Guid.Empty;
            }
            return (System.Guid) value;
        }
        // An id that DataRecord.IsValidId rejects is stored as DBNull instead of as the Guid.
        set
        {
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


    [FieldName("ProjectId")]
    [Column("ProjectId")]
    public virtual System.Guid ProjectId
    {
        // Column slot 1, with the same DBNull and Guid.Empty mapping as StakeholderId.
        get
        {
            object value = this[1];

            if (value is DBNull)
            {
                return Guid.Empty;
            }
            return (System.Guid) value;
        }
        set
        {
            // All child records need to have compatible parent Project

            if (DataRecord.IsValidId(value))
            {
                this[1] = value;
            }
            else
            {
                this[1] = System.DBNull.Value;
            }
            // Each child's setter runs this same code, so the value recurses through grandchildren
            // and deeper levels. For example, moving a stakeholder with two children, each with
            // one child, from project A to project B writes B into all six records.
            ArrayList children = GetChildRecords();

            if (children != null)
            {
                foreach (Stakeholder child in children)
                {
                    child.ProjectId = value;
                }
            }

            // This check runs after the children are updated. If the parent belongs to another
            // project, the link is cleared with SetParent(null) instead of keeping a parent from a
            // different project.
            Stakeholder parent = (Stakeholder) ParentRecord;

            if (parent != null && (!value.Equals(parent.ProjectId)))
            {
                SetParent(null);
            }
        }
    }


    /// <summary>
    /// Column slot 2, searchable case-sensitively; an unset value reads as an empty string.
    /// Description and Stake below follow the same pattern in slots 3 and 4.
    /// </summary>
    [SearchableField("Title", SearchableFieldType.CaseSensitive)]
    [FieldName("Title")]
    [Column("Title")]
    public virtual string Title
    {
        get
        {
            return ValueOrDefault(this[2], string.Empty);
        }
        set
        {
            this[2] = value;
        }
    }
    

    [FieldName("Description")]
    [SearchableField("Description", SearchableFieldType.CaseSensitive)]
    [Column("Description")]
    public virtual string Description
    {
        get
        {
            return ValueOrDefault(this[3], string.Empty);
        }
        set
        {
            this[3] = value;
        }
    }
    

    [Column("Stake")]
    [FieldName("Stake")]
    [SearchableField("Stake", SearchableFieldType.CaseSensitive)]
    public virtual string Stake
    {
        get
        {
            return ValueOrDefault(this[4], string.Empty);
        }
        set
        {
            this[4] = value;
        }
    }


    /// <summary>
    /// ProjectStakeholder - Type
    /// Get/set the Type of this ProjectStakeholder
    /// </summary>
    [FieldName("Type")]
    public virtual Dalriza.Achieve.PTA.ProjectStakeholderType Type
    {
        // Stored as an int in slot 5; an unset value reads as Internal.
        get
        {
            return (Dalriza.Achieve.PTA.ProjectStakeholderType) ValueOrDefault(this[5], (int)Dalriza.Achieve.PTA.ProjectStakeholderType.Internal);
        }
        set
        {
            this[5] = (int)  value;
        }
    }


    /// <summary>
    /// ProjectStakeholder - Type
    /// Get/set the Type of this ProjectStakeholder as int
    /// </summary>
    [Column("Type")]
    public virtual int TypeAsint
    {
        get
        {
            return (int) Type;
        }
        set
        {
            Type = (Dalriza.Achieve.PTA.ProjectStakeholderType) value;
        }
    }

    
    /// <summary>
    /// Gets the display text through EnumDescription.GetName. ParseProjectStakeholderType does
    /// the reverse through EnumDescription.GetValue.
    /// </summary>
    public static string GetTypeText(Dalriza.Achieve.PTA.ProjectStakeholderType val)
    {
        return EnumDescription.GetName(val);
    }


    public static Dalriza.Achieve.PTA.ProjectStakeholderType ParseProjectStakeholderType(string val)
    {
        return (Dalriza.Achieve.PTA.ProjectStakeholderType) EnumDescription.GetValue(typeof(Dalriza.Achieve.PTA.ProjectStakeholderType), val);
    }

    
    /// <summary>
    /// ProjectStakeholder - Type
    /// Get/set the Type of this ProjectStakeholder as string
    /// </summary>
    [FieldName("TypeText")]
    [Label("TypeText")]
    public virtual string TypeText
    {
        get
        {
            return GetTypeText(Type);
        }
        set
        {
            Type = ParseProjectStakeholderType(value);
        }
    }


    /// <summary>
    /// ProjectStakeholder - ParentStakeholderId
    /// Get/set the ParentStakeholderId of this ProjectStakeholder
    /// </summary>
    [Column("ParentStakeholderId")]
    [FieldName("ParentStakeholderId")]
    public virtual System.Guid ParentStakeholderId
    {
        // Column slot 6, with the same DBNull and Guid.Empty mapping as StakeholderId.
        get
        {
            object value = this[6];

            if (value is DBNull)
            {
                return Guid.Empty;
            }
            return (System.Guid) value;
        }
        // Writing this does not clear cachedMasterParentStakeholder. GetMasterParentStakeholder
        // instead compares the id on each read.
        set
        {
            if (DataRecord.IsValidId(value))
            {
                this[6] = value;
            }
            else
            {
                this[6] = System.DBNull.Value;
            }
        }
    }

    #endregion

    #region Extended Properties

    #region ----------Definition ForControllingUIExpansion ('s)----------s

   
    [Column("IsExpanded")]
    [FieldName("IsExpanded")]
    public virtual bool IsExpanded
    {
        // Column slot 7; an unset value reads as true, so records without a stored state show as
        // expanded.
        get
        {
            return ValueOrDefault(this[7], true);
        }
        set
        {
            this[7] = value;
        }
    }
    #endregion

    #region ----------Definition ForPrioritization----------

    [FieldName("Priority")]
    [Column("Priority")]
    public virtual int Priority
    {
        // Column slot 8. A missing priority reads as 100000, and stored values are capped at
        // 100000 on read: a stored 150000 reads as 100000, and a stored 42 reads as 42. The setter
        // stores the value as given; the cap applies only when reading.
        get
        {
            object value = this[8];

            if (value is DBNull)
            {
                return 100000;
            }
            return Math.Min((int) value, 100000);
        }
        set
        {
            this[8] = value;
        }
    }
    
    
    [Label("PriorityText")]
    [FieldName("PriorityText")]
    public virtual string PriorityText
    {
        // Formats and parses through the shared ScheduleRecordBase helpers, so the text shows the
        // capped Priority.
        get
        {
            int val = Priority;
            
            return ScheduleRecordBase.PriorityToText(val);
        }
        set
        {
            Priority = ScheduleRecordBase.PriorityFromText(value);
        }
    }

    #endregion ----------

    #region ----------Definition MasterProject----------

    /// <summary>
    /// Returns the cached project while ProjectId still equals the id it was found for; otherwise
    /// looks the project up in the Projects table and caches it together with the id. A lookup that
    /// finds nothing leaves the cache empty, so the next read searches again. If the cache does not
    /// match and there is no database, null is returned.
    /// </summary>
    protected ProjectEntity GetMasterProject()
    {
        object masterId = ProjectId;

        if (cachedMasterProject != null)
        {
            if (masterId != null && masterId.Equals(cachedMasterProjectId))
            {
                return cachedMasterProject;
            }
            else
            {
                cachedMasterProject = null;
                cachedMasterProjectId = masterId;
            }
        }
        ProjectDataSet database = Database;

        if (database != null)
        {
            cachedMasterProject = database.Projects.FindById(masterId);
            cachedMasterProjectId = masterId;
        }
        return cachedMasterProject;
    }


    public virtual ProjectEntity MasterProject
    {
        get
        {
            return GetMasterProject();
        }
    }


    #endregion ----------
    #region ----------Definition MasterParentStakeholder----------

    /// <summary>
    /// The same caching scheme as GetMasterProject, keyed by ParentStakeholderId and looked up in
    /// ProjectStakeholders.
    /// </summary>
    protected ProjectStakeholder GetMasterParentStakeholder()
    {
        object masterId = ParentStakeholderId;

        if (cachedMasterParentStakeholder != null)
        {
            if (masterId != null && masterId.Equals(cachedMasterParentStakeholderId))
            {
                return cachedMasterParentStakeholder;
            }
            else
            {
                cachedMasterParentStakeholder = null;
                cachedMasterParentStakeholderId = masterId;
            }
        }
        ProjectDataSet database = Database;

        if (database != null)
        {
            cachedMasterParentStakeholder = database.ProjectStakeholders.FindById(masterId);
            cachedMasterParentStakeholderId = masterId;
        }
        return cachedMasterParentStakeholder;
    }


    public virtual ProjectStakeholder MasterParentStakeholder
    {
        get
        {
            return GetMasterParentStakeholder();
        }
        // Assignment goes through SetParent. The cache catches up on the next read because the id
        // is compared there.
        set
        {
            SetParent(value);
        }
    }


    #endregion ----------
    #region ----------Definition ChildStakeholders----------

    public virtual Stakeholder.ChildStakeholderCollection ChildStakeholders
    {
        get
        {
            if (childStakeholders == null)
            {
                childStakeholders = CreateChildStakeholdersCollection();
            }
            return childStakeholders;
        }
    }


    /// <summary>
    /// Creates the collection of the child stakeholders of this stakeholder.
    /// </summary>
    protected virtual Stakeholder.ChildStakeholderCollection CreateChildStakeholdersCollection()
    {
        return new Stakeholder.ChildStakeholderCollection(this);
    }

    #endregion ----------
    #region ----------Definition NameLevelExpansionCombo----------

    #pragma warning disable 168

    /// <summary>
    /// Bound to the Title column as a combined value of name and expansion state. Each read builds
    /// a new NameLevelExpansionState from the current Title and IsExpanded. Assigning null resets
    /// Title to an empty string and IsExpanded to true.
    /// </summary>
    [Column("Title")]
    public virtual Stakeholder.NameLevelExpansionState NameLevelExpansionCombo
    {
        get 
        {
            return new NameLevelExpansionState(this);
        }
        set 
        {	
            if (value != null)
            {
                Title = value.Name;
                IsExpanded = value.IsExpanded;
            }
            else
            {
                Title = "";
                IsExpanded = true;
            }
        }
    }

    
    #pragma warning restore 168

    #endregion Definition NameLevelExpansionCombo

    #endregion Extended Properties

    #region Access to general information about this class

    /// <summary>
    /// Get the int containing the value that is uniquely associated with this record type.
    /// </summary>
    public override int RecordType
    {
        // Type code 8; StaticRecordType returns the same number.
        get
        {
            return 8;
        }
    }


    /// <summary>
    /// ProjectStakeholder - RecordTypeCode
    /// Get the int containing the value that is uniquely associated with the ProjectStakeholder type
    /// </summary>
    public static int StaticRecordType
    {
        get
        {
            return 8;
        }
    }


    /// <summary>
    /// Get the collection this ProjectStakeholder is associated with.
    /// </summary>
    public virtual StakeholderListView Collection
    {
        // The cast expects ParentCollection to be a StakeholderListView or null; any other type
        // throws InvalidCastException.
        get
        {
            return (StakeholderListView) ParentCollection;
        }
        set
        { 
            ParentCollection = value;
        }
    }


    /// <summary>
    /// Get the database this ProjectStakeholder is associated with.
    /// </summary>
    public virtual ProjectDataSet Database
    {
        get
        {
            return (ProjectDataSet) DatabaseBase;
        }
    }


    /// <summary>
    /// ProjectStakeholder - RecordPrioritizer
    /// Access part of this object with the prioritization interface
    /// </summary>
    public override ITaskPriorityRules RecordPrioritizer
    {
        // A new prioritizer is created on every read; StakeholderPrioritizer declares no fields of
        // its own.
        get 
        {
            return new StakeholderPrioritizer();
        }
    }


    /// <summary>
    /// ACHIEVE - RecordTypeDisplayName
    /// Get the string containing the name to display for this record type.
    /// </summary>
    public override string RecordTypeDisplayName
    {
        get
        {
            return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛ");
        }
    }


    /// <summary>
    /// ACHIEVE - RecordDisplayName
    /// Get the string containing the name to display for this record.
    /// </summary>
    public override string RecordDisplayName
    {
        // Taken from NameLevelExpansionCombo, which is built from Title.
        get
        {
            return NameLevelExpansionCombo.Name;
        }
    }	
    #endregion

    #region Nested types

    public class StakeholderTag
    {
        public StakeholderTag()
        {
        }
    }


    /// <summary>
    /// Contains the parameters obtained after a restore operation on a <see cref="Stakeholder"/> record.
    /// </summary>
    public class StakeholderParentState : RecordParentState
    {
        private System.Guid projectId;


        /// <summary>
        /// The parent id at save time is passed to the base as the closing id. SaveState then
        /// records it again through SetParentId, together with the project id.
        /// </summary>
        public StakeholderParentState(object closingId, Stakeholder record) : base(closingId)
        {
            SaveState(record);
        }


        public virtual void SaveState(Stakeholder record)
        {
            SetParentId(record.ParentStakeholderId);
            projectId = record.ProjectId;
        }


        /// <summary>
        /// The parent id is restored before the project id. The ProjectId setter checks against the
        /// parent found through ParentStakeholderId and cascades to the children, so this order
        /// makes that check run against the restored parent. ParentId must hold a Guid, or the cast
        /// throws.
        /// </summary>
        public virtual void RestoreState(Stakeholder record)
        {
            record.ParentStakeholderId = (System.Guid) ParentId;
            record.ProjectId = projectId;
        }
    }


    public class NameLevelExpansionState : DataRecord.GridRecord
    {
        public NameLevelExpansionState(Stakeholder record) : base(record.IsExpanded, record.Title, record)
        {
        }
    }


    protected class StakeholderPrioritizer : RecordPriorityManager
    {
        public StakeholderPrioritizer()
        {
        }


        /// <summary>
        /// Two records are related only when both are stakeholders with the same ProjectId and the
        /// same ParentStakeholderId. Two top-level stakeholders in one project both read the same
        /// empty parent Guid, so they count as related; a child and its own parent differ in
        /// ParentStakeholderId and do not.
        /// </summary>
        public override bool AreRelated(DataRecord firstRecord, DataRecord secondRecord)
        {
            Stakeholder first = firstRecord as Stakeholder;
            Stakeholder second = secondRecord as Stakeholder;

            if (first == null || second == null)
            {
                return false;
            }

            System.Guid firstProjectId = first.ProjectId;

            if (!firstProjectId.Equals(second.ProjectId))
            {
                return false;
            }
            if (!first.ParentStakeholderId.Equals(second.ParentStakeholderId))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Both overrides cast the record to Stakeholder and delegate to its protected criteria
        /// builders; a record of another type throws InvalidCastException.
        /// </summary>
        protected override Dalriza.Record.RecordSelectCriteria GetRelatedRecordCriteria(DataRecord record)
        {
            return ((Stakeholder) record).GetPrioritizationRelatedRecordCriteria();
        }


        public override Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool allLevels)
        {
            return ((Stakeholder) record).GetPrioritizationSelectCriteria(allLevels);
        }
    }


    /// <summary>
    /// Contains the child <see cref="ProjectStakeholder"/> records of a stakeholder.
    /// </summary>
    public class ChildStakeholderCollection : RecordCollection
    {
        /// <summary>
        /// Taken from the parent when the collection is created; GetTable reads from it.
        /// </summary>
        private ProjectDataSet MyDatabase;
        private Stakeholder guaranteedParentRecord;


        public ChildStakeholderCollection(Stakeholder parentRecord)
        {
            MyDatabase = parentRecord.Database;
            guaranteedParentRecord = parentRecord;
        }


        /// <summary>
        /// Filters on the parent's RecordId as it is when the criteria are built.
        /// </summary>
        public override Dalriza.Record.RecordSelectCriteria GetSelectCriteria()
        {
            Dalriza.Record.RecordSelectCriteria query = new Dalriza.Record.RecordSelectCriteria(true);
                    query.AddRecordIdFilter("ParentStakeholderId", Dalriza.Record.RecordFilterOperator.Equal, 
                    guaranteedParentRecord.RecordId);
            return query;
        }


        public override IRecordTable GetTable()
        {
            return MyDatabase.ProjectStakeholders;
        }


        /// <summary>
        /// Attaching makes the record a child by writing the parent's StakeholderId into its
        /// ParentStakeholderId. The cache is then invalidated, so the collection's contents are
        /// reselected.
        /// </summary>
        protected override void AssociateRecord(DataRecord record)
        {
            ProjectStakeholder ds = (ProjectStakeholder) record;
            ds.ParentStakeholderId = guaranteedParentRecord.StakeholderId;
            InvalidateCache();
        }

        /// <summary>
        /// Detaching writes Guid.Empty into ParentStakeholderId and invalidates the cache,
        /// mirroring AssociateRecord.
        /// </summary>
        protected override void BreakAssociation(DataRecord record)
        {
            ProjectStakeholder ds = (ProjectStakeholder)record;
            ds.ParentStakeholderId = Guid.Empty;
            InvalidateCache();
        }
    }

    #endregion
}


/// <summary>
/// The concrete stakeholder type that LoadById and CopyShallow return. It adds no members beyond
/// constructors that forward to Stakeholder and has no constructor taking a ProjectDataSet.
/// </summary>
public class ProjectStakeholder : Stakeholder
{
    public ProjectStakeholder(System.Data.DataRowView dbRecord, DataViewRecordList collection) : base(dbRecord, collection)
    {
    }


    public ProjectStakeholder(ProjectStakeholder record) : base(record)
    {
    }


    public ProjectStakeholder(System.Data.DataRow dbRecord) : base(dbRecord)
    {
    }


    public class ProjectStakeholderTag : Stakeholder.StakeholderTag
    {
        public ProjectStakeholderTag()
        {
        }
    }
}


/// <summary>
/// Project contact that can be linked to an address-book contact by ContactId. While the link is
/// valid, the name follows the linked contact.
/// </summary>
public class ProjectContactRecord : ProjectContact
{
    public ProjectContactRecord(ProjectDataSet database) : base(database)
    {
        Initialize();
    }


    public ProjectContactRecord(ProjectContactRecord record) : base(record)
    {
        Initialize();
    }


    public ProjectContactRecord(System.Data.DataRowView dbRecord, DataViewRecordList collection) : base(dbRecord, collection)
    {
        Initialize();
    }


    public ProjectContactRecord(System.Data.DataRow dbRecord) : base(dbRecord)
    {
        Initialize();
    }


    private void Initialize()
    {
    }


    /// <summary>
    /// Copies the contact data of a project contact and its child task contacts.
    /// </summary>
    /// <param name="source">The project contact to copy.</param>
    public void CopyFrom(TaskContactRecord source)
    {
        // ContactId is set before Name, and the Name setter is ignored while ContactId is valid,
        // so the copied name takes effect only for an unlinked source. A valid ContactId runs the
        // consistency check, which pulls the name from the linked contact instead.
        Association = source.Association;
        ContactId = source.ContactId;
        Name = source.Name;

        ProjectDataSet database = Database;
        ProjectContactRecord childCopy;

        // Each child task contact becomes a new ProjectContactRecord in this record's database
        // with this record's ProjectId. CopyFrom then recurses into that child's own children.
        foreach (TaskContactRecord child in source.ChildTaskContacts)
        {
            childCopy = new ProjectContactRecord(database);
            childCopy.ProjectId = ProjectId;
            childCopy.CopyFrom(child);
        }
    }


    public override void PerformConsistencyCheck()
    {
        // Without a valid ContactId there is nothing to follow, and only the base checks run.
        base.PerformConsistencyCheck();
        if (DataRecord.IsValidId(ContactId))
        {
            // Reading the name refreshes the stored name of the linked contact.
            string currentName = Name;
        }
    }


    #region Access to properties

    public override string Name
    {
        // An unlinked contact returns the stored name. A linked one uses the Contact association,
        // or looks up ContactId in the Contacts table when the association is absent. When a
        // contact is found, its FullName is written into the stored name if they differ and is
        // then returned, so reading can change the record. If no contact is found, the stored name
        // is returned.
        get
        {
            if (!DataRecord.IsValidId(ContactId))
            {
                return base.Name;
            }
            else
            {            
                Contact association = Contact;
                if (association == null && Database != null)
                {
                    association = Database.Contacts.FindById(ContactId);
                }
                if (association != null)
                {
                    string associationName = association.FullName;

                    if (base.Name != associationName)
                    {
                        base.Name = associationName;
                    }
                    return associationName;
                }
                return base.Name;
            }
        }
        // While a valid ContactId is set, assignments are dropped because the name comes from the
        // linked contact.
        set
        {
            if (!DataRecord.IsValidId(ContactId))
            {
                base.Name = value;
            }
        }
    }


    public override System.Guid ContactId
    {
        get
        {
            return base.ContactId;
        }
        // Assigning a valid id runs the consistency check at once, which copies the linked
        // contact's name into the stored name.
        set
        {
            base.ContactId = value;
            if (DataRecord.IsValidId(value))
            {
                PerformConsistencyCheck();
            }
        }
    }


    /// <summary>
    /// True exactly when ContactId is valid, which is the same condition under which Name follows
    /// the linked contact.
    /// </summary>
    public bool DetailSyncEnabled
    {
        get
        {
            return DataRecord.IsValidId(ContactId);
        }
    }

    #endregion


    public class TaskContactTag : ProjectContact.EmptyProjectContactState
    {
        public TaskContactTag()
        {
        }
    }
}
