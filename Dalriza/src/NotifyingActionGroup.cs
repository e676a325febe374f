/*
 * Composite action that runs an optional callback after its children are undone or redone. It can
 * also add undo entries for data rows. Undo and Redo return false whatever the base result.
 */
using System;
using System.Data;

/// <summary>
/// Action group that calls a callback after each undo and redo.
/// </summary>
public class NotifyingActionGroup : CompositeAction
{
    #region Attributes

    private VoidCallback javaScriptToRun;

    #endregion // Attributes

    #region Constructors
    
    public NotifyingActionGroup(string name) : base(name)
    {
    }

    #endregion // Constructors

    #region Public Methods
    public void AddRowAction(System.Data.DataRow row)
    {
        // DataRowAddAction snapshots the row's values now, and its Undo writes those values back.
        this.AddAction(new DataRowAddAction(row));
    }

    public override bool Undo()
    {
        base.Undo();
        if (javaScriptToRun != null)
        {
            // The callback runs only after all base undo work has finished, so it sees the
            // restored state.
            javaScriptToRun();
        }

        return false;
    }

    public override bool Redo()
    {
        base.Redo();
        if (javaScriptToRun != null)
        {
            javaScriptToRun();
        }
        return false;
    }
    #endregion Public Methods

    #region Public Properties

    public VoidCallback Callback
    {
        get { return this.javaScriptToRun; }
        set { this.javaScriptToRun = value; }
    }
    #endregion Public Properties
}
