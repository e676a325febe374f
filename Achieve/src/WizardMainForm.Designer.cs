using System.Collections;
using Infragistics.Win.UltraWinToolbars;

// The designer half of the next action capture wizard: its controls and their layout. The wizard's
// one page (ProjectItemEditor) sits on a tab strip between the menu bar and the status bar.
public partial class WizardMainForm
{
	private static AttributeCommandRouter commandRouter;

	private System.ComponentModel.IContainer ownedResource;
	private ArrayList pendingRecords;
	private UltraToolbarsManager toolbarsManagerControl;
	private UltraToolbarsDockArea leftDockArea;
	private UltraToolbarsDockArea rightDockArea;
	private UltraToolbarsDockArea topDockArea;
	private UltraToolbarsDockArea bottomDockArea;
	private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBarControl;
	private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStripControl;
	private ActiproSoftware.UIStudio.TabStrip.TabStripPage mainTabPage;
	private ProjectItemEditor mainTabControl;

	private void InitializeComponent()
	{
		this.ownedResource = new System.ComponentModel.Container();
		UltraToolbar mainMenu = new UltraToolbar("MenuToolbar");
		this.toolbarsManagerControl = new UltraToolbarsManager(this.ownedResource);
		this.leftDockArea = new UltraToolbarsDockArea();
		this.rightDockArea = new UltraToolbarsDockArea();
		this.topDockArea = new UltraToolbarsDockArea();
		this.bottomDockArea = new UltraToolbarsDockArea();
		this.statusBarControl = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this.tabStripControl = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		this.mainTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.mainTabControl = new ProjectItemEditor();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManagerControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStripControl)).BeginInit();
		this.tabStripControl.SuspendLayout();
		this.mainTabPage.SuspendLayout();
		this.SuspendLayout();
		// toolbarsManagerControl
		this.toolbarsManagerControl.DockWithinContainer = this;
		this.toolbarsManagerControl.ShowFullMenusDelay = 500;
		mainMenu.DockedColumn = 0;
		mainMenu.DockedRow = 0;
		mainMenu.IsMainMenuBar = true;
		mainMenu.Text = "Main Menu";
		this.toolbarsManagerControl.Toolbars.AddRange(new UltraToolbar[] { mainMenu });
		// dock areas
		this.leftDockArea.DockedPosition = DockedPosition.Left;
		this.leftDockArea.ToolbarsManager = this.toolbarsManagerControl;
		this.rightDockArea.DockedPosition = DockedPosition.Right;
		this.rightDockArea.ToolbarsManager = this.toolbarsManagerControl;
		this.topDockArea.DockedPosition = DockedPosition.Top;
		this.topDockArea.ToolbarsManager = this.toolbarsManagerControl;
		this.bottomDockArea.DockedPosition = DockedPosition.Bottom;
		this.bottomDockArea.ToolbarsManager = this.toolbarsManagerControl;
		// statusBarControl
		this.statusBarControl.Name = "statusBarControl";
		this.statusBarControl.Size = new System.Drawing.Size(712, 23);
		// mainTabControl
		((DetailRecordController)this.mainTabControl).DetailSyncEnabled = true;
		this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mainTabControl.Name = "mainTabControl";
		// mainTabPage
		this.mainTabPage.Controls.Add(this.mainTabControl);
		this.mainTabPage.Key = "NextActionsPage";
		this.mainTabPage.Name = "mainTabPage";
		this.mainTabPage.Text = "Next Actions";
		// tabStripControl
		this.tabStripControl.Controls.Add(this.mainTabPage);
		this.tabStripControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabStripControl.Name = "tabStripControl";
		this.tabStripControl.Renderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
		// WizardMainForm
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(712, 480);
		this.Controls.Add(this.tabStripControl);
		this.Controls.Add(this.leftDockArea);
		this.Controls.Add(this.rightDockArea);
		this.Controls.Add(this.topDockArea);
		this.Controls.Add(this.bottomDockArea);
		this.Controls.Add(this.statusBarControl);
		this.Name = "WizardMainForm";
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManagerControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStripControl)).EndInit();
		this.tabStripControl.ResumeLayout(false);
		this.mainTabPage.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
