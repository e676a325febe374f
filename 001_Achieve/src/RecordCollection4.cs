using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Adds no members of its own, so all behaviour comes from GoalTrackingEntryCollection.
/// </summary>
public class RecordCollection4 : GoalTrackingEntryCollection 
{
	public RecordCollection4(ProjectDataSet dataSet,RecordSelectCriteria criteria):base(dataSet,(criteria))  {}
}
