public class RecordCollection8 : GoalRecordCollection
{
    /// <summary>
    /// Passes the data set and criteria unchanged to the base constructor.
    /// </summary>
    public RecordCollection8(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
