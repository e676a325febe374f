using Dalriza.Record;

/// <summary>
/// Declares no members of its own, so all behaviour comes from TimeChartListBase.
/// </summary>
public class TimeChartList : TimeChartListBase
{
    public TimeChartList(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
