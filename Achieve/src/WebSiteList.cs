using Dalriza.Record;

/// <summary>
/// Adds no members; all behavior is inherited from ContactWebSiteList.
/// </summary>
public class WebSiteList : ContactWebSiteList
{
    public WebSiteList(ProjectDataSet dbDriver, RecordSelectCriteria selectCriteria) : base(dbDriver, selectCriteria) { }
}
