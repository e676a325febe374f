using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

public partial class DateRangeForm : WizardForm {
  /// <summary>
  /// Base for pages hosted in DateRangeForm. The cast needs a DateRangeForm host.
  /// </summary>
  public class DateRangeInfo : WizardForm.WizardPage {
    protected DateRangeForm DetailSyncEnabled => (DateRangeForm)base.InformationForm;
  } // end of DateRangeForm.DateRangeInfo class 

  #region Variable declaration

  private static AttributeCommandRouter commandHandlers;

  private Container components;
  private UltraToolbarsManager _tmgrUltraToolbarsManager;
  private UltraStatusBar _ultraStatusBar;
  private ActiproSoftware.UIStudio.TabStrip.TabStrip _utabctrlTabStrip;
  private Control _rangePage;
  private Control _calendarPage;

  private DateTime _endDate;
  private DateTime _startDate;
  private object _selectedObject;

  #endregion // end of variable declarations

  #region Constructors

  /// <summary>
  /// One handler host per type, shared by every instance of this form.
  /// </summary>
  static DateRangeForm() {
    commandHandlers = new AttributeCommandRouter(typeof(DateRangeForm), null, null);
  }

  /// <summary>
  /// The dates are stored after the common initialization, and the form is then marked unmodified
  /// so that setup alone does not count as a change.
  /// </summary>
  public DateRangeForm(DocumentModel document, object selection, DateTime startDate, DateTime endDate) : base(document, false) {
    InitializeComponent();
    RequiresDatabaseClone = false;
    CommonInitialization();
    _endDate = endDate;
    _startDate = startDate;
    _selectedObject = selection;
    base.SetDirty(false);
  }

  #endregion

  #region Overridables
  /// <summary>
  /// This form's handlers are tried first, and the base handlers get the command only when none of
  /// them handled it.
  /// </summary>
  protected override bool RouteFormCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handlingMode, object handlerArglist) {
    bool command_Handled = commandHandlers.Handle(this, command, handlingMode, handlerArglist);
    if (command_Handled == false) command_Handled = base.RouteFormCommand(command, handlingMode, handlerArglist);
    return (command_Handled);
  } // end of RouteCommand frmatform override

  public override long GetCommandContextId() {
    return (long)Dalriza.Achieve.CommandContexts.DailyPlanningWizard;
  } // end of GetCommandContextId method

  /// <summary>
  /// Always allows closing without asking the user.
  /// </summary>
  protected override DialogResult VerifyClose() {
    return DialogResult.Yes;
  } // end of VerifyClose method

  /// <summary>
  /// Two pages: the range page (id 0) comes first and the calendar page (id 1) second.
  /// </summary>
  protected override void InitializeFormControls() {
    AddStandardMenus(false, -1, false, true, false, true);
    AddWizardMenu(2, false, true);
    AddWizardMenuTool("ToolsGoalProgress", "&Goal Progress...");
    RegisterTab(0L, _rangePage);
    RegisterTab(1L, _calendarPage);
    SetActiveTab(_rangePage);
    base.InitializeFormControls();
  } // end of InitializeFormControls method

  /// <summary>
  /// There is nothing to load; the dates come from the constructor.
  /// </summary>
  protected override bool LoadFormGeneralData() {
    return true;
  } // end of LoadFormGeneralData method

  protected override void SaveFormGeneralData() {
    base.SaveFormGeneralData();
  } // end of SaveFormGeneralData method

  /// <summary>
  /// Both notifications sit inside one BeginUpdate/EndUpdate pair, and the finally block keeps
  /// EndUpdate paired even when a notify throws.
  /// </summary>
  protected override void UpdateDocumentViews() {
    if (Document != null) {
      Document.BeginUpdate();
      try {
        Document.UpdateDocumentViews(null, Dalriza.Achieve.Model.DocumentChangeLevel.Model);
        Document.UpdateDocumentViews(null, Dalriza.Achieve.Model.DocumentChangeLevel.Model);
      } finally {
        Document.EndUpdate();
      }
    }
  } // end of UpdateDocumentViews method

  protected override void Dispose(bool disposing) {
    if (disposing && components != null) components.Dispose();

    base.Dispose(disposing);
  }

  protected override UltraToolbarsManager ToolbarsManager => _tmgrUltraToolbarsManager;

  protected override UltraStatusBar StatusBar => _ultraStatusBar;

  protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip => _utabctrlTabStrip;

  protected override int ApplicationFormId => 200;

  #endregion // end of Overridables

  /// <summary>
  /// Returns the end date of the range.
  /// </summary>
  public DateTime TypedInformationForm => _endDate;

  public DateTime GetStartDate() {
    return _startDate;
  }

  /// <summary>
  /// The object the pages share (the chosen time chart or appointment), as in the week planner.
  /// </summary>
  public object GetSelectedObject() {
    return _selectedObject;
  }

  public void SetSelectedObject(object selectedObject) {
    _selectedObject = selectedObject;
  }

  /// <summary>
  /// Goal Progress in the wizard: the goals due for a daily review are stepped through for the
  /// planned day (a guess at the lost opener of the review dialog).
  /// </summary>
  [Command((long)Dalriza.Achieve.Commands.ToolsGoalProgress)]
  protected void OnGoalProgress(CommandInfo command) {
    using (ReviewScheduleDialog review = new ReviewScheduleDialog(Document, false, _startDate)) {
      AppInfo.ShowDialog(review, this);
    }
  }

} // End of DateRangeForm class.

