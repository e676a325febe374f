/*
 * Runs a week-planner panel where the user places blocks of time for project commitments onto a
 * calendar. The owning planner supplies a navigator over the commitment set.
 * SelectedProjectCommitmentChanged shows the navigator's current commitment and starts drop mode
 * while that commitment still has unscheduled time. When the calendar reports a dropped block,
 * CompleteProjectBlockDrop can trim it around existing appointments, then creates and saves the
 * appointment and either stays on the commitment or moves on. LoadData builds the models the grid
 * data manager works on, and OnEnter and OnLeave set up and suspend drop mode around focus
 * changes.
 */
using Dalriza.Command;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class ProjectCommitmentPanel : TimeChartPlannerView, ICommandRouter
{
	private Label headerLabel;

	private Panel toolbarPanel;

	private Panel controlPanel;

	private UltraButton dropButton;

	private CheckBox avoidCollisionsCheckBox;

	private AutoCompleteCombo durationComboBox;

	private Label durationLabel;

	private AutoCompleteCombo timeChartComboBox;

	private Label timeChartLabel;

	private ImageList iconImageList;

	private Label projectNameLabel;

	private TextBox projectNameTextBox;

	private Label projectInfoLabel;

	private TextBox projectInfoTextBox;

	private Label timeRemainingLabel;

	private TextBox timeRemainingTextBox;

	private System.Windows.Forms.Timer focusTimer;

	private Label hintLabel;

	private IContainer components;

	/// <summary>
	/// Set by the constructor and cleared by OnEnter only once the commitment set has a current
	/// item after initialization.
	/// </summary>
	private bool needsInitialization;

	private AppointmentList appointmentModel;

	private TimeChartAreaRecordList blockModel;

	/// <summary>
	/// True only while LoadTimeChartPicker refills the picker, so
	/// timeChartComboBox_SelectionChanged ignores the selection events that refilling raises.
	/// </summary>
	private bool suppressSelection;

	/// <summary>
	/// The commitment a new block is built for. While it is null, EnterDropMode(null) and the drop
	/// button do nothing.
	/// </summary>
	private ProjectScheduleEntry selectedProject;

	/// <summary>
	/// Set by OnLeave when the calendar was in drop mode. OnEnter then starts drop mode again with
	/// a freshly built block, not the one that was active.
	/// </summary>
	private bool dropModePending;

	/// <summary>
	/// Holds the time chart list behind the picker, not appointments. It is created lazily by
	/// LoadTimeChartPicker, and Dispose removes its change handler.
	/// </summary>
	private TimeChartListBase appointmentList;
    /// <summary>
    /// Built once per type in the static constructor. RouteCommand consults it before the base
    /// class.
    /// </summary>
    private static readonly AttributeCommandRouter commandRoutes;

    private static readonly Guid controlGuid;

    public ProjectCommitmentPanel()
    {
        // InitializeComponent must run first, because it creates iconImageList and the other
        // controls used below.
        this.InitializeComponent();
        ScheduleView.LoadIcons(this.iconImageList, this._gsttimsTimesheetGridDataManager);
        // The calendar fills the panel under the control bar; it places the blocks in drop mode.
        this._calnProjects.Parent = this.toolbarPanel;
        this._calnProjects.BringToFront();
        this._calnProjects.Dock = DockStyle.Fill;
        this._calnProjects.TabIndex = 0;
        // A dropped block reaches CompleteProjectBlockDrop through OnBlockDropped, and a cancelled
        // drop only hides the hint.
        this._calnProjects.BlockDropped += new WeekViewItemEventHandler(this.OnBlockDropped);
        this._calnProjects.DropCancelled += new EventHandler(this.OnDropCancelled);
        this.needsInitialization = true;
    }
    /// <summary>
    /// Commands are offered to this type's attribute routes first. The base view sees a command
    /// only when no route handled it.
    /// </summary>
    public override bool RouteCommand(CommandInfo command, CommandHandleCode code, object parameter)
    {
        bool handled = commandRoutes.Handle(this, command, code, parameter);
        if (!handled)
        {
            handled = base.RouteCommand(command, code, parameter);
        }
        return handled;
    }

    public override bool NextItem()
    {
        // When no next item exists, navigation falls back to the first unscheduled commitment. It
        // returns false only if that also fails.
        ScheduleNavigator navigator = ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet();
        if (this.CanMoveToNextItem)
        {
            navigator.MoveNext(false);
            // Reloads the text boxes for the new current item and may start drop mode for it.
            this.SelectedProjectCommitmentChanged();
            return true;
        }
        if (navigator.MoveToFirstUnscheduled())
        {
            this.SelectedProjectCommitmentChanged();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Mirrors NextItem. When there is no previous item, it falls back to the first unscheduled
    /// commitment rather than to the last one.
    /// </summary>
    public override bool PreviousItem()
    {
        ScheduleNavigator navigator = ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet();
        if (this.CanMoveToPreviousItem)
        {
            navigator.MovePrevious();
            this.SelectedProjectCommitmentChanged();
            return true;
        }
        if (navigator.MoveToFirstUnscheduled())
        {
            this.SelectedProjectCommitmentChanged();
            return true;
        }
        return false;
    }

    protected override void InitializeControls()
    {
        base.InitializeControls();
    }

    protected override void LoadData(bool reload)
    {
        base.LoadData(reload);
        WeekPlannerForm planner = ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled;
        // The models and chart are created once, on the first load. Later loads only refresh the
        // chart data.
        if (this.appointmentModel == null)
        {
            this.appointmentModel = new AppointmentList(this.MainDatabaseConnection(), null);
            this.blockModel = new TimeChartAreaRecordList(this.MainDatabaseConnection(), null);
            // The data manager is handed both models and the planner's week start once. Later
            // loads call UpdateData on the same models.
            this._gsttimsTimesheetGridDataManager.Initialize(this.CurrentDocument(), this.appointmentModel, this.blockModel, planner.GetWeekStartDate());
        }
        else
        {
            this._gsttimsTimesheetGridDataManager.UpdateData();
        }
        this.LoadTimeChartPicker();
        // Starts every load at 90 minutes, one of the values in the duration list. A commitment
        // with its own block size overrides this in SelectedProjectCommitmentChanged.
        this.durationComboBox.SelectMatchingItem(90, 0);
        // The handler added here is removed in Dispose.
        planner.GetCommitmentSet().AddChangedHandler(new EventHandler(this.OnCommitmentSetChanged));
    }

    protected override void SaveData()
    {
        base.SaveData();
    }

    protected override bool ValidateData()
    {
        return base.ValidateData();
    }

    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);
        UltraToolbarsManager toolbarsManager = base.ToolbarsManager;
        // The tool is looked up by key and checked for existence before it is indexed. It is shown
        // while the panel has focus, and OnLeave hides it again.
        if (toolbarsManager.Tools.Exists(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒷᓎᓠᒹᓛᓘᓓᓎᓌᓝᒫᓕᓘᓌᓔ")))
        {
            ToolBase tool = toolbarsManager.Tools[StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒷᓎᓠᒹᓛᓘᓓᓎᓌᓝᒫᓕᓘᓌᓔ")];
            if (tool != null)
            {
                tool.SharedProps.Visible = true;
            }
        }
        // Keeps the picker in step with the chart the planner currently holds, which may have
        // changed while the panel was out of focus.
        this.timeChartComboBox.SelectMatchingItem(((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetSelectedObject(), 0);
        // The commitment set is rebuilt on first entry, or whenever it has no current item.
        // needsInitialization stays set until a current commitment exists, so an empty set is
        // retried on the next entry.
        if (this.needsInitialization || ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet().GetCurrent() == null)
        {
            ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet().Initialize();
            // The timer gives focus to the drop controller once, on its first tick, after entry
            // has finished.
            this.focusTimer.Start();
            ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet().MoveToFirstUnscheduled();
            this.SelectedProjectCommitmentChanged();
            if (((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet().GetCurrent() != null)
            {
                this.needsInitialization = false;
            }
        }
        else
        {
            this.SelectedProjectCommitmentChanged();
        }
        // The calendar takes focus so keyboard input during drop mode goes to it.
        if (!this._calnProjects.Focused)
        {
            this._calnProjects.Focus();
        }
        if (this.dropModePending)
        {
            this.EnterDropMode(null);
        }
    }

    protected override void OnLeave(EventArgs e)
    {
        base.OnLeave(e);
        UltraToolbarsManager toolbarsManager = base.ToolbarsManager;
        if (toolbarsManager.Tools.Exists(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒷᓎᓠᒹᓛᓘᓓᓎᓌᓝᒫᓕᓘᓌᓔ")))
        {
            ToolBase tool = toolbarsManager.Tools[StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒷᓎᓠᒹᓛᓘᓓᓎᓌᓝᒫᓕᓘᓌᓔ")];
            if (tool != null)
            {
                tool.SharedProps.Visible = false;
            }
        }
        // Drop mode is not kept while the panel is out of focus. The flag records that it was
        // active so OnEnter can restore it.
        this.dropModePending = false;
        // Cancelling here ends the calendar's drop mode, and dropModePending keeps the record of
        // it.
        if (this._calnProjects.IsInDropMode())
        {
            this.dropModePending = true;
            this.LeaveDropMode();
        }
    }

    /// <summary>
    /// Reloads the panel fields from the navigator's current commitment. When the commitment still
    /// has time to place, the panel goes straight into drop mode. A null current entry clears the
    /// three text boxes.
    /// </summary>
    protected virtual void SelectedProjectCommitmentChanged()
    {
        ScheduleNavigator navigator = ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet();
        // The current entry is read before Initialize is called on the navigator, so the selection
        // survives that call.
        ProjectScheduleEntry entry = navigator.GetCurrent();
        // Initialize runs on every selection change, not just the first one.
        navigator.Initialize();
        this.selectedProject = null;
        if (entry != null)
        {
            this.selectedProject = entry;
            entry.RefreshScheduledTime(this._gsttimsTimesheetGridDataManager);
            if (entry.GetProjectTask() != null)
            {
                // A task's block size selects the matching duration. The index passed with it
                // keeps the current selection, or, when nothing is selected, index 3, which is the
                // fourth list item, 60 minutes.
                this.durationComboBox.SelectMatchingItem(entry.GetProjectTask().ProjectBlockSizeInMinutes, (this.durationComboBox.HasSelectedItem() ? this.durationComboBox.GetSelectedIndex() : 3));
            }
            this.projectNameTextBox.Text = entry.Name;
            this.projectInfoTextBox.Text = entry.ResourceName;
            this.timeRemainingTextBox.Text = entry.TimeRemainingText;
            // A commitment with nothing left to place leaves drop mode as it is. It only updates
            // the text boxes.
            if (entry.HasUnscheduledTime)
            {
                // Any active drop mode is ended first so EnterDropMode starts from a fresh state.
                if (this._calnProjects.IsInDropMode())
                {
                    this._calnProjects.CancelDropMode();
                }
                this.EnterDropMode(null);
                return;
            }
        }
        else
        {
            this.projectNameTextBox.Text = string.Empty;
            this.projectInfoTextBox.Text = string.Empty;
            this.timeRemainingTextBox.Text = string.Empty;
        }
    }

    /// <summary>
    /// Puts the calendar in drop mode for the selected commitment: the given block again (a drop the
    /// collision check refused), else a new block of the chosen duration.
    /// </summary>
    protected virtual void EnterDropMode(DreamTimeChartArea area)
    {
        if (area == null)
        {
            if (this.selectedProject == null)
            {
                return;
            }
            // The block is keyed by the commitment's entry id and carries the entry itself, which
            // CompleteProjectBlockDrop reads back.
            area = new DreamTimeChartArea(new Dalriza.WeekView.CompositeKey(this.selectedProject.GetEntryId()), this.selectedProject);
            area.SetStartDateTime(DateTime.Today, false);
            // The block starts at midnight today and lasts the selected duration. With 90 minutes
            // chosen, it spans 00:00 to 01:30 until the user drops it.
            area.SetEndDateTime(DateTime.Today.AddMinutes(this.DetailSyncEnabled()), false);
            area.Update();
        }
        this._calnProjects.EnterDropMode(area);
        // Drop mode and the hint are switched on together. LeaveDropMode, OnBlockDropped and
        // OnDropCancelled switch the hint off.
        this.DetailSyncEnabled(true);
    }

    /// <summary>
    /// Shows the hint on sizing the block (Ctrl+PageUp/PageDown) only while a block is being placed.
    /// </summary>
    private void DetailSyncEnabled(bool inDropMode)
    {
        this.hintLabel.Visible = inDropMode;
    }

    /// <summary>
    /// Used when the duration changes and on leaving the panel. It ends drop mode and hides the
    /// hint in one step.
    /// </summary>
    protected virtual void LeaveDropMode()
    {
        this._calnProjects.CancelDropMode();
        this.DetailSyncEnabled(false);
    }

    protected virtual void CompleteProjectBlockDrop(DreamTimeChartArea area)
    {
        // Returns the entry attached to the block in EnterDropMode. Without one, the drop creates
        // nothing.
        ProjectScheduleEntry entry = area.DetailSyncEnabled();
        this.selectedProject = entry;
        if (entry != null)
        {
            // The times are copied to locals because the collision check may change them through
            // its ref parameters.
            DateTime dateTime = area.GetStartDateTime();
            DateTime value = area.GetEndDateTime();
            // When collisions are avoided and the trimmed range is empty, the drop is abandoned.
            // Drop mode is re-entered on the same area so the user can try again.
            if (this.avoidCollisionsCheckBox.Checked && !this.PerformAppointmentCollisionAvoidance(ref dateTime, ref value))
            {
                this.EnterDropMode(area);
                return;
            }
            AppointmentWeekViewItem appointment = (AppointmentWeekViewItem)this._gsttimsTimesheetGridDataManager.CreateNewAppointment(dateTime, value);
            // The time sheet is only marked when the block starts more than 20 minutes from now. A
            // block starting at 09:10 when it is 09:00 gives 10 minutes, so it is not marked.
            TimeSpan timeSpan = dateTime - DateTime.Now;
            this._gsttimsTimesheetGridDataManager.CompleteAppointmentCreate(appointment, timeSpan.TotalMinutes > 20.0);
            // The entry is saved and flagged as scheduled before its remaining time is read back.
            // This lets the remaining text and HasUnscheduledTime reflect the new block.
            this.SavePTCAppointmentData(entry, appointment);
            this._calnProjects.RefreshDisplay(true);
            this.timeRemainingTextBox.Text = entry.TimeRemainingText;
            // Drop mode stays on the same commitment while it still has unscheduled time.
            // Otherwise the panel advances to the next commitment, or wraps to the first
            // unscheduled one.
            if (entry.HasUnscheduledTime)
            {
                this.EnterDropMode(null);
                return;
            }
            // MoveNext(true) is tried first. Only when it fails does the navigator go to the first
            // unscheduled commitment, and a null current item then clears the fields.
            ScheduleNavigator navigator = ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet();
            if (!navigator.MoveNext(true))
            {
                navigator.MoveToFirstUnscheduled();
            }
            this.SelectedProjectCommitmentChanged();
        }
    }

    protected virtual void SavePTCAppointmentData(ProjectScheduleEntry entry, AppointmentWeekViewItem appointment)
    {
        // The id returned by the save is stored as the appointment's PTCTag, together with the
        // entry's project id and its MVP and private flags.
        Guid guid = entry.SaveToDatabase();
        appointment.DetailSyncEnabled.ProjectId = entry.GetEntryId();
        appointment.DetailSyncEnabled.IsMVP = entry.IsMVP;
        appointment.DetailSyncEnabled.PTCTag = guid;
        appointment.DetailSyncEnabled.IsPrivate = entry.IsPrivate();
        // Scheduled is set before RefreshScheduledTime so the recomputed remaining time includes
        // the block just created.
        entry.Scheduled = true;
        entry.RefreshScheduledTime(this._gsttimsTimesheetGridDataManager);
    }

    /// <summary>
    /// Moves the proposed [start, end) block so it does not overlap any appointment the chart
    /// reports in that range. If an appointment starts inside the block, end is pulled back to that
    /// start. If the block starts inside an appointment, start is pushed to that appointment's end.
    /// Returns false when nothing is left. Example: a 10:00-11:30 block against a 10:30-11:00
    /// appointment becomes 10:00-10:30.
    /// </summary>
    protected virtual bool PerformAppointmentCollisionAvoidance(ref DateTime start, ref DateTime end)
    {
        // Only appointments in the originally proposed range are fetched. Trimming only narrows
        // the block, so none outside that range can come into play.
        ArrayList appointmentsInRange = this._gsttimsTimesheetGridDataManager.GetAppointmentsInRange(start, end);
        // Appointments are processed in the order the chart returns them, and each one sees the
        // bounds already trimmed by earlier ones. A later appointment can therefore shrink the
        // block to zero or less.
        foreach (ScheduleWeekViewItem appointment in appointmentsInRange)
        {
            if (start < appointment.GetStartDateTime())
            {
                if (end > appointment.GetStartDateTime())
                {
                    end = appointment.GetStartDateTime();
                }
            }
            else if (start >= appointment.GetStartDateTime() && start < appointment.GetEndDateTime())
            {
                start = appointment.GetEndDateTime();
            }
            // This catches a block whose end falls inside an appointment after start was moved
            // past an earlier appointment's end.
            if (end <= appointment.GetEndDateTime() && end > appointment.GetStartDateTime())
            {
                end = appointment.GetStartDateTime();
            }
        }
        // An empty or inverted range means no free slot remains. The caller then puts the user
        // back into drop mode instead of creating an appointment.
        return end > start;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
            // Both the planner and its commitment set are checked, so disposal does not depend on
            // them still existing. A new delegate over the same method removes the handler added
            // in LoadData.
            if (((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled != null && ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet() != null)
            {
                ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet().RemoveChangedHandler(new EventHandler(this.OnCommitmentSetChanged));
            }
            if (this.appointmentList != null)
            {
                // Detaching the handler stops chart list changes from reaching this disposed
                // panel. The field is cleared afterwards.
                this.appointmentList.RemoveListChangedHandler(new ListChangedEventHandler(this.OnAppointmentListChanged));
                this.appointmentList = null;
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Returns the selected block length in minutes, or 90 when the combo box reports no selection.
    /// 90 matches the default chosen in LoadData.
    /// </summary>
    public int DetailSyncEnabled()
    {
        if (this.durationComboBox.HasSelectedItem())
        {
            // The cast relies on each item's DataValue being an int minute count, as the list
            // built in InitializeComponent sets.
            return (int)this.durationComboBox.GetSelectedValue();
        }
        return 90;
    }

    public override bool CanMoveToNextItem
    {
        get
        {
            ScheduleNavigator navigator = ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet();
            // A null navigator counts as having no next item.
            return navigator != null && navigator.HasNext();
        }
    }

    public override bool CanMoveToPreviousItem
    {
        get
        {
            return ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet().HasPrevious();
        }
    }

    /// <summary>
    /// Builds and lays out the child controls and wires their events. The calendar is re-parented
    /// into toolbarPanel by the constructor. The duration list holds twelve minute values, from 15
    /// to 150 in steps of 15, then 180 and 240. Avoid Collisions starts checked. The focus timer
    /// gets no Interval, so it uses the Windows Forms default.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        ValueListItem valueListItem = new ValueListItem();
        ValueListItem valueListItem2 = new ValueListItem();
        ValueListItem valueListItem3 = new ValueListItem();
        ValueListItem valueListItem4 = new ValueListItem();
        ValueListItem valueListItem5 = new ValueListItem();
        ValueListItem valueListItem6 = new ValueListItem();
        ValueListItem valueListItem7 = new ValueListItem();
        ValueListItem valueListItem8 = new ValueListItem();
        ValueListItem valueListItem9 = new ValueListItem();
        ValueListItem valueListItem10 = new ValueListItem();
        ValueListItem valueListItem11 = new ValueListItem();
        ValueListItem valueListItem12 = new ValueListItem();
        this.headerLabel = new Label();
        this.toolbarPanel = new Panel();
        this.controlPanel = new Panel();
        this.dropButton = new Infragistics.Win.Misc.UltraButton();
        this.avoidCollisionsCheckBox = new CheckBox();
        this.durationComboBox = new AutoCompleteCombo();
        this.durationLabel = new Label();
        this.timeChartComboBox = new AutoCompleteCombo();
        this.timeChartLabel = new Label();
        this.iconImageList = new ImageList(this.components);
        this.projectNameLabel = new Label();
        this.projectNameTextBox = new TextBox();
        this.projectInfoLabel = new Label();
        this.projectInfoTextBox = new TextBox();
        this.timeRemainingLabel = new Label();
        this.timeRemainingTextBox = new TextBox();
        this.focusTimer = new System.Windows.Forms.Timer(this.components);
        this.hintLabel = new Label();
        this.toolbarPanel.SuspendLayout();
        this.controlPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.durationComboBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.timeChartComboBox).BeginInit();
        base.SuspendLayout();
        this._calnProjects.Name = StringDecoder.Decode("ᓖᓀᓎᓎᓔᒿᓒᓎᓠ");
        this.StatusBarHelper.SetStatusBarText(this._calnProjects, "");
        this.headerLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.headerLabel.Location = new Point(8, 8);
        this.headerLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.headerLabel.Size = new Size(592, 23);
        this.StatusBarHelper.SetStatusBarText(this.headerLabel, "");
        this.headerLabel.TabIndex = 0;
        this.headerLabel.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒞᒉᒖᒉᒼᓌᓑᓎᓍᓞᓕᓎᒉᓙᓛᓘᓓᓎᓌᓝᒉᓋᓕᓘᓌᓔᓜᒉᓏᓘᓛᒉᓎᓊᓌᓑᒉᓙᓛᓘᓓᓎᓌᓝ");
        this.headerLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.toolbarPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.toolbarPanel.Controls.Add(this.controlPanel);
        this.toolbarPanel.Location = new Point(0, 112);
        this.toolbarPanel.Name = StringDecoder.Decode("ᓖᒬᓊᓕᓎᓗᓍᓊᓛᒹᓊᓗᓎᓕ");
        this.toolbarPanel.Size = new Size(608, 256);
        this.StatusBarHelper.SetStatusBarText(this.toolbarPanel, "");
        this.toolbarPanel.TabIndex = 7;
        this.controlPanel.BackColor = SystemColors.ControlDark;
        this.controlPanel.Controls.Add(this.dropButton);
        this.controlPanel.Controls.Add(this.avoidCollisionsCheckBox);
        this.controlPanel.Controls.Add(this.durationComboBox);
        this.controlPanel.Controls.Add(this.durationLabel);
        this.controlPanel.Controls.Add(this.timeChartComboBox);
        this.controlPanel.Controls.Add(this.timeChartLabel);
        this.controlPanel.Dock = DockStyle.Top;
        this.controlPanel.Location = new Point(0, 0);
        this.controlPanel.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᒫᓊᓛᒹᓊᓗᓎᓕ");
        this.controlPanel.Size = new Size(608, 32);
        this.StatusBarHelper.SetStatusBarText(this.controlPanel, "");
        this.controlPanel.TabIndex = 0;
        this.dropButton.Location = new Point(488, 8);
        this.dropButton.Name = StringDecoder.Decode("ᓖᒭᓛᓘᓙᒶᓘᓍᓎᒫᓞᓝᓝᓘᓗ");
        this.dropButton.Size = new Size(96, 23);
        this.StatusBarHelper.SetStatusBarText(this.dropButton, StringDecoder.Decode("ᒹᓛᓎᓜᓜᒉᓝᓘᒉᓜᓝᓘᓙᒘᓛᓎᓜᓞᓖᓎᒉᓙᓛᓘᓓᓎᓌᓝᒉᓋᓕᓘᓌᓔᒉᓍᓛᓘᓙᒉᓖᓘᓍᓎ"));
        this.dropButton.TabIndex = 5;
        this.dropButton.Text = StringDecoder.Decode("ᒼᓝᓘᓙᒉᒏᒭᓛᓘᓙ");
        this.dropButton.Click += new EventHandler(this.dropButton_Click);
        this.avoidCollisionsCheckBox.Checked = true;
        this.avoidCollisionsCheckBox.CheckState = CheckState.Checked;
        this.avoidCollisionsCheckBox.FlatStyle = FlatStyle.System;
        this.avoidCollisionsCheckBox.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.avoidCollisionsCheckBox.ForeColor = Color.White;
        this.avoidCollisionsCheckBox.Location = new Point(368, 8);
        this.avoidCollisionsCheckBox.Name = StringDecoder.Decode("ᓖᒪᓟᓘᓒᓍᒬᓘᓕᓕᓒᓜᓒᓘᓗᓜᒫᓘᓡ");
        this.avoidCollisionsCheckBox.Size = new Size(112, 24);
        this.StatusBarHelper.SetStatusBarText(this.avoidCollisionsCheckBox, StringDecoder.Decode("ᒬᓑᓎᓌᓔᒉᓒᓗᒉᓘᓛᓍᓎᓛᒉᓝᓘᒉᓊᓟᓘᓒᓍᒉᓌᓘᓕᓕᓒᓜᓒᓘᓗᓜᒉᓠᓒᓝᓑᒉᓎᓡᓒᓜᓝᓒᓗᓐᒉᓊᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᓜᒉᓘᓛᒉᓋᓕᓘᓌᓔᓜ"));
        this.avoidCollisionsCheckBox.TabIndex = 4;
        this.avoidCollisionsCheckBox.Text = StringDecoder.Decode("ᒏᒪᓟᓘᓒᓍᒉᒬᓘᓕᓕᓒᓜᓒᓘᓗᓜ");
        this.durationComboBox.AutoSize = true;
        this.durationComboBox.DropDownStyle = DropDownStyle.DropDown;
        valueListItem.DataValue = 15;
        valueListItem.DisplayText = StringDecoder.Decode("ᒚᒞᒉᓖᓒᓗ");
        valueListItem2.DataValue = 30;
        valueListItem2.DisplayText = StringDecoder.Decode("ᒜᒙᒉᓖᓒᓗ");
        valueListItem3.DataValue = 45;
        valueListItem3.DisplayText = StringDecoder.Decode("ᒝᒞᒉᓖᓒᓗ");
        valueListItem4.DataValue = 60;
        valueListItem4.DisplayText = StringDecoder.Decode("ᒟᒙᒉᓖᓒᓗ");
        valueListItem5.DataValue = 75;
        valueListItem5.DisplayText = StringDecoder.Decode("ᒠᒞᒉᓖᓒᓗ");
        valueListItem6.DataValue = 90;
        valueListItem6.DisplayText = StringDecoder.Decode("ᒢᒙᒉᓖᓒᓗ");
        valueListItem7.DataValue = 105;
        valueListItem7.DisplayText = StringDecoder.Decode("ᒚᒣᒝᒞᒉᓑᓛᓜ");
        valueListItem8.DataValue = 120;
        valueListItem8.DisplayText = StringDecoder.Decode("ᒛᒉᓑᓛᓜ");
        valueListItem9.DataValue = 135;
        valueListItem9.DisplayText = StringDecoder.Decode("ᒛᒣᒚᒞᒉᓑᓛᓜ");
        valueListItem10.DataValue = 150;
        valueListItem10.DisplayText = StringDecoder.Decode("ᒛᒣᒜᒙᒉᓑᓛᓜ");
        valueListItem11.DataValue = 180;
        valueListItem11.DisplayText = StringDecoder.Decode("ᒜᒉᓑᓛᓜ");
        valueListItem12.DataValue = 240;
        valueListItem12.DisplayText = StringDecoder.Decode("ᒝᒉᓑᓛᓜ");
        this.durationComboBox.Items.Add(valueListItem);
        this.durationComboBox.Items.Add(valueListItem2);
        this.durationComboBox.Items.Add(valueListItem3);
        this.durationComboBox.Items.Add(valueListItem4);
        this.durationComboBox.Items.Add(valueListItem5);
        this.durationComboBox.Items.Add(valueListItem6);
        this.durationComboBox.Items.Add(valueListItem7);
        this.durationComboBox.Items.Add(valueListItem8);
        this.durationComboBox.Items.Add(valueListItem9);
        this.durationComboBox.Items.Add(valueListItem10);
        this.durationComboBox.Items.Add(valueListItem11);
        this.durationComboBox.Items.Add(valueListItem12);
        this.durationComboBox.Location = new Point(264, 8);
        this.durationComboBox.Name = StringDecoder.Decode("ᓖᒫᓕᓘᓌᓔᒼᓒᓣᓎᒹᓒᓌᓔᓎᓛ");
        this.durationComboBox.Size = new Size(96, 21);
        this.StatusBarHelper.SetStatusBarText(this.durationComboBox, StringDecoder.Decode("ᒼᓒᓣᓎᒉᓘᓏᒉᓙᓛᓘᓓᓎᓌᓝᒉᓋᓕᓘᓌᓔᓜ"));
        this.durationComboBox.TabIndex = 3;
        this.durationComboBox.SelectionChanged += new EventHandler(this.durationComboBox_SelectionChanged);
        this.durationLabel.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.durationLabel.ForeColor = Color.White;
        this.durationLabel.Location = new Point(200, 8);
        this.durationLabel.Name = StringDecoder.Decode("ᓖᒫᓕᓘᓌᓔᒼᓒᓣᓎᒵᓊᓋᓎᓕ");
        this.durationLabel.Size = new Size(64, 23);
        this.StatusBarHelper.SetStatusBarText(this.durationLabel, "");
        this.durationLabel.TabIndex = 2;
        this.durationLabel.Text = StringDecoder.Decode("ᒏᒫᓕᓘᓌᓔᒉᒼᓒᓣᓎᒣ");
        this.durationLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.timeChartComboBox.AutoSize = true;
        this.timeChartComboBox.DropDownStyle = DropDownStyle.DropDown;
        this.timeChartComboBox.Location = new Point(72, 8);
        this.timeChartComboBox.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒹᓒᓌᓔᓎᓛ");
        this.timeChartComboBox.Size = new Size(120, 21);
        this.StatusBarHelper.SetStatusBarText(this.timeChartComboBox, StringDecoder.Decode("ᒽᓒᓖᓎᒉᓌᓑᓊᓛᓝᒉᓏᓘᓛᒉᓝᓑᓎᒉᓜᓌᓑᓎᓍᓞᓕᓎ"));
        this.timeChartComboBox.TabIndex = 1;
        this.timeChartComboBox.SelectionChanged += new EventHandler(this.timeChartComboBox_SelectionChanged);
        this.timeChartLabel.Font = new Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.timeChartLabel.ForeColor = Color.White;
        this.timeChartLabel.Location = new Point(8, 8);
        this.timeChartLabel.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒵᓊᓋᓎᓕ");
        this.timeChartLabel.Size = new Size(80, 23);
        this.StatusBarHelper.SetStatusBarText(this.timeChartLabel, "");
        this.timeChartLabel.TabIndex = 0;
        this.timeChartLabel.Text = StringDecoder.Decode("ᒏᒽᓒᓖᓎᒉᒬᓑᓊᓛᓝᒣ");
        this.timeChartLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.iconImageList.ImageSize = new Size(16, 16);
        this.StatusBarHelper.SetStatusBarText(this.iconImageList, "");
        this.iconImageList.TransparentColor = Color.Transparent;
        this.projectNameLabel.Location = new Point(8, 32);
        this.projectNameLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
        this.projectNameLabel.Size = new Size(48, 23);
        this.StatusBarHelper.SetStatusBarText(this.projectNameLabel, "");
        this.projectNameLabel.TabIndex = 1;
        this.projectNameLabel.Text = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒣ");
        this.projectNameLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.projectNameTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.projectNameTextBox.Location = new Point(64, 32);
        this.projectNameTextBox.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᒷᓊᓖᓎᒮᓍᓒᓝᓘᓛ");
        this.projectNameTextBox.ReadOnly = true;
        this.projectNameTextBox.Size = new Size(536, 20);
        this.StatusBarHelper.SetStatusBarText(this.projectNameTextBox, StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᓠᓑᓘᓜᓎᒉᓋᓕᓘᓌᓔᓜᒉᓊᓛᓎᒉᓋᓎᓒᓗᓐᒉᓜᓌᓑᓎᓍᓞᓕᓎᓍ"));
        this.projectNameTextBox.TabIndex = 2;
        this.projectNameTextBox.TabStop = false;
        this.projectNameTextBox.Text = "";
        this.projectInfoLabel.Location = new Point(8, 64);
        this.projectInfoLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
        this.projectInfoLabel.Size = new Size(56, 23);
        this.StatusBarHelper.SetStatusBarText(this.projectInfoLabel, "");
        this.projectInfoLabel.TabIndex = 3;
        this.projectInfoLabel.Text = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒣ");
        this.projectInfoLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.projectInfoTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.projectInfoTextBox.Location = new Point(64, 64);
        this.projectInfoTextBox.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓞᓛᓌᓎᒷᓊᓖᓎᒮᓍᓒᓝᓘᓛ");
        this.projectInfoTextBox.ReadOnly = true;
        this.projectInfoTextBox.Size = new Size(328, 20);
        this.StatusBarHelper.SetStatusBarText(this.projectInfoTextBox, StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒉᓊᓜᓜᓘᓌᓒᓊᓝᓎᓍᒉᓠᓒᓝᓑᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝᒉᓋᓎᓒᓗᓐᒉᓜᓌᓑᓎᓍᓞᓕᓎᓍ"));
        this.projectInfoTextBox.TabIndex = 4;
        this.projectInfoTextBox.TabStop = false;
        this.projectInfoTextBox.Text = "";
        this.timeRemainingLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        this.timeRemainingLabel.Location = new Point(400, 64);
        this.timeRemainingLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
        this.timeRemainingLabel.Size = new Size(96, 23);
        this.StatusBarHelper.SetStatusBarText(this.timeRemainingLabel, "");
        this.timeRemainingLabel.TabIndex = 5;
        this.timeRemainingLabel.Text = StringDecoder.Decode("ᒽᓒᓖᓎᒉᒻᓎᓖᓊᓒᓗᓒᓗᓐᒣ");
        this.timeRemainingLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.timeRemainingTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        this.timeRemainingTextBox.Location = new Point(488, 64);
        this.timeRemainingTextBox.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒻᓎᓖᓊᓒᓗᓒᓗᓐᒮᓍᓒᓝᓘᓛ");
        this.timeRemainingTextBox.ReadOnly = true;
        this.timeRemainingTextBox.Size = new Size(112, 20);
        this.StatusBarHelper.SetStatusBarText(this.timeRemainingTextBox, StringDecoder.Decode("ᒪᓖᓘᓞᓗᓝᒉᓘᓏᒉᓝᓒᓖᓎᒉᓛᓎᓖᓊᓒᓗᓒᓗᓐᒉᓝᓘᒉᓋᓎᒉᓜᓌᓑᓎᓍᓞᓕᓎᓍᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓙᓛᓘᓓᓎᓌᓝ"));
        this.timeRemainingTextBox.TabIndex = 6;
        this.timeRemainingTextBox.TabStop = false;
        this.timeRemainingTextBox.Text = "";
        this.StatusBarHelper.SetStatusBarText(this.focusTimer, "");
        this.focusTimer.Tick += new EventHandler(this.focusTimer_Tick);
        this.hintLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.hintLabel.Location = new Point(8, 88);
        this.hintLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
        this.hintLabel.Size = new Size(592, 23);
        this.StatusBarHelper.SetStatusBarText(this.hintLabel, "");
        this.hintLabel.TabIndex = 8;
        this.hintLabel.Text = StringDecoder.Decode("ᓂᓘᓞᒉᓌᓊᓗᒉᓒᓗᓌᓛᓎᓊᓜᓎᒘᓍᓎᓌᓛᓎᓊᓜᓎᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝᒉᓋᓕᓘᓌᓔᒉᓜᓒᓣᓎᒉᓟᓊᓕᓞᓎᓜᒉᓞᓜᓒᓗᓐᒉᒬᓝᓛᓕᒔᒹᓊᓐᓎᒭᓘᓠᓗᒉᒏᒏᒉᒬᓝᓛᓕᒔᒹᓊᓐᓎᒾᓙᒉᓛᓎᓜᓙᓎᓌᓝᓒᓟᓎᓕᓢᒉ");
        this.hintLabel.TextAlign = ContentAlignment.MiddleLeft;
        base.Controls.Add(this.hintLabel);
        base.Controls.Add(this.toolbarPanel);
        base.Controls.Add(this.timeRemainingTextBox);
        base.Controls.Add(this.timeRemainingLabel);
        base.Controls.Add(this.projectInfoTextBox);
        base.Controls.Add(this.projectInfoLabel);
        base.Controls.Add(this.projectNameTextBox);
        base.Controls.Add(this.projectNameLabel);
        base.Controls.Add(this.headerLabel);
        base.Name = StringDecoder.Decode("ᓀᒹᓃᒹᓛᓘᓓᓎᓌᓝᒫᓕᓘᓌᓔᒼᓌᓑᓎᓍᓞᓕᓒᓗᓐᒹᓊᓐᓎ");
        base.Size = new Size(608, 368);
        this.StatusBarHelper.SetStatusBarText(this, "");
        this.toolbarPanel.ResumeLayout(false);
        this.controlPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.durationComboBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.timeChartComboBox).EndInit();
        base.ResumeLayout(false);
    }

    /// <summary>
    /// Any change to the time chart list rebuilds the picker in full.
    /// </summary>
    private void OnAppointmentListChanged(object sender, ListChangedEventArgs e)
    {
        this.LoadTimeChartPicker();
    }

    /// <summary>
    /// Fills the time chart picker from the document's time charts (the list is made on first use
    /// and refills the picker whenever it changes) and reselects the chart the planner holds.
    /// </summary>
    private void LoadTimeChartPicker()
    {
        if (this.appointmentList == null)
        {
            this.appointmentList = new TimeChartListBase(this.MainDatabaseConnection(), null);
            this.appointmentList.AddListChangedHandler(new ListChangedEventHandler(this.OnAppointmentListChanged));
        }
        // The finally block clears the flag even when filling the picker throws, so later user
        // selections are not ignored.
        this.suppressSelection = true;
        try
        {
            this.timeChartComboBox.Items.Clear();
            foreach (TimeChart chart in this.appointmentList)
            {
                this.timeChartComboBox.Items.Add(chart.TimeChartId, chart.Name);
            }
        }
        finally
        {
            this.suppressSelection = false;
        }
        // This runs after the flag is cleared, so a selection change raised by the call is handled
        // like a user choice.
        this.timeChartComboBox.SelectMatchingItem(((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetSelectedObject(), 0);
    }

    private void timeChartComboBox_SelectionChanged(object sender, EventArgs e)
    {
        // Set while the picker is being filled, so filling it does not change the active chart.
        if (this.suppressSelection)
        {
            return;
        }
        // The data manager switches chart first, then the planner records the choice so OnEnter
        // and LoadTimeChartPicker reselect it, and the calendar repaints.
        this._gsttimsTimesheetGridDataManager.SetActiveTimeChart(this.timeChartComboBox.GetSelectedValue());
        ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.SetSelectedObject(this.timeChartComboBox.GetSelectedValue());
        this._calnProjects.RefreshDisplay(true);
    }

    private void OnBlockDropped(object sender, WeekViewItemEventArgs e)
    {
        // The hint is hidden for every drop. Only items that are DreamTimeChartArea blocks go on
        // to create appointments.
        this.DetailSyncEnabled(false);
        if (e.GetItem() != null)
        {
            DreamTimeChartArea area = (e.GetItem() as DreamTimeChartArea);
            if (area != null)
            {
                this.CompleteProjectBlockDrop(area);
            }
        }
    }

    private void OnDropCancelled(object sender, EventArgs e)
    {
        // Hides the hint whenever the calendar reports a cancelled drop.
        this.DetailSyncEnabled(false);
    }

    /// <summary>
    /// A new duration takes effect only by restarting drop mode. When drop mode is off, nothing
    /// changes until the next entry.
    /// </summary>
    private void durationComboBox_SelectionChanged(object sender, EventArgs e)
    {
        if (this._calnProjects.IsInDropMode())
        {
            this.LeaveDropMode();
            // EnterDropMode(null) builds a new block from the newly selected duration.
            this.EnterDropMode(null);
        }
    }

    /// <summary>
    /// Reselection is only done while the panel has focus and the set has lost its current item.
    /// </summary>
    private void OnCommitmentSetChanged(object sender, EventArgs e)
    {
        if (this.Focused)
        {
            ScheduleNavigator navigator = ((WeekPlannerForm.WeekPlannerInfo)this).DetailSyncEnabled.GetCommitmentSet();
            if (navigator.GetCurrent() == null)
            {
                // The set is only moved when it has lost its current item. A set that still has
                // one keeps its position.
                navigator.MoveToFirstUnscheduled();
                this.SelectedProjectCommitmentChanged();
            }
        }
    }

    private void dropButton_Click(object sender, EventArgs e)
    {
        // The button toggles drop mode. It can only start it when a commitment is selected.
        if (this._calnProjects.IsInDropMode())
        {
            this._calnProjects.CancelDropMode();
            return;
        }
        if (this.selectedProject != null)
        {
            // EnterDropMode(null) builds a new block for the selected commitment from the current
            // duration.
            this.EnterDropMode(null);
        }
    }

    private void focusTimer_Tick(object sender, EventArgs e)
    {
        // Any error from stopping the timer is swallowed so focus is still given to the drop
        // controller.
        try
        {
            this.focusTimer.Stop();
        }
        catch
        {
        }
        // The timer is stopped before focusing, so it acts only once per Start in OnEnter.
        this._calnProjects.Focus();
    }

    static ProjectCommitmentPanel()
    {
        // One router is built for the type and shared by all instances. RouteCommand asks it
        // before the base class.
        ProjectCommitmentPanel.commandRoutes = new AttributeCommandRouter(typeof(ProjectCommitmentPanel), null, null);
        ProjectCommitmentPanel.controlGuid = new Guid(StringDecoder.Decode("ᓤᒚᒛᒫᒯᒭᒙᒜᒬᒖᒪᒟᒢᒬᒖᒝᒞᒞᓊᒖᒫᒚᒟᒚᒖᒚᒞᒢᒚᒚᒯᒜᒞᒜᒙᒮᒝᓦ"));
    }
}
