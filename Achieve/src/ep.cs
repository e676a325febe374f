using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// A form that closes itself: its timer, once enabled, closes it at the first tick, and a click on
/// the form closes it sooner.
/// </summary>
public class AutoCloseForm : Form
{
    private IContainer timerComponents = new Container();
    protected Timer closeTimer;

    public AutoCloseForm()
    {
        closeTimer = new Timer(timerComponents);
        closeTimer.Tick += new EventHandler(OnTimerTick);
    }

    /// <summary>
    /// The form closes milliseconds after its timer is enabled, or after this call when it is.
    /// </summary>
    protected void CloseAfter(int milliseconds)
    {
        closeTimer.Interval = milliseconds;
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        e.Control.Click += new EventHandler(OnTimerTick);
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        Close();
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
        closeTimer.Enabled = false;
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            timerComponents.Dispose();
        }
        base.Dispose(disposing);
    }
}
