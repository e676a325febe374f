using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Adds no members of its own, so all behaviour comes from GoalActionListBase.
/// </summary>
public class GoalActionList : GoalActionListBase 
{
	public GoalActionList(ProjectDataSet dataSet,RecordSelectCriteria criteria):base(dataSet,(criteria))  {}
}
