using System.Data;

/// <summary>
/// Undoable creation of a record: Execute adds the record's row to its table where it is not
/// there yet, Undo removes the row again and Redo brings it back.
/// </summary>
public class CreateItemCommand : UndoAction
{
    private DataRecord record;
    private DataRowDeleteAction rowAction;

    public CreateItemCommand(string name, DataRecord record) : base(name)
    {
        this.record = record;
    }

    public override void Execute()
    {
        DataRow row = record.DataRow;
        if (row.RowState == DataRowState.Detached)
        {
            row.Table.Rows.Add(row);
        }
        rowAction = new DataRowDeleteAction(row);
    }

    public override bool CanUndo()
    {
        return rowAction != null && rowAction.CanUndo();
    }

    public override bool Undo()
    {
        if (CanUndo())
        {
            rowAction.Undo();
        }
        return false;
    }

    public override bool CanRedo()
    {
        return rowAction != null && rowAction.CanRedo();
    }

    public override bool Redo()
    {
        if (CanRedo())
        {
            rowAction.Redo();
        }
        return false;
    }
}
