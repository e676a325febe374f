public class GoalCollection2 : GoalStepView {
		/// <summary>
		/// Forwards both arguments unchanged to the base view and adds nothing else.
		/// </summary>
		public GoalCollection2(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
        {

        }
}
