using Dalriza.Record;

/// <summary>
/// Declares no members of its own, so all behaviour comes from WorkRoleCollection.
/// </summary>
public class RecordSelectEntry : WorkRoleCollection
{
    public RecordSelectEntry(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
