/*
 * Declares a record list that inherits all behaviour from GoalBenefitRecordList, passing the data
 * set and selection criteria unchanged to the base constructor.
 */
using System.Windows.Forms;
using Dalriza.Record;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;


public class BenefitRecordList : GoalBenefitRecordList
{
    public BenefitRecordList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
    {
    }
}
