using Dalriza.Record;

/// <summary>
/// Moves the selection to the next or previous tabbable item on Tab or Shift+Tab; Ctrl+Tab passes
/// through.
/// </summary>
public class TabKeyController : ControllerBase
{
	public TabKeyController(ITabSelection item, bool mouse_is_default) : base((IControllerClient)item)
	{
		mouseIsDefault = mouse_is_default;
	}

	public override bool OnKeyDown(System.Windows.Forms.KeyEventArgs ke)
	{
		// If the keystroke has been sunk in a previous event listener, don't go
		// any further.

		if (ke.Handled == true)
		{
			// A keystroke already handled by an earlier listener is ignored.
			return false;
		}

		bool consume_event = false;

		// Process tab key events
		if (ke.KeyCode == System.Windows.Forms.Keys.Tab && !ke.Control)
		{
			// Marks the key handled before moving, so later listeners skip it.
			ke.Handled = true;
			consume_event = true;

			// Get the current item (0 selected item or the focused item if no selected
			// item is found)
			System.Collections.ArrayList selected_items = this.GetZoomClient().GetSelectedItems();

			IElementInteraction current = null;

			// With nothing selected, current stays null and the zoom client decides where tabbing
			// starts.
			if (selected_items.Count > 0)
			{
				current = (IElementInteraction)selected_items[0];
			}

			// Get the next tabbable item
			if (ke.Shift)
			{
				current = base.GetZoomClient().GetPreviousTabItem(current);
			}
			else
			{
				current = base.GetZoomClient().GetNextTabItem(current);
			}

			if (current != null)
			{
				// Select the next/previous tabbable item
				base.GetZoomClient().SelectItem(current, false);

				// Possibly ensure that it is visible
				if (this.HasBeenDisposed())
				{
					base.GetZoomClient().ScrollTabItemIntoView(current);
				}

				// Look for automatic editing
				base.GetZoomClient().TabItemSelected(current, mouseIsDefault);
			}
			else
			{
				// Clear the selection if we failed to find a tabbable item
				Client.ClearSelection();
			}
		}

		return consume_event;
	}

	public bool IsLeftButtonDown()
	{
		return mouseIsDefault;
	}

	public void SetWrapSelection(bool bEnable)
	{
		mouseIsDefault = bEnable;
	}

	public bool HasBeenDisposed()
	{
		return scrollToItem;
	}

	public void SetScrollToItem(bool enable)
	{
		scrollToItem = enable;
	}

	bool mouseIsDefault;
	bool scrollToItem = true;
}
