/*
 * Container view for the Goals area. Its designer code builds an empty toolbar manager docked
 * within the view and four dock areas bound to it. The constructor registers that manager and adds
 * the view to the outline menu, and CreateChildView supplies a StepListForm that fills the
 * remaining client area.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

/// <summary>
/// Hosts a StepListForm under a toolbar manager that docks on all four sides of this view.
/// </summary>
public class ToolbarHostView: ViewContainerForm 
{
	public ToolbarHostView(DocumentModel neuron, bool executive) : base(neuron, executive)
	{
		InitializeComponent();
		// The toolbar manager is registered after InitializeComponent, because only then does it
		// exist.
		RegisterToolbarsManager(toolbarsManager2);
		AddViewInOutlineMenu(toolbarsManager2);
	}

	protected override ChildViewBase CreateChildView(DocumentModel neuron)
	{
		// The child fills whatever client area the four dock areas leave free.
		childView = new StepListForm(neuron);
		childView.Parent = this;
		childView.Dock = DockStyle.Fill;
		return childView;
	}

	/// <summary>
	/// toolbarsManager2 was created inside componentContainer, so disposing the container also
	/// disposes the manager before the base form is disposed.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (componentContainer != null)
				componentContainer.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Properties
	public override object ModelViewContainerId
	{
		// Every instance reports the same container id, Goals.
		get { return (int)DocumentViewContainerId.Goals; }
	}
	#endregion

	private void InitializeComponent()
	{
		this.componentContainer = new System.ComponentModel.Container();
		this.toolbarsManager2 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.componentContainer);
		this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager2)).BeginInit();
		this.SuspendLayout();
		// 
		// toolbarsManager2
		// 
		this.toolbarsManager2.DockWithinContainer = this;
		// 
		// leftDockArea
		// 
		this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.leftDockArea.Location = new System.Drawing.Point(0, 0);
		this.leftDockArea.Name = StringDecoder.Decode("ᓈᒰᓘᓊᓕᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		this.leftDockArea.Size = new System.Drawing.Size(0, 263);
		this.leftDockArea.ToolbarsManager = this.toolbarsManager2;
		// 
		// rightDockArea
		// 
		this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.rightDockArea.Location = new System.Drawing.Point(328, 0);
		this.rightDockArea.Name = StringDecoder.Decode("ᓈᒰᓘᓊᓕᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		this.rightDockArea.Size = new System.Drawing.Size(0, 263);
		this.rightDockArea.ToolbarsManager = this.toolbarsManager2;
		// 
		// topDockArea
		// 
		this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.topDockArea.Location = new System.Drawing.Point(0, 0);
		this.topDockArea.Name = StringDecoder.Decode("ᓈᒰᓘᓊᓕᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		this.topDockArea.Size = new System.Drawing.Size(328, 0);
		this.topDockArea.ToolbarsManager = this.toolbarsManager2;
		// 
		// bottomDockArea
		// 
		this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bottomDockArea.Location = new System.Drawing.Point(0, 263);
		this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒰᓘᓊᓕᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		this.bottomDockArea.Size = new System.Drawing.Size(328, 0);
		this.bottomDockArea.ToolbarsManager = this.toolbarsManager2;
		// 
		// ToolbarHostView
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(328, 263);
		this.Controls.Add(this.leftDockArea);
		this.Controls.Add(this.rightDockArea);
		this.Controls.Add(this.topDockArea);
		this.Controls.Add(this.bottomDockArea);
		this.Name = StringDecoder.Decode("ᒰᓘᓊᓕᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ");
		this.Text = StringDecoder.Decode("ᒰᓘᓊᓕᓜ");
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager2)).EndInit();
		this.ResumeLayout(false);
	}

	/// <summary>
	/// These fields are assigned only in InitializeComponent; childView is assigned when the base
	/// class calls CreateChildView.
	/// </summary>
	private System.ComponentModel.IContainer componentContainer;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager2;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
	private StepListForm childView;
}
