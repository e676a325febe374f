using System; 
using System.Windows.Forms;
using Dalriza.Common;

/// <summary>
/// Watches the mouse over a control and raises requests to show and hide data tips.
/// </summary>
/// <remarks>
/// <para>	
/// The constructor hooks the MouseEnter, MouseLeave, MouseDown and KeyDown events of
/// the given control.  When the ShowDataTipRequested is raised, you should put the needed
/// data tip logic in the event handler.
/// </para>
/// </remarks>
public class DropDownTrigger: IDisposable
{
	#region Private Variables
	private EventHandler m_evShowDataTipRequested;
	private EventHandler m_evHideDataTipRequested;
	private bool m_bIsDisposed;
	private Control m_ctlParent;
	/// <summary>
	/// Starts false, so Active must be set to true before hovering can show anything.
	/// </summary>
	private bool m_bIsEnabled;
	/// <summary>
	/// Holds the enum's default value until the first transition.
	/// </summary>
	private DataTipManagerState m_eState;
	/// <summary>
	/// These are Windows Forms timers, so every tick runs on the UI thread and no locking is
	/// needed. They repeat until stopped, so each tick handler stops its own timer first.
	/// </summary>
	private Timer m_tmrHover = new Timer();
	private Timer m_tmrPop = new Timer();
	private Timer m_tmrKeepHidden = new Timer();
	private Timer m_tmrPotentialHide = new Timer();
	private int m_iHoverPeriod = 1000;
	private int m_iPopPeriod = 5000;
	private int m_iPotentialHidePeriod = 100;
	private int m_iKeepHiddenPeriod = 2000;
	#endregion

	#region Constructors
	/// <summary>
	/// Initializes a new instance of the DropDownTrigger class.
	/// </summary>
	public DropDownTrigger(Control Parent)
	{
		// Parent must not be null; the handlers hooked below keep this object reachable for as
		// long as the control is, until Dispose unhooks them.
		this.m_ctlParent = Parent;
		this.m_tmrPop.Tick += new EventHandler(OnHideTimerTick);
		this.m_tmrHover.Tick += new EventHandler(OnShowTimerTick);
		this.m_tmrKeepHidden.Tick += new EventHandler(OnResetTimerTick);
		this.m_tmrPotentialHide.Tick += new EventHandler(OnReshowTimerTick);
		Parent.MouseEnter += new EventHandler(this.OnMouseEnter);
		Parent.MouseLeave += new EventHandler(this.OnMouseLeave);
		Parent.MouseDown += new MouseEventHandler(this.OnMouseDown);
		Parent.KeyDown += new KeyEventHandler(this.OnKeyDown);
	}
	#endregion

	#region Private Methods
	
	/// <summary>
	/// Restarts the timer that shows the data tip after the mouse has hovered.
	/// </summary>
	protected void StartShowTimer()
	{
		try 
		{
			this.m_tmrHover.Stop();
		} 
		catch 
		{
			// Ignore an error on Stop()
		}
		// Timer.Interval throws for values below 1, so ShowDelay must be at least 1 when hovering
		// starts.
		this.m_tmrHover.Interval = this.m_iHoverPeriod;
		this.m_tmrHover.Start();
	}

	/// <summary>
	/// Restarts the timer that hides a shown data tip, unless the hide delay is zero.
	/// </summary>
	protected void StartHideTimer()
	{
		try 
		{
			this.m_tmrPop.Stop();
		} 
		catch 
		{
			// Ignore an error on Stop()
		}
		// A zero or negative HideDelay leaves the tip up until a leave, click or Escape hides it.
		if (this.m_iPopPeriod > 0)
		{
			this.m_tmrPop.Interval = this.m_iPopPeriod;
			this.m_tmrPop.Start();
		}
	}

	/// <summary>
	/// Restarts the timer that shows the data tip again after the mouse re-enters.
	/// </summary>
	protected void StartReshowTimer()
	{
		try
		{
			this.m_tmrPotentialHide.Stop();
		}
		catch
		{
			// ignore
		}
		// ReshowDelay must be at least 1 here, or setting Interval throws.
		this.m_tmrPotentialHide.Interval = this.m_iPotentialHidePeriod;
		this.m_tmrPotentialHide.Start();
	}

