/*
 * Extends Belief with four constructors that forward a data set, a copy, a row view with its list,
 * or one row to the base.
 */
using System.Data;

public class GoalRecordView : Belief
{
	public GoalRecordView( ProjectDataSet rs) : base(rs)
	{
		SetupData();
	}

	public GoalRecordView( GoalRecordView ai) : base(ai)
	{
		SetupData();
	}

	public GoalRecordView( DataRowView drv, DataViewRecordList rr) : base(drv,rr)
	{
		SetupData();
	}

	/// <summary>
	/// Unlike the other three constructors, this one does not call SetupData.
	/// </summary>
	public GoalRecordView( DataRow drMatch) : base(drMatch)
	{
	}

	private void SetupData()
	{
	}

	public class RecordEntry : Belief.ReservedSlot
	{
		public RecordEntry()
		{
		}
	}

} // GoalRecordView end
