// This is the default controller implementation.
public class ControllerBase : System.ComponentModel.Component, IController {
    // The client of this controller.
    protected IControllerClient Client;
    /// <summary>
    /// Dispose sets this only when called with disposing true. HasBeenDisposed reports it, and
    /// OnClientDisposed checks it so that path disposes the controller at most once.
    /// </summary>
    private bool myDisposed;
    // Constructor.
    public ControllerBase(IControllerClient controllerClient) {
        // A null client is rejected with NullReferenceException, because HasCapture, the
        // mouse-down fallback and every client accessor below dereference it.
        if (controllerClient == null)
            throw new System.NullReferenceException("ControllerClient property must not be set to null.");
        Client = controllerClient;
    }
    // IController overrides.
    public virtual bool OnMouseDown(ref ControllerMouseEvent mouse) {
        System.Windows.Forms.MouseButtons buttons = mouse.Button;
        // Button flags are tested in a fixed order, so a press that reports several buttons goes
        // only to the left handler, then middle, then right. The result is whatever that handler
        // returns, and the defaults all return false.
        if ((buttons & System.Windows.Forms.MouseButtons.Left) != 0) {
            return OnLeftMouseButtonDown(ref mouse);
        } else if ((buttons & System.Windows.Forms.MouseButtons.Middle) != 0) {
            return OnMiddleMouseButtonDown(ref mouse);
        } else if ((buttons & System.Windows.Forms.MouseButtons.Right) != 0) {
            return OnRightMouseButtonDown(ref mouse);
        } else {
            // When no recognised button is set, the control's mouse capture is released and the
            // press is reported as unhandled.
            Client.GetControl().Capture = false;
            return false;
        }
    }

    public virtual void OnMouseMove(ref ControllerMouseEvent mouse) {
    }

    public virtual void OnMouseUp(ref ControllerMouseEvent mouse) {
        // Uses the same left, middle, right priority as OnMouseDown. A release with no flag set
        // does nothing here, and unlike a press it leaves capture alone.
        System.Windows.Forms.MouseButtons buttons = mouse.Button;
        if ((buttons & System.Windows.Forms.MouseButtons.Left) != 0) {
            OnLeftMouseButtonUp(ref mouse);
        } else if ((buttons & System.Windows.Forms.MouseButtons.Middle) != 0) {
            OnMiddleMouseButtonUp(ref mouse);
        } else if ((buttons & System.Windows.Forms.MouseButtons.Right) != 0) {
            OnRightMouseButtonUp(ref mouse);
        }
    }

    public virtual void OnMouseWheel(System.Windows.Forms.MouseEventArgs e) {
    }

    public virtual void OnMouseLeave(ref ControllerMouseEvent mouse) {
    }

