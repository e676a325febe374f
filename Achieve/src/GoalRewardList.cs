using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Dalriza.Common.Layout;
using Dalriza.Record;

/// <summary>
/// A record list of rewards filtered by goal and parent reward.
/// </summary>
public class GoalRewardList : DataViewRecordList
{
    private object _defaultGoalId;
    private object _defaultParentRewardId;
    private ProjectDataSet _Database;

    /// <summary>
    /// Binds this list to the goal reward table with the given criteria before initializing it.
    /// </summary>
    public GoalRewardList(ProjectDataSet db, RecordSelectCriteria selectCriteria)
    {
        db.Rewards.InitializeCollection(this, selectCriteria);
        this.Initialize();
    }

    /// <summary>
    /// Method that uses the grid data source to place a filter on the data set based on specified value for GoalId field
    /// </summary>
    public virtual void FilterOnGoalId(object value)
    {
        // The named criteria is removed first so repeated calls replace the goal filter instead of
        // stacking it.
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"));
        // A null value clears the filter but is still stored as the default, so new records then
        // get no goal.
        if (value != null)
        {
            RecordSelectCriteria newSelectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒰᓘᓊᓕᒲᓍ"), true);
            newSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equal, value);
            AddSelectCriteria(newSelectCriteria);
        }
        // The value is kept as the default applied to records added while this filter is active.
        DefaultGoalId = value;
        this.Refresh();
    }

    /// <summary>
    /// Method that uses the grid data source to place a filter on the data set based on specified value for ParentRewardId field
    /// </summary>
    public virtual void FilterOnParentRewardId(object value)
    {
        RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"));
        if (value != null)
        {
            RecordSelectCriteria newSelectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), true);
            newSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓎᓠᓊᓛᓍᒲᓍ"), RecordFilterOperator.Equal, value);
            AddSelectCriteria(newSelectCriteria);
        }
        DefaultParentRewardId = value;
        this.Refresh();
    }

    /// <summary>
    /// Override the GetNameLevelExpansionColumn() method to provide a name for the appropriate column in this instance.
    /// </summary>
    public override string GetNameLevelExpansionColumn()
    {
        return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
    }

    /// <summary>
    /// This method matches records in this record's record collection based on a given filter.
    /// </summary>
    /// <param name="selectCriteria">A filter to use to match up records in the record set.</param>
    /// <returns>An ArrayList matching the appropriate children records.</returns>
    public ArrayList FindMatchingRecords( RecordSelectCriteria selectCriteria )
    {
        // Only rows that already map to a record in this list are returned; others are skipped.
        ArrayList dataRows = Database.Rewards.SelectBase( selectCriteria );
        ArrayList records = new ArrayList(dataRows.Count);
        foreach ( DataRecord dataRow in dataRows )
        {
            DataRecord record = FindMatchingRecord(dataRow.DataRow);
            if (record != null)
            {
                records.Add(record);
            }
        }
        return records;
    }

    /// <summary>
    /// Creates a record associated with the given row provided.
    /// </summary>
    /// <param name="itemRow">A row. The row is expected to match the GetRecordComponentType() method for this object.</param>
    /// <returns>An object resulting from the mapping of the row to GetRecordComponentType().</returns>
    protected override DataRecord CreateRecord(DataRowView itemRow)
    {
        return new MetricTrackingGroup(itemRow, this);
    }

    /// <summary>
    /// Override this method to indicate the type of object that may be typed casted around a DataSource item.
    /// </summary>
    protected override Type GetRecordComponentType()
    {
        return typeof(MetricTrackingGroup);
    }

    protected override void AdjustNewRecord(DataRecord newRecord)
    {
        RewardRecord dr = (RewardRecord)newRecord;
        // Defaults are applied only when valid and are cast to Guid, so a non-Guid default throws
        // here.
        if (DataRecord.IsValidId(DefaultGoalId))
        {
            dr.GoalId = (Guid)DefaultGoalId;
        }
        if (DataRecord.IsValidId(DefaultParentRewardId))
        {
            dr.ParentRewardId = (Guid)DefaultParentRewardId;
        }
        // Defaults are set before the base adjustment runs, so it sees the filled-in ids.
        base.AdjustNewRecord(newRecord);
    }

    /// <summary>
    /// Override this property to indicate whether this list has a NameLevelExpansion column.
    /// </summary>
    public override bool HasNameLevelExpansionColumn
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Override this property to indicate whether this list supports parent/child relationships at the record level
    /// </summary>
    public override bool SupportsParentChildRelationships
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Gets or sets the default GoalId object to use when filtering.
    /// </summary>
    public virtual object DefaultGoalId
    {
        get
        {
            return _defaultGoalId;
        }
        set
        {
            _defaultGoalId = value;
        }
    }
    /// <summary>
    /// Gets or sets the default ParentRewardId object to use when filtering.
    /// </summary>
    public virtual object DefaultParentRewardId
    {
        get
        {
            return _defaultParentRewardId;
        }
        set
        {
            _defaultParentRewardId = value;
        }
    }
    /// <summary>
    /// Gets or sets the instance bound to the data set (database) we want to match up with.
    /// </summary>
    public virtual ProjectDataSet Database
    {
        get
        {
            return _Database;
        }
        set
        {
            _Database = value;
        }
    }
    /// <summary>
    /// Gets the table instance corresponding to our record type.
    /// </summary>
    public override IRecordTable DatabaseTable
    {
        get
        {
            return _Database.Rewards;
        }
    }
}
