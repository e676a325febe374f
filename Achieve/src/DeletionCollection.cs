/// <summary>
/// Adds no members; loading and selection come entirely from RecurrenceRoleCollection.
/// </summary>
public class DeletionCollection : RecurrenceRoleCollection
{
    public DeletionCollection(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