/// <summary>
/// Calendar and grid view for the date range wizard. Unlike the week planner view, it has no
/// week-change hook.
/// </summary>
public class DateRangeView : DateRangeForm.DateRangeInfo, ICommandRouter {
  private static AttributeCommandRouter commandHandlers;

  protected WeekViewControl _calnProjects;
  protected SchedulerView _gsttimsTimesheetGridDataManager;

  static DateRangeView() {
    commandHandlers = new AttributeCommandRouter(typeof(DateRangeView), null, null);
  }

  /// <summary>
  /// Makes the week calendar and its source that the page shows (the page places the calendar and
  /// gives the source its document on its first load).
  /// </summary>
  public DateRangeView() {
    _calnProjects = new WeekViewControl();
    _gsttimsTimesheetGridDataManager = new SchedulerView();
    _calnProjects.SetDataSource(_gsttimsTimesheetGridDataManager);
    _calnProjects.ItemDoubleClicked += new WeekViewItemEventHandler(_calnProjects_ItemDoubleClick);
    _calnProjects.ItemRightClicked += new WeekViewItemEventHandler(_calnProjects_ItemRightClick);
    _gsttimsTimesheetGridDataManager.AddDataChangedHandler(new EventHandler(_gsttimsTimesheetGridDataManager_DataChanged));
    _gsttimsTimesheetGridDataManager.AppointmentSelectionChanged += new EventHandler(_gsttimsTimesheetGridDataManager_SelectionChanged);
  }

