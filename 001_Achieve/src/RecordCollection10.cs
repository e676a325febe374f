using System.Data.SqlClient;

using Dalriza.Record;





/// <summary>
/// Adds no members of its own, so all query behaviour comes from GoalTrackingEntryCollection.
/// </summary>
public class RecordCollection10 : GoalTrackingEntryCollection
{
	public RecordCollection10(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
	{
	}
}
