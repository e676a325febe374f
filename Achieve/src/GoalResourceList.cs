/// <summary>
/// Hands the data set and criteria unchanged to GoalResourceListBase, nothing else.
/// </summary>
public class GoalResourceList : GoalResourceListBase {
		public GoalResourceList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
        {

        }
}
