/*
 * An undo action that sets one property of a target object back through reflection. It holds the
 * value to restore on undo and, once undo has run, the value that undo replaced, which redo puts
 * back.
 */
using System.Reflection;

public class PropertyUndoAction : UndoAction
{
	private object target;

	private PropertyInfo property;

	private object undoValue;

	private object redoValue;



	public PropertyUndoAction(string name, object target, PropertyInfo property) : base(name)
	{
		this.target = target;
		this.property = property;
		// This constructor reads the property's current value, so it must be built before the
		// property is changed.
		this.undoValue = this.property.GetValue(target, null);
	}

	public PropertyUndoAction(string name, object target, PropertyInfo property, object value) : base(name)
	{
		this.target = target;
		this.property = property;
		this.undoValue = value;
	}


	// Methods
	public override bool CanUndo()
	{
		return this.target != null && this.property != null && this.property.CanWrite;
	}

	public override bool Undo()
	{
		if (this.CanUndo())
		{
			// The current value is captured before it is overwritten, so Redo reinstates whatever
			// was in place when Undo ran.
			this.redoValue = this.property.GetValue(this.target, null);
			this.property.SetValue(this.target, this.undoValue, null);
		}
		return false;
	}

	public override bool CanRedo()
	{
		return this.target != null && this.property != null && this.property.CanWrite;
	}

	public override bool Redo()
	{
		if (this.CanRedo())
		{
			this.property.SetValue(this.target, this.redoValue, null);
		}
		return false;
	}


	// Properties
	public object GetUndoValue()
	{
		return this.undoValue;
	}

	public void SetUndoValue(object value)
	{
		this.undoValue = value;
	}

	public object GetRedoValue()
	{
		return this.redoValue;
	}

	public void SetRedoValue(object value)
	{
		this.redoValue = value;
	}
}
