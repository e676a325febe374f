/*
 * An information form for a single metric record, built on DocumentInformationForm. The
 * constructor selects the record whose MetricId equals the given id and registers the Metrics
 * table as the main record table. It asks for a database clone before the shared
 * CommonInitialization runs. InitializeFormControls adds the standard menus and registers the
 * general page as the only tab. Commands go first to a static attribute router and then to the
 * base form. The caption follows the metric's title, and view refreshes are pushed to the document
 * at database level.
 */
using System;
using Dalriza.Record;

/// <summary>
/// The information form of a metric (form id 250): the metric's general page (MetricGeneralPage) on a
/// tab strip, under the form's menus and over its status bar. The metrics view and a goal's metrics
/// page open it.
/// </summary>
public class AppointmentInfoForm : DocumentInformationForm
{
	/// <summary>
	/// Shared by every instance; the form itself is passed to each Handle call, so the router holds
	/// no per-form state.
	/// </summary>
	private static AttributeCommandRouter commandHost = new AttributeCommandRouter(typeof(AppointmentInfoForm), null, null);

	private System.ComponentModel.Container components;
	private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;
	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;
	private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip;
	private ActiproSoftware.UIStudio.TabStrip.TabStripPage generalTabPage;
	private MetricGeneralPage generalPage;

	/// <summary>
	/// The pages of this form: the metric is their record.
	/// </summary>
	public class EditFormBase : DetailRecordController
	{
		/// <summary>
		/// Re-exposes the base InformationForm cast to this form type; the cast throws
		/// InvalidCastException if the controller sits on a form of another type.
		/// </summary>
		protected new AppointmentInfoForm DetailSyncEnabled
		{
			get { return (AppointmentInfoForm)base.InformationForm; }
		}

		/// <summary>
		/// The owning form's Record cast to MetricRecord; it throws when that record is of another
		/// type.
		/// </summary>
		protected new MetricRecord TypedInformationForm
		{
			get { return (MetricRecord)this.DetailSyncEnabled.Record; }
		}
	}

	public AppointmentInfoForm(DocumentModel document, object recordId, bool isNew) : base(document, isNew)
	{
		InitializeComponent();

		// The criteria match exactly one MetricId. RequiresDatabaseClone is set before
		// CommonInitialization, so the setting is already in place when the shared initialisation
		// runs.
		RecordSelectCriteria metricCriteria = new RecordSelectCriteria(true);
		metricCriteria.AddFilter("MetricId", RecordFilterOperator.Equal, recordId);
		DetailRecordCriteria = metricCriteria;
		RegisterMainRecordTable(document.GetDatabase().Metrics, recordId);
		RequiresDatabaseClone = true;
		CommonInitialization();
	}

	protected override bool RouteFormCommand(CommandInfo command, Dalriza.Command.CommandHandleCode code, object parameter)
	{
		// The static router gets the first chance, and only the commands it leaves unhandled reach
		// the base form's routing.
		bool handled = commandHost.Handle(this, command, code, parameter);
		if (!handled)
			handled = base.RouteFormCommand(command, code, parameter);
		return handled;
	}

	protected override void InitializeFormControls()
	{
		// The general page is tab 0 and the only page, and it is made active before the base setup
		// runs.
		AddStandardMenus(true, -1, false);
		RegisterTab(0, generalPage);
		SetActiveTab(generalPage);
		base.InitializeFormControls();
	}

	/// <summary>
	/// The caption is the metric's title.
	/// </summary>
	protected override void UpdateCaption()
	{
		// A missing record, or one that is not a metric, gives an empty caption. Text is assigned
		// only when the caption differs from the current one.
		MetricRecord metric = Record as MetricRecord;
		string caption = metric != null ? metric.Title : string.Empty;
		if (CurrentCaption != caption)
			this.Text = caption;
		base.UpdateCaption();
	}

	protected override void UpdateDocumentViews()
	{
		// Skipped when the form has no document.
		if (Document != null)
			Document.UpdateDocumentViews(null, Dalriza.Achieve.Model.DocumentChangeLevel.Database);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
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
		// The same id 250 that AppointmentView reports as its InformationFormId, which ties the
		// view to this form.
		get { return 250; }
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinToolbars.UltraToolbar mainMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
		this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
		this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.tabStrip = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
		this.generalTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
		this.generalPage = new MetricGeneralPage();
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
		this.tabStrip.SuspendLayout();
		this.generalTabPage.SuspendLayout();
		this.SuspendLayout();
		this.statusBar.Location = new System.Drawing.Point(0, 372);
		this.statusBar.Name = "statusBar";
		this.statusBar.Size = new System.Drawing.Size(624, 23);
		this.toolbarsManager.DockWithinContainer = this;
		this.toolbarsManager.ShowFullMenusDelay = 500;
		mainMenu.DockedColumn = 0;
		mainMenu.DockedRow = 0;
		mainMenu.IsMainMenuBar = true;
		mainMenu.Text = "Main Menu";
		this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { mainMenu });
		this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		this.leftDockArea.ToolbarsManager = this.toolbarsManager;
		this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		this.rightDockArea.ToolbarsManager = this.toolbarsManager;
		this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		this.topDockArea.ToolbarsManager = this.toolbarsManager;
		this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		this.bottomDockArea.ToolbarsManager = this.toolbarsManager;
		generalPage.DetailSyncEnabled = true;
		this.generalPage.Dock = System.Windows.Forms.DockStyle.Fill;
		this.generalPage.Name = "generalPage";
		this.tabStrip.Controls.Add(this.generalTabPage);
		this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabStrip.Name = "tabStrip";
		this.tabStrip.Renderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
		this.tabStrip.Size = new System.Drawing.Size(624, 354);
		this.generalTabPage.Controls.Add(this.generalPage);
		this.generalTabPage.Key = "GeneralPage";
		this.generalTabPage.Name = "generalTabPage";
		this.generalTabPage.Text = "General";
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(624, 395);
		this.Controls.Add(this.tabStrip);
		this.Controls.Add(this.leftDockArea);
		this.Controls.Add(this.rightDockArea);
		this.Controls.Add(this.topDockArea);
		this.Controls.Add(this.bottomDockArea);
		this.Controls.Add(this.statusBar);
		this.MinimumSize = new System.Drawing.Size(520, 328);
		this.Name = "AppointmentInfoForm";
		((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
		this.tabStrip.ResumeLayout(false);
		this.generalTabPage.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
