/*
 * Hosts one time chart record in a two-tab editor window: an overview page and an areas page
 * listing the chart's weekly areas. The constructor narrows the record set to the record passed
 * in, registers the main table and asks for a working copy of the database, which CloneDatabase
 * fills with chart and area rows. Commands go first through a router shared by all instances and
 * fall back to the base form. The area commands act on the areas page, which reads, opens and
 * deletes rows in that same working copy. The nested accessor gives each page typed access to the
 * owning form and its record.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

using ActiproSoftware.UIStudio.TabStrip;


public class RecordEditorForm : DocumentInformationForm, ICommandContext
{
	private static AttributeCommandRouter commandRouter;

	private System.ComponentModel.IContainer components;
	private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
	private System.Windows.Forms.Panel contentPanel;
	private TimeChartEditDialog overviewForm;
	private DetailPanel detailForm;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDock;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDock;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDock;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDock;
	private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip;
	private ActiproSoftware.UIStudio.TabStrip.TabStripPage overviewTab;
	private ActiproSoftware.UIStudio.TabStrip.TabStripPage detailTab;

	static RecordEditorForm()
	{
		// Built once per type, so every editor window shares the same command router.
		commandRouter = new AttributeCommandRouter(typeof(RecordEditorForm), null, null);
	}

	/// <summary>
	/// Returns true when either the shared router or the base routing handled the command.
	/// </summary>
	protected override bool RouteFormCommand(CommandInfo fromForm,Dalriza.Command.CommandHandleCode fromHandler,Object fromParameter)
	{
	    bool result = commandRouter.Handle(this, fromForm, fromHandler, fromParameter);
	    // The base routing runs only when the shared router reports the command as unhandled, so
	    // the router takes precedence.
	    if (!result) result = base.RouteFormCommand(fromForm, fromHandler, fromParameter);
	    return result;
	}

	public override long GetCommandContextId() 
	{
		// Fixed for every instance of this form type.
		return (long)Dalriza.Achieve.CommandContexts.TimeChartInformation;		
	}

	/// <summary>
	/// The record argument serves twice: as the filter value below and as the key when the time
	/// chart table is registered.
	/// </summary>
	public RecordEditorForm(DocumentModel application, Object record, bool isMainForm)
		: base(application, isMainForm)
	{
		InitializeComponent();
		// Configure filter used to select the record for this form 
		Dalriza.Record.RecordSelectCriteria detailRecordCriteria;
		detailRecordCriteria = new Dalriza.Record.RecordSelectCriteria(true);
		// Selects just the row equal to the record passed in, so this window edits exactly one
		// record.
		detailRecordCriteria.AddFilter(StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, record);
		DetailRecordCriteria = detailRecordCriteria;

		RegisterMainRecordTable(application.GetDatabase().TimeCharts, record);

		// Makes this window edit a working copy; the CloneDatabase override below fills that copy.
		RequiresDatabaseClone = true;
		// Detail sync is turned off on the form itself before shared setup runs; each page gets
		// its own flag set to true in InitializeComponent.
		base.DetailSyncEnabled(false);
	    // Runs after the criteria and main table are set, so shared setup can rely on both.
	    CommonInitialization();
	}

	/// <summary>
	/// Make the overview tab active
	/// </summary>
	public void TypedInformationForm()
	{
		SetActiveTab(overviewForm);
	}


	protected override void InitializeFormControls() 
	{
		AddStandardMenus(false, -1, false);
		// The ids 0 and 1 identify the overview and areas pages to the base form.
		RegisterTab(0L, overviewForm);
		RegisterTab(1L, detailForm);
		// Opens on the detail tab; TypedInformationForm switches to the overview.
		SetActiveTab(detailForm);
		// Both tabs are registered with their ids before the base setup runs.
		base.InitializeFormControls();
	}

	protected override void UpdateCaption() 
	{
		string currentCaption = CurrentCaption;
		// The caption is a value from the overview page joined to a fixed suffix; the base update
		// below runs whether or not Text changed.
		string formCaption = string.Concat(overviewForm.DetailSyncEnabled, StringDecoder.Decode("ᒉᒖᒉᒽᓒᓖᓎᒬᓑᓊᓛᓝᒉᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗ"));
		// Text is assigned only when it changes, sparing a caption repaint on every refresh.
		if (currentCaption != formCaption)
			Text     = formCaption;
		base.UpdateCaption();
	}

	
	/// <summary>
	/// Notifies the attached document at the Model change level, passing null as the first
	/// argument.
	/// </summary>
	protected override void UpdateDocumentViews() 	
	{
		// With no document attached there is nothing to refresh.
		if (Document != null)
			Document.UpdateDocumentViews(null, Dalriza.Achieve.Model.DocumentChangeLevel.Model);
	}

	protected override ProjectDataSet CloneDatabase() 
	{
		// The copy starts from the base clone, then receives the main database's rows with a null
		// criteria, meaning no filter.
		ProjectDataSet clone = base.CloneDatabase();
		clone.TimeCharts.LoadRecords(MainDatabase.TimeCharts, null);
		// Each cloned table is registered right after it is loaded, charts before areas, so the
		// form tracks both tables of the copy.
		RegisterRecordTable(clone.TimeCharts);
		clone.TimeChartAreas.LoadRecords(MainDatabase.TimeChartAreas, null);
		RegisterRecordTable(clone.TimeChartAreas);
		return clone;
	}

	protected override void Dispose( bool disposing )
	{
		// On the finalizer path, where disposing is false, the managed components are left alone.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}


	public string CurrentRecordId
	{
		get { return overviewForm.DetailSyncEnabled; }
	}
	

	/// <summary>
	/// The base form reaches the designer-created toolbar manager, status bar and tab strip through
	/// these three overrides.
	/// </summary>
	protected override UltraToolbarsManager ToolbarsManager
	{
		get { return toolbarsManager; }
	}

	protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
	{
		get { return statusBar; }
	}

	protected override TabStrip TabStrip
	{
		get { return tabStrip; }
	}
	/// <summary>
	/// Return the standard form id for this type of form
	/// </summary>
	protected override int ApplicationFormId 
	{
	    // Constant for every instance, like the command context id.
	    get { return 170; }
	}



	protected TimeChart CurrentRecord
	{
		// The cast throws InvalidCastException if Record holds anything other than a TimeChart.
		get { return (TimeChart) Record; }
	}

	/// <summary>
	/// Record takes any object with no type check; storing through this setter keeps the TimeChart
	/// cast in CurrentRecord valid.
	/// </summary>
	protected void SetCurrentRecord(TimeChart record)
	{
		Record = record;
	}
	/// <summary>
	/// Actions > New Time Chart Area: a new area of this chart in the form's working copy, shown on the
	/// areas page and opened in the area form (id 180).
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TMINewTimeChartArea)]
	protected void OnNewTimeChartArea(CommandInfo command)
	{
		// The area is built in the cloned database with fixed defaults: Monday, 09:00 today, one
		// hour long, tied to this chart by its id.
		ChartItem area = new ChartItem(ClonedDatabase);
		area.TimeChartId = CurrentRecord.TimeChartId;
		area.Weekday = DayOfWeek.Monday;
		area.StartTime = DateTime.Today.AddHours(9);
		area.Duration = TimeSpan.FromHours(1);
		// The list is reloaded after the row exists so the new area appears, and the areas tab
		// comes forward before the area's form opens.
		detailForm.ReloadAreas();
		SetActiveTab(detailForm);
		OpenInformationForm(180, area.RecordId, this, Document, ClonedDatabase, typeof(AddressForm), false);
	}

	/// <summary>
	/// Actions > Open Time Chart Area: the area selected on the areas page opens in its form.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.TMIOpenTimeChartArea)]
	protected void OnOpenTimeChartArea(CommandInfo command)
	{
		// Reuses the list's activate handler, so with nothing selected this command does nothing.
		detailForm.areaList_ItemActivate(this, EventArgs.Empty);
	}

	/// <summary>
	/// Edit > Delete on the areas page deletes the selected area; elsewhere it goes to the base form.
	/// </summary>
	[Command((long)Dalriza.Common.StandardCommands.EditDelete)]
	protected bool OnDeleteTimeChartArea(CommandInfo command)
	{
		// The && short-circuits, so the areas list is touched only when the areas tab is selected;
		// with no area selected the result is also false.
		return tabStrip.SelectedPage == detailTab && detailForm.DeleteSelectedArea();
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinToolbars.UltraToolbar mainMenuBar = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool mainMenuInstance = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.UltraToolbar standardToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᓜᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool primaryMenuInstance = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒷᓘᓗᒽᒶᒪᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool secondaryMenuInstance = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒽᒶᒪᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.UltraToolbar auxiliaryToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool mainMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool firstCommandInstance = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᒶᒲᒷᓎᓠᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool secondCommandInstance = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᒶᒲᒸᓙᓎᓗᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool firstCommand = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᒶᒲᒷᓎᓠᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool secondCommand = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᒶᒲᒸᓙᓎᓗᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool primaryMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒷᓘᓗᒽᒶᒪᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool primaryFirstCommand = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᒶᒲᒷᓎᓠᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool primaryFirstAction = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒾᓗᓍᓘ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool primarySecondAction = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒻᓎᓍᓘ"));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option1Instance = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒞᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option2Instance = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒟᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option3Instance = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒚᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option4Instance = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒚᒞᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option5Instance = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒜᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option6Instance = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒟᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒞᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒟᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒚᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒚᒞᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒜᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.StateButtonTool option6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(StringDecoder.Decode("ᓀᒿᒽᓒᓖᓎᒼᓌᓊᓕᓎᒟᒙᒶᓒᓗ"), StringDecoder.Decode(""));
		Infragistics.Win.UltraWinToolbars.ButtonTool firstAction = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒾᓗᓍᓘ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool secondAction = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒻᓎᓍᓘ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool thirdAction = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒭᓎᓕᓎᓝᓎ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool secondaryMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒽᒶᒪᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool secondarySecondCommand = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᒶᒲᒸᓙᓎᓗᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool secondaryFirstAction = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒾᓗᓍᓘ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool secondarySecondAction = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒻᓎᓍᓘ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool secondaryThirdAction = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒮᓍᓒᓝᒭᓎᓕᓎᓝᓎ"));
		ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer tabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
		this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
		this.contentPanel = new System.Windows.Forms.Panel();
		this.overviewForm = new TimeChartEditDialog();
		this.detailForm = new DetailPanel();
		this.leftDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.rightDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.topDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.bottomDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.tabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		this.overviewTab = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.detailTab = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
		this.tabStrip.SuspendLayout();
		this.overviewTab.SuspendLayout();
		this.detailTab.SuspendLayout();
		this.SuspendLayout();
		// 
		// statusBar
		// 
		this.statusBar.Location = new System.Drawing.Point(0, 428);
		this.statusBar.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
		this.statusBar.Size = new System.Drawing.Size(600, 23);
		this.statusBar.TabIndex = 0;
		this.statusBar.Text = StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᒯᒚᒉᓏᓘᓛᒉᒱᓎᓕᓙ");
		// 
		// toolbarsManager
		// 
		this.toolbarsManager.DesignerFlags = 1;
		this.toolbarsManager.DockWithinContainer = this;
		this.toolbarsManager.ShowFullMenusDelay = 500;
		// 
		// mainMenuBar
		// 
		mainMenuBar.DockedColumn = 0;
		mainMenuBar.DockedRow = 0;
		mainMenuBar.IsMainMenuBar = true;
		mainMenuBar.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
		mainMenuBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																						mainMenuInstance});
		// 
		// standardToolbar
		// 
		standardToolbar.DockedColumn = 0;
		standardToolbar.DockedRow = 1;
		standardToolbar.ShowInToolbarList = false;
		standardToolbar.Text = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᓜᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
		standardToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							primaryMenuInstance,
																							secondaryMenuInstance});
		standardToolbar.Visible = false;
		// 
		// auxiliaryToolbar
		// 
		auxiliaryToolbar.DockedColumn = 0;
		auxiliaryToolbar.DockedRow = 1;
		auxiliaryToolbar.Text = StringDecoder.Decode("ᒼᓝᓊᓗᓍᓊᓛᓍᒽᓘᓘᓕᓋᓊᓛ");
		this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																									   mainMenuBar,
																									   standardToolbar,
																									   auxiliaryToolbar});
		// 
		// mainMenu
		// 
		mainMenu.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓘᓗᓜ");
		mainMenu.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		mainMenu.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		mainMenu.SharedProps.MergeOrder = 30;
		mainMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																					firstCommandInstance,
																					secondCommandInstance});
		// 
		// firstCommand
		// 
		firstCommand.SharedProps.Caption = StringDecoder.Decode("ᒏᒷᓎᓠᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒉᒪᓛᓎᓊ");
		firstCommand.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		firstCommand.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒷᓎᓠᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒉᒪᓛᓎᓊ");
		// 
		// secondCommand
		// 
		secondCommand.SharedProps.Caption = StringDecoder.Decode("ᒏᒸᓙᓎᓗᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒉᒪᓛᓎᓊᒑᓜᒒ");
		secondCommand.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
		secondCommand.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒸᓙᓎᓗᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒉᒪᓛᓎᓊᒑᓜᒒ");
		// 
		// primaryMenu
		// 
		primaryMenu.SharedProps.Caption = StringDecoder.Decode("ᒷᓘᓗᒽᒶᒪᒉᒬᓘᓗᓝᓎᓡᓝ");
		primaryMenu.SharedProps.Category = StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝ");
		primaryFirstAction.InstanceProps.IsFirstInGroup = true;
		option1Instance.InstanceProps.IsFirstInGroup = true;
		option1Instance.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option2Instance.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option3Instance.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option4Instance.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option5Instance.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option6Instance.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		primaryMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																					   primaryFirstCommand,
																					   primaryFirstAction,
																					   primarySecondAction,
																					   option1Instance,
																					   option2Instance,
																					   option3Instance,
																					   option4Instance,
																					   option5Instance,
																					   option6Instance});
		// 
		// option1
		// 
		option1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option1.SharedProps.Caption = StringDecoder.Decode("ᒏᒞᒉᒶᓒᓗᓞᓝᓎᓜ");
		option1.SharedProps.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒉᒿᓒᓎᓠ");
		option1.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒞᒉᒶᓒᓗᓞᓝᓎᓜ");
		// 
		// option2
		// 
		option2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option2.SharedProps.Caption = StringDecoder.Decode("ᒏᒟᒉᒶᓒᓗᓞᓝᓎᓜ");
		option2.SharedProps.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒉᒿᓒᓎᓠ");
		option2.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒟᒉᒶᓒᓗᓞᓝᓎᓜ");
		// 
		// option3
		// 
		option3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option3.SharedProps.Caption = StringDecoder.Decode("ᒚᒏᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		option3.SharedProps.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒉᒿᓒᓎᓠ");
		option3.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒚᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		// 
		// option4
		// 
		option4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option4.SharedProps.Caption = StringDecoder.Decode("ᒏᒚᒞᒉᒶᓒᓗᓞᓝᓎᓜ");
		option4.SharedProps.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒉᒿᓒᓎᓠ");
		option4.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒚᒞᒉᒶᓒᓗᓞᓝᓎᓜ");
		// 
		// option5
		// 
		option5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option5.SharedProps.Caption = StringDecoder.Decode("ᒏᒜᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		option5.SharedProps.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒉᒿᓒᓎᓠ");
		option5.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒜᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		// 
		// option6
		// 
		option6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
		option6.SharedProps.Caption = StringDecoder.Decode("ᒟᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		option6.SharedProps.Category = StringDecoder.Decode("ᓀᓎᓎᓔᒉᒿᓒᓎᓠ");
		option6.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒟᒙᒉᒶᓒᓗᓞᓝᓎᓜ");
		// 
		// firstAction
		// 
		firstAction.SharedProps.Caption = StringDecoder.Decode("ᒏᒾᓗᓍᓘ");
		firstAction.SharedProps.Category = StringDecoder.Decode("ᒮᓍᓒᓝ");
		firstAction.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒾᓗᓍᓘ");
		// 
		// secondAction
		// 
		secondAction.SharedProps.Caption = StringDecoder.Decode("ᒏᒻᓎᓍᓘ");
		secondAction.SharedProps.Category = StringDecoder.Decode("ᒮᓍᓒᓝ");
		secondAction.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒻᓎᓍᓘ");
		// 
		// thirdAction
		// 
		thirdAction.SharedProps.Caption = StringDecoder.Decode("ᒏᒭᓎᓕᓎᓝᓎ");
		thirdAction.SharedProps.Category = StringDecoder.Decode("ᒮᓍᓒᓝ");
		thirdAction.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎ");
		// 
		// secondaryMenu
		// 
		secondaryMenu.SharedProps.Caption = StringDecoder.Decode("ᒽᒶᒪᒉᒬᓘᓗᓝᓎᓡᓝᒉᒶᓎᓗᓞ");
		secondaryMenu.SharedProps.Category = StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝ");
		secondaryFirstAction.InstanceProps.IsFirstInGroup = true;
		secondaryThirdAction.InstanceProps.IsFirstInGroup = true;
		secondaryMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																						 secondarySecondCommand,
																						 secondaryFirstAction,
																						 secondarySecondAction,
																						 secondaryThirdAction});
		// 
		// toolbarsManager
		// 
		this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								 mainMenu,
																								 firstCommand,
																								 secondCommand,
																								 primaryMenu,
																								 option1,
																								 option2,
																								 option3,
																								 option4,
																								 option5,
																								 option6,
																								 firstAction,
																								 secondAction,
																								 thirdAction,
																								 secondaryMenu});
		// 
		// contentPanel
		// 
		this.contentPanel.Cursor = System.Windows.Forms.Cursors.Default;
		this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.contentPanel.Location = new System.Drawing.Point(0, 46);
		this.contentPanel.Name = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
		this.contentPanel.Size = new System.Drawing.Size(600, 382);
		this.contentPanel.TabIndex = 1;
		// 
		// overviewForm
		// 
		((DetailRecordController)this.overviewForm).DetailSyncEnabled = true;
		this.overviewForm.Dock = System.Windows.Forms.DockStyle.Fill;
		this.overviewForm.InformationForm = null;
		this.overviewForm.Location = new System.Drawing.Point(0, 0);
		this.overviewForm.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		this.overviewForm.Size = new System.Drawing.Size(600, 360);
		this.overviewForm.TabIndex = 1;
		// 
		// detailForm
		// 
		this.detailForm.DetailSyncEnabled = true;
		this.detailForm.Dock = System.Windows.Forms.DockStyle.Fill;
		this.detailForm.InformationForm = null;
		this.detailForm.Location = new System.Drawing.Point(0, 0);
		this.detailForm.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᓜᒹᓊᓐᓎ");
		this.detailForm.Size = new System.Drawing.Size(600, 360);
		this.detailForm.TabIndex = 2;
		// 
		// leftDock
		// 
		this.leftDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.leftDock.BackColor = System.Drawing.SystemColors.Control;
		this.leftDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		this.leftDock.ForeColor = System.Drawing.SystemColors.ControlText;
		this.leftDock.Location = new System.Drawing.Point(0, 46);
		this.leftDock.Name = StringDecoder.Decode("ᓈᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		this.leftDock.Size = new System.Drawing.Size(0, 382);
		this.leftDock.ToolbarsManager = this.toolbarsManager;
		// 
		// rightDock
		// 
		this.rightDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.rightDock.BackColor = System.Drawing.SystemColors.Control;
		this.rightDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		this.rightDock.ForeColor = System.Drawing.SystemColors.ControlText;
		this.rightDock.Location = new System.Drawing.Point(600, 46);
		this.rightDock.Name = StringDecoder.Decode("ᓈᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		this.rightDock.Size = new System.Drawing.Size(0, 382);
		this.rightDock.ToolbarsManager = this.toolbarsManager;
		// 
		// topDock
		// 
		this.topDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.topDock.BackColor = System.Drawing.SystemColors.Control;
		this.topDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		this.topDock.ForeColor = System.Drawing.SystemColors.ControlText;
		this.topDock.Location = new System.Drawing.Point(0, 0);
		this.topDock.Name = StringDecoder.Decode("ᓈᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		this.topDock.Size = new System.Drawing.Size(600, 46);
		this.topDock.ToolbarsManager = this.toolbarsManager;
		// 
		// bottomDock
		// 
		this.bottomDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.bottomDock.BackColor = System.Drawing.SystemColors.Control;
		this.bottomDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		this.bottomDock.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bottomDock.Location = new System.Drawing.Point(0, 428);
		this.bottomDock.Name = StringDecoder.Decode("ᓈᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		this.bottomDock.Size = new System.Drawing.Size(600, 0);
		this.bottomDock.ToolbarsManager = this.toolbarsManager;
		// 
		// tabStrip
		// 
		this.tabStrip.AutoSetFocusOnClick = true;
		this.tabStrip.Controls.Add(this.overviewTab);
		this.tabStrip.Controls.Add(this.detailTab);
		this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabStrip.Location = new System.Drawing.Point(0, 46);
		this.tabStrip.Name = StringDecoder.Decode("ᓖᒽᓊᓋᒼᓝᓛᓒᓙ");
		this.tabStrip.Renderer = tabStripRenderer;
		this.tabStrip.Size = new System.Drawing.Size(600, 382);
		this.tabStrip.TabIndex = 0;
		// 
		// overviewTab
		// 
		this.overviewTab.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.overviewTab.Controls.Add(this.overviewForm);
		this.overviewTab.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		this.overviewTab.Location = new System.Drawing.Point(0, 22);
		this.overviewTab.Name = StringDecoder.Decode("ᓖᒰᓎᓗᓎᓛᓊᓕᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.overviewTab.Size = new System.Drawing.Size(600, 360);
		this.overviewTab.TabIndex = 0;
		this.overviewTab.Text = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕ");
		// 
		// detailTab
		// 
		this.detailTab.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.detailTab.Controls.Add(this.detailForm);
		this.detailTab.Key = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᓜᒹᓊᓐᓎ");
		this.detailTab.Location = new System.Drawing.Point(0, 22);
		this.detailTab.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒪᓛᓎᓊᓜᒽᓊᓋᒼᓝᓛᓒᓙᒹᓊᓐᓎ");
		this.detailTab.Size = new System.Drawing.Size(600, 360);
		this.detailTab.TabIndex = 1;
		this.detailTab.Text = StringDecoder.Decode("ᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒉᒪᓛᓎᓊᓜ");
		// 
		// RecordEditorForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(600, 451);
		this.Controls.Add(this.tabStrip);
		this.Controls.Add(this.contentPanel);
		this.Controls.Add(this.leftDock);
		this.Controls.Add(this.rightDock);
		this.Controls.Add(this.topDock);
		this.Controls.Add(this.bottomDock);
		this.Controls.Add(this.statusBar);
		this.Name = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
		this.Text = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖ");
		this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
		this.tabStrip.ResumeLayout(false);
		this.overviewTab.ResumeLayout(false);
		this.detailTab.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion

	/// <summary>
	/// DetailSyncEnabled casts the page's InformationForm to RecordEditorForm, and
	/// TypedInformationForm casts that form's Record to TimeChart; either cast throws
	/// InvalidCastException if the page sits in another form or the record has another type.
	/// </summary>
	public class EditorFormAccessor : DetailRecordController
	{
		protected RecordEditorForm DetailSyncEnabled
		{
			get { return (RecordEditorForm) InformationForm; }
		}
		protected TimeChart TypedInformationForm
		{
			get { return (TimeChart) DetailSyncEnabled.Record; }
		}
	}
}

/// <summary>
/// Areas page of the time chart information form: the chart's weekly time areas, one a line
/// (weekday, start, length, text); opening a line shows the area's information form (id 180).
/// </summary>
public class DetailPanel : RecordEditorForm.EditorFormAccessor
{
	/// <summary>
	/// Each row's Tag holds its ChartItem, which the delete and open handlers read back.
	/// </summary>
	private System.Windows.Forms.ListView areaList;
	private System.Windows.Forms.ColumnHeader weekdayColumn;
	private System.Windows.Forms.ColumnHeader startColumn;
	private System.Windows.Forms.ColumnHeader durationColumn;
	private System.Windows.Forms.ColumnHeader textColumn;

	public DetailPanel()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Runs the base load first, then rebuilds the list from the cloned database. SelectBase gets
	/// null, and the loop keeps only areas whose TimeChartId matches the current chart.
	/// </summary>
	protected override void LoadData(bool setOldValues)
	{
		base.LoadData(setOldValues);

		Guid timeChartId = TypedInformationForm.TimeChartId;
		// BeginUpdate with EndUpdate in finally stops a redraw per row and always turns drawing
		// back on, even if a row throws.
		areaList.BeginUpdate();
		try
		{
			areaList.Items.Clear();
			foreach (ChartItem area in ClonedDatabaseConnection().TimeChartAreas.SelectBase(null))
			{
				if (area.TimeChartId != timeChartId)
					continue;
				// Example: the default new area (Monday, 09:00, one hour) shows the Monday name,
				// the short time for 09:00 and "01:00:00" as the length.
				ListViewItem item = new ListViewItem(TimeChartArea.GetWeekdayName(area.Weekday));
				item.SubItems.Add(area.StartTime.ToShortTimeString());
				item.SubItems.Add(area.Duration.ToString());
				item.SubItems.Add(area.Text);
				item.Tag = area;
				areaList.Items.Add(item);
			}
		}
		finally
		{
			areaList.EndUpdate();
		}
	}

	/// <summary>
	/// Lists the chart's areas again (after one is added).
	/// </summary>
	internal void ReloadAreas()
	{
		LoadData(false);
	}

	/// <summary>
	/// Deletes the selected area from the form's working copy and lists the areas again; false when
	/// none is selected.
	/// </summary>
	internal bool DeleteSelectedArea()
	{
		// MultiSelect is false, so at most one item is selected and index 0 is that item.
		if (areaList.SelectedItems.Count == 0)
			return false;
		((ChartItem)areaList.SelectedItems[0].Tag).DeleteRecord(false, true);
		ReloadAreas();
		return true;
	}

	/// <summary>
	/// Wired to the list's ItemActivate event and also called by the form's Open command; it opens
	/// the area against the same cloned database the list reads from.
	/// </summary>
	internal void areaList_ItemActivate(object sender, EventArgs e)
	{
		if (areaList.SelectedItems.Count == 0)
			return;
		ChartItem area = (ChartItem)areaList.SelectedItems[0].Tag;
		OpenInformationForm(180, area.RecordId, DetailSyncEnabled, CurrentDocument(), ClonedDatabaseConnection(), typeof(AddressForm), false);
	}

	/// <summary>
	/// Four detail columns with full-row single selection; the selection stays visible when focus
	/// leaves, and activation is wired to areaList_ItemActivate.
	/// </summary>
	private void InitializeComponent()
	{
		this.areaList = new System.Windows.Forms.ListView();
		this.weekdayColumn = new System.Windows.Forms.ColumnHeader();
		this.startColumn = new System.Windows.Forms.ColumnHeader();
		this.durationColumn = new System.Windows.Forms.ColumnHeader();
		this.textColumn = new System.Windows.Forms.ColumnHeader();
		this.SuspendLayout();
		this.weekdayColumn.Text = "Day";
		this.weekdayColumn.Width = 100;
		this.startColumn.Text = "Start";
		this.startColumn.Width = 80;
		this.durationColumn.Text = "Length";
		this.durationColumn.Width = 80;
		this.textColumn.Text = "Text";
		this.textColumn.Width = 300;
		this.areaList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.weekdayColumn, this.startColumn, this.durationColumn, this.textColumn });
		this.areaList.Dock = System.Windows.Forms.DockStyle.Fill;
		this.areaList.FullRowSelect = true;
		this.areaList.HideSelection = false;
		this.areaList.MultiSelect = false;
		this.areaList.Name = "areaList";
		this.areaList.View = System.Windows.Forms.View.Details;
		this.areaList.ItemActivate += new System.EventHandler(this.areaList_ItemActivate);
		this.Controls.Add(this.areaList);
		this.Size = new System.Drawing.Size(600, 360);
		this.ResumeLayout(false);
	}
}
