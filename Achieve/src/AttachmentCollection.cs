/// <summary>
/// Adds nothing to AttachmentCollectionBase; its constructor passes the data set and criteria
/// straight to the base.
/// </summary>
public class AttachmentCollection : AttachmentCollectionBase
{
    public AttachmentCollection(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria)
        : base(dataSet, criteria)
    {
    }
}
