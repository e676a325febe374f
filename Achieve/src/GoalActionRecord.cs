using System.Data;

public class GoalActionRecord : GoalAction
{
	public GoalActionRecord(ProjectDataSet rs) : base(rs)
	{
		SetupData();
	}

	public GoalActionRecord(GoalActionRecord ai) : base(ai)
	{
		SetupData();
	}

	public GoalActionRecord(DataRowView drv, DataViewRecordList rr) : base(drv, rr)
	{
		SetupData();
	}

	/// <summary>
	/// Unlike the other constructors, this one does not call SetupData.
	/// </summary>
	public GoalActionRecord(DataRow drMatch) : base(drMatch)
	{
	}

	private void SetupData()
	{
	}

	/// <summary>
	/// A completed action is marked not completed, and the call passes on to its parent, so the
	/// walk reopens every completed ancestor.
	/// </summary>
	protected void NotifyParentCompletion(GoalActionRecord on)
	{
		if(IsCompleted)
			IsCompleted = false;

		GoalActionRecord parent = ParentGoalAction;
		if(parent != null)
		{
			parent.NotifyParentCompletion(on);				
		}
	}

	/// <summary>
	/// After reparenting, an incomplete action reopens every completed ancestor, so no
	/// ancestor stays completed above open work.
	/// </summary>
	protected override void  ParentChanged()
	{
		base.ParentChanged();
		GoalActionRecord parent = ParentGoalAction;
		if(parent != null && !IsCompleted)
		{
			parent.NotifyParentCompletion(this);				
		}
	}

	public override bool IsCompleted
	{
		get
		{return base.IsCompleted;}
	}

	public class GoalActionItem : GoalAction.EmptyGoalActionState
	{
		public GoalActionItem()
		{
		}
	}
}
