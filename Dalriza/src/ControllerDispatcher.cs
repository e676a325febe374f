/*
 * Routes mouse and keyboard input to controllers, and the controller that currently holds capture
 * always sees the input first. Each mouse handler first offers the event to the captured
 * controller. It then hit-tests the point if the client asks for that, gets the controllers for
 * the item found, and passes the event to each one in turn. The first controller that claims a
 * mouse press stays captured until mouse up, a lost capture or client disposal. Keys follow the
 * same capture-first rule and then go to the client's keyboard controllers. Wheel input is
 * gathered into whole notches before it scrolls or zooms.
 */
using System.Collections;
using System.Windows.Forms;

using Dalriza;
using Dalriza.Record;

public class ControllerDispatcher : ControllerBase
{
    /// <summary>
    /// Item found by the last hit test, or null when no hit test ran; every controller receives it
    /// before each event.
    /// </summary>
    protected IElementInteraction currentItem;
    /// <summary>
    /// Controller that claimed the last mouse press; while it keeps capture it gets events before
    /// the hit-tested controllers. If this field ever holds the dispatcher itself, that value is
    /// simply dropped.
    /// </summary>
    protected IController _captured;
    /// <summary>
    /// Wheel delta left over after whole 120-unit notches were applied, carried into the next wheel
    /// event so small deltas add up.
    /// </summary>
    protected int scrollRemainder = 0;
    /// <summary>
    /// Same carry-over as scrollRemainder, kept separate so scrolling and zooming never share
    /// partial notches.
    /// </summary>
    protected int zoomRemainder = 0;

    public ControllerDispatcher(IControllerClient target) : base(target)
    {
    }

    public override bool OnMouseDown(ref ControllerMouseEvent e)
    {
        bool captured = false;

        if (_captured!=null)
        {
            if (_captured!=this)
            {
                captured = _captured.OnMouseDown(ref e);

                // A captured controller that declined the press or gave up capture is released.
                // One that kept capture and marked the event handled ends routing here. Otherwise
                // the press also goes to the hit-tested controllers.
                if (!captured || !_captured.HasCapture)
                {
                    this.TerminateCapture(true);
                }
                else if (e.Handled)
                {
                    return captured;
                }
            }
            else
            {
                _captured = null;
            }
        }

        // Without a hit test the controllers receive a null item.
        bool hittest = Client.PerformHitTest(ref e);

        if (hittest)
        {
            currentItem = Client.HitTest(e.Point);
        }
        else
        {
            currentItem = null;
        }

        ArrayList arr = Client.GetMouseControllers(currentItem, ref e);

        foreach(IController i in arr)
        {
            i.SetCurrentControllerItem(currentItem);
            bool c = i.OnMouseDown(ref e);

            // Only the first controller that claims the press becomes captured, but every later
            // controller still receives the event.
            if (!captured)
            {
                if (c)
                {
                    captured = true;
                    _captured = i;
                }
            }
        }

        return captured;
    }

    public override void OnMouseMove(ref ControllerMouseEvent e)
    {
        if (_captured!=null)
        {
            if (_captured!=this)
            {
                // This dispatcher's HasCapture is true only while the captured controller still
                // reports capture, so a controller that has dropped capture is released here.
                if (!this.HasCapture)
                {
                    this.TerminateCapture(true);
                }
                else
                {
                    _captured.OnMouseMove(ref e);

                    if (e.Handled)
                    {
                        return;
                    }
                }
            }
            else
            {
                _captured = null;
            }
        }

        bool hittest = Client.PerformHitTest(ref e);

        if (hittest)
        {
            currentItem = Client.HitTest(e.Point);
        }
        else
        {
            currentItem = null;
        }

        ArrayList arr = Client.GetMouseControllers(currentItem, ref e);

        foreach (IController i in arr)
        {
            i.SetCurrentControllerItem(currentItem);
            i.OnMouseMove(ref e);
        }
    }

    public override void OnMouseUp(ref ControllerMouseEvent e)
    {
        if (_captured!=null)
        {
            if (_captured!=this)
            {
                _captured.OnMouseUp(ref e);
            }
            else
            {
                _captured = null;
            }
            // Capture always ends on mouse up, after the captured controller has seen the release;
            // the release is then routed by hit test as usual.
            this.TerminateCapture(false);
        }

        bool hittest = Client.PerformHitTest(ref e);

        if (hittest)
        {
            currentItem = Client.HitTest(e.Point);
        }
        else
        {
            currentItem = null;
        }

        ArrayList arr = Client.GetMouseControllers(currentItem, ref e);

        foreach (IController i in arr)
        {
            i.SetCurrentControllerItem(currentItem);
            i.OnMouseUp(ref e);
        }

        // The client receives the release last, after all controllers.
        Client.OnMouseUp(ref e);
    }