  public virtual bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handlingMode, object handlerArglist) {
    return commandHandlers.Handle(this, command, handlingMode, handlerArglist);
  } // end of RouteCommand method

  protected override void OnLoad(EventArgs e) {
    base.OnLoad(e);
    _calnProjects.SetTimeRange(CurrentDocument().WorkDayStart, CurrentDocument().WorkDayEnd);
    _calnProjects.SetHighlightColor(Color.LightGoldenrodYellow);
  } // end of OnLoad method

  protected override void UndoRedoPerformed() {
    base.UndoRedoPerformed();
    _gsttimsTimesheetGridDataManager.UpdateData();
    _calnProjects.RefreshDisplay(true);
  } // end of UndoRedoPerformed method

  protected virtual void OpenAppointment(AppointmentWeekViewItem item, bool showViewHours) {
    ShowAppointmentInformationForm(item.GetAppointmentId(), item.DetailSyncEnabled, item.GetStartDateTime(), item.GetEndDateTime(), showViewHours);
  } // end of OpenAppointment method

  protected virtual void OpenEvent(CalendarEventInstance calendarEvent, bool showViewHours) {
    ShowAppointmentInformationForm(calendarEvent.GetEventId(), calendarEvent.GetAppointment(), calendarEvent.GetStartDate(), calendarEvent.GetEndDate(), showViewHours);
  } // end of OpenEvent method

  /// <summary>
  /// Open (the right-click menu's): the selected appointments and events open as a double click opens them.
  /// </summary>
  [Command((long)Dalriza.Achieve.Commands.FileOpenSelectedItems)]
  protected void OnFileOpenSelectedItems(CommandInfo command) {
    foreach (object item in _gsttimsTimesheetGridDataManager.GetSelectedAppointments()) {
      if (item is CalendarEventInstance) OpenEvent((CalendarEventInstance)item, false);
      else if (item is AppointmentWeekViewItem) OpenAppointment((AppointmentWeekViewItem)item, false);
    }
  } // end of OnFileOpenSelectedItems method

  /// <summary>
  /// Reuses the form already registered for this id, or builds and registers a new one. For a
  /// recurring appointment the user chooses occurrence or series, and cancelling returns before any
  /// form opens.
  /// </summary>
  protected virtual void ShowAppointmentInformationForm(Dalriza.WeekView.CompositeKey appointmentId, AppointmentRecord appointment, DateTime start, DateTime end, bool showViewHours) {
    AppointmentForm appointmentForm = CurrentDocument().FindAppointmentForm(appointmentId);
    if (appointmentForm != null) {
      appointmentForm.Activate();
    } else {
      bool openOccurrence = true;
      if (appointment.IsRecurring) {
        using (RecurringOpenDialog occurrenceDialog = new RecurringOpenDialog()) {
          if (occurrenceDialog.ShowDialog() != DialogResult.OK) return;
          openOccurrence = occurrenceDialog.IsRow;
        }
      }

      appointmentForm = new AppointmentForm(CurrentDocument(), appointmentId, appointment, start, end, openOccurrence, false);
      // The form is registered before Show, so a second request activates the existing form.
      CurrentDocument().RegisterAppointmentForm(appointmentId, appointmentForm);
      appointmentForm.Show();
    }

    if (showViewHours) appointmentForm.SetViewHours(CurrentDocument().DefaultReminderMinutes);
  } // end of ShowAppointmentInformationForm method

  /// <summary>
  /// Always opens the editor in non-new mode, and only for a persistent id.
  /// </summary>
  protected virtual void EditTimeChart(object timeChartId) {
    if (DataRecord.IsValidId(timeChartId)) {
      ViewFactory.OpenInformationForm(CurrentDocument(), 170, timeChartId, typeof(RecordEditorForm), false);
    }
  } // end of EditTimeChart method

  /// <summary>
  /// The editor opens before the create command is added to the undo list.
  /// </summary>
  protected virtual void CreateTimeChart() {
    TimeChart timeChart = new TimeChart(MainDatabaseConnection());
    EditTimeChart(timeChart.TimeChartId);
    CreateItemCommand command = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝ"), timeChart);
    InformationForm.AddAction(command);
  } // end of CreateTimeChart method

  /// <summary>
  /// Appointments and events are opened; clicks on anything else are ignored.
  /// </summary>
  private void _calnProjects_ItemDoubleClick(object sender, WeekViewItemEventArgs e) {
    if (e.IsAppointment()) {
      OpenAppointment((AppointmentWeekViewItem)e.GetItem(), false);
      return;
    }
    if (e.IsEvent()) OpenEvent((CalendarEventInstance)e.GetItem(), false);
  } // end of _calnProjects_ItemDoubleClick method

  private void _calnProjects_ItemRightClick(object sender, WeekViewItemEventArgs e) {
    if (e.IsAppointment() || e.IsEvent()) {
      ToolbarsManager.ShowPopup(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"), this);
      return;
    }
    ToolbarsManager.ShowPopup(StringDecoder.Decode("ᒷᓘᓗᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"), this);
  } // end of _calnProjects_ItemRightClick method

  /// <summary>
  /// Grid edits notify the document's time chart views and then refresh this calendar.
  /// </summary>
  private void _gsttimsTimesheetGridDataManager_DataChanged(object sender, EventArgs e) {
    CurrentDocument().UpdateAllViews();
    _calnProjects.RefreshDisplay(true);
  } // end of _gsttimsTimesheetGridDataManager_DataChanged method

  private void _gsttimsTimesheetGridDataManager_SelectionChanged(object sender, EventArgs e) {
    System.Collections.ArrayList selectedItems = _gsttimsTimesheetGridDataManager.GetSelectedAppointments();
    base.DetailSyncEnabled.SetSelectedObject(selectedItems.Count > 0 ? selectedItems[0] : null);
  } // end of _gsttimsTimesheetGridDataManager_SelectionChanged method

} // End of DateRangeView class.
