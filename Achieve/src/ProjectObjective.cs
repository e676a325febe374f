using System.Data;


/// <summary>
/// objective record of a project
/// </summary>
public class ProjectObjective : Objective
{
	/// <summary>
	/// Declares a new instance of the ProjectObjective class
	/// </summary>
	/// <param name="dataRowView">data row view from which the data will be populated</param>
	/// <param name="dbView">view the data row view belongs to</param>
	public ProjectObjective(DataRowView dataRowView, DataViewRecordList dbView) : base(dataRowView, dbView)
	{
	}


	/// <summary>
	/// Declares a new instance of the ProjectObjective class
	/// </summary>
	/// <param name="objective">objective supplying the database on which the new objective will reside</param>
	public ProjectObjective(ProjectObjective objective) : base(objective)
	{
	}


	/// <summary>
	/// Declares a new instance of the ProjectObjective class
	/// </summary>
	/// <param name="dataRow">data row from which the data will be populated</param>
	public ProjectObjective(DataRow dataRow) : base(dataRow)
	{
	}


	/// <summary>
	/// marker type for project objective states
	/// </summary>
	public class ProjectObjectiveStateMarker : Objective.ObjectiveStateMarker
	{
		/// <summary>
		/// Marker type for project objective states; it has no members of its own.
		/// </summary>
		public ProjectObjectiveStateMarker()
		{
		}
	}
}
