using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Dalriza.Command;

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
		calendar = new SchedulerView(model, new AppointmentList(model.GetDatabase(), null), new TimeChartAreaRecordList(model.GetDatabase(), null));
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
		// Projects and tasks dragged from the project tree (treeRecords_SelectionDragStart).
		ScheduleArea.AllowDrop = true;
		ScheduleArea.DragEnter += new System.Windows.Forms.DragEventHandler(OnScheduleDragEnter);
		ScheduleArea.BlockDropped += new WeekViewItemEventHandler(OnScheduleBlockDropped);
		calendar.AddDataChangedHandler(new System.EventHandler(OnCalendarDataChanged));
		model.GetDatabase().Appointments.RecordChanged += new RecordChangeHandler(OnDataChanged);
		// The chart list follows the time chart table's rows, also once a chart is deleted.
		model.GetDatabase().TimeCharts.Table.DefaultView.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnTimeChartsListChanged);

		navigatorPane.Bind(model, false, ModelApplication.Instance.Preferences);
		navigatorPane.ItemDoubleClicked += new ModelUpdatedHandler(OnNavigatorItemDoubleClicked);
		RefreshTimeChartList();
		// The window is its own view: the view in front while the week is.
		OnClientViewLoaded(this);
	}

	private const int AppointmentFormId = DocumentModel.AppointmentFormId;

	private static string AppointmentFormKey(Dalriza.WeekView.CompositeKey key)
	{
		return DocumentModel.AppointmentFormKey(key);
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
			foreach (TimeChart chart in Model.GetDatabase().TimeCharts.SelectBase(null))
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
	/// The window layout brought back the view's data: the week shows the days and the time chart
	/// it showed when the layout was saved.
	/// </summary>
	protected override void OnViewContainerDataLoaded(bool loadingSucceeded)
	{
		base.OnViewContainerDataLoaded(loadingSucceeded);
		ScheduleArea.SetDayCount(GetViewHours());
		if (ViewContainerData.HasProperty(StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒪᓌᓝᓒᓟᓎᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓍ")))
			timeChartCombo.SelectMatchingItem(ViewContainerData.GetProperty(StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒪᓌᓝᓒᓟᓎᒽᓒᓖᓎᒬᓑᓊᓛᓝᒲᓍ")), 0);
		// The dock layout OnDockLayoutChanged saved (the project tree shown or closed).
		if (ViewContainerData.HasProperty(StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒭᓘᓌᓔᒵᓊᓢᓘᓞᓝᒭᓊᓝᓊ")))
			DockPaneHelper.LoadLayout(dockManager, ViewContainerData.GetProperty(StringDecoder.Decode("ᓀᓎᓎᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒘᒭᓘᓌᓔᒵᓊᓢᓘᓞᓝᒭᓊᓝᓊ")) as string);
	}

	/// <summary>
	/// The window layout is taken: the dock layout as it is now goes with it.
	/// </summary>
	public override ContainerRecord GetContainerLayoutData()
	{
		OnDockLayoutChanged(this, System.EventArgs.Empty);
		return base.GetContainerLayoutData();
	}

	/// <summary>
	/// Shows the placed block of a project or task (Actions > Schedule Block): the projects' blocks
	/// are scheduled again, then the week goes to the first appointment of the item from its
	/// scheduled start on, which is selected.
	/// </summary>
	public void ShowItems(ProjectEntity project, TaskRecord task)
	{
		Model.ScheduleProjects();
		RefreshSchedule();

		System.DateTime day = project != null ? project.GetScheduledStart(true) : System.DateTime.Today;
		foreach (ScheduleWeekViewItem item in calendar.GetAppointmentsInRange(day, day.AddYears(1)))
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

	/// <summary>
	/// A project or task dragged in from the project tree becomes a block of it (ProjectTaskChartArea,
	/// a drop-mode block) one time-scale step long, which follows the mouse until it is dropped.
	/// </summary>
	private void OnScheduleDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
	{
		object record = null;
		foreach (string format in e.Data.GetFormats())
			record = record ?? e.Data.GetData(format);
		TaskRecord task = record as TaskRecord;
		ProjectEntity project = task != null ? task.Project : record as ProjectEntity;
		if (project == null)
			return;
		ProjectTaskChartArea block = new ProjectTaskChartArea(new Dalriza.WeekView.CompositeKey(task != null ? task.TaskId : project.ProjectId), task, project);
		System.DateTime start = ScheduleArea.GetActiveDay().Date + GetStartTime().TimeOfDay;
		block.SetStartDateTime(start, false);
		block.SetEndDateTime(start.AddMinutes(ScheduleArea.GetTimeScale()), true);
		block.Update();
		ScheduleArea.EnterDropMode(block);
		e.Effect = System.Windows.Forms.DragDropEffects.Copy;
	}

	/// <summary>
	/// The dropped block is made an appointment of its project and task over the block's time, as a
	/// commitment's block is in the weekly planning wizard.
	/// </summary>
	private void OnScheduleBlockDropped(object sender, WeekViewItemEventArgs e)
	{
		ProjectTaskChartArea block = e.GetItem() as ProjectTaskChartArea;
		AppointmentWeekViewItem appointment = block == null ? null : (AppointmentWeekViewItem)calendar.CreateNewAppointment(block.GetStartDateTime(), block.GetEndDateTime());
		if (appointment == null || block.Project == null)
			return;
		appointment.DetailSyncEnabled.ProjectId = block.Project.ProjectId;
		if (block.Task != null)
			appointment.DetailSyncEnabled.TaskId = block.Task.TaskId;
		calendar.CompleteAppointmentCreate(appointment, true);
	}

	private void OnCalendarDataChanged(object sender, System.EventArgs e)
	{
		ScheduleArea.RefreshDisplay(true);
	}

	// The week schedule's View, Go and File > New commands (context 4): the days shown, the work week, the month
	// calendars, today or a date, the time scale, and a new appointment or all-day event on the active day.
	[Command((long)Dalriza.Achieve.Commands.View1Day)]
	protected void OnView1Day(CommandInfo command) { ShowDays(1); }
	[Command((long)Dalriza.Achieve.Commands.View3Days)]
	protected void OnView3Days(CommandInfo command) { ShowDays(3); }
	[Command((long)Dalriza.Achieve.Commands.View5Days)]
	protected void OnView5Days(CommandInfo command) { ShowDays(5); }
	[Command((long)Dalriza.Achieve.Commands.View7Days)]
	protected void OnView7Days(CommandInfo command) { ShowDays(7); }
	[Command((long)Dalriza.Achieve.Commands.View10Days)]
	protected void OnView10Days(CommandInfo command) { ShowDays(10); }
	[Command((long)Dalriza.Achieve.Commands.View20Days)]
	protected void OnView20Days(CommandInfo command) { ShowDays(20); }

	private void ShowDays(int count)
	{
		SetViewHours(count);
		ScheduleArea.SetDayCount(count);
	}

	[Command((long)Dalriza.Achieve.Commands.ViewWorkweekMode)]
	protected void OnViewWorkweekMode(CommandInfo command)
	{
		ScheduleArea.SetHideWeekends(!ScheduleArea.GetHideWeekends());
	}

	[Command((long)Dalriza.Achieve.Commands.ViewMonthCalendars)]
	protected void OnViewMonthCalendars(CommandInfo command)
	{
		DetailSyncEnabled(!CurrentDocument());
		// Kept as the month view of the calendar options, so the calendars stay as left.
		Model.ViewFlags = CurrentDocument() ? Model.ViewFlags | 8 : Model.ViewFlags & ~8;
	}

	/// <summary>
	/// File > Page Setup: the page settings the week view keeps.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.FilePageSetup)]
	protected void OnFilePageSetup(CommandInfo command)
	{
		using (System.Windows.Forms.PageSetupDialog dialog = new System.Windows.Forms.PageSetupDialog())
		{
			dialog.PageSettings = GetPageSettings();
			if (AppInfo.ShowDialog(dialog, this) == System.Windows.Forms.DialogResult.OK)
				SetPageSettings(dialog.PageSettings);
		}
	}

	[Command((long)Dalriza.Achieve.Commands.ViewGoToToday)]
	protected void OnViewGoToToday(CommandInfo command)
	{
		OnTodayButtonClick(this, System.EventArgs.Empty);
	}

	/// <summary>
	/// The date is picked in the month calendars; Return there shows it (OnMonthViewKeyDown).
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewGoToDate)]
	protected void OnViewGoToDate(CommandInfo command)
	{
		DetailSyncEnabled(true);
		monthView.Focus();
	}

	[Command((long)Dalriza.Achieve.Commands.WVTimeScale5Min)]
	protected void OnTimeScale5(CommandInfo command) { ScheduleArea.SetTimeScale(5); }
	[Command((long)Dalriza.Achieve.Commands.WVTimeScale6Min)]
	protected void OnTimeScale6(CommandInfo command) { ScheduleArea.SetTimeScale(6); }
	[Command((long)Dalriza.Achieve.Commands.WVTimeScale10Min)]
	protected void OnTimeScale10(CommandInfo command) { ScheduleArea.SetTimeScale(10); }
	[Command((long)Dalriza.Achieve.Commands.WVTimeScale15Min)]
	protected void OnTimeScale15(CommandInfo command) { ScheduleArea.SetTimeScale(15); }
	[Command((long)Dalriza.Achieve.Commands.WVTimeScale30Min)]
	protected void OnTimeScale30(CommandInfo command) { ScheduleArea.SetTimeScale(30); }
	[Command((long)Dalriza.Achieve.Commands.WVTimeScale60Min)]
	protected void OnTimeScale60(CommandInfo command) { ScheduleArea.SetTimeScale(60); }

	/// <summary>
	/// A new appointment of one time-scale step at the start of the active day's shown hours, kept for Undo and
	/// opened in its information form.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.FileNewAppointment)]
	protected void OnFileNewAppointment(CommandInfo command)
	{
		System.DateTime start = ScheduleArea.GetActiveDay().Date + GetStartTime().TimeOfDay;
		AppointmentWeekViewItem appointment = (AppointmentWeekViewItem)calendar.CreateNewAppointment(start, start.AddMinutes(ScheduleArea.GetTimeScale()));
		if (appointment == null)
			return;
		calendar.CompleteAppointmentCreate(appointment, true);
		ShowAppointment(appointment, false);
	}

	[Command((long)Dalriza.Achieve.Commands.FileNewCalendarEvent)]
	protected void OnFileNewCalendarEvent(CommandInfo command)
	{
		System.DateTime day = ScheduleArea.GetActiveDay().Date;
		CalendarEventInstance calendarEvent = calendar.CreateNewEvent(day, day) as CalendarEventInstance;
		if (calendarEvent == null)
			return;
		calendar.CompleteEventCreate(calendarEvent, true);
		ShowEvent(calendarEvent, false);
	}

	/// <summary>
	/// View > Project Explorer shows or hides the project tree pane.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.ViewProjectExplorer)]
	protected void OnViewProjectExplorer(CommandInfo command)
	{
		Infragistics.Win.UltraWinDock.DockablePaneBase pane = dockManager.PaneFromControl(navigatorPane);
		if (pane.IsVisible)
			pane.Close();
		else
			pane.Activate();
	}

	// The commands on the week's selected appointments: mark them complete, not complete or neither, set their
	// project (the one given with the command or picked) and delete them, each kept for Undo; an occurrence of a
	// series is deleted alone or with its series, as the user picks.
	[CommandRangeAttribute((long)Dalriza.Achieve.Commands.AppointmentCompletionUnspecified, (long)Dalriza.Achieve.Commands.AppointmentNotCompleted)]
	protected void OnAppointmentCompletion(CommandInfo command)
	{
		foreach (AppointmentWeekViewItem item in SelectedAppointments())
		{
			Model.UndoManager.RecordAction(new AppointmentCompletionUndo("Completion", item.DetailSyncEnabled));
			item.CompletionState = (Dalriza.WeekView.CompletionState)(command.GetId() - (long)Dalriza.Achieve.Commands.AppointmentCompletionUnspecified);
			calendar.AppointmentChanged(item);
		}
	}

	[Command((long)Dalriza.Achieve.Commands.WVSetAppointmentProject, true)]
	protected void OnSetAppointmentProject(CommandInfo command, object param)
	{
		System.Collections.ArrayList items = SelectedAppointments();
		if (items.Count == 0)
			return;
		ProjectEntity project = param as ProjectEntity;
		if (project == null)
			project = GridTaskView.PickProject(Model, ((AppointmentWeekViewItem)items[0]).DetailSyncEnabled.MasterProject, this);
		if (project == null)
			return;
		CompositeAction action = new CompositeAction("Set Project");
		foreach (AppointmentWeekViewItem item in items)
		{
			AppointmentRecord appointment = item.DetailSyncEnabled;
			appointment.BeginEdit();
			appointment.ProjectId = project.ProjectId;
			appointment.EndEdit();
			action.AddAction(appointment.CreateUndoAction(false));
		}
		Model.UndoManager.RecordAction(action);
		RefreshSchedule();
	}

	[Command((long)Dalriza.Achieve.Commands.AppointmentDeleteRange)]
	protected void OnAppointmentDeleteRange(CommandInfo command)
	{
		CompositeAction action = new CompositeAction("Delete");
		foreach (AppointmentWeekViewItem item in SelectedAppointments())
		{
			AppointmentRecord appointment = item.DetailSyncEnabled;
			if (!appointment.IsValid)
				continue;
			if (appointment.IsRecurring && !appointment.BreaksRecurrence)
			{
				using (RecurringOpenDialog choice = new RecurringOpenDialog())
				{
					if (choice.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
						return;
					if (choice.IsRow)
					{
						action.AddAction(appointment.DeleteAppointmentOccurrence(item.GetAppointmentId().RangeStart, true));
						continue;
					}
				}
			}
			// An appointment moved off a series leaves its date deleted from the series.
			if (appointment.BreaksRecurrence)
				action.AddAction(appointment.DeleteAppointmentOccurrence(appointment.RecurrenceDate, true));
			action.AddAction(appointment.DeleteRecord(true, true));
		}
		Model.UndoManager.RecordAction(action);
		RefreshSchedule();
	}

	// The right-click menu's Show Time As, Is MVP, Label and Delete on the week's selected appointments, each
	// change kept for Undo; an occurrence of a series is deleted alone, as in its form.
	[CommandRangeAttribute((long)Dalriza.Achieve.Commands.AppointmentShowTimeAsFree, (long)Dalriza.Achieve.Commands.AppointmentShowTimeAsOutOfOffice)]
	protected void OnAppointmentShowTimeAs(CommandInfo command)
	{
		Dalriza.Achieve.DWP.ShowTimeAs showTimeAs = (Dalriza.Achieve.DWP.ShowTimeAs)(command.GetId() - (long)Dalriza.Achieve.Commands.AppointmentShowTimeAsFree);
		EditSelectedAppointments(delegate(AppointmentRecord appointment) { appointment.ShowTimeAs = showTimeAs; });
	}

	[Command((long)Dalriza.Achieve.Commands.AppointmentIsMVP)]
	protected void OnAppointmentIsMVP(CommandInfo command)
	{
		EditSelectedAppointments(delegate(AppointmentRecord appointment) { appointment.IsMVP = !appointment.IsMVP; });
	}

	[Command((long)Dalriza.Achieve.Commands.AppointmentLabelNone)]
	protected void OnAppointmentLabelNone(CommandInfo command)
	{
		EditSelectedAppointments(delegate(AppointmentRecord appointment) { appointment.LabelId = System.Guid.Empty; });
	}

	[Command((long)Dalriza.Achieve.Commands.AppointmentLabelEdit)]
	protected void OnAppointmentLabelEdit(CommandInfo command)
	{
		using (LabelEditorDialog dialog = new LabelEditorDialog(Model))
			dialog.ShowDialog(this);
		RefreshSchedule();
	}

	[Command((long)Dalriza.Achieve.Commands.AppointmentDelete)]
	protected void OnAppointmentDelete(CommandInfo command)
	{
		foreach (AppointmentWeekViewItem item in SelectedAppointments())
		{
			AppointmentRecord appointment = item.DetailSyncEnabled;
			IUndoableAction undo;
			if (appointment.IsRecurring && !appointment.BreaksRecurrence)
				undo = appointment.DeleteAppointmentOccurrence(item.GetAppointmentId().RangeStart, true);
			else
				undo = appointment.DeleteRecord(true, true);
			if (undo != null)
				Model.UndoManager.RecordAction(undo);
		}
		RefreshSchedule();
	}

	/// <summary>
	/// Open (the right-click menu's): the selected appointments and events show in their forms, as a double
	/// click shows them.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.FileOpenSelectedItems)]
	protected void OnFileOpenSelectedItems(CommandInfo command)
	{
		foreach (object item in calendar.GetSelectedAppointments())
		{
			if (item is CalendarEventInstance)
				ShowEvent((CalendarEventInstance)item, false);
			else
				ShowAppointment(item as AppointmentWeekViewItem, false);
		}
	}

	/// <summary>
	/// View Appointment Tasks: the first selected appointment's task is selected in the task view, else
	/// its project is opened.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.WVViewAppointmentTasks)]
	protected void OnViewAppointmentTasks(CommandInfo command)
	{
		AchieveMainForm main = base.GetMainForm() as AchieveMainForm;
		foreach (AppointmentWeekViewItem item in SelectedAppointments())
		{
			if (main == null || !(item.HasTask || item.HasProject))
				continue;
			if (item.HasTask)
				main.SelectTaskById(item.DetailSyncEnabled.TaskId);
			else
				main.OpenItemById(item.DetailSyncEnabled.ProjectId);
			return;
		}
	}

	// Edit Undo / Redo take back or do again the document's last change.
	[Command((long)Dalriza.Achieve.Commands.EditUndo)]
	protected void OnEditUndo(CommandInfo command)
	{
		Model.UndoManager.Undo();
		RefreshSchedule();
	}

	[Command((long)Dalriza.Achieve.Commands.EditRedo)]
	protected void OnEditRedo(CommandInfo command)
	{
		Model.UndoManager.Redo();
		RefreshSchedule();
	}

	private void EditSelectedAppointments(System.Action<AppointmentRecord> edit)
	{
		foreach (AppointmentWeekViewItem item in SelectedAppointments())
		{
			AppointmentRecord appointment = item.DetailSyncEnabled;
			appointment.BeginEdit();
			edit(appointment);
			appointment.EndEdit();
			Model.UndoManager.RecordAction(appointment.CreateUndoAction(false));
		}
		RefreshSchedule();
	}

	private System.Collections.ArrayList SelectedAppointments()
	{
		System.Collections.ArrayList items = new System.Collections.ArrayList();
		foreach (object item in calendar.GetSelectedAppointments())
			if (item is AppointmentWeekViewItem && ((AppointmentWeekViewItem)item).DetailSyncEnabled != null && ((AppointmentWeekViewItem)item).DetailSyncEnabled.IsValid)
				items.Add(item);
		return items;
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
