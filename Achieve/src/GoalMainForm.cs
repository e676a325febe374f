/*
 * Hosts the goal information window for a project record: a tabbed form whose pages are detail and
 * grid controls for that record. A static attribute router handles this form's own commands before
 * the base form's routing. The constructor registers the Projects table, limits detail records to
 * the goal id of the record's goal record, and requests a cloned database. SwitchToProjectForm
 * turns the record into a project, saves it and reopens it in the project form. A nested
 * controller class gives detail pages the goal id.
 */
using System.Windows.Forms;

using Dalriza.Achieve.Model;
using Dalriza.Command;
using Dalriza.Record;

#region Main GoalMainForm
public class GoalMainForm: DocumentInformationForm, ICommandContext
{   private static AttributeCommandRouter commandHost;

    //---------------------------------------------------------------------------
    //   Local Members
    //---------------------------------------------------------------------------
    protected override bool RouteFormCommand(
		CommandInfo recipientForm,
		CommandHandleCode commandCode,
		object commandParametersObject)
	{			
		// check for my strictly-local commands first!
		bool bCommandHandled = commandHost.Handle(
			this, recipientForm, commandCode, commandParametersObject);
		// Base routing runs only when the local router did not handle the command, so a local
		// handler for a code takes precedence over the base form's.
		if (!bCommandHandled)
			bCommandHandled = base.RouteFormCommand(recipientForm, commandCode, commandParametersObject);
		return bCommandHandled;
	}
	public override long GetCommandContextId ()
	{   return (long)Dalriza.Achieve.CommandContexts.GoalInformation;
	}
	/// <summary>
	/// Project Form: the goal (or dream) becomes a project; the edits are saved and it opens in
	/// the project information form instead.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.GIFSwitchToProjectForm)]
	protected void SwitchToProjectForm(CommandInfo command)
	{   CurrentRecord.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Project;
		// After a failed Save nothing else happens: the form stays open, with ProjectType already
		// set to Project on the record.
		if (Save())
		{   DocumentModel document = Document;
			// Document and id are copied to locals before Close, so the reopen does not read them
			// from the closed form.
			object recordId = RecordId;
			Close();
			ViewFactory.OpenInformationForm(document, 20, recordId, typeof(ProjectRecordForm), false);
		}
	}
	//---------------------------------------------------------------------------
    //   Construction / Destruction / Initialization
    //---------------------------------------------------------------------------
    static GoalMainForm()
    {   commandHost = new AttributeCommandRouter(typeof(GoalMainForm), null, null);
    }
    /// <summary>
    /// databaseObject is passed with the Projects table to RegisterMainRecordTable. That call must
    /// come first, because the block below reads CurrentRecord.
    /// </summary>
    public GoalMainForm (
		DocumentModel p_baseWindowInfo
	,   object databaseObject
	,   bool p_bUsedInWorkspace
	)
	: base(p_baseWindowInfo, p_bUsedInWorkspace)
	{   InitializeComponent();
		RegisterMainRecordTable(p_baseWindowInfo.GetDatabase().Projects, databaseObject);
		
		// (re-)create the detail record selection criteria appropriately
		{
			ProjectEntity projectRecord = this.CurrentRecord;
			// With no current record, DetailRecordCriteria is not set here.
			if(projectRecord != null)
			{	ProjectRecord goalRecord = projectRecord.GetOrCreateGoalRecord(true);
				RecordSelectCriteria detailRS
					= new RecordSelectCriteria(true);
				// The filter compares one field for equality with the goal record's GoalId, so
				// detail pages see only this goal's rows.
				detailRS.AddFilter(
					StringDecoder.Decode("ᒰᓘᓊᓕᒲᓍ"),
					RecordFilterOperator.Equal,
					goalRecord.GoalId);
				this.DetailRecordCriteria = detailRS;
			}
		}//method scope
		this.RequiresDatabaseClone = true;
		// CommonInitialization runs last, once the record table, detail criteria and clone flag
		// are in place.
		CommonInitialization();
	}
	/// <summary>
	/// Brings the review tab forward: selects its page, then the review control, and finally gives
	/// that control focus.
	/// </summary>
	public void TypedInformationForm()
	{	tabsEditObject.SelectedPage = goalReviewPage;
		goalReviewPage.Select();
		goalReviewForm1.Select();
		goalReviewForm1.Focus();
	}
	/// <summary>
	/// Tab ids 0 to 11 are registered in a fixed order. SetActiveTab then makes the details page
	/// the first one shown, and the base initialization runs after both.
	/// </summary>
	protected override void InitializeFormControls()
	{	AddStandardMenus(true, -1, true, true, false, true);
		// Register access tabs to this form:
		this.RegisterTab(0L, projectDetailsForm1);
		this.RegisterTab(1L, baselineRecordsPanel1);
		this.RegisterTab(2L, strategyControl1);
		this.RegisterTab(3L, recordGridForm1);
		this.RegisterTab(4L, projectGoalsForm1);
		this.RegisterTab(5L, projectRecordsForm1);
		this.RegisterTab(6L, goalGridView1);
		this.RegisterTab(7L, benefitGridForm1);
		this.RegisterTab(8L, goalReviewForm1);
		this.RegisterTab(9L, projectDetailForm1);
		this.RegisterTab(10L, projectGridView1);
		this.RegisterTab(11L, notesPage1);
		// Make the initial tab active:
		this.SetActiveTab(projectDetailsForm1);
		base.InitializeFormControls( );
	}//method
	//---------------------------------------------------------------------------
    //   FormControl updating
    //---------------------------------------------------------------------------
    protected override void UpdateCaption()
    {   string oldCaption = this.CurrentCaption;
        string newCaption = null;
        // The caption is projectDetailsForm1.DetailSyncEnabled joined to a fixed suffix from
        // StringDecoder.Decode. Text is assigned only when the result differs from the current
        // caption.
        newCaption = this.projectDetailsForm1.DetailSyncEnabled + StringDecoder.Decode("ᒉᒖᒉᒰᓘᓊᓕᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ");
        if (oldCaption != newCaption)
        {	this.Text = newCaption;
		}
		base.UpdateCaption();
    }
    protected override void UpdateDocumentViews( )
    {
        var achDataModel = this.Document;
        if (achDataModel != null)
        {
            // BeginUpdate and EndUpdate bracket the model-level updates; the finally block ends
            // the batch even if an update throws.
            achDataModel.BeginUpdate();
            try
            {
                achDataModel.UpdateDocumentViews(null, DocumentChangeLevel.Model);
                achDataModel.UpdateDocumentViews(null, DocumentChangeLevel.Model);
            }
            finally
            {
                achDataModel.EndUpdate();
            }
			achDataModel.UpdateDocumentViews(null, DocumentChangeLevel.Model);
        }
    }
    //---------------------------------------------------------------------------
    //   Dispose()
    //---------------------------------------------------------------------------
    protected override void Dispose( bool disposing )
	{   if (disposing)
		{	if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	//---------------------------------------------------------------------------
    //   Member Access
    //---------------------------------------------------------------------------
    public string CurrentRecordId
    {   get { return this.projectDetailsForm1.DetailSyncEnabled; }
    }
    protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
    {   get {   return ultraToolbarsManager1;  }
    }
    protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
    {   get {   return ultraStatusBar1;  }
    }
    protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
    {   get { return tabsEditObject; }
    }
    protected override int ApplicationFormId
    {   get { return 80; }
    }
    /// <summary>
    /// Casts the base Record to ProjectEntity. The constructor and SwitchToProjectForm both go
    /// through this property.
    /// </summary>
    protected ProjectEntity CurrentRecord
    {   get { return (ProjectEntity) Record; }
    	set { Record = value; }
    }

    #region WinForm Designer Initialization
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒰᒲᒯᒼᓠᓒᓝᓌᓑᒽᓘᒹᓛᓘᓓᓎᓌᓝᒯᓘᓛᓖ"));
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒯᓘᓛᓖᓊᓝᒽᓘᓘᓕᓋᓊᓛ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒰᒲᒯᒼᓠᓒᓝᓌᓑᒽᓘᒹᓛᓘᓓᓎᓌᓝᒯᓘᓛᓖ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒰᒲᒯᒼᓠᓒᓝᓌᓑᒽᓘᒹᓛᓘᓓᓎᓌᓝᒯᓘᓛᓖ"));
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoalMainForm));
        ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
        this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
        this.clientPanel = new System.Windows.Forms.Panel();
        this.projectDetailsForm1 = new ProjectDetailsForm();
        this.projectGridView1 = new GoalMetricsPage();
        this.projectDetailForm1 = new ProjectDetailForm();
        this.goalReviewForm1 = new GoalReviewForm();
        this.projectGoalsForm1 = new ProjectGoalsForm();
        this.projectRecordsForm1 = new ProjectRecordsForm();
        this.benefitGridForm1 = new BenefitGridForm();
        this.goalGridView1 = new GoalGridView();
        this.recordGridForm1 = new RecordGridForm();
        this.strategyControl1 = new StrategyControl();
        this.baselineRecordsPanel1 = new BaselineRecordsPanel();
        this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
        this.tabsEditObject = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
        this.projectDetailsPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.benefitGridPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.projectDetailPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.baselineRecordsPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.strategyPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.recordGridPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.projectGoalsPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.projectRecordsPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.goalGridPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.goalReviewPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.projectGridPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.notesTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        this.notesPage1 = new NotesPage();
        ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tabsEditObject)).BeginInit();
        this.tabsEditObject.SuspendLayout();
        this.projectDetailsPage.SuspendLayout();
        this.benefitGridPage.SuspendLayout();
        this.projectDetailPage.SuspendLayout();
        this.baselineRecordsPage.SuspendLayout();
        this.strategyPage.SuspendLayout();
        this.recordGridPage.SuspendLayout();
        this.projectGoalsPage.SuspendLayout();
        this.projectRecordsPage.SuspendLayout();
        this.goalGridPage.SuspendLayout();
        this.goalReviewPage.SuspendLayout();
        this.projectGridPage.SuspendLayout();
        this.notesTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // ultraToolbarsManager1
        // 
        this.ultraToolbarsManager1.DesignerFlags = 1;
        this.ultraToolbarsManager1.DockWithinContainer = this;
        this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(DocumentInformationForm);
        this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
        ultraToolbar1.DockedColumn = 0;
        ultraToolbar1.DockedRow = 0;
        ultraToolbar1.IsMainMenuBar = true;
        ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        popupMenuTool2});
        ultraToolbar1.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
        ultraToolbar2.DockedColumn = 0;
        ultraToolbar2.DockedRow = 1;
        ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        buttonTool35});
        ultraToolbar2.Text = StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ");
        ultraToolbar3.DockedColumn = 1;
        ultraToolbar3.DockedRow = 1;
        ultraToolbar3.Text = StringDecoder.Decode("ᒯᓘᓛᓖᓊᓝ");
        this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
        ultraToolbar1,
        ultraToolbar2,
        ultraToolbar3});
        popupMenuTool3.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓘᓗᓜ");
        popupMenuTool3.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        popupMenuTool3.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒉᒶᓎᓗᓞ");
        popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        buttonTool40});
        appearance1.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒗᒲᓖᓊᓐᓎ"));
        buttonTool36.SharedProps.AppearancesSmall.Appearance = appearance1;
        buttonTool36.SharedProps.Caption = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒯᓘᓛᓖ");
        buttonTool36.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool36.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒼᓠᓒᓝᓌᓑᒉᓝᓘᒉᒹᓛᓘᓓᓎᓌᓝᒉᒯᓘᓛᓖ");
        buttonTool36.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
        this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
        popupMenuTool3,
        buttonTool36});
        // 
        // clientPanel
        // 
        this.clientPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.clientPanel.Location = new System.Drawing.Point(0, 44);
        this.clientPanel.Name = StringDecoder.Decode("ᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
        this.clientPanel.Size = new System.Drawing.Size(776, 480);
        this.clientPanel.TabIndex = 0;
        // 
        // projectDetailsForm1
        // 
        ((DetailRecordController)this.projectDetailsForm1).DetailSyncEnabled = true;
        this.projectDetailsForm1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.projectDetailsForm1.InformationForm = null;
        this.projectDetailsForm1.Location = new System.Drawing.Point(0, 0);
        this.projectDetailsForm1.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this.projectDetailsForm1.Size = new System.Drawing.Size(776, 458);
        this.projectDetailsForm1.TabIndex = 1;
        // 
        // projectGridView1
        // 
        projectGridView1.DetailSyncEnabled = true;
        this.projectGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.projectGridView1.InformationForm = null;
        this.projectGridView1.Location = new System.Drawing.Point(0, 0);
        this.projectGridView1.Name = StringDecoder.Decode("ᓖᒶᓎᓝᓛᓒᓌᓜᒹᓊᓐᓎ");
        this.projectGridView1.Size = new System.Drawing.Size(776, 346);
        this.projectGridView1.TabIndex = 12;
        // 
        // projectDetailForm1
        // 
        projectDetailForm1.DetailSyncEnabled = true;
        this.projectDetailForm1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.projectDetailForm1.InformationForm = null;
        this.projectDetailForm1.Location = new System.Drawing.Point(0, 0);
        this.projectDetailForm1.Name = StringDecoder.Decode("ᓖᒿᓒᓜᓒᓘᓗᒬᓑᓊᓗᓐᓎᓜᒹᓊᓐᓎ");
        this.projectDetailForm1.Size = new System.Drawing.Size(712, 346);
        this.projectDetailForm1.TabIndex = 11;
        // 
        // goalReviewForm1
        // 
        goalReviewForm1.DetailSyncEnabled = true;
        this.goalReviewForm1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.goalReviewForm1.InformationForm = null;
        this.goalReviewForm1.Location = new System.Drawing.Point(0, 0);
        this.goalReviewForm1.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒹᓊᓐᓎ");
        this.goalReviewForm1.Size = new System.Drawing.Size(712, 346);
        this.goalReviewForm1.TabIndex = 10;
        // 
        // projectGoalsForm1
        // 
        projectGoalsForm1.DetailSyncEnabled = true;
        this.projectGoalsForm1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.projectGoalsForm1.InformationForm = null;
        this.projectGoalsForm1.Location = new System.Drawing.Point(0, 0);
        this.projectGoalsForm1.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓞᓛᓌᓎᓜᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒹᓊᓐᓎ");
        this.projectGoalsForm1.Size = new System.Drawing.Size(816, 278);
        this.projectGoalsForm1.TabIndex = 6;
        // 
        // projectRecordsForm1
        // 
        projectRecordsForm1.DetailSyncEnabled = true;
        this.projectRecordsForm1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.projectRecordsForm1.InformationForm = null;
        this.projectRecordsForm1.Location = new System.Drawing.Point(0, 0);
        this.projectRecordsForm1.Name = StringDecoder.Decode("ᓖᒽᓎᓊᓖᒹᓊᓐᓎ");
        this.projectRecordsForm1.Size = new System.Drawing.Size(816, 278);
        this.projectRecordsForm1.TabIndex = 7;
        // 
        // benefitGridForm1
        // 
        benefitGridForm1.DetailSyncEnabled = true;
        this.benefitGridForm1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.benefitGridForm1.InformationForm = null;
        this.benefitGridForm1.Location = new System.Drawing.Point(0, 0);
        this.benefitGridForm1.Name = StringDecoder.Decode("ᓖᒫᓎᓗᓎᓏᓒᓝᓜᒹᓊᓐᓎ");
        this.benefitGridForm1.Size = new System.Drawing.Size(712, 346);
        this.benefitGridForm1.TabIndex = 9;
        // 
        // goalGridView1
        // 
        goalGridView1.DetailSyncEnabled = true;
        this.goalGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.goalGridView1.InformationForm = null;
        this.goalGridView1.Location = new System.Drawing.Point(0, 0);
        this.goalGridView1.Name = StringDecoder.Decode("ᓖᒻᓎᓠᓊᓛᓍᓜᒹᓊᓐᓎ");
        this.goalGridView1.Size = new System.Drawing.Size(816, 278);
        this.goalGridView1.TabIndex = 8;
        // 
        // recordGridForm1
        // 
        recordGridForm1.DetailSyncEnabled = true;
        this.recordGridForm1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.recordGridForm1.InformationForm = null;
        this.recordGridForm1.Location = new System.Drawing.Point(0, 0);
        this.recordGridForm1.Name = StringDecoder.Decode("ᓖᒫᓎᓕᓒᓎᓏᓜᒹᓊᓐᓎ");
        this.recordGridForm1.Size = new System.Drawing.Size(816, 278);
        this.recordGridForm1.TabIndex = 5;
        // 
        // strategyControl1
        // 
        strategyControl1.DetailSyncEnabled = true;
        this.strategyControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.strategyControl1.InformationForm = null;
        this.strategyControl1.Location = new System.Drawing.Point(0, 0);
        this.strategyControl1.Name = StringDecoder.Decode("ᓖᒪᓌᓝᓒᓘᓗᓜᒹᓊᓐᓎ");
        this.strategyControl1.Size = new System.Drawing.Size(776, 346);
        this.strategyControl1.TabIndex = 4;
        // 
        // baselineRecordsPanel1
        // 
        baselineRecordsPanel1.DetailSyncEnabled = true;
        this.baselineRecordsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.baselineRecordsPanel1.InformationForm = null;
        this.baselineRecordsPanel1.Location = new System.Drawing.Point(0, 0);
        this.baselineRecordsPanel1.Name = StringDecoder.Decode("ᓖᒸᓋᓜᓝᓊᓌᓕᓎᓜᒹᓊᓐᓎ");
        this.baselineRecordsPanel1.Size = new System.Drawing.Size(712, 346);
        this.baselineRecordsPanel1.TabIndex = 2;
        // 
        // leftDockArea
        // 
        this.leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
        this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.leftDockArea.Location = new System.Drawing.Point(0, 44);
        this.leftDockArea.Name = StringDecoder.Decode("ᓈᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
        this.leftDockArea.Size = new System.Drawing.Size(0, 480);
        this.leftDockArea.ToolbarsManager = this.ultraToolbarsManager1;
        // 
        // rightDockArea
        // 
        this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
        this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rightDockArea.Location = new System.Drawing.Point(776, 44);
        this.rightDockArea.Name = StringDecoder.Decode("ᓈᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
        this.rightDockArea.Size = new System.Drawing.Size(0, 480);
        this.rightDockArea.ToolbarsManager = this.ultraToolbarsManager1;
        // 
        // topDockArea
        // 
        this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
        this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.topDockArea.Location = new System.Drawing.Point(0, 0);
        this.topDockArea.Name = StringDecoder.Decode("ᓈᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
        this.topDockArea.Size = new System.Drawing.Size(776, 44);
        this.topDockArea.ToolbarsManager = this.ultraToolbarsManager1;
        // 
        // bottomDockArea
        // 
        this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
        this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bottomDockArea.Location = new System.Drawing.Point(0, 524);
        this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
        this.bottomDockArea.Size = new System.Drawing.Size(776, 0);
        this.bottomDockArea.ToolbarsManager = this.ultraToolbarsManager1;
        // 
        // ultraStatusBar1
        // 
        this.ultraStatusBar1.Location = new System.Drawing.Point(0, 524);
        this.ultraStatusBar1.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
        this.ultraStatusBar1.Size = new System.Drawing.Size(776, 23);
        this.ultraStatusBar1.TabIndex = 5;
        this.ultraStatusBar1.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");
        // 
        // tabsEditObject
        // 
        this.tabsEditObject.AutoSetFocusOnClick = true;
        this.tabsEditObject.Controls.Add(this.projectDetailsPage);
        this.tabsEditObject.Controls.Add(this.benefitGridPage);
        this.tabsEditObject.Controls.Add(this.projectDetailPage);
        this.tabsEditObject.Controls.Add(this.baselineRecordsPage);
        this.tabsEditObject.Controls.Add(this.strategyPage);
        this.tabsEditObject.Controls.Add(this.recordGridPage);
        this.tabsEditObject.Controls.Add(this.projectGoalsPage);
        this.tabsEditObject.Controls.Add(this.projectRecordsPage);
        this.tabsEditObject.Controls.Add(this.goalGridPage);
        this.tabsEditObject.Controls.Add(this.goalReviewPage);
        this.tabsEditObject.Controls.Add(this.projectGridPage);
        this.tabsEditObject.Controls.Add(this.notesTabPage);
        this.tabsEditObject.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabsEditObject.Location = new System.Drawing.Point(0, 44);
        this.tabsEditObject.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
        this.tabsEditObject.Renderer = visualStudio2005ToolWindowTabStripRenderer1;
        this.tabsEditObject.Size = new System.Drawing.Size(776, 480);
        this.tabsEditObject.TabIndex = 6;
        // 
        // projectDetailsPage
        // 
        this.projectDetailsPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.projectDetailsPage.Controls.Add(this.projectDetailsForm1);
        this.projectDetailsPage.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this.projectDetailsPage.Location = new System.Drawing.Point(0, 22);
        this.projectDetailsPage.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.projectDetailsPage.Size = new System.Drawing.Size(776, 458);
        this.projectDetailsPage.TabIndex = 0;
        this.projectDetailsPage.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");
        // 
        // benefitGridPage
        // 
        this.benefitGridPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.benefitGridPage.Controls.Add(this.benefitGridForm1);
        this.benefitGridPage.Key = StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᓜᒹᓊᓐᓎ");
        this.benefitGridPage.Location = new System.Drawing.Point(1634, 290);
        this.benefitGridPage.Name = StringDecoder.Decode("ᓖᒫᓎᓗᓎᓏᓒᓝᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.benefitGridPage.Size = new System.Drawing.Size(712, 346);
        this.benefitGridPage.TabIndex = 1;
        this.benefitGridPage.Text = StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᓜ");
        // 
        // projectDetailPage
        // 
        this.projectDetailPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.projectDetailPage.Controls.Add(this.projectDetailForm1);
        this.projectDetailPage.Key = StringDecoder.Decode("ᒿᓒᓜᓒᓘᓗᒹᓊᓐᓎ");
        this.projectDetailPage.Location = new System.Drawing.Point(1634, 290);
        this.projectDetailPage.Name = StringDecoder.Decode("ᓖᒿᓒᓜᓒᓘᓗᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.projectDetailPage.Size = new System.Drawing.Size(712, 346);
        this.projectDetailPage.TabIndex = 2;
        this.projectDetailPage.Text = StringDecoder.Decode("ᒿᓒᓜᓒᓘᓗ");
        // 
        // baselineRecordsPage
        // 
        this.baselineRecordsPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.baselineRecordsPage.Controls.Add(this.baselineRecordsPanel1);
        this.baselineRecordsPage.Key = StringDecoder.Decode("ᒸᓋᓜᓝᓊᓌᓕᓎᓜᒹᓊᓐᓎ");
        this.baselineRecordsPage.Location = new System.Drawing.Point(1634, 290);
        this.baselineRecordsPage.Name = StringDecoder.Decode("ᓖᒸᓋᓜᓝᓊᓌᓕᓎᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.baselineRecordsPage.Size = new System.Drawing.Size(712, 346);
        this.baselineRecordsPage.TabIndex = 3;
        this.baselineRecordsPage.Text = StringDecoder.Decode("ᒸᓋᓜᓝᓊᓌᓕᓎᓜ");
        // 
        // strategyPage
        // 
        this.strategyPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.strategyPage.Controls.Add(this.strategyControl1);
        this.strategyPage.Key = StringDecoder.Decode("ᒼᓝᓛᓊᓝᓎᓐᓢᒹᓊᓐᓎ");
        this.strategyPage.Location = new System.Drawing.Point(238, 112);
        this.strategyPage.Name = StringDecoder.Decode("ᓖᒼᓝᓛᓊᓝᓎᓐᓢᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.strategyPage.Size = new System.Drawing.Size(776, 346);
        this.strategyPage.TabIndex = 5;
        this.strategyPage.Text = StringDecoder.Decode("ᒼᓝᓛᓊᓝᓎᓐᓢ");
        // 
        // recordGridPage
        // 
        this.recordGridPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.recordGridPage.Controls.Add(this.recordGridForm1);
        this.recordGridPage.Key = StringDecoder.Decode("ᒫᓎᓕᓒᓎᓏᓜᒹᓊᓐᓎ");
        this.recordGridPage.Location = new System.Drawing.Point(1788, 357);
        this.recordGridPage.Name = StringDecoder.Decode("ᓖᒫᓎᓕᓒᓎᓏᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.recordGridPage.Size = new System.Drawing.Size(816, 278);
        this.recordGridPage.TabIndex = 6;
        this.recordGridPage.Text = StringDecoder.Decode("ᒫᓎᓕᓒᓎᓏᓜ");
        // 
        // projectGoalsPage
        // 
        this.projectGoalsPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.projectGoalsPage.Controls.Add(this.projectGoalsForm1);
        this.projectGoalsPage.Key = StringDecoder.Decode("ᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒹᓊᓐᓎ");
        this.projectGoalsPage.Location = new System.Drawing.Point(1788, 357);
        this.projectGoalsPage.Name = StringDecoder.Decode("ᓖᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.projectGoalsPage.Size = new System.Drawing.Size(816, 278);
        this.projectGoalsPage.TabIndex = 7;
        this.projectGoalsPage.Text = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᓜᒘᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝ");
        // 
        // projectRecordsPage
        // 
        this.projectRecordsPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.projectRecordsPage.Controls.Add(this.projectRecordsForm1);
        this.projectRecordsPage.Key = StringDecoder.Decode("ᒽᓎᓊᓖᒹᓊᓐᓎ");
        this.projectRecordsPage.Location = new System.Drawing.Point(1788, 357);
        this.projectRecordsPage.Name = StringDecoder.Decode("ᓖᒽᓎᓊᓖᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.projectRecordsPage.Size = new System.Drawing.Size(816, 278);
        this.projectRecordsPage.TabIndex = 8;
        this.projectRecordsPage.Text = StringDecoder.Decode("ᒽᓎᓊᓖ");
        // 
        // goalGridPage
        // 
        this.goalGridPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.goalGridPage.Controls.Add(this.goalGridView1);
        this.goalGridPage.Key = StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᓜᒹᓊᓐᓎ");
        this.goalGridPage.Location = new System.Drawing.Point(1788, 357);
        this.goalGridPage.Name = StringDecoder.Decode("ᓖᒻᓎᓠᓊᓛᓍᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.goalGridPage.Size = new System.Drawing.Size(816, 278);
        this.goalGridPage.TabIndex = 9;
        this.goalGridPage.Text = StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᓜ");
        // 
        // goalReviewPage
        // 
        this.goalReviewPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.goalReviewPage.Controls.Add(this.goalReviewForm1);
        this.goalReviewPage.Key = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒹᓊᓐᓎ");
        this.goalReviewPage.Location = new System.Drawing.Point(1634, 290);
        this.goalReviewPage.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.goalReviewPage.Size = new System.Drawing.Size(712, 346);
        this.goalReviewPage.TabIndex = 10;
        this.goalReviewPage.Text = StringDecoder.Decode("ᒹᓛᓘᓐᓛᓎᓜᓜ");
        // 
        // projectGridPage
        // 
        this.projectGridPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.projectGridPage.Controls.Add(this.projectGridView1);
        this.projectGridPage.Key = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᓜᒹᓊᓐᓎ");
        this.projectGridPage.Location = new System.Drawing.Point(952, 201);
        this.projectGridPage.Name = StringDecoder.Decode("ᓖᒶᓎᓝᓛᓒᓌᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.projectGridPage.Size = new System.Drawing.Size(776, 346);
        this.projectGridPage.TabIndex = 11;
        this.projectGridPage.Text = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᓜ");
        // 
        // notesTabPage
        // 
        this.notesTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.notesTabPage.Controls.Add(this.notesPage1);
        this.notesTabPage.Key = StringDecoder.Decode("ᒷᓘᓝᓎᓜᒹᓊᓐᓎ");
        this.notesTabPage.Location = new System.Drawing.Point(952, 201);
        this.notesTabPage.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
        this.notesTabPage.Size = new System.Drawing.Size(776, 346);
        this.notesTabPage.TabIndex = 12;
        this.notesTabPage.Text = StringDecoder.Decode("ᒷᓘᓝᓎᓜ");
        // 
        // notesPage1
        // 
        notesPage1.DetailSyncEnabled = true;
        this.notesPage1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.notesPage1.InformationForm = null;
        this.notesPage1.Location = new System.Drawing.Point(0, 0);
        this.notesPage1.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒹᓊᓐᓎ");
        this.notesPage1.Size = new System.Drawing.Size(776, 346);
        this.notesPage1.TabIndex = 13;
        // 
        // GoalMainForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(776, 547);
        this.Controls.Add(this.tabsEditObject);
        this.Controls.Add(this.clientPanel);
        this.Controls.Add(this.leftDockArea);
        this.Controls.Add(this.rightDockArea);
        this.Controls.Add(this.topDockArea);
        this.Controls.Add(this.bottomDockArea);
        this.Controls.Add(this.ultraStatusBar1);
        this.MinimumSize = new System.Drawing.Size(700, 584);
        this.Name = StringDecoder.Decode("ᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
        this.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tabsEditObject)).EndInit();
        this.tabsEditObject.ResumeLayout(false);
        this.projectDetailsPage.ResumeLayout(false);
        this.benefitGridPage.ResumeLayout(false);
        this.projectDetailPage.ResumeLayout(false);
        this.baselineRecordsPage.ResumeLayout(false);
        this.strategyPage.ResumeLayout(false);
        this.recordGridPage.ResumeLayout(false);
        this.projectGoalsPage.ResumeLayout(false);
        this.projectRecordsPage.ResumeLayout(false);
        this.goalGridPage.ResumeLayout(false);
        this.goalReviewPage.ResumeLayout(false);
        this.projectGridPage.ResumeLayout(false);
        this.notesTabPage.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion	// WindowsDesigner

    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
    private System.Windows.Forms.Panel clientPanel;
    private ProjectDetailsForm projectDetailsForm1;
    private GoalMetricsPage projectGridView1;
    private ProjectDetailForm projectDetailForm1;
    private GoalReviewForm goalReviewForm1;
    private ProjectGoalsForm projectGoalsForm1;
    private ProjectRecordsForm projectRecordsForm1;
    private BenefitGridForm benefitGridForm1;
    private GoalGridView goalGridView1;
    private RecordGridForm recordGridForm1;
    private StrategyControl strategyControl1;
    private BaselineRecordsPanel baselineRecordsPanel1;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDockArea;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
    private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
    /// <summary>
    /// Returned by the TabStrip override; it holds the twelve pages, each wrapping one registered
    /// control.
    /// </summary>
    private ActiproSoftware.UIStudio.TabStrip.TabStrip tabsEditObject;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage projectDetailsPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage benefitGridPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage projectDetailPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage baselineRecordsPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage strategyPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage recordGridPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage projectGoalsPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage projectRecordsPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage goalGridPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage goalReviewPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage projectGridPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage notesTabPage;
    private NotesPage notesPage1;
    #endregion	// WinForm Designer Initialization

    #region GoalInformation
    /// <summary>
    /// A detail controller whose members hide the base ones with new. DetailSyncEnabled reads the
    /// form from InformationForm, TypedInformationForm reads the record from that form, and
    /// CurrentRecordId is the goal id of that record's goal record.
    /// </summary>
    public class GoalInformation: DetailRecordController
    {
        protected new GoalMainForm DetailSyncEnabled
        {   get { return (GoalMainForm) base.InformationForm; }
        }
        protected new ProjectEntity TypedInformationForm
        {   get { return (ProjectEntity) this.DetailSyncEnabled.Record; }
        }
        protected new object CurrentRecordId
        {   get
            {   ProjectEntity projectRecord = this.TypedInformationForm;
                // GetOrCreateGoalRecord(true) is called on every read, the same call the form's
                // constructor uses for its detail filter.
                return projectRecord.GetOrCreateGoalRecord(true).GoalId;
            }
        }
        public GoalInformation()
        {
        }
    }
    #endregion GoalInformation
}
#endregion Main GoalMainForm
