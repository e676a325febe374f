using Dalriza.Record;

/// <summary>
/// Sets the pointer cursor from the item under the mouse, reusing a hit item handed in by
/// SetCurrentControllerItem.
/// </summary>
public class CursorController : ControllerBase
{

	// when we have already found a hit
	// scan back through sub items
	// to see if a sub-item hit is
	// needed.
	bool hitTestPerformed = false;
	IElementInteraction hitItem = null;

	public CursorController(ICursorController controller) : base(controller as IControllerClient)
	{
	}

	public override void OnMouseMove(ref ControllerMouseEvent args)
	{
		// Hit-tests only when no earlier controller has already supplied an item for this move.
		if (hitItem == null && hitTestPerformed == false)
		{
			hitItem = ControllerClient.HitTest(args.Point);
		}

		if (hitItem == null || (hitItem is ICursorProvider) == false)
		{
			GetDataTipClient().RestoreDefaultCursor();
		}
		else
		{
			GetDataTipClient().SetCursor(((ICursorProvider)hitItem).GetCursor(args.Point,
				ControllerClient));
		}

		// Reset after every move, so a supplied item applies to a single mouse move only.
		hitItem = null;
		hitTestPerformed = false;
	}

	// necessary to do this so we can set the cursor
	// if we've already performed a hit test for
	// that location.
	public override void SetCurrentControllerItem(IElementInteraction item)
	{
		hitTestPerformed = true;
		hitItem = item;
	}
}
