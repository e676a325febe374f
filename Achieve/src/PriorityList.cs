using System;
using System.Collections;

/// <summary>
/// The scheduled projects in groups of equal rank, the groups in the order they are scheduled:
/// the projects of one group take turns, a group runs before the groups after it.
/// </summary>
public class PriorityList
{
	private ArrayList groups = new ArrayList();

	public PriorityList()
	{
	}

	/// <summary>
	/// Puts the project in the first group holding a project of its rank, or in a new group
	/// before the first group it ranks above. Members a group gives up on the way (they rank
	/// below the project) are placed again.
	/// </summary>
	public void Add(ScheduledProject project, PrioritizedProjectList projects)
	{
		ArrayList released = new ArrayList();
		int index = 0;
		for (; index < groups.Count; index++)
		{
			TaskGroup group = (TaskGroup)groups[index];
			int result = group.Dispatch(project, projects, released);
			if (result == 0)
			{
				group.AddTask(project);
				break;
			}
			if (result < 0)
			{
				InsertGroup(index, project);
				break;
			}
		}
		if (index == groups.Count)
		{
			InsertGroup(index, project);
		}
		foreach (ScheduledProject other in released)
		{
			Add(other, projects);
		}
	}

	protected void InsertGroup(int index, ScheduledProject project)
	{
		TaskGroup group = new TaskGroup();
		group.Owner = this;
		group.AddTask(project);
		groups.Insert(index, group);
	}

	public ArrayList Groups
	{
		get { return groups; }
	}
}
