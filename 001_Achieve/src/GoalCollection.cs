using Dalriza.Record;

/// <summary>
/// Declares no members, so all list behaviour comes from ProjectRecordList4.
/// </summary>
public class GoalCollection : ProjectRecordList4 {
    public GoalCollection(ProjectDataSet dataSet, RecordSelectCriteria criteria)
        : base(dataSet, criteria) {

    }
}
