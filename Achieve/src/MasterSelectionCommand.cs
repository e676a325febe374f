/// <summary>
/// Undo and Redo restore UndoMasterId or RedoMasterId as the selected master on the held schedule
/// view. They do so only when the view exists, is valid and reports scheduling starting for that
/// id. Execute does nothing, and Undo and Redo both return false.
/// </summary>
public class MasterSelectionCommand : DateRangeForm {
	private ChildViewBase m_Schedule;

	public override void Execute() {}

	public override bool CanUndo() {
		return (m_Schedule != null && m_Schedule.IsViewValid && m_Schedule.IsSchedulingStarting(UndoMasterId));
	}

	public override bool Undo() {
		if (CanUndo()) {
			m_Schedule.SetSelectedMasterId(UndoMasterId, false);
		}

		return false;
	}

	public override bool CanRedo() {
		return ( m_Schedule != null && m_Schedule.IsViewValid && m_Schedule.IsSchedulingStarting(RedoMasterId));
	}

	public override bool Redo(){
		if (CanRedo()) {
			m_Schedule.SetSelectedMasterId(RedoMasterId, false);
		}

		return false;
	}
}
