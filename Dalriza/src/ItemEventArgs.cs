using System;

/// <summary>
/// Event arguments carrying the view an event refers to.
/// </summary>
public class ItemEventArgs : EventArgs
{
	/// <summary>
	/// The view associated with the event.
	/// </summary>
	private IView item;

	/// <summary>
	/// The view is stored as given; a null view is accepted and handed back unchanged by Value.
	/// </summary>
	public ItemEventArgs(IView item)
	{
		this.item = item;
	}

	public IView Value
	{
		get
		{
			return item;
		}
	}
}
