using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using Recipient = Microsoft.Office.Interop.Outlook.Recipient;
using TextBox = System.Windows.Forms.TextBox;
using ShowTimeAs = Dalriza.Achieve.DWP.ShowTimeAs;
using AppointmentCompletionState = Dalriza.Achieve.DWP.AppointmentCompletionState;
using Dalriza.Achieve.Model;
using Dalriza.Record;

//==============================================================================
// CLASS DEFINITION
//
/// <summary>
/// Represents the view/edit appointment data form.
/// </summary>
//==============================================================================
public partial class AppointmentPanel : AppointmentForm.AppointmentPanelBase
{
	/// <summary>
	/// The reminder choices, in minutes before the start.
	/// </summary>
	private static readonly int[] ReminderMinutes = new int[] { 0, 5, 10, 15, 30, 60, 120, 180, 240, 480, 720, 1440, 2880, 10080 };

	/// <summary>
	/// The length kept when the start moves; set on load and whenever the end is changed.
	/// </summary>
	private TimeSpan duration;

	/// <summary>
	/// True while the page itself sets the date and time boxes, so their change handlers leave the end alone.
	/// </summary>
	private bool loadingTimes;

	public AppointmentPanel()
	{
		InitializeComponent();

		foreach(int minutes in ReminderMinutes)
			reminderCombo.Items.Add(minutes, new TimeDuration(minutes).FormatWithUnitNameAuto());
	}

	//---------------------------------------------------------------------
	// Set Reminder Minutes
	//
	/// <summary>
	/// Sets the reminder; a negative value turns the reminder off.
	/// </summary>
	//---------------------------------------------------------------------
	public void SetReminderMinutes(int minutes) {
		// Any negative value clears the reminder but still selects the 15 minute entry, so turning
		// it back on later shows a sensible default.
		if(minutes <= -1) {
			reminderCheckBox.Checked = false;
			reminderCombo.SelectMatchingItem(15, 1);
			return;
		}

		reminderCheckBox.Checked = true;

		// Fall back to the default when the value isn't in the list.
		if(reminderCombo.SelectMatchingItem(minutes, 1) == false)
			reminderCombo.SelectMatchingItem(15, 1);
	}



	/// <summary>
	/// Picks the show-as choice (the form's Show Time As commands); it is saved with the page.
	/// </summary>
	public void SetShowTimeAs(ShowTimeAs value) {
		showTimeAsCombo.SelectMatchingItem(value, 0);
	}

	/// <summary>
	/// Picks a label (Guid.Empty for none; the form's label commands); it is saved with the page.
	/// </summary>
	public void SetLabel(object labelId) {
		calendarCombo.SelectMatchingItem(labelId, 0);
	}

	/// <summary>
	/// Opens the label editor, as the label button does.
	/// </summary>
	public void EditLabels() {
		LabelChoiceButton_Click(this, EventArgs.Empty);
	}

	//---------------------------------------------------------------------
	// Initialize Controls (overridden)
	//
	/// <summary>
	/// Initializes controls in this user control.
	/// </summary>
	//---------------------------------------------------------------------
	protected override void InitializeControls()
	{
		base.InitializeControls();

		startTimeList.RefreshListValues();
		endTimeList.RefreshListValues();

		// This selection is repeated after the labels are added below; both calls pass 0 where
		// SetReminderMinutes passes 1.
		reminderCombo.SelectMatchingItem(15, 0);


		showTimeAsCombo.AddLabel(StringDecoder.Decode("ᒯᓛᓎᓎ"), ShowTimeAs.Free, AppointmentRecord.CalendarGreen);
		showTimeAsCombo.AddLabel(StringDecoder.Decode("ᒫᓞᓜᓢ"), ShowTimeAs.Busy, AppointmentRecord.CalendarOrange);
		showTimeAsCombo.AddLabel(StringDecoder.Decode("ᒽᓎᓗᓝᓊᓝᓒᓟᓎ"), ShowTimeAs.Tentative, AppointmentRecord.CalendarBlue, AppointmentRecord.CalendarDarkBlue, AppointmentRecord.CalendarLightBlue);
		showTimeAsCombo.AddLabel(StringDecoder.Decode("ᒸᓞᓝᒉᓘᓏᒉᓘᓏᓏᓒᓌᓎ"), ShowTimeAs.OutOfOffice, AppointmentRecord.CalendarMagenta);
			
		reminderCombo.SelectMatchingItem(15, 0);
		// Fills the calendar list without keeping a selection, since nothing has been chosen yet
		// during initialization.
		DetailSyncEnabled(false);
	}