	/// <summary>
	/// Restarts the timer that ends the quick reshow period after the mouse leaves.
	/// </summary>
	protected void StartResetTimer()
	{
		try 
		{
			this.m_tmrKeepHidden.Stop();
		} 
		catch 
		{
			// Ignore an error on Stop()
		}
		this.m_tmrKeepHidden.Interval = this.m_iKeepHiddenPeriod;
		this.m_tmrKeepHidden.Start();
	}

	protected void StopShowTimer()
	{
		try 
		{
			this.m_tmrHover.Stop();
		} 
		catch 
		{
			// Ignore an error on Stop()
		}
	}

	protected void StopHideTimer()
	{
		try 
		{
			this.m_tmrPop.Stop();
		} 
		catch 
		{
			// Ignore an error on Stop()
		}
	}

	protected void StopReshowTimer()
	{
		try 
		{
			this.m_tmrPotentialHide.Stop();
		} 
		catch 
		{
			// Ignore an error on Stop()
		}
	}

	protected void StopResetTimer()
	{
		try 
		{
			this.m_tmrKeepHidden.Stop();
		} 
		catch 
		{
			// Ignore an error on Stop()
		}
	}

	protected void OnShowTimerTick(object sender, EventArgs e)
	{
		this.StopShowTimer();
		// A tick can still arrive after the state has moved on, so it only acts if the state still
		// matches.
		if (this.State == DataTipManagerState.Hovering)
		{
			// The show handler runs before State changes, while State still reads Hovering.
			this.ShowDataTip();
			this.State = DataTipManagerState.DisplayDataTip;
			this.StartHideTimer();
		}
	}

	protected void OnHideTimerTick(object sender, EventArgs e)
	{
		this.StopHideTimer();
		if (this.State == DataTipManagerState.DisplayDataTip)
		{
			this.HideDataTip();
			this.State = DataTipManagerState.Popped;
		}
	}

	protected void OnReshowTimerTick(object sender, EventArgs e)
	{
		this.StopReshowTimer();
		if (this.State == DataTipManagerState.PotentialReshow)
		{
			this.ShowDataTip();
			this.State = DataTipManagerState.DisplayDataTip;
			this.StartHideTimer();
		}
	}

	protected void OnResetTimerTick(object sender, EventArgs e)
	{
		this.StopResetTimer();
		if (this.State == DataTipManagerState.ReshowAllowed)
		{
			this.State = DataTipManagerState.Ready;
		}
	}

	protected virtual void ShowDataTip()
	{
		this.OnShowDataTipRequested(System.EventArgs.Empty);
	}

	protected virtual void HideDataTip()
	{
		this.OnHideDataTipRequested(System.EventArgs.Empty);
	}

	/// <summary>
	/// Releases the resources used by the DropDownTrigger.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (this.IsDisposed) 
		{
			return;
		}

		// Timers are managed objects and are released only on an explicit Dispose. The finalizer
		// path only sets the flag.
		if(disposing) 
		{
			if (this.m_ctlParent != null)
			{
				this.m_ctlParent.MouseEnter -= new EventHandler(this.OnMouseEnter);
				this.m_ctlParent.MouseLeave -= new EventHandler(this.OnMouseLeave);
				this.m_ctlParent.MouseDown -= new MouseEventHandler(this.OnMouseDown);
				this.m_ctlParent.KeyDown -= new KeyEventHandler(this.OnKeyDown);
			}

			if (this.m_tmrPop != null)
			{
				this.m_tmrPop.Dispose();
			}
			this.m_tmrPop = null;

			if (this.m_tmrHover != null)
			{
				this.m_tmrHover.Dispose();
			}
			this.m_tmrHover = null;

			if (this.m_tmrKeepHidden != null)
			{
				this.m_tmrKeepHidden.Dispose();
			}
			this.m_tmrKeepHidden = null;

			if (this.m_tmrPotentialHide != null)
			{
				this.m_tmrPotentialHide.Dispose();
			}
			this.m_tmrPotentialHide = null;
		}

