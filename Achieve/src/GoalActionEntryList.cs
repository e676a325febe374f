using Dalriza.Record;

public class GoalActionEntryList :  IssueList {
	/// <summary>
	/// Forwards the data set and criteria to IssueList unchanged, doing nothing else.
	/// </summary>
	public GoalActionEntryList(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {
		
	}
}
