/// <summary>
/// Adds no members of its own; record listing comes entirely from ResultAreaRecordList.
/// </summary>
public class ProjectRecordSource : ResultAreaRecordList {
	public ProjectRecordSource(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria) {
	}
}
