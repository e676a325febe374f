using System;
using System.Collections;
using System.Windows.Forms;
using Dalriza.Command;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;

/// <summary>
/// Base of the main window: an MDI container that opens the document's view windows by their
/// container id, routes commands to the active view, its window and then the document, and keeps
/// the title and the command states.
/// </summary>
public class DocumentMainForm : Form, ICommandRouter, ICommandContext, IViewActivationListener, IViewContainer
{
	private DocumentModel uiModel;
	private UltraStatusBar statusBar;
	private string productTitle;
	private string titleSuffix;
	private IView activeView;
	private string layoutFileName;

	public DocumentMainForm()
	{
		IsMdiContainer = true;
	}

	#region Form identity

	protected virtual int FormId
	{
		get { return 0; }
	}

	/// <summary>
	/// The id the window's layout is saved under.
	/// </summary>
	protected virtual int LayoutFormId
	{
		get { return FormId; }
	}

	protected virtual Type ModelType
	{
		get { return typeof(DocumentModel); }
	}

	public virtual UltraTabbedMdiManager TabbedMdiManager
	{
		get { return null; }
	}

	protected virtual UltraToolbarsManager ToolbarsManager
	{
		get { return null; }
	}

	protected virtual UltraDockManager DockManager
	{
		get { return null; }
	}

	#endregion

	#region Document and title

	protected void SetUiModel(DocumentModel model)
	{
		if (uiModel != null)
			uiModel.DocumentNameChanged -= new EventHandler(OnDocumentNameChanged);
		uiModel = model;
		if (uiModel != null)
			uiModel.DocumentNameChanged += new EventHandler(OnDocumentNameChanged);
		UpdateTitle();
	}

	public IModel GetModel()
	{
		return uiModel;
	}

	private void OnDocumentNameChanged(object sender, EventArgs e)
	{
		UpdateTitle();
	}

	protected override void OnClosed(EventArgs e)
	{
		// A closed window no longer follows its document's name.
		if (uiModel != null)
			uiModel.DocumentNameChanged -= new EventHandler(OnDocumentNameChanged);
		base.OnClosed(e);
	}

	protected void SetProductTitle(string title)
	{
		productTitle = title;
		UpdateTitle();
	}

	protected void SetTitleSuffix(string suffix)
	{
		titleSuffix = suffix;
		UpdateTitle();
	}

	/// <summary>
	/// The title reads "document - product" and the suffix, if any; a document not yet saved to a
	/// file shows the product alone.
	/// </summary>
	private void UpdateTitle()
	{
		string title = uiModel != null && (!uiModel.IsDefaultModel || productTitle == null) ? uiModel.DocumentName : null;
		if (productTitle != null)
			title = title != null ? title + " - " + productTitle : productTitle;
		Text = title + titleSuffix;
	}

	protected void SetStatusBar(UltraStatusBar bar)
	{
		statusBar = bar;
	}

	protected UltraStatusBar StatusBar
	{
		get { return statusBar; }
	}

	#endregion

	#region View containers

	/// <summary>
	/// Shows the view window of the given id, opening it when it is not open yet.
	/// </summary>
	public virtual Form DisplayViewContainer(object viewContainerId)
	{
		Form form = FindViewContainer(viewContainerId);
		if (form == null)
			form = OpenViewContainer(viewContainerId, true);
		if (form != null)
		{
			form.Show();
			form.Activate();
		}
		return form;
	}

	public Form FindViewContainer(object viewContainerId)
	{
		foreach (Form form in MdiChildren)
		{
			IContainerLayout container = form as IContainerLayout;
			if (container != null && Equals(container.ModelViewContainerId, viewContainerId))
				return form;
		}
		return null;
	}

	/// <summary>
	/// Creates the view window of the given id as a child of this window; it starts hidden.
	/// </summary>
	protected Form OpenViewContainer(object viewContainerId, bool active)
	{
		Form form = CreateViewContainerForm(viewContainerId, active, false);
		if (form != null)
		{
			form.MdiParent = this;
			DocumentFormBase documentForm = form as DocumentFormBase;
			if (documentForm != null && documentForm.ToolbarsManager != null)
				RegisterToolbarCommands(documentForm.ToolbarsManager);
			IViewContainer container = form as IViewContainer;
			if (container != null)
			{
				container.ViewActivated += new ViewEventHandler(OnContainerViewActivated);
				container.ViewDeactivated += new ViewEventHandler(OnContainerViewDeactivated);
			}
		}
		return form;
	}

