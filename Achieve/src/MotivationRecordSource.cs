using System;
using Dalriza.Record;
using Dalriza.Achieve.DGP;

/// <summary>
/// The wishes of one want/have quadrant: the wish list of a result area narrowed to one
/// MotivationType. A wish added through the list gets the quadrant's type.
/// </summary>
public class MotivationRecordSource : WishListBase
{
	private const string TypeCriteriaName = "__Master_Type";
	private bool hasDefaultType;
	private MotivationType defaultType;

	public MotivationRecordSource(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria) : base(database, criteria)
	{
	}

	/// <summary>
	/// With filter set, only wishes of the given type stay in the list; without it the type
	/// criterion is removed.
	/// </summary>
	public virtual void FilterOnType(bool filter, MotivationType type)
	{
		this.RemoveSelectCriteria(TypeCriteriaName);
		if (filter)
		{
			RecordSelectCriteria aCriteria = new RecordSelectCriteria(TypeCriteriaName, true);
			aCriteria.AddFilter("Type", RecordFilterOperator.Equal, (int)type);
			this.AddSelectCriteria(aCriteria);
		}
		hasDefaultType = filter;
		defaultType = type;
		this.Refresh();
	}

	protected override void AdjustNewRecord(DataRecord record)
	{
		base.AdjustNewRecord(record);
		if (hasDefaultType)
		{
			((Wish)record).Type = defaultType;
		}
	}
}
