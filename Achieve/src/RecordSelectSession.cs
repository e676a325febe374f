/*
 * Subclasses GoalRecordList with no added members, passing source and criteria unchanged to the
 * base constructor.
 */
using System.Windows.Forms;
using TXTextControl;
using Dalriza.Record;
using Infragistics.Win.UltraWinGrid;

public class RecordSelectSession : GoalRecordList
{
    public RecordSelectSession(ProjectDataSet source, RecordSelectCriteria criteria) : base (source, criteria)
    {
        
    }
}
