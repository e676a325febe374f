/*
 * Runs the project task capture wizard, whose one page holds a project's tasks. The form works on
 * a cloned database, and on load copies into it the current project's tasks from the main
 * database. The current project id starts as the project picked or created by
 * DocumentModel.GetCaptureProject. The page reads and changes that id through GetProjectId and
 * SetProjectId as the wizard moves between projects. Commands go first to a router shared by every
 * instance and built once from this type.
 */
using System;
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Dalriza.Record;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

public partial class ProjectForm : WizardForm {
    #region "Event Routing"
    /// <summary>
    /// The attribute router gets the first chance at each command, and the base form sees it only
    /// when the router reports it unhandled.
    /// </summary>
    protected override bool RouteFormCommand(CommandInfo subordinate, CommandHandleCode code, Object data) {
        bool handled = commandRouter.Handle(this, subordinate, code, data);
        if (handled == false) {
            handled = base.RouteFormCommand(subordinate, code, data);
        }
        return handled;
    }
    #endregion
    #region "Command Handling"

    public override long GetCommandContextId() {
        return (long)Dalriza.Achieve.CommandContexts.ProjectTaskCaptureWizard;
    }
    #endregion

    public ProjectForm(DocumentModel controller, Object _p_infoItemId) : base(controller, false) {
        InitializeComponent();

        // This is set before CommonInitialization, so the setting is already in place while that
        // call runs.
        RequiresDatabaseClone = true;
        CommonInitialization();

        SetDirty(false);

        // GetCaptureProject(true) falls back to a newly created project, so the constructor always
        // ends with a project id, even when nothing is selected.
        currentProjectId = Document.GetCaptureProject(true).ProjectId;
    }

    protected override void InitializeFormControls() {
        AddStandardMenus(false, -1, false, false, false, false);
        AddWizardMenu(2, false, true);
        // The tasks page is the only registered tab. It is made active before
        // base.InitializeFormControls runs.
        RegisterTab(0L,
            tasksPage);
        SetActiveTab(
            tasksPage);
        base.InitializeFormControls();
    }
    protected override bool LoadFormGeneralData() {
        base.LoadFormGeneralData();

        // The filter keeps only the rows whose project id equals currentProjectId, so only that
        // project's tasks are copied from MainDatabase into ClonedDatabase.
        RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
        selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equals, 
                currentProjectId);

        ClonedDatabase.Tasks.LoadRecords(
                MainDatabase.Tasks, selectCriteria);
        // It reports success unconditionally, even when the project has no tasks to copy.
        return true;
    }

    protected override void SaveFormGeneralData() {
        base.SaveFormGeneralData();
    }

    protected override void UpdateDocumentViews() {
        // BeginUpdate is paired with EndUpdate in finally, so EndUpdate still runs if either
        // notification throws.
        if (Document != null) {
            Document.BeginUpdate();
            try {
                Document.UpdateDocumentViews(null, 
                        DocumentChangeLevel.Model);
                Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
            } finally {
                Document.EndUpdate();
            }
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) components.Dispose();
        }
        base.Dispose( disposing );
    }

    /// <summary>
    /// The page's UpdateItemInfo calls SetProjectId for each project the wizard shows.
    /// LoadFormGeneralData reads the field only once, so later changes affect the page's filtering
    /// and copying, not that first load.
    /// </summary>
    public System.Guid GetProjectId()
    {
        return currentProjectId;
    }

    public void SetProjectId(System.Guid projectId)
    {
        currentProjectId = projectId;
    }

    protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
    {
        get { return toolbarsManager; }
    }

    protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
    {
        get { return statusBar; }
    }

    protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
    {
        get { return tabStrip; }
    }

    protected override int ApplicationFormId
    {
        get { return 0xe6; }
    }

    /// <summary>
    /// A static constructor runs once per type, so all ProjectForm instances share this router.
    /// </summary>
    static ProjectForm() {
        commandRouter = new AttributeCommandRouter(typeof(ProjectForm), null, null);
    }

    /// <summary>
    /// A base for the wizard's pages. DetailSyncEnabled returns the hosting form cast to
    /// ProjectForm, and the cast throws if the page sits on any other kind of form.
    /// </summary>
    public class ProjectFormInformation : WizardForm.WizardPage {
        protected ProjectForm DetailSyncEnabled() {
            return (ProjectForm)base.InformationForm;
        }
        public ProjectFormInformation() : base() {
        }
    }
}

// The designer half of the project task capture wizard: its controls and their layout. The wizard's
// one page (ProjectStrategiesForm, the project's tasks) sits on a tab strip between the menu bar and
// the status bar, as in the next action capture wizard (WizardMainForm).
public partial class ProjectForm
{
	/// <summary>
	/// Static, and assigned only by the static constructor.
	/// </summary>
	private static AttributeCommandRouter commandRouter;

