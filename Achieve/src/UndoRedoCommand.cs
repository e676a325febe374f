/// <summary>
/// Undo state hangs off the appointment passed in; redo state hangs off redoIxvirix.
/// </summary>
public class UndoRedoCommand : UndoAction
{
	private AppointmentRecord eapplication;
	private IUndoableAction redoIxvirix;

	public UndoRedoCommand(string instrGuid, AppointmentRecord eapplication) : base(instrGuid)
	{
		this.eapplication = eapplication;
	}

	#region UndoInterface methods to over ride
	public override bool CanUndo()
	{
		if(eapplication != null)
			return true;
		else
			return false;
	}

	public override bool CanRedo()
	{
		if(redoIxvirix != null)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// Redo always reports false, even when redoIxvirix.Undo() ran.
	/// </summary>
	public override bool Redo()
	{
		if(CanRedo())
		{
			redoIxvirix.Undo();
		}
		return false;
	}
	#endregion
}
