using Dalriza.Record;

/// <summary>
/// Declares no members, so all list behaviour comes from GoalCollectionBase.
/// </summary>
public class GoalCollection : GoalCollectionBase {
    public GoalCollection(ProjectDataSet dataSet, RecordSelectCriteria criteria)
        : base(dataSet, criteria) {

    }
}
