using Dalriza.Record;

public class PriorityCollection : DatePicker
{
	/// <summary>
	/// Adds no behaviour; both arguments pass to the DatePicker constructor.
	/// </summary>
	public PriorityCollection(ProjectDataSet recordManager, RecordSelectCriteria selectCriteria) : base(recordManager, selectCriteria)
	{}
}
