using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Adds no members of its own, so all behaviour comes from GoalTrackingEntryCollection.
/// </summary>
public class GoalActionList : GoalTrackingEntryCollection 
{
	public GoalActionList(ProjectDataSet dataSet,RecordSelectCriteria criteria):base(dataSet,(criteria))  {}
}
