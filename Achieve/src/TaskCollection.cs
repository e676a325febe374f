using System;
using System.Data;
using System.Collections;
using Dalriza.Record;

/// <summary>
/// Type-safe collection of task records
/// </summary>
public class TaskCollection : DataViewRecordList
{
    /// <summary>
    /// Constructor
    /// </summary>
    public TaskCollection(ProjectDataSet DB, RecordSelectCriteria C)
    {
        DB.Tasks.InitializeCollection(this, C);
        // Initialize runs after the table has set up the selection criteria so that it works on
        // those criteria.
        Initialize();
    }
    
	/// <summary>
	/// FilterOnProjectId function
	/// </summary>
	public virtual void FilterOnProjectId(object Id)
	{
        // Any earlier project filter is removed first, so calling this again replaces the filter
        // rather than stacking a second one, and a null id clears it.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
        if (Id != null)
        {
            // The filter is registered under a fixed name so the next call can find and remove it.
            RecordSelectCriteria SC = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);
		    SC.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.EqualTo, Id);
            AddSelectCriteria(SC);
        }
		// The id is also kept as a default, so tasks created while this filter is active belong to
		// that project.
		DefaultProjectId = Id;
		// Refresh reloads the list so the new criteria take effect at once.
		Refresh();
	}

	/// <summary>
	/// FilterOnResultAreaId function
	/// </summary>
	public virtual void FilterOnResultAreaId(object Id)
	{
        // Same replace-then-add pattern as the project filter; a null id removes the result-area
        // filter.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"));
        if (Id != null)
        {
            RecordSelectCriteria SC = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), true);
		    SC.AddRecordIdFilter(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), RecordFilterOperator.EqualTo, Id);
            AddSelectCriteria(SC);
        }
		DefaultResultAreaId = Id;
		Refresh();
	}

	/// <summary>
	/// FilterOnParentTaskId function
	/// </summary>
	public virtual void FilterOnParentTaskId(object Id)
	{
        // Same replace-then-add pattern; a null id removes the parent-task filter.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"));
        if (Id != null)
        {
            RecordSelectCriteria SC = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), true);
		    SC.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.EqualTo, Id);
            AddSelectCriteria(SC);
        }
		DefaultParentTaskId = Id;
		Refresh();
	}

    #region NameLevelExpansion functions

    /// <summary>
    /// GetNameLevelExpansionColumn function
    /// </summary>
    public override string GetNameLevelExpansionColumn()
    {
        // return column name used for name level expansion support
        return StringDecoder.Decode("ᒷᓊᓖᓎ");
    }

    #endregion
	
	#region Record retrieval functions
	
	// get objects in collection for keys
    public ArrayList FindMatchingRecords(RecordSelectCriteria SC)
    {
        ProjectDataSet DB = this.Database;
		// The rows are read from the table, but only records this collection already holds are
		// returned; rows without a match are skipped, so the result can be shorter than the query.
		ArrayList InitialR = DB.Tasks.SelectBase(SC);
		ArrayList R = new ArrayList(InitialR.Count);
		foreach (DataRecord K in InitialR)
		{
		    DataRecord M = FindMatchingRecord(K.DataRow);
		    if (M != null)
		        R.Add(M);
		}
		return R;
    }
    #endregion    

    #region Methods used to create and initialize records for the collection
	
    // create new record using a DataRowView
	protected override DataRecord CreateRecord(DataRowView DRV)
	{
	    return new TaskRecord(DRV, this);
	}

    // determine the type of the record
    protected override System.Type GetRecordComponentType()
    {
        return typeof (TaskRecord);
    }
    
    /// <summary>
    /// AdjustNewRecord function
    /// </summary>
	protected override void AdjustNewRecord(DataRecord R)
	{
	    Task T = (Task)R;
        // Each default that is set is copied onto a new task before the base adjustment, so a
        // record added to a filtered list matches that list's filters.
        if (DataRecord.IsValidId(DefaultProjectId))
        {
            T.ProjectId = (Guid)DefaultProjectId;
        }
        if (DataRecord.IsValidId(DefaultResultAreaId))
        {
            T.ResultAreaId = (Guid)DefaultResultAreaId;
        }
        if (DataRecord.IsValidId(DefaultParentTaskId))
        {
            T.ParentTaskId = (Guid)DefaultParentTaskId;
        }
        base.AdjustNewRecord(R);
	}
	
	#endregion
    
    #region Properties settings access
    
    /// <summary>
    /// Get whether the collection has expansion support
    /// </summary>
    public override bool HasNameLevelExpansionColumn
    {
        get { return true; }
    }

    /// <summary>
    /// Get whether the collection supports parent-child relationships
    /// </summary>
    public override bool SupportsParentChildRelationships
    {
        get { return true; }
    }

    private Object defaultProjectId;
    public virtual Object DefaultProjectId
    {
        get { return defaultProjectId; }
        set { defaultProjectId = value; }
    }

    private Object defaultResultAreaId;
    public virtual Object DefaultResultAreaId
    {
        get { return defaultResultAreaId; }
        set { defaultResultAreaId = value; }
    }

    private Object defaultParentTaskId;
    public virtual Object DefaultParentTaskId
    {
        get { return defaultParentTaskId; }
        set { defaultParentTaskId = value; }
    }

    private ProjectDataSet db_Database;

    // get database associated with collection
	public virtual ProjectDataSet Database
	{
		get { return db_Database; }
		set { db_Database = value; }
	}
    #endregion
    

	// get associated database table
    public override IRecordTable DatabaseTable
    {
        // Throws when no database has been assigned to the collection.
        get { return db_Database.Tasks; }
    }
}


/// <summary>
/// Type-safe collection of sync records
/// </summary>
public class SyncRecordList : DataViewRecordList
{
    /// <summary>
    /// Constructor
    /// </summary>
    public SyncRecordList(ProjectDataSet DB, RecordSelectCriteria C)
    {
        DB.SyncRecords.InitializeCollection(this, C);
        Initialize();
    }

	#region Record retrieval functions
	
	// get objects in collection for keys
    public ArrayList FindMatchingRecords(RecordSelectCriteria SC)
    {
        // As in the task collection, only rows that already have a matching record in this
        // collection are returned.
		ArrayList InitialR = this.Database.SyncRecords.SelectBase(SC);
		ArrayList R = new ArrayList(InitialR.Count);
		foreach (DataRecord K in InitialR)
		{
		    DataRecord M = FindMatchingRecord(K.DataRow);
		    if (M != null)
		        R.Add(M);
		}
		return R;
    }
    #endregion    

    #region Methods used to create and initialize records for the collection
	
    // create new record using a DataRowView
	protected override DataRecord CreateRecord(DataRowView DRV)
	{
	    return new SyncRecord(DRV, this);
	}

    // determine the type of the record
    protected override System.Type GetRecordComponentType()
    {
        return typeof (SyncRecord);
    }
    
	#endregion
    
    #region Properties settings access
    
    private ProjectDataSet db_Database;

    // get database associated with collection
	public virtual ProjectDataSet Database
	{
		get { return db_Database; }
		set { db_Database = value; }
	}
    #endregion
    

	// get associated database table
    public override IRecordTable DatabaseTable
    {
        get { return db_Database.SyncRecords; }
    }
}
