using Dalriza.Record;

/// <summary>
/// Adds no members; all behavior is inherited from ContactWebSiteList.
/// </summary>
public class ContactNoteSource : ContactWebSiteList
{
    public ContactNoteSource(ProjectDataSet dbDriver, RecordSelectCriteria selectCriteria) : base(dbDriver, selectCriteria) { }
}
