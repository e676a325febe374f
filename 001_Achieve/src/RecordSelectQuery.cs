using Dalriza.Record;

/// <summary>
/// Declares no members, so all list behaviour comes from ResourceCollection2.
/// </summary>
public class RecordSelectQuery : ResourceCollection2 {
	public RecordSelectQuery(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {
	
	}	
}
