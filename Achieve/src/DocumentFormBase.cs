using System;
using System.Windows.Forms;
using Dalriza.Model;
using Infragistics.Win.UltraWinToolbars;

/// <summary>
/// Base of the windows that show a document's views as tabs of the main window. It holds the
/// document, the view data saved with the window layout, the toolbars manager and the active view.
/// </summary>
public class DocumentFormBase : Form, IContainerLayout
{
	private DocumentModel document;
	private Preferences viewContainerData = new Preferences();
	private UltraToolbarsManager registeredToolbarsManager;
	private IViewContainer parentViewContainer;
	private IView activeView;

	public event ViewEventHandler ViewActivated;
	public event ViewEventHandler ViewDeactivated;

	public DocumentFormBase()
	{
	}

	public DocumentFormBase(DocumentModel document)
	{
		SetDocument(document);
	}

	#region Document

	public DocumentModel Model
	{
		get { return document; }
	}

	public DocumentModel GetModel()
	{
		return document;
	}

	public DocumentModel FrameDoc()
	{
		return document;
	}

	public void SetDocument(DocumentModel document)
	{
		this.document = document;
	}

	/// <summary>
	/// Called once the document is set; a later change refreshes the views the window holds.
	/// </summary>
	protected virtual void OnDocumentChanged(bool initial)
	{
		if (!initial)
		{
			foreach (Control control in Controls)
			{
				if (control is IView)
					control.Refresh();
			}
		}
	}

	/// <summary>
	/// The main window this one is a tab of.
	/// </summary>
	public Form GetMainForm()
	{
		return MdiParent;
	}

	#endregion

	#region Toolbars

	public UltraToolbarsManager ToolbarsManager
	{
		get { return registeredToolbarsManager; }
	}

	/// <summary>
	/// Hands the window's toolbars manager to the base, which keeps it for the main window to merge.
	/// </summary>
	protected void RegisterToolbarsManager(UltraToolbarsManager manager)
	{
		registeredToolbarsManager = manager;
	}

	#endregion

	#region Views

	/// <summary>
	/// Adds a view to the window and makes the window its container.
	/// </summary>
	protected void AddChildView(Control view)
	{
		if (!Controls.Contains(view))
			Controls.Add(view);
		IView modelView = view as IView;
		if (modelView != null)
		{
			modelView.ViewContainer = this;
			modelView.ViewActivated += new ViewEventHandler(OnChildViewActivated);
			modelView.ViewDeactivated += new ViewEventHandler(OnChildViewDeactivated);
		}
	}

	/// <summary>
	/// Called when a view has been created and added: it becomes the active view and gets the
	/// saved view data.
	/// </summary>
	protected virtual void OnClientViewLoaded(Control view)
	{
		IView modelView = view as IView;
		if (modelView != null && activeView == null)
			activeView = modelView;
	}

	private void OnChildViewActivated(object sender, ItemEventArgs e)
	{
		OnViewActivated(e);
	}

	private void OnChildViewDeactivated(object sender, ItemEventArgs e)
	{
		OnViewDeactivated(e);
	}

	protected virtual void OnViewActivated(ItemEventArgs e)
	{
		activeView = e.Value;
		if (ViewActivated != null)
			ViewActivated(this, e);
	}

	protected virtual void OnViewDeactivated(ItemEventArgs e)
	{
		if (ViewDeactivated != null)
			ViewDeactivated(this, e);
	}

	public IView ActiveView
	{
		get { return activeView; }
	}

	public Control Control
	{
		get { return this; }
	}

	public void ActivateViewContainer()
	{
		if (MdiParent != null)
			Activate();
		if (activeView != null)
			activeView.ActivateView();
	}

	public IViewContainer ParentViewContainer
	{
		get { return parentViewContainer; }
		set { parentViewContainer = value; }
	}

	#endregion

	#region Layout

	/// <summary>
	/// The id the main window opens this window by; a DocumentViewContainerId boxed as an int.
	/// </summary>
	public virtual object ModelViewContainerId
	{
		get { return null; }
	}

	/// <summary>
	/// Values the window and its views keep with the window layout.
	/// </summary>
	public Preferences ViewContainerData
	{
		get { return viewContainerData; }
	}

	public virtual ContainerRecord GetContainerLayoutData()
	{
		ContainerRecord layout = new ContainerRecord(ModelViewContainerId, viewContainerData);
		layout.IsActive = MdiParent != null && MdiParent.ActiveMdiChild == this;
		return layout;
	}

	public void RestoreLayout(ContainerRecord layoutData)
	{
		bool loaded = false;
		if (layoutData != null && layoutData.Data is Preferences)
		{
			viewContainerData = (Preferences)layoutData.Data;
			loaded = true;
		}
		OnViewContainerDataLoaded(loaded);
	}

	/// <summary>
	/// Called after the view data has been restored; loadingSucceeded is false when there was none.
	/// </summary>
	protected virtual void OnViewContainerDataLoaded(bool loadingSucceeded)
	{
	}

	#endregion
}
