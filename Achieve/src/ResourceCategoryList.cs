using Dalriza.Record;

/// <summary>
/// Declares no members of its own, so all behaviour comes from TimeChartAreaList.
/// </summary>
public class ResourceCategoryList : TimeChartAreaList
{
    public ResourceCategoryList(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
