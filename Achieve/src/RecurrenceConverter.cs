/*
 * Holds two unrelated pieces of code. TaskFieldsUndoCommand records a task's project, result area
 * and parent task as they were before an edit. Undo first saves the task's current values for
 * Redo, then restores the originals. Redo writes the saved values back, so it depends on an
 * earlier Undo. RecurrenceConverter holds static switch-based mappings between Outlook interop day
 * values and Dalriza recurrence enums, plus between week ordinals and RecurrenceWeek. Several
 * values collapse to the same result, so round trips can lose information.
 */
using System;

public class TaskFieldsUndoCommand : UndoAction
{
	private TaskRecord task;
	#region Locals and Ctor

	private readonly object origProjectId;
	private readonly object origResultAreaId;
	private readonly Guid origParentTaskId;
	private object redoProjectId;
	private object redoResultAreaId;
	private Guid redoParentTaskId;

	public TaskFieldsUndoCommand(TaskRecord taskRow, object oldProject, object oldResultArea)
	{
		// Undo and Redo act on the task's MainInstance, but the original parent id is read from
		// the row passed in.
		task = (TaskRecord)taskRow.MainInstance;
		// The old project and result area are stored untyped and cast to Guid only when Undo runs,
		// so they must be non-null boxed Guids by then.
		origProjectId = oldProject;
		origResultAreaId = oldResultArea;
		origParentTaskId = taskRow.ParentTaskId;
	}

	#endregion

	#region Undo/Redo

	// Undo
	public override bool CanUndo()
	{
		// IsValid is rechecked on each call, so a task that has become invalid since the edit is
		// left untouched.
		return (this.task != null && this.task.IsValid);
	}

	public override bool Undo()
	{
		if (CanUndo())
		{
			// Current values are captured before the originals are restored, which is what gives
			// Redo something to apply.
			redoProjectId = this.task.ProjectId;
			redoResultAreaId = this.task.ResultAreaId;
			redoParentTaskId = this.task.ParentTaskId;
			this.task.ResultAreaId = (Guid)origResultAreaId;
			this.task.ProjectId = (Guid)origProjectId;
			this.task.ParentTaskId = origParentTaskId;
		}
		return false;
	}

	// Redo
	public override bool CanRedo()
	{
		return (this.task != null && this.task.IsValid);
	}

	public override bool Redo()
	{
		if (CanRedo())
		{
			// Before any Undo has run, the redo fields are still unset and the Guid casts have no
			// values to work with.
			this.task.ResultAreaId = (Guid)redoResultAreaId;
			this.task.ProjectId = (Guid)redoProjectId;
			this.task.ParentTaskId = redoParentTaskId;
		}
		return false;
	}

	#endregion
}

public class RecurrenceConverter
{
	/// <summary>
	/// Maps ordinals 1 to 5; any other value, including 0 or negative, yields Last, e.g. 7 gives
	/// Last.
	/// </summary>
	static public Dalriza.Common.Recurrence.RecurrenceWeek ToRecurrenceWeek(int val)
	{
		switch (val)
		{
			case 1:
				return Dalriza.Common.Recurrence.RecurrenceWeek.First;
			case 2:
				return Dalriza.Common.Recurrence.RecurrenceWeek.Second;
			case 3:
				return Dalriza.Common.Recurrence.RecurrenceWeek.Third;
			case 4:
				return Dalriza.Common.Recurrence.RecurrenceWeek.Fourth;
			case 5:
				return Dalriza.Common.Recurrence.RecurrenceWeek.Last;
			default:
				return Dalriza.Common.Recurrence.RecurrenceWeek.Last;
		}
	}
	/// <summary>
	/// Only the seven single-day values are cases. OlDaysOfWeek is a flags enum, so a combined
	/// value such as olMonday|olFriday falls to default and yields Day.
	/// </summary>
	static public Dalriza.Common.Recurrence.RecurrenceWeekday ToRecurrenceWeekday(Microsoft.Office.Interop.Outlook.OlDaysOfWeek val)
	{
		switch (val)
		{
			case Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olFriday:
				return Dalriza.Common.Recurrence.RecurrenceWeekday.Friday;
			case Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olMonday:
				return Dalriza.Common.Recurrence.RecurrenceWeekday.Monday;
			case Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olSaturday:
				return Dalriza.Common.Recurrence.RecurrenceWeekday.Saturday;
			case Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olSunday:
				return Dalriza.Common.Recurrence.RecurrenceWeekday.Sunday;
			case Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olThursday:
				return Dalriza.Common.Recurrence.RecurrenceWeekday.Thursday;
			case Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olTuesday:
				return Dalriza.Common.Recurrence.RecurrenceWeekday.Tuesday;
			case Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olWednesday:
				return Dalriza.Common.Recurrence.RecurrenceWeekday.Wednesday;
			default:
				return Dalriza.Common.Recurrence.RecurrenceWeekday.Day;
		}
	}

	/// <summary>
	/// Inverse of ToRecurrenceWeek, but unknown values give 1, so the round trip is not symmetric:
	/// 7 becomes Last, then 5.
	/// </summary>
	static public int ToOrdinal(Dalriza.Common.Recurrence.RecurrenceWeek val)
	{
		switch (val)
		{
			case Dalriza.Common.Recurrence.RecurrenceWeek.First:
				return 1;
			case Dalriza.Common.Recurrence.RecurrenceWeek.Second:
				return 2;
			case Dalriza.Common.Recurrence.RecurrenceWeek.Third:
				return 3;
			case Dalriza.Common.Recurrence.RecurrenceWeek.Fourth:
				return 4;
			case Dalriza.Common.Recurrence.RecurrenceWeek.Last:
				return 5;
			default:
				return 1;
		}
	}
	/// <summary>
	/// Day and Weekday map to Monday and Weekend to Saturday, so a round trip loses them:
	/// Weekend becomes olSaturday, then Saturday.
	/// </summary>
	static public Microsoft.Office.Interop.Outlook.OlDaysOfWeek ToOlDaysOfWeek(Dalriza.Common.Recurrence.RecurrenceWeekday val)
	{
		switch (val)
		{
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Day:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olMonday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Weekday:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olMonday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Weekend:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olSaturday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Sunday:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olSunday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Monday:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olMonday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Tuesday:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olTuesday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Wednesday:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olWednesday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Thursday:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olThursday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Friday:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olFriday;
			case Dalriza.Common.Recurrence.RecurrenceWeekday.Saturday:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olSaturday;
			default:
				return Microsoft.Office.Interop.Outlook.OlDaysOfWeek.olMonday;
		}
	}
}
