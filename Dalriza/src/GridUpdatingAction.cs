/// <summary>
/// Wrapped action that suspends grid updates while it is undone or redone.
/// </summary>
public class GridUpdatingAction : ActionWrapper
{
    #region Attributes

    /// <summary>
    /// May be null or disposed; in that case undo and redo run without suspending the grid or
    /// restoring its expansion state.
    /// </summary>
    private RecordGrid grid;
    #endregion Attributes

    #region Constructors
    public GridUpdatingAction(IUndoableAction action, RecordGrid grid) :
        base(action)
    {
        this.grid = grid;
    }
    #endregion Constructors

    #region Public Methods
    public override bool Undo()
    {
        ExpansionSnapshot hookCollection = null;
        bool fNeedRestore = false;
        // The flag records whether BeginUpdate was called, so EndUpdate in the finally block runs
        // only to match it.
        if (this.grid != null && !this.grid.IsDisposed)
        {
            fNeedRestore = true;
            // The expansion state is captured before the wrapped undo changes the grid data, so
            // that rows keep their open or closed state afterwards.
            hookCollection = this.grid.CaptureExpansionSnapshot();
            this.grid.BeginUpdate();
        }

        bool rVal = false;

        try
        {
            rVal = base.Undo();
            if (fNeedRestore)
            {
                // The restore runs while updates are still suspended; if the wrapped undo throws,
                // it is skipped but EndUpdate still runs.
                this.grid.RestoreExpansionSnapshot(hookCollection, true);
            }
        }
        finally
        {
            if (fNeedRestore)
            {
                this.grid.EndUpdate();
            }
        }
        return rVal;
    }

    public override bool Redo()
    {
        ExpansionSnapshot hookCollection = null;
        bool fNeedRestore = false;
        if (this.grid != null && !this.grid.IsDisposed)
        {
            fNeedRestore = true;
            hookCollection = this.grid.CaptureExpansionSnapshot();
            this.grid.BeginUpdate();
        }

        bool rVal = false;

        try
        {
            // Same capture, suspend, restore and resume order as Undo.
            rVal = base.Redo();
            if (fNeedRestore)
            {
                this.grid.RestoreExpansionSnapshot(hookCollection, true);
            }
        }
        finally
        {
            if (fNeedRestore)
            {
                this.grid.EndUpdate();
            }
        }

        return rVal;
    }
    #endregion Public Methods
}
