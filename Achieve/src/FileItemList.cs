/// <summary>
/// Passes the data set and selection criteria to FileItemListBase, adding nothing.
/// </summary>
public class FileItemList : FileItemListBase
{
    public FileItemList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
