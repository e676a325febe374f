/*
 * Turns the goals and dreams of a project data set into nested project entities, then deletes the
 * dream, step, appointment and team role records it started from. Each goal or dream copied
 * becomes a ProjectEntity placed under the entity built for its parent. Its metrics are re-owned
 * by the new project, its team roles are copied with their child roles, and a goal's steps become
 * tasks. processedDreams is a static table reset by each CopyProject call; it records every goal
 * and dream id already handled so none is copied twice. All state is static, and
 * preserveProjectLinks is read while steps are copied.
 */
using System;
using System.Collections;

using Dalriza.Record;

public class ProjectCloner
{
	public static void CopyProject(ProjectDataSet ds)
	{
		// Reset at the start of every run so ids from an earlier call do not block copying; every
		// other method here relies on it being set first.
		processedDreams = new Hashtable ();

		// Both lists are read before any copy or delete, so the deletions below work from the
		// records as they were.
		ArrayList dreams = ds.Dreams.SelectBase(null);
		ArrayList goals = ds.Goals.SelectBase(null);
		
		// Goals are copied before dreams; a goal reached again through a dream's child goals is
		// then skipped by the processedDreams check.
		CopyRootGoals(ds, goals);
		CopyRootDreams(ds, dreams);

		// Dream records are deleted only after all copying, since CopyDream queries dreams and
		// goals while it runs.
		foreach (DataRecord dream in dreams)
			dream.DeleteRecord(false, true);

		////////////////////////////////////////////////////////////////
		// New steps have a one to many relationship (unlike the 
		// 1:1 relationships for other DAG relationships, so we pretty much start from scratch here)
		////////////////////////////////////////////////////////////////
		ArrayList steps = ds.Steps.SelectBase(null);
		// The copied steps and roles now exist as tasks and team role records on the new projects,
		// so the originals are removed; appointments are deleted without being copied.
		foreach (DataRecord step in steps)
			step.DeleteRecord(false, false);

		////////////////////////////////////////////////////////////////
		// New calendar entries have a one to many relationship (unlike the 
		// 1:1 relationships for other DAG relationships, so we pretty much start from scratch here)
		////////////////////////////////////////////////////////////////
		ArrayList appointments = ds.Appointments.SelectBase(null);
		foreach (DataRecord appointment in appointments)
			appointment.DeleteRecord(false, false);

		ArrayList roles = ds.TeamRoles.SelectBase(null);
		foreach (DataRecord role in roles)
			role.DeleteRecord(false, false);
	}
	

	protected static void CopyRootGoals(ProjectDataSet ds, ArrayList goals)
	{
		foreach (ProjectRecord goal in goals)
		{
			// Only goals with both a valid ParentGoalId and a valid DreamId start a copy here,
			// with no parent project.
			if (DataRecord.IsValidId(goal.ParentGoalId) && DataRecord.IsValidId(goal.DreamId))
			{							
				CopyDream(ds, goal, null);
			}
		}
	}
	
	protected static void CopyRootDreams(ProjectDataSet ds, ArrayList Dreams)
	{
		foreach (DreamRecord Dream in Dreams)
		{
			// Only dreams with a valid ParentDreamId start a copy here.
			if (DataRecord.IsValidId(Dream.ParentDreamId))
			{							
				CopyDream(ds, Dream, null);
			}
		}
	}

