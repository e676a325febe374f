/*
 * Subclasses the reward list base, passing dataset and selection criteria unchanged to its
 * constructor.
 */
using Dalriza.Record;

public class GoalRecordSource : GoalRewardList
{
    public GoalRecordSource( ProjectDataSet database, RecordSelectCriteria selectCriteria ) : base( database, selectCriteria ) { }
}
