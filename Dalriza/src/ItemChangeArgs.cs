using System;

/// <summary>
/// Asks the handlers whether an item passes (a tree's display or check box filter). The answer
/// starts as true; every handler sees the same args, so the last one to set it decides.
/// </summary>
public class ItemChangeArgs : EventArgs
{
	private object item;
	private bool returnValue = true;

	public ItemChangeArgs(object item)
	{
		this.item = item;
	}

	public object GetItem()
	{
		return item;
	}

	public bool GetReturnValue()
	{
		return returnValue;
	}

	public void SetReturnValue(bool value)
	{
		returnValue = value;
	}
}