	/// <summary>
	/// Rebuilds the calendar label list; when asked, the old selection is restored by value after
	/// the reload.
	/// </summary>
	protected new void DetailSyncEnabled(bool keep_selection)
	{
		object previous_label = null;

		if(keep_selection)
			previous_label = calendarCombo.SelectedLabelValue;

		// Add our list values
		calendarCombo.Items.Clear();
		// The first entry maps to Guid.Empty so that having no label is itself a choice in the
		// list.
		calendarCombo.AddLabel(StringDecoder.Decode("ᒥᒷᓘᓗᓎᒧ"), System.Guid.Empty, Color.White);

		// Labels are re-read from the database on every call, so edits made in the label dialog
		// appear after a refresh.
		ArrayList labels = MainDatabaseConnection().Labels.SelectBase(null);
			
		foreach(ColoredLabelRecord label in labels) {
			// Some labels also carry a hatch style; the rest are added with colour only.
			if(label.IsHatch)
				calendarCombo.AddLabel(label.Name, label.LabelId, label.ForeColor, label.BackColor, label.HatchStyle);
			else 
				calendarCombo.AddLabel(label.Name, label.LabelId, label.ForeColor);
		}
		
		if(keep_selection) {
			// If the old label was deleted in the dialog, no item matches and the previous value
			// is simply not restored.
			calendarCombo.SelectMatchingItem(previous_label ,0);
		}
	}

	//---------------------------------------------------------------------
	// Load Data (overridden)
	//
	/// <summary>
	/// Shows the appointment the form was opened on, at the times the form was given (for an
	/// occurrence of a series, the occurrence's times).
	/// </summary>
	//---------------------------------------------------------------------
	protected override void LoadData(bool isInitialLoad)
	{
		base.LoadData(isInitialLoad);

		AppointmentRecord appointment = base.CurrentRecordId;
		loadingTimes = true;
		try {
			subjectBox.Text = appointment.Subject;
			locationBox.Text = appointment.Location;
			notesBox.Text = appointment.Notes;
			calendarCombo.SelectMatchingItem(appointment.LabelId, 0);
			showTimeAsCombo.SelectMatchingItem(appointment.ShowTimeAs, 0);
			allDayCheckBox.Checked = appointment.IsAllDayEvent;

			startDatePicker.SetDate(base.CurrentDocument.Date, true);
			startTimeList.SetTime(base.CurrentDocument);
			endDatePicker.SetDate(GetEndTime.Date, true);
			endTimeList.SetTime(GetEndTime);
			duration = GetEndTime - base.CurrentDocument;

			SetReminderMinutes(appointment.HasReminder ? appointment.ReminderTime : -1);
			reminderCombo.Enabled = reminderCheckBox.Checked;

			switch(appointment.CompletionState) {
				case AppointmentCompletionState.Completed:
					overrideCheckBox.CheckState = CheckState.Checked;
					break;
				case AppointmentCompletionState.NotCompleted:
					overrideCheckBox.CheckState = CheckState.Unchecked;
					break;
				default:
					overrideCheckBox.CheckState = CheckState.Indeterminate;
					break;
			}
		}
		finally {
			loadingTimes = false;
		}

		// An occurrence of a series opened for viewing only can't be changed here; an appointment
		// that doesn't recur is opened as its own single occurrence and stays editable.
		foreach(Control control in Controls)
			control.Enabled = !IsOccurrenceOnly;
		if(!IsOccurrenceOnly)
			reminderCombo.Enabled = reminderCheckBox.Checked;
	}

