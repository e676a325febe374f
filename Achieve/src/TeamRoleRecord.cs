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

	/// <summary>
	/// A new project team role with the values of a dream or goal team role (when dreams or
	/// goals become projects); the caller places it under its project or parent role.
	/// </summary>
	public static TeamRoleRecord Create(ProjectDataSet database, TeamRole role)
	{
		TeamRoleRecord newRole = new TeamRoleRecord(database);
		newRole.Priority = role.Priority;
		newRole.IsExpanded = role.IsExpanded;
		newRole.Title = role.Title;
		newRole.Description = role.Description;
		newRole.Type = role.Type;
		newRole.IdealCandidate = role.IdealCandidate;
		newRole.Candidates = role.Candidates;
		newRole.IsFilled = role.IsFilled;
		newRole.PersonName = role.PersonName;
		newRole.WorkResourceId = role.WorkResourceId;
		return newRole;
	}
}
