/*
 * Builds a view container form whose child view is created by reflection from a stored type. The
 * form's toolbars manager docks toolbars on all four edges of the form. The constructor stores the
 * id and the type, builds the dock areas, names the form after its runtime type and registers the
 * manager with the base form.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

/// <summary>
/// Hosts a view, made from its type, under a toolbar manager that docks on all four sides of this
/// window: the container of the views that have no container of their own (resources, time charts,
/// file organizer).
/// </summary>
public class ToolbarViewContainer : ViewContainerForm
{
	private DocumentViewContainerId containerId;
	private System.Type childViewType;

	public ToolbarViewContainer(DocumentModel document, bool isInDialog, DocumentViewContainerId containerId, string text, System.Type childViewType) : base(document, isInDialog)
	{
		this.containerId = containerId;
		this.childViewType = childViewType;
		InitializeComponent();
		this.Name = GetType().Name;
		this.Text = text;
		RegisterToolbarsManager(toolbarsManager);
	}

	protected override ChildViewBase CreateChildView(DocumentModel document)
	{
		// childViewType must derive from ChildViewBase and have a public constructor that accepts
		// the document, or this line throws.
		ChildViewBase childView = (ChildViewBase)System.Activator.CreateInstance(childViewType, document);
		childView.Parent = this;
		childView.Dock = DockStyle.Fill;
		return childView;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	public override object ModelViewContainerId
	{
		// Returns the enum's value as a boxed int, so callers see an int rather than a
		// DocumentViewContainerId.
		get { return (int)containerId; }
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.toolbarsManager = new UltraToolbarsManager(this.components);
		this.leftDockArea = new UltraToolbarsDockArea();
		this.rightDockArea = new UltraToolbarsDockArea();
		this.topDockArea = new UltraToolbarsDockArea();
		this.bottomDockArea = new UltraToolbarsDockArea();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
		this.SuspendLayout();
		this.toolbarsManager.DockWithinContainer = this;
		this.toolbarsManager.DockWithinContainerBaseType = typeof(ViewContainerForm);
		this.leftDockArea.DockedPosition = DockedPosition.Left;
		this.leftDockArea.ToolbarsManager = this.toolbarsManager;
		this.rightDockArea.DockedPosition = DockedPosition.Right;
		this.rightDockArea.ToolbarsManager = this.toolbarsManager;
		this.topDockArea.DockedPosition = DockedPosition.Top;
		this.topDockArea.ToolbarsManager = this.toolbarsManager;
		this.bottomDockArea.DockedPosition = DockedPosition.Bottom;
		this.bottomDockArea.ToolbarsManager = this.toolbarsManager;
		this.ClientSize = new System.Drawing.Size(560, 320);
		this.Controls.Add(this.leftDockArea);
		this.Controls.Add(this.rightDockArea);
		this.Controls.Add(this.topDockArea);
		this.Controls.Add(this.bottomDockArea);
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
		this.ResumeLayout(false);
	}

	private System.ComponentModel.IContainer components;
	private UltraToolbarsManager toolbarsManager;
	private UltraToolbarsDockArea leftDockArea;
	private UltraToolbarsDockArea rightDockArea;
	private UltraToolbarsDockArea topDockArea;
	private UltraToolbarsDockArea bottomDockArea;
}
