/*
 * Lets an item be dragged without a button press, either through EnterDropMode or through drag
 * events. It feeds synthetic left-button mouse events into the DragController flow and forwards
 * each step to the handler from GetDragKeyClient. Screen points from the drag events are converted
 * to client points first. One item can wait in pendingDropModeItem while a drop is in progress.
 * When the drag is reset or cancelled, ExitDropMode starts a new drop mode with that item.
 */
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Controller;

public class DropModeController : DragController
{
	private bool inDropMode;

	/// <summary>
	/// Holds at most one waiting item; a later EnterDropMode call during a drop replaces it.
	/// </summary>
	private IElementInteraction pendingDropModeItem;

	public DropModeController(IDragItemHandler client)
		: base((IControllerClient)client)
	{
	}

	public virtual void EnterDropMode(IElementInteraction itemToDrop, bool rightMouseButtonDrag)
	{
		// Already dropping, so the item is queued instead, and only the most recent one is kept.
		if (InDropMode)
		{
			PendingDropModeItem = itemToDrop;
			return;
		}
		inDropMode = true;
		CurrentItem2 = itemToDrop;
		// A synthetic move at the cursor lets the handler prepare as if a left-button drag had
		// begun. The state is then set to PerformingMouseDrag directly, with no button-down
		// handling.
		ControllerMouseEvent mad = new ControllerMouseEvent(MouseButtons.Left, MouseAction.Move, Cursor.Position);
		GetDragKeyClient().PrepareForDragItem(itemToDrop, ref mad, rightMouseButtonDrag);
		GetDragKeyClient().OnDragItemStart(base.ControllerClient.GetControl().PointToClient(Cursor.Position), rightMouseButtonDrag);
		DragState = DragControllerState.PerformingMouseDrag;
	}

	public virtual void CancelDropMode()
	{
		OnCancelMode();
	}

	public override void SetCurrentControllerItem(IElementInteraction item)
	{
	}

	public virtual void OnDragEnter(IElementInteraction itemToDrop, Point ptMouse)
	{
		// Drag event points arrive in screen coordinates and are converted to the control's client
		// coordinates.
		ptMouse = base.ControllerClient.GetControl().PointToClient(ptMouse);
		inDropMode = true;
		CurrentItem2 = itemToDrop;
		ControllerMouseEvent mad = new ControllerMouseEvent(MouseButtons.Left, MouseAction.Move, ptMouse);
		GetDragKeyClient().PrepareForDragItem(itemToDrop, ref mad, false);
		GetDragKeyClient().OnDragItemStart(ptMouse, false);
		DragState = DragControllerState.PerformingMouseDrag;
	}

	public virtual void OnDragOver(Point ptMouse)
	{
		ptMouse = base.ControllerClient.GetControl().PointToClient(ptMouse);
		ControllerMouseEvent mad = new ControllerMouseEvent(MouseButtons.Left, MouseAction.Move, ptMouse);
		// Routed through the base OnMouseMove so that the drag advances as an ordinary mouse move
		// would.
		OnMouseMove(ref mad);
	}

	public virtual void OnDragLeave()
	{
		// The pending item is discarded here so that CancelDrag, which ends in ExitDropMode, does
		// not start a new drop mode with it.
		if (IsLeftButtonDown)
		{
			pendingDropModeItem = null;
		}
		CancelDrag();
		CurrentItem2 = null;
	}

	public virtual void OnDragDrop(Point ptMouse)
	{
		ptMouse = base.ControllerClient.GetControl().PointToClient(ptMouse);
		ControllerMouseEvent mad = new ControllerMouseEvent(MouseButtons.Left, MouseAction.Up, ptMouse);
		// The drop completes as a left-button release through the base OnMouseUp.
		OnMouseUp(ref mad);
		inDropMode = false;
		CurrentItem2 = null;
	}

	protected override void ResetDragState()
	{
		// The state is captured before the base reset, and pending items are processed only if
		// that state was not Ready.
		DragControllerState dragState = DragState;
		base.ResetDragState();
		if (dragState != DragControllerState.Ready)
		{
			ProcessPendingItems();
		}
	}

	protected override bool OnLeftMouseButtonDown(ref ControllerMouseEvent mouseActionData)
	{
		if (mouseActionData.Handled)
		{
			return false;
		}
		// Real left presses are marked handled without calling the base, so they do not start a
		// drag here.
		mouseActionData.Handled = true;
		return false;
	}

	protected override void OnLeftMouseButtonUp(ref ControllerMouseEvent mouseActionData)
	{
		if (!mouseActionData.Handled)
		{
			base.OnLeftMouseButtonUp(ref mouseActionData);
			mouseActionData.Handled = true;
		}
	}

	protected override bool OnRightMouseButtonDown(ref ControllerMouseEvent mouseActionData)
	{
		return false;
	}

	protected override void OnRightMouseButtonUp(ref ControllerMouseEvent mouseActionData)
	{
	}

	protected override bool PrepareForDrag(ref ControllerMouseEvent mouseActionData, bool rightMouseButtonDrag)
	{
		if (Client is IDragItemHandler)
		{
			return GetDragKeyClient().PrepareForDragItem(CurrentItem2, ref mouseActionData, rightMouseButtonDrag);
		}
		return false;
	}

	protected override void NoDragPerformed()
	{
		GetDragKeyClient().NoDragPerformed();
	}

	protected override bool StartDrag(ref ControllerMouseEvent mouseActionData)
	{
		if (RightMouseButtonDrag)
		{
			return false;
		}
		// Whether Ctrl is held is passed to the handler on start, move and end.
		return GetDragKeyClient().OnDragItemStart(mouseActionData.Point, (Control.ModifierKeys & Keys.Control) != 0);
	}

	protected override void DragMove(ref ControllerMouseEvent mouseActionData)
	{
		GetDragKeyClient().OnDragItemMove(mouseActionData.Point, (Control.ModifierKeys & Keys.Control) != 0);
	}

	protected override void EndDrag(ref ControllerMouseEvent mouseActionData)
	{
		GetDragKeyClient().OnDragItemEnd(mouseActionData.Point, (Control.ModifierKeys & Keys.Control) != 0, false);
		mouseActionData.Handled = true;
	}

	protected override void CancelDrag()
	{
		base.CancelDrag();
		// The third argument is true here and false in EndDrag, which separates a cancel from a
		// normal end.
		GetDragKeyClient().OnDragItemEnd(Point.Empty, false, true);
		StopDragScroll();
		ExitDropMode();
	}

	protected virtual void ExitDropMode()
	{
		inDropMode = false;
		// Because inDropMode was cleared first, EnterDropMode starts the pending item instead of
		// queueing it again. The pending field is cleared before the call.
		if (IsLeftButtonDown)
		{
			IElementInteraction itemToDrop = PendingDropModeItem;
			PendingDropModeItem = null;
			EnterDropMode(itemToDrop, rightMouseButtonDrag: false);
		}
	}

	protected virtual void ProcessPendingItems()
	{
		ExitDropMode();
	}

	protected virtual IElementInteraction CurrentItem => CurrentItem2;

	protected virtual bool InDropMode
	{
		get
		{
			return inDropMode;
		}
		set
		{
			inDropMode = value;
		}
	}

	protected virtual IElementInteraction PendingDropModeItem
	{
		get
		{
			return pendingDropModeItem;
		}
		set
		{
			pendingDropModeItem = value;
		}
	}

	/// <summary>
	/// True whenever an item is waiting, whatever the mouse buttons are doing.
	/// </summary>
	protected bool IsLeftButtonDown => pendingDropModeItem != null;
}
