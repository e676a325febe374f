using System;
using System.Collections;

/// <summary>
/// Holds one AssignmentSource per task of the scheduled projects and carries the placed days
/// over to the tasks: at once while levelling is set, or all together through ApplyLevelling.
/// </summary>
public class ResourceLeveler
{
	private ProjectScheduler m_Scheduler;
	private Hashtable m_Sources = new Hashtable();
	private bool m_EffortDriven = true;
	private bool m_Levelling;

	public ResourceLeveler(ProjectScheduler scheduler)
	{
		m_Scheduler = scheduler;
	}

	/// <summary>
	/// Builds the sources of every task of the given projects (ProjectEntity records); no task
	/// starts before the scheduler's today.
	/// </summary>
	public void SetProjects(ArrayList projects)
	{
		Clear();
		foreach (ProjectEntity project in projects)
		{
			foreach (TaskRecord task in project.Tasks.CopyRecords())
			{
				m_Sources[task.TaskId] = new AssignmentSource(task, m_Scheduler.Today, m_EffortDriven);
			}
		}
	}

	/// <summary>
	/// The source of a task, null for a task of no scheduled project.
	/// </summary>
	public AssignmentSource GetSource(object taskId)
	{
		return (AssignmentSource)m_Sources[taskId];
	}

	public void SetEffortDriven(bool effortDriven)
	{
		m_EffortDriven = effortDriven;
	}

	/// <summary>
	/// With levelling set, each block writes its days to its tasks as it is committed.
	/// </summary>
	public void SetLevelling(bool on)
	{
		m_Levelling = on;
	}

	/// <summary>
	/// Writes the days placed so far to the tasks (when on), and keeps doing so for the blocks
	/// committed later.
	/// </summary>
	public void ApplyLevelling(ProjectScheduler scheduler, bool on)
	{
		m_Levelling = on;
		if (on)
		{
			foreach (AssignmentSource source in m_Sources.Values)
			{
				source.ApplySchedule();
			}
		}
	}

	/// <summary>
	/// Forgets every placed day; the tasks keep what was written to them.
	/// </summary>
	public void Purge()
	{
		foreach (AssignmentSource source in m_Sources.Values)
		{
			source.Purge();
		}
	}

	public void Clear()
	{
		m_Sources.Clear();
	}

	public bool IsLevelling
	{
		get { return m_Levelling; }
	}
}