	protected virtual Form CreateViewContainerForm(object viewContainerId, bool active, bool boundToPrincipal)
	{
		return null;
	}

	/// <summary>
	/// Opens the view windows a new main window starts with.
	/// </summary>
	protected virtual void CreateDefaultChildLayout()
	{
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (MdiChildren.Length == 0 && !RestoreLayout())
			CreateDefaultChildLayout();
	}

	/// <summary>
	/// Names the file the window keeps its layout in: which view windows are open, each with its
	/// view data.
	/// </summary>
	protected void LoadFormLayoutOperation(string fileName)
	{
		layoutFileName = fileName;
	}

	private string LayoutKey
	{
		get { return "MainFormLayout" + LayoutFormId; }
	}

	/// <summary>
	/// Opens the view windows the layout file names; false when it names none.
	/// </summary>
	private bool RestoreLayout()
	{
		if (layoutFileName == null || !System.IO.File.Exists(layoutFileName))
			return false;
		Dalriza.Model.Preferences layout = new Dalriza.Model.Preferences();
		try
		{
			layout.Load(layoutFileName, true, null);
		}
		catch (Exception)
		{
			return false;
		}
		byte[][] containers = layout.HasProperty(LayoutKey) ? layout.GetProperty(LayoutKey) as byte[][] : null;
		if (containers == null || containers.Length == 0)
			return false;
		Form active = null;
		foreach (byte[] data in containers)
		{
			ContainerRecord record = ContainerRecord.Load(data);
			Form form = record != null ? OpenViewContainer(record.ContainerId, false) : null;
			if (form == null)
				continue;
			((IContainerLayout)form).RestoreLayout(record);
			form.Show();
			if (record.IsActive)
				active = form;
		}
		if (active != null)
			active.Activate();
		return MdiChildren.Length > 0;
	}