	private bool IsOccurrenceOnly
	{
		get { return base.CurrentRecord && base.CurrentRecordId.IsRecurring; }
	}

	//---------------------------------------------------------------------
	// Save Data (overridden)
	//
	/// <summary>
	/// Writes the page's values back to the appointment. A change of the shown times moves the
	/// appointment (for a series, its first occurrence) by the same amount.
	/// </summary>
	//---------------------------------------------------------------------
	protected override void SaveData()
	{
		base.SaveData();

		if(IsOccurrenceOnly)
			return;

		AppointmentRecord appointment = base.CurrentRecordId;
		appointment.Subject = subjectBox.Text;
		appointment.Location = locationBox.Text;
		appointment.Notes = notesBox.Text;

		object label = calendarCombo.SelectedLabelValue;
		appointment.LabelId = (label is Guid) ? (Guid)label : Guid.Empty;
		object showAs = showTimeAsCombo.SelectedLabelValue;
		if(showAs is ShowTimeAs)
			appointment.ShowTimeAs = (ShowTimeAs)showAs;

		appointment.IsAllDayEvent = allDayCheckBox.Checked;
		DateTime start = GetStartDateTime();
		DateTime end = GetEndDateTime();
		DateTime newStart = appointment.StartDateTime + (start - base.CurrentDocument);
		appointment.StartDateTime = newStart;
		appointment.EndDateTime = newStart + (end - start);

		appointment.HasReminder = reminderCheckBox.Checked;
		object minutes = reminderCombo.GetSelectedValue();
		if(minutes is int)
			appointment.ReminderTime = (int)minutes;

		if(overrideCheckBox.CheckState == CheckState.Checked)
			appointment.CompletionState = AppointmentCompletionState.Completed;
		else if(overrideCheckBox.CheckState == CheckState.Unchecked)
			appointment.CompletionState = AppointmentCompletionState.NotCompleted;
		else
			appointment.CompletionState = AppointmentCompletionState.Unspecified;
	}

	//---------------------------------------------------------------------
	// Start / End Date Time
	//
	/// <summary>
	/// The date of the date box with the time of the time list (midnight for an all-day event).
	/// </summary>
	//---------------------------------------------------------------------
	private DateTime GetStartDateTime()
	{
		DateTime date = startDatePicker.GetDate(base.CurrentDocument).Date;
		return allDayCheckBox.Checked ? date : date + startTimeList.ReactivateValueListOwner().TimeOfDay;
	}

	private DateTime GetEndDateTime()
	{
		DateTime date = endDatePicker.GetDate(GetEndTime).Date;
		return allDayCheckBox.Checked ? date : date + endTimeList.ReactivateValueListOwner().TimeOfDay;
	}

	//---------------------------------------------------------------------
	// Update End Date Time
	//
	/// <summary>
	/// Keeps the end after the start: a change of the start moves the end along and keeps the
	/// length; a change of the end sets the new length, unless it would end before the start,
	/// when the end goes back to the start plus the old length.
	/// </summary>
	//---------------------------------------------------------------------
	private void UpdateEndDateTime(bool endChanged)
	{
		if(loadingTimes)
			return;

		DateTime start = GetStartDateTime();
		DateTime end = GetEndDateTime();
		if(endChanged && end >= start) {
			duration = end - start;
			return;
		}

		end = start + duration;
		loadingTimes = true;
		try {
			endDatePicker.SetDate(end.Date, true);
			endTimeList.SetTime(end);
		}
		finally {
			loadingTimes = false;
		}
	}

