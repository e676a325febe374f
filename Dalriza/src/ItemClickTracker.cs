/*
 * Turns left-button presses and releases into single and double clicks on items, using a
 * four-state machine and a WinForms timer set to the system double-click time. A press picks the
 * item (either set beforehand or found by hit test), checks that it and its region accept the
 * click, and moves to PotentialClick or PotentialDoubleClick. The release sends click or
 * double-click calls to the region and the client, then either starts the timer or resets. The
 * timer tick resets the state, so the second press must come before it fires. A message-forwarding
 * native window and a form base with default members follow.
 */
using System;
using System.Windows.Forms;

using Dalriza.Controller;

public class ItemClickTracker : ControllerBase	// ItemClickController
{
	// Object enumerating controller states.
	protected enum ItemClickControllerState
	{
		Ready,
		PotentialClick,
		Clicked,
		PotentialDoubleClick
	}

	/// <summary>
	/// Read through IsLeftButtonDown, which despite its name returns this state.
	/// </summary>
	protected ItemClickControllerState ClickState;
	/// <summary>
	/// When this is null at a press, the item is found by Client.HitTest instead.
	/// </summary>
	private IElementInteraction _CurrentControllerItem = null;
	private IClickableRegion _ClickRegion = null;
	private IElementInteraction _ClickedItem = null;
	private System.Drawing.Point _ClickPos;
	private Timer _DoubleClickTimer = new Timer();

	public ItemClickTracker(IControllerClient controller)
		: base(controller)
	{
		_DoubleClickTimer.Tick += new System.EventHandler(DoubleClickTimerTickEH);
	}

	public override void SetCurrentControllerItem(IElementInteraction controllerItem)
	{
		_CurrentControllerItem = controllerItem;
	}

	public virtual void Reset()
	{
		_ClickRegion = null;
		_CurrentControllerItem = null;
		_ClickedItem = null;
		StopDoubleClickTimer();
		SetState(ItemClickControllerState.Ready);
	}

	/// <summary>
	/// Feeds a press and release at one point through the normal handlers, so two calls within the
	/// double-click time give a double click. With shift held it acts only while a first click
	/// waits in the Clicked state.
	/// </summary>
	public virtual	void ReportClick(System.Drawing.Point position, bool holdShift)
	{
		if (!holdShift || (this.IsLeftButtonDown() == ItemClickControllerState.Clicked))
		{
			ControllerMouseEvent e;
				e = new ControllerMouseEvent(MouseButtons.Left, MouseAction.Down, position);
				OnLeftMouseButtonDown(ref e);

				e = new ControllerMouseEvent(MouseButtons.Left, MouseAction.Up, position);
				OnLeftMouseButtonUp(ref e);
		}
	}

	protected override bool OnLeftMouseButtonDown(ref ControllerMouseEvent e)
	{
		if (_CurrentControllerItem == null)
			_CurrentControllerItem = Client.HitTest(e.Point);

		bool holdCtrl = ((Control.ModifierKeys & Keys.Control) != 0);

		if (_CurrentControllerItem != null)
		{
			IClickableRegion region = _CurrentControllerItem as IClickableRegion;

			if (_CurrentControllerItem.IsClickable)
			{
				if (region == null || region.IsClickRegion(e.Point, holdCtrl, Client))
				{
					// A double click needs a double-clickable item, a pending first click that the
					// timer has not yet reset, and the same item as that first click.
					if (_CurrentControllerItem.IsDoubleClickable &&
						IsLeftButtonDown() == ItemClickControllerState.Clicked &&
						_CurrentControllerItem.Matches(_ClickedItem))
					{
						// Do DOUBLE click
						System.Drawing.Size doubleClickSize = SystemInformation.DoubleClickSize;

						System.Drawing.Point testPoint = e.Point;

						// Both offsets must be strictly smaller than the system size. With a 4x4
						// size and a first press at (10,10), a press at (13,12) qualifies, but one
						// at (14,10) falls back to a single click.
						if (Math.Abs(testPoint.X - _ClickPos.X) < doubleClickSize.Width &&
							Math.Abs(e.Point.Y - _ClickPos.Y) < doubleClickSize.Height)
						{
							SetState(ItemClickControllerState.PotentialDoubleClick);

							StopDoubleClickTimer();
						}
						else
						{
							StopDoubleClickTimer();
							SetState(ItemClickControllerState.PotentialClick);
						}
					}
					else
					{
						// Do single click.
						StopDoubleClickTimer();
						_ClickRegion = region;
						_ClickedItem = _CurrentControllerItem;

						SetState(ItemClickControllerState.PotentialClick);
					}

					// Updated in both branches, so the next comparison is made against the latest
					// press.
					_ClickPos = e.Point;
				}
				else
				{
					Reset();
				}
			}
			else
			{
				Reset();
			}
		}
		else
		{
			// No item, a non-clickable item or a press outside its region clears any pending
			// click.
			Reset();
		}

		return (false);
	}