	/// <summary>
	/// Writes the open view windows to the layout file.
	/// </summary>
	protected void SaveLayout()
	{
		if (layoutFileName == null)
			return;
		ArrayList containers = new ArrayList();
		foreach (Form form in MdiChildren)
		{
			IContainerLayout container = form as IContainerLayout;
			if (container != null && container.ModelViewContainerId != null)
				containers.Add(container.GetContainerLayoutData().Save());
		}
		Dalriza.Model.Preferences layout = new Dalriza.Model.Preferences();
		if (System.IO.File.Exists(layoutFileName))
			layout.Load(layoutFileName, true, null);
		layout.SetProperty(LayoutKey, (byte[][])containers.ToArray(typeof(byte[])));
		layout.Save(layoutFileName, true);
	}

	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		base.OnFormClosing(e);
		if (!e.Cancel)
			SaveLayout();
	}

	/// <summary>
	/// Closes every view window and opens the default ones again.
	/// </summary>
	public void ResetWindows()
	{
		foreach (Form form in MdiChildren)
			form.Close();
		CreateDefaultChildLayout();
	}

	protected void OnLayoutReset(object sender, EventArgs e)
	{
		ResetWindows();
	}

	public virtual void SetLayout(int layout)
	{
	}

	/// <summary>
	/// Closes the window; shutdown tells a derived window that this is no close to the tray.
	/// </summary>
	public virtual void Close(bool shutdown)
	{
		Close();
	}

	#endregion

	#region Active view

	private void OnContainerViewActivated(object sender, ItemEventArgs e)
	{
		ViewActivated(sender as IViewContainer, e.Value);
		if (viewActivatedHandlers != null)
			viewActivatedHandlers(this, e);
	}

	private void OnContainerViewDeactivated(object sender, ItemEventArgs e)
	{
		ViewDeactivated(sender as IViewContainer, e.Value);
		if (viewDeactivatedHandlers != null)
			viewDeactivatedHandlers(this, e);
	}

	/// <summary>
	/// The active view follows the view window whose tab the user brings to the front.
	/// </summary>
	protected override void OnMdiChildActivate(EventArgs e)
	{
		base.OnMdiChildActivate(e);
		IViewContainer container = ActiveMdiChild as IViewContainer;
		if (container != null && container.ActiveView != null)
			ViewActivated(container, container.ActiveView);
		else if (ActiveMdiChild == null)
			activeView = null;
	}

	public void ViewActivated(IViewContainer container, IView view)
	{
		activeView = view;
		ViewActivationProcessing(view);
	}

	/// <summary>
	/// A view that loses the focus to the main window itself (its tabs, menus, status bar) stays
	/// the active view while its window is the one in front.
	/// </summary>
	public void ViewDeactivated(IViewContainer container, IView view)
	{
		IViewContainer front = ActiveMdiChild as IViewContainer;
		if (activeView == view && (front == null || front.ActiveView != view))
			activeView = null;
	}

	public IView ActiveView
	{
		get { return activeView; }
	}

	private ViewEventHandler viewActivatedHandlers;
	private ViewEventHandler viewDeactivatedHandlers;
	private IViewContainer parentViewContainer;

	event ViewEventHandler IViewContainer.ViewActivated
	{
		add { viewActivatedHandlers += value; }
		remove { viewActivatedHandlers -= value; }
	}

	event ViewEventHandler IViewContainer.ViewDeactivated
	{
		add { viewDeactivatedHandlers += value; }
		remove { viewDeactivatedHandlers -= value; }
	}

	public Control Control
	{
		get { return this; }
	}

	public void ActivateViewContainer()
	{
		Activate();
		if (activeView != null)
			activeView.ActivateView();
	}

	public IViewContainer ParentViewContainer
	{
		get { return parentViewContainer; }
		set { parentViewContainer = value; }
	}

	protected virtual void ViewActivationProcessing(IView view)
	{
	}

	#endregion

	#region Commands

	protected virtual long DefaultCommandContext
	{
		get { return 0L; }
	}

	public long GetCommandContextId()
	{
		ICommandContext context = activeView as ICommandContext;
		if (context == null)
			context = ActiveMdiChild as ICommandContext;
		return context != null ? context.GetCommandContextId() : DefaultCommandContext;
	}

	/// <summary>
	/// The active view gets a command first, then its window, then the document.
	/// </summary>
	public virtual bool RouteCommand(CommandInfo command, CommandHandleCode handleCode, object parameter)
	{
		ICommandRouter router = activeView as ICommandRouter;
		if (router != null && router.RouteCommand(command, handleCode, parameter))
			return true;
		router = ActiveMdiChild as ICommandRouter;
		if (router != null && router.RouteCommand(command, handleCode, parameter))
			return true;
		return uiModel != null && uiModel.RouteCommand(command, handleCode, parameter);
	}

	/// <summary>
	/// Joins the tools of a toolbars manager, this window's or a view window's, to the commands
	/// their keys name, with this window as their handler: it routes them to the active view first.
	/// </summary>
	protected void RegisterToolbarCommands(UltraToolbarsManager manager)
	{
		RegisterToolbarCommands(manager, this);
	}

	/// <summary>
	/// Joins the tools to the commands their keys name, with the given handler (a window, or an
	/// information form that routes its own commands).
	/// </summary>
	public static void RegisterToolbarCommands(UltraToolbarsManager manager, ICommandRouter handler)
	{
		ShortcutRouter router = ShortcutRouter.GetInstance();
		router.RegisterManagerWithHandler(manager, handler);
		foreach (ToolBase tool in manager.Tools)
		{
			// A context menu's copy of a tool has the command's name behind a prefix.
			string key = ShortcutRouter.StripPrefix(tool.Key);
			if (Enum.IsDefined(typeof(Dalriza.Achieve.Commands), key))
				router.RegisterToolCommand((long)(Dalriza.Achieve.Commands)Enum.Parse(typeof(Dalriza.Achieve.Commands), key), manager, tool.Key);
		}
	}

	protected bool ExecuteCommand(CommandInfo command)
	{
		return RouteCommand(command, CommandHandleCode.Execute, null);
	}

	/// <summary>
	/// Enables or disables the tool of a command in the window's menus and toolbars.
	/// </summary>
	protected void UpdateAppCommand(Dalriza.Achieve.Commands command, bool enabled)
	{
		UltraToolbarsManager manager = ToolbarsManager;
		string key = ViewFactory.CommandIdString(command);
		if (manager != null && manager.Tools.Exists(key))
			manager.Tools[key].SharedProps.Enabled = enabled;
	}

	#endregion
}
