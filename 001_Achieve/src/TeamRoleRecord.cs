using System;
using System.Data;

/// <summary>
/// A team role of a project as the project team role table holds it.
/// </summary>
public class TeamRoleRecord : ProjectTeamRole
{
	public TeamRoleRecord(ProjectDataSet database) : base(database)
	{
	}

	public TeamRoleRecord(TeamRoleRecord source) : base(source)
	{
	}

	public TeamRoleRecord(DataRowView view, DataViewRecordList list) : base(view, list)
	{
	}

	public TeamRoleRecord(DataRow row) : base(row)
	{
	}
}
