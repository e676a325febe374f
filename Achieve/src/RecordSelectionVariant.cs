/*
 * Adds no members, so every behavior comes from CalendarRecordList.
 */
using Dalriza.Record;
using System.Windows.Forms;

public class RecordSelectionVariant : CalendarRecordList
{
    public RecordSelectionVariant(ProjectDataSet hm, RecordSelectCriteria rsc) : base(hm, rsc) { }
}
