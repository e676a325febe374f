using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

/// <summary>
/// A document window that holds one record view. The derived window builds its toolbars in its
/// constructor and creates its view in CreateChildView, which runs when the window is first shown
/// (or its view first asked for), so the view fills the space the toolbar dock areas leave.
/// </summary>
public abstract class ViewContainerForm : DocumentFormBase
{
	private ChildViewBase childView;
	private bool isInDialog;
	private bool viewDataLoaded;

	protected ViewContainerForm(DocumentModel document, bool isInDialog) : base(document)
	{
		this.isInDialog = isInDialog;
	}

	protected abstract ChildViewBase CreateChildView(DocumentModel document);

	/// <summary>
	/// A menu bar with Actions > View in Outline, for the windows whose view can show its records
	/// in the master outline and that have no menu of their own.
	/// </summary>
	protected static void AddViewInOutlineMenu(UltraToolbarsManager manager)
	{
		PopupMenuTool actionsMenu = new PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
		actionsMenu.SharedProps.Caption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		ButtonTool viewInOutline = new ButtonTool(Dalriza.Achieve.Commands.ActionsViewInOutline.ToString());
		viewInOutline.SharedProps.Caption = "View in &Outline";
		viewInOutline.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		UltraToolbar menuBar = new UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
		menuBar.IsMainMenuBar = true;
		manager.Tools.AddRange(new ToolBase[] { actionsMenu, viewInOutline });
		actionsMenu.Tools.AddTool(viewInOutline.Key);
		manager.Toolbars.Add(menuBar);
		menuBar.Tools.AddTool(actionsMenu.Key);
	}

	/// <summary>
	/// True when the window was made to be shown inside a dialog rather than as a main window tab.
	/// </summary>
	public bool IsInDialog
	{
		get { return isInDialog; }
	}

	public ChildViewBase ChildView
	{
		get
		{
			EnsureChildView();
			return childView;
		}
	}

	public void EnsureChildView()
	{
		if (childView == null)
		{
			childView = CreateChildView(FrameDoc());
			AddChildView(childView);
			OnClientViewLoaded(childView);
			childView.BringToFront();
			// A layout restored before the view was made: the view takes the state it kept there.
			if (viewDataLoaded && ViewContainerData.HasProperty(childView.ViewPreferencePath != null ? childView.ViewPreferencePath : childView.GetType().Name))
				childView.OnViewContainerDataLoaded(true);
		}
	}

	protected override void OnLoad(EventArgs e)
	{
		EnsureChildView();
		base.OnLoad(e);
	}

	protected override void OnViewContainerDataLoaded(bool loadingSucceeded)
	{
		base.OnViewContainerDataLoaded(loadingSucceeded);
		viewDataLoaded = loadingSucceeded;
		if (childView != null)
			childView.OnViewContainerDataLoaded(loadingSucceeded);
	}
}
