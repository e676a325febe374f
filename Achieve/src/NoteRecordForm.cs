/*
 * Lets the user edit one note record in a form built around a single detail tab. The constructor
 * builds the layout, then selects and registers the note whose NoteId equals the id passed in.
 * Only after that does it call CommonInitialization. Commands go first to a static attribute
 * router that every instance shares, and fall back to the base form. The caption comes from the
 * hosted page's title. The nested page base gives pages typed access back to this form and to its
 * NoteItem record through InformationForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Dalriza.Record;
/// <summary>
/// Editing form for a single note record, selected by its NoteId and shown on one detail tab.
/// </summary>
public class NoteRecordForm : DocumentInformationForm{
    /// <summary>
    /// The class-level router gets the command first; the base form handles it only when the router
    /// returns false.
    /// </summary>
    protected override bool RouteFormCommand(CommandInfo ctx, CommandHandleCode code, object commandData){
        bool changed = CommandRouter.Handle(this, ctx, code, commandData);
        if (!changed){
            changed = base.RouteFormCommand(ctx, code, commandData);
        }
        // The flag comes from whichever handler ran last, so a true from the router skips the base
        // form entirely.
        return changed;
    }
    /// <summary>
    /// InitializeComponent runs first so that detailPage and the other controls exist before any
    /// later step refers to them.
    /// </summary>
    public NoteRecordForm(DocumentModel epl, object id, bool boss) : base(epl, boss){
        InitializeComponent();
        // The criteria match exactly one note, the row whose NoteId equals the id passed in.
        RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
        selectCriteria.AddFilter("NoteId", RecordFilterOperator.EqualTo, id);
        DetailRecordCriteria = selectCriteria;
        // The Notes table is registered with the same id the filter matches on, so the criteria
        // and the main record point at the same row.
        RegisterMainRecordTable(epl.GetDatabase().Notes, id);
        // This form edits the record without a cloned database.
        RequiresDatabaseClone = false;
        // CommonInitialization is called last, after the criteria, the main table and the clone
        // flag are all set.
        CommonInitialization();
    }
    protected override void InitializeFormControls() {
        AddStandardMenus(true, -1, false, false, false, false);
        // The page is registered as tab 0 and made active before the base form initializes its
        // controls.
        RegisterTab(0, this.detailPage);
        SetActiveTab(this.detailPage);
        base.InitializeFormControls();
    }
    protected override void UpdateCaption() {
        string oldCaption = CurrentCaption;
        // The caption follows the title typed on the page, so a title "Budget" gives "Budget -
        // Note".
        string newCaption = detailPage.DetailSyncEnabled() + " - Note";
        // Text is set only when the caption changes, which avoids redundant updates on each
        // refresh.
        if (oldCaption != newCaption) {
            Text = newCaption;
        }
        // The base caption update runs every time, whether or not Text changed.
        base.UpdateCaption();
    }
    protected override void UpdateDocumentViews() {
        // The base views are refreshed before the document is told about the model-level change.
        base.UpdateDocumentViews();
        // Document can be null, so the model-level change notice is sent only when a document is
        // attached.
        if (Document != null){
            Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
        }
    }
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    protected override global::Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager {
        get {return toolbarManager;}
    }
    protected override global::Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar {get{return statusBarControl;}}
    protected override global::ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip {get{return tabStripControl;}}
    /// <summary>
    /// Fixed identifier that the base form uses for this form type.
    /// </summary>
    protected override global::System.Int32 ApplicationFormId {get{return 220;}}
    /// <summary>
    /// The cast throws if Record holds another type. A null Record comes back as null.
    /// </summary>
    protected NoteItem GetRecord(){return (NoteItem)Record;}
    protected void SetRecord(NoteItem value){Record = value;}
    /// <summary>
    /// Lays out a 640 by 403 client area with three docked toolbars, a status bar and a tab strip
    /// whose single page hosts detailPage.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MenuBarToolbar");
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainToolbar");
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("CurrentRecordToolbar");
        ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
        this.statusBarControl = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
        this.toolbarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
        this.tabPanel = new System.Windows.Forms.Panel();
        this.detailPage = new NoteRecordPage();
        this.leftDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.rightDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.topDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.bottomDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.tabStripControl = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
        this.detailTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        ((System.ComponentModel.ISupportInitialize)(this.toolbarManager)).BeginInit();
        this.tabPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tabStripControl)).BeginInit();
        this.tabStripControl.SuspendLayout();
        this.detailTabPage.SuspendLayout();
        this.SuspendLayout();
        this.statusBarControl.Location = new System.Drawing.Point(0, 380);
        this.statusBarControl.Name = "statusBar";
        this.statusBarControl.Size = new System.Drawing.Size(640, 23);
        this.statusBarControl.TabIndex = 0;
        this.statusBarControl.Text = "ultraStatusBar1";
        this.toolbarManager.DesignerFlags = 1;
        this.toolbarManager.DockWithinContainer = this;
        this.toolbarManager.ShowFullMenusDelay = 500;
        ultraToolbar1.DockedColumn = 0;
        ultraToolbar1.DockedRow = 0;
        ultraToolbar1.IsMainMenuBar = true;
        ultraToolbar1.Text = "MenuBarToolbar";
        ultraToolbar2.DockedColumn = 0;
        ultraToolbar2.DockedRow = 1;
        ultraToolbar2.Text = "MainToolbar";
        ultraToolbar3.DockedColumn = 1;
        ultraToolbar3.DockedRow = 1;
        ultraToolbar3.Text = "CurrentRecordToolbar";
        this.toolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3});
        this.tabPanel.Controls.Add(this.tabStripControl);
        this.tabPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabPanel.Location = new System.Drawing.Point(0, 42);
        this.tabPanel.Name = "ContainerBaseControlFormPanel";
        this.tabPanel.Size = new System.Drawing.Size(640, 338);
        this.tabPanel.TabIndex = 1;
        ((DetailRecordController)this.detailPage).DetailSyncEnabled = true;
        this.detailPage.Dock = System.Windows.Forms.DockStyle.Fill;
        this.detailPage.InformationForm = null;
        this.detailPage.Location = new System.Drawing.Point(0, 0);
        this.detailPage.Name = "noteControl1";
        this.detailPage.Size = new System.Drawing.Size(640, 316);
        this.detailPage.TabIndex = 1;
        this.leftDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.leftDock.BackColor = System.Drawing.SystemColors.Control;
        this.leftDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
        this.leftDock.ForeColor = System.Drawing.SystemColors.ControlText;
        this.leftDock.Location = new System.Drawing.Point(0, 42);
        this.leftDock.Name = "ContainerBaseControlFormToolbarsDockAreaLeft";
        this.leftDock.Size = new System.Drawing.Size(0, 338);
        this.leftDock.ToolbarsManager = this.toolbarManager;
        this.rightDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.rightDock.BackColor = System.Drawing.SystemColors.Control;
        this.rightDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
        this.rightDock.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rightDock.Location = new System.Drawing.Point(640, 42);
        this.rightDock.Name = "ContainerBaseControlFormToolbarsDockAreaRight";
        this.rightDock.Size = new System.Drawing.Size(0, 338);
        this.rightDock.ToolbarsManager = this.toolbarManager;
        this.topDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.topDock.BackColor = System.Drawing.SystemColors.Control;
        this.topDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
        this.topDock.ForeColor = System.Drawing.SystemColors.ControlText;
        this.topDock.Location = new System.Drawing.Point(0, 0);
        this.topDock.Name = "ContainerBaseControlFormToolbarsDockAreaTop";
        this.topDock.Size = new System.Drawing.Size(640, 42);
        this.topDock.ToolbarsManager = this.toolbarManager;
        this.bottomDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.bottomDock.BackColor = System.Drawing.SystemColors.Control;
        this.bottomDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
        this.bottomDock.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bottomDock.Location = new System.Drawing.Point(0, 380);
        this.bottomDock.Name = "ContainerBaseControlFormToolbarsDockAreaBottom";
        this.bottomDock.Size = new System.Drawing.Size(640, 0);
        this.bottomDock.ToolbarsManager = this.toolbarManager;
        this.tabStripControl.AutoSetFocusOnClick = true;
        this.tabStripControl.Controls.Add(this.detailTabPage);
        this.tabStripControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabStripControl.Location = new System.Drawing.Point(0, 0);
        this.tabStripControl.Name = "tabStrip";
        this.tabStripControl.Renderer = visualStudio2005ToolWindowTabStripRenderer1;
        this.tabStripControl.Size = new System.Drawing.Size(640, 338);
        this.tabStripControl.TabIndex = 0;
        this.detailTabPage.Anchor = AnchorStyles.None;
        this.detailTabPage.Controls.Add(this.detailPage);
        this.detailTabPage.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this.detailTabPage.Location = new System.Drawing.Point(0, 22);
        this.detailTabPage.Name = "noteControl1TabItem";
        this.detailTabPage.Size = new System.Drawing.Size(640, 316);
        this.detailTabPage.TabIndex = 0;
        this.detailTabPage.Text = "Notes";
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(640, 403);
        this.Controls.Add(this.tabPanel);
        this.Controls.Add(this.leftDock);
        this.Controls.Add(this.rightDock);
        this.Controls.Add(this.topDock);
        this.Controls.Add(this.bottomDock);
        this.Controls.Add(this.statusBarControl);
        this.MinimumSize = new System.Drawing.Size(568, 440);
        this.Name = "ContainerBaseControlForm";
        this.Text = "ContainerBaseControlForm";
        ((System.ComponentModel.ISupportInitialize)(this.toolbarManager)).EndInit();
        this.tabPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.tabStripControl)).EndInit();
        this.tabStripControl.ResumeLayout(false);
        this.detailTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    /// <summary>
    /// The router is built once per type and shared by every instance of this form.
    /// </summary>
    static NoteRecordForm() {
        // The router is built for this type with both remaining arguments null, before any
        // instance can route a command.
        CommandRouter = new AttributeCommandRouter(typeof(NoteRecordForm), null, null);
    }
    public class NoteRecordFormPageBase : DetailRecordController {
        /// <summary>
        /// Valid only after InformationForm has been set to a NoteRecordForm; otherwise the cast
        /// fails or returns null.
        /// </summary>
        protected NoteRecordForm DetailSyncEnabled() {
            return (NoteRecordForm)InformationForm;
        }
        /// <summary>
        /// This goes through DetailSyncEnabled, so it has the same precondition and adds the cast
        /// of Record to NoteItem.
        /// </summary>
        protected NoteItem TypedInformationForm() {
            return (NoteItem)DetailSyncEnabled().Record;
        }
        public NoteRecordFormPageBase() {
        }
    }
    /// <summary>
    /// This field is static and is assigned once in the static constructor.
    /// </summary>
    private static AttributeCommandRouter CommandRouter;
    private System.ComponentModel.IContainer components;
    private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBarControl;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarManager;
    private System.Windows.Forms.Panel tabPanel;
    private NoteRecordPage detailPage;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDock;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDock;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDock;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDock;
    private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStripControl;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage detailTabPage;
}
