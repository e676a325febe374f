/*
 * Shows a week calendar (WeekViewControl) fed by a SchedulerView source, as a page of the week
 * planner wizard. A double click opens the appointment or event under the mouse, and a right click
 * shows a context popup. Every change in the calendar's selection is copied into the host
 * WeekPlannerForm's selected object. TimeChartPlannerEditor adds a bar with a time chart picker
 * and Edit and New buttons. On its first load it builds the appointment and time chart block lists
 * and initializes the source with the host's week start; later loads only ask the source to reread
 * its data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;

/// <summary>
/// Base page for calendar pages of the weekly planner; its commands go through this type's own
/// attribute router, and subclasses chain their routers in front of it.
/// </summary>
public class TimeChartPlannerView : WeekPlannerForm.WeekPlannerInfo, ICommandRouter
{
    /// <summary>
    /// Built once per type in the static constructor and shared by every instance.
    /// </summary>
    private static AttributeCommandRouter commandHandlers;

    protected WeekViewControl _calnProjects;
    protected SchedulerView _gsttimsTimesheetGridDataManager;

    static TimeChartPlannerView()
    {
        commandHandlers = new AttributeCommandRouter(typeof(TimeChartPlannerView), null, null);
    }

    /// <summary>
    /// Makes the week calendar and its source that every page shows (each page places the calendar
    /// and gives the source its document on its first load).
    /// </summary>
    public TimeChartPlannerView()
    {
        _calnProjects = new WeekViewControl();
        _gsttimsTimesheetGridDataManager = new SchedulerView();
        // The calendar is bound to the source before the source has a document or lists; a
        // subclass must initialize the source later, as the editor's LoadData does.
        _calnProjects.SetDataSource(_gsttimsTimesheetGridDataManager);
        // This class's private InitializeComponent runs here; a subclass's own private
        // InitializeComponent is a separate method that its constructor calls after this
        // constructor has finished.
        InitializeComponent();
        _calnProjects.ItemDoubleClicked += new WeekViewItemEventHandler(_calnProjects_ItemDoubleClick);
        _calnProjects.ItemRightClicked += new WeekViewItemEventHandler(_calnProjects_ItemRightClick);
        _gsttimsTimesheetGridDataManager.AppointmentSelectionChanged += new EventHandler(_gsttimsTimesheetGridDataManager_SelectionChanged);
    }

    /// <summary>
    /// Returns true only when this type's router handled the command; virtual so a subclass can try
    /// its own handlers first and fall back to this one.
    /// </summary>
    public virtual bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handlingMode, object handlerArglist)
    {
        return commandHandlers.Handle(this, command, handlingMode, handlerArglist);
    } // end of RouteCommand method

    /// <summary>
    /// Overrides the host's no-op hook: the source's zero date moves to the host's current week
    /// start before the calendar redraws, so items are placed against the new week.
    /// </summary>
    public override void WeekStartChanged()
    {
        _gsttimsTimesheetGridDataManager.ResetZeroDate(DetailSyncEnabled.GetWeekStartDate());
        _calnProjects.RefreshDisplay(true);
    } // end of WeekStartChanged method

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Done after base.OnLoad, restricting the visible hours to the document's working day.
        _calnProjects.SetTimeRange(CurrentDocument().WorkDayStart, CurrentDocument().WorkDayEnd);
        _calnProjects.SetHighlightColor(Color.LightGoldenrodYellow);
    } // end of OnLoad method

    protected override void UndoRedoPerformed()
    {
        base.UndoRedoPerformed();
        // The source rereads its records before the calendar redraws; reversed, the calendar would
        // paint the state from before the undo or redo.
        _gsttimsTimesheetGridDataManager.UpdateData();
        _calnProjects.RefreshDisplay(true);
    } // end of UndoRedoPerformed method

    protected virtual void OpenAppointment(AppointmentWeekViewItem item, bool showViewHours)
    {
        // The item's DetailSyncEnabled value is passed as the appointment record.
        ShowAppointmentInformationForm(item.GetAppointmentId(), item.DetailSyncEnabled, item.GetStartDateTime(), item.GetEndDateTime(), showViewHours);
    } // end of OpenAppointment method

    protected virtual void OpenEvent(CalendarEventInstance calendarEvent, bool showViewHours)
    {
        ShowAppointmentInformationForm(calendarEvent.GetEventId(), calendarEvent.GetAppointment(), calendarEvent.GetStartDate(), calendarEvent.GetEndDate(), showViewHours);
    } // end of OpenEvent method

    /// <summary>
    /// Open (the right-click menu's): the selected appointments and events open as a double click opens them.
    /// </summary>
    [Command((long)Dalriza.Achieve.Commands.FileOpenSelectedItems)]
    protected void OnFileOpenSelectedItems(CommandInfo command)
    {
        // Each selected item opens in turn, without view hours; items that are neither events nor
        // appointment items are skipped.
        foreach (object item in _gsttimsTimesheetGridDataManager.GetSelectedAppointments())
        {
            if (item is CalendarEventInstance)
                OpenEvent((CalendarEventInstance)item, false);
            else if (item is AppointmentWeekViewItem)
                OpenAppointment((AppointmentWeekViewItem)item, false);
        }
    } // end of OnFileOpenSelectedItems method

    /// <summary>
    /// Keeps one form per appointment id: a form already registered with the document is only
    /// activated. Otherwise a recurring appointment first asks whether to open the occurrence or
    /// the series (IsRow becomes openOccurrence), while a non-recurring one opens with
    /// openOccurrence true. The new form is registered under its id, so a later call finds and
    /// reuses it.
    /// </summary>
    protected virtual void ShowAppointmentInformationForm(Dalriza.WeekView.CompositeKey appointmentId, AppointmentRecord appointment, DateTime start, DateTime end, bool showViewHours)
    {
        AppointmentForm appointmentForm = CurrentDocument().FindAppointmentForm(appointmentId);
        if (appointmentForm != null)
        {
            appointmentForm.Activate();
        }
        else
        {
            bool openOccurrence = true;
            if (appointment.IsRecurring)
            {
                using (RecurringOpenDialog occurrenceDialog = new RecurringOpenDialog())
                {
                    // Cancelling the dialog leaves without opening a form, so view hours are not
                    // applied either.
                    if (occurrenceDialog.ShowDialog() != DialogResult.OK) return;
                    openOccurrence = occurrenceDialog.IsRow;
                }
            }

            appointmentForm = new AppointmentForm(CurrentDocument(), appointmentId, appointment, start, end, openOccurrence, false);
            CurrentDocument().RegisterAppointmentForm(appointmentId, appointmentForm);
            appointmentForm.Show();
        }

        // Applies to both a reused and a newly opened form, using the document's default reminder
        // minutes.
        if (showViewHours) appointmentForm.SetViewHours(CurrentDocument().DefaultReminderMinutes);
    } // end of ShowAppointmentInformationForm method

    /// <summary>
    /// An id that DataRecord.IsValidId rejects, such as when no chart is picked, opens nothing;
    /// otherwise the record editor for form 170 opens, with isNew passed through.
    /// </summary>
    protected virtual void EditTimeChart(object timeChartId, bool isNew)
    {
        if (DataRecord.IsValidId(timeChartId))
        {
            ViewFactory.OpenInformationForm(CurrentDocument(), 170, timeChartId, typeof(RecordEditorForm), isNew);
        }
    } // end of EditTimeChart method

    protected virtual void CreateTimeChart()
    {
        // The chart is made on the main database connection and opened in the editor as new before
        // the create action is recorded on the host form.
        TimeChart timeChart = new TimeChart(MainDatabaseConnection());
        EditTimeChart(timeChart.TimeChartId, true);
        CreateItemCommand command = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝ"), timeChart);
        InformationForm.AddAction(command);
    } // end of CreateTimeChart method

    /// <summary>
    /// Only names the page and sets its status bar text; being private, it is not replaced by the
    /// editor's InitializeComponent, and both run.
    /// </summary>
    private void InitializeComponent()
    {
        base.Name = StringDecoder.Decode("ᓀᒹᓃᓀᓎᓎᓔᒿᓒᓎᓠᒹᓊᓐᓎ");
        StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
    } // end of InitializeComponent method

    /// <summary>
    /// Appointments and events are opened; clicks on anything else are ignored.
    /// </summary>
    private void _calnProjects_ItemDoubleClick(object sender, WeekViewItemEventArgs e)
    {
        // The appointment check comes first and returns, so an item reported as both is never
        // opened as an event.
        if (e.IsAppointment())
        {
            // A project block (ProjectTaskChartArea) has no appointment to open.
            if (e.GetItem() is AppointmentWeekViewItem)
                OpenAppointment((AppointmentWeekViewItem)e.GetItem(), false);
            return;
        }
        if (e.IsEvent()) OpenEvent((CalendarEventInstance)e.GetItem(), false);
    } // end of _calnProjects_ItemDoubleClick method

    private void _calnProjects_ItemRightClick(object sender, WeekViewItemEventArgs e)
    {
        // Appointments and events get one popup; a click on anything else, including empty
        // calendar space, gets the other.
        if (e.IsAppointment() || e.IsEvent())
        {
            ToolbarsManager.ShowPopup(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"), this);
            return;
        }
        ToolbarsManager.ShowPopup(StringDecoder.Decode("ᒷᓘᓗᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"), this);
    } // end of _calnProjects_ItemRightClick method

    private void _gsttimsTimesheetGridDataManager_DataChanged(object sender, EventArgs e)
    {
        CurrentDocument().UpdateAllViews();
        _calnProjects.RefreshDisplay(true);
    } // end of _gsttimsTimesheetGridDataManager_DataChanged method

    /// <summary>
    /// Only the first selected item becomes the host's selected object; an empty selection sets it
    /// to null.
    /// </summary>
    private void _gsttimsTimesheetGridDataManager_SelectionChanged(object sender, EventArgs e)
    {
        System.Collections.ArrayList selectedItems = _gsttimsTimesheetGridDataManager.GetSelectedAppointments();
        base.DetailSyncEnabled.SetSelectedObject(selectedItems.Count > 0 ? selectedItems[0] : null);
    } // end of _gsttimsTimesheetGridDataManager_SelectionChanged method

} // End of TimeChartPlannerView class.

public partial class TimeChartPlannerEditor : TimeChartPlannerView
{

    #region Variable declaration

    /// <summary>
    /// The editor's own router, consulted before the base page's router in RouteCommand.
    /// </summary>
    private static AttributeCommandRouter commandHandlers;

    private Container components = null;  //'Required by the Windows Form Designer 

    private Label _lblDescription;
    private Panel _pnlCalendar;
    private Panel _pnlTimeBar;
    private UltraButton _ubtnNew;
    private UltraButton _ubtnEdit;
    private AutoCompleteCombo _ctcTimeChartPicker;
    private Label _lblTimeChart;
    private ImageList _imlIcons;

    /// <summary>
    /// Lays out the controls of the time bar across its width.
    /// </summary>
    private Dalriza.Common.Layout.Springer _layoutManager;
    private TimeChartListBase _timeChartList;
    private AppointmentList _cmachwpProjectWorkComponentDataManager;
    private TimeChartAreaRecordList _timeChartBlockModel;
    /// <summary>
    /// True while the picker's items are being refilled, so the SelectionChanged events that Clear
    /// and Add raise are ignored.
    /// </summary>
    private bool _mTimeChartPickerIsInLoading;

    #endregion // end of variable declarations

    #region Constructors

    static TimeChartPlannerEditor()
    {
        commandHandlers = new AttributeCommandRouter(typeof(TimeChartPlannerEditor), null, null);
    }

    public TimeChartPlannerEditor()
    {
        InitializeComponent();

        // Created with the designer's container, which Dispose releases.
        _layoutManager = new Dalriza.Common.Layout.Springer(components);
        _layoutManager.ContainerControl = _pnlTimeBar;
        _layoutManager.Orientation = Dalriza.Common.Layout.SpringerOrientation.Horizontal;
        _layoutManager.AddControl(_lblTimeChart, 4d);
        _layoutManager.AddControl(_ctcTimeChartPicker, 1d);
        _layoutManager.AddControl(_ubtnEdit, 2d);
        _layoutManager.AddControl(_ubtnNew, 2d);

        // Fills the image list with the icons the scheduler source uses.
        ScheduleView.LoadIcons(_imlIcons, _gsttimsTimesheetGridDataManager);

        // The calendar built in the base constructor is moved into the panel. BringToFront makes
        // WinForms dock it after the top-docked time bar, so it fills only the space below the bar
        // instead of lying under it.
        _calnProjects.Parent = _pnlCalendar;
        _calnProjects.BringToFront();
        _calnProjects.Dock = DockStyle.Fill;
        _calnProjects.TabIndex = 0;
    }

    #endregion

    #region Overridables

    /// <summary>
    /// The editor's handlers are tried first; the base page's router runs only if they decline the
    /// command.
    /// </summary>
    public override bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handlingMode, object handlerArglist)
    {
        bool command_Handled = commandHandlers.Handle(this, command, handlingMode, handlerArglist);
        if (command_Handled == false) command_Handled = base.RouteCommand(command, handlingMode, handlerArglist);
        return (command_Handled);
    } // end of RouteCommand override

    /// <summary>
    /// Picking a chart makes it the source's active time chart and the host's selected object, then
    /// redraws. Edit is enabled only for an id that IsValidId accepts, so an empty or unknown entry
    /// disables it.
    /// </summary>
    private void _ctcTimeChartPicker_SelectionChanged(object sender, EventArgs e)
    {
        if (_mTimeChartPickerIsInLoading) return;
        _gsttimsTimesheetGridDataManager.SetActiveTimeChart(_ctcTimeChartPicker.GetSelectedValue());
        DetailSyncEnabled.SetSelectedObject(_ctcTimeChartPicker.GetSelectedValue());
        _calnProjects.RefreshDisplay(true);
        if (DataRecord.IsValidId(_ctcTimeChartPicker.GetSelectedValue()))
        {
            _ubtnEdit.Enabled = true;
        }
        else
        {
            _ubtnEdit.Enabled = false;
        }
    }   // end of TimeChartPicker_SelectionChanged method

    /// <summary>
    /// Any change to the time chart list, such as a chart created with New, rebuilds the picker.
    /// </summary>
    private void _TimeChartPicker_ItemListChanged(object sender, ListChangedEventArgs e)
    {
        LoadTimeChartPicker();
    } // end of TimeChartPicker_ItemListChanged method

    /// <summary>
    /// Fills the picker from the document's time charts (the list is made on first use and refills
    /// the picker whenever it changes) and reselects the chart the host form holds.
    /// </summary>
    private void LoadTimeChartPicker()
    {
        // The list and its change handler are created once, so repeated loads do not attach the
        // handler again.
        if (_timeChartList == null)
        {
            _timeChartList = new TimeChartListBase(MainDatabaseConnection(), null);
            _timeChartList.AddListChangedHandler(new ListChangedEventHandler(_TimeChartPicker_ItemListChanged));
        }
        // The flag is cleared in finally, so an exception while filling cannot leave the picker
        // ignoring selections.
        _mTimeChartPickerIsInLoading = true;
        try
        {
            _ctcTimeChartPicker.Items.Clear();
            foreach (TimeChart chart in _timeChartList)
            {
                _ctcTimeChartPicker.Items.Add(chart.TimeChartId, chart.Name);
            }
        }
        finally
        {
            _mTimeChartPickerIsInLoading = false;
        }
        // Runs after the flag is cleared, so a selection change raised here goes through the
        // normal handler and updates the source.
        _ctcTimeChartPicker.SelectMatchingItem(DetailSyncEnabled.GetSelectedObject(), 0);
    } // end of LoadTimeChartPicker method

    private void _ubtnEdit_Click(object sender, System.EventArgs e)
    {
        // EditTimeChart checks the id again, so a click with an invalid selection does nothing.
        EditTimeChart(_ctcTimeChartPicker.GetSelectedValue(), false);
    } // end of _ubtnEdit_Click method

    private void _ubtnNew_Click(object sender, System.EventArgs e)
    {
        CreateTimeChart();
    } // end of _ubtnNew_Click method

    protected override void InitializeControls()
    {
        base.InitializeControls();
    } // end of InitializeControls frmatform method

    /// <summary>
    /// Called by the framework to indicate that the UI is wanted to be populated with data.
    /// </summary>
    protected override void LoadData(bool insert)
    {
        base.LoadData(insert);

        WeekPlannerForm controller = DetailSyncEnabled;

        // The first load builds the appointment and time chart block lists and initializes the
        // source with the host's week start; later loads only reread data through the existing
        // source.
        if (_cmachwpProjectWorkComponentDataManager == null)
        {
            _cmachwpProjectWorkComponentDataManager = new AppointmentList(MainDatabaseConnection(), null);
            _timeChartBlockModel = new TimeChartAreaRecordList(MainDatabaseConnection(), null);
            _gsttimsTimesheetGridDataManager.Initialize(CurrentDocument(), _cmachwpProjectWorkComponentDataManager, _timeChartBlockModel, controller.GetWeekStartDate());
        }
        else
        {
            _gsttimsTimesheetGridDataManager.UpdateData();
        }

        LoadTimeChartPicker();
        // The calendar rereads its items, which it took before the source had its document.
        _calnProjects.RefreshDisplay(true);
    } // end of LoadData method 

    /// <summary>
    /// Save the form data group method. This method is called on an Update, Save As, or Insert
    /// </summary>
    protected override void SaveData()
    {
        base.SaveData();
    } // end of SaveData object method

    protected override bool ValidateData() {
        if (base.ValidateData() == false) return false;
        return true;
    } // end of ValidateData method 

    protected override void OnEnter(System.EventArgs e)
    {
        base.OnEnter(e);
        // The host's selected object can change while another page is active (the calendar's
        // selection sets it too), so the picker is matched to it again on every entry.
        _ctcTimeChartPicker.SelectMatchingItem(DetailSyncEnabled.GetSelectedObject(), 0);
    } // end of OnEnter method

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();

            if (_timeChartList != null)
            {
                // A new delegate with the same target and method removes the one added in
                // LoadTimeChartPicker, so the list stops calling into the disposed page.
                _timeChartList.RemoveListChangedHandler(new ListChangedEventHandler(_TimeChartPicker_ItemListChanged));
                _timeChartList = null;
            } // end of if
        } // end of if

        base.Dispose(disposing);
    }

    #endregion // end of Overridables

    #region Windows Form Designer generated code

    /// <summary>
    /// Layout is suspended while the controls are built; Edit starts disabled until a valid chart
    /// is picked.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
        _lblDescription = new Label();
        _pnlCalendar = new Panel();
        _pnlTimeBar = new Panel();
        _ubtnNew = new UltraButton();
        _ubtnEdit = new UltraButton();
        _ctcTimeChartPicker = new AutoCompleteCombo();
        _lblTimeChart = new Label();
        _imlIcons = new ImageList(components);
        _pnlCalendar.SuspendLayout();
        _pnlTimeBar.SuspendLayout();
        ((ISupportInitialize)(_ctcTimeChartPicker)).BeginInit();
        SuspendLayout();
        // 
        // _calnProjects
        // 
        _calnProjects.Name = StringDecoder.Decode("ᓖᓀᓎᓎᓔᒿᓒᓎᓠ");
        StatusBarHelper.SetStatusBarText(_calnProjects, StringDecoder.Decode(""));
        // 
        // _lblDescription
        // 
        _lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        _lblDescription.Location = new Point(8, 8);
        _lblDescription.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        _lblDescription.Size = new Size(480, 32);
        StatusBarHelper.SetStatusBarText(_lblDescription, StringDecoder.Decode(""));
        _lblDescription.TabIndex = 0;
        _lblDescription.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒜᒉᒖᒉᒼᓎᓕᓎᓌᓝᒉᓢᓘᓞᓛᒉᓒᓍᓎᓊᓕᒉᓝᓒᓖᓎᒉᓌᓑᓊᓛᓝᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓠᓎᓎᓔᒉᒑᓞᓙᓍᓊᓝᓎᒉᓒᓏᒉᓗᓎᓌᓎᓜᓜᓊᓛᓢᒒᒉᓊᓗᓍᒉᓋᓕᓘᓌᓔᒉᓘᓏᓏᒉᓖᓎᓎᓝᓒᓗᓐᓜᒉᓊᓗᓍᒉᓘᓝᓑᓎᓛᒉᓏᓒᓡᓎᓍᒉᓊᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᓜ");
        // 
        // _pnlCalendar
        // 
        _pnlCalendar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        _pnlCalendar.Controls.Add(_pnlTimeBar);
        _pnlCalendar.Location = new Point(0, 40);
        _pnlCalendar.Name = StringDecoder.Decode("ᓖᒬᓊᓕᓎᓗᓍᓊᓛᒹᓊᓗᓎᓕ");
        _pnlCalendar.Size = new Size(496, 256);
        StatusBarHelper.SetStatusBarText(_pnlCalendar, StringDecoder.Decode(""));
        _pnlCalendar.TabIndex = 1;
        // 
        // _pnlTimeBar
        // 
        _pnlTimeBar.BackColor = SystemColors.ControlDark;
        _pnlTimeBar.Controls.Add(_ubtnNew);
        _pnlTimeBar.Controls.Add(_ubtnEdit);
        _pnlTimeBar.Controls.Add(_ctcTimeChartPicker);
        _pnlTimeBar.Controls.Add(_lblTimeChart);
        _pnlTimeBar.Dock = DockStyle.Top;
        _pnlTimeBar.Location = new Point(0, 0);
        _pnlTimeBar.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒫᓊᓛᒹᓊᓗᓎᓕ");
        _pnlTimeBar.Size = new Size(496, 28);
        StatusBarHelper.SetStatusBarText(_pnlTimeBar, StringDecoder.Decode(""));
        _pnlTimeBar.TabIndex = 0;
        // 
        // _ubtnNew
        // 
        appearance1.BackColor = SystemColors.Control;
        appearance1.ForeColorDisabled = SystemColors.GrayText;
        _ubtnNew.Appearance = appearance1;
        _ubtnNew.Location = new Point(308, 4);
        _ubtnNew.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒫᓞᓝᓝᓘᓗ");
        _ubtnNew.Size = new Size(56, 23);
        StatusBarHelper.SetStatusBarText(_ubtnNew, StringDecoder.Decode(""));
        _ubtnNew.TabIndex = 3;
        _ubtnNew.Text = StringDecoder.Decode("ᒏᒷᓎᓠᒗᒗᒗ");
        _ubtnNew.Click += new EventHandler(_ubtnNew_Click);
        // 
        // _ubtnEdit
        // 
        appearance2.BackColor = SystemColors.Control;
        appearance2.ForeColorDisabled = SystemColors.GrayText;
        _ubtnEdit.Appearance = appearance2;
        _ubtnEdit.Enabled = false;
        _ubtnEdit.Location = new Point(236, 4);
        _ubtnEdit.Name = StringDecoder.Decode("ᓖᒮᓍᓒᓝᒫᓞᓝᓝᓘᓗ");
        _ubtnEdit.Size = new Size(56, 23);
        StatusBarHelper.SetStatusBarText(_ubtnEdit, StringDecoder.Decode(""));
        _ubtnEdit.TabIndex = 2;
        _ubtnEdit.Text = StringDecoder.Decode("ᒏᒮᓍᓒᓝᒗᒗᒗ");
        _ubtnEdit.Click += new EventHandler(_ubtnEdit_Click);
        // 
        // _ctcTimeChartPicker
        // 
        _ctcTimeChartPicker.AutoSize = true;
        _ctcTimeChartPicker.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        _ctcTimeChartPicker.Location = new Point(80, 4);
        _ctcTimeChartPicker.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒹᓒᓌᓔᓎᓛ");
        StatusBarHelper.SetStatusBarText(_ctcTimeChartPicker, StringDecoder.Decode(""));
        _ctcTimeChartPicker.TabIndex = 1;
        _ctcTimeChartPicker.SelectionChanged += new EventHandler(_ctcTimeChartPicker_SelectionChanged);
        // 
        // _lblTimeChart
        // 
        _lblTimeChart.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698F, FontStyle.Bold, GraphicsUnit.Point, 0);
        _lblTimeChart.ForeColor = Color.White;
        _lblTimeChart.Location = new Point(8, 4);
        _lblTimeChart.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒵᓊᓋᓎᓕ");
        _lblTimeChart.Size = new Size(80, 23);
        StatusBarHelper.SetStatusBarText(_lblTimeChart, StringDecoder.Decode(""));
        _lblTimeChart.TabIndex = 0;
        _lblTimeChart.Text = StringDecoder.Decode("ᒏᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒣ");
        _lblTimeChart.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // _imlIcons
        // 
        _imlIcons.ImageSize = new Size(16, 16);
        StatusBarHelper.SetStatusBarText(_imlIcons, StringDecoder.Decode(""));
        _imlIcons.TransparentColor = Color.Transparent;
        // 
        // TimeChartPlannerEditor
        // 
        base.Controls.Add(_pnlCalendar);
        base.Controls.Add(_lblDescription);
        base.Name = StringDecoder.Decode("ᓀᒹᓃᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓟᓒᓎᓠᒹᓊᓐᓎ");
        base.Size = new Size(496, 296);
        StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
        _pnlCalendar.ResumeLayout(false);
        _pnlTimeBar.ResumeLayout(false);
        ((ISupportInitialize)(_ctcTimeChartPicker)).EndInit();
        ResumeLayout(false);
    }

    #endregion

} // End of TimeChartPlannerEditor class.
