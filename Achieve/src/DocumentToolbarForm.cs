/*
 * Hosts a DocumentView beneath a toolbars manager with four dock areas. The constructor builds the
 * controls, attaches the document, registers the toolbars manager with the base class, raises the
 * document-changed notice and then creates the view. EnsureDocumentView and CreateDocumentView
 * share the documentView field, and EnsureDocumentView makes the view at most once.
 * ModelViewContainerId identifies this form as the LifePlan container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

#region Class DocumentToolbarForm

/// <summary>
/// Form that hosts a document view under four toolbar dock areas managed by one toolbars manager.
/// </summary>
public class DocumentToolbarForm : DocumentFormBase, IFindObjectDisplay
{

	/// <summary>
	/// Order matters: the dock areas must exist before the manager is registered, and the document
	/// view is created last so it fills the space the dock areas leave.
	/// </summary>
	public DocumentToolbarForm(DocumentModel pDocument, bool forParent)
	{
		InitializeComponent();
		
		SetDocument(pDocument);
		
		RegisterToolbarsManager (toolbarsManager);
		
		OnDocumentChanged (true);
		
		EnsureDocumentView ();
	}
		
	public bool ShowFindObject (Object pObject)
	{
		// Reports every object as shown, without examining it.
		return true;
	}

	/// <summary>
	/// Creates the view only once; later calls do nothing while documentView is set.
	/// </summary>
	public void EnsureDocumentView ()
	{
		if (documentView == null)
		{
			// CreateDocumentView already sets documentView, and the field is then attached,
			// announced to the base class and raised.
			documentView = CreateDocumentView (FrameDoc());
			AddChildView (documentView);
			OnClientViewLoaded (documentView);
			// A docked control placed later in the z-order is laid out after the others. Bringing
			// the Fill view to the front therefore gives it only the space the dock areas leave.
			documentView.BringToFront();
		}
	}
		
	/// <summary>
	/// Also assigns documentView itself, so a caller outside EnsureDocumentView still leaves the
	/// field set.
	/// </summary>
	protected DocumentView CreateDocumentView (DocumentModel pDoc)
	{
		documentView = new DocumentView (pDoc);
		documentView.Parent = this;
		documentView.Dock = DockStyle.Fill;
		
		return documentView;
	}
	
	/// <summary>
	/// Disposing the container also disposes the toolbars manager created in it.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		
		base.Dispose (disposing);
	}
	
	public override Object ModelViewContainerId
	{
		get 
		{			
			// The enum value is cast to int and returned boxed as the id.
			return (int)DocumentViewContainerId.LifePlan;
		}
	}
	
	#region Private Code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
			this.SuspendLayout();
			// 
			// toolbarsManager
			// 
			this.toolbarsManager.DesignerFlags = 1;
			this.toolbarsManager.DockWithinContainer = this;
			this.toolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			// 
			// leftDockArea
			// 
			this.leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
			this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
			this.leftDockArea.Location = new System.Drawing.Point(0, 0);
			this.leftDockArea.Name = "_mobjClientToolbarsManager_Toolbars_Dock_Area_Left";
			this.leftDockArea.Size = new System.Drawing.Size(0, 263);
			this.leftDockArea.ToolbarsManager = this.toolbarsManager;
			// 
			// rightDockArea
			// 
			this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
			this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rightDockArea.Location = new System.Drawing.Point(292, 0);
			this.rightDockArea.Name = "_mobjClientToolbarsManager_Toolbars_Dock_Area_Right";
			this.rightDockArea.Size = new System.Drawing.Size(0, 263);
			this.rightDockArea.ToolbarsManager = this.toolbarsManager;
			// 
			// topDockArea
			// 
			this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
			this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
			this.topDockArea.Location = new System.Drawing.Point(0, 0);
			this.topDockArea.Name = "_mobjClientToolbarsManager_Toolbars_Dock_Area_Top";
			this.topDockArea.Size = new System.Drawing.Size(292, 0);
			this.topDockArea.ToolbarsManager = this.toolbarsManager;
			// 
			// bottomDockArea
			// 
			this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
			this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bottomDockArea.Location = new System.Drawing.Point(0, 263);
			this.bottomDockArea.Name = "_mobjClientToolbarsManager_Toolbars_Dock_Area_Bottom";
			this.bottomDockArea.Size = new System.Drawing.Size(292, 0);
			this.bottomDockArea.ToolbarsManager = this.toolbarsManager;
			// 
			// DocumentToolbarForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 263);
			this.Controls.Add(this.leftDockArea);
			this.Controls.Add(this.rightDockArea);
			this.Controls.Add(this.topDockArea);
			this.Controls.Add(this.bottomDockArea);
			this.Name = "AchieveApplicationFrame";
			this.Text = "AchieveApplicationFrame";
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
			this.ResumeLayout(false);
		}
	#endregion

	/// <summary>
	/// toolbarsManager is created inside this container, so disposing components also disposes the
	/// manager.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
	private DocumentView documentView;
}

#endregion
