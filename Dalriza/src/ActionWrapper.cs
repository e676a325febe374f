/*
 * Forwards every execute, undo and redo call to one wrapped action, and copies that action's name,
 * level and tag when it is constructed. Type lookups check the wrapper first and then the wrapped
 * action. With no wrapped action, Execute does nothing, CanUndo and CanRedo report true, and Undo
 * and Redo return false.
 */
using System;

/// <summary>
/// Undo action that passes all calls on to another action.
/// </summary>
public class ActionWrapper : UndoAction
{
    #region Attributes

    private IUndoableAction action;
    #endregion Attributes

    #region Constructors
    public ActionWrapper(IUndoableAction action)
    {
        this.action = action;
        // The argument is dereferenced here, so a null action throws; only the parameterless
        // constructor leaves the wrapped action null.
        this.actionName = action.GetName();
        this.actionLevel = action.ActionLevel;
        this.tagValue = action.Tag;
    }
    public ActionWrapper()
    {
        this.action = null;
    }

    #endregion Constructors

    #region Public Methods
    public override bool Matches(Type classType)
    {
        return base.Matches (classType) || (this.action != null && this.action.Matches( classType));
    }
    public override IUndoableAction GetAction(Type classType)
    {
        IUndoableAction toRet = base.GetAction (classType);

        if (toRet == null && this.action != null)
        {
            toRet = this.action.GetAction( classType);
        }

        return toRet;
    }

    public override void Execute()
    {
        if (this.action != null)
        {
            this.action.Execute();
        }
    }

    public override bool CanUndo()
    {
        return (this.action == null || this.action.CanUndo());
    }

    public override bool Undo()
    {
        return (this.action != null && this.action.Undo());
    }

    public override bool CanRedo()
    {
        return (this.action == null || this.action.CanRedo());
    }

    public override bool Redo()
    {
        return (this.action != null && this.action.Redo());
    }
    #endregion Public Methods

    #region Public Properties

    protected virtual IUndoableAction Action
    {
        get { return this.action; }
        // Replacing the wrapped action does not refresh the name, level and tag copied in the
        // constructor.
        set { this.action = value; }
    }
    #endregion Public Properties
}
