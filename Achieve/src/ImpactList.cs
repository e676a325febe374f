using Dalriza.Record;

public class ImpactList : ImpactListBase
{
    /// <summary>
    /// Passes the data set and criteria to ImpactListBase unchanged.
    /// </summary>
    public ImpactList( ProjectDataSet database, RecordSelectCriteria selectCriteria ) : base( database, selectCriteria ) { }
}
