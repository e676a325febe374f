/// <summary>
/// Undoable change of the position of a record.
/// </summary>
public class OrdinalAction : UndoAction
{
    #region Attributes

    /// <summary>
    /// Holds the record's MainInstance, not the record passed in; it is null when no record was
    /// given.
    /// </summary>
    private DataRecord instanceRecord;
    private int originalOrdinal;
    private int newOrdinal;

    private bool handleInEdit = false;

    #endregion // Attributes

    #region Constructors

    public OrdinalAction(string name, DataRecord rec) : 
        base(name)
    {
        instanceRecord = (rec != null) ? rec.MainInstance : null;

        // When the main instance is missing or invalid, the starting ordinal comes from rec
        // itself. When rec is null, originalOrdinal stays 0 and CanUndo is false.
        if (instanceRecord != null && instanceRecord.IsValid)
        {
            this.originalOrdinal = instanceRecord.GetOrdinal();
        }
        else if (rec != null)
        {
            this.originalOrdinal = rec.GetOrdinal();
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
            // The current ordinal is captured at undo time, so Redo restores the position the
            // record had just before it was undone. Redo without an earlier Undo uses 0.
            this.newOrdinal = this.instanceRecord.GetOrdinal();
            // The BeginEdit and EndEdit calls bracket the change so it is applied as one edit.
            this.instanceRecord.SetOrdinal(this.originalOrdinal, false);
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
            this.instanceRecord.SetOrdinal(this.newOrdinal, false);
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
