using System;
using System.Collections;
using Dalriza.Achieve.PTA.TaskScheduling;

/// <summary>
/// A task as the block scheduler sees it: its ids, its work resources, the effort still to
/// place, the first date it may be placed on, and the dates the scheduler placed it on.
/// </summary>
public class AssignmentSource
{
	private TaskRecord task;
	private ArrayList resources;
	private TimeDuration effort;
	private DateTime availableDate;
	private bool isScheduled;
	private DateTime scheduledStart;
	private DateTime scheduledFinish;

	public AssignmentSource(TaskRecord task, DateTime availableDate, bool effortDriven)
	{
		this.task = task;
		this.availableDate = availableDate.Date;
		// An effort-driven plan places the effort left; otherwise the task's duration, where it has one.
		effort = task.EffortLeft;
		if (!effortDriven && task.Duration.HasValue)
			effort = task.Duration;
	}

	/// <summary>
	/// Records the days the scheduler placed the task's effort on.
	/// </summary>
	public void SetSchedule(DateTime start, DateTime finish)
	{
		scheduledStart = start;
		scheduledFinish = finish;
		isScheduled = true;
	}

	/// <summary>
	/// Forgets the placed days.
	/// </summary>
	public void Purge()
	{
		isScheduled = false;
		scheduledStart = DateTime.MinValue;
		scheduledFinish = DateTime.MinValue;
	}

	/// <summary>
	/// Writes the placed days to the task as its target start and end.
	/// </summary>
	public void ApplySchedule()
	{
		if (!isScheduled)
			return;
		task.BeginEdit();
		task.TargetStartDate = scheduledStart;
		task.TargetEndDate = scheduledFinish;
		task.EndEdit(true);
	}

	public TaskRecord Task
	{
		get { return task; }
	}

	public object Id
	{
		get { return task.TaskId; }
	}

	public Guid ScheduledItemId
	{
		get { return task.TaskId; }
	}

	public object ParentId
	{
		get { return task.ParentTaskId; }
	}

	public object ProjectId
	{
		get { return task.ProjectId; }
	}

	/// <summary>
	/// The task's work resources (TaskResource records).
	/// </summary>
	public ArrayList Resources
	{
		get
		{
			if (resources == null)
				resources = task.TaskWorkResources.CopyRecords();
			return resources;
		}
	}

	public int Priority
	{
		get { return task.Priority; }
	}

	public SchedulePriorityLevel Level
	{
		get { return ProjectScheduler.GetPriorityLevel(task.Priority); }
	}

	public TimeDuration Effort
	{
		get { return effort; }
	}

	public DateTime AvailableDate
	{
		get { return availableDate; }
	}

	/// <summary>
	/// Open leaf tasks with effort to place are scheduled; closed and summary tasks are not.
	/// </summary>
	public bool IsSchedulable
	{
		get { return !task.IsClosed && !task.IsSummary && effort.HasValue; }
	}

	public bool IsScheduled
	{
		get { return isScheduled; }
	}

	public DateTime ScheduledStart
	{
		get { return scheduledStart; }
	}

	public DateTime ScheduledFinish
	{
		get { return scheduledFinish; }
	}
}
