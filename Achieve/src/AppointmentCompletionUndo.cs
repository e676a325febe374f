/*
 * Remembers an appointment's completion state so Undo can restore it and Redo can reapply the
 * state that was current when Undo ran. If an inner undoable action is present, Undo and Redo hand
 * the work to it and leave the appointment alone.
 */
using System;

using Dalriza.Achieve.DWP;

public class AppointmentCompletionUndo : UndoAction
{
    AppointmentCompletionState _oldCompletionState;
    AppointmentCompletionState _newCompletionState;
    AppointmentRecord _appointment;
    IUndoableAction _innerAction;

    public AppointmentCompletionUndo(String bindKey, AppointmentRecord appointment)
        : base(bindKey)
    {
        // The old state is captured here, so this object has to be built before the appointment's
        // completion state changes.
        _oldCompletionState = appointment.CompletionState;
        _appointment = appointment;
    }
    #region UIUnitTransaction Members
    /// <summary>
    /// With an appointment set this is always true, whatever _innerAction reports.
    /// </summary>
    public override bool CanUndo()
    {
        return _appointment != null || (_innerAction != null && _innerAction.CanUndo());
    }

    public override bool Undo()
    {
        if (CanUndo())
        {
            if (_innerAction != null)
            {
                _innerAction.Undo();
            }
            else
            {
                // Redo writes back the value captured here, so it relies on Undo having run first.
                _newCompletionState = _appointment.CompletionState;
                _appointment.CompletionState = _oldCompletionState;
            }
        }
        return false;
    }

    public override bool CanRedo()
    {
        return _appointment != null || (_innerAction != null && _innerAction.CanRedo());
    }

    public override bool Redo()
    {
        if (CanRedo())
        {
            if (_innerAction != null)
            {
                _innerAction.Redo();
            }
            else
            {
                _appointment.CompletionState = _newCompletionState;
            }
        }
        return false;
    }
    #endregion
}
