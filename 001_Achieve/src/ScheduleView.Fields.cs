using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

/// <summary>
/// The week schedule window's construction and fields (the controls InitializeComponent creates
/// and the view's state).
/// </summary>
public partial class ScheduleView
{
	public ScheduleView(DocumentModel model) : base(model)
	{
		InitializeComponent();
		RegisterToolbarsManager(toolbarsManager);

		// The week view over the document's appointments, events and time chart areas.
		calendar = new SchedulerView(model, new ComboBinder(model.GetDatabase(), null), new BlockModel(model.GetDatabase(), null));
		LoadIcons(imageList, calendar);
		ScheduleArea = new WeekViewControl();
		ScheduleArea.Dock = System.Windows.Forms.DockStyle.Fill;
		calendarPanel.Controls.Add(ScheduleArea);
		ScheduleArea.BringToFront();
		ScheduleArea.SetDayCount(GetViewHours());
		ScheduleArea.SetTimeRange(GetStartTime(), GetEndTime());
		ScheduleArea.SetDataSource(calendar);
		ScheduleArea.ItemDoubleClicked += new WeekViewItemEventHandler(OnItemDoubleClicked);
		ScheduleArea.ItemRightClicked += new WeekViewItemEventHandler(OnItemRightClicked);
		calendar.AddDataChangedHandler(new System.EventHandler(OnCalendarDataChanged));
		model.GetDatabase().Appointments.RecordChanged += new RecordChangeHandler(OnDataChanged);
		model.GetDatabase().TimeCharts.RecordChanged += new RecordChangeHandler(OnTimeChartsChanged);

		navigatorPane.Bind(model, false, ModelApplication.Instance.Preferences);
		navigatorPane.ItemDoubleClicked += new ModelUpdatedHandler(OnNavigatorItemDoubleClicked);
		RefreshTimeChartList();
	}

	/// <summary>
	/// The information form id appointments open under (AppointmentForm's command context).
	/// </summary>
	private const int AppointmentFormId = 1000;

	/// <summary>
	/// One appointment form per appointment occurrence.
	/// </summary>
	private static string AppointmentFormKey(Dalriza.WeekView.CompositeKey key)
	{
		return key.AppointmentId + "/" + key.RecurrenceId + "/" + key.RangeStart;
	}

	/// <summary>
	/// Builds the appointments again from the document and redraws the week.
	/// </summary>
	protected void RefreshSchedule()
	{
		calendar.UpdateData();
		ScheduleArea.RefreshDisplay(true);
	}

	/// <summary>
	/// Fills the time chart list and selects the chart this view showed last.
	/// </summary>
	protected void RefreshTimeChartList()
	{
		Dalriza.Model.Preferences colData = ViewContainerData;
		object activeId = calendar.ActiveTimeChartId;

		if (activeId == null && colData != null && colData.HasProperty(StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒪᓌᓝᓒᓟᓎᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓍ")))
			activeId = colData.GetProperty(StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒪᓌᓝᓒᓟᓎᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓍ"));
		suppressSelection = true;
		try
		{
			timeChartCombo.Items.Clear();
			foreach (TimeChart chart in Model.GetDatabase().TimeCharts.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
				timeChartCombo.Items.Add(chart.TimeChartId, chart.Name);
		}
		finally
		{
			suppressSelection = false;
		}
		if (timeChartCombo.Items.Count > 0)
			timeChartCombo.SelectMatchingItem(activeId, 0);
		openButton.Enabled = DataRecord.IsValidId(calendar.ActiveTimeChartId);
	}

	/// <summary>
	/// Shows the placed block of a project or task (Actions > Schedule Block): the projects' blocks
	/// are scheduled again, then the week goes to the first appointment of the item from its
	/// scheduled start on, which is selected.
	/// </summary>
	public void ShowItems(ProjectRecord3 project, TaskRecord task)
	{
		Model.ScheduleProjects();
		RefreshSchedule();

		System.DateTime day = project != null ? project.GetScheduledStart(true) : System.DateTime.Today;
		foreach (AppointmentItem2 item in calendar.GetAppointmentsInRange(day, day.AddYears(1)))
		{
			if ((project != null && item.IsForProject(project.ProjectId)) || (task != null && item.IsForTask(task.TaskId)))
			{
				calendar.SelectAppointment(item, false);
				ScheduleArea.SetActiveDay(item.GetStartDateTime());
				return;
			}
		}
		ScheduleArea.SetActiveDay(day);
	}

	private void OnCalendarDataChanged(object sender, System.EventArgs e)
	{
		ScheduleArea.RefreshDisplay(true);
	}

	private void OnTimeChartsChanged(object sender, RecordChangeArgs e)
	{
		RefreshTimeChartList();
	}

	private static AttributeCommandRouter Router;

	private System.ComponentModel.Container components;
	private ProjectTreePanel navigatorPane;
	private System.Windows.Forms.ImageList imageList;
	private UltraToolbarsManager toolbarsManager;
	private UltraToolbarsDockArea dockAreaLeft;
	private UltraToolbarsDockArea dockAreaRight;
	private UltraToolbarsDockArea dockAreaTop;
	private UltraToolbarsDockArea dockAreaBottom;
	private System.Windows.Forms.Panel calendarPanel;
	private System.Windows.Forms.Splitter splitter;
	private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti monthView;
	private Infragistics.Win.UltraWinSchedule.UltraCalendarLook calendarLook;
	private System.Windows.Forms.Panel headerPanel;
	private Infragistics.Win.Misc.UltraButton todayButton;
	private Infragistics.Win.Misc.UltraButton openButton;
	private AutoCompleteCombo timeChartCombo;
	private System.Windows.Forms.Label timeChartLabel;
	private Infragistics.Win.Misc.UltraButton newTimeChartButton;
	private UltraDockManager dockManager;
	private UnpinnedTabArea unpinnedTabAreaLeft;
	private UnpinnedTabArea unpinnedTabAreaRight;
	private UnpinnedTabArea unpinnedTabAreaTop;
	private UnpinnedTabArea unpinnedTabAreaBottom;
	private AutoHideControl autoHideControl;
	private DockableWindow dockableWindow;
	private WindowDockingArea windowDockingArea;

	private WeekViewControl ScheduleArea;
	private SchedulerView calendar;

	private IView parentView;
	private bool isActivating;
	private bool isDeactivating;
	private bool needsRefresh;
	private bool suppressSelection;
	private bool suppressRefresh;
}
