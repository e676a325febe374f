using System.Drawing;
using System.Windows.Forms;
using Dalriza.Controller;

namespace Dalriza.Controller
{
	/// <summary>
	/// What the mouse did.
	/// </summary>
	public enum MouseAction
	{
		Down,
		Move,
		Up,
		Leave
	}

	/// <summary>
	/// What asks an item editor to start editing (IItemEditor.ShouldEditItem).
	/// </summary>
	public enum EnterEditModeReason
	{
		Click,
		DoubleClick,
		KeyPress
	}
}

/// <summary>
/// A mouse event as the controllers see it: button, action and point in the control's client
/// coordinates. A controller sets Handled to keep the event from the controllers after it.
/// </summary>
public struct ControllerMouseEvent
{
	private MouseButtons mButton;
	private MouseAction mAction;
	private Point mPoint;
	private bool mHandled;
	private bool mIsDoubleClick;
	private bool mDragPerformed;
	private bool mLastCheckDoneDrag;
	private bool mLastCheckLeftDrag;

	public ControllerMouseEvent(MouseButtons button, MouseAction action, Point point)
	{
		mButton = button;
		mAction = action;
		mPoint = point;
		mHandled = false;
		mIsDoubleClick = false;
		mDragPerformed = false;
		mLastCheckDoneDrag = false;
		mLastCheckLeftDrag = false;
	}

	public ControllerMouseEvent(MouseAction action) : this(MouseButtons.None, action, Point.Empty)
	{
	}

	public MouseButtons Button
	{
		get { return mButton; }
	}

	public MouseAction Action
	{
		get { return mAction; }
	}

	public Point Point
	{
		get { return mPoint; }
		set { mPoint = value; }
	}

	public bool Handled
	{
		get { return mHandled; }
		set { mHandled = value; }
	}

	public bool IsDoubleClick
	{
		get { return mIsDoubleClick; }
		set { mIsDoubleClick = value; }
	}

	/// <summary>
	/// Set once a drag has been carried out for this press.
	/// </summary>
	public bool DragPerformed
	{
		get { return mDragPerformed; }
		set { mDragPerformed = value; }
	}

	/// <summary>
	/// Set by the last drag check when the mouse moved far enough to start a drag.
	/// </summary>
	public bool LastCheckDoneDrag
	{
		get { return mLastCheckDoneDrag; }
		set { mLastCheckDoneDrag = value; }
	}

	/// <summary>
	/// Set by the last drag check when the mouse left the drag start area.
	/// </summary>
	public bool LastCheckLeftDrag
	{
		get { return mLastCheckLeftDrag; }
		set { mLastCheckLeftDrag = value; }
	}
}
