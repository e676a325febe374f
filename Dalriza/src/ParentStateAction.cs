/// <summary>
/// Undoable change of the parent of a record.
/// </summary>
public class ParentStateAction : UndoAction
{
    #region Attributes

    private DataRecord instanceRecord;
    private object originalPosition;
    private object newPosition;

    #endregion // Attributes

    #region Constructors

    public ParentStateAction(DataRecord rec) 
    {
        // The state is saved from rec but later restored on its MainInstance. A null rec throws
        // here.
        this.instanceRecord = rec.MainInstance;

        // A null saved state makes CanUndo false, so the action cannot be undone.
        this.originalPosition = rec.SaveParentState();
    }

    #endregion // Constructors

    #region methods
    public override bool CanUndo()
    {
        return (this.instanceRecord != null && this.originalPosition != null);
    }

    public override bool Undo()
    {
        if (this.CanUndo() && this.instanceRecord.IsValid)
        {
            // The current parent state is saved just before the old one is restored. CanRedo stays
            // false until an Undo has run on a valid record.
            this.newPosition = this.instanceRecord.SaveParentState();
            this.instanceRecord.RestoreParentState(this.originalPosition);
        }
        return false;
    }

    public override bool CanRedo()
    {
        return (this.instanceRecord != null && this.newPosition != null);
    }

    public override bool Redo()
    {
        if (this.CanRedo() && this.instanceRecord.IsValid)
        {

            this.instanceRecord.RestoreParentState(this.newPosition);
        }
        return false;
    }
    #endregion // Methods
}
