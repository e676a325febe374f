using Dalriza.Record;

/// <summary>
/// Adds no members; all behavior is inherited from CalendarCollection.
/// </summary>
public class CalendarCollection2 : CalendarCollection
{
    public CalendarCollection2(ProjectDataSet dbDriver, RecordSelectCriteria selectCriteria): base(dbDriver, selectCriteria) {}
}
