/*
 * Passes its data set and selection criteria unchanged to CalendarCollection, adding no members of
 * its own.
 */
using Dalriza.Record;

public class CalendarRecordCollection : CalendarCollection
{
    public CalendarRecordCollection(ProjectDataSet dbDriver, RecordSelectCriteria selectCriteria): base(dbDriver, selectCriteria) {}
}
