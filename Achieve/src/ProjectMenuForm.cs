/*
 * Builds a form that hosts a ContactListForm view under a main menu bar run by a toolbars manager.
 * The constructor builds the controls and registers the manager with the base form.
 * CreateChildView parents the view to this form and docks it to fill. Dispose releases the
 * component container that holds the manager.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;

using Dalriza.Record;

using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;

/// <summary>
/// Hosts the child view together with its menu.
/// </summary>
public class ProjectMenuForm : ViewContainerForm {
    /// <summary>
    /// Default public constructor
    /// </summary>
    /// <param name="host"></param>
    /// <param name="noReadLock"></param>
    public ProjectMenuForm(DocumentModel host, bool noReadLock) : base(host, noReadLock) {
        InitializeComponent();
        // The manager is registered after InitializeComponent, because only then does it exist.
        RegisterToolbarsManager(menuToolbarsManager);
    }

    /// <summary>
    /// Aggregate the child form
    /// </summary>
    protected override ChildViewBase CreateChildView(DocumentModel host) {
        // The child view is kept in a field and filled to fill this host form.
        childView = new ContactListForm(host);

        // Fill docking sizes the view to the client area that the toolbar dock areas leave.
        childView.Parent = this;
        childView.Dock = DockStyle.Fill;

        return childView;
    }

    /// <summary>
    /// Dispose the form and any children they've added
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose( bool disposing ) {
        // Components are released only on explicit disposal, not during finalization.
        if( disposing ) {
            // The menu container owns the toolbars manager, so disposing it releases that manager.
            if (menuContainer != null) menuContainer.Dispose();			
        }

        base.Dispose( disposing );
    }

    /// <summary>
    /// A fixed container id, 8, identifies this view container.
    /// </summary>
    public override object ModelViewContainerId { get { return (int)DocumentViewContainerId.Contacts; } }


	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer menuContainer;

    /// <summary>
    /// There is one dock area per form edge, all bound to the manager; menuDockArea is the left
    /// edge.
    /// </summary>
    private UltraToolbarsManager menuToolbarsManager;
    private UltraToolbarsDockArea menuDockArea;
    private UltraToolbarsDockArea topDockArea;
    private UltraToolbarsDockArea rightDockArea;
    private UltraToolbarsDockArea bottomDockArea;
    private ContactListForm childView;

    /// <summary>
    /// Each tool is created twice with the same key: one instance goes on the bar or a popup, the
    /// other into the manager's tool list with its captions. The top area is 22 high, so the left
    /// and right areas start at y 22 with height 263 − 22 = 241.
    /// </summary>
    private void InitializeComponent() 
    {
        this.menuContainer = new System.ComponentModel.Container();
        Infragistics.Win.UltraWinToolbars.UltraToolbar mainMenuBar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
        Infragistics.Win.UltraWinToolbars.PopupMenuTool journalMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
        Infragistics.Win.UltraWinToolbars.PopupMenuTool emEditMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
        Infragistics.Win.UltraWinToolbars.ButtonTool validateJournalAplicationItem = new Infragistics.Win.UltraWinToolbars.ButtonTool("Command_ValidateJournals");
        Infragistics.Win.UltraWinToolbars.ButtonTool validateJournalAplication = new Infragistics.Win.UltraWinToolbars.ButtonTool("Command_ValidateJournals");
        Infragistics.Win.UltraWinToolbars.PopupMenuTool actionsMenuInBar = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool actionsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool scheduleAppointmentInMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool(Dalriza.Achieve.Commands.ContactActionsScheduleAppointment.ToString());
        Infragistics.Win.UltraWinToolbars.ButtonTool scheduleAppointment = new Infragistics.Win.UltraWinToolbars.ButtonTool(Dalriza.Achieve.Commands.ContactActionsScheduleAppointment.ToString());
        this.menuToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.menuContainer);
        this.menuDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        ((System.ComponentModel.ISupportInitialize)(this.menuToolbarsManager)).BeginInit();
        this.SuspendLayout();
        // 
        // menuToolbarsManager
        // 
        this.menuToolbarsManager.DockWithinContainer = this;
        this.menuToolbarsManager.ShowFullMenusDelay = 500;
        mainMenuBar.DockedColumn = 0;
        mainMenuBar.DockedRow = 0;
        mainMenuBar.IsMainMenuBar = true;
        mainMenuBar.Text = "MainMenu";
        mainMenuBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                                                                journalMenu});
        mainMenuBar.Tools.Add(actionsMenuInBar);
        this.menuToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
                                                                mainMenuBar});
        // 
        // emEditMenu
        // 
        emEditMenu.SharedProps.Caption = "Edit";
        emEditMenu.SharedProps.Category = "Edit";
        emEditMenu.SharedProps.CustomizerCaption = "EditMenu";
        emEditMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                                                                                      validateJournalAplicationItem });           
        // 
        // validateJournalAplication
        // 
        validateJournalAplication.SharedProps.Caption = "Validate Journal Application...";
        validateJournalAplication.SharedProps.Category = "Edit";
        validateJournalAplication.SharedProps.CustomizerCaption = "ValidateJournalAplication";
        validateJournalAplication.SharedProps.MergeOrder = 5;
        this.menuToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                                                                                 emEditMenu,
                                                                                 validateJournalAplication});
        actionsMenu.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓘᓗᓜ");
        actionsMenu.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        actionsMenu.Tools.Add(scheduleAppointmentInMenu);
        scheduleAppointment.SharedProps.Caption = "&Schedule Appointment...";
        scheduleAppointment.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        this.menuToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                                                                                 actionsMenu,
                                                                                 scheduleAppointment});
        // 
        // menuDockArea
        // 
        this.menuDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.menuDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.menuDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
        this.menuDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.menuDockArea.Location = new System.Drawing.Point(0, 22);
        this.menuDockArea.Name = "_LeftDockArea";
        this.menuDockArea.Size = new System.Drawing.Size(0, 241);
        this.menuDockArea.ToolbarsManager = this.menuToolbarsManager;
        // 
        // rightDockArea
        // 
        this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
        this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rightDockArea.Location = new System.Drawing.Point(292, 22);
        this.rightDockArea.Name = "_RightDockArea";
        this.rightDockArea.Size = new System.Drawing.Size(0, 241);
        this.rightDockArea.ToolbarsManager = this.menuToolbarsManager;
        // 
        // topDockArea
        // 
        this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
        this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.topDockArea.Location = new System.Drawing.Point(0, 0);
        this.topDockArea.Name = "_TopDockArea";
        this.topDockArea.Size = new System.Drawing.Size(292, 22);
        this.topDockArea.ToolbarsManager = this.menuToolbarsManager;
        // 
        // bottomDockArea
        // 
        this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
        this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bottomDockArea.Location = new System.Drawing.Point(0, 263);
        this.bottomDockArea.Name = "_BottomDockArea";
        this.bottomDockArea.Size = new System.Drawing.Size(292, 0);
        this.bottomDockArea.ToolbarsManager = this.menuToolbarsManager;
        // 
        // JournalEditFormComponent
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(292, 263);
        this.Controls.Add(this.menuDockArea);
        this.Controls.Add(this.rightDockArea);
        this.Controls.Add(this.topDockArea);
        this.Controls.Add(this.bottomDockArea);
        this.Name = "JournalEditFormComponent";
        this.Text = "JournalComponent";
        ((System.ComponentModel.ISupportInitialize)(this.menuToolbarsManager)).EndInit();
        this.ResumeLayout(false);

    }
}
