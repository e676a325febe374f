/*
 * Concrete project team role list that adds nothing to its base class.
 */
using Dalriza.Achieve;
using Dalriza.Record;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Achieve.Model;

public class ProjectTeamRoleList : ProjectTeamRoleListBase
{
	/// <summary>
	/// Passes the data set and criteria unchanged to the base constructor.
	/// </summary>
	public ProjectTeamRoleList(ProjectDataSet dataSet, RecordSelectCriteria criteria) : base(dataSet, criteria)
	{
	}
}
