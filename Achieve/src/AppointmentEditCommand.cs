/*
 * Takes a snapshot of an appointment's start, end and subject when it is constructed, so an edit
 * can be reverted. Undo saves the current values as redo values and then writes the snapshot back.
 * Redo writes the saved values again. When a delegate action is held, both calls go to it instead.
 */
using System;
using Dalriza.Command;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.Model;

public class AppointmentEditCommand : UndoAction
{
    DateTime start;
    DateTime end;
    string subject;

    DateTime redoStart;
    DateTime redoEnd;
    string redoSubject;

    AppointmentRecord cal;
    IUndoableAction undoCmd;
	
	/// <summary>
	/// The snapshot is taken here, so the command must be built before the edit is applied to the
	/// record.
	/// </summary>
	public AppointmentEditCommand(string name, AppointmentRecord cal) : base(name)
	{		
		start = cal.StartDateTime;
		end = cal.EndDateTime;
        subject = cal.Subject;

        this.cal = cal;
	}

	public override bool CanUndo() {
		return (cal != null || ( undoCmd != null && undoCmd.CanUndo()) );
	}
      
	public override bool Undo() {
		if(CanUndo()) {
			if(undoCmd != null) {
				undoCmd.Undo();
			} else {
				 // The redo fields are filled only here, so Redo restores meaningful values only
				 // after an Undo.
				 redoStart = cal.StartDateTime;
				 redoEnd = cal.EndDateTime;
                 redoSubject = cal.Subject;
				
				cal.StartDateTime = start;
				cal.EndDateTime = end;
                cal.Subject = subject;
			}
		} 	
		return false;
	}

	public override bool CanRedo() {
		return (cal != null || ( undoCmd != null && undoCmd.CanRedo()) );
	}
      
	public override bool Redo() {
		if(CanRedo()) {
			if(undoCmd != null) {
				undoCmd.Redo();
			} else {
				 cal.StartDateTime = redoStart;
				 cal.EndDateTime = redoEnd;
                 cal.Subject = redoSubject;
			}
		} 	
		return false;
	}
}