		m_bIsDisposed = true;
	}

	/// <summary>
	/// Releases the resources used by the DropDownTrigger.
	/// </summary>
	~DropDownTrigger() 
	{
		Dispose(false);
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Allows C# users to use the using() syntax.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Sets all delays from a single value in milliseconds.
	/// </summary>
	public void SetAllDelays(int value)
	{
		// With a value of 1000, this gives show 1000, hide 5000, reset 2000 and reshow 200, while
		// the field defaults set reshow to 100. Values below 5 give a ReshowDelay of 0. Values
		// above int.MaxValue / 5 wrap HideDelay to a negative number, which keeps the hide timer
		// from starting.
		this.ShowDelay = value;
		this.HideDelay = value * 5;
		this.ResetDelay = value * 2;
		this.ReshowDelay = value / 5;
	}

	#endregion

	#region Eventing
	/// <summary>
	/// A ShowDataTipRequested event occurs whenever the mouse hovers over the specific
	/// control.
	/// </summary>
	public event System.EventHandler ShowDataTipRequested
	{
		add 
		{
			this.m_evShowDataTipRequested += value;
		}
		remove 
		{
			this.m_evShowDataTipRequested -= value;
		}
	}

	/// <summary>
	/// Raises the ShowDataTipRequested event.
	/// </summary>
	/// <param name="e">The event arguments</param>
	protected virtual void OnShowDataTipRequested(System.EventArgs e)
	{
		if (this.m_evShowDataTipRequested != null)
		{
			this.m_evShowDataTipRequested(this, e);
		}
	}

	/// <summary>
	/// A HideDataTipRequested event occurs whenever a shown data tip should be hidden.
	/// </summary>
	public event System.EventHandler HideDataTipRequested
	{
		add 
		{
			this.m_evHideDataTipRequested += value;
		}
		remove 
		{
			this.m_evHideDataTipRequested -= value;
		}
	}

	/// <summary>
	/// Raises the HideDataTipRequested events.
	/// </summary>
	/// <param name="e">The event arguments</param>
	protected virtual void OnHideDataTipRequested(System.EventArgs e)
	{
		if (this.m_evHideDataTipRequested != null)
		{
			this.m_evHideDataTipRequested(this, e);
		}
	}
	#endregion

	#region Public Properties

	/// <summary>
	/// Returns whether or not the DropDownTrigger has been disposed.
	/// </summary>
	public bool IsDisposed
	{
		get
		{
			return m_bIsDisposed;
		}
	}

	/// <summary>
	/// Gets or sets whether hovering may show a data tip.
	/// </summary>
	public bool Active
	{
		get
		{
			return m_bIsEnabled;
		}
		set
		{
			if (this.m_bIsEnabled != value)
			{
				// Leaving Hovering or PotentialReshow, only the pending timer is started or
				// stopped and the state stays. A shown or popped tip moves to PotentialReshow
				// without starting a timer.
				switch (this.State)
				{
					case DataTipManagerState.Hovering:
						if (value)
						{
							this.StartShowTimer();
						}
						else
						{
							this.StopShowTimer();
						}
						break;

					case DataTipManagerState.DisplayDataTip:
						this.HideDataTip();
						this.StopHideTimer();
						this.State = DataTipManagerState.PotentialReshow;
						break;

					case DataTipManagerState.Popped:
						this.State = DataTipManagerState.PotentialReshow;
						break;

					case DataTipManagerState.ReshowAllowed:
						this.StopResetTimer();
						this.State = DataTipManagerState.Ready;
						break;

					case DataTipManagerState.PotentialReshow:
						if (value)
						{
							this.StartReshowTimer();
						}
						else 
						{
							this.StopReshowTimer();
						}
						break;
				}
			}
			// This is stored even when unchanged, so setting the same value again has no other
			// effect.
			m_bIsEnabled = value;
		}
	}

	/// <summary>
	/// Gets or sets the number of milliseconds the mouse must hover before the data tip is shown.
	/// </summary>
	public int ShowDelay
	{
		get
		{
			return this.m_iHoverPeriod;
		}
		set
		{
			this.m_iHoverPeriod = value;
		}
	}

	/// <summary>
	/// Gets or sets the number of milliseconds a shown data tip stays up.
	/// </summary>
	/// <remarks>
	/// <para>
	/// When the HideDelay is zero, the data tip stays up until the
	/// mouse moves off the control.
	/// </para>
	/// </remarks>
	public int HideDelay
	{
		get
		{
			return this.m_iPopPeriod;
		}
		set
		{
			this.m_iPopPeriod = value;
		}
	}

	/// <summary>
	/// Gets or sets the number of milliseconds before the data tip is shown again
	/// when the mouse re-enters the control.
	/// </summary>
	public int ReshowDelay
	{
		get
		{
			return this.m_iPotentialHidePeriod;
		}
		set
		{
			this.m_iPotentialHidePeriod = value;
		}
	}

	/// <summary>
	/// Gets or sets the number of milliseconds after the mouse leaves during which
	/// the data tip may be shown again quickly.
	/// </summary>
	public int ResetDelay
	{
		get
		{
			return this.m_iKeepHiddenPeriod;
		}
		set
		{
			this.m_iKeepHiddenPeriod = value;
		}
	}

	protected DataTipManagerState State
	{
		get
		{
			return this.m_eState;
		}
		set
		{
			this.m_eState = value;
		}
	}
	#endregion

	#region Events to Hook Up:

	/// <summary>
	/// Routed to the MouseEnter event.
	/// </summary>
	private void OnMouseEnter(object sender, System.EventArgs e)
	{
		switch(this.State)
		{
			case DataTipManagerState.Ready:
				this.State = DataTipManagerState.Hovering;
				if (this.Active)
				{
					this.StartShowTimer();
				}
				break;

			case DataTipManagerState.ReshowAllowed:
				// The mouse came back inside the reset window, so the tip returns after the short
				// ReshowDelay instead of the full ShowDelay.
				this.StopResetTimer();
				this.State = DataTipManagerState.PotentialReshow;
				if (this.Active)
				{
					this.StartReshowTimer();
				}
				break;
		}
	}
	
	/// <summary>
	/// Routed to the MouseLeave event.
	/// </summary>
	private void OnMouseLeave(object sender, System.EventArgs e)
	{
		switch (this.State)
		{
			case DataTipManagerState.Hovering:
				this.StopShowTimer();
				this.State = DataTipManagerState.Ready;
				// No tip was shown, so no quick-reshow window opens.
				return;

			case DataTipManagerState.PotentialReshow:
				this.StopReshowTimer();
				break;

			case DataTipManagerState.DisplayDataTip:
				this.StopHideTimer();
				this.HideDataTip();
				break;

			case DataTipManagerState.Popped:
				break;

			// Ready and ReshowAllowed end in Ready, which closes any quick-reshow window.
			default:
				this.State = DataTipManagerState.Ready;
				return;
		}
		// PotentialReshow, DisplayDataTip and Popped reach here. They open a window of ResetDelay
		// in which re-entering brings the tip back quickly.
		this.StartResetTimer();
		this.State = DataTipManagerState.ReshowAllowed;
	}

	/// <summary>
	/// Routed to the MouseDown event.
	/// </summary>
	private void OnMouseDown(object sender, MouseEventArgs e)
	{
		DataTipManagerState state = this.State;
		if (state != DataTipManagerState.DisplayDataTip)
			return;
		this.HideDataTip();
		this.StopHideTimer();
		// Popped keeps the tip hidden while the mouse stays on the control. Only leaving and
		// re-entering can show it again.
		this.State = DataTipManagerState.Popped;
	}

	/// <summary>
	/// Routed to the KeyDown event.
	/// </summary>
	private void OnKeyDown(object sender, KeyEventArgs e)
	{
		DataTipManagerState state = this.State;
		if (state != DataTipManagerState.DisplayDataTip)
			return;
		// Other keys leave the tip showing and are passed on unhandled.
		if (e.KeyCode == System.Windows.Forms.Keys.Escape)
		{
			this.HideDataTip();
			this.StopHideTimer();
			this.State = DataTipManagerState.Popped;
			// Marks Escape as consumed, so the control does not process it further.
			e.Handled = true;
		}
	}
	#endregion Events to Hook Up
}
