using System.Data;

public class GoalAction2 : GoalAction
{
	public GoalAction2(ProjectDataSet rs) : base((ProjectDataSet)rs)
	{
		SetupData();
	}

	public GoalAction2(GoalAction2 ai) : base((GoalAction)ai)
	{
		SetupData();
	}

	public GoalAction2(DataRowView drv, DataViewRecordList rr) : base(drv, rr)
	{
		SetupData();
	}

	/// <summary>
	/// Unlike the other constructors, this one does not call SetupData.
	/// </summary>
	public GoalAction2(DataRow drMatch) : base(drMatch)
	{
	}

	private void SetupData()
	{
	}

	/// <summary>
	/// A completed action is marked not completed. An incomplete one passes the call to its parent,
	/// so the walk stops at the nearest completed ancestor.
	/// </summary>
	protected void NotifyParentCompletion(GoalAction2 on)
	{
		if(IsCompleted)
			IsCompleted = false;
		else
		{

			GoalAction2 parent = ParentGoalAction;
			if(parent != null)
			{
				parent.NotifyParentCompletion(on);				
			}
		}
	}

	/// <summary>
	/// After reparenting, an incomplete action reopens the nearest completed ancestor, so no
	/// ancestor stays completed above open work.
	/// </summary>
	protected override void  ParentChanged()
	{
		base.ParentChanged();
		GoalAction2 parent = ParentGoalAction;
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
