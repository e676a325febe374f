using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Dalriza.Achieve.PTA;
using Dalriza.Achieve.PTA.TaskScheduling;
using Dalriza.Record;

/// <summary>
/// A task of the task table, with the schedule and display logic the views use (the task
/// counterpart of ProjectEntity).
/// </summary>
[Caption("Name")]
public partial class TaskRecord : Task, IRecordGridNotifiable, IInformationFormProvider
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

	/// <summary>
	/// A new task made from a goal step (when goals become projects): the step's title,
	/// description, priority, milestone flag and deadline; completed when complete is set.
	/// </summary>
	public static TaskRecord Create(ProjectDataSet database, StepRecord step, bool complete)
	{
		TaskRecord task = new TaskRecord(database);
		task.Name = step.Title;
		task.Description = step.Description;
		task.Priority = step.Priority;
		task.IsMilestone = step.IsMilestone;
		if (ScheduleRecordBase.HasDate(step.Deadline))
			task.Deadline = step.Deadline;
		if (complete)
		{
			task.Status = TaskStatus.Completed;
			task.NotifyOnStatusChange();
		}
		return task;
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

	/// <summary>
	/// Whether the row shows any icon: attachments, recurrence, notes or a link to a mail.
	/// </summary>
	public bool HasRecordGridCellNotifications
	{
		get
		{
			return (Attachments.Count > 0) || IsRecurring || HasNotes || HasSyncLink();
		}
	}

	/// <summary>
	/// The keys of the icons the row shows, in the order attachments, recurrence, notes, mail;
	/// null when none applies.
	/// </summary>
	public short[] RecordGridCellNotifications
	{
		get
		{
			ArrayList keys = new ArrayList();
			if (Attachments.Count > 0)
				keys.Add(RowIconAttachmentKey);
			if (IsRecurring)
				keys.Add(RowIconRecurrenceKey);
			if (HasNotes)
				keys.Add(RowIconNotesKey);
			if (HasSyncLink())
				keys.Add(RowIconEMailKey);
			if (keys.Count == 0)
				return null;
			return (short[])keys.ToArray(typeof(short));
		}
	}

	public bool HasNotes
	{
		get
		{
			return Notes.Trim().Length > 0;
		}
	}

	/// <summary>
	/// Whether a sync record links the task to an item of another program (the mail it was
	/// made from, an Outlook task).
	/// </summary>
	protected bool HasSyncLink()
	{
		if (Database == null)
			return false;
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter("InternalItemId", RecordFilterOperator.Equal, TaskId);
		return Database.SyncRecords.SelectBase(criteria).Count > 0;
	}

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
	/// The list position of the task the user calls by its number: numbers count from 1.
	/// </summary>
	public static int GetZeroBasedTaskIndex(int taskNumber)
	{
		return taskNumber - 1;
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

	/// <summary>
	/// A task is started once it has an actual start or is in progress.
	/// </summary>
	public bool TaskStarted
	{
		get
		{
			return HasActualStartDate || (Status == TaskStatus.InProgress);
		}
	}

	public bool IsInProgress()
	{
		return TaskStarted && !IsClosed;
	}

	/// <summary>
	/// The completion check box: ticking it completes the task, clearing it reopens it.
	/// </summary>
	[Label("CompletionBox")]
	public virtual bool CompletionBox
	{
		get
		{
			return IsClosed;
		}
		set
		{
			if (value == IsClosed)
				return;
			Status = value ? TaskStatus.Completed : (TaskStarted ? TaskStatus.InProgress : TaskStatus.NotStarted);
			NotifyOnStatusChange();
		}
	}

	public Dalriza.WeekView.CompletionState CompletionState
	{
		get
		{
			return IsClosed ? Dalriza.WeekView.CompletionState.Completed : Dalriza.WeekView.CompletionState.NotCompleted;
		}
	}

	/// <summary>
	/// Brings the completion values in step with the status: a completed status marks the task
	/// completed, dated today when it has no completed date, and 100 percent done; leaving it
	/// clears the completion. True when anything changed.
	/// </summary>
	public bool NotifyOnStatusChange()
	{
		bool completed = (Status == TaskStatus.Completed);
		if (completed == IsCompleted)
			return false;

		IsCompleted = completed;
		if (completed)
		{
			if (!HasCompletedDate)
				CompletedDate = DateTime.Today;
			PercentCompleted = 10000;
			EffortLeft = new TimeDuration(0);
		}
		else
		{
			CompletedDate = DataRecord.MinDateTime;
		}
		UpdateScheduleStatus(true);
		return true;
	}

	/// <summary>
	/// The status as one or two letters: C completed, CN cancelled, D delegated, IP in progress,
	/// NS not started, P postponed, PR proposed, SD should delegate, W waiting. Setting reads the
	/// same letters (first letter, and the second for CN and PR); others change nothing.
	/// </summary>
	[Label("AbbreviatedStatusText")]
	[FieldName("AbbreviatedStatusText")]
	public virtual string AbbreviatedStatusText
	{
		get
		{
			if (IsCompleted)
				return StringDecoder.Decode("ᒬ");

			switch (Status)
			{
				case TaskStatus.Cancelled:
					return StringDecoder.Decode("ᒬᓗ");
				case TaskStatus.Completed:
					return StringDecoder.Decode("ᒬ");
				case TaskStatus.Delegated:
					return StringDecoder.Decode("ᒭ");
				case TaskStatus.InProgress:
					return StringDecoder.Decode("ᒲᒹ");
				case TaskStatus.NotStarted:
					return StringDecoder.Decode("ᒷᒼ");
				case TaskStatus.Postponed:
					return StringDecoder.Decode("ᒹ");
				case TaskStatus.Proposed:
					return StringDecoder.Decode("ᒹᒻ");
				case TaskStatus.ShouldDelegate:
					return StringDecoder.Decode("ᒼᒭ");
				case TaskStatus.Waiting:
					return StringDecoder.Decode("ᓀ");
				default:
					return string.Empty;
			}
		}
		set
		{
			if (value == null)
				return;

			string s = value.ToUpper().Trim();
			if (s.Length > 0)
			{
				if (s[0] == 'N')
					Status = TaskStatus.NotStarted;
				else if (s[0] == 'I')
					Status = TaskStatus.InProgress;
				else if (s[0] == 'C')
				{
					if ((s.Length > 1) && (s[1] == 'N'))
						Status = TaskStatus.Cancelled;
					else
						Status = TaskStatus.Completed;
				}
				else if (s[0] == 'S')
					Status = TaskStatus.ShouldDelegate;
				else if (s[0] == 'D')
					Status = TaskStatus.Delegated;
				else if (s[0] == 'P')
				{
					if ((s.Length > 1) && (s[1] == 'R'))
						Status = TaskStatus.Proposed;
					else
						Status = TaskStatus.Postponed;
				}
				else if (s[0] == 'W')
					Status = TaskStatus.Waiting;
				NotifyOnStatusChange();
			}
		}
	}

	/// <summary>
	/// Deferred while its deferred date lies ahead, or when the document's deferral settings
	/// defer its status (delegated, postponed, proposed, waiting).
	/// </summary>
	public virtual bool IsDeferred(DocumentModel document)
	{
		if (HasDeferredDate && (DeferredDate.Date > DateTime.Today))
			return true;
		if (document == null)
			return false;
		AppSettings.DeferralSettings d = document.Settings.Deferral;
		switch (Status)
		{
			case TaskStatus.Delegated:
				return d.ForDelegated;
			case TaskStatus.Postponed:
				return d.ForPostponed;
			case TaskStatus.Proposed:
				return d.ForProposed;
			case TaskStatus.Waiting:
				return d.ForWaiting;
		}
		return false;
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
			ProjectEntity project = Project;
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

	/// <summary>
	/// The expected effort is the best estimate.
	/// </summary>
	[Label("ExpectedEffortText")]
	[FieldName("ExpectedEffortText")]
	public virtual string ExpectedEffortText
	{
		get
		{
			return ExpectedEffortBestText;
		}
		set
		{
			ExpectedEffortBestText = value;
		}
	}

	/// <summary>
	/// The lead time in days; empty when none is set.
	/// </summary>
	[Label("LeadTimeText")]
	[FieldName("LeadTimeText")]
	public virtual string LeadTimeText
	{
		get
		{
			return (LeadTime < 0) ? string.Empty : LeadTime.ToString();
		}
		set
		{
			if (value == null || value.Trim().Length == 0)
				LeadTime = -1;
			else
				LeadTime = int.Parse(value.Trim());
		}
	}

	[Label("PercentCompletedText")]
	[FieldName("PercentCompletedText")]
	public virtual string PercentCompletedText
	{
		get
		{
			return PercentConverter.FormatPercentWhole(PercentCompleted);
		}
		set
		{
			PercentCompleted = PercentConverter.ParsePercent(value);
		}
	}

	/// <summary>
	/// The expected cost as one amount: the high estimate; setting it sets both estimates.
	/// </summary>
	[Label("ExpectedCostText")]
	public virtual string ExpectedCostText
	{
		get
		{
			return ScheduleRecordBase.CostToText(ExpectedCostHigh);
		}
		set
		{
			decimal cost = ScheduleRecordBase.CostFromText(value);
			ExpectedCostLow = cost;
			ExpectedCostHigh = cost;
		}
	}

	[Label("ExpectedCostLowText")]
	public virtual string ExpectedCostLowText
	{
		get
		{
			return ScheduleRecordBase.CostToText(ExpectedCostLow);
		}
		set
		{
			ExpectedCostLow = ScheduleRecordBase.CostFromText(value);
		}
	}

	[Label("ExpectedCostHighText")]
	public virtual string ExpectedCostHighText
	{
		get
		{
			return ScheduleRecordBase.CostToText(ExpectedCostHigh);
		}
		set
		{
			ExpectedCostHigh = ScheduleRecordBase.CostFromText(value);
		}
	}

	[Label("ActualCostText")]
	public virtual string ActualCostText
	{
		get
		{
			return ScheduleRecordBase.CostToText(ActualCost);
		}
		set
		{
			ActualCost = ScheduleRecordBase.CostFromText(value);
		}
	}

	#endregion

	#region Dependencies

	/// <summary>
	/// Whether the task with the given id is a predecessor of this one (this task depends on it).
	/// </summary>
	public bool IsPredecessor(Guid taskId)
	{
		foreach (TaskDependency dependency in DependentTaskDependencies)
		{
			if (dependency.ProviderTaskId == taskId)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Makes this task depend on the task the dependency names (its Value is the providing
	/// task's id), with the dependency's type.
	/// </summary>
	public void AddDependentTask(TaskDependencyInfo info)
	{
		TaskDependencyRecord dependency = new TaskDependencyRecord(Database);
		dependency.DependentTaskId = TaskId;
		dependency.ProviderTaskId = (Guid)info.Value;
		dependency.Type = info.DependencyType;
		dependency.Lag = info.Offset;
		dependency.LagUnits = info.DurationUnits;
	}

	/// <summary>
	/// Moves the task's target dates so that it follows the given predecessors: finish-to-start
	/// and start-to-start links push the target start to the predecessor's target end or start;
	/// with notifyProject its project learns of the change.
	/// </summary>
	public void AddDependentTaskSchedules(ArrayList dependencies, bool notifyProject)
	{
		foreach (TaskDependencyInfo info in dependencies)
		{
			TaskRecord provider = Database.Tasks.FindById(info.Value);
			if (provider == null)
				continue;
			DateTime earliest = DataRecord.MinDateTime;
			if ((info.DependencyType == TaskDependencyType.FinishToStart) && provider.HasTargetEndDate)
				earliest = provider.TargetEndDate;
			else if ((info.DependencyType == TaskDependencyType.StartToStart) && provider.HasTargetStartDate)
				earliest = provider.TargetStartDate;
			if (ScheduleRecordBase.HasDate(earliest) && (!HasTargetStartDate || (TargetStartDate < earliest)))
			{
				TimeSpan length = (HasTargetStartDate && HasTargetEndDate) ? (TargetEndDate - TargetStartDate) : TimeSpan.Zero;
				TargetStartDate = earliest;
				if (HasTargetEndDate && (TargetEndDate < earliest + length))
					TargetEndDate = earliest + length;
			}
		}
		UpdateScheduleStatus(notifyProject);
	}

	#endregion

	#region Schedule

	private bool pendingScheduleUpdate;

	/// <summary>
	/// Where the task stands against its dates today: closed tasks are Completed; waiting and
	/// postponed ones say so; then the deadline (overdue, due today, due tomorrow, within the
	/// document's CloseToDeadline or DueSoon days), the target end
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
				DocumentModel document = ResolveDatabaseRoot();
				if ((document != null) && (days <= document.CloseToDeadline))
					return TaskScheduleStatus.CloseToDeadline;
				if ((document != null) && (days <= document.DueSoon))
					return TaskScheduleStatus.DueSoon;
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

	/// <summary>
	/// The colour a task's schedule status is shown in: that of the same project status.
	/// </summary>
	public static Color GetScheduleColor(TaskScheduleStatus status, DocumentModel document)
	{
		return ProjectEntity.GetScheduleStatusColor((ProjectScheduleStatus)(int)status, document);
	}

	/// <summary>
	/// Makes the task stand for the project's remaining work: it belongs to the project and its
	/// result area, and with copyValues takes the project's name, priority, status, effort and
	/// dates.
	/// </summary>
	public void SetSourceProject(ProjectEntity project, bool copyValues)
	{
		ProjectId = project.ProjectId;
		ResultAreaId = project.ResultAreaId;
		if (copyValues)
		{
			Name = project.Name;
			Priority = project.Priority;
			Status = (TaskStatus)(int)project.Status;
			EffortDriven = project.EffortDriven;
			ActualEffort = project.ActualEffort;
			EffortLeftUnits = project.EffortLeftUnits;
			EffortLeft = project.EffortLeft;
			if (project.HasTargetStartDate)
				TargetStartDate = project.TargetStartDate;
			if (project.HasTargetEndDate)
				TargetEndDate = project.TargetEndDate;
			if (project.HasDeadline)
				Deadline = project.Deadline;
		}
	}

	/// <summary>
	/// Commits the row's changes, so the record no longer counts as changed; with notify its
	/// table is told, so the lists redraw it.
	/// </summary>
	public void AcceptChanges(bool notify)
	{
		DataRow.AcceptChanges();
		if (notify && (DatabaseTable != null))
			DatabaseTable.NotifyParentChanged(this);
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
			ProjectEntity project = Project;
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

	#region Views and outline

	/// <summary>
	/// A task with a place in its priority band ("C5"), the order the user acts on.
	/// </summary>
	public bool IsActionTask
	{
		get { return DataRecord.IsActionPriority(Priority); }
	}

	/// <summary>
	/// A task whose dates a hard constraint pins (must start on / must end on).
	/// </summary>
	public bool Locked
	{
		get { return ConstraintType == TaskConstraintType.MustStartOn || ConstraintType == TaskConstraintType.MustEndOn; }
	}

	/// <summary>
	/// The unit new effort estimates get: the document's "EffortUnits" option, hours unless set.
	/// </summary>
	public static Dalriza.TimeDurationUnits GetEffortTimeUnit(DocumentModel document)
	{
		return DocumentModel.GetOption("EffortUnits", Dalriza.TimeDurationUnits.Hours);
	}

	/// <summary>
	/// Gives a new task the document's scheduling default (effort driven or not).
	/// </summary>
	public void UpdateForPreferences(DocumentModel document)
	{
		EffortDriven = document.EffortDriven;
	}

	/// <summary>
	/// A new task's defaults: those of the document when there is one.
	/// </summary>
	public void SetInherited(DocumentModel document)
	{
		if (document != null)
			UpdateForPreferences(document);
	}

	/// <summary>
	/// The priority a task's row is drawn with: the lowest ranked of its own, its parent tasks' and
	/// its project's effective priority (as ProjectEntity.GetEffectivePriority, with the same scope
	/// flags). With checkTaskStatus a closed task keeps its own priority.
	/// </summary>
	public int GetDisplayAppearancePriority(bool goalAndResultAreaScope, bool priority4FollowsScope, bool checkTaskStatus)
	{
		int p = Priority;
		if (checkTaskStatus && IsClosed)
			return p;
		for (TaskRecord parent = ParentTask; parent != null; parent = parent.ParentTask)
			p = Math.Max(p, parent.Priority);
		if (Project != null)
			p = Math.Max(p, Project.GetEffectivePriority(goalAndResultAreaScope, priority4FollowsScope));
		return p;
	}

	/// <summary>
	/// A first subtask's priority: one place after its parent task's, else its project's.
	/// </summary>
	public void SetDefaultChildPriority(DocumentModel document)
	{
		if (ParentTask != null)
			Priority = ParentTask.Priority + 1;
		else if (Project != null)
			Priority = Project.Priority + 1;
	}

	/// <summary>
	/// Edits the task's recurrence (from its target start, else today, when it has none); the
	/// dialog's remove button ends it. False when the dialog is cancelled.
	/// </summary>
	public bool SetRecurrence(DocumentModel document)
	{
		bool recurring = IsRecurring;
		byte[] data = BinRecurrenceData;
		if (!EditRecurrence(ref recurring, ref data, HasTargetStartDate ? TargetStartDate.Date : DateTime.Today))
			return false;
		IsRecurring = recurring;
		BinRecurrenceData = data;
		return true;
	}

	/// <summary>
	/// Skips the task on to its rule's next occurrence (TryGetNthOccurrence after the instances
	/// passed): its target start moves there, its target end and deadline as far; false when it does
	/// not recur, has no target start or the rule has ended. One undo step, as Set Recurrence.
	/// </summary>
	public bool SkipRecurrence(DocumentModel document)
	{
		if (!IsRecurring || !HasTargetStartDate)
			return false;
		int instance = Math.Max(RecurrenceInstance, 0) + 1;
		DateTime next = TargetStartDate.Date;
		if (!RecurrenceRule.FromBytes(BinRecurrenceData).TryGetNthOccurrence(instance, ref next))
			return false;
		TimeSpan shift = next - TargetStartDate.Date;
		BeginEdit();
		TargetStartDate = TargetStartDate.Add(shift);
		if (HasTargetEndDate)
			TargetEndDate = TargetEndDate.Add(shift);
		if (HasDeadline)
			Deadline = Deadline.Add(shift);
		RecurrenceInstance = instance;
		EndEdit();
		document.UndoManager.RecordAction(CreateUndoAction(false));
		return true;
	}

	/// <summary>
	/// The recurrence dialog on a stored rule, or on a new one from start; false when cancelled.
	/// </summary>
	internal static bool EditRecurrence(ref bool recurring, ref byte[] data, DateTime start)
	{
		RecurrenceRule rule = recurring ? RecurrenceRule.FromBytes(data) : new RecurrenceRule(start);
		using (RecurrenceDialog dialog = new RecurrenceDialog(rule))
		{
			dialog.RegenerateEnabled = recurring;
			if (AppInfo.ShowDialog(dialog, null) != System.Windows.Forms.DialogResult.OK)
				return false;
			recurring = !dialog.RegenerateRequested;
			data = recurring ? rule.ToBytes() : null;
		}
		return true;
	}

	/// <summary>
	/// Opens the task's attachment when it has exactly one; false when there is none or several
	/// to choose from (the caller then shows the task's attachments page).
	/// </summary>
	public bool ViewAttachments()
	{
		if (Attachments.Count != 1)
			return false;
		foreach (TaskAttachment attachment in Attachments)
			System.Diagnostics.Process.Start(attachment.URL);
		return true;
	}

	/// <summary>
	/// The assignment percentages of the task's resources as a list; with names, each with its
	/// resource (as TaskResourceAssignmentText).
	/// </summary>
	public string GetPercentAssignmentText(bool withResourceNames)
	{
		if (withResourceNames)
			return TaskResourceAssignmentText;
		ArrayList texts = new ArrayList();
		foreach (TaskResource assignment in TaskWorkResources)
			if (assignment.Assignment >= 0)
				texts.Add(assignment.AssignmentText);
		return StringListUtil.JoinList(texts);
	}

	/// <summary>
	/// The hours a workday the task takes: its expected effort over the weekdays from its target
	/// start to its target end; 0 without both dates.
	/// </summary>
	public double BusinessHrsPerDay
	{
		get
		{
			if (!HasTargetStartDate || !HasTargetEndDate)
				return 0;
			int days = 0;
			for (DateTime day = TargetStartDate.Date; day <= TargetEndDate.Date; day = day.AddDays(1))
				if (RecurrenceRule.IsWeekday(day))
					days++;
			return days == 0 ? 0 : Math.Round(ExpectedEffortBest.TotalMinutes / 60.0 / days, 1);
		}
	}

	/// <summary>
	/// The titles of the project team roles the task's resources fill, as a list.
	/// </summary>
	public string RolesAssigned
	{
		get
		{
			ArrayList titles = new ArrayList();
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddRecordIdFilter("ProjectId", RecordFilterOperator.Equal, ProjectId);
			foreach (TeamRoleRecord role in Database.ProjectTeamRoles.SelectBase(criteria))
				foreach (TaskResource assignment in TaskWorkResources)
					if (assignment.ResourceId.Equals(role.WorkResourceId) && !titles.Contains(role.Title))
						titles.Add(role.Title);
			return StringListUtil.JoinList(titles);
		}
	}

	#endregion
	#region IInformationFormProvider

	/// <summary>
	/// A found task, as a found project, is shown in the master outline and opens in its task form
	/// (form 120, as the task list opens it).
	/// </summary>
	public bool CanDisplayInMainForm
	{
		get { return true; }
	}

	public int FindDisplayViewContainerId
	{
		get { return (int)DocumentViewContainerId.MasterOutline; }
	}

	public bool CanOpenInformationForm
	{
		get { return true; }
	}

	public void GetInformationFormDetails(out object recordId, out int formId, out Type formType)
	{
		recordId = RecordId;
		formId = 120;
		formType = typeof(TaskRecordForm);
	}

	#endregion
}
