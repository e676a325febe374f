using System.Data;
using Dalriza.Achieve.DGP;

/// <summary>
/// Obstacle record that reopens its parent obstacles when an incomplete child is attached.
/// </summary>
public class ObstacleRollup : Obstacle
{
	#region Constructors
	/// <summary>
	/// Creates a new ObstacleRollup in the specified database.
	/// </summary>
	/// <param name="database">The database the record belongs to.</param>
	public ObstacleRollup(ProjectDataSet database) : base(database)
	{
		InitializeInstance();
	}

	/// <summary>
	/// Creates a copy of the specified ObstacleRollup
	/// </summary>
	/// <param name="original">ObstacleRollup to copy.</param>
	public ObstacleRollup(ObstacleRollup original) : base(original)
	{
		InitializeInstance();
	}

	/// <summary>
	/// Creates a new ObstacleRollup based on the specified record.
	/// </summary>
	/// <param name="record"></param>
	public ObstacleRollup(System.Data.DataRowView record, DataViewRecordList recordSet) : base(record, recordSet)
	{
		InitializeInstance();
	}

	/// <summary>
	/// Creates a new ObstacleRollup based on the specified record.
	/// </summary>
	/// <param name="record"></param>
	public ObstacleRollup(System.Data.DataRow record) : base(record)
	{
	}

	private void InitializeInstance()
	{
	}
	#endregion

	#region Custom Code
	/// <summary>
	/// Marks this obstacle incomplete if it is completed, then passes the request on to its parent.
	/// </summary>
	/// <param name="child">The child obstacle that caused the change.</param>
	protected void MarkParentsIncomplete(ObstacleRollup child)
	{
		// Walks up the tree and reopens every completed ancestor. For example, in A > B > C where
		// B and A are complete, adding incomplete C reopens both B and A.
		if (IsCompleted)
		{
			IsCompleted = false;
		}

		ObstacleRollup parent = ParentGoalObstacle;
		if (parent != null)
		{
			parent.MarkParentsIncomplete(child);
		}
	}

	protected override void ParentChanged()
	{
		base.ParentChanged();

		// Only an unfinished child reopens its ancestors. Moving a completed obstacle changes
		// nothing.
		ObstacleRollup parent = ParentGoalObstacle;
		if (parent != null && !IsCompleted)
		{
			// The walk starts at the new parent, not at this record.
			parent.MarkParentsIncomplete(this);
		}
	}

	public override bool IsCompleted
	{
		get
		{
			return base.IsCompleted;
		}
	}

	public class RollupEntry : Obstacle.RecordBase
	{
		public RollupEntry()
		{
		}
	}
	#endregion
}
