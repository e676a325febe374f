/*
 * Turns mouse, key and timer events into a hover-tip lifecycle for the host reached through
 * GetTimelineClient, which shows and hides the tip. Each mouse move resolves an item, either by
 * hit test or as one forced through SetCurrentControllerItem. ProcessDataTipItem then uses the
 * current state to decide which of four Windows Forms timers to start or stop. Each timer's Tick
 * handler stops its own timer and checks that the state is still the one that started it, then
 * shows the tip, hides it or resets everything. Each short helper restarts or stops exactly one
 * timer, so state changes and timer calls must stay paired.
 */
using System;
using System.Windows.Forms;
using Dalriza.Controller;
using Dalriza.Common;

/// <summary>
/// Hover-tip state machine. Ready leads to Hovering after the hover delay, then to
/// DisplayDataTip. Leaving a shown tip opens a ReshowAllowed window in which another item shows
/// after the short reshow delay.
/// </summary>
public class DataTipController : ControllerBase
{
	/// <summary>
	/// Current state. The tick handlers read it directly, and every write goes through State.
	/// </summary>
	protected DataTipManagerState dataTipState;

	/// <summary>
	/// Set by SetCurrentControllerItem so the next OnMouseMove uses itemForDataTip as given, even
	/// when it is null, instead of hit testing.
	/// </summary>
	private bool forceMatch;

	private IElementInteraction itemForDataTip;

	/// <summary>
	/// The item that the pending or shown tip belongs to. Each new hit is compared with it through
	/// MatchesDataTipItem to detect a move onto a different item.
	/// </summary>
	private IDataTipProvider dataTipItem;

	protected bool dataTipsEnabled = true;

	/// <summary>
	/// The four delays are in milliseconds and serve as Timer intervals: the hover before a tip
	/// shows, how long a shown tip stays, the short delay before reshowing on another item, and how
	/// long the reshow window stays open.
	/// </summary>
	private int m_nHoverTime = 1000;

	private int m_nDataTipShowTime = 5000;

	private int m_nInitialReshowTime = 100;

	private int m_nNormalReshowTime = 2000;

	private Timer potentialHoverTimer = new Timer();

	private Timer initialReshowTimer = new Timer();

	private Timer potentialReshowTimer = new Timer();

	private Timer normalReshowTimer = new Timer();

	public DataTipController(IDataTipHost client)
		: base((IControllerClient)client)
	{
		// potentialReshowTimer shows the next tip, potentialHoverTimer shows the first one,
		// normalReshowTimer closes the reshow window, and initialReshowTimer hides a tip that has
		// been shown long enough.
		potentialReshowTimer.Tick += HandleMouseLeave;
		potentialHoverTimer.Tick += HandleDoubleClick;
		normalReshowTimer.Tick += OnPopTimerTick;
		initialReshowTimer.Tick += HandleLostFocus;
	}

	public override void OnMouseMove(ref ControllerMouseEvent mouseActionData)
	{
		if (itemForDataTip == null && !forceMatch)
		{
			itemForDataTip = ControllerClient.HitTest(mouseActionData.Point);
		}
		// The as cast turns a hit that is not an IDataTipProvider into null, which every state
		// treats as leaving any item.
		ProcessDataTipItem(ref mouseActionData, itemForDataTip as IDataTipProvider);
		// Both fields are cleared after each move, so a forced item applies to a single move only.
		itemForDataTip = null;
		forceMatch = false;
	}

