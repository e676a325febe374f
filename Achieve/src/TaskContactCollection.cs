using Dalriza.Record;

public class TaskContactCollection : TaskContactCollectionBase {
	
	/// <summary>
	/// Forwards the data set and criteria to TaskContactCollectionBase unchanged, doing nothing else.
	/// </summary>
	public TaskContactCollection(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {

	}
}
