using Dalriza.Record;

/// <summary>
/// Declares no members, so all list behaviour comes from SyncRecordList.
/// </summary>
public class RecordSelectQuery : SyncRecordList {
	public RecordSelectQuery(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {
	
	}	
}