	public override bool OnKeyDown(KeyEventArgs e)
	{
		// Any key hides the tip. Only a shown tip also has its hide timer stopped and moves to
		// Popped, so the same item does not show again until the mouse moves off it.
		base.GetTimelineClient().HideDataTip();
		if (dataTipState == DataTipManagerState.DisplayDataTip)
		{
			GetDragKeyClient();
			State = DataTipManagerState.Popped;
			// Escape is consumed only when it closed a shown tip; in every other case false is
			// returned and the key is left for other handlers.
			if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				return true;
			}
		}
		return false;
	}

	public override void SetCurrentControllerItem(IElementInteraction item)
	{
		forceMatch = true;
		itemForDataTip = item;
	}

	public virtual void ResetDataTip()
	{
		// All four timers are stopped so that no late Tick acts on the cleared fields.
		base.GetTimelineClient().HideDataTip();
		GetDragKeyClient();
		GetHitTestClient();
		GetKeyboardClient();
		GetSelectionClient();
		State = DataTipManagerState.Ready;
		itemForDataTip = null;
		forceMatch = false;
		dataTipItem = null;
	}

	protected override bool OnLeftMouseButtonDown(ref ControllerMouseEvent mouseActionData)
	{
		base.GetTimelineClient().HideDataTip();
		return false;
	}

	public override void OnMouseLeave(ref ControllerMouseEvent mouseActionData)
	{
		base.OnMouseLeave(ref mouseActionData);
		ResetDataTip();
	}

	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
		// The timers are only stopped and disposed on the explicit dispose path.
		if (!disposing)
		{
			return;
		}
		if (initialReshowTimer != null)
		{
			if (initialReshowTimer.Enabled)
			{
				initialReshowTimer.Stop();
			}
			initialReshowTimer.Dispose();
		}
		initialReshowTimer = null;
		if (potentialHoverTimer != null)
		{
			if (potentialHoverTimer.Enabled)
			{
				potentialHoverTimer.Stop();
			}
			potentialHoverTimer.Dispose();
		}
		potentialHoverTimer = null;
		if (normalReshowTimer != null)
		{
			if (normalReshowTimer.Enabled)
			{
				normalReshowTimer.Stop();
			}
			normalReshowTimer.Dispose();
		}
		normalReshowTimer = null;
		if (potentialReshowTimer != null)
		{
			if (potentialReshowTimer.Enabled)
			{
				potentialReshowTimer.Stop();
			}
			potentialReshowTimer.Dispose();
		}
		potentialReshowTimer = null;
	}

	protected virtual void ProcessDataTipItem(ref ControllerMouseEvent mouseActionData, IDataTipProvider item)
	{
		// With tips disabled every item looks like no item, so an existing tip winds down through
		// the normal leave transitions.
		if (!dataTipsEnabled)
		{
			item = null;
		}
		switch (dataTipState)
		{
		case DataTipManagerState.Ready:
			// NeedsDataTip receives the point and the client, so an item can decline depending on
			// where the mouse is.
			if (item != null && item.NeedsDataTip(mouseActionData.Point, Client))
			{
				dataTipItem = item;
				// Starts the hover delay; its Tick runs HandleDoubleClick, which shows the tip
				// only if the state is still Hovering.
				IsLeftButtonDown();
				State = DataTipManagerState.Hovering;
			}
			else
			{
				dataTipItem = null;
			}
			break;
		case DataTipManagerState.Hovering:
			if (item == null || !item.NeedsDataTip(mouseActionData.Point, Client))
			{
				GetKeyboardClient();
				State = DataTipManagerState.Ready;
				dataTipItem = null;
			}
			else if (!dataTipItem.MatchesDataTipItem(item))
			{
				// Moving to another item restarts the hover delay, so the delay is counted from
				// the new item.
				IsLeftButtonDown();
				dataTipItem = item;
			}
			break;
		case DataTipManagerState.DisplayDataTip:
			if (item == null || !item.NeedsDataTip(mouseActionData.Point, Client))
			{
				// Leaving a shown tip hides it, stops the hide timer and opens the reshow window
				// through the pop timer.
				base.GetTimelineClient().HideDataTip();
				GetDragKeyClient();
				StartPopTimer();
				State = DataTipManagerState.ReshowAllowed;
				dataTipItem = null;
			}
			else if (!dataTipItem.MatchesDataTipItem(item))
			{
				// Moving straight onto another item hides the current tip and waits only the short
				// reshow delay instead of the full hover delay.
				base.GetTimelineClient().HideDataTip();
				GetDragKeyClient();
				GetMouseClient();
				State = DataTipManagerState.PotentialReshow;
				dataTipItem = item;
			}
			break;
		case DataTipManagerState.Popped:
			if (item == null || !item.NeedsDataTip(mouseActionData.Point, Client))
			{
				// A popped tip is already hidden, so only the timers and the state change.
				StartPopTimer();
				State = DataTipManagerState.ReshowAllowed;
				dataTipItem = null;
			}
			else if (!dataTipItem.MatchesDataTipItem(item))
			{
				GetMouseClient();
				State = DataTipManagerState.PotentialReshow;
				dataTipItem = item;
			}
			break;
		case DataTipManagerState.ReshowAllowed:
			if (item == null || !item.NeedsDataTip(mouseActionData.Point, Client))
			{
				dataTipItem = null;
				break;
			}
			// Inside the reshow window, a new item stops the window timer and waits only the
			// reshow delay.
			GetHitTestClient();
			GetMouseClient();
			State = DataTipManagerState.PotentialReshow;
			dataTipItem = item;
			break;
		case DataTipManagerState.PotentialReshow:
			if (item == null || !item.NeedsDataTip(mouseActionData.Point, Client))
			{
				// Leaving before the reshow delay fires cancels it and reopens the reshow window.
				GetSelectionClient();
				StartPopTimer();
				State = DataTipManagerState.ReshowAllowed;
				dataTipItem = null;
			}
			else if (!dataTipItem.MatchesDataTipItem(item))
			{
				GetMouseClient();
				dataTipItem = item;
			}
			break;
		}
	}

	protected void IsLeftButtonDown()
	{
		// Windows Forms timers keep ticking until stopped, so a restart is Stop, set Interval,
		// then Start. Any exception from Stop is ignored so that the restart still happens.
		try
		{
			potentialHoverTimer.Stop();
		}
		catch
		{
		}
		potentialHoverTimer.Interval = m_nHoverTime;
		potentialHoverTimer.Start();
	}

	protected void HasBeenDisposed()
	{
		try
		{
			initialReshowTimer.Stop();
		}
		catch
		{
		}
		// Interval rejects values below 1, so a HideDelay of zero or less skips the timer and
		// leaves the tip shown until another event hides it.
		if (m_nDataTipShowTime > 0)
		{
			initialReshowTimer.Interval = m_nDataTipShowTime;
			initialReshowTimer.Start();
		}
	}

	protected void GetMouseClient()
	{
		try
		{
			potentialReshowTimer.Stop();
		}
		catch
		{
		}
		potentialReshowTimer.Interval = m_nInitialReshowTime;
		potentialReshowTimer.Start();
	}

	protected void StartPopTimer()
	{
		try
		{
			normalReshowTimer.Stop();
		}
		catch
		{
		}
		normalReshowTimer.Interval = m_nNormalReshowTime;
		normalReshowTimer.Start();
	}

	protected void GetKeyboardClient()
	{
		try
		{
			potentialHoverTimer.Stop();
		}
		catch
		{
		}
	}

	protected void GetDragKeyClient()
	{
		try
		{
			initialReshowTimer.Stop();
		}
		catch
		{
		}
	}

	protected void GetSelectionClient()
	{
		try
		{
			potentialReshowTimer.Stop();
		}
		catch
		{
		}
	}

	protected void GetHitTestClient()
	{
		try
		{
			normalReshowTimer.Stop();
		}
		catch
		{
		}
	}

	protected void HandleDoubleClick(object sender, EventArgs e)
	{
		// Stopping first makes the hover timer fire only once, and the state check ignores a tick
		// that arrives after the state has moved on.
		GetKeyboardClient();
		if (dataTipState == DataTipManagerState.Hovering)
		{
			if (dataTipItem != null)
			{
				// When ShowDataTip returns false the host showed nothing, and the controller goes
				// back to Ready.
				if (base.GetTimelineClient().ShowDataTip(dataTipItem))
				{
					State = DataTipManagerState.DisplayDataTip;
					HasBeenDisposed();
				}
				else
				{
					ResetDataTip();
				}
			}
			else
			{
				ResetDataTip();
			}
		}
	}

	protected void HandleLostFocus(object sender, EventArgs e)
	{
		// When HideDelay expires the tip is hidden and the state becomes Popped, so the same item
		// does not show again until the mouse leaves it.
		GetDragKeyClient();
		if (dataTipState == DataTipManagerState.DisplayDataTip)
		{
			base.GetTimelineClient().HideDataTip();
			State = DataTipManagerState.Popped;
		}
	}

	protected void HandleMouseLeave(object sender, EventArgs e)
	{
		GetSelectionClient();
		if (dataTipState == DataTipManagerState.PotentialReshow)
		{
			if (dataTipItem != null)
			{
				if (base.GetTimelineClient().ShowDataTip(dataTipItem))
				{
					State = DataTipManagerState.DisplayDataTip;
					HasBeenDisposed();
				}
				else
				{
					ResetDataTip();
				}
			}
			else
			{
				ResetDataTip();
			}
		}
	}

	protected void OnPopTimerTick(object sender, EventArgs e)
	{
		GetHitTestClient();
		// The reshow window closed with no new item, so the next tip needs the full hover delay
		// again.
		if (dataTipState == DataTipManagerState.ReshowAllowed)
		{
			ResetDataTip();
		}
	}

	public bool DataTipsEnabled
	{
		get
		{
			return dataTipsEnabled;
		}
		set
		{
			dataTipsEnabled = value;
		}
	}

	/// <summary>
	/// Sets all four delays from one value. For example, 1000 gives ShowDelay 1000, HideDelay 5000,
	/// PopDelay 2000 and ReshowDelay 200, the last by integer division.
	/// </summary>
	public int SetDelays
	{
		set
		{
			ShowDelay = value;
			HideDelay = value * 5;
			PopDelay = value * 2;
			ReshowDelay = value / 5;
		}
	}

	public int ShowDelay
	{
		get
		{
			return m_nHoverTime;
		}
		set
		{
			m_nHoverTime = value;
		}
	}

	public int HideDelay
	{
		get
		{
			return m_nDataTipShowTime;
		}
		set
		{
			m_nDataTipShowTime = value;
		}
	}

	public int ReshowDelay
	{
		get
		{
			return m_nInitialReshowTime;
		}
		set
		{
			m_nInitialReshowTime = value;
		}
	}

	public int PopDelay
	{
		get
		{
			return m_nNormalReshowTime;
		}
		set
		{
			m_nNormalReshowTime = value;
		}
	}

	protected DataTipManagerState State
	{
		get
		{
			return dataTipState;
		}
		set
		{
			dataTipState = value;
		}
	}
}
