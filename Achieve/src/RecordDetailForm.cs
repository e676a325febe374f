/*
 * Shows one result-area record in a tabbed window with six pages: information, mission statement,
 * experience, motivation, SWOT and notes, under shared menus, toolbars and a status bar. The
 * constructor builds the controls, limits the detail query to the given id, registers the
 * ResultAreas row and asks for a cloned database before the base form's common initialization
 * runs. The base form reaches the toolbars manager, status bar and tab strip through the
 * overridden properties. InitializeFormControls registers the tabs in the order the strip holds
 * them. The caption follows the information page's title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Dalriza.Record;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using ActiproSoftware.UIStudio.TabStrip;


public partial class RecordDetailForm : DocumentInformationForm
{
    #region Constructors etc.


    /// <summary>
    /// Initializes a form to display and edit a single record.
    /// </summary>        
    public RecordDetailForm(
            DocumentModel documentModel,
            Guid recordId,
            bool isCloneDocument)
        : base(
            documentModel,
            isCloneDocument)
    {
        // Designer controls must exist before the criteria, table registration and common
        // initialization below touch the tab pages.
        this.InitializeComponent();
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        // Restricts the detail query to the single row whose id equals recordId, so at most one
        // record is loaded.
        criteria.AddFilter(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓍ"), RecordFilterOperator.EqualTo, recordId);
        this.DetailRecordCriteria = criteria;
        // Ties this form to the primary record table row for recordId; changes to that row are
        // tracked through the base form.
        this.RegisterMainRecordTable(documentModel.GetDatabase().ResultAreas, recordId);
        // Edits run against a cloned database, set before CommonInitialization so the base form
        // sees it.
        this.RequiresDatabaseClone = true;

        // Runs last because it depends on the criteria, registered table and clone flag set above.
        this.CommonInitialization();
    }
    #endregion Constructors etc.


    #region Protected

    #region Initialization
    /// <summary>
    /// Main initialization for the form.
    /// </summary>
    protected override void InitializeFormControls()
    {
        // Adds the shared menus and toolbars; the positional flags and -1 are passed through to
        // the base form as they stand.
        AddStandardMenus(true,
                        -1,
                        true,
                        true,
                        false,
                        true
                    );

        // Tab indexes 0 to 5 follow the order the pages were added to the tab strip; keep both in
        // step when adding or reordering tabs.
        RegisterTab(0, pageInformation);
        RegisterTab(1, pageMissionStatement);
        RegisterTab(2, pageExperience);
        RegisterTab(3, pageMotivation);
        RegisterTab(4, pageSwot);
        RegisterTab(5, pageNotes);

        // The information tab is shown first whenever the form opens.
        SetActiveTab(pageInformation);

        // Let our superclass initialize the stuff it needs to initialize since we're though.
        base.InitializeFormControls();
    }

    /// <summary>
    /// Builds the caption from the information page's title, then lets the base form do its own
    /// caption work.
    /// </summary>
    protected override void UpdateCaption()
    {
        // The caption is the record title plus a fixed suffix.
        string newCaption = pageInformation.GetTitle() + StringDecoder.Decode("ᒉᒖᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ");
        // Assigning Text only when it differs avoids redundant title repaints.
        if (CurrentCaption != newCaption)
            this.Text = newCaption;
        // This runs even when the text is unchanged, so the base form's caption handling always
        // takes place.
        base.UpdateCaption();
    }

     
    /// <summary>
    /// Replaces the base behaviour entirely, because the base implementation is never called here.
    /// </summary>
    protected override void UpdateDocumentViews()
    {
        // A null document means there are no views to notify; otherwise every view refreshes at
        // model level.
        if (Document != null)
            Document.UpdateDocumentViews(null,DocumentChangeLevel.Model);
    }
    #endregion Initialization



    #region Cleanup
    /// <summary>
    /// Clean up any resources being used by this form.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on an explicit dispose, not from the finalizer.
        if (disposing)
        {
            // The container owns the toolbars manager that was created with it, so disposing the
            // container releases that manager too.
            if (this.components != null)
                this.components.Dispose();
        }

        // The base form's disposal runs whether or not disposing is true.
        base.Dispose(disposing);
    }

    #endregion Cleanup


    /// <summary>
    /// Gives the base form the designer-built manager that holds the main menu bar and the two
    /// toolbars.
    /// </summary>
    protected override UltraToolbarsManager ToolbarsManager
    {
        get { return this.ultraToolbarsManager; }
    }

    /// <summary>
    /// The status bar is docked along the form's bottom edge at y 420.
    /// </summary>
    protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
    {
        get { return this.ultraStatusBar1; }
    }

    /// <summary>
    /// The strip that holds the six tab pages passed to RegisterTab.
    /// </summary>
    protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
    {
        get { return this.tabStripRightDetails; }
    }


    protected override Int32 ApplicationFormId
    {
        // Fixed id for this form type; changing it breaks anything keyed to 40.
        get { return 40; }
    }
    #endregion Protected



    #region Fields

    /// <summary>
    /// Created first in InitializeComponent, and released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private UltraToolbarsManager ultraToolbarsManager;
    private System.Windows.Forms.Panel panelContent;
    /// <summary>
    /// The page controls are hosted one per tab page, and each is docked to fill its tab page.
    /// </summary>
    private ResultAreaInformationPage pageInformation;
    private SwotForm pageSwot;
    private MotivationGridForm pageMotivation;
    private ExperienceView pageExperience;
    private MissionStatementEditor pageMissionStatement;
    /// <summary>
    /// The four dock areas are bound to the toolbars manager. The top area is 40 pixels high, and
    /// the others start with one dimension at zero.
    /// </summary>
    private UltraToolbarsDockArea leftDockArea;
    private UltraToolbarsDockArea rightDockArea;
    private UltraToolbarsDockArea topDockArea;
    private UltraToolbarsDockArea bottomDockArea;
    private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
    private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStripRightDetails;
    /// <summary>
    /// The tab pages are added to tabStripRightDetails in this order, which matches the indexes
    /// given to RegisterTab.
    /// </summary>
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage informationTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage missionStatementTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage experienceTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage motivationTabPage;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage swotTabPage;
    private TabStripPage notesTabPage;
    private NotesForm pageNotes;

    #endregion Fields




    #region Properties

    /// <summary>
    /// The record we're providing data for.
    /// </summary>
    protected ResultArea GetRecord()
    {
        // Casts the base form's Record. A null Record comes back as null, and any other type
        // throws InvalidCastException.
        return (ResultArea)Record;
    }

    /// <summary>
    /// Stores the result area as the base form's Record, which GetRecord casts back.
    /// </summary>
    protected void SetRecord(ResultArea record)
    {
        Record = record;
    }

    #endregion Properties



    #region Designer created stuff

	/// <summary>
	/// Layout stays suspended until every control is added. Each tab page starts at y 22 below the
	/// tab row and is 358 high, because the strip is 380 high and 380 minus 22 is 358.
	/// </summary>
	private void InitializeComponent()
    {
		this.components = new System.ComponentModel.Container();
		UltraToolbar _MainMenuBar = new UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
		UltraToolbar _SecondToolbar = new UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
		UltraToolbar _ThirdToolbar = new UltraToolbar(StringDecoder.Decode("ᒯᓘᓛᓖᓊᓝᒽᓘᓘᓕᓋᓊᓛ"));
		VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new VisualStudio2005ToolWindowTabStripRenderer();
		this.ultraToolbarsManager = new UltraToolbarsManager(this.components);
		this.panelContent = new System.Windows.Forms.Panel();
		this.pageInformation = new ResultAreaInformationPage();
		this.pageSwot = new SwotForm();
		this.pageMotivation = new MotivationGridForm();
		this.pageExperience = new ExperienceView();
		this.pageMissionStatement = new MissionStatementEditor();
		this.leftDockArea = new UltraToolbarsDockArea();
		this.rightDockArea = new UltraToolbarsDockArea();
		this.topDockArea = new UltraToolbarsDockArea();
		this.bottomDockArea = new UltraToolbarsDockArea();
		this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this.tabStripRightDetails = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		this.informationTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.missionStatementTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.experienceTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.motivationTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.swotTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.notesTabPage = new TabStripPage();
		this.pageNotes = new NotesForm();
		((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStripRightDetails)).BeginInit();
		this.tabStripRightDetails.SuspendLayout();
		this.informationTabPage.SuspendLayout();
		this.missionStatementTabPage.SuspendLayout();
		this.experienceTabPage.SuspendLayout();
		this.motivationTabPage.SuspendLayout();
		this.swotTabPage.SuspendLayout();
		this.notesTabPage.SuspendLayout();
		this.SuspendLayout();
		// 
		// ultraToolbarsManager
		// 
		this.ultraToolbarsManager.DesignerFlags = 1;
		this.ultraToolbarsManager.DockWithinContainer = this;
		this.ultraToolbarsManager.DockWithinContainerBaseType = typeof(DocumentInformationForm);
		this.ultraToolbarsManager.ShowFullMenusDelay = 500;
		_MainMenuBar.DockedColumn = 0;
		_MainMenuBar.DockedRow = 0;
		_MainMenuBar.IsMainMenuBar = true;
		_MainMenuBar.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
		_SecondToolbar.DockedColumn = 0;
		_SecondToolbar.DockedRow = 1;
		_SecondToolbar.Text = StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒉᒽᓘᓘᓕᓋᓊᓛ");
		_ThirdToolbar.DockedColumn = 1;
		_ThirdToolbar.DockedRow = 1;
		_ThirdToolbar.Text = StringDecoder.Decode("ᒯᓘᓛᓖᓊᓝᒉᒽᓘᓘᓕᓋᓊᓛ");
		this.ultraToolbarsManager.Toolbars.AddRange(new UltraToolbar[] {
        _MainMenuBar,
        _SecondToolbar,
        _ThirdToolbar});
		// 
		// panelContent
		// 
		this.panelContent.Cursor = System.Windows.Forms.Cursors.Default;
		this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelContent.Location = new System.Drawing.Point(0, 40);
		this.panelContent.Name = StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
		this.panelContent.Size = new System.Drawing.Size(672, 380);
		this.panelContent.TabIndex = 0;
		// 
		// pageInformation
		// 
		this.pageInformation.DetailSyncEnabled = true;
		this.pageInformation.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pageInformation.InformationForm = null;
		this.pageInformation.Location = new System.Drawing.Point(0, 0);
		this.pageInformation.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		this.pageInformation.Size = new System.Drawing.Size(672, 358);
		this.pageInformation.TabIndex = 7;
		// 
		// pageSwot
		// 
		this.pageSwot.DetailSyncEnabled = true;
		this.pageSwot.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pageSwot.InformationForm = null;
		this.pageSwot.Location = new System.Drawing.Point(0, 0);
		this.pageSwot.Name = StringDecoder.Decode("ᓖᒼᓀᒸᒽᒹᓊᓐᓎ");
		this.pageSwot.Size = new System.Drawing.Size(672, 358);
		this.pageSwot.TabIndex = 11;
		// 
		// pageMotivation
		// 
		this.pageMotivation.DetailSyncEnabled = true;
		this.pageMotivation.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pageMotivation.InformationForm = null;
		this.pageMotivation.Location = new System.Drawing.Point(0, 0);
		this.pageMotivation.Name = StringDecoder.Decode("ᓖᓀᓒᓜᓑᒹᓊᓐᓎ");
		this.pageMotivation.Size = new System.Drawing.Size(672, 358);
		this.pageMotivation.TabIndex = 10;
		// 
		// pageExperience
		// 
		this.pageExperience.DetailSyncEnabled = true;
		this.pageExperience.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pageExperience.InformationForm = null;
		this.pageExperience.Location = new System.Drawing.Point(0, 0);
		this.pageExperience.Name = StringDecoder.Decode("ᓖᒿᓒᓜᓒᓘᓗᒹᓊᓐᓎ");
		this.pageExperience.Size = new System.Drawing.Size(672, 358);
		this.pageExperience.TabIndex = 9;
		// 
		// pageMissionStatement
		// 
		this.pageMissionStatement.DetailSyncEnabled = true;
		this.pageMissionStatement.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pageMissionStatement.InformationForm = null;
		this.pageMissionStatement.Location = new System.Drawing.Point(0, 0);
		this.pageMissionStatement.Name = StringDecoder.Decode("ᓖᒶᓒᓜᓜᓒᓘᓗᒹᓊᓐᓎ");
		this.pageMissionStatement.Size = new System.Drawing.Size(672, 358);
		this.pageMissionStatement.TabIndex = 8;
		// 
		// leftDockArea
		// 
		this.leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.leftDockArea.Location = new System.Drawing.Point(0, 40);
		this.leftDockArea.Name = StringDecoder.Decode("ᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		this.leftDockArea.Size = new System.Drawing.Size(0, 380);
		this.leftDockArea.ToolbarsManager = this.ultraToolbarsManager;
		// 
		// rightDockArea
		// 
		this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.rightDockArea.Location = new System.Drawing.Point(672, 40);
		this.rightDockArea.Name = StringDecoder.Decode("ᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		this.rightDockArea.Size = new System.Drawing.Size(0, 380);
		this.rightDockArea.ToolbarsManager = this.ultraToolbarsManager;
		// 
		// topDockArea
		// 
		this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.topDockArea.Location = new System.Drawing.Point(0, 0);
		this.topDockArea.Name = StringDecoder.Decode("ᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		this.topDockArea.Size = new System.Drawing.Size(672, 40);
		this.topDockArea.ToolbarsManager = this.ultraToolbarsManager;
		// 
		// bottomDockArea
		// 
		this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
		this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bottomDockArea.Location = new System.Drawing.Point(0, 420);
		this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		this.bottomDockArea.Size = new System.Drawing.Size(672, 0);
		this.bottomDockArea.ToolbarsManager = this.ultraToolbarsManager;
		// 
		// ultraStatusBar1
		// 
		this.ultraStatusBar1.Location = new System.Drawing.Point(0, 420);
		this.ultraStatusBar1.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
		this.ultraStatusBar1.Size = new System.Drawing.Size(672, 23);
		this.ultraStatusBar1.TabIndex = 5;
		this.ultraStatusBar1.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");
		// 
		// tabStripRightDetails
		// 
		this.tabStripRightDetails.AutoSetFocusOnClick = true;
		this.tabStripRightDetails.Controls.Add(this.informationTabPage);
		this.tabStripRightDetails.Controls.Add(this.missionStatementTabPage);
		this.tabStripRightDetails.Controls.Add(this.experienceTabPage);
		this.tabStripRightDetails.Controls.Add(this.motivationTabPage);
		this.tabStripRightDetails.Controls.Add(this.swotTabPage);
		this.tabStripRightDetails.Controls.Add(this.notesTabPage);
		this.tabStripRightDetails.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabStripRightDetails.Location = new System.Drawing.Point(0, 40);
		this.tabStripRightDetails.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
		this.tabStripRightDetails.Renderer = visualStudio2005ToolWindowTabStripRenderer1;
		this.tabStripRightDetails.Size = new System.Drawing.Size(672, 380);
		this.tabStripRightDetails.TabIndex = 0;
		// 
		// informationTabPage
		// 
		this.informationTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.informationTabPage.Controls.Add(this.pageInformation);
		this.informationTabPage.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		this.informationTabPage.Location = new System.Drawing.Point(0, 22);
		this.informationTabPage.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.informationTabPage.Size = new System.Drawing.Size(672, 358);
		this.informationTabPage.TabIndex = 0;
		this.informationTabPage.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");
		// 
		// missionStatementTabPage
		// 
		this.missionStatementTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.missionStatementTabPage.Controls.Add(this.pageMissionStatement);
		this.missionStatementTabPage.Key = StringDecoder.Decode("ᒶᓒᓜᓜᓒᓘᓗᒹᓊᓐᓎ");
		this.missionStatementTabPage.Location = new System.Drawing.Point(0, 22);
		this.missionStatementTabPage.Name = StringDecoder.Decode("ᓖᒶᓒᓜᓜᓒᓘᓗᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.missionStatementTabPage.Size = new System.Drawing.Size(672, 358);
		this.missionStatementTabPage.TabIndex = 1;
		this.missionStatementTabPage.Text = StringDecoder.Decode("ᒶᓒᓜᓜᓒᓘᓗ");
		// 
		// experienceTabPage
		// 
		this.experienceTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.experienceTabPage.Controls.Add(this.pageExperience);
		this.experienceTabPage.Key = StringDecoder.Decode("ᒿᓒᓜᓒᓘᓗᒹᓊᓐᓎ");
		this.experienceTabPage.Location = new System.Drawing.Point(0, 22);
		this.experienceTabPage.Name = StringDecoder.Decode("ᓖᒿᓒᓜᓒᓘᓗᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.experienceTabPage.Size = new System.Drawing.Size(672, 358);
		this.experienceTabPage.TabIndex = 2;
		this.experienceTabPage.Text = StringDecoder.Decode("ᒿᓒᓜᓒᓘᓗ");
		// 
		// motivationTabPage
		// 
		this.motivationTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.motivationTabPage.Controls.Add(this.pageMotivation);
		this.motivationTabPage.Key = StringDecoder.Decode("ᓀᓒᓜᓑᒹᓊᓐᓎ");
		this.motivationTabPage.Location = new System.Drawing.Point(0, 22);
		this.motivationTabPage.Name = StringDecoder.Decode("ᓖᓀᓒᓜᓑᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.motivationTabPage.Size = new System.Drawing.Size(672, 358);
		this.motivationTabPage.TabIndex = 3;
		this.motivationTabPage.Text = StringDecoder.Decode("ᓀᓒᓜᓑ");
		// 
		// swotTabPage
		// 
		this.swotTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.swotTabPage.Controls.Add(this.pageSwot);
		this.swotTabPage.Key = StringDecoder.Decode("ᒼᓀᒸᒽᒹᓊᓐᓎ");
		this.swotTabPage.Location = new System.Drawing.Point(0, 22);
		this.swotTabPage.Name = StringDecoder.Decode("ᓖᒼᓀᒸᒽᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.swotTabPage.Size = new System.Drawing.Size(672, 358);
		this.swotTabPage.TabIndex = 4;
		this.swotTabPage.Text = StringDecoder.Decode("ᒼᒗᓀᒗᒸᒗᒽ");
		// 
		// notesTabPage
		// 
		this.notesTabPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.notesTabPage.Controls.Add(this.pageNotes);
		this.notesTabPage.Key = StringDecoder.Decode("ᒷᓘᓝᓎᓜᒹᓊᓐᓎ");
		this.notesTabPage.Location = new System.Drawing.Point(0, 22);
		this.notesTabPage.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.notesTabPage.Size = new System.Drawing.Size(672, 358);
		this.notesTabPage.TabIndex = 5;
		this.notesTabPage.Text = StringDecoder.Decode("ᒷᓘᓝᓎᓜ");
		// 
		// pageNotes
		// 
		this.pageNotes.DetailSyncEnabled = true;
		this.pageNotes.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pageNotes.InformationForm = null;
		this.pageNotes.Location = new System.Drawing.Point(0, 0);
		this.pageNotes.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒹᓊᓐᓎ");
		this.pageNotes.Size = new System.Drawing.Size(672, 358);
		this.pageNotes.TabIndex = 0;
		// 
		// RecordDetailForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(672, 443);
		this.Controls.Add(this.tabStripRightDetails);
		this.Controls.Add(this.panelContent);
		this.Controls.Add(this.leftDockArea);
		this.Controls.Add(this.rightDockArea);
		this.Controls.Add(this.topDockArea);
		this.Controls.Add(this.bottomDockArea);
		this.Controls.Add(this.ultraStatusBar1);
		this.Name = StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
		this.Text = StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
		((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStripRightDetails)).EndInit();
		this.tabStripRightDetails.ResumeLayout(false);
		this.informationTabPage.ResumeLayout(false);
		this.missionStatementTabPage.ResumeLayout(false);
		this.experienceTabPage.ResumeLayout(false);
		this.motivationTabPage.ResumeLayout(false);
		this.swotTabPage.ResumeLayout(false);
		this.notesTabPage.ResumeLayout(false);
		this.ResumeLayout(false);
	}



    #endregion Designer created stuff
}
