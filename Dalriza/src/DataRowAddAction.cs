/*
 * Undo entry for one data row. The constructor snapshots the row, its table and its values. Undo
 * brings the row back, either by rejecting a pending deletion or by re-adding a detached row with
 * the saved values. Redo commits the row and then marks it deleted. Execute does nothing, and the
 * level, tag and undoable flag are fixed, with their setters ignoring input.
 */
using System;
using System.Data;

/// <summary>
/// Undoable action on a single data row.
/// </summary>
public class DataRowAddAction : IUndoableAction
{
    #region Attributes

    // DataRows which we may need to remove or re-add
    private System.Data.DataRow row;
    private System.Data.DataTable originalTable;
    private object[] rowValues;

    #endregion // Attributes

    #region Constructors
    
    public DataRowAddAction(System.Data.DataRow row) 
    {
        this.row = row;
        this.originalTable = row.Table;
        this.rowValues = row.ItemArray;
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
        if (this.row.Table != null && this.row.RowState == System.Data.DataRowState.Deleted)
        {
            // A row in Deleted state is still in its table, and RejectChanges returns it to its
            // state before Delete.
            this.row.RejectChanges();
        }
        else if (this.row.Table != null && this.row.RowState == System.Data.DataRowState.Detached)
        {
            // A detached row still refers to the table it came from, so the saved values are
            // written back before Rows.Add puts it in that table again.
            this.row.BeginEdit();
            this.row.ItemArray = this.rowValues;
            this.row.EndEdit();
            this.row.Table.Rows.Add(this.row);
        }
        
        return false;
    }

    public bool CanRedo()
    {
        return (this.row != null);
    }

    public bool Redo()
    {
        // Accepting first means Delete marks the row Deleted instead of detaching an Added row, so
        // a later Undo can restore it through RejectChanges.
        this.row.AcceptChanges();
        this.row.Delete();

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