	//---------------------------------------------------------------------
	// Dispose (overridden)
	//
	/// <summary>
	/// Releases resources used by this control.
	/// </summary>
	//---------------------------------------------------------------------
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		// Let our base do its thing
		base.Dispose(disposing);
	}

	//---------------------------------------------------------------------
	// Subject
	//
	/// <summary>
	/// Returns the subject text being displayed.
	/// </summary>
	//---------------------------------------------------------------------
	public new string TypedInformationForm {
		get { return subjectBox.Text; }
	}

	public new bool CurrentRecordId {
		get { return allDayCheckBox.Checked; }
	}


	//==========================================================================
	//==========================================================================
	//==========================================================================
	private void AllDayCheck_Changed(object sender, System.EventArgs e)
	{
		if(allDayCheckBox.Checked == true)
		{
			startTimeList.Visible = false;
			endTimeList.Visible = false;
		}
		else
		{
			startTimeList.Visible = true;
			endTimeList.Visible = true;
		}
	}
	private void EnableReminderControl(object sender, System.EventArgs e)
	{
		reminderCombo.Enabled = reminderCheckBox.Checked;
	}

	//---------------------------------------------------------------------
	// Start End Date (Changed)
	//
	/// <summary>
	/// Called when the start date has changed - updates the end.
	/// </summary>
	//---------------------------------------------------------------------
	private void StartEndDate_Changed(object sender, EventArgs e)
	{
		// A change to the start only moves the end; the end-change handlers pass true instead.
		UpdateEndDateTime(false);
	}

	private void StartEndTime_Changed(object sender, EventArgs e)
	{
		UpdateEndDateTime(false);
	}
	private void UpDown_ValueChanged(object sender, System.EventArgs e)
	{
		UpdateEndDateTime(false);
	}

	//---------------------------------------------------------------------
	// End End Date (Changed)
	//
	/// <summary>
	/// Called when the end date has changed - fixes some stuff.
	/// </summary>
	//---------------------------------------------------------------------
	private void EndEndDate_Changed(object sender, EventArgs e)
	{
		UpdateEndDateTime(true);
	}

	private void EndEndTime_Changed(object sender, EventArgs e)
	{
		UpdateEndDateTime(true);
	}


	//------------------------------------------------------------------------
	// Location Box (Leave)
	//
	/// <summary>
	/// Called when the location box is left - will trim the location text for a better look.
	/// </summary>
	//------------------------------------------------------------------------
	private void LocationBox_Leave(object sender, EventArgs e)
	{
		// Trims the location through the document when focus leaves the box, so the saved text
		// matches what is shown.
		locationBox.Text = CurrentDocument().TrimTitle(locationBox.Text);
	}

	//------------------------------------------------------------------------
	// Label Choice Button (Clicked)
	//
	/// <summary>
	/// Called when the label choice button is clicked - will display the dialog and refresh the label list.
	/// </summary>
	//------------------------------------------------------------------------
	private void LabelChoiceButton_Click(object sender, EventArgs e)
	{
		using(LabelEditorDialog lp_dialog = new LabelEditorDialog(CurrentDocument())) {
			lp_dialog.ShowDialog();
			// The list is reloaded with the selection kept, so labels added or removed in the
			// dialog show at once.
			DetailSyncEnabled(true);
		}
	}
	//------------------------------------------------------------------------
	// Override Check Changed
	//
	/// <summary>
	/// Handle changes to the override checkbox, uncheck the reminder checkbox if required.
	/// </summary>
	//------------------------------------------------------------------------
	private void OverrideCheck_Changed(object sender, System.EventArgs e)
	{
		// The reminder is cleared only when the override box becomes fully checked and the
		// controller flag is false; unchecking the override never re-enables it.
		if (!((DetailRecordController)this).DetailSyncEnabled && this.overrideCheckBox.CheckState == CheckState.Checked) {
			this.reminderCheckBox.Checked = false;
		}
	}
}
