using Dalriza.Record;

/// <summary>
/// Adds nothing to EntryCollectionBase; all behaviour is inherited.
/// </summary>
public class EntryCollection : EntryCollectionBase
{
    /// <summary>
    /// Both arguments go unchanged to the base constructor.
    /// </summary>
    public EntryCollection(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
