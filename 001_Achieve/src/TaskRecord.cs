using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Dalriza.Achieve.PTA;
using Dalriza.Record;

/// <summary>
/// A task of the task table, with the schedule and display logic the views use (the task
/// counterpart of ProjectRecord3).
/// </summary>
[Caption("Name")]
public partial class TaskRecord : Task
{
	#region Construction

	public TaskRecord(ProjectDataSet database) : base(database)
	{
	}

	public TaskRecord(TaskRecord r) : base(r)
	{
	}

	public TaskRecord(DataRowView rv, DataViewRecordList a) : base(rv, a)
	{
	}

	public TaskRecord(DataRow dr) : base(dr)
	{
	}

	#endregion

	#region Grid notifications

	/// <summary>
	/// Keys of the icons the task grid shows in a task's row (the project rows use 1300 and up).
	/// </summary>
	public static readonly short RowIconAttachmentKey = 1200;
	public static readonly short RowIconRecurrenceKey = 1201;
	public static readonly short RowIconNotesKey = 1202;
	public static readonly short RowIconEMailKey = 1203;

	#endregion

	#region Hierarchy

	/// <summary>
	/// A task with subtasks: its dates and effort are those of its subtasks.
	/// </summary>
	public virtual bool IsSummary
	{
		get
		{
			return (ChildTasks.Count > 0);
		}
	}

	/// <summary>
	/// A task directly under its project, not under another task: the project counts and
	/// schedules these, and each of them its own subtasks.
	/// </summary>
	public bool IsParticipatingEvent()
	{
		return !DataRecord.IsValidId(ParentTaskId);
	}

	/// <summary>
	/// The subtasks not yet closed.
	/// </summary>
	public int GetNonCompletedChildCount()
	{
		int ret = 0;
		foreach (TaskRecord child in ChildTasks)
		{
			if (!child.IsClosed)
				ret++;
		}
		return ret;
	}

	#endregion

	#region Status

	/// <summary>
	/// Completion, whether stored or through the status, closes the task. So does the Cancelled
	/// status.
	/// </summary>
	public bool IsClosed
	{
		get
		{
			if (IsCompleted)
				return true;
			switch (Status)
			{
				case TaskStatus.Cancelled:
				case TaskStatus.Completed:
					return true;
			}
			return false;
		}
	}

	public bool IsCancelled
	{
		get
		{
			return (Status == TaskStatus.Cancelled);
		}
	}

	#endregion

	#region Names

	public virtual string GetKeywords()
	{
		return Keywords;
	}

	public virtual void SetKeywords(string keywords)
	{
		Keywords = keywords;
	}

	/// <summary>
	/// The name of the task's project, empty for a task without one.
	/// </summary>
	public virtual string ProjectName
	{
		get
		{
			ProjectRecord3 project = Project;
			if (project != null)
				return project.Name;
			return string.Empty;
		}
	}

	public virtual string ResultAreaName
	{
		get
		{
			ResultArea ra = DirectResultArea;
			if (ra != null)
				return ra.Name;
			return StringDecoder.Decode("ᒥᒷᓘᓗᓎᒧ");
		}
	}

	#endregion

	#region Schedule

	private bool pendingScheduleUpdate;

	/// <summary>
	/// Where the task stands against its dates today: closed tasks are Completed; waiting and
	/// postponed ones say so; then the deadline (overdue, due today, due tomorrow), the target end
	/// (behind schedule), the target start (need to start) and an actual start (ongoing) decide. A
	/// task without a deadline or target end is not scheduled.
	/// </summary>
	public TaskScheduleStatus ScheduleStatus
	{
		get
		{
			if (IsClosed)
				return TaskScheduleStatus.Completed;
			switch (Status)
			{
				case TaskStatus.Waiting:
					return TaskScheduleStatus.Waiting;
				case TaskStatus.Postponed:
					return TaskScheduleStatus.Postponed;
			}

			DateTime today = DateTime.Today;
			if (HasDeadline)
			{
				int days = (Deadline.Date - today).Days;
				if (days < 0)
					return TaskScheduleStatus.Overdue;
				if (days == 0)
					return TaskScheduleStatus.DueToday;
				if (days == 1)
					return TaskScheduleStatus.DueTomorrow;
			}
			if (HasTargetEndDate && TargetEndDate.Date < today)
				return TaskScheduleStatus.BehindSchedule;
			if (!HasActualStartDate && HasTargetStartDate && TargetStartDate.Date <= today)
				return TaskScheduleStatus.NeedToStart;
			if (HasActualStartDate)
				return TaskScheduleStatus.Ongoing;
			if (!HasDeadline && !HasTargetEndDate)
				return TaskScheduleStatus.NotScheduled;
			return TaskScheduleStatus.OnSchedule;
		}
	}