    public override void OnMouseWheel(MouseEventArgs e)
    {
        if (Client is IMouseWheelHandler)
        {
            // relativeDir is the raw delta in notches, fractional when the delta is not a multiple
            // of 120.
            double relativeDir = e.Delta / 120.0;
            if ((Control.ModifierKeys & Keys.Control) == 0)
            {
                scrollRemainder += e.Delta;
                // Example: deltas of 60 and then 60 give finalDelta 0 and then 1. A delta of 240
                // with three lines per notch scrolls 2 × 3 = 6 lines. Integer division truncates
                // toward zero, so negative partial deltas also wait in the remainder.
                int finalDelta = scrollRemainder / 120;
                GetEditClient().MouseWheelScroll(finalDelta * SystemInformation.MouseWheelScrollLines, relativeDir);
                scrollRemainder -= finalDelta * 120;
            }
            else
            {
                zoomRemainder += e.Delta;
                int finalDelta = zoomRemainder / 120;
                GetEditClient().MouseWheelZoom(finalDelta, relativeDir);
                zoomRemainder -= finalDelta * 120;
            }
        }
    }

    public override void OnMouseLeave(ref ControllerMouseEvent e)
    {
        if (_captured!=null)
        {
            if (_captured!=this)
            {
                if (!this.HasCapture)
                {
                    this.TerminateCapture(true);
                }
                else
                {
                    _captured.OnMouseLeave(ref e);

                    if (e.Handled)
                    {
                        return;
                    }
                }
            }
            else
            {
                _captured = null;
            }
        }

        // Controllers are looked up for a null item, without a hit test, yet each still receives
        // the last hit-tested item.
        ArrayList arr = Client.GetMouseControllers(null, ref e);

        foreach (IController i in arr)
        {
            i.SetCurrentControllerItem(currentItem);
            i.OnMouseLeave(ref e);
        }
    }

    public override bool OnKeyDown(KeyEventArgs e)
    {
        bool res = false;

        if (_captured!=null)
        {
            if (_captured!=this)
            {
                res = _captured.OnKeyDown(e);
                // A captured controller that released capture is dropped, but its result still
                // decides whether the keyboard controllers run.
                if (!_captured.HasCapture)
                {
                    _captured = null;
                }
                else if (res || e.Handled)
                {
                    return res;
                }
            }
            else
            {
                _captured = null;
            }
        }

        if (!res && !e.Handled)
        {
            ArrayList arr = Client.GetKeyboardControllers();

            foreach (IController i in arr)
            {
                bool local = i.OnKeyDown(e);
                // res becomes true once any controller handles the key, yet every keyboard
                // controller is still called.
                res = (res) ? true : local;
            }
        }

        return res;
    }

    public override bool OnKeyUp(KeyEventArgs e)
    {
        bool res = false;

        if (_captured!=null)
        {
            if (_captured!=this)
            {
                res = _captured.OnKeyUp(e);

                if (!_captured.HasCapture)
                {
                    _captured = null;
                }
                else if (res || e.Handled)
                {
                    return res;
                }
            }
            else
            {
                _captured = null;
            }
        }

        if (!res && !e.Handled)
        {
            ArrayList arr = Client.GetKeyboardControllers();

            foreach (IController i in arr)
            {
                bool local = i.OnKeyUp(e);
                res = (res) ? true : local;
            }
        }

        // An Apps key that nothing handled opens the client's keyboard context menu, if the client
        // offers one.
        if (!res && !e.Handled && e.KeyCode == Keys.Apps && Client is IItemContextMenu)
        {
            res = true;
            e.Handled = true;
            ((IItemContextMenu)Client).ShowKeyboardContextMenu();
        }

        return res;
    }

    public override void OnDoubleClick()
    {
    }

    public override void OnCancelMode()
    {
        if (_captured!=null)
        {
            _captured.OnCancelMode();
        }
    }

    public override void OnLostCapture()
    {
        if (_captured!=null)
        {
            _captured.OnLostCapture();
            _captured = null;
        }
        // Mouse capture on the client control is released whether or not a controller held it.
        Client.GetControl().Capture = false;
    }

    public override void OnClientDisposed()
    {
        if (_captured!=null)
        {
            _captured.OnClientDisposed();
            _captured = null;
        }

        foreach (IController i in Client.GetAllControllers())
        {
            i.OnClientDisposed();
        }
    }

    public override bool HasCapture
    {
        get
        {
            return (_captured!=null && _captured.HasCapture==true);
        }
    }
}
