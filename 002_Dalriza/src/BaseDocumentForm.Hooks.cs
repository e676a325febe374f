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
    /// Every record grid is registered with the form, and its delete request deletes its active record.
    /// </summary>
    protected virtual void HookRecordGrids(Control parent) {
        foreach (Control control in parent.Controls) {
            RecordGrid grid = control as RecordGrid;
            if (grid != null) {
                this.RegisterRecordGrid(grid);
                grid.RemoveDeleteRequestedHandler(new EventHandler(this.OnActiveRecordDeleteRequested));
                grid.AddDeleteRequestedHandler(new EventHandler(this.OnActiveRecordDeleteRequested));
            } else {
                this.HookRecordGrids(control);
            }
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
