/*
 * Undo entry whose Undo commits the row, records a DataRowAddAction for it and then marks it
 * deleted. Redo runs that recorded action's Undo, which brings the row back. CanRedo stays false
 * until Undo has run at least once.
 */
using System;
using System.Data;

/// <summary>
/// Undoable deletion of a single data row.
/// </summary>
public class DataRowDeleteAction : IUndoableAction
{
    #region Attributes

    // DataRows which we may need to remove or re-add

    private System.Data.DataRow row;
    private DataRowAddAction undo_redo_action;

    #endregion // Attributes

    #region Constructors
    
    public DataRowDeleteAction(System.Data.DataRow row) 
    {
        this.row = row;
    }

    #endregion // Constructors

    #region Methods

    public void Execute()
    {
    }


    public bool CanUndo()
    {
        return (this.row != null);
    }

    public bool Undo()
    {
        // Committing before Delete leaves the row in Deleted state rather than detaching it. The
        // snapshot taken next also holds the committed values.
        this.row.AcceptChanges();
        this.undo_redo_action = new DataRowAddAction(this.row);

        this.row.Delete();
        return false;
    }

    public bool CanRedo()
    {
        return (this.undo_redo_action != null);
    }

    public bool Redo()
    {
        // The row is in Deleted state after Undo, so the add action's Undo restores it with
        // RejectChanges.
        this.undo_redo_action.Undo();
        return false;
    }

    public string GetName()
    {
        return string.Empty;
    }


    public virtual bool Matches(Type classType)
    {
        return (classType != null && classType.IsAssignableFrom(this.GetType()));
    }

    public virtual IUndoableAction GetAction(Type classType)
    {
        if (classType != null && classType.IsAssignableFrom(this.GetType()))
        {
            return this;
        }
        return null;
    }

    public long ActionLevel
    {
        get { return 0; }
        set {}
    }

    public object Tag
    {
        get { return null; }
        set {}
    }

    public bool IsUndoable
    {
        get { return true; }
        set {}
    }


    #endregion // Methods
}
