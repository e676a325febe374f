public class RecordCollection9 : ResourceFilteredView {
		/// <summary>
		/// Hands the data set and criteria unchanged to the base view.
		/// </summary>
		public RecordCollection9(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base(dataSet, criteria)
        {

        }
}
