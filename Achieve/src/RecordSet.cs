using Dalriza.Record;

/// <summary>
///  Record collection over the result area records of a project data set.
/// </summary>
public class RecordSet : ResultAreaRecordCollection
{
    /// <summary>
    ///  Constructor for the RecordSet.
    /// </summary>
    /// <param name="page">Data set that provides the records</param>
    /// <param name="selectCriteria">null if no additional Select Criteria will be applied over the users selected criteria</param>
    public RecordSet(ProjectDataSet page, RecordSelectCriteria selectCriteria) : base(page, selectCriteria)
    {
    }
}
