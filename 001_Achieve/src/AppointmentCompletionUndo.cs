using System;

using Dalriza.Achieve.DWP;

public class AppointmentCompletionUndo : UndoAction
{
    /// <summary>
    /// Captured when the step is built, so later changes before Undo do not alter what Undo
    /// restores.
    /// </summary>
    AppointmentCompletionState _oldCompletionState;
    AppointmentCompletionState _newCompletionState;
    Appointment3 a;
    IUndoableAction jfg;

    public AppointmentCompletionUndo(String bindKey, Appointment3 appointment)
        : base(bindKey)
    {
        _oldCompletionState = appointment.CompletionState;
        a = appointment;
    }
    #region UIUnitTransaction Members
    /// <summary>
    /// With an appointment set this is always true, whatever jfg reports.
    /// </summary>
    public override bool CanUndo()
    {
        return a != null || (jfg != null && jfg.CanUndo());
    }

    /// <summary>
    /// Returns false even when the undo was applied.
    /// </summary>
    public override bool Undo()
    {
        if (CanUndo())
        {
            if (jfg != null)
            {
                jfg.Undo();
            }
            else
            {
                // Saved before restoring, so Redo reapplies the state the appointment had at undo
                // time.
                _newCompletionState = a.CompletionState;
                a.CompletionState = _oldCompletionState;
            }
        }
        return false;
    }

    public override bool CanRedo()
    {
        return a != null || (jfg != null && jfg.CanRedo());
    }

    /// <summary>
    /// Calling this before Undo sets the state to the unset value of _newCompletionState.
    /// </summary>
    public override bool Redo()
    {
        if (CanRedo())
        {
            if (jfg != null)
            {
                jfg.Redo();
            }
            else
            {
                a.CompletionState = _newCompletionState;
            }
        }
        return false;
    }
    #endregion
}
