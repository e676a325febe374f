/// <summary>
/// Adds no members; loading and selection come entirely from DeletionCollectionBase.
/// </summary>
public class DeletionCollection : DeletionCollectionBase
{
    public DeletionCollection(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
