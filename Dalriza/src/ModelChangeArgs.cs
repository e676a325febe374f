/*
 * Carries one value change with its old and new values, plus the chain of PropertySpec objects
 * leading to it, seeded with the changed spec.
 */
using System;
using System.Collections;

public class ModelChangeArgs : EventArgs
{
	private ArrayList changes = new ArrayList();
	private object oldValue;
	private object newValue;

	public ModelChangeArgs(PropertySpec psi, object oldValue, object newValue)
	{
		this.oldValue = oldValue;
		this.newValue = newValue;
		changes.Add(psi);
	}

	public void AddChange(PropertySpec psi)
	{
		// Front insertion keeps outermost first: Size changed under Font reads [Font, Size].
		changes.Insert(0, psi);
	}

	public object GetOldValue()
	{
		return oldValue;
	}

	public void SetOldValue(object value)
	{
		oldValue = value;
	}

	public object GetNewValue()
	{
		return newValue;
	}

	public void SetNewValue(object value)
	{
		newValue = value;
	}

	public ArrayList GetChanges()
	{
		return changes;
	}
}
