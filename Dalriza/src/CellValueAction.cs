using System.Windows.Forms;

/// <summary>
/// Undoable change of a single field value of a record shown in a grid.
/// </summary>
public class CellValueAction : UndoAction
{
	#region Attributes

	private RecordGrid recordCollection; // The grid that holds the record.
	private object rec; // The actual record that is effected with the change
	private string fieldName; // The string name of the field effected
	private object oldValue; // The value of the field prior to the edit
	private object newValue; // The new update value.
	#endregion // Attributes

	#region Constructors
	
	/// <summary>
	/// Create a CellValueAction
	/// </summary>
	/// <param name="recordCollection">the grid that holds the record</param>
	/// <param name="rec">the actual record</param>
	/// <param name="fieldName">the edited field</param>
	/// <param name="oldValue">the value of the field before the change</param>
	/// <param name="newValue">the field's new value</param>
	public CellValueAction(RecordGrid recordCollection, object rec, string fieldName, object oldValue, object newValue, int level) : 
		base(StringDecryptor.Decrypt("ᒬᓎᓕᓕᒉᒮᓍᓒᓝ"))
	{
		this.rec = rec;
		this.recordCollection = recordCollection;
		this.fieldName = fieldName;
		this.oldValue = oldValue;
		this.newValue = newValue;

		ActionLevel = level;
	}

	#endregion // Constructors

	#region Methods

	/// <summary>
	/// determine whether the action can be done...
	/// </summary>
	/// <returns>true if the action is valid, false otherwise</returns>
	public override bool CanUndo()
	{
		return (this.recordCollection!= null && ! this.recordCollection.IsDisposed && DataRecord.IsValidRecord(this.rec) && this.fieldName != null 
			&& this.recordCollection.GetDataRecord(this.rec) != null);
	}

	/// <summary>
	/// Restore the field to its previous state...
	/// </summary>
	/// <returns>always false</returns>
	public override bool Undo()
	{
		bool fireListChange = false;
		// Levels of 10 or more raise a list change on the grid, for example 10 does and 9 does
		// not.
		if (this.ActionLevel >= DataRecord.ChangeType.Update)
		{
			fireListChange = true;
		}

		// tell the grid that we want to change its value to the old one...
		this.recordCollection.SetPropertyValue(this.rec, this.fieldName, this.oldValue, fireListChange);
		
		return false;
	}

	public override bool CanRedo()
	{
		return (this.recordCollection!= null && ! this.recordCollection.IsDisposed && DataRecord.IsValidRecord(this.rec) && this.fieldName != null 
			&& this.recordCollection.GetDataRecord(this.rec) != null);
	}
	
	/// <summary>
	/// Sets the new value again, raising a list change by the same level rule as Undo.
	/// </summary>
	public override bool Redo()
	{
		bool fireListChange = false;
		if (this.ActionLevel >= DataRecord.ChangeType.Update)
		{
			fireListChange = true;
		}

		// tell the grid that we want to change back to the new value...
		this.recordCollection.SetPropertyValue(this.rec, this.fieldName, this.newValue, fireListChange);
		return false;
	}

	#endregion // Methods
}
