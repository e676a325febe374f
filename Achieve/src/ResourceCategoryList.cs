using Dalriza.Record;

/// <summary>
/// Declares no members of its own, so all behaviour comes from ResourceCategoryListBase.
/// </summary>
public class ResourceCategoryList : ResourceCategoryListBase
{
    public ResourceCategoryList(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
