using Dalriza.Record;

/// <summary>
/// Declares no members of its own, so all behaviour comes from TimeChartAreaList.
/// </summary>
public class RecordCollection3 : TimeChartAreaList
{
    public RecordCollection3(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
