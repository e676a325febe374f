using System;
using System.Data;
using Dalriza.Record;

/// <summary>
/// GoalFilteredPrincipleList is the view implementation for a collection
/// of records that can be filtered on a goal.
/// </summary>
public class GoalFilteredPrincipleList : DataViewRecordList
{
    private object defaultGoalId;
    private ProjectDataSet database;

    #region Constructors

    /// <summary>
    /// GoalFilteredPrincipleList is the default constructor for the
    /// collection view.
    /// </summary>
    public GoalFilteredPrincipleList(ProjectDataSet database, RecordSelectCriteria selectCriteria)
    {
        // Setup the collection by associating the collection with
        // the guiding principle database table.
        database.GoalEnvironmentChanges.InitializeCollection(this, selectCriteria);

        Initialize();
    }

    #endregion Constructors

    #region GoalFilteredPrincipleList Properties

    /// <summary>
    /// Filters the collection on a goal and sets the default goal ID to use
    /// when adding new records to the collection.
    /// </summary>
    /// <param name="goalId">The goal ID for the goal.</param>
    public virtual void FilterOnGoalId(object goalId)
    {
        // The previous goal filter is removed first so filters never stack; a null goal leaves the
        // list unfiltered.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));

        if (goalId != null)
        {
            RecordSelectCriteria rsc =
                new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);

            rsc.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"),
                RecordFilterOperator.Equal, goalId);

            AddSelectCriteria(rsc);
        }

        // The default goal is set even when null, which clears it for new records.
        DefaultGoalId = goalId;

        // Refresh applies the changed criteria to the visible records.
        Refresh();
    }

    public System.Collections.ArrayList SelectMatchingRecords(
        RecordSelectCriteria recordSelectCriteria)
    {
        // Get the records from the table.
        System.Collections.ArrayList records =
            Database.GoalEnvironmentChanges.SelectBase(recordSelectCriteria);

        System.Collections.ArrayList viewableRecords =
            new System.Collections.ArrayList(records.Count);

        // Rows found in the table but not held by this list are dropped, so the result is a subset
        // of the view.
        foreach (DataRecord row in records)
        {
            DataRecord collectionRecord = FindMatchingRecord(row.DataRow);

            if (collectionRecord == null)
                continue;

            viewableRecords.Add(collectionRecord);
        }

        return viewableRecords;
    }

    /// <summary>
    /// Creates a record for the collection.
    /// </summary>
    /// <param name="row">The data row on which to base this record.</param>
    /// <returns>An instance of the record.</returns>
    protected override DataRecord CreateRecord(System.Data.DataRowView row)
    {
        return new StrategyRecord(row, this);
    }

    /// <summary>
    /// Gets the record component type.
    /// </summary>
    /// <returns>The type of this record.</returns>
    protected override System.Type GetRecordComponentType()
    {
        return typeof(StrategyRecord);
    }

    protected override void AdjustNewRecord(DataRecord record)
    {
        GoalRecord goalRecord = (GoalRecord)record;

        // Set the default goal.
        if (DataRecord.IsValidId(DefaultGoalId))
        {
            goalRecord.GoalId = (Guid)DefaultGoalId;
        }

        // Allow the base class to set the default indicator and priority if appropriate.
        base.AdjustNewRecord(record);
    }

    public virtual object DefaultGoalId
    {
        get { return defaultGoalId; }
        set { defaultGoalId = value; }
    }

    public virtual ProjectDataSet Database
    {
        get { return database; }
        set { database = value; }
    }

    /// <summary>
    /// This reads the backing field directly and throws if no database has been assigned.
    /// </summary>
    public override IRecordTable DatabaseTable
    {
        get { return database.GoalEnvironmentChanges; }
    }

    #endregion GoalFilteredPrincipleList Properties
}
