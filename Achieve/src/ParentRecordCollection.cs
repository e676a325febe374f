using Dalriza.Record;

public class ParentRecordCollection : DreamResultAreaList
{
    /// <summary>
    /// Passes the data set and criteria to DreamResultAreaList unchanged.
    /// </summary>
    public ParentRecordCollection( ProjectDataSet database, RecordSelectCriteria selectCriteria ) : base( database, selectCriteria ) { }
}
