using Dalriza.Record;

/// <summary>
/// Adds no members; all behavior is inherited from ContactRecordSet2.
/// </summary>
public class ContactNoteSource : ContactRecordSet2
{
    public ContactNoteSource(ProjectDataSet dbDriver, RecordSelectCriteria selectCriteria) : base(dbDriver, selectCriteria) { }
}
