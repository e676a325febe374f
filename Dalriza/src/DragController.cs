/*
 * Turns mouse presses, moves and releases into a drag lifecycle that subclasses fill in, and
 * scrolls the view on timers while a drag runs. A press goes through MouseButtonDownHandler, which
 * captures the mouse and moves the state from Ready to PotentialMouseDrag. OnMouseMove starts the
 * drag once the pointer leaves the system drag rectangle, and each later move calls
 * CheckForAutoScrolling and then DragMove. A release, lost capture, cancel mode or Escape runs
 * EndDrag, CancelDrag or NoDragPerformed to suit the state, then stops both scroll timers and
 * returns to Ready. The horizontal and vertical timers follow one pattern: CheckForAutoScrolling
 * records an interval and a direction, and each tick scrolls by a step count derived from the
 * interval.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class DragController : ControllerBase {
    // Object enumerating controller states.
    protected enum DragControllerState {
        Ready,
        MouseButtonDown,
        PotentialMouseDrag,
        PerformingMouseDrag
    }

    /// <summary>
    /// Set through SetCurrentControllerItem and may be null. It is passed to the auto-scroll client
    /// and tested for IDragOptions, which decides right-button drags and whether Escape may cancel.
    /// </summary>
    protected IElementInteraction CurrentItem2;

    // The state we are in.
    protected DragControllerState CurrentDragState = DragControllerState.Ready;
    
    // Used to facilitate scroll-on-mouse-automatic-timer-controlled-hover.
    protected System.Windows.Forms.Timer HorizontalScrollTimer;

    /// <summary>
    /// Direction of the last horizontal scroll request, reused on every timer tick.
    /// </summary>
    protected bool HorizontalScrollDirection;

    // Used to facilitate scroll-on-mouse-automatic-timer-controlled-hover.
    protected Timer VerticalScrollTimer;

    protected bool VerticalScrollDirection;

    /// <summary>
    /// When true, OnMouseMove consumes one move event, clears the flag and returns before any drag
    /// handling.
    /// </summary>
    protected bool SkipNextMouseMove;

    /// <summary>
    /// The latest interval requested through SetVerticalScrollTimer. The tick handler restarts the
    /// timer with it when it differs from the running interval.
    /// </summary>
    protected int VerticalScrollInterval;

    protected int HorizontalScrollInterval;

    /// <summary>
    /// Records which button started the current press. An accepted right-button press sets it, and
    /// every left-button press clears it.
    /// </summary>
    protected bool RightButtonDragActive = false;

    /// <summary>
    /// When false, a press never enters PotentialMouseDrag. InsertionController sets it from its
    /// constructor.
    /// </summary>
    protected bool DragEnabled = true;

    protected bool RightButtonDragAllowedFlag = true;

    /// <summary>
    /// Where the button went down. ShouldStartDrag measures movement from this point, and StartDrag
    /// receives it as the drag origin.
    /// </summary>
    protected Point MouseDownLocation = new Point(0, 0);

    // Used to facilitate noticing (programmatically) that the scroll timer behind the scenes is currently set to quickly scroll.
    protected bool AdaptiveHorizontalTimer = true;

    // Used to facilitate noticing (programmatically) that the scroll timer behind the scenes is currently set to quickly scroll.
    protected bool AdaptiveVerticalTimer = true;

    public DragController(IControllerClient controllerClient) : base(controllerClient) {
    }

    #region Drag Acceleration

    /// <summary>
    /// Maps a timer interval to a step count on a 0 to 99 scale, where shorter intervals give more
    /// steps. The interval is divided by 9.95, truncated and subtracted from 99. For example, 100
    /// ms gives 10.05, so 99 - 10 = 89 steps, and 995 ms or more clamps to 0.
    /// </summary>
    public static int IntervalToScrollStep(int interval) {
        const double viewRangeA = 995;
        double viewRangeB = viewRangeA / 100;
        int acceleration = 100 - (int)(interval / viewRangeB) - 1;

        return Math.Max(acceleration, 0);
    }

    public static int ScrollStepToInterval(int steps) {
        // Steps are flipped to 99 - steps with a floor of 0, and the result is (flipped + 1) *
        // 9.95 truncated. So 0 steps gives 995 ms, 89 steps gives 11 * 9.95 = 109 ms, and 99 or
        // more gives 9 ms. Round trips are only approximate: 100 ms maps to 89 steps, which map
        // back to 109 ms.
        steps = Math.Max(99 - steps, 0);
        double newScrollPercentage = 995;
        newScrollPercentage /= 100;
        return (int)((steps + 1) * newScrollPercentage);
    }

    public static int ComputeScrollPercentage(int index, int start, int end) {
        // Returns the integer percentage of index's distance from start relative to end, capped at
        // 100. For example, index 30, start 10 and end 40 give 2000 / 40 = 50. An end of 0 throws
        // DivideByZeroException.
        int distance = Math.Abs(index - start);
        return Math.Min(100 * distance / end, 100);
    }

    #endregion

    #region State methods

    // Resets our idea of the drag "state" from whatever it currently is
    // (hopefully unacted-upon) to our initial "ready" state.
    protected virtual void ResetDragState() {
        // Goes through the virtual DragState property, so an override of that property also sees
        // the reset.
        DragState = DragControllerState.Ready;
    }
    
    // Stops our autoscroll timer.
    protected virtual void StopDragScroll() {
        // Only stops the timers. They stay allocated for reuse until OnClientDisposed.
        KillHorizontalScrollTimer();
        KillVerticalScrollTimer();
    }
    
    #endregion 
    
    #region Virtual overrides 

    /// <summary>
    /// These are the subclass hooks, in call order. IsPotentialDrag and PrepareForDrag run on the
    /// press, and both must return true to arm a drag. StartDrag runs once movement passes the
    /// threshold and DragMove on each move after that. EndDrag, CancelDrag or NoDragPerformed then
    /// runs, depending on how the drag ends.
    /// </summary>
    protected virtual bool IsPotentialDrag(ref ControllerMouseEvent mouse) {
        return true;
    }

    protected virtual bool PrepareForDrag(ref ControllerMouseEvent mouse, bool controlKeyDown) {
        return true;
    }

    protected virtual void NoDragPerformed() {
    }

    protected virtual bool StartDrag(ref ControllerMouseEvent mouse) {
        return true;
    }

    protected virtual void DragMove(ref ControllerMouseEvent mouse) {
    }

    protected virtual void EndDrag(ref ControllerMouseEvent mouse) {
    }

    protected virtual void CancelDrag() {
    }
    
    #endregion 
    
    #region Scrolling
    
    // Perform regular check during dragging to see if drag control needs to scroll.
    protected virtual void CheckForAutoScrolling(ref ControllerMouseEvent mouse) {
        if (Client is IDragAutoScroll) {
            try {
                int steps;
                bool forward;
                // For each axis the client decides whether the point needs scrolling and how fast.
                // When SetHorizontalScrollTimer reports that it created, started or sped up the
                // timer, one scroll happens at once rather than waiting for the first tick.
                if (GetAutoScrollClient().DoesDragNeedScrollHorizontal(
                    CurrentItem2, mouse.Point, out steps, out forward)) {
                        if (SetHorizontalScrollTimer(ScrollStepToInterval(steps))) {
                            GetAutoScrollClient().DoDragScrollHorizontal(steps, forward);
                        }
                        // Stored after the immediate scroll so that later ticks keep moving the
                        // same way.
                        HorizontalScrollDirection = forward;
                }
                else {
                    KillHorizontalScrollTimer();
                }
                int newSteps;
                bool down;
                if (GetAutoScrollClient().DoesDragNeedScrollVertical(
                    CurrentItem2, mouse.Point, out newSteps, out down)) {
                        if (SetVerticalScrollTimer(ScrollStepToInterval(newSteps))) {
                            GetAutoScrollClient().DoDragScrollVertical(newSteps, down);
                        }
                        VerticalScrollDirection = down;
                }
                else {
                    KillVerticalScrollTimer();
                }
                // The client may move the point. Because mouse is passed by ref, the DragMove call
                // that follows in OnMouseMove receives the adjusted point.
                mouse.Point = GetAutoScrollClient().AdjustDragScrollPoint(CurrentItem2, mouse.Point);
            }
            catch (Exception) {
                // Any exception from the client stops both timers and is swallowed, while the drag
                // itself keeps running.
                KillHorizontalScrollTimer();
                KillVerticalScrollTimer();
            }
        }
    }
    #endregion 
  
    #region default MouseDown/MouseMove/MouseUp

    // Defines default strategy for MouseButtonDown.
    protected virtual bool MouseButtonDownHandler(ref ControllerMouseEvent mouse) {
        // Recorded on every press, whether or not a drag gets armed.
        MouseDownLocation = mouse.Point;
        bool forcedState = false;
        if (DragEnabled && IsPotentialDrag(ref mouse)) {
            bool controlKey = (Control.ModifierKeys & Keys.Control) != 0;
            bool preparedForDrag = PrepareForDrag(ref mouse, controlKey);
            if (preparedForDrag) {
                // Once armed, mouse capture keeps moves and the release coming to this control
                // even outside its bounds. The two flags tell later code that sees this event that
                // a drag took the press, and true is returned.
                DragState = DragControllerState.PotentialMouseDrag;
                Client.GetControl().Capture = true;
                forcedState = true;
                mouse.LastCheckDoneDrag = true;
                mouse.LastCheckLeftDrag = true;
            }
        }
        return forcedState;
    }

    // Defines default strategy for MouseButtonUp.
    protected virtual void MouseButtonUpHandler(ref ControllerMouseEvent mouse) {
        // The cleanup after the switch runs for every state, so a release always drops capture,
        // stops scrolling and returns to Ready.
        switch (DragState) {
            default:
            // Intentional fallthru
            case DragControllerState.Ready:
            // Intentional fallthru
            case DragControllerState.MouseButtonDown:
                break;
            case DragControllerState.PotentialMouseDrag:
                NoDragPerformed();
                break;
            case DragControllerState.PerformingMouseDrag:
                // For drag scrolling
                if (Client is IDragAutoScroll) {
                    // Applies the same point adjustment as during moves, so EndDrag works in the
                    // same coordinates that DragMove used.
                    mouse.Point = GetAutoScrollClient().AdjustDragScrollPoint(
                        CurrentItem2, mouse.Point);
                }
                EndDrag(ref mouse);
                break; //We're done dragging
        }

        Client.GetControl().Capture = false;
        StopDragScroll();
        ResetDragState();
    }
    
    protected virtual bool ShouldStartDrag(Point point) {
        Size dragSize = SystemInformation.DragSize;
        bool startDrag = false;
        // The threshold is strict and applies per axis. With a DragSize of 4 x 4 and a press at
        // (10, 10), a move to (14, 10) does not start a drag but (15, 10) does.
        if (Math.Abs(point.X - MouseDownLocation.X) > dragSize.Width 
            || Math.Abs(point.Y - MouseDownLocation.Y) > dragSize.Height) {
                startDrag = true;
        }
        return startDrag;
    }
    
    #endregion 
  
    #region Vertical scrolling
    protected virtual bool SetVerticalScrollTimer(int interval) {
        // Returns true when the timer was created, started or restarted faster. With
        // AdaptiveVerticalTimer on, a timer running at 200 ms that is asked for 100 ms restarts at
        // once. Asked for 300 ms instead, it keeps running and returns false, and the tick handler
        // switches to 300 ms after its next tick.
        bool changedState = false;
        if (VerticalScrollTimer == null) {
            changedState = true;
            VerticalScrollTimer = new Timer();
            VerticalScrollTimer.Tick += new EventHandler(VerticalScrollTimerTickHandler);
        }
        if (!VerticalScrollTimer.Enabled) {
            VerticalScrollTimer.Interval = interval;
            VerticalScrollTimer.Start();
            changedState = true;
        }
        if (AdaptiveVerticalTimer && VerticalScrollTimer.Interval > interval) {
            try {
                // Exceptions from Stop are ignored so the timer can still be reconfigured and
                // restarted.
                VerticalScrollTimer.Stop();
            } catch {
            }
            VerticalScrollTimer.Interval = interval;
            VerticalScrollTimer.Start();
            changedState = true;
        }
        VerticalScrollInterval = interval;
        return changedState;
    }

    protected virtual void KillVerticalScrollTimer() {
        if (VerticalScrollTimer != null) {
            try {
                VerticalScrollTimer.Stop();
            } catch {
            }
        }
    }

    protected virtual void VerticalScrollTimerTickHandler(object sender, EventArgs e) {
        // The timer stops itself when the client no longer supports auto-scroll, the timer is
        // gone, or the drag is over, so a tick that arrives after the drag scrolls nothing.
        if (Client is IDragAutoScroll) {
            try {
                IDragAutoScroll autoScrollHandler = GetAutoScrollClient();
                if (autoScrollHandler == null || VerticalScrollTimer == null || 
                    DragState != DragControllerState.PerformingMouseDrag) {
                        KillVerticalScrollTimer();
                        return;
                }
                // The speed comes from the timer's current interval through IntervalToScrollStep,
                // and the direction comes from the last request.
                autoScrollHandler.DoDragScrollVertical(IntervalToScrollStep(VerticalScrollTimer.Interval),
                    VerticalScrollDirection);
                if (VerticalScrollInterval != VerticalScrollTimer.Interval) {
                    try {
                        VerticalScrollTimer.Stop();
                    } catch {
                    }
                    VerticalScrollTimer.Interval = VerticalScrollInterval;
                    VerticalScrollTimer.Start();
                }
            }
            catch (Exception) {
                KillVerticalScrollTimer();
            }
        }
        else {
            KillVerticalScrollTimer();
        }
    }
  
    #endregion
  
    #region Horizontal scrolling
    // Sets the state of the timer, if not already
    // set, for dragging horizontal scrolling.
    protected virtual bool SetHorizontalScrollTimer(int interval) {
        // Mirrors SetVerticalScrollTimer for the horizontal axis. It follows the same return rule,
        // and AdaptiveHorizontalTimer controls the speed-up.
        bool changedState = false;
        if (HorizontalScrollTimer == null) {
            changedState = true;
            HorizontalScrollTimer = new Timer();
            HorizontalScrollTimer.Tick += new EventHandler(HorizontalScrollTimerTickHandler);
        }
        if (!HorizontalScrollTimer.Enabled) {
            HorizontalScrollTimer.Interval = interval;
            HorizontalScrollTimer.Start();
            changedState = true;
        }
        if (AdaptiveHorizontalTimer && HorizontalScrollTimer.Interval > interval) {
            try {
                HorizontalScrollTimer.Stop();
            } catch {
            }
            HorizontalScrollTimer.Interval = interval;
            HorizontalScrollTimer.Start();
            changedState = true;
        }
        HorizontalScrollInterval = interval;
        return changedState;
    }

    protected virtual void KillHorizontalScrollTimer() {
        if (HorizontalScrollTimer != null) {
            try {
                HorizontalScrollTimer.Stop();
            } catch {
            }
        }
    }

    protected virtual void HorizontalScrollTimerTickHandler(object sender, EventArgs e) {
        // Applies the same stopping rules and interval hand-over as the vertical tick handler.
        if (Client is IDragAutoScroll) {
            try {
                IDragAutoScroll autoScrollHandler = GetAutoScrollClient();
                if (autoScrollHandler == null || HorizontalScrollTimer == null || 
                    DragState != DragControllerState.PerformingMouseDrag) {
                        KillHorizontalScrollTimer();
                        return;
                }
                autoScrollHandler.DoDragScrollHorizontal(IntervalToScrollStep(HorizontalScrollTimer.Interval), 
                    HorizontalScrollDirection);
                if (HorizontalScrollInterval != HorizontalScrollTimer.Interval) {
                    try {
                        HorizontalScrollTimer.Stop();
                    } catch {
                    }
                    HorizontalScrollTimer.Interval = HorizontalScrollInterval;
                    HorizontalScrollTimer.Start();
                }
            }
            catch (Exception) {
                KillHorizontalScrollTimer();
            }
        }
        else {
            KillHorizontalScrollTimer();
        }
    }
    #endregion 
    
    #region Public methods

    public override bool OnKeyDown(KeyEventArgs e) {
        // During an active drag, keys go to the client first: to IDragItemHandler if it has one,
        // otherwise to IItemToolHandler. If the client marks the key handled, false is returned
        // and Escape is not processed here.
        if (CurrentDragState == DragControllerState.PerformingMouseDrag) {
            //need to pass arrow keys to drag controller
            if (Client is IDragItemHandler) {
                GetDragKeyClient().DragKeyDown(e);
            }
            else if (Client is IItemToolHandler) {
                GetItemToolClient().ItemToolDragKeyDown(e);
            }
        }
        if (e.Handled) {
            return false;
        }
        bool handled = false;
        if (e.KeyCode == Keys.Escape) {
            switch (CurrentDragState) {
                case DragControllerState.PerformingMouseDrag:
                    // Intentional fallthru
                case DragControllerState.PotentialMouseDrag:
                    handled = true;
                    e.Handled = true;
                    // Escape is consumed even when the item refuses cancellation, and in that case
                    // the drag continues with its state unchanged. CancelDrag runs for a pending
                    // drag as well as an active one.
                    IDragOptions dragOptions = CurrentItem2 as IDragOptions;
                    if (dragOptions == null || dragOptions.IsDragCancellable) {
                        CancelDrag();
                        ResetDragState();
                    }
                    break;
                case DragControllerState.Ready:
                    // Intentional fallthru
                case DragControllerState.MouseButtonDown:
                    break; // No drag operation to stop.
            }
        }
        return handled;
    }

    public override bool OnKeyUp(KeyEventArgs e) {
        // Key-up is only forwarded during a drag and is always reported as unhandled.
        if (CurrentDragState == DragControllerState.PerformingMouseDrag) {
            //need to pass arrow keys to drag controller
            if (Client is IDragItemHandler) {
                GetDragKeyClient().DragKeyUp(e);
            }
            else if (Client is IItemToolHandler) {
                GetItemToolClient().ItemToolDragKeyUp(e);
            }
        }
        return false;
    }

    public override void OnMouseMove(ref ControllerMouseEvent mouse) {

        // While this control holds capture, every move is flagged as belonging to a drag.
        if (HasCapture) {
            mouse.LastCheckDoneDrag = true;
            mouse.LastCheckLeftDrag = true;
        }
        if (SkipNextMouseMove) {
            SkipNextMouseMove = false;
            return;
        }
        switch (DragState) {
            case DragControllerState.Ready:
                // Intentional fallthru
            case DragControllerState.MouseButtonDown:
                base.OnMouseMove(ref mouse);
                break;
            case DragControllerState.PotentialMouseDrag:
                if (ShouldStartDrag(mouse.Point)) {
                    // Potential drag, end drag via mouse button
                    // still down, only if startDrag returns false
                    ControllerMouseEvent startDragMouse = mouse;
                    // StartDrag receives the press location rather than the current point, so the
                    // drag begins where the button went down.
                    startDragMouse.Point = MouseDownLocation;
                    if (Client is IDragAutoScroll) {
                        startDragMouse.Point = GetAutoScrollClient().AdjustDragScrollPoint(CurrentItem2,
                            startDragMouse.Point);
                    }
                    bool performingMouseDrag = StartDrag(ref startDragMouse);
                    if (performingMouseDrag) {
                        // If StartDrag returns false, the state is parked in MouseButtonDown.
                        // Moves then go to the base, and no drag can start until the button is
                        // released and pressed again.
                        DragState = DragControllerState.PerformingMouseDrag;
                    }
                    else {
                        DragState = DragControllerState.MouseButtonDown;
                        NoDragPerformed();
                    }
                }
                break;
            case DragControllerState.PerformingMouseDrag:
                // Auto-scrolling runs first so that DragMove sees the adjusted point.
                CheckForAutoScrolling(ref mouse);
                DragMove(ref mouse);
                break;
        }
    }

    public override void SetCurrentControllerItem(IElementInteraction item) {
        CurrentItem2 = item;
    }

    // If we receive this event, we need to stop our drag mode, because we are either
    // loosing the mouse capture because we are going into a modal state, or we lost
    // the mouse capture for some other reason (an error?) that means we can't continue
    // with the mouse button held down.
    public override void OnCancelMode() {
        // OnCancelMode and OnLostCapture behave alike. When TerminateCapture(true) calls both, the
        // first ends the drag and resets to Ready, so the second only stops the timers again.
        switch (DragState) {
            case DragControllerState.PotentialMouseDrag:
                NoDragPerformed();
                break;
            case DragControllerState.PerformingMouseDrag:
                CancelDrag();
                break;
        }
        
        StopDragScroll();
        ResetDragState();
    }

    // If we receive this event, we need to stop our drag mode, because mouse capture
    // has been lost for some reason.
    public override void OnLostCapture() {
        switch (DragState) {
            case DragControllerState.PotentialMouseDrag:
                NoDragPerformed();
                break;
            case DragControllerState.PerformingMouseDrag:
                CancelDrag();
                break;
        }
        
        StopDragScroll();
        ResetDragState();
    }

    // Clean up our timers
    public override void OnClientDisposed() {
        // The timers are disposed and nulled. A later scroll request would create new ones.
        if (HorizontalScrollTimer != null) {
            HorizontalScrollTimer.Dispose();
            HorizontalScrollTimer = null;
        }
        if (VerticalScrollTimer != null) {
            VerticalScrollTimer.Dispose();
            VerticalScrollTimer = null;
        }
    }
  
    #endregion 
  
    #region Virtual methods 

    protected override bool OnLeftMouseButtonDown(ref ControllerMouseEvent mouse) {
        // A left press clears the right-button flag before running the shared press handler.
        RightButtonDragActive = false;
        return MouseButtonDownHandler(ref mouse);
    }
  
    protected override void OnLeftMouseButtonUp(ref ControllerMouseEvent mouse) {
        MouseButtonUpHandler(ref mouse);
    }
  
    protected override bool OnRightMouseButtonDown(ref ControllerMouseEvent mouse) {
        // A right press arms a drag only if right-button drags are allowed and the current item
        // either is not an IDragOptions or reports itself right-button draggable. Otherwise the
        // press is unhandled and RightButtonDragActive keeps its earlier value.
        IDragOptions dragOptions = CurrentItem2 as IDragOptions;
        if (RightButtonDragAllowed) {
            if (dragOptions == null || dragOptions.IsRightButtonDraggable) {
                RightButtonDragActive = true;
                return MouseButtonDownHandler(ref mouse);
            }
        }
        return false;
    }
  
    protected override void OnRightMouseButtonUp(ref ControllerMouseEvent mouse) {
        MouseButtonUpHandler(ref mouse);
    }

    // Used to flag which mouse button is drag-enabled.
    protected virtual bool RightMouseButtonDrag {
        get {
            return RightButtonDragActive; 
        }
        set {
             RightButtonDragActive = value; 
        }
    }

    protected virtual bool RightButtonDragAllowed {
        get {
            return RightButtonDragAllowedFlag;
        }
        set {
            RightButtonDragAllowedFlag = value;
        }
    }

    #endregion 
  
    #region Accessors 

    // Provide subclasses access to the drag state.
    protected virtual DragControllerState DragState {
        get {
            // All state changes in this class go through this property. OnKeyDown and OnKeyUp,
            // however, read CurrentDragState directly and so bypass any override here.
            return CurrentDragState;
        }
        set {
            CurrentDragState = value;
        }
    }

    // Access to the fast-timer flag for horizontal autoscrolling.
    public new bool IsLeftButtonDown() {
        // Hides the base IsLeftButtonDown and returns the AdaptiveHorizontalTimer flag instead of
        // the button state.
        return AdaptiveHorizontalTimer;
    }

    public void SetAdaptiveHorizontal(bool value) {
        AdaptiveHorizontalTimer = value;
    }

    // Access to the fast-timer flag for vertical autoscrolling.
    public new bool HasBeenDisposed() {
        // Hides the base HasBeenDisposed and returns the AdaptiveVerticalTimer flag.
        return AdaptiveVerticalTimer;
    }

    public void SetAdaptiveVertical(bool value) {
        AdaptiveVerticalTimer = value;
    }

    protected new bool GetMouseClient() {
        // Hides the base GetMouseClient and reports true while the horizontal timer exists and is
        // enabled.
        return ((HorizontalScrollTimer != null) && (HorizontalScrollTimer.Enabled));
    }

    protected bool IsVerticalScrollTimerRunning() {
        return ((VerticalScrollTimer != null) && (VerticalScrollTimer.Enabled));
    }
    
    #endregion 
}
