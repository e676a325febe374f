using Dalriza.Record;

public class RecordCollection5 :  IssueList {
	/// <summary>
	/// Forwards the data set and criteria to IssueList unchanged, doing nothing else.
	/// </summary>
	public RecordCollection5(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {
		
	}
}
