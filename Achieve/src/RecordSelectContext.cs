/*
 * Subclasses ResourceAssignmentList without adding members, forwarding source and criteria
 * unchanged to its constructor.
 */
using System.Windows.Forms;
using TXTextControl;
using Dalriza.Record;
using Infragistics.Win.UltraWinGrid;

public class RecordSelectContext : ResourceAssignmentList
{
    public RecordSelectContext(ProjectDataSet source, RecordSelectCriteria criteria) : base (source, criteria)
    {
        
    }
}
