using Dalriza.Record;

public class TaskContactCollection : NoteCollection {
	
	/// <summary>
	/// Forwards the data set and criteria to NoteCollection unchanged, doing nothing else.
	/// </summary>
	public TaskContactCollection(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria) {

	}
}