	public TaskScheduleStatus GetScheduleStatus()
	{
		return ScheduleStatus;
	}

	[FieldName("ScheduleStatusText")]
	[Label("ScheduleStatusText")]
	public virtual string ScheduleStatusText
	{
		get
		{
			return EnumDescription.GetName(ScheduleStatus);
		}
	}

	/// <summary>
	/// Marks the task's schedule as changed, and with includeChildren its subtasks' too, so the
	/// next PropagateScheduleUpdates reports it.
	/// </summary>
	public void InvalidateSchedule(bool includeChildren)
	{
		pendingScheduleUpdate = true;
		if (includeChildren)
		{
			foreach (TaskRecord child in ChildTasks)
			{
				child.InvalidateSchedule(true);
			}
		}
	}

	/// <summary>
	/// After the task was added or changed: its schedule is marked changed, and with
	/// notifyProject its project learns that it has a schedule update pending.
	/// </summary>
	public void UpdateScheduleStatus(bool notifyProject)
	{
		InvalidateSchedule(false);
		if (notifyProject)
		{
			ProjectRecord3 project = Project;
			if (project != null)
				project.SetPendingScheduleUpdate(true);
		}
	}

	/// <summary>
	/// A summary task spans its subtasks: its target start is their earliest target start and its
	/// target end their latest target end. With includeChildren the subtasks are recomputed
	/// first; with notify the change is reported as by UpdateScheduleStatus.
	/// </summary>
	public void RecomputeDates(bool includeChildren, bool notify)
	{
		if (IsSummary)
		{
			DateTime start = DataRecord.MinDateTime;
			DateTime end = DataRecord.MinDateTime;
			foreach (TaskRecord child in ChildTasks)
			{
				if (includeChildren)
					child.RecomputeDates(true, false);
				if (child.HasTargetStartDate && (!ScheduleRecordBase.HasDate(start) || child.TargetStartDate < start))
					start = child.TargetStartDate;
				if (child.HasTargetEndDate && (!ScheduleRecordBase.HasDate(end) || child.TargetEndDate > end))
					end = child.TargetEndDate;
			}
			TargetStartDate = start;
			TargetEndDate = end;
		}
		if (notify)
			UpdateScheduleStatus(true);
	}

	/// <summary>
	/// Gives the task the target end and the deadline its project hands down, and marks its
	/// schedule changed.
	/// </summary>
	public void SetDates(DateTime targetEnd, DateTime deadline)
	{
		TargetEndDate = targetEnd;
		Deadline = deadline;
		InvalidateSchedule(false);
	}

	/// <summary>
	/// Subtasks run first, so their pending flags are folded in before this task decides. Passing
	/// an updatedTasks table restricts the walk to the ids it holds, while null visits every
	/// subtask. A closed task is skipped only in validate-only mode. The pending flag is cleared
	/// here, and when anything below changed, recomputeUpstream is set for the caller.
	/// </summary>
	public void PropagateScheduleUpdates(ref bool recomputeUpstream, bool validateOnly, Hashtable updatedTasks)
	{
		bool childRecomputesUpstream = false;

		if (validateOnly && IsClosed)
			return;

		foreach (TaskRecord child in ChildTasks)
		{
			if ((updatedTasks == null) || updatedTasks.ContainsKey(child.TaskId))
				child.PropagateScheduleUpdates(ref childRecomputesUpstream, validateOnly, updatedTasks);
		}

		if (pendingScheduleUpdate)
		{
			childRecomputesUpstream = true;
			pendingScheduleUpdate = false;
		}

		if (childRecomputesUpstream)
		{
			recomputeUpstream = true;
			if (!validateOnly)
				RecomputeDates(false, false);
		}
	}

	/// <summary>
	/// The date a reminder moves to when its date moves from oldDate to newDate: it keeps its
	/// lead before the date; without an old date or reminder it falls on the new date.
	/// </summary>
	public static DateTime Shift(DateTime newDate, DateTime oldDate, DateTime oldReminder, DocumentModel document)
	{
		if (ScheduleRecordBase.HasDate(oldDate) && ScheduleRecordBase.HasDate(oldReminder))
			return newDate - (oldDate - oldReminder);
		return newDate;
	}

	#endregion
}
