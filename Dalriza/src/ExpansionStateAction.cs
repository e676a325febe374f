/// <summary>
/// Undoable change of the expansion state of a record.
/// </summary>
public class ExpansionStateAction : UndoAction
{
    #region Attributes

    private DataRecord grandDalrizaObject;
    
    private bool isExpanded;
    private bool newIsExpanded;

    #endregion // Attributes

    #region Constructors
    
    /// <summary>
    /// The expansion state is read at creation, so build the action before changing it.
    /// </summary>
    public ExpansionStateAction(DataRecord dalrizaObject) 
    {
        this.grandDalrizaObject = dalrizaObject;
        this.isExpanded = dalrizaObject.GetExpansionState();
    }

    #endregion // Constructors

    #region Methods

    /// <summary>
    /// determine whether the action can be done...
    /// </summary>
    /// <returns>true if the action is valid, false otherwise</returns>
    public override bool CanUndo()
    {
        return (this.grandDalrizaObject != null);
    }

    /// <summary>
    /// Restore the expansion state to its previous value...
    /// </summary>
    /// <returns>always false</returns>
    public override bool Undo()
    {
        if (this.CanUndo() && this.grandDalrizaObject.IsValid)
        {
            this.grandDalrizaObject.BeginEdit();
            // The state is taken just before undoing so Redo can put it back.
            this.newIsExpanded = this.grandDalrizaObject.GetExpansionState();
            this.grandDalrizaObject.SetExpansionState(this.isExpanded);
            this.grandDalrizaObject.EndEdit();
        }
        return false;
    }

    public override bool CanRedo()
    {
        return (this.grandDalrizaObject != null);
    }
    
    public override bool Redo()
    {
        if (this.CanRedo() && this.grandDalrizaObject.IsValid)
        {
            this.grandDalrizaObject.BeginEdit();
            this.grandDalrizaObject.SetExpansionState(this.newIsExpanded);
            this.grandDalrizaObject.EndEdit();
        }
        return false;
    }
    #endregion // Methods
}
