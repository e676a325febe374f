using Dalriza.Record;

public class GoalActionEntryList :  GoalActionEntryListBase {
	/// <summary>
	/// Forwards the data set and criteria to GoalActionEntryListBase unchanged, doing nothing else.
	/// </summary>
	public GoalActionEntryList(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {
		
	}
}
