using System;
using Dalriza.Achieve.PTA;
using Dalriza.Achieve.PTA.TaskChooser;

/// <summary>
/// The task chooser's entry for one task: the task's values, and its score from the chooser
/// options' priority, effort and status weights.
/// </summary>
public class TaskChooserTaskEntry : TaskChooserEntry
{
	private TaskRecord task;

	public TaskChooserTaskEntry(TaskChooserState state, TaskRecord task) : base(state)
	{
		this.task = task;
	}

	public TaskRecord Task
	{
		get { return task; }
	}

	public override DataRecord EntryRecord
	{
		get { return task; }
	}

	public override Guid Id
	{
		get { return task.TaskId; }
	}

	public override Guid ProjectId
	{
		get { return task.ProjectId; }
	}

	/// <summary>
	/// The parent task's entry is the entry's parent.
	/// </summary>
	public override object ParentId
	{
		get { return DataRecord.IsValidId(task.ParentTaskId) ? (object)task.ParentTaskId : null; }
		set { }
	}

	public override bool IsValid
	{
		get { return task.IsValid; }
	}

	public override string Name
	{
		get { return task.Name; }
		set { task.Name = value; }
	}

	public override int Priority
	{
		get { return task.Priority; }
	}

	public override string PriorityText
	{
		get { return ScheduleRecordBase.PriorityToText(task.Priority); }
		set { task.Priority = ScheduleRecordBase.PriorityFromText(value); }
	}

	public override int TCPriority
	{
		get { return task.TCPriority; }
	}

	public override bool Focus
	{
		get { return task.Focus; }
		set { task.Focus = value; }
	}

	public override string Keywords
	{
		get { return task.Keywords; }
		set { task.Keywords = value; }
	}

	public override DateTime Deadline
	{
		get { return task.Deadline; }
		set { task.Deadline = value; }
	}

	public override DateTime TargetStartDate
	{
		get { return task.TargetStartDate; }
		set { task.TargetStartDate = value; }
	}

	public override DateTime DeferredDate
	{
		get { return task.DeferredDate; }
		set { task.DeferredDate = value; }
	}

	/// <summary>
	/// The earliest of the task's deadline and its parent tasks' deadlines.
	/// </summary>
	public override DateTime EarliestDeadline
	{
		get
		{
			DateTime earliest = DataRecord.MinDateTime;
			for (TaskRecord t = task; t != null; t = t.ParentTask)
			{
				if (DataRecord.IsValidDate(t.Deadline) && (!DataRecord.IsValidDate(earliest) || t.Deadline < earliest))
				{
					earliest = t.Deadline;
				}
			}
			return earliest;
		}
	}

	public override bool HasDeadline
	{
		get { return DataRecord.IsValidDate(task.Deadline); }
	}

	public override bool IsOverdue
	{
		get { return HasDeadline && task.Deadline < DateTime.Today; }
	}

	public override AbbreviatedStateEnum AbbreviatedState
	{
		get
		{
			switch (task.Status)
			{
				case TaskStatus.InProgress:
					return AbbreviatedStateEnum.IP;
				case TaskStatus.Waiting:
				case TaskStatus.Delegated:
					return AbbreviatedStateEnum.W;
				case TaskStatus.Completed:
				case TaskStatus.Cancelled:
					return AbbreviatedStateEnum.C;
			}
			return AbbreviatedStateEnum.NS;
		}
		set { }
	}

	/// <summary>
	/// Open tasks only: not completed or cancelled, not deferred past today, not starting after the
	/// options' time window (minutes from now), of the options' result areas, and milestones and
	/// subtasks only when the options include them.
	/// </summary>
	public override bool IsSelectable(TaskChooserOptions jt, DocumentModel pc)
	{
		if (!task.IsValid || task.IsCompleted || task.Status == TaskStatus.Completed || task.Status == TaskStatus.Cancelled)
		{
			return false;
		}
		if (task.IsMilestone && !jt.IncludeMilestones)
		{
			return false;
		}
		if (DataRecord.IsValidId(task.ParentTaskId) && !jt.IncludeSubtasks)
		{
			return false;
		}
		if (DataRecord.IsValidDate(task.DeferredDate) && task.DeferredDate.Date > DateTime.Today)
		{
			return false;
		}
		if (task.HasTargetStartDate && task.TargetStartDate > DateTime.Now.AddMinutes(jt.TimeWindowLimit))
		{
			return false;
		}
		// The options' result areas: all, or only the work (non-work) ones by their category.
		if (jt.ResultAreaCategoryFilter != TaskChooserResultAreaCategoryFilter.AllResultAreas)
		{
			Guid category = jt.ResultAreaCategoryFilter == TaskChooserResultAreaCategoryFilter.WorkResultAreas ? ProjectDataSet.WorkCategoryId : ProjectDataSet.NonWorkCategoryId;
			if (task.DirectResultArea == null || !task.DirectResultArea.CategoryId.Equals(category))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The score: 100 weighted by the priority's multiplier and by the effort left, plus the
	/// task's and its project's status penalties, which shrink as the work is done.
	/// </summary>
	public override void RefreshScore()
	{
		TaskChooserOptions options = ChooserState().GetOptions();
		double priorityFactor = options.GetPriorityFactor(DataRecord.GetPriorityRange(task.Priority));
		SetPriorityMultiplier(priorityFactor);
		SetPriorityValue(task.Priority);

		double completion = task.PercentCompleted / 100.0;
		double score = 100.0 * priorityFactor * options.GetLevelFactor(task.EffortLeft.TotalMinutes, false);
		score += options.GetTaskStatusPenalty(completion, task.Status);
		ProjectEntity project = task.Project;
		if (project != null)
		{
			score += options.GetProjectStatusPenalty(completion, project.Status);
		}
		EntryScore = score;
	}
}