    public virtual bool OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
        return false;
    }

    public virtual bool OnKeyUp(System.Windows.Forms.KeyEventArgs e) {
        return false;
    }

    public virtual void OnDoubleClick() {
    }

    public virtual void OnCancelMode() {
    }

    public virtual void OnLostCapture() {
    }

    public virtual void OnClientDisposed() {
        // HookControl wires this to the control's Disposed event. The HasBeenDisposed check
        // prevents a second Dispose.
        if (!HasBeenDisposed()) {
            Dispose();
        }
    }

    public virtual void TerminateCapture(bool cancelMode) {
        // With cancelMode true, OnCancelMode runs first and then OnLostCapture. Otherwise only the
        // lost-capture hook runs. An override that resets its state in the first call sees the
        // reset state in the second.
        if (cancelMode) {
            OnCancelMode();
        }
        OnLostCapture();
    }

    // Hooks up the controller to an instance of control's events.
    public virtual void HookControl(System.Windows.Forms.Control control) {
        // Routes ten control events to the Handle methods below, and a null control is ignored.
        // Calling this twice for the same control subscribes twice, so each event then reaches its
        // handler twice.
        if (control != null) {
            control.MouseDown += new System.Windows.Forms.MouseEventHandler(HandleMouseDown);
            control.MouseMove += new System.Windows.Forms.MouseEventHandler(HandleMouseMove);
            control.MouseUp += new System.Windows.Forms.MouseEventHandler(HandleMouseUp);
            control.MouseWheel += new System.Windows.Forms.MouseEventHandler(HandleMouseWheel);
            control.KeyDown += new System.Windows.Forms.KeyEventHandler(HandleKeyDown);
            control.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            control.DoubleClick += new System.EventHandler(HandleDoubleClick);
            control.LostFocus += new System.EventHandler(HandleLostFocus);
            control.MouseLeave += new System.EventHandler(HandleMouseLeave);
            control.Disposed += new System.EventHandler(HandleDisposed);
        }
    }

    // Unhooks from the control's events.
    public virtual void UnhookControl(System.Windows.Forms.Control control) {
        if (control != null) {
            // Removal uses newly created delegates. They still match the added ones, because
            // delegate equality compares target and method. The event list must stay identical to
            // HookControl's or some handlers stay attached.
            control.MouseDown -= new System.Windows.Forms.MouseEventHandler(HandleMouseDown);
            control.MouseMove -= new System.Windows.Forms.MouseEventHandler(HandleMouseMove);
            control.MouseUp -= new System.Windows.Forms.MouseEventHandler(HandleMouseUp);
            control.MouseWheel -= new System.Windows.Forms.MouseEventHandler(HandleMouseWheel);
            control.KeyDown -= new System.Windows.Forms.KeyEventHandler(HandleKeyDown);
            control.KeyUp -= new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            control.DoubleClick -= new System.EventHandler(HandleDoubleClick);
            control.LostFocus -= new System.EventHandler(HandleLostFocus);
            control.MouseLeave -= new System.EventHandler(HandleMouseLeave);
            control.Disposed -= new System.EventHandler(HandleDisposed);
        }
    }

    public virtual void SetCurrentControllerItem(IElementInteraction item) {
    }

    protected override void Dispose( bool disposing ) {
        // The base runs first. The flag is set only when disposing is true, so a call with false
        // leaves HasBeenDisposed false.
        base.Dispose( disposing );
        if (!myDisposed) {
            if (disposing) {
                myDisposed = true;
            }
        }
    }

    #region virtual default MouseDown/MouseMove/MouseUp

    /// <summary>
    /// The default per-button hooks do nothing and report the press unhandled. DragController
    /// overrides the left and right ones.
    /// </summary>
    protected virtual bool OnLeftMouseButtonDown(ref ControllerMouseEvent mouse) {
        return false;
    }

    protected virtual bool OnMiddleMouseButtonDown(ref ControllerMouseEvent mouse) {
        return false;
    }

    protected virtual bool OnRightMouseButtonDown(ref ControllerMouseEvent mouse) {
        return false;
    }

    protected virtual void OnLeftMouseButtonUp(ref ControllerMouseEvent mouse) {
    }

    protected virtual void OnMiddleMouseButtonUp(ref ControllerMouseEvent mouse) {
    }

    protected virtual void OnRightMouseButtonUp(ref ControllerMouseEvent mouse) {
    }

    #endregion 
    
    #region Helper methods

    protected bool IsLeftButtonDown() {
        // Reads the static Control.MouseButtons, which is the live button state at the moment of
        // the call and not the button carried by an event.
        if ((System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left) {
            return true;
        }
        return false;
    }
    
    #endregion 

    #region Event Handlers

    protected void HandleMouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
        // Wraps the WinForms arguments in a ControllerMouseEvent with the Down action and the
        // event's control-relative point. The bool that OnMouseDown returns is discarded here.
        ControllerMouseEvent mouse = new ControllerMouseEvent(e.Button, Dalriza.Controller.MouseAction.Down, 
            new System.Drawing.Point(e.X, e.Y));
        OnMouseDown(ref mouse);
    }

    protected void HandleMouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
        ControllerMouseEvent mouse = new ControllerMouseEvent(e.Button, Dalriza.Controller.MouseAction.Move, 
            new System.Drawing.Point(e.X, e.Y));
        OnMouseMove(ref mouse);
    }

    protected void HandleMouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
        ControllerMouseEvent mouse = new ControllerMouseEvent(e.Button, Dalriza.Controller.MouseAction.Up, 
            new System.Drawing.Point(e.X, e.Y));
        OnMouseUp(ref mouse);
    }

    protected void HandleMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e) {
        OnMouseWheel(e);
    }

    protected void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
        OnKeyDown(e);
    }

    protected void HandleKeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
        OnKeyUp(e);
    }

    protected void HandleDoubleClick(object sender, System.EventArgs e) {
        OnDoubleClick();
    }

    protected void HandleLostFocus(object sender, System.EventArgs e) {
        // Losing focus ends any capture-driven operation as a cancellation, by calling both hooks
        // through TerminateCapture(true).
        TerminateCapture(true);
    }

    protected void HandleMouseLeave(object sender, System.EventArgs e) {
        // A leave event carries only the Leave action, with no button or point.
        ControllerMouseEvent mouse = new ControllerMouseEvent(Dalriza.Controller.MouseAction.Leave);
        OnMouseLeave(ref mouse);
    }

    protected void HandleDisposed(object sender, System.EventArgs e) {
        OnClientDisposed();
    }
    
    #endregion
    
    #region IController Members

    public IControllerClient ControllerClient {
        get {
            // HasCapture and every accessor below read this one field, so assigning it redirects
            // all of them.
            return Client;
        }
        set {
            Client = value;
        }
    }

    public virtual bool HasCapture {
        get {
            System.Windows.Forms.Control control = Client.GetControl();
            // Reports false for a missing or disposed control instead of reading Capture on it.
            if (control == null || control.IsDisposed) {
                return false;
            }
            return control.Capture;
        }
    }

    #endregion 

    #region Misc functionality

    public bool HasBeenDisposed() {
        return myDisposed;
    }

    protected IActiveItemTracker GetMouseClient() {
        // Each helper in this region is a direct cast of Client to one interface and throws
        // InvalidCastException when the client lacks it. Callers therefore test with is or as
        // first wherever the interface is optional.
        return (IActiveItemTracker)Client;
    }

    protected IInsertionPointNavigator GetInsertionClient() {
        return (IInsertionPointNavigator)Client;
    }

    protected IDragSelectionRegion GetKeyboardClient() {
        return (IDragSelectionRegion)Client;
    }

    protected IDragItemHandler GetDragKeyClient() {
        return (IDragItemHandler)Client;
    }

    protected ISelectionClient GetSelectionClient() {
        return (ISelectionClient)Client;
    }

    protected IPivotSelection GetHitTestClient() {
        return (IPivotSelection)Client;
    }

    protected ICursorController GetDataTipClient() {
        return (ICursorController)Client;
    }

    protected IDataTipHost GetTimelineClient() {
        return (IDataTipHost)Client;
    }

    protected IItemEditor GetGridClient() {
        return (IItemEditor)Client;
    }

    protected IItemContextMenu GetScrollClient() {
        return (IItemContextMenu)Client;
    }

    protected IDragAutoScroll GetAutoScrollClient() {
        return (IDragAutoScroll)Client;
    }

    protected ITabSelection GetZoomClient() {
        return (ITabSelection)Client;
    }

    protected IItemClickHandler GetResizeClient() {
        return (IItemClickHandler)Client;
    }

    protected IToolControllerProvider GetPositionClient() {
        return (IToolControllerProvider)Client;
    }

    protected IItemMouseHandler GetMoveClient() {
        return (IItemMouseHandler)Client;
    }

    protected IMouseWheelHandler GetEditClient() {
        return (IMouseWheelHandler)Client;
    }

    protected IItemToolHandler GetItemToolClient() {
        // DragController calls this after an is IItemToolHandler test, to forward keys during a
        // drag when the client is not an IDragItemHandler.
        return (IItemToolHandler)Client;
    }

    #endregion
}