	protected override void OnLeftMouseButtonUp(ref ControllerMouseEvent e)
	{
		bool holdCtrl = ((Control.ModifierKeys & Keys.Control) != 0);

		// A completed first click notifies the region and the client, then waits in Clicked for a
		// second press until the timer fires.
		if (IsLeftButtonDown() == ItemClickControllerState.PotentialClick)
		{
			if (_ClickedItem != null)
			{
				if (_ClickRegion != null)
				{
					_ClickRegion.ItemClicked(e.Point, holdCtrl, Client);
				}

				if (Client is IItemClickHandler)
				{
					// The handler returned by GetResizeClient is called only when Client
					// implements IItemClickHandler.
					this.GetResizeClient().ItemClicked(_ClickedItem, e.Point, holdCtrl);
				}
			}

			StartDoubleClickTimer();

			SetState(ItemClickControllerState.Clicked);
		}
		else if (IsLeftButtonDown() == ItemClickControllerState.PotentialDoubleClick)
		{
			if (_ClickedItem != null)
			{
				if (_ClickRegion != null)
				{
					_ClickRegion.ItemDoubleClicked(e.Point, holdCtrl, Client);
				}

				if (Client is IItemClickHandler)
				{
					this.GetResizeClient().ItemDoubleClicked(_ClickedItem, e.Point, holdCtrl);
				}
			}

			// After a double click the state returns to Ready, so a third press starts a new
			// single click.
			Reset();
		}
		else
			Reset();
	}

	protected virtual void StartDoubleClickTimer()
	{
		// Simulate the doubleclick time of the mouse.  Messaging 
		//  doubleClick messages gets in the way.
		try
		{
			// Stopping first makes the interval count from this release and not from an earlier
			// start.
			_DoubleClickTimer.Stop();
		}
		catch
		{
		}

		// Start the double click timer
		_DoubleClickTimer.Interval = SystemInformation.DoubleClickTime;
		_DoubleClickTimer.Start();
	}

	protected virtual void StopDoubleClickTimer()
	{
		try
		{
			_DoubleClickTimer.Stop();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Reset also stops the timer, so each start gives at most one tick.
	/// </summary>
	protected virtual void DoubleClickTimerTickEH(object sender, System.EventArgs e)
	{
		Reset();
	}

    /// <summary>
    /// The base class is disposed first, and then the timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        if (disposing)
        {
            if (_DoubleClickTimer != null)
            {
                _DoubleClickTimer.Dispose();
            }
            _DoubleClickTimer = null;
        }
    }

    protected ItemClickControllerState IsLeftButtonDown()
    {
        return ClickState;
    }
    protected void SetState(ItemClickControllerState v)
    {
        ClickState = v;
    }
}
sealed internal class MessageWindow : System.Windows.Forms.NativeWindow, IDisposable
{
    public delegate void MessageHandler(ref Message m, ref bool handled);
    private MessageWindow.MessageHandler _processMessages;


    private IntPtr _HWND_MESSAGE = new IntPtr(-3);

    /// <summary>
    /// True creates a top-level window with no parent, and false parents it to HWND_MESSAGE (-3),
    /// which makes it a message-only window.
    /// </summary>
    public MessageWindow(bool _positionAsTop)
    {
        System.Windows.Forms.CreateParams mcp = new System.Windows.Forms.CreateParams();
        if (_positionAsTop)
        {
            mcp.Parent = IntPtr.Zero;
        }
        else
        {
            mcp.Parent = _HWND_MESSAGE;
        }
        this.CreateHandle(mcp);
    }

    ~MessageWindow()
    {			// Finalizer gets called by garbage collector if you forget to call Dispose()
        this.Dispose(false);		// pass false to prevent base.Dispose from attempting to access other objects, which may be removed by garbage collection at same time.
    }

    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Runs from both Dispose and the finalizer. It destroys the handle only if one exists and
    /// drops the callback so no more messages reach it.
    /// </summary>
    private void Dispose(bool disposing)
    {
        // This is a typical pattern for disposing that handles both being called deterministically or in the finalizer.
        if (this.Handle != IntPtr.Zero)
        {
            DestroyHandle();
        }
        _processMessages = null;
    }
    public MessageWindow.MessageHandler GetCallback()
    {
        return _processMessages;
    }
    public void SetCallback(MessageWindow.MessageHandler value)
    {
        _processMessages = value;
    }
    /// <summary>
    /// The callback can set handled to true to skip default processing of the message.
    /// </summary>
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
        if (_processMessages != null)
        {
            bool handled = false;
            _processMessages(ref m, ref handled);
            if (handled)
                return;
        }
        base.WndProc(ref m);
    }
}
public class EmptyMarkerOne
{
}
public class EmptyMarkerTwo
{
}
/// <summary>
/// The defaults ignore their arguments: both ResolveValue overloads return 1, ApplyFlag does
/// nothing, and the text properties are empty.
/// </summary>
public class FormBase : System.Windows.Forms.Form {
    public virtual int ResolveValue(int value)
    {
        return 1;
    }
    public virtual int ResolveValue(int value, int first, int second)
    {
        return 1;
    }
    public virtual void ApplyFlag(bool result)
    {
        // nothing to do in base class
    }
    public virtual string Title
    {
        get {
            return string.Empty;
        }
    }
    public virtual string Description
    {
        get {
            return string.Empty;
        }
    }
    public virtual string Tooltip
    {
        get {
            return string.Empty;
        }
    }
}
