using System;
using System.Windows.Forms;

/// <summary>
/// The hooks InitializeFormControls puts on the form's controls once every page has made its own.
/// </summary>
public partial class BaseDocumentForm
{
    /// <summary>
    /// A change in any editor marks the form dirty, except in controls registered with
    /// RegisterNonModifyControl and while data is being loaded.
    /// </summary>
    protected virtual void HookEditors(Control parent) {
        foreach (Control control in parent.Controls) {
            if (control is Infragistics.Win.UltraWinEditors.TextEditorControlBase) {
                ((Infragistics.Win.UltraWinEditors.TextEditorControlBase) control).ValueChanged += new EventHandler(this.OnEditorChanged);
            } else if (control is TextBoxBase || control is ComboBox) {
                control.TextChanged += new EventHandler(this.OnEditorChanged);
            } else if (control is CheckBox) {
                ((CheckBox) control).CheckedChanged += new EventHandler(this.OnEditorChanged);
            } else if (control is RadioButton) {
                ((RadioButton) control).CheckedChanged += new EventHandler(this.OnEditorChanged);
            } else if (!(control is RecordGrid)) {
                this.HookEditors(control);
            }
        }
    }

    /// <summary>
    /// Every record grid is registered with the form, its delete request deletes its active record
    /// and rows dragged in it are dropped by OnRecordsDropped.
    /// </summary>
    protected virtual void HookRecordGrids(Control parent) {
        foreach (Control control in parent.Controls) {
            RecordGrid grid = control as RecordGrid;
            if (grid != null) {
                this.RegisterRecordGrid(grid);
                grid.RemoveDeleteRequestedHandler(new EventHandler(this.OnActiveRecordDeleteRequested));
                grid.AddDeleteRequestedHandler(new EventHandler(this.OnActiveRecordDeleteRequested));
                grid.RemoveRecordLoadHandler(new RecordGrid.RecordLoadEventHandler(this.OnRecordsDropped));
                grid.AddRecordLoadHandler(new RecordGrid.RecordLoadEventHandler(this.OnRecordsDropped));
            } else {
                this.HookRecordGrids(control);
            }
        }
    }

    /// <summary>
    /// Rows dropped with Ctrl held are copied (PasteRows); else in an outline each is moved beside
    /// the target row (under its parent) or under it, one undo step; in a flat grid MoveRows.
    /// </summary>
    private void OnRecordsDropped(object sender, RecordGrid.RecordLoadEventArgs e) {
        RecordGrid grid = (RecordGrid) sender;
        if ((Control.ModifierKeys & Keys.Control) != 0) {
            this.PasteRows(grid, e);
        } else if (!grid.SupportsHierarchy()) {
            this.MoveRows(grid, e);
        } else {
            DataRecord target = grid.GetRecord(e.Row);
            DataRecord parent = e.Placement == Dalriza.Record.RecordDropPlacement.Child ? target : target.ParentRecord;
            CompositeAction action = new CompositeAction();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in e.Rows) {
                this.PerformRecordDrop(grid, false, e.Placement, target, parent, grid.GetRecord(row), action, null);
            }
            this.AddAction(action);
            grid.RefreshDisplay(false);
        }
    }

    /// <summary>
    /// Text controls keep their own undo: while one has the focus, it is the form's undo control.
    /// </summary>
    protected virtual void HookUndoableControls(Control parent) {
        foreach (Control control in parent.Controls) {
            if (control is TextBoxBase) {
                control.Enter += new EventHandler(this.OnUndoControlActivated);
                control.Leave += new EventHandler(this.OnUndoControlDeactivated);
            } else if (!(control is RecordGrid)) {
                this.HookUndoableControls(control);
            }
        }
    }

    private void OnEditorChanged(object sender, EventArgs e) {
        if (!this.dataUpdating && !nonModifyControls.ContainsKey(sender)) {
            this.SetDirty(true);
        }
    }
}

/// <summary>
/// The undo of a text control that keeps its own: undoing and redoing go to the control.
/// </summary>
public class ControlUndoState : UndoAction
{
    private Control control;

    public ControlUndoState(Control control)
    {
        this.control = control;
    }

    public Control GetControl()
    {
        return control;
    }

    public override bool CanUndo()
    {
        TextBoxBase text = control as TextBoxBase;
        return text != null && text.CanUndo;
    }

    public override bool Undo()
    {
        if (CanUndo())
        {
            ((TextBoxBase)control).Undo();
        }
        return false;
    }

    public override bool CanRedo()
    {
        RichTextBox text = control as RichTextBox;
        return text != null && text.CanRedo;
    }

    public override bool Redo()
    {
        if (CanRedo())
        {
            ((RichTextBox)control).Redo();
        }
        return false;
    }
}
