/*
 * Keeps a filtered list of team role records and stamps new records with the ids the list is
 * filtered on. Each FilterOn method swaps one named select criterion for one matching the given
 * id, remembers that id as a default and refreshes. AdjustNewRecord then copies those remembered
 * ids onto each record added to the list. FindResourcesForCriteria queries the whole team role
 * table and keeps only rows this list already holds. Database must be assigned before
 * FindResourcesForCriteria or DatabaseTable is used, because the constructor does not store its
 * data set argument.
 */
using System;
using Dalriza.Record;
using System.Collections;

/// <summary>
/// Provides methods for working with a collection of team role records.
/// </summary>
public class ProjectTeamRoleListBase : DataViewRecordList
{
    /// <summary>
    /// These hold the last ids passed to the matching FilterOn methods, as object so that null
    /// means no filter. AdjustNewRecord later unboxes them as Guid.
    /// </summary>
    private object _defaultProjectId;
    private object _defaultParentRoleId;
    private object _defaultWorkResourceId;
    private ProjectDataSet _database;
    
    /// <summary>
    /// Constructor for ProjectTeamRoleListBase.
    /// </summary>
    public ProjectTeamRoleListBase(ProjectDataSet db, RecordSelectCriteria selectCriteria)
    {
        // The table sets this list up with the initial criteria before Initialize runs. The db
        // argument is not kept, so Database stays null until it is assigned.
        db.ProjectTeamRoles.InitializeCollection(this, selectCriteria);
        this.Initialize();
    }

    public virtual void FilterOnProjectId(object projectId)
    {
        // Any criterion under this decoded name is removed first, and the new one is added under
        // the same name, so calling again replaces the project filter instead of adding a second
        // one. A null id only clears the filter, and it also clears the default, so records added
        // later get no project id.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
        if (projectId != null)
        {
            RecordSelectCriteria rsc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);
            rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equals, projectId);
            AddSelectCriteria(rsc);
        }
        this.DefaultProjectId = projectId;
        Refresh();
    }
    
    public virtual void FilterOnParentRoleId(object parentRoleId)
    {
        // This follows the same remove-then-add steps with its own criterion name, so the
        // parent-role, project and work-resource filters combine independently.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"));
        if (parentRoleId != null)
        {
            RecordSelectCriteria rsc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), true);
            rsc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equals, parentRoleId);
            AddSelectCriteria(rsc);
        }
        this.DefaultParentRoleId = parentRoleId;
        Refresh();
    }
    
    public virtual void FilterOnWorkResourceId(object workResourceId)
    {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"));
        if (workResourceId != null)
        {
            RecordSelectCriteria rsc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), true);
            rsc.AddRecordIdFilter(StringDecoder.Decode("ᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.Equals, workResourceId);
            AddSelectCriteria(rsc);
        }
        this.DefaultWorkResourceId = workResourceId;
        Refresh();
    }
    
    
    public override string GetNameLevelExpansionColumn()
    {
        return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
    }
    
    public System.Collections.ArrayList FindResourcesForCriteria(RecordSelectCriteria selector)
    {
        // SelectBase searches the whole table, so it also returns rows outside this list's
        // filters. FindMatchingRecord yields null for those rows and they are skipped. Example: a
        // selector matching five roles, of which two pass the current project filter, returns a
        // list of two, in SelectBase order.
        System.Collections.ArrayList records = Database.ProjectTeamRoles.SelectBase(selector);
        System.Collections.ArrayList list = new System.Collections.ArrayList(records.Count);
        DataRecord match;
        foreach (DataRecord record in records)
        {
            match = FindMatchingRecord(record.DataRow);
            if (match != null)
            {
                list.Add(match);
            }
        }
        return list;
    }
    
    protected override DataRecord CreateRecord(System.Data.DataRowView dataRowView)
    {
        return new TeamRoleRecord(dataRowView, this);
    }

    protected override Type GetRecordComponentType()
    {
        return typeof(TeamRoleRecord);
    }

    /// <summary>
    /// Adjust after a new record has been added.
    /// </summary>
    protected override void AdjustNewRecord(DataRecord record)
    {
        // A default is copied only when DataRecord.IsValidId accepts it, and it must then be a
        // boxed Guid, or the unboxing cast throws InvalidCastException.
        ProjectTeamRole teamRole = ((ProjectTeamRole)(object)(record));
        if (DataRecord.IsValidId(DefaultProjectId))
        {
            teamRole.ProjectId = ((System.Guid)(DefaultProjectId));
        }
        if (DataRecord.IsValidId(DefaultParentRoleId))
        {
            teamRole.ParentRoleId = ((System.Guid)(DefaultParentRoleId));
        }
        if (DataRecord.IsValidId(DefaultWorkResourceId))
        {
            teamRole.WorkResourceId = ((System.Guid)(DefaultWorkResourceId));
        }
        
        // The base step runs after the ids are set, so it works on the stamped record.
        base.AdjustNewRecord(record);
    }
    
    public override bool HasNameLevelExpansionColumn
    {
        get
        {
            return true;
        }
    }
    public override bool SupportsParentChildRelationships
    {
        get
        {
            return true;
        }
    }
    public virtual object DefaultProjectId
    {
        get
        {
            return _defaultProjectId;
        }
        set
        {
            this._defaultProjectId = value;
        }
    }
    public virtual object DefaultParentRoleId
    {
        get
        {
            return _defaultParentRoleId;
        }
        set
        {
            this._defaultParentRoleId = value;
        }
    }
    public virtual object DefaultWorkResourceId
    {
        get
        {
            return _defaultWorkResourceId;
        }
        set
        {
            this._defaultWorkResourceId = value;
        }
    }
    public virtual ProjectDataSet Database
    {
        get { return _database; }
        set {_database = value;}
    }
    public override IRecordTable DatabaseTable
    {
        get
        {
            // Throws if Database is unset, as the lookup runs each time.
            return _database.ProjectTeamRoles;
        }
    }
}
