using System;

/// <summary>
/// Summary description for RecordEditAction.
/// </summary>
public class RecordEditAction : UndoAction
{
    #region Attributes

    /// <summary>
    /// Hold a reference to the record this edit was performed on...
    /// </summary>
    private DataRecord record;
    
    private VoidCallback javaScriptToRun;

    /// <summary>
    /// Action created on undo that restores the edit on redo.
    /// </summary>
    private IUndoableAction undo_action;

    private IUndoableAction innerAction;

    #endregion Attributes

    #region Constructors
    public RecordEditAction(string name, DataRecord record, VoidCallback javaScriptToRun, long actionLevel) : 
        this(name, record, javaScriptToRun, actionLevel, null)
    { }
    public RecordEditAction(string name, DataRecord record, VoidCallback javaScriptToRun, long actionLevel, 
        IUndoableAction innerAction)
    {
        this.actionName = name;
        this.ActionLevel = actionLevel;
        this.javaScriptToRun = javaScriptToRun;
        this.record = record;
        this.innerAction = innerAction;
    }
    public RecordEditAction(string name, DataRecord record) :
        base(name)
    {
        this.record = record;
    }
    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// Returns a value indicating whether this instance was based an the specified record..
    /// </summary>
    /// <param name="toCheck"></param>
    /// <returns></returns>
    public virtual bool Matches(DataRecord toCheck)
    {
        return (this.record != null && this.record.Matches(toCheck));
    }
    public override bool CanUndo()
    {
        return (this.record != null && 
            (this.innerAction == null || this.innerAction.CanUndo()));
    }

    /// <summary>
    /// Ends a pending edit on a new record before undoing, then records an inverse action for redo.
    /// </summary>
    public override bool Undo()
    {
        if (this.CanUndo() && this.record.IsValid)
        {
            if (this.record.IsNew)
            {
                // A new record's edit is ended first so the undo works on the stored data.
                this.record.EndEdit(true);
            }

            if (this.innerAction != null)
            {
                this.innerAction.Undo();
            }

            // Create an inverse undo for the future
            this.undo_action = this.record.CreateUndoAction(true);

            if (javaScriptToRun != null)
            {
                javaScriptToRun();
            }

        }
        return false;
    }

    public override bool CanRedo()
    {
        // Redo is possible only after an Undo has made the inverse action.
        return (this.undo_action != null && 
            (this.innerAction == null || this.innerAction.CanRedo()));
    }
    
    public override bool Redo()
    {
        if (this.CanRedo())
        {
            // Redo undoes the inverse action made during Undo, then redoes the inner action.
            this.undo_action.Undo();

            if (this.innerAction != null)
            {
                this.innerAction.Redo();
            }

            if (javaScriptToRun != null)
            {
                javaScriptToRun();
            }
        }
        return false;
    }
    #endregion Public Methods
}
