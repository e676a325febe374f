/*
 * Undo entry that snapshots a chosen set of record properties through reflection and writes them
 * back later. Values are read and written on the record's main instance when it is valid, and on
 * the record itself otherwise. The old values are taken at construction. The new values are taken
 * at undo time, just before the old ones are written, so Redo depends on an earlier Undo. Each
 * write is bracketed by BeginEdit and EndEdit on the record that was chosen.
 */
using System.Reflection;

/// <summary>
/// Undoable change of a set of property values of a record.
/// </summary>
public class PropertyValuesAction : UndoAction
{
	#region Attributes

	private DataRecord instanceRecord;
	private DataRecord cachedMainInstanceRecord;
    private PropertyInfo[] monitorProperties;
    private object[] oldValues;
    private object[] newValues;

	private bool handleInEdit = false;

	#endregion Attributes

	#region Constructors

    public PropertyValuesAction(string name, DataRecord rec, System.Reflection.PropertyInfo[] monitorProperties) : 
        base(name)
	{
		// rec is dereferenced here, so it must not be null; its main instance is cached for every
		// later read and write.
		this.cachedMainInstanceRecord = rec.MainInstance;
		this.instanceRecord = rec;
        this.monitorProperties = monitorProperties;
		// If neither record is valid at this point, oldValues is null, and Undo then writes
		// nothing.
		this.oldValues = this.SaveValues();
    }

	#endregion Constructors

	#region Methods

	public override bool CanUndo()
	{
		// With RequireValid off, one non-null reference is enough; with it on, at least one of the
		// two records must also be valid.
		return ((this.cachedMainInstanceRecord != null || this.instanceRecord != null)
			&& (!this.handleInEdit || ((this.cachedMainInstanceRecord != null && this.cachedMainInstanceRecord.IsValid) || (this.instanceRecord != null && this.instanceRecord.IsValid))));
	}
	public override bool Undo()
	{
		if (this.cachedMainInstanceRecord != null && this.cachedMainInstanceRecord.IsValid)
		{
			this.cachedMainInstanceRecord.BeginEdit();
			// The new values are captured before the old ones are written. If neither record was
			// valid during Undo, newValues stays null and Redo writes nothing.
			this.newValues = this.SaveValues();
			this.SetValues(this.oldValues);
			this.cachedMainInstanceRecord.EndEdit();
		}
		else if (this.instanceRecord != null  && this.instanceRecord.IsValid)
		{
			this.instanceRecord.BeginEdit();
			this.newValues = this.SaveValues();
			this.SetValues(this.oldValues);
			this.instanceRecord.EndEdit();
		}
		return false;
	}
	public override bool CanRedo()
	{
		return ((this.cachedMainInstanceRecord != null || this.instanceRecord != null)
			&& (!this.handleInEdit || ((this.cachedMainInstanceRecord != null && this.cachedMainInstanceRecord.IsValid) || (this.instanceRecord != null && this.instanceRecord.IsValid))));
	}
	public override bool Redo()
	{
		if (this.cachedMainInstanceRecord != null && this.cachedMainInstanceRecord.IsValid)
		{
			this.cachedMainInstanceRecord.BeginEdit();
			this.SetValues(this.newValues);
			this.cachedMainInstanceRecord.EndEdit();
		}
		else if (this.instanceRecord != null && this.instanceRecord.IsValid)
		{
			this.instanceRecord.BeginEdit();
			this.SetValues(this.newValues);
			this.instanceRecord.EndEdit();
		}
		return false;
	}

    /// <summary>
    /// Grabs the current values of the properties associated with this action.
    /// </summary>
    /// <returns></returns>
    protected virtual object[] SaveValues()
    {
        DataRecord toUse = null;

        // Example: main instance invalid and rec valid, so rec is read.
        if (this.cachedMainInstanceRecord != null && this.cachedMainInstanceRecord.IsValid)
        {
            toUse = this.cachedMainInstanceRecord;
        }
        else if (this.instanceRecord != null && this.instanceRecord.IsValid)
        {
            toUse = this.instanceRecord;
        }

        if (toUse != null)
        {
            object[] toRet = new object[monitorProperties.Length];
            int i = 0;
            foreach(System.Reflection.PropertyInfo info in this.monitorProperties)
            {
                // Values are stored in the same order as monitorProperties, and SetValues depends
                // on that index alignment.
                toRet[i++] = info.GetValue(toUse, null);
            }
            return toRet;
        }
        return null;
	}
    /// <summary>
    /// Assigns the specified values to the properties associated with this action.
    /// </summary>
    /// <param name="values">Values</param>
    protected virtual void SetValues(object[] values)
    {
        if (values == null)
        {
            return;
        }
        
        DataRecord toUse = null;

        if (this.cachedMainInstanceRecord != null && this.cachedMainInstanceRecord.IsValid)
        {
            toUse = this.cachedMainInstanceRecord;
        }
        else if (this.instanceRecord != null && this.instanceRecord.IsValid)
        {
            toUse = this.instanceRecord;
        }

        if (toUse != null)
        {
            int i = 0;
            foreach(System.Reflection.PropertyInfo info in this.monitorProperties)
            {
                // values must hold at least as many entries as monitorProperties.
                object value = values[i++];
                // Read-only properties are skipped, but the index still advances, which keeps
                // values aligned with their properties.
                if (info.CanWrite)
                {
                    info.SetValue(toUse, value, null);
                }
            }
        }
	}

	#endregion Methods

	#region Properties
	/// <summary>
	/// Gets/Sets a value indicating whether the record must be valid for the action to be undone or redone
	/// </summary>
	public bool RequireValid
	{
		get { return this.handleInEdit; }
		set { this.handleInEdit = value; }
	}
	#endregion Properties
}
