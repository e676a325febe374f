using Dalriza.Achieve;
using Dalriza.Record;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Achieve.Model;

public class ProjectRecordCollection2 : ResourceAssignmentCollection
{
	/// <summary>
	/// Forwards both arguments unchanged to the base constructor; adds no state.
	/// </summary>
	public ProjectRecordCollection2(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria)
	{
	}
}
