using System;

/// <summary>
/// An undo item for remembering what the old recurrence state was.
/// </summary>
public class RecurrenceChangeCommand : UndoAction {
    #region INITIALIZATION
    /// <summary>
    /// Remembers the recurrence state of the given appointment.
    /// </summary>
    public RecurrenceChangeCommand(AppointmentRecord targetWorkload) {
        // This snapshot must be taken before the appointment's recurrence changes, because Undo
        // restores exactly these values.
        this.breaksRecurrence = targetWorkload.BreaksRecurrence;
        this.isRecurring = targetWorkload.IsRecurring;
        this.recurrenceDate = targetWorkload.RecurrenceDate;
        this.recurrenceId = targetWorkload.RecurrenceId;
        this.workload = targetWorkload;
    }
    #endregion INITIALIZATION

    #region PROPERTIES
    /// <summary>
    /// Will return true if this undoable operation can be undone right now.
    /// </summary>
    /// <returns>True if event will be undone.</returns>
    public override bool CanUndo() {
        return (this.workload != null);
    }

    /// <summary>
    /// Will undo the given operation.
    /// </summary>
    /// <returns>Always false.</returns>
    public override bool Undo() {
        // All four recurrence values are restored together, so the appointment never keeps a mix
        // of old and new state.
        if (this.CanUndo()) {
            this.workload.BreaksRecurrence = this.breaksRecurrence;
            this.workload.IsRecurring = this.isRecurring;
            this.workload.RecurrenceDate = this.recurrenceDate;
            this.workload.RecurrenceId = this.recurrenceId;
        }
        // Returns false even when the values were restored.
        return false;
    }

    /// <summary>
    /// Will return true if this undoable operation can be redone right now.
    /// </summary>
    /// <returns>True if event can be redone.</returns>
    public override bool CanRedo() {
        return (this.workload != null);
    }

    /// <summary>
    /// Will redo the given operation.
    /// </summary>
    /// <returns>Always false.</returns>
    public override bool Redo() {
        if (this.CanRedo()) {
            // Redo repeats the change through MakeNonRecurring(false) rather than restoring a
            // second snapshot.
            this.workload.MakeNonRecurring(false);
        }
        return false;
    }
    #endregion PROPERTIES

    #region INSTANCE VARIABLES
    private bool isRecurring;
    private bool breaksRecurrence;
    private Guid recurrenceId;
    private DateTime recurrenceDate;
    private AppointmentRecord workload;
    #endregion INSTANCE VARIABLES
}
