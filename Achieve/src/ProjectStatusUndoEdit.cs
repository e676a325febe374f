/*
 * Records a project's status, completed date, remaining effort, percent completed and reminder
 * flag so that an edit can be reversed and then reapplied. The constructor stores the values from
 * before the edit. Undo first stores the current values as the redo set and then restores the old
 * ones. Redo writes back the values Undo stored, so it relies on Undo having run first.
 */
using System;

using Dalriza.Achieve.PTA;

public class ProjectStatusUndoEdit : UndoAction
{
	private ProjectEntity project;

	private bool captured;

	private ProjectStatus oldStatus;

	private DateTime oldCompletedDate;

	private TimeDuration oldEffortLeft;

	private int oldPercentCompleted;

	private bool oldReminderSet;

	private ProjectStatus newStatus;

	private DateTime newCompletedDate;

	private TimeDuration newEffortLeft;

	private int newPercentCompleted;

	private bool newReminderSet;

	/// <summary>
	/// Takes the project's values as they are before the edit.
	/// </summary>
	public ProjectStatusUndoEdit(string name, ProjectEntity project) : base(name)
	{
		// The stored reference is the MainInstance, but the old values are read from the object
		// that was passed in.
		this.project = (ProjectEntity)project.MainInstance;
		oldStatus = project.Status;
		oldCompletedDate = project.CompletedDate;
		oldEffortLeft = project.EffortLeft;
		oldPercentCompleted = project.PercentCompleted;
		oldReminderSet = project.ReminderSet;
		captured = true;
	}

	/// <summary>
	/// Undo and Redo both act only while a project is held and it reports IsValid.
	/// </summary>
	public override bool CanUndo()
	{
		if (project != null)
		{
			return project.IsValid;
		}
		return false;
	}

	public override bool Undo()
	{
		if (CanUndo())
		{
			// The current values are taken as the redo state before anything is overwritten. The
			// restore sits between BeginEdit and EndEdit, and EndEdit is in finally so the edit
			// closes even if a setter throws.
			newCompletedDate = project.CompletedDate;
			newEffortLeft = project.EffortLeft;
			newPercentCompleted = project.PercentCompleted;
			newStatus = project.Status;
			newReminderSet = project.ReminderSet;
			project.BeginEdit();
			try
			{
				project.Status = oldStatus;
				project.CompletedDate = oldCompletedDate;
				project.EffortLeft = oldEffortLeft;
				project.PercentCompleted = oldPercentCompleted;
				project.ReminderSet = oldReminderSet;
			}
			finally
			{
				project.EndEdit();
			}
			project.PerformConsistencyCheck();
		}
		return false;
	}

	public override bool CanRedo()
	{
		if (project != null)
		{
			return project.IsValid;
		}
		return false;
	}

	public override bool Redo()
	{
		if (CanRedo())
		{
			project.Status = newStatus;
			project.CompletedDate = newCompletedDate;
			project.EffortLeft = newEffortLeft;
			project.PercentCompleted = newPercentCompleted;
			project.ReminderSet = newReminderSet;
			project.PerformConsistencyCheck();
		}
		return false;
	}
}
