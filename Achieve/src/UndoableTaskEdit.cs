using System;

using Dalriza.Achieve.PTA;

#region UndoableTaskEdit class

public class UndoableTaskEdit : UndoAction
{
	/// <summary>
	/// Takes the task's status, completion date, remaining effort, percent completed and reminder
	/// as they are before the edit; Undo puts them back on the task's main instance.
	/// </summary>
	public UndoableTaskEdit(string name, TaskRecord item) : base(name)
	{
		_item = (TaskRecord)item.MainInstance;
		_taskStatus = item.Status;
		_completedDate = item.CompletedDate;
		_effortLeft = item.EffortLeft;
		_percCompleted = item.PercentCompleted;
		_reminderSet = item.ReminderSet;
		_initialized = true;
	}

	#region UndoItem Overrides
	public override bool CanUndo()
	{
		return (_item != null && _item.IsValid);
	}

	/// <summary>
	/// The current values are captured before the stored ones are written, so Redo can bring them
	/// back even if the item changed after this undo entry was made.
	/// </summary>
	public override bool Undo()
	{
		if (CanUndo())
		{	
			// save a copy of the values being changed so a RedoItem can be built if requested.
			_otherValue = _item.CompletedDate;
			_otherLeft = _item.EffortLeft; 
			_otherPercCompleted = _item.PercentCompleted;
			_otherStatus = _item.Status;
			_otherReminderSet = _item.ReminderSet;	// item's value may have been updated since this undo statement was created.

			// Field writes sit between BeginEdit and EndEdit, and EndEdit runs in finally so a
			// failing setter never leaves the item stuck in edit mode.
			_item.BeginEdit();
			try
			{
				_item.Status = _taskStatus;
				_item.CompletedDate = _completedDate;
				_item.EffortLeft = _effortLeft;
				_item.PercentCompleted = _percCompleted;
				_item.ReminderSet = _reminderSet;
			}
			finally
			{
				_item.EndEdit();
			}
            _item.PerformConsistencyCheck();
		}
		// Returns false whether or not the values were restored.
		return false;
	}

	public override bool CanRedo()
	{
		return (_item != null && _item.IsValid);
	}

	/// <summary>
	/// Writes back the values captured by the last Undo; before any Undo these fields still hold
	/// their defaults.
	/// </summary>
	public override bool Redo()
	{
		if (CanRedo())
		{
			_item.BeginEdit();
			try
			{
				_item.Status = _otherStatus;
				_item.CompletedDate = _otherValue;
				_item.EffortLeft = _otherLeft;
				_item.PercentCompleted = _otherPercCompleted;
				_item.ReminderSet = _otherReminderSet;
			}
			finally
			{
				_item.EndEdit();
			}
            _item.PerformConsistencyCheck();
		}
		return false;
	}
	#endregion

	#region Data members
	TaskRecord _item;
	bool _initialized;
	TaskStatus _taskStatus;
	DateTime _completedDate;
	TimeDuration _effortLeft;
	int _percCompleted;
	bool _reminderSet;
	bool _otherReminderSet;
	TaskStatus _otherStatus;
	DateTime _otherValue;
	TimeDuration _otherLeft;
	int _otherPercCompleted;
	#endregion
} 
#endregion
