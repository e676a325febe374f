/// <summary>
/// Read-only view of the undo and redo state: the topmost actions and availability flags.
/// </summary>
public interface IUndoRedoStack
{
	IUndoableAction GetTopmostUndoAction();
	IUndoableAction GetTopmostRedoAction();
	bool CanUndo { get; }
	bool CanRedo { get; }
}
