/*
 * Project-specific ObjectiveList whose constructor passes a ProjectDataSet and selection criteria
 * unchanged to the base.
 */
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;


public class ProjectObjectiveList : ObjectiveList
{
	public ProjectObjectiveList( ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria ) : base( dataSet, criteria ) { }
}