	private System.Guid currentProjectId;
	private System.ComponentModel.IContainer components;
	private UltraToolbarsManager toolbarsManager;
	private UltraToolbarsDockArea leftDockArea;
	private UltraToolbarsDockArea rightDockArea;
	private UltraToolbarsDockArea topDockArea;
	private UltraToolbarsDockArea bottomDockArea;
	private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
	private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip;
	private ActiproSoftware.UIStudio.TabStrip.TabStripPage tasksTabPage;
	private ProjectStrategiesForm tasksPage;

	/// <summary>
	/// Setup runs between BeginInit/SuspendLayout and EndInit/ResumeLayout, so layout is applied
	/// once at the end. The tab strip is added to Controls before the dock areas and status bar.
	/// WinForms docks later-added controls first, so the filling tab strip gets only the space they
	/// leave.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		UltraToolbar mainMenu = new UltraToolbar("MenuToolbar");
		UltraToolbar standardBar = new UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
		this.toolbarsManager = new UltraToolbarsManager(this.components);
		this.leftDockArea = new UltraToolbarsDockArea();
		this.rightDockArea = new UltraToolbarsDockArea();
		this.topDockArea = new UltraToolbarsDockArea();
		this.bottomDockArea = new UltraToolbarsDockArea();
		this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this.tabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		this.tasksTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.tasksPage = new ProjectStrategiesForm();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
		this.tabStrip.SuspendLayout();
		this.tasksTabPage.SuspendLayout();
		this.SuspendLayout();
		// toolbarsManager (toolbars)
		this.toolbarsManager.DockWithinContainer = this;
		this.toolbarsManager.ShowFullMenusDelay = 500;
		mainMenu.DockedColumn = 0;
		mainMenu.DockedRow = 0;
		mainMenu.IsMainMenuBar = true;
		mainMenu.Text = "Main Menu";
		standardBar.DockedColumn = 0;
		standardBar.DockedRow = 1;
		this.toolbarsManager.Toolbars.AddRange(new UltraToolbar[] { mainMenu, standardBar });
		// dock areas
		this.leftDockArea.DockedPosition = DockedPosition.Left;
		this.leftDockArea.ToolbarsManager = this.toolbarsManager;
		this.rightDockArea.DockedPosition = DockedPosition.Right;
		this.rightDockArea.ToolbarsManager = this.toolbarsManager;
		this.topDockArea.DockedPosition = DockedPosition.Top;
		this.topDockArea.ToolbarsManager = this.toolbarsManager;
		this.bottomDockArea.DockedPosition = DockedPosition.Bottom;
		this.bottomDockArea.ToolbarsManager = this.toolbarsManager;
		// statusBar (status bar)
		this.statusBar.Name = "statusBar";
		this.statusBar.Size = new System.Drawing.Size(712, 23);
		// tasksPage (the tasks page)
		tasksPage.DetailSyncEnabled = true;
		this.tasksPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tasksPage.Name = "tasksPage";
		// tasksTabPage
		this.tasksTabPage.Controls.Add(this.tasksPage);
		this.tasksTabPage.Key = "TasksPage";
		this.tasksTabPage.Name = "tasksTabPage";
		this.tasksTabPage.Text = "Tasks";
		// tabStrip (tab strip)
		this.tabStrip.Controls.Add(this.tasksTabPage);
		this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabStrip.Name = "tabStrip";
		this.tabStrip.Renderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
		// ProjectForm
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(712, 480);
		this.Controls.Add(this.tabStrip);
		this.Controls.Add(this.leftDockArea);
		this.Controls.Add(this.rightDockArea);
		this.Controls.Add(this.topDockArea);
		this.Controls.Add(this.bottomDockArea);
		this.Controls.Add(this.statusBar);
		this.Name = "ProjectForm";
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
		this.tabStrip.ResumeLayout(false);
		this.tasksTabPage.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}

/// <summary>
/// The project whose tasks the project task capture wizard (ProjectForm) captures.
/// </summary>
public partial class DocumentModel
{
    /// <summary>
    /// The first project selected in the main window's active view on this document; when none is
    /// selected and create is true, a new project is added to the document (as File > New Project
    /// does) and returned.
    /// </summary>
    public ProjectEntity GetCaptureProject(bool create)
    {
        foreach (Form form in Application.OpenForms)
        {
            // Only MDI containers are checked, through their active child. That child counts only
            // when it is a ViewContainerForm whose view shows this document.
            ViewContainerForm container = form.IsMdiContainer ? form.ActiveMdiChild as ViewContainerForm : null;
            if (container == null || container.ChildView == null || container.ChildView.GetModel() != this)
                continue;
            // Forms are searched in Application.OpenForms order, and the first ProjectEntity among
            // the selected records wins. Other selected records are skipped.
            foreach (object record in container.ChildView.GetSelectedRecords())
            {
                if (record is ProjectEntity)
                    return (ProjectEntity)record;
            }
        }
        if (!create)
            return null;
        // The new project is added through the document's command path rather than directly, as a
        // "New Project" item.
        ProjectEntity project = new ProjectEntity(GetDatabase());
        ExecuteCommand(new CreateItemCommand("New Project", project), true, null);
        return project;
    }
}
