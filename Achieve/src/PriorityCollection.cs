using Dalriza.Record;

public class PriorityCollection : ProjectPriorityList
{
	/// <summary>
	/// Adds no behaviour; both arguments pass to the ProjectPriorityList constructor.
	/// </summary>
	public PriorityCollection(ProjectDataSet recordManager, RecordSelectCriteria selectCriteria) : base(recordManager, selectCriteria)
	{}
}
