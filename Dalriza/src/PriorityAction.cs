/// <summary>
/// Undoable change of the priority of a record.
/// </summary>
public class PriorityAction : UndoAction
{
    #region Attributes

    private DataRecord instanceRecord;
    private int originalPriority;
    private int newPriority;

    private bool handleInEdit = false;

    #endregion // Attributes

    #region Constructors

    public PriorityAction(string name, DataRecord rec) : 
        base(name)
    {
        // Holds the record's MainInstance, not the record passed in; it is null when no record was
        // given.
        instanceRecord = (rec != null) ? rec.MainInstance : null;

        // When the main instance is missing or invalid, the starting priority comes from rec
        // itself. When rec is null, originalPriority stays 0 and CanUndo is false.
        if (instanceRecord != null && instanceRecord.IsValid)
        {
            this.originalPriority = instanceRecord.GetPriority();
        }
        else if (rec != null)
        {
            this.originalPriority = rec.GetPriority();
        }
    }

    #endregion // Constructors

    #region methods
    public override bool CanUndo()
    {
        // With RequireValid off, a non-null instance is enough to report true, although Undo still
        // does nothing on an invalid record.
        return (this.instanceRecord != null && (!this.handleInEdit || this.instanceRecord.IsValid));
    }

    public override bool Undo()
    {
        if (this.instanceRecord != null && this.instanceRecord.IsValid)
        {
            this.instanceRecord.BeginEdit();
            // The current priority is captured at undo time, so Redo puts back the value the
            // record had just before it was undone. Redo without an earlier Undo uses 0.
            this.newPriority = this.instanceRecord.GetPriority();
            this.instanceRecord.SetPriority(this.originalPriority, false);
            this.instanceRecord.EndEdit();
        }
        return false;
    }

    public override bool CanRedo()
    {
        return (this.instanceRecord != null && (!this.handleInEdit || this.instanceRecord.IsValid));
    }

    public override bool Redo()
    {
        if (this.instanceRecord != null && this.instanceRecord.IsValid)
        {
            this.instanceRecord.BeginEdit();
            // The edit is applied only while the instance is valid; an invalid record leaves the
            // call with no effect.
            this.instanceRecord.SetPriority(this.newPriority, false);
            this.instanceRecord.EndEdit();
        }
        return false;
    }
    #endregion // Methods

    #region Properties
    /// <summary>
    /// Gets or sets a value indicating whether the record must be valid for the action to be undone or redone
    /// </summary>
    public bool RequireValid
    {
        get { return this.handleInEdit; }
        set { this.handleInEdit = value; }
    }
    #endregion Properties
}
