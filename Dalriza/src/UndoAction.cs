/*
 * Base undo action whose execute, undo and redo do nothing and whose checks report false until a
 * subclass overrides them. It also carries a name, an action level and a free tag.
 */
using System;

public abstract class UndoAction : IUndoableAction
{
	protected string actionName;
	protected long actionLevel;

	protected object tagValue;

	public UndoAction()
	{
	}

	public UndoAction(string name)
	{
		this.actionName = name;
	}
	

	// Methods
	public virtual void Execute()
	{
	}

	public virtual bool CanUndo()
	{
		return false;
	}

	public virtual bool Undo()
	{
		return false;
	}

	public virtual bool CanRedo()
	{
		return false;
	}

	public virtual bool Redo()
	{
		return false;
	}

	public virtual string GetName()
	{
		return this.actionName;
	}

	public virtual bool Matches(Type type)
	{
		// True when the given type is this action's runtime type or one of its base types or
		// interfaces; GetAction returns this in the same case and null otherwise.
		return type.IsAssignableFrom(this.GetType());
	}

	public virtual IUndoableAction GetAction(Type type)
	{
		if (type.IsAssignableFrom(this.GetType()))
		{
			return this;
		}
		else
		{
			return null;
		}
	}
	

	// Properties
	public virtual long ActionLevel
	{
		get
		{
			return this.actionLevel;
		}
		set
		{
			// The level only rises; setting 5 and then 3 leaves it at 5.
			if (this.actionLevel < value)
			{
				this.actionLevel = value;
			}
		}
	}

	// Properties
	public virtual object Tag
	{
		get
		{
			return this.tagValue;
		}
		set
		{
			this.tagValue = value;
		}
	}
}
