using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;

/// <summary>
/// Shows help texts in a form's status bar: the text given to a control is shown while the
/// control has the focus or the mouse, a timed message (a keyboard chord prompt) for a while,
/// and a command's status text while its tool is active. A page without a status bar of its
/// own keeps its controls' texts here until its form's bar takes them (TransferToStatusBar).
/// </summary>
public class StatusBarController : IStatusBarState
{
	private UltraStatusBar statusBar;
	private string defaultText;
	private Hashtable controlTexts = new Hashtable();
	private ArrayList grids = new ArrayList();
	private Stack savedTexts = new Stack();
	private Timer messageTimer;
	private string textBeforeMessage;

	public StatusBarController(UltraStatusBar statusBar, string defaultText)
	{
		this.statusBar = statusBar;
		this.defaultText = defaultText;
		if (statusBar != null && defaultText != null)
			statusBar.Text = defaultText;
	}

	public UltraStatusBar StatusBar
	{
		get { return statusBar; }
	}

	/// <summary>
	/// Gives a control the help text shown while the control has the focus or the mouse.
	/// </summary>
	public void SetStatusBarText(Control control, string text)
	{
		if (control == null)
			return;
		if (!controlTexts.ContainsKey(control))
		{
			control.Enter += new EventHandler(OnControlEnter);
			control.MouseEnter += new EventHandler(OnControlEnter);
			control.Leave += new EventHandler(OnControlLeave);
			control.MouseLeave += new EventHandler(OnControlLeave);
			control.Disposed += new EventHandler(OnControlDisposed);
		}
		controlTexts[control] = text;
	}

	/// <summary>
	/// Designers also name components that are not controls (image lists, timers): they are never
	/// entered or hovered, so no text is kept for them.
	/// </summary>
	public void SetStatusBarText(System.ComponentModel.Component component, string text)
	{
		Control control = component as Control;
		if (control != null)
			SetStatusBarText(control, text);
	}

	public string GetStatusBarText(Control control)
	{
		return (control == null) ? null : (string)controlTexts[control];
	}

	/// <summary>
	/// Shows the texts kept here in the given status bar from now on (a page hands its
	/// texts to its form's bar).
	/// </summary>
	public void TransferToStatusBar(UltraStatusBar target)
	{
		statusBar = target;
	}

	/// <summary>
	/// Hands this controller to every control below root that takes one.
	/// </summary>
	public void InitializeFrom(Control root)
	{
		if (root == null)
			return;
		IStatusBarConsumer consumer = root as IStatusBarConsumer;
		if (consumer != null)
			consumer.SetStatusBarTextManager(this);
		foreach (Control child in root.Controls)
			InitializeFrom(child);
	}

	public void AttachTo(BaseDocumentForm form)
	{
		InitializeFrom(form);
	}

	/// <summary>
	/// Shows the grid's help text while the grid has the focus, as for any other control.
	/// </summary>
	public void RegisterGrid(RecordGrid grid)
	{
		if (grid == null || grids.Contains(grid))
			return;
		grids.Add(grid);
		if (!controlTexts.ContainsKey(grid))
			SetStatusBarText(grid, null);
	}

	/// <summary>
	/// Shows a message for the given number of milliseconds, then the text shown before.
	/// </summary>
	public void ShowMessage(string message, int milliseconds)
	{
		if (statusBar == null)
			return;
		if (messageTimer == null)
		{
			messageTimer = new Timer();
			messageTimer.Tick += new EventHandler(OnMessageTimerTick);
			textBeforeMessage = statusBar.Text;
		}
		messageTimer.Stop();
		statusBar.Text = message;
		if (milliseconds > 0)
		{
			messageTimer.Interval = milliseconds;
			messageTimer.Start();
		}
	}

	public void ClearMessage()
	{
		if (messageTimer == null)
			return;
		messageTimer.Stop();
		messageTimer.Dispose();
		messageTimer = null;
		if (statusBar != null)
			statusBar.Text = textBeforeMessage;
		textBeforeMessage = null;
	}

	public void SetText(string text)
	{
		if (statusBar != null)
			statusBar.Text = (text == null) ? defaultText : text;
	}

	#region IStatusBarState

	public void SaveStatusState()
	{
		savedTexts.Push((statusBar == null) ? null : statusBar.Text);
	}

	public void CurrentCommandStatusInformation(string message, CommandInfo command, HierarchyNode controllerClient)
	{
		SetText(message);
	}

	public void RestoreStatusState()
	{
		if (savedTexts.Count == 0)
			return;
		string text = (string)savedTexts.Pop();
		if (statusBar != null)
			statusBar.Text = text;
	}

	#endregion

	private void OnControlEnter(object sender, EventArgs e)
	{
		string text = (string)controlTexts[sender];
		if (text != null)
			SetText(text);
	}

	private void OnControlLeave(object sender, EventArgs e)
	{
		if (controlTexts[sender] != null)
			SetText(null);
	}

	private void OnControlDisposed(object sender, EventArgs e)
	{
		controlTexts.Remove(sender);
		grids.Remove(sender);
	}

	private void OnMessageTimerTick(object sender, EventArgs e)
	{
		ClearMessage();
	}
}