	protected static void CopyDream(ProjectDataSet ds, DreamRecord Dream, ProjectEntity parentProject)
	{
		// only process a Dream once
		if (processedDreams.ContainsKey(Dream.DreamId))
			return;

		// Goal ids and dream ids share this table, so the guard applies across both CopyDream
		// overloads.
		processedDreams.Add (Dream.DreamId, true);

		ProjectEntity project = null;

		project = new ProjectEntity(ds);
		// Create events are turned off on the new entity before data is copied into it.
		project.HandleCreateEvents = false;
		project.RecalculateEffort(true);
	
		project.CopyFrom (Dream);
		project.ParentProject = parentProject;

		// Metrics are re-owned and roles copied for this dream before its children are handled;
		// the children then receive this project as their parent.
		SetDreamOwner(ds, Dream, project);
		CopyDreamRoles(ds, Dream, project);

		//
		// find child dreams and process them
		//
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒭᓛᓎᓊᓖᒲᓍ"), RecordFilterOperator.Equals, Dream.DreamId);
		
		// Child dreams are found by a filter on this dream's id and are copied recursively beneath
		// this project.
		ArrayList dreams = ds.Dreams.SelectBase(criteria);
		if (dreams != null)
		{
			foreach(DreamRecord childDream in dreams)
			{
				CopyDream(ds, childDream, project);
			}
		}

		//
		// find child goals and process them
		//
	
		criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒭᓛᓎᓊᓖᒲᓍ"), RecordFilterOperator.Equals, Dream.DreamId);
		
		ArrayList goals = ds.Goals.SelectBase(criteria);

		if (goals != null)
		{
			foreach(ProjectRecord childGoal in goals)
			{
				// Of the goals matched by this dream's id, only those with a valid ParentGoalId
				// are copied here.
				if (DataRecord.IsValidId(childGoal.ParentGoalId))
				{
					CopyDream(ds, childGoal, project);
				}
			}
		}
	}
	
	/// <summary>
	/// Copies one goal into a new project under parentProject (null for a root): its metrics
	/// and team roles move to the project and its steps become tasks, then its child goals
	/// follow under the new project.
	/// </summary>
	protected static void CopyDream(ProjectDataSet ds, ProjectRecord goal, ProjectEntity parentProject)
	{
		// only process a goal once
		if (processedDreams.ContainsKey(goal.GoalId))
			return;

		processedDreams.Add (goal.GoalId, true);

		ProjectEntity project = new ProjectEntity(ds);
		project.HandleCreateEvents = false;
		project.CopyFrom (goal);
		project.ParentProject = parentProject;

		SetGoalOwner(ds, goal, project);
		CopyGoalRoles(ds, goal, project);
		CopyGoalSteps(ds, goal, project);

		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		// Child goals are selected by ParentGoalId; a child already handled elsewhere returns at
		// the processedDreams check.
		criteria.AddRecordIdFilter("ParentGoalId", RecordFilterOperator.Equals, goal.GoalId);
		foreach(ProjectRecord childGoal in ds.Goals.SelectBase(criteria))
		{
			CopyDream(ds, childGoal, project);
		}
	}

	protected static void CopyGoalSteps(ProjectDataSet ds, ProjectRecord goal, ProjectEntity parentProject)
	{
		ArrayList steps = goal.Steps.CopyRecords();
		// goalIsComplete is read from the new project after CopyFrom, and every task made from
		// this goal's steps receives that flag.
		bool goalIsComplete = parentProject.IsCompleted;
		foreach(StepRecord step in steps)
		{
			// Only steps with a valid ParentStepId start a chain here; CopyStep then walks their
			// child steps.
			if (DataRecord.IsValidId(step.ParentStepId))
			{
				CopyStep(ds, step, parentProject, null, goalIsComplete);
			}
		}
	}
	


	protected static void CopyStep(ProjectDataSet ds, StepRecord step, ProjectEntity parentProject, TaskRecord parentDcbTask, bool goalIsComplete)
	{
		ProjectEntity newProject = null;
		TaskRecord newTask = null;

		// Placement depends on the arguments: with a parent project, the step's linked project is
		// reparented when preserveProjectLinks is true and a linked project exists, otherwise a
		// task is created in the project; with only a parent task, a child task is created; with
		// neither, nothing is created but the children are still visited.
		if (parentProject != null)
		{
			newProject = step.Project;

			if (!preserveProjectLinks) newProject = null;

			if (newProject != null)
			{
				newProject.ParentProject = parentProject;
			}
			else
			{
				newTask =  TaskRecord.Create(ds, step, goalIsComplete);
				newTask.ProjectId = (System.Guid)parentProject.RecordId;
			}
		}
		else if (parentDcbTask != null)
		{
			newTask =  TaskRecord.Create(ds, step, goalIsComplete);
			newTask.ParentTask = parentDcbTask;
		}

		foreach(StepRecord childStep in step.ChildSteps)
		{
			// Children receive this step's newProject and newTask; when a task was made,
			// newProject is null, so the child steps become subtasks of that task.
			CopyStep(ds, childStep, newProject, newTask, goalIsComplete);
		}
	}
	
	protected static void SetGoalOwner(ProjectDataSet ds, ProjectRecord goal, ProjectEntity parentProject)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		// Metrics are matched on the goal id and assigned to the new project's ProjectId.
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒸᓠᓗᓎᓛᒲᓍ"), RecordFilterOperator.Equals, goal.GoalId);
		
		ArrayList goals = ds.Metrics.SelectBase(criteria);
		foreach(MetricRecord metric in goals)
		{
			metric.OwnerId = parentProject.ProjectId;
		}

	}

	protected static void SetDreamOwner(ProjectDataSet ds, DreamRecord Dream, ProjectEntity parentProject)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒸᓠᓗᓎᓛᒲᓍ"), RecordFilterOperator.Equals, Dream.DreamId);
		
		ArrayList Dreams = ds.Metrics.SelectBase(criteria);
		foreach(MetricRecord metric in Dreams)
		{
			metric.OwnerId = parentProject.ProjectId;
		}

	}
	
	protected static void CopyGoalRoles(ProjectDataSet ds, ProjectRecord goal, ProjectEntity parentProject)
	{
		
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"), RecordFilterOperator.Equals, goal.GoalId);
		
		// Goal roles come from ds.Objectives, while dream roles come from ds.TeamRoles.
		ArrayList allRoles = ds.Objectives.SelectBase(criteria);

		foreach(GoalTeamRole ptr in allRoles)
		{
			// Only roles with a valid ParentId are copied, with a null parent role, so they attach
			// to the project itself.
			if (DataRecord.IsValidId(ptr.ParentId))
				CopyProjectRole(ds, ptr, parentProject, null);
		}
	}
	
	protected static void CopyDreamRoles(ProjectDataSet ds, DreamRecord Dream, ProjectEntity parentProject)
	{
		
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter(StringDecoder.Decode("ᒭᓛᓎᓊᓖᒲᓍ"), RecordFilterOperator.Equals, Dream.DreamId);
		
		ArrayList allRoles = ds.TeamRoles.SelectBase(criteria);

		foreach(DreamTeamRole ptr in allRoles)
		{
			if (DataRecord.IsValidId(ptr.ParentId))
				CopyTeamRole(ds, ptr, parentProject, null);
		}
	}
	
	protected static void CopyProjectRole(ProjectDataSet ds, GoalTeamRole ptr, ProjectEntity parentProject, TeamRoleRecord parentPtr)
	{
		
		TeamRoleRecord newPtr  = TeamRoleRecord.Create(ds, ptr);
		// A child role is linked to its copied parent role; a top-level role is linked to the
		// project by RecordId.
		if (parentPtr != null)
		{
			newPtr.ParentProjectTeamRole = parentPtr;
		}
		else
		{
			newPtr.ProjectId = (System.Guid)parentProject.RecordId;
		}		

		foreach(GoalTeamRole childPtr in ptr.ChildRoles)
		{
			// The recursion passes newPtr as the parent, so the copied roles keep the shape of the
			// original role tree.
			CopyProjectRole(ds, childPtr, parentProject, newPtr);
		}
	
	}

	protected static void CopyTeamRole(ProjectDataSet ds, DreamTeamRole ptr, ProjectEntity parentProject, TeamRoleRecord parentPtr)
	{
		
		TeamRoleRecord newPtr  = TeamRoleRecord.Create(ds, ptr);
		if (parentPtr != null)
		{
			newPtr.ParentProjectTeamRole = parentPtr;
		}
		else
		{
			newPtr.ProjectId = (System.Guid)parentProject.RecordId;
		}		

		// Same recursion as CopyProjectRole, walking dream team roles.
		foreach(DreamTeamRole childPtr in ptr.ChildRoles)
		{
			CopyTeamRole(ds, childPtr, parentProject, newPtr);
		}
	
	}

	public static bool IsPreservingProjectLinks()
	{
		return preserveProjectLinks;
	}

	public static void SetPreservingProjectLinks(bool value)
	{
		preserveProjectLinks = value;
	}

	/// <summary>
	/// False by default, so steps become tasks instead of moving their linked projects.
	/// </summary>
	private static bool preserveProjectLinks = false;

	/// <summary>
	/// Shared by the static copy methods; null until the first CopyProject call.
	/// </summary>
	private static Hashtable processedDreams;
}
