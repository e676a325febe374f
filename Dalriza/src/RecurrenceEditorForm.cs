/*
 * Lets the user edit the pattern and range of a RecurrenceRule in a modal dialog, then writes the
 * result back into that rule. The constructor fills the week, weekday and month combos.
 * SetDefaults then fills every field from the rule's start date, LoadFromRecurrence lays the
 * rule's own pattern and range over those defaults, and only after that are the Enter and
 * CheckedChanged events hooked. From then on each hooked event runs RecomputeEndDate, which
 * applies the inputs silently to a scratch rule so the occurrence count and end date stay in step;
 * the updatingRange flag keeps its own writes from changing the range choice. Apply runs
 * TryApplyRecurrence against the held rule with messages and closes with OK only on success,
 * Remove closes with OK after setting the flag that IsConfirmed reads, and Cancel closes through
 * the designer's DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dalriza.Common;
using Dalriza.Common.Recurrence;

/// <summary>
/// The four pattern panels share one spot inside recurrenceGroupBox, and each holds its pattern's
/// option radios and fields. The start date and the three range options sit in rangeGroupBox.
/// </summary>
public class RecurrenceEditorForm : Form
{
	/// <summary>
	/// Holds the four pattern radios, the separator and the four pattern panels. HookEditors
	/// reaches the radios through it.
	/// </summary>
	private GroupBox recurrenceGroupBox;

	private RadioButton dailyRadio;

	private RadioButton weeklyRadio;

	private RadioButton monthlyRadio;

	private RadioButton yearlyRadio;

	private SeparatorBar separatorBar;

	/// <summary>
	/// Shares location (96, 16) and size 428 by 116 with the other three pattern panels, so only
	/// visibility and z-order tell them apart.
	/// </summary>
	private Panel dailyPanel;

	/// <summary>
	/// Checked by the designer and again by SetDefaults. TextChanged on dailyIntervalTextBox
	/// re-checks it through OnDailyIntervalChanged.
	/// </summary>
	private RadioButton dailyEveryRadio;

	private TextBox dailyIntervalTextBox;

	private Label dailyDaysLabel;

	private RadioButton everyWeekdayRadio;

	private RadioButton everyWeekendDayRadio;

	private Panel weeklyPanel;

	private Label weeklyEveryLabel;

	private Label weeklyWeeksOnLabel;

	private CheckBox mondayCheckBox;

	private CheckBox tuesdayCheckBox;

	private CheckBox sundayCheckBox;

	private CheckBox wednesdayCheckBox;

	private CheckBox thursdayCheckBox;

	private CheckBox fridayCheckBox;

	private CheckBox saturdayCheckBox;

	private Panel monthlyPanel;

	private RadioButton monthlyDayRadio;

	private TextBox monthlyDayTextBox;

	private Label monthlyOfEveryLabel;

	private TextBox monthlyIntervalTextBox;

	private Label monthlyMonthsLabel;

	private RadioButton monthlyFloatingRadio;

	/// <summary>
	/// Each item's DataValue is a RecurrenceWeek, filled in the constructor. TryApplyRecurrence
	/// casts it back to that type, so items added here must keep that type.
	/// </summary>
	private AutoCompleteCombo monthlyWeekCombo;

	private AutoCompleteCombo monthlyWeekdayCombo;

	private Label monthlyFloatingOfEveryLabel;

	private TextBox monthlyFloatingIntervalTextBox;

	private Label monthlyFloatingMonthsLabel;

	private Panel yearlyPanel;

	private RadioButton yearlyDateRadio;

	/// <summary>
	/// Each item's DataValue is an int month from 1 to 12. TryApplyRecurrence casts it to int and
	/// compares it with 2 for February.
	/// </summary>
	private AutoCompleteCombo yearlyMonthCombo;

	private TextBox yearlyDayTextBox;

	private RadioButton yearlyFloatingRadio;

	private AutoCompleteCombo yearlyWeekCombo;

	private AutoCompleteCombo yearlyWeekdayCombo;

	private Label yearlyOfLabel;

	private AutoCompleteCombo yearlyFloatingMonthCombo;

	private GroupBox rangeGroupBox;

	private Label startLabel;

	/// <summary>
	/// Its date part, with no time of day, becomes the start day of both the scratch rule and the
	/// applied rule, whatever start the loaded rule had.
	/// </summary>
	private DateEditor startDateEditor;

	private RadioButton noEndRadio;

	private RadioButton endAfterRadio;

	/// <summary>
	/// Only digits can be typed here. A user edit selects "No. of occurrences" through
	/// OnOccurrencesChanged, and RecomputeEndDate writes derived counts into it while updatingRange
	/// is set.
	/// </summary>
	private TextBox occurrencesTextBox;

	private Label occurrencesLabel;

	/// <summary>
	/// A user change selects "End by" through OnEndDateChanged. RecomputeEndDate writes dates into
	/// it only while updatingRange is set.
	/// </summary>
	private DateEditor endDateEditor;

	/// <summary>
	/// The form's AcceptButton, reached after DialogKeyHelper has declined the key in
	/// ProcessDialogKey.
	/// </summary>
	private Button applyButton;

	/// <summary>
	/// Carries DialogResult.Cancel and is the form's CancelButton, so it closes the dialog without
	/// calling TryApplyRecurrence.
	/// </summary>
	private Button cancelButton;
	
	/// <summary>
	/// Its Enabled state is what IsForceEnabled reports and SetForceEnabled changes.
	/// </summary>
	private Button removeButton;

	private RadioButton endByRadio;

	/// <summary>
	/// Has no TextChanged handler, because the weekly pattern has no sub-options to select.
	/// </summary>
	private TextBox weeklyIntervalTextBox;

	private Label yearsLabel;

	private Label recurEveryLabel;

	/// <summary>
	/// Has no TextChanged handler, because both yearly options read this one interval.
	/// </summary>
	private TextBox yearlyIntervalTextBox;

	/// <summary>
	/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
	/// </summary>
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// The rule passed to the constructor. It supplies the start date for SetDefaults and the
	/// values for LoadFromRecurrence, and Apply writes into it.
	/// </summary>
	private RecurrenceRule recurrence;

	/// <summary>
	/// Set only by OnRemoveClick. It is what lets a caller tell a remove from an apply, since both
	/// close with OK.
	/// </summary>
	private bool removeRecurrence = false;
	/// <summary>
	/// True only inside RecomputeEndDate while it writes the count or end date. The range handlers
	/// then leave the range radios alone, so no CheckedChanged fires and no recompute starts again
	/// from inside itself.
	/// </summary>
	private bool updatingRange = false;

	/// <summary>
	/// The rule is read in SetDefaults and LoadFromRecurrence, so a null rule throws before the
	/// form is shown.
	/// </summary>
	public RecurrenceEditorForm(RecurrenceRule rule)
	{
		// Creates every control and attaches the designer's own TextChanged, ValueChanged and
		// Click handlers. Those handlers are already live while the later setup writes the fields.
		InitializeComponent();

		// The combos must be filled before SetDefaults and LoadFromRecurrence, because
		// SelectMatchingItem can only pick existing items.
		monthlyWeekCombo.Items.Add(RecurrenceWeek.First, "first");
		monthlyWeekCombo.Items.Add(RecurrenceWeek.Second, "second");
		monthlyWeekCombo.Items.Add(RecurrenceWeek.Third, "third");
		monthlyWeekCombo.Items.Add(RecurrenceWeek.Fourth, "fourth");
		monthlyWeekCombo.Items.Add(RecurrenceWeek.Last, "last");

		yearlyWeekCombo.Items.Add(RecurrenceWeek.First, "first");
		yearlyWeekCombo.Items.Add(RecurrenceWeek.Second, "second");
		yearlyWeekCombo.Items.Add(RecurrenceWeek.Third, "third");
		yearlyWeekCombo.Items.Add(RecurrenceWeek.Fourth, "fourth");
		yearlyWeekCombo.Items.Add(RecurrenceWeek.Last, "last");

		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Day, "day");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Weekday, "weekday");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Weekend, "weekend day");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Sunday, "Sunday");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Monday, "Monday");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Tuesday, "Tuesday");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Wednesday, "Wednesday");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Thursday, "Thursday");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Friday, "Friday");
		monthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Saturday, "Saturday");

		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Day, "day");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Weekday, "weekday");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Weekend, "weekend day");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Sunday, "Sunday");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Monday, "Monday");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Tuesday, "Tuesday");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Wednesday, "Wednesday");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Thursday, "Thursday");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Friday, "Friday");
		yearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Saturday, "Saturday");

		yearlyFloatingMonthCombo.Items.Add(1, "January");
		yearlyFloatingMonthCombo.Items.Add(2, "February");
		yearlyFloatingMonthCombo.Items.Add(3, "March");
		yearlyFloatingMonthCombo.Items.Add(4, "April");
		yearlyFloatingMonthCombo.Items.Add(5, "May");
		yearlyFloatingMonthCombo.Items.Add(6, "June");
		yearlyFloatingMonthCombo.Items.Add(7, "July");
		yearlyFloatingMonthCombo.Items.Add(8, "August");
		yearlyFloatingMonthCombo.Items.Add(9, "September");
		yearlyFloatingMonthCombo.Items.Add(10, "October");
		yearlyFloatingMonthCombo.Items.Add(11, "November");
		yearlyFloatingMonthCombo.Items.Add(12, "December");

		yearlyMonthCombo.Items.Add(1, "January");
		yearlyMonthCombo.Items.Add(2, "February");
		yearlyMonthCombo.Items.Add(3, "March");
		yearlyMonthCombo.Items.Add(4, "April");
		yearlyMonthCombo.Items.Add(5, "May");
		yearlyMonthCombo.Items.Add(6, "June");
		yearlyMonthCombo.Items.Add(7, "July");
		yearlyMonthCombo.Items.Add(8, "August");
		yearlyMonthCombo.Items.Add(9, "September");
		yearlyMonthCombo.Items.Add(10, "October");
		yearlyMonthCombo.Items.Add(11, "November");
		yearlyMonthCombo.Items.Add(12, "December");

		// Must come before SetDefaults, which reads recurrence.StartDate.
		recurrence = rule;

		// Only digits can be typed into the numeric boxes. Pasted text still gets through, and
		// TryApplyRecurrence treats unparsable text as 0.
		dailyIntervalTextBox.KeyPress += new KeyPressEventHandler(EditorKeyPress);
		weeklyIntervalTextBox.KeyPress += new KeyPressEventHandler(EditorKeyPress);
		monthlyDayTextBox.KeyPress += new KeyPressEventHandler(EditorKeyPress);
		monthlyIntervalTextBox.KeyPress += new KeyPressEventHandler(EditorKeyPress);
		monthlyFloatingIntervalTextBox.KeyPress += new KeyPressEventHandler(EditorKeyPress);
		yearlyDayTextBox.KeyPress += new KeyPressEventHandler(EditorKeyPress);
		occurrencesTextBox.KeyPress += new KeyPressEventHandler(EditorKeyPress);

		// Runs before loading so the fields of patterns the rule does not use still hold values
		// taken from its start date. Switching pattern then shows sensible values.
		SetDefaults();

		// Handlers are hooked only after this, so filling in the fields does not trigger
		// recomputes.
		LoadFromRecurrence();

		// Hook "this" up.

		foreach (Control lControl in this.Controls)
			HookEditors(lControl);
	}

	/// <summary>
	/// Clears every pattern radio and panel first, so only the loaded pattern shows. A pattern not
	/// listed in the switch leaves no panel visible.
	/// </summary>
	protected void LoadFromRecurrence()
	{
		dailyRadio.Checked = false;
		weeklyRadio.Checked = false;
		monthlyRadio.Checked = false;
		yearlyRadio.Checked = false;
		dailyPanel.Visible = false;
		yearlyPanel.Visible = false;
		weeklyPanel.Visible = false;
		monthlyPanel.Visible = false;

		// Each case writes fields that belong to its own option radio. The designer's TextChanged
		// handlers therefore re-check that same radio and do not switch the option.
		switch (recurrence.Pattern)
		{
			case RecurrencePattern.Daily:
				dailyRadio.Checked = true;
				dailyPanel.Visible = true;
				dailyEveryRadio.Checked = true;
				// For Daily the rule's Interval is the day count, for example 3 for every third
				// day.
				dailyIntervalTextBox.Text = (recurrence.Interval).ToString();
				break;
			case RecurrencePattern.DailyOnWeekdays:
				dailyRadio.Checked = true;
				dailyPanel.Visible = true;
				everyWeekdayRadio.Checked = true;
				break;
			case RecurrencePattern.DailyOnWeekends:
				dailyRadio.Checked = true;
				dailyPanel.Visible = true;
				everyWeekendDayRadio.Checked = true;
				break;
			case RecurrencePattern.Weekly:
				weeklyRadio.Checked = true;
				weeklyPanel.Visible = true;

				bool sunday;
				bool monday;
				bool tuesday;
				bool wednesday;
				bool thursday;
				bool friday;
				bool saturday;

				// GetWeeklyDays returns the week interval and gives one flag for each day through
				// the out parameters.
				int weeks = recurrence.GetWeeklyDays(out sunday, out monday, out tuesday, out wednesday, out thursday, out friday, out saturday);

				weeklyIntervalTextBox.Text = weeks.ToString();
				sundayCheckBox.Checked = sunday;
				mondayCheckBox.Checked = monday;
				tuesdayCheckBox.Checked = tuesday;
				wednesdayCheckBox.Checked = wednesday;
				thursdayCheckBox.Checked = thursday;
				fridayCheckBox.Checked = friday;
				saturdayCheckBox.Checked = saturday;
				break;
			case RecurrencePattern.MonthlyDate:
				monthlyRadio.Checked = true;
				monthlyPanel.Visible = true;
				monthlyDayRadio.Checked = true;
				// The stored day is shown as it is; values outside 1 to 31 are caught only when
				// TryApplyRecurrence runs.
				monthlyDayTextBox.Text = (recurrence.DayOfMonth).ToString();
				monthlyIntervalTextBox.Text = (recurrence.Interval).ToString();
				break;
			case RecurrencePattern.MonthlyFloating:
				monthlyRadio.Checked = true;
				monthlyPanel.Visible = true;
				monthlyFloatingRadio.Checked = true;
				// A value that matches no item leaves the combo to SelectMatchingItem.
				// TryApplyRecurrence later refuses any combo with a null SelectedItem.
				monthlyWeekCombo.SelectMatchingItem(recurrence.MonthlyWeek, 0);
				monthlyWeekdayCombo.SelectMatchingItem(recurrence.MonthlyWeekday, 0);
				monthlyFloatingIntervalTextBox.Text = (recurrence.Interval).ToString();
				break;
			case RecurrencePattern.YearlyDate:
				// The order here does not matter, because yearlyIntervalTextBox has no TextChanged
				// handler.
				yearlyIntervalTextBox.Text = (recurrence.Interval).ToString();
				yearlyRadio.Checked = true;
				yearlyPanel.Visible = true;
				yearlyDateRadio.Checked = true;
				yearlyDayTextBox.Text = (recurrence.YearlyDay).ToString();
				yearlyMonthCombo.SelectMatchingItem(recurrence.YearlyMonth, 0);
				break;
			// Both yearly floating variants load into the same controls. Applying always writes
			// through SetYearlyFloating.
			case RecurrencePattern.YearlyFloatingOld:
			case RecurrencePattern.YearlyFloatingNew:
				yearlyIntervalTextBox.Text = (recurrence.Interval).ToString();
				yearlyRadio.Checked = true;
				yearlyPanel.Visible = true;
				yearlyFloatingRadio.Checked = true;
				yearlyWeekCombo.SelectMatchingItem(recurrence.YearlyWeek, 0);
				yearlyWeekdayCombo.SelectMatchingItem(recurrence.YearlyWeekday, 0);
				yearlyFloatingMonthCombo.SelectMatchingItem(recurrence.YearlyFloatingMonth, 0);
				break;
		}

		// The result of DataRecord.IsValidDate for the start date is passed to SetDate along with
		// the date.
		startDateEditor.SetDate(recurrence.StartDate, DataRecord.IsValidDate(recurrence.StartDate));

		// NoEnd keeps the count of 10 and the end date that SetDefaults wrote, so switching range
		// later still shows values. A range not listed here leaves "No end date" checked by
		// SetDefaults.
		switch (recurrence.Range)
		{
			case RecurrenceRange.NoEnd:
				noEndRadio.Checked = true;
				break;
			case RecurrenceRange.AfterOccurrences:
				endAfterRadio.Checked = true;
				occurrencesTextBox.Text = recurrence.Occurrences.ToString();
				break;
			case RecurrenceRange.AfterDate:
				endByRadio.Checked = true;
				// Writing the date fires OnEndDateChanged, which re-checks endByRadio, the same
				// option already chosen.
				endDateEditor.SetDate(recurrence.EndDate, DataRecord.IsValidDate(recurrence.EndDate));
				break;
		}
	}

	/// <summary>
	/// Writes the range first and then the pattern into the given rule, stopping at the first
	/// invalid field and returning false. On false the rule may already hold the new range but not
	/// a new pattern. With AllowPopUp false nothing is shown and focus is left alone, so this can
	/// run on every edit.
	/// </summary>
	protected bool TryApplyRecurrence(RecurrenceRule rule, bool AllowPopUp)
	{
		// The start always comes from the editor, not from the target rule, so changing the start
		// on the form moves every pattern's anchor day.
		DateTime StartDate = startDateEditor.DateTime;

		// Every pattern setter below gets this midnight date, so a time of day on the editor never
		// reaches the pattern.
		DateTime startDay = StartDate.Date;

		if (noEndRadio.Checked)
			rule.SetNoEnd();
		else if (endAfterRadio.Checked)
		{
			// A failed parse or an overflow leaves 0, which the check below then rejects. The same
			// holds for every numeric field in this method.
			int occurrences = 0;
			try
			{
				occurrences = int.Parse(occurrencesTextBox.Text);
			}
			catch
			{
			}
			// For example, "0" or an empty box stops the apply here, before any pattern is
			// written.
			if (occurrences < 1)
			{
				if (AllowPopUp)
				{
					AppInfo.ShowMessage("Apply Failed:  The number of occurrences\nfor this recurring appointment is invalid.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					occurrencesTextBox.Focus();
					occurrencesTextBox.SelectAll();
				}
				return false;
			}

			// Only the range is written at this point. A later pattern failure returns false with
			// this already set on the rule.
			rule.SetEndAfterOccurrences(occurrences);
		}
		else if (endByRadio.Checked)
			rule.SetEndDate(endDateEditor.DateTime.Date);
		else
			return false;

		// The pattern radios come from the designer, with Weekly checked by default.
		// LoadFromRecurrence may clear all of them, and then this method returns false.
		if (dailyRadio.Checked)
		{
			// The sub-option radios inside the daily panel decide which daily setter runs; the
			// interval is read only for "Every".
			if (dailyEveryRadio.Checked)
			{
				int days = 0;

				try
				{
					days = int.Parse(dailyIntervalTextBox.Text);
				}
				catch
				{
				}

				if (days < 1)
				{
					if (AllowPopUp)
					{
						AppInfo.ShowMessage("Apply Failed:  The number of days\nfor this recurring daily appointment is invalid.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						dailyIntervalTextBox.Focus();
						dailyIntervalTextBox.SelectAll();
					}
					return false;
				}

				// For example, a start of the 14th with "Every 3 days" calls SetDaily with that
				// day and 3.
				rule.SetDaily(startDay, days);
			}
			else if (everyWeekdayRadio.Checked)
				rule.SetDailyOnWeekdays(startDay);
			else if (everyWeekendDayRadio.Checked)
				rule.SetDailyOnWeekends(startDay);
			else //just incase
				rule.SetDailyOnWeekdays(startDay);
		}
		else if (weeklyRadio.Checked)
		{
			int weeks = 0;
			try
			{
				weeks = int.Parse(weeklyIntervalTextBox.Text);
			}
			catch
			{
			}
			// Checked before the weekdays, so a bad interval is reported first even when no day is
			// ticked.
			if (weeks < 1)
			{
				if (AllowPopUp)
				{
					AppInfo.ShowMessage("Apply Failed:  The number of weeks\nfor this recurring weekly appointment is invalid.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					weeklyIntervalTextBox.Focus();
					weeklyIntervalTextBox.SelectAll();
				}
				return false;
			}
			// The weekdays are checked before SetWeekly, so a week with no day chosen never
			// reaches the rule.
			bool hasDays = sundayCheckBox.Checked || mondayCheckBox.Checked || tuesdayCheckBox.Checked || wednesdayCheckBox.Checked || thursdayCheckBox.Checked || fridayCheckBox.Checked || saturdayCheckBox.Checked;
			if (!hasDays)
			{
				if (AllowPopUp)
				{
					AppInfo.ShowMessage("Apply Failed:  No weekdays are selected\n for this recurring weekly appointment.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					sundayCheckBox.Focus();
				}
				return false;
			}
			// Passes the seven flags in Sunday-to-Saturday order, the same order GetWeeklyDays
			// returns them in LoadFromRecurrence.
			rule.SetWeekly(startDay, weeks, sundayCheckBox.Checked, mondayCheckBox.Checked, tuesdayCheckBox.Checked, wednesdayCheckBox.Checked, thursdayCheckBox.Checked, fridayCheckBox.Checked, saturdayCheckBox.Checked);
		}
		else if (monthlyRadio.Checked)
		{
			if (monthlyDayRadio.Checked)
			{
				int dayOfMonth = 0;
				try
				{
					dayOfMonth = int.Parse(monthlyDayTextBox.Text);
				}
				catch
				{
				}
				// For example, 0 and 32 are rejected here, while 30 passes on to the warning
				// below.
				if (dayOfMonth < 1 || dayOfMonth > 31)
				{
					if (AllowPopUp)
					{
						AppInfo.ShowMessage("Apply Failed:  The day of the month\nyou specified is invalid.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						monthlyDayTextBox.Focus();
						monthlyDayTextBox.SelectAll();
					}
					return false;
				}
				// Days 29 to 31 are missing in some months. This is only a warning: the user may
				// go on. Without a popup it passes silently.
				if (dayOfMonth >= 29)
				{
					if (AllowPopUp)
					{
						// Choosing OK falls through to the month interval check, so a day of 31
						// can still be saved.
						DialogResult dr = AppInfo.ShowMessage("Apply May Fail:  You specified that the day of month is " + dayOfMonth.ToString() + "\n which does not durring all months.\n  This will cause the appointment to not exist in those months that do not have day " + dayOfMonth.ToString() + "\n  Please use a different option/recurrence combination.\n\n Continue Saving anyways?", "Appointment", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
						if (dr == DialogResult.Cancel)
						{
							monthlyDayTextBox.Focus();
							monthlyDayTextBox.SelectAll();
							return false;
						}
					}
				}

				int months = 0;
				try
				{
					months = int.Parse(monthlyIntervalTextBox.Text);
				}
				catch
				{
				}
				if (months < 1)
				{
					if (AllowPopUp)
					{
						AppInfo.ShowMessage("Apply Failed:  The number of months\nfor this recurring monthly appointment is invalid.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						monthlyIntervalTextBox.Focus();
						monthlyIntervalTextBox.SelectAll();
					}
					return false;
				}
				// The day of month comes after the interval here, unlike SetYearlyDate, which
				// takes the day and month before the interval.
				rule.SetMonthlyDate(startDay, months, dayOfMonth);
			}
			else if (monthlyFloatingRadio.Checked)
			{
				int months = 0;

				try
				{
					months = int.Parse(monthlyFloatingIntervalTextBox.Text);
				}
				catch
				{
				}

				if (months < 1)
				{
					if (AllowPopUp)
					{
						AppInfo.ShowMessage("Apply Failed:  The number of months\nfor this recurring monthly appointment is invalid.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						monthlyFloatingIntervalTextBox.Focus();
						monthlyFloatingIntervalTextBox.SelectAll();
					}
					return false;
				}
				// Text typed into a combo that matches no item leaves its SelectedItem null.
				if (monthlyWeekCombo.SelectedItem == null || monthlyWeekdayCombo.SelectedItem == null)
				{
					if (AllowPopUp)
						(monthlyWeekCombo.SelectedItem == null ? monthlyWeekCombo : monthlyWeekdayCombo).Focus();
					return false;
				}
				// The casts match the RecurrenceWeek and RecurrenceWeekday values stored as
				// DataValue in the constructor.
				rule.SetMonthlyFloating(startDay, months, (RecurrenceWeek)monthlyWeekCombo.SelectedItem.DataValue, (RecurrenceWeekday)monthlyWeekdayCombo.SelectedItem.DataValue);
			}
			else  //Should not get here.
				return false;
		}
		else if (yearlyRadio.Checked)
		{
			// The interval is checked before either yearly option, because both use it.
			int years = 0;
			try
			{
				years = int.Parse(yearlyIntervalTextBox.Text);
			}
			catch
			{
			}
			if (years < 1)
			{
				if (AllowPopUp)
				{
					AppInfo.ShowMessage("Apply Failed:  The number of years\nfor this recurring yearly appointment is invalid.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					yearlyIntervalTextBox.Focus();
					yearlyIntervalTextBox.SelectAll();
				}
				return false;
			}

			if (yearlyDateRadio.Checked)
			{
				int day = 0;
				try
				{
					day = int.Parse(yearlyDayTextBox.Text);
				}
				catch
				{
				}
				if (day < 1 || day > 31)
				{
					if (AllowPopUp)
					{
						AppInfo.ShowMessage("Apply Failed:  The day of the month\nyou specified is invalid.", "Appoinments", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						yearlyDayTextBox.Focus();
						yearlyDayTextBox.SelectAll();
					}
					return false;
				}

				if (yearlyMonthCombo.SelectedItem == null)
				{
					if (AllowPopUp)
						yearlyMonthCombo.Focus();
					return false;
				}
				// The cast matches the int months 1 to 12 added in the constructor.
				int month = (int)yearlyMonthCombo.SelectedItem.DataValue;

				// Only February is checked here. Day 31 in a 30-day month passes without a
				// warning.
				if (day >= 29 && month == 2)
				{
					if (AllowPopUp)
					{
						DialogResult dr = AppInfo.ShowMessage("Apply May Fail:  The day of the month you specified is " + day.ToString() + "\n and the month of February does not have that many days.\n  This will cause the appointment to not exist in febuary. Saving anyway may not be valid in other Sql Servers depending on your settings.\n  Please use a different month value.\n\n Continue Saving anyways?", "Appoinments", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
						if (dr == DialogResult.Cancel)
						{
							yearlyDayTextBox.Focus();
							yearlyDayTextBox.SelectAll();
							return false;
						}
					}
				}

				// The argument order is day, then month, then interval. For example, every 2 years
				// on 5 March passes 5, 3, 2.
				rule.SetYearlyDate(startDay, day, month, years);
			}
			else if (yearlyFloatingRadio.Checked)
			{
				// When more than one combo is empty, focus goes to the first in week, weekday,
				// month order.
				if (yearlyWeekCombo.SelectedItem == null || yearlyWeekdayCombo.SelectedItem == null || yearlyFloatingMonthCombo.SelectedItem == null)
				{
					if (AllowPopUp)
						(yearlyWeekCombo.SelectedItem == null ? yearlyWeekCombo : yearlyWeekdayCombo.SelectedItem == null ? yearlyWeekdayCombo : yearlyFloatingMonthCombo).Focus();
					return false;
				}
				// Only SetYearlyFloating is used here, so a rule loaded as either floating variant
				// is written back through this one setter.
				rule.SetYearlyFloating(startDay, (RecurrenceWeek)yearlyWeekCombo.SelectedItem.DataValue, (RecurrenceWeekday)yearlyWeekdayCombo.SelectedItem.DataValue, (int)yearlyFloatingMonthCombo.SelectedItem.DataValue, years);
			}
			else
				return false;
		}
		else
			return false;

		// Reached only after both a range setter and a pattern setter have run on the rule.
		return true;
	}

	/// <summary>
	/// All defaults come from the rule's start date. For a start on Tuesday the 14th, Tuesday is
	/// ticked, both weekday combos show Tuesday, and both day boxes show 14. Occurrences default to
	/// 10, and the end date defaults to the start date under "No end date".
	/// </summary>
	protected void SetDefaults()
	{
		DateTime start = recurrence.StartDate;

		dailyIntervalTextBox.Text = "1";

		weeklyIntervalTextBox.Text = "1";
		// SetDefaults selects the first option in each sub-group: "Every" for daily, day of month
		// for monthly and fixed date for yearly.
		dailyEveryRadio.Checked = true;
		sundayCheckBox.Checked = false;
		mondayCheckBox.Checked = false;
		tuesdayCheckBox.Checked = false;
		wednesdayCheckBox.Checked = false;
		thursdayCheckBox.Checked = false;
		fridayCheckBox.Checked = false;
		saturdayCheckBox.Checked = false;
		// Every case ticks exactly one day box and points both weekday combos at the same day, so
		// a weekly or floating pattern starts on the start date's weekday.
		switch (start.DayOfWeek)
		{
			case DayOfWeek.Sunday:
				sundayCheckBox.Checked = true;
				monthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Sunday, 0);
				yearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Sunday, 0);
				break;
			case DayOfWeek.Monday:
				mondayCheckBox.Checked = true;
				monthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Monday, 0);
				yearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Monday, 0);
				break;
			case DayOfWeek.Tuesday:
				tuesdayCheckBox.Checked = true;
				monthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Tuesday, 0);
				yearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Tuesday, 0);
				break;
			case DayOfWeek.Wednesday:
				wednesdayCheckBox.Checked = true;
				monthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Wednesday, 0);
				yearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Wednesday, 0);
				break;
			case DayOfWeek.Thursday:
				thursdayCheckBox.Checked = true;
				monthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Thursday, 0);
				yearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Thursday, 0);
				break;
			case DayOfWeek.Friday:
				fridayCheckBox.Checked = true;
				monthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Friday, 0);
				yearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Friday, 0);
				break;
			case DayOfWeek.Saturday:
				saturdayCheckBox.Checked = true;
				monthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Saturday, 0);
				yearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Saturday, 0);
				break;
		}

		// Writing this text fires OnMonthlyDateChanged. The monthly radio set at the end of this
		// block settles which option stays selected.
		monthlyDayTextBox.Text = (start.Day).ToString();
		monthlyIntervalTextBox.Text = "1";
		// The week combos take the start date's week of the month, as given by
		// RecurrenceRule.WeekOfMonthFor.
		monthlyWeekCombo.SelectMatchingItem(RecurrenceRule.WeekOfMonthFor(start), 0);
		monthlyFloatingIntervalTextBox.Text = "1";
		// Set after the week combo, whose change handler may have selected the floating option, so
		// the day-of-month option wins.
		monthlyDayRadio.Checked = true;

		yearlyIntervalTextBox.Text = "1";
		// A start on the 31st puts 31 here, which TryApplyRecurrence accepts but warns about for
		// February.
		yearlyDayTextBox.Text = start.Day.ToString();
		yearlyFloatingMonthCombo.SelectMatchingItem(start.Month, 0);
		yearlyMonthCombo.SelectMatchingItem(start.Month, 0);
		yearlyWeekCombo.SelectMatchingItem(RecurrenceRule.WeekOfMonthFor(start), 0);
		// Set last in the yearly block, after the day text and combos whose handlers select one
		// yearly option or the other.
		yearlyDateRadio.Checked = true;

		// This write fires OnOccurrencesChanged, which checks "No. of occurrences", and the
		// SetDate below can check "End by". The radio line at the end restores "No end date".
		occurrencesTextBox.Text = "10";
		endDateEditor.SetDate(recurrence.StartDate, DataRecord.IsValidDate(recurrence.StartDate));
		// Must stay after the two writes above, or the default range would be whichever option
		// their handlers selected last.
		noEndRadio.Checked = true;
	}

	/// <summary>
	/// Recomputes the range on Enter for every control, and on every radio or check toggle. Panels
	/// are skipped, but their children are reached by the recursion. Each call adds handlers again,
	/// so a second call on the same tree would make every recompute run twice.
	/// </summary>
	protected void HookEditors(Control lControl)
	{
		// Group boxes and other containers that are not panels also get an Enter handler, and so
		// do the buttons. Focusing Apply or Cancel therefore triggers a recompute too.
		if (!(lControl is Panel))
		{
			lControl.Enter += new EventHandler(this.OnEditorChanged);

			// CheckedChanged fires on both the radio that loses its check and the one that gains
			// it, so one switch of option recomputes twice.
			if (lControl is RadioButton)
				((RadioButton)lControl).CheckedChanged += new EventHandler(this.OnEditorChanged);
			else if (lControl is CheckBox)
				((CheckBox)lControl).CheckedChanged += new EventHandler(this.OnEditorChanged);
		}

		// Recurses into every child, so controls nested in a group box and then in a panel are
		// still reached.
		foreach (Control lControl2 in lControl.Controls)
			HookEditors(lControl2);
	}

	/// <summary>
	/// The shared helper gets first chance at dialog keys. Otherwise the form's default handling
	/// applies, including AcceptButton and CancelButton.
	/// </summary>
	protected override bool ProcessDialogKey(Keys keyData)
	{
		bool Result = DialogKeyHelper.HandleDialogKey(this, keyData);

		// A true result from the helper ends processing, and the base handling never sees the key.
		return (Result ? true : base.ProcessDialogKey(keyData));
	}

	/// <summary>
	/// Attached in the constructor to the seven numeric boxes. It filters keystrokes only and
	/// cannot affect pasted text.
	/// </summary>
	protected virtual void EditorKeyPress(object sender, KeyPressEventArgs e)
	{
		// Control characters such as backspace pass through, so text can still be deleted.
		if (!char.IsDigit(e.KeyChar))
		{
			if (char.IsControl(e.KeyChar))
				return;
			// Marking the key handled keeps the character out of the box. For example, "-" and "."
			// are blocked, so negative and decimal values cannot be typed.
			e.Handled = true;
			InputFeedback.RejectKey();
		}
	}

	/// <summary>
	/// Builds a scratch rule from the current inputs and uses it to keep the occurrence count and
	/// the end date in step. "End by" derives the count from the date; any other choice derives the
	/// date from the count. Invalid input or any exception leaves both fields as they were.
	/// </summary>
	protected virtual void RecomputeEndDate()
	{
		// A fresh rule is used, so failed or partial applies during editing never touch the rule
		// held in recurrence.
		RecurrenceRule lNewRecurrence = new RecurrenceRule(startDateEditor.DateTime.Date);

		// With AllowPopUp false, invalid input simply skips the recompute and leaves both range
		// fields as they were.
		if (TryApplyRecurrence(lNewRecurrence, false))
		{
			if (endByRadio.Checked)
			{
				// While set, the TextChanged and ValueChanged handlers below do not switch the
				// range radio. Without it, writing the derived count would select "No. of
				// occurrences" and undo the user's "End by" choice.
				updatingRange = true;
				//Set number of occurances.
				try
				{
					DateTime startDate;
					DateTime endDate;
					startDate = lNewRecurrence.StartDate;
					// The end date is read from the editor, with the scratch rule's start date
					// passed to GetDate.
					endDate = endDateEditor.GetDate(startDate);
					// A negative count from CountOccurrences is shown as 0.
					int lMax = Math.Max(0, lNewRecurrence.CountOccurrences(startDate, endDate));
					occurrencesTextBox.Text = lMax.ToString();
				}
				catch
				{
				}
				finally
				{
					// Reset in finally, so an exception from the count does not leave the range
					// radios locked.
					updatingRange = false;
				}
			}
			else
			{
				// This has the same role as above: writing the end date must not select "End by".
				updatingRange = true;
				try
				{
					// Under "No end date" this still fills in the end date from the count, so
					// switching to "End by" shows a matching date.
					int lOccur = int.Parse(occurrencesTextBox.Text);
					DateTime endDate;
					// The scratch rule already holds the current pattern and start, so the date
					// follows any pattern edit.
					endDate = lNewRecurrence.ComputeEndDate(lOccur);
					// The date is written only when it lies strictly inside the editor's allowed
					// range. Otherwise the old date stays.
					if (endDate > endDateEditor.MinDate && endDate < endDateEditor.MaxDate)
						endDateEditor.SetDate(endDate, true);
				}
				catch
				{
				}
				finally
				{
					// Reset in finally, like the "End by" branch, so a failed parse still releases
					// the range handlers.
					updatingRange = false;
				}
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();

		// Always calls the base so the form's own controls are disposed.
		base.Dispose(disposing);
	}

	/// <summary>
	/// True only when the dialog was closed by the remove button.
	/// </summary>
	public bool IsConfirmed()
	{
		return this.removeRecurrence;
	}

	/// <summary>
	/// This reports and sets only whether the remove button can be used.
	/// </summary>
	public bool IsForceEnabled()
	{
		// Reports only whether the remove button is enabled; nothing else in the form reads it.
		return this.removeButton.Enabled;
	}

	public void SetForceEnabled(bool value)
	{
		// The state set here is what IsForceEnabled reports.
		removeButton.Enabled = value;
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		recurrenceGroupBox = new System.Windows.Forms.GroupBox();
		separatorBar = new SeparatorBar();
		dailyRadio = new System.Windows.Forms.RadioButton();
		weeklyRadio = new System.Windows.Forms.RadioButton();
		yearlyRadio = new System.Windows.Forms.RadioButton();
		monthlyRadio = new System.Windows.Forms.RadioButton();
		weeklyPanel = new System.Windows.Forms.Panel();
		weeklyIntervalTextBox = new System.Windows.Forms.TextBox();
		saturdayCheckBox = new System.Windows.Forms.CheckBox();
		fridayCheckBox = new System.Windows.Forms.CheckBox();
		thursdayCheckBox = new System.Windows.Forms.CheckBox();
		wednesdayCheckBox = new System.Windows.Forms.CheckBox();
		sundayCheckBox = new System.Windows.Forms.CheckBox();
		tuesdayCheckBox = new System.Windows.Forms.CheckBox();
		mondayCheckBox = new System.Windows.Forms.CheckBox();
		weeklyWeeksOnLabel = new System.Windows.Forms.Label();
		weeklyEveryLabel = new System.Windows.Forms.Label();
		dailyPanel = new System.Windows.Forms.Panel();
		everyWeekendDayRadio = new System.Windows.Forms.RadioButton();
		everyWeekdayRadio = new System.Windows.Forms.RadioButton();
		dailyDaysLabel = new System.Windows.Forms.Label();
		dailyIntervalTextBox = new System.Windows.Forms.TextBox();
		dailyEveryRadio = new System.Windows.Forms.RadioButton();
		yearlyPanel = new System.Windows.Forms.Panel();
		yearsLabel = new System.Windows.Forms.Label();
		recurEveryLabel = new System.Windows.Forms.Label();
		yearlyFloatingMonthCombo = new AutoCompleteCombo();
		yearlyOfLabel = new System.Windows.Forms.Label();
		yearlyWeekdayCombo = new AutoCompleteCombo();
		yearlyWeekCombo = new AutoCompleteCombo();
		yearlyFloatingRadio = new System.Windows.Forms.RadioButton();
		yearlyIntervalTextBox = new System.Windows.Forms.TextBox();
		yearlyDayTextBox = new System.Windows.Forms.TextBox();
		yearlyMonthCombo = new AutoCompleteCombo();
		yearlyDateRadio = new System.Windows.Forms.RadioButton();
		monthlyPanel = new System.Windows.Forms.Panel();
		monthlyWeekdayCombo = new AutoCompleteCombo();
		monthlyWeekCombo = new AutoCompleteCombo();
		monthlyFloatingRadio = new System.Windows.Forms.RadioButton();
		monthlyMonthsLabel = new System.Windows.Forms.Label();
		monthlyIntervalTextBox = new System.Windows.Forms.TextBox();
		monthlyOfEveryLabel = new System.Windows.Forms.Label();
		monthlyDayTextBox = new System.Windows.Forms.TextBox();
		monthlyDayRadio = new System.Windows.Forms.RadioButton();
		monthlyFloatingOfEveryLabel = new System.Windows.Forms.Label();
		monthlyFloatingIntervalTextBox = new System.Windows.Forms.TextBox();
		monthlyFloatingMonthsLabel = new System.Windows.Forms.Label();
		rangeGroupBox = new System.Windows.Forms.GroupBox();
		endDateEditor = new DateEditor();
		endByRadio = new System.Windows.Forms.RadioButton();
		occurrencesLabel = new System.Windows.Forms.Label();
		occurrencesTextBox = new System.Windows.Forms.TextBox();
		endAfterRadio = new System.Windows.Forms.RadioButton();
		noEndRadio = new System.Windows.Forms.RadioButton();
		startDateEditor = new DateEditor();
		startLabel = new System.Windows.Forms.Label();
		applyButton = new System.Windows.Forms.Button();
		cancelButton = new System.Windows.Forms.Button();
		removeButton = new System.Windows.Forms.Button();
		recurrenceGroupBox.SuspendLayout();
		weeklyPanel.SuspendLayout();
		dailyPanel.SuspendLayout();
		yearlyPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(yearlyFloatingMonthCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(yearlyWeekdayCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(yearlyWeekCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(yearlyMonthCombo)).BeginInit();
		monthlyPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(monthlyWeekdayCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(monthlyWeekCombo)).BeginInit();
		rangeGroupBox.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(endDateEditor)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(startDateEditor)).BeginInit();
		this.SuspendLayout();
		// 
		// recurrenceGroupBox
		// 
		this.recurrenceGroupBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
		this.recurrenceGroupBox.Controls.Add(this.separatorBar);
		this.recurrenceGroupBox.Controls.Add(this.dailyRadio);
		this.recurrenceGroupBox.Controls.Add(this.weeklyRadio);
		this.recurrenceGroupBox.Controls.Add(this.yearlyRadio);
		this.recurrenceGroupBox.Controls.Add(this.monthlyRadio);
		this.recurrenceGroupBox.Controls.Add(this.weeklyPanel);
		this.recurrenceGroupBox.Controls.Add(this.dailyPanel);
		this.recurrenceGroupBox.Controls.Add(this.yearlyPanel);
		this.recurrenceGroupBox.Controls.Add(this.monthlyPanel);
		this.recurrenceGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.recurrenceGroupBox.Location = new System.Drawing.Point(8, 12);
		this.recurrenceGroupBox.Name = "recurrenceGroupBox";
		this.recurrenceGroupBox.Size = new System.Drawing.Size(532, 140);
		this.recurrenceGroupBox.TabIndex = 0;
		this.recurrenceGroupBox.TabStop = false;
		this.recurrenceGroupBox.Text = "Recurrence";
		// 
		// separatorBar
		// 
		this.separatorBar.Location = new System.Drawing.Point(80, 20);
		this.separatorBar.Name = "separatorBar";
		this.separatorBar.SetOrientation(Dalriza.SeparatorBarOrientation.Vertical);
		this.separatorBar.Size = new System.Drawing.Size(2, 112);
		this.separatorBar.TabIndex = 10;
		this.separatorBar.TabStop = false;
		// 
		// dailyRadio
		// 
		this.dailyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.dailyRadio.Location = new System.Drawing.Point(8, 20);
		this.dailyRadio.Name = "dailyRadio";
		this.dailyRadio.Size = new System.Drawing.Size(64, 24);
		this.dailyRadio.TabIndex = 0;
		this.dailyRadio.Text = "Daily";
		this.dailyRadio.Click += new System.EventHandler(this.OnDailyClick);
		// 
		// weeklyRadio
		// 
		this.weeklyRadio.Checked = true;
		this.weeklyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.weeklyRadio.Location = new System.Drawing.Point(8, 48);
		this.weeklyRadio.Name = "weeklyRadio";
		this.weeklyRadio.Size = new System.Drawing.Size(64, 24);
		this.weeklyRadio.TabIndex = 1;
		this.weeklyRadio.TabStop = true;
		this.weeklyRadio.Text = "Weekly";
		this.weeklyRadio.Click += new System.EventHandler(this.OnWeeklyClick);
		// 
		// yearlyRadio
		// 
		this.yearlyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.yearlyRadio.Location = new System.Drawing.Point(8, 104);
		this.yearlyRadio.Name = "yearlyRadio";
		this.yearlyRadio.Size = new System.Drawing.Size(64, 24);
		this.yearlyRadio.TabIndex = 3;
		this.yearlyRadio.Text = "Yearly";
		this.yearlyRadio.Click += new System.EventHandler(this.OnYearlyClick);
		// 
		// monthlyRadio
		// 
		this.monthlyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.monthlyRadio.Location = new System.Drawing.Point(8, 76);
		this.monthlyRadio.Name = "monthlyRadio";
		this.monthlyRadio.Size = new System.Drawing.Size(64, 24);
		this.monthlyRadio.TabIndex = 2;
		this.monthlyRadio.Text = "Monthly";
		this.monthlyRadio.Click += new System.EventHandler(this.OnMonthlyClick);
		// 
		// weeklyPanel
		// 
		this.weeklyPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.weeklyPanel.Controls.Add(this.weeklyIntervalTextBox);
		this.weeklyPanel.Controls.Add(this.saturdayCheckBox);
		this.weeklyPanel.Controls.Add(this.fridayCheckBox);
		this.weeklyPanel.Controls.Add(this.thursdayCheckBox);
		this.weeklyPanel.Controls.Add(this.wednesdayCheckBox);
		this.weeklyPanel.Controls.Add(this.sundayCheckBox);
		this.weeklyPanel.Controls.Add(this.tuesdayCheckBox);
		this.weeklyPanel.Controls.Add(this.mondayCheckBox);
		this.weeklyPanel.Controls.Add(this.weeklyWeeksOnLabel);
		this.weeklyPanel.Controls.Add(this.weeklyEveryLabel);
		this.weeklyPanel.Location = new System.Drawing.Point(96, 16);
		this.weeklyPanel.Name = "weeklyPanel";
		this.weeklyPanel.Size = new System.Drawing.Size(428, 116);
		this.weeklyPanel.TabIndex = 6;
		// 
		// weeklyIntervalTextBox
		// 
		this.weeklyIntervalTextBox.Location = new System.Drawing.Point(40, 8);
		this.weeklyIntervalTextBox.Name = "weeklyIntervalTextBox";
		this.weeklyIntervalTextBox.Size = new System.Drawing.Size(36, 20);
		this.weeklyIntervalTextBox.TabIndex = 1;
		this.weeklyIntervalTextBox.Text = "1";
		// 
		// saturdayCheckBox
		// 
		this.saturdayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.saturdayCheckBox.Location = new System.Drawing.Point(176, 72);
		this.saturdayCheckBox.Name = "saturdayCheckBox";
		this.saturdayCheckBox.Size = new System.Drawing.Size(72, 24);
		this.saturdayCheckBox.TabIndex = 9;
		this.saturdayCheckBox.Text = "Saturday";
		// 
		// fridayCheckBox
		// 
		this.fridayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.fridayCheckBox.Location = new System.Drawing.Point(92, 72);
		this.fridayCheckBox.Name = "fridayCheckBox";
		this.fridayCheckBox.Size = new System.Drawing.Size(72, 24);
		this.fridayCheckBox.TabIndex = 8;
		this.fridayCheckBox.Text = "Friday";
		// 
		// thursdayCheckBox
		// 
		this.thursdayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.thursdayCheckBox.Location = new System.Drawing.Point(8, 72);
		this.thursdayCheckBox.Name = "thursdayCheckBox";
		this.thursdayCheckBox.Size = new System.Drawing.Size(72, 24);
		this.thursdayCheckBox.TabIndex = 7;
		this.thursdayCheckBox.Text = "Thursday";
		// 
		// wednesdayCheckBox
		// 
		this.wednesdayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.wednesdayCheckBox.Location = new System.Drawing.Point(260, 44);
		this.wednesdayCheckBox.Name = "wednesdayCheckBox";
		this.wednesdayCheckBox.Size = new System.Drawing.Size(84, 24);
		this.wednesdayCheckBox.TabIndex = 6;
		this.wednesdayCheckBox.Text = "Wednesday";
		// 
		// sundayCheckBox
		// 
		this.sundayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.sundayCheckBox.Location = new System.Drawing.Point(8, 44);
		this.sundayCheckBox.Name = "sundayCheckBox";
		this.sundayCheckBox.Size = new System.Drawing.Size(72, 24);
		this.sundayCheckBox.TabIndex = 3;
		this.sundayCheckBox.Text = "Sunday";
		// 
		// tuesdayCheckBox
		// 
		this.tuesdayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.tuesdayCheckBox.Location = new System.Drawing.Point(176, 44);
		this.tuesdayCheckBox.Name = "tuesdayCheckBox";
		this.tuesdayCheckBox.Size = new System.Drawing.Size(72, 24);
		this.tuesdayCheckBox.TabIndex = 5;
		this.tuesdayCheckBox.Text = "Tuesday";
		// 
		// mondayCheckBox
		// 
		this.mondayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.mondayCheckBox.Location = new System.Drawing.Point(92, 44);
		this.mondayCheckBox.Name = "mondayCheckBox";
		this.mondayCheckBox.Size = new System.Drawing.Size(72, 24);
		this.mondayCheckBox.TabIndex = 4;
		this.mondayCheckBox.Text = "Monday";
		// 
		// weeklyWeeksOnLabel
		// 
		this.weeklyWeeksOnLabel.Location = new System.Drawing.Point(84, 8);
		this.weeklyWeeksOnLabel.Name = "weeklyWeeksOnLabel";
		this.weeklyWeeksOnLabel.Size = new System.Drawing.Size(68, 20);
		this.weeklyWeeksOnLabel.TabIndex = 2;
		this.weeklyWeeksOnLabel.Text = "week(s) on:";
		this.weeklyWeeksOnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// weeklyEveryLabel
		// 
		this.weeklyEveryLabel.Location = new System.Drawing.Point(4, 8);
		this.weeklyEveryLabel.Name = "weeklyEveryLabel";
		this.weeklyEveryLabel.Size = new System.Drawing.Size(36, 20);
		this.weeklyEveryLabel.TabIndex = 0;
		this.weeklyEveryLabel.Text = "Every";
		this.weeklyEveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// dailyPanel
		// 
		this.dailyPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.dailyPanel.Controls.Add(this.everyWeekendDayRadio);
		this.dailyPanel.Controls.Add(this.everyWeekdayRadio);
		this.dailyPanel.Controls.Add(this.dailyDaysLabel);
		this.dailyPanel.Controls.Add(this.dailyIntervalTextBox);
		this.dailyPanel.Controls.Add(this.dailyEveryRadio);
		this.dailyPanel.Location = new System.Drawing.Point(96, 16);
		this.dailyPanel.Name = "dailyPanel";
		this.dailyPanel.Size = new System.Drawing.Size(428, 116);
		this.dailyPanel.TabIndex = 5;
		// 
		// everyWeekendDayRadio
		// 
		this.everyWeekendDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.everyWeekendDayRadio.Location = new System.Drawing.Point(12, 64);
		this.everyWeekendDayRadio.Name = "everyWeekendDayRadio";
		this.everyWeekendDayRadio.Size = new System.Drawing.Size(112, 24);
		this.everyWeekendDayRadio.TabIndex = 2;
		this.everyWeekendDayRadio.Text = "Every Weekend Day";
		// 
		// everyWeekdayRadio
		// 
		this.everyWeekdayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.everyWeekdayRadio.Location = new System.Drawing.Point(12, 36);
		this.everyWeekdayRadio.Name = "everyWeekdayRadio";
		this.everyWeekdayRadio.Size = new System.Drawing.Size(112, 24);
		this.everyWeekdayRadio.TabIndex = 1;
		this.everyWeekdayRadio.Text = "Every Weekday";
		// 
		// dailyDaysLabel
		// 
		this.dailyDaysLabel.Location = new System.Drawing.Point(112, 8);
		this.dailyDaysLabel.Name = "dailyDaysLabel";
		this.dailyDaysLabel.Size = new System.Drawing.Size(44, 20);
		this.dailyDaysLabel.TabIndex = 4;
		this.dailyDaysLabel.Text = "day(s)";
		this.dailyDaysLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// dailyIntervalTextBox
		// 
		this.dailyIntervalTextBox.Location = new System.Drawing.Point(68, 8);
		this.dailyIntervalTextBox.Name = "dailyIntervalTextBox";
		this.dailyIntervalTextBox.Size = new System.Drawing.Size(36, 20);
		this.dailyIntervalTextBox.TabIndex = 3;
		this.dailyIntervalTextBox.Text = "1";
		this.dailyIntervalTextBox.TextChanged += new System.EventHandler(this.OnDailyIntervalChanged);
		// 
		// dailyEveryRadio
		// 
		this.dailyEveryRadio.Checked = true;
		this.dailyEveryRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.dailyEveryRadio.Location = new System.Drawing.Point(12, 8);
		this.dailyEveryRadio.Name = "dailyEveryRadio";
		this.dailyEveryRadio.Size = new System.Drawing.Size(56, 20);
		this.dailyEveryRadio.TabIndex = 0;
		this.dailyEveryRadio.TabStop = true;
		this.dailyEveryRadio.Text = "Every";
		// 
		// yearlyPanel
		// 
		this.yearlyPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.yearlyPanel.Controls.Add(this.yearlyIntervalTextBox);
		this.yearlyPanel.Controls.Add(this.yearsLabel);
		this.yearlyPanel.Controls.Add(this.yearlyFloatingMonthCombo);
		this.yearlyPanel.Controls.Add(this.yearlyOfLabel);
		this.yearlyPanel.Controls.Add(this.yearlyWeekdayCombo);
		this.yearlyPanel.Controls.Add(this.yearlyWeekCombo);
		this.yearlyPanel.Controls.Add(this.yearlyFloatingRadio);
		this.yearlyPanel.Controls.Add(this.yearlyDayTextBox);
		this.yearlyPanel.Controls.Add(this.yearlyMonthCombo);
		this.yearlyPanel.Controls.Add(this.yearlyDateRadio);
		this.yearlyPanel.Controls.Add(this.recurEveryLabel);
		this.yearlyPanel.Location = new System.Drawing.Point(96, 16);
		this.yearlyPanel.Name = "yearlyPanel";
		this.yearlyPanel.Size = new System.Drawing.Size(428, 116);
		this.yearlyPanel.TabIndex = 4;
		// 
		// yearsLabel
		// 
		this.yearsLabel.AutoSize = true;
		this.yearsLabel.Location = new System.Drawing.Point(128, 9);
		this.yearsLabel.Name = "yearsLabel";
		this.yearsLabel.Size = new System.Drawing.Size(38, 13);
		this.yearsLabel.TabIndex = 2;
		this.yearsLabel.Text = "year(s)";
		this.yearsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// recurEveryLabel
		// 
		this.recurEveryLabel.AutoSize = true;
		this.recurEveryLabel.Location = new System.Drawing.Point(8, 8);
		this.recurEveryLabel.Name = "recurEveryLabel";
		this.recurEveryLabel.Size = new System.Drawing.Size(68, 13);
		this.recurEveryLabel.TabIndex = 0;
		this.recurEveryLabel.Text = "Recur every";
		this.recurEveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// yearlyFloatingMonthCombo
		// 
		this.yearlyFloatingMonthCombo.SetEscapeClosesDropDown(true);
		this.yearlyFloatingMonthCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.yearlyFloatingMonthCombo.Location = new System.Drawing.Point(283, 67);
		this.yearlyFloatingMonthCombo.Name = "yearlyFloatingMonthCombo";
		this.yearlyFloatingMonthCombo.Size = new System.Drawing.Size(121, 21);
		this.yearlyFloatingMonthCombo.TabIndex = 10;
		this.yearlyFloatingMonthCombo.ValueChanged += new System.EventHandler(this.OnYearlyFloatingChanged);
		// 
		// yearlyOfLabel
		// 
		this.yearlyOfLabel.Location = new System.Drawing.Point(263, 67);
		this.yearlyOfLabel.Name = "yearlyOfLabel";
		this.yearlyOfLabel.Size = new System.Drawing.Size(16, 23);
		this.yearlyOfLabel.TabIndex = 9;
		this.yearlyOfLabel.Text = "of";
		this.yearlyOfLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// yearlyWeekdayCombo
		// 
		this.yearlyWeekdayCombo.SetEscapeClosesDropDown(true);
		this.yearlyWeekdayCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.yearlyWeekdayCombo.Location = new System.Drawing.Point(155, 67);
		this.yearlyWeekdayCombo.Name = "yearlyWeekdayCombo";
		this.yearlyWeekdayCombo.Size = new System.Drawing.Size(104, 21);
		this.yearlyWeekdayCombo.TabIndex = 8;
		this.yearlyWeekdayCombo.ValueChanged += new System.EventHandler(this.OnYearlyFloatingChanged);
		// 
		// yearlyWeekCombo
		// 
		this.yearlyWeekCombo.SetEscapeClosesDropDown(true);
		this.yearlyWeekCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.yearlyWeekCombo.Location = new System.Drawing.Point(67, 67);
		this.yearlyWeekCombo.Name = "yearlyWeekCombo";
		this.yearlyWeekCombo.Size = new System.Drawing.Size(84, 21);
		this.yearlyWeekCombo.TabIndex = 7;
		this.yearlyWeekCombo.ValueChanged += new System.EventHandler(this.OnYearlyFloatingChanged);
		// 
		// yearlyFloatingRadio
		// 
		this.yearlyFloatingRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.yearlyFloatingRadio.Location = new System.Drawing.Point(7, 67);
		this.yearlyFloatingRadio.Name = "yearlyFloatingRadio";
		this.yearlyFloatingRadio.Size = new System.Drawing.Size(56, 24);
		this.yearlyFloatingRadio.TabIndex = 6;
		this.yearlyFloatingRadio.Text = "The";
		// 
		// yearlyIntervalTextBox
		// 
		this.yearlyIntervalTextBox.Location = new System.Drawing.Point(74, 6);
		this.yearlyIntervalTextBox.Name = "yearlyIntervalTextBox";
		this.yearlyIntervalTextBox.Size = new System.Drawing.Size(48, 20);
		this.yearlyIntervalTextBox.TabIndex = 1;
		this.yearlyIntervalTextBox.Text = "1";
		// 
		// yearlyDayTextBox
		// 
		this.yearlyDayTextBox.Location = new System.Drawing.Point(199, 35);
		this.yearlyDayTextBox.Name = "yearlyDayTextBox";
		this.yearlyDayTextBox.Size = new System.Drawing.Size(48, 20);
		this.yearlyDayTextBox.TabIndex = 5;
		this.yearlyDayTextBox.TextChanged += new System.EventHandler(this.OnYearlyDateChanged);
		// 
		// yearlyMonthCombo
		// 
		this.yearlyMonthCombo.SetEscapeClosesDropDown(true);
		this.yearlyMonthCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.yearlyMonthCombo.Location = new System.Drawing.Point(67, 35);
		this.yearlyMonthCombo.Name = "yearlyMonthCombo";
		this.yearlyMonthCombo.Size = new System.Drawing.Size(121, 21);
		this.yearlyMonthCombo.TabIndex = 4;
		this.yearlyMonthCombo.ValueChanged += new System.EventHandler(this.OnYearlyDateChanged);
		// 
		// yearlyDateRadio
		// 
		this.yearlyDateRadio.Checked = true;
		this.yearlyDateRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.yearlyDateRadio.Location = new System.Drawing.Point(7, 35);
		this.yearlyDateRadio.Name = "yearlyDateRadio";
		this.yearlyDateRadio.Size = new System.Drawing.Size(56, 21);
		this.yearlyDateRadio.TabIndex = 3;
		this.yearlyDateRadio.TabStop = true;
		this.yearlyDateRadio.Text = "Every";
		// 
		// monthlyPanel
		// 
		this.monthlyPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.monthlyPanel.Controls.Add(this.monthlyWeekdayCombo);
		this.monthlyPanel.Controls.Add(this.monthlyWeekCombo);
		this.monthlyPanel.Controls.Add(this.monthlyFloatingRadio);
		this.monthlyPanel.Controls.Add(this.monthlyMonthsLabel);
		this.monthlyPanel.Controls.Add(this.monthlyIntervalTextBox);
		this.monthlyPanel.Controls.Add(this.monthlyOfEveryLabel);
		this.monthlyPanel.Controls.Add(this.monthlyDayTextBox);
		this.monthlyPanel.Controls.Add(this.monthlyDayRadio);
		this.monthlyPanel.Controls.Add(this.monthlyFloatingOfEveryLabel);
		this.monthlyPanel.Controls.Add(this.monthlyFloatingIntervalTextBox);
		this.monthlyPanel.Controls.Add(this.monthlyFloatingMonthsLabel);
		this.monthlyPanel.Location = new System.Drawing.Point(96, 16);
		this.monthlyPanel.Name = "monthlyPanel";
		this.monthlyPanel.Size = new System.Drawing.Size(428, 116);
		this.monthlyPanel.TabIndex = 7;
		// 
		// monthlyWeekdayCombo
		// 
		this.monthlyWeekdayCombo.SetEscapeClosesDropDown(true);
		this.monthlyWeekdayCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.monthlyWeekdayCombo.Location = new System.Drawing.Point(172, 36);
		this.monthlyWeekdayCombo.Name = "monthlyWeekdayCombo";
		this.monthlyWeekdayCombo.Size = new System.Drawing.Size(104, 21);
		this.monthlyWeekdayCombo.TabIndex = 7;
		this.monthlyWeekdayCombo.ValueChanged += new System.EventHandler(this.OnMonthlyFloatingChanged);
		// 
		// monthlyWeekCombo
		// 
		this.monthlyWeekCombo.SetEscapeClosesDropDown(true);
		this.monthlyWeekCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.monthlyWeekCombo.Location = new System.Drawing.Point(84, 36);
		this.monthlyWeekCombo.Name = "monthlyWeekCombo";
		this.monthlyWeekCombo.Size = new System.Drawing.Size(84, 21);
		this.monthlyWeekCombo.TabIndex = 6;
		this.monthlyWeekCombo.ValueChanged += new System.EventHandler(this.OnMonthlyFloatingChanged);
		// 
		// monthlyFloatingRadio
		// 
		this.monthlyFloatingRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.monthlyFloatingRadio.Location = new System.Drawing.Point(12, 36);
		this.monthlyFloatingRadio.Name = "monthlyFloatingRadio";
		this.monthlyFloatingRadio.Size = new System.Drawing.Size(68, 21);
		this.monthlyFloatingRadio.TabIndex = 5;
		this.monthlyFloatingRadio.Text = "On the ";
		// 
		// monthlyMonthsLabel
		// 
		this.monthlyMonthsLabel.Location = new System.Drawing.Point(232, 8);
		this.monthlyMonthsLabel.Name = "monthlyMonthsLabel";
		this.monthlyMonthsLabel.Size = new System.Drawing.Size(60, 20);
		this.monthlyMonthsLabel.TabIndex = 4;
		this.monthlyMonthsLabel.Text = "day(s) of";
		this.monthlyMonthsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// monthlyIntervalTextBox
		// 
		this.monthlyIntervalTextBox.Location = new System.Drawing.Point(192, 8);
		this.monthlyIntervalTextBox.Name = "monthlyIntervalTextBox";
		this.monthlyIntervalTextBox.Size = new System.Drawing.Size(32, 20);
		this.monthlyIntervalTextBox.TabIndex = 3;
		this.monthlyIntervalTextBox.TextChanged += new System.EventHandler(this.OnMonthlyDateChanged);
		// 
		// monthlyOfEveryLabel
		// 
		this.monthlyOfEveryLabel.Location = new System.Drawing.Point(140, 8);
		this.monthlyOfEveryLabel.Name = "monthlyOfEveryLabel";
		this.monthlyOfEveryLabel.Size = new System.Drawing.Size(48, 20);
		this.monthlyOfEveryLabel.TabIndex = 2;
		this.monthlyOfEveryLabel.Text = "month(s)";
		this.monthlyOfEveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// monthlyDayTextBox
		// 
		this.monthlyDayTextBox.Location = new System.Drawing.Point(84, 8);
		this.monthlyDayTextBox.Name = "monthlyDayTextBox";
		this.monthlyDayTextBox.Size = new System.Drawing.Size(48, 20);
		this.monthlyDayTextBox.TabIndex = 1;
		this.monthlyDayTextBox.TextChanged += new System.EventHandler(this.OnMonthlyDateChanged);
		// 
		// monthlyDayRadio
		// 
		this.monthlyDayRadio.Checked = true;
		this.monthlyDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.monthlyDayRadio.Location = new System.Drawing.Point(12, 8);
		this.monthlyDayRadio.Name = "monthlyDayRadio";
		this.monthlyDayRadio.Size = new System.Drawing.Size(68, 20);
		this.monthlyDayRadio.TabIndex = 0;
		this.monthlyDayRadio.TabStop = true;
		this.monthlyDayRadio.Text = "Day(s)";
		// 
		// monthlyFloatingOfEveryLabel
		// 
		this.monthlyFloatingOfEveryLabel.Location = new System.Drawing.Point(280, 36);
		this.monthlyFloatingOfEveryLabel.Name = "monthlyFloatingOfEveryLabel";
		this.monthlyFloatingOfEveryLabel.Size = new System.Drawing.Size(48, 20);
		this.monthlyFloatingOfEveryLabel.TabIndex = 8;
		this.monthlyFloatingOfEveryLabel.Text = "month(s)";
		this.monthlyFloatingOfEveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// monthlyFloatingIntervalTextBox
		// 
		this.monthlyFloatingIntervalTextBox.Location = new System.Drawing.Point(332, 36);
		this.monthlyFloatingIntervalTextBox.Name = "monthlyFloatingIntervalTextBox";
		this.monthlyFloatingIntervalTextBox.Size = new System.Drawing.Size(32, 20);
		this.monthlyFloatingIntervalTextBox.TabIndex = 9;
		this.monthlyFloatingIntervalTextBox.TextChanged += new System.EventHandler(this.OnMonthlyFloatingChanged);
		// 
		// monthlyFloatingMonthsLabel
		// 
		this.monthlyFloatingMonthsLabel.Location = new System.Drawing.Point(372, 36);
		this.monthlyFloatingMonthsLabel.Name = "monthlyFloatingMonthsLabel";
		this.monthlyFloatingMonthsLabel.Size = new System.Drawing.Size(52, 20);
		this.monthlyFloatingMonthsLabel.TabIndex = 10;
		this.monthlyFloatingMonthsLabel.Text = "day(s)";
		this.monthlyFloatingMonthsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// rangeGroupBox
		// 
		this.rangeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.rangeGroupBox.Controls.Add(this.endDateEditor);
		this.rangeGroupBox.Controls.Add(this.endByRadio);
		this.rangeGroupBox.Controls.Add(this.occurrencesLabel);
		this.rangeGroupBox.Controls.Add(this.occurrencesTextBox);
		this.rangeGroupBox.Controls.Add(this.endAfterRadio);
		this.rangeGroupBox.Controls.Add(this.noEndRadio);
		this.rangeGroupBox.Controls.Add(this.startDateEditor);
		this.rangeGroupBox.Controls.Add(this.startLabel);
		this.rangeGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.rangeGroupBox.Location = new System.Drawing.Point(8, 156);
		this.rangeGroupBox.Name = "rangeGroupBox";
		this.rangeGroupBox.Size = new System.Drawing.Size(532, 120);
		this.rangeGroupBox.TabIndex = 1;
		this.rangeGroupBox.TabStop = false;
		this.rangeGroupBox.Text = "Range";
		// 
		// endDateEditor
		// 
		this.endDateEditor.SetEscapeClosesDropDown(true);
		this.endDateEditor.Location = new System.Drawing.Point(336, 88);
		this.endDateEditor.Name = "endDateEditor";
		this.endDateEditor.NullText = "None";
		this.endDateEditor.Size = new System.Drawing.Size(156, 21);
		this.endDateEditor.TabIndex = 7;
		this.endDateEditor.ValueChanged += new System.EventHandler(this.OnEndDateChanged);
		// 
		// endByRadio
		// 
		this.endByRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.endByRadio.Location = new System.Drawing.Point(236, 88);
		this.endByRadio.Name = "endByRadio";
		this.endByRadio.Size = new System.Drawing.Size(92, 24);
		this.endByRadio.TabIndex = 4;
		this.endByRadio.Text = "Occurrences ending by:";
		// 
		// occurrencesLabel
		// 
		this.occurrencesLabel.Location = new System.Drawing.Point(388, 56);
		this.occurrencesLabel.Name = "occurrencesLabel";
		this.occurrencesLabel.Size = new System.Drawing.Size(100, 23);
		this.occurrencesLabel.TabIndex = 6;
		this.occurrencesLabel.Text = "occurrences";
		this.occurrencesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// occurrencesTextBox
		// 
		this.occurrencesTextBox.Location = new System.Drawing.Point(336, 56);
		this.occurrencesTextBox.Name = "occurrencesTextBox";
		this.occurrencesTextBox.Size = new System.Drawing.Size(44, 20);
		this.occurrencesTextBox.TabIndex = 5;
		this.occurrencesTextBox.TextChanged += new System.EventHandler(this.OnOccurrencesChanged);
		// 
		// endAfterRadio
		// 
		this.endAfterRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.endAfterRadio.Location = new System.Drawing.Point(236, 56);
		this.endAfterRadio.Name = "endAfterRadio";
		this.endAfterRadio.Size = new System.Drawing.Size(92, 24);
		this.endAfterRadio.TabIndex = 3;
		this.endAfterRadio.Text = "No. of occurrences:";
		// 
		// noEndRadio
		// 
		this.noEndRadio.Checked = true;
		this.noEndRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.noEndRadio.Location = new System.Drawing.Point(236, 24);
		this.noEndRadio.Name = "noEndRadio";
		this.noEndRadio.Size = new System.Drawing.Size(92, 24);
		this.noEndRadio.TabIndex = 2;
		this.noEndRadio.TabStop = true;
		this.noEndRadio.Text = "No end date";
		// 
		// startDateEditor
		// 
		this.startDateEditor.SetEscapeClosesDropDown(true);
		this.startDateEditor.Location = new System.Drawing.Point(44, 24);
		this.startDateEditor.Name = "startDateEditor";
		this.startDateEditor.NullText = "None";
		this.startDateEditor.Size = new System.Drawing.Size(160, 21);
		this.startDateEditor.TabIndex = 1;
		// 
		// startLabel
		// 
		this.startLabel.Location = new System.Drawing.Point(8, 24);
		this.startLabel.Name = "startLabel";
		this.startLabel.Size = new System.Drawing.Size(32, 20);
		this.startLabel.TabIndex = 0;
		this.startLabel.Text = "Start";
		this.startLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// applyButton
		// 
		this.applyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.applyButton.Location = new System.Drawing.Point(120, 292);
		this.applyButton.Name = "applyButton";
		this.applyButton.Size = new System.Drawing.Size(75, 23);
		this.applyButton.TabIndex = 2;
		this.applyButton.Text = "Apply";
		this.applyButton.Click += new System.EventHandler(this.OnApplyClick);
		// 
		// cancelButton
		// 
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.cancelButton.Location = new System.Drawing.Point(212, 292);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Text = "Cancel";
		// 
		// removeButton
		// 
		this.removeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.removeButton.Location = new System.Drawing.Point(304, 292);
		this.removeButton.Name = "removeButton";
		this.removeButton.Size = new System.Drawing.Size(124, 23);
		this.removeButton.TabIndex = 4;
		this.removeButton.Text = "Remove Recurrence";
		this.removeButton.Click += new System.EventHandler(this.OnRemoveClick);
		// 
		// RecurrenceEditorForm
		// 
		this.AcceptButton = this.applyButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(548, 329);
		this.ControlBox = false;
		this.Controls.Add(this.removeButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.applyButton);
		this.Controls.Add(this.rangeGroupBox);
		this.Controls.Add(this.recurrenceGroupBox);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "RecurrenceEditorForm";
		this.Text = "Appointment Recurrence";
		this.recurrenceGroupBox.ResumeLayout(false);
		this.weeklyPanel.ResumeLayout(false);
		this.weeklyPanel.PerformLayout();
		this.dailyPanel.ResumeLayout(false);
		this.dailyPanel.PerformLayout();
		this.yearlyPanel.ResumeLayout(false);
		this.yearlyPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.yearlyFloatingMonthCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.yearlyWeekdayCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.yearlyWeekCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.yearlyMonthCombo)).EndInit();
		this.monthlyPanel.ResumeLayout(false);
		this.monthlyPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.monthlyWeekdayCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.monthlyWeekCombo)).EndInit();
		this.rangeGroupBox.ResumeLayout(false);
		this.rangeGroupBox.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.endDateEditor)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).EndInit();
		this.ResumeLayout(false);
	}

	/// <summary>
	/// The dialog closes only when every field is valid. A failure keeps it open with focus on the
	/// bad field.
	/// </summary>
	private void OnApplyClick(object sender, EventArgs e)
	{
		//Ok
		if (TryApplyRecurrence(recurrence, true))
			this.DialogResult = DialogResult.OK;
	}
	/// <summary>
	/// This also closes with OK. Callers tell removal from apply through IsConfirmed.
	/// </summary>
	private void OnRemoveClick(object sender, EventArgs e)
	{
		//Remove Recurrence
		removeRecurrence = true;
		// The rule is not written here. Setting DialogResult on a modally shown form closes it.
		this.DialogResult = DialogResult.OK;
	}

	/// <summary>
	/// All four panels share one location and size. BringToFront plus the visibility flags decide
	/// which one the user sees.
	/// </summary>
	private void OnDailyClick(object sender, EventArgs e)
	{
		// Raises the daily panel above the other three, which occupy the same rectangle.
		dailyPanel.BringToFront();
		dailyPanel.Visible = true;
		weeklyPanel.Visible = false;
		monthlyPanel.Visible = false;
		yearlyPanel.Visible = false;
	}

	/// <summary>
	/// Same scheme as OnDailyClick for the weekly panel. LoadFromRecurrence shows panels only
	/// through visibility, without changing z-order.
	/// </summary>
	private void OnWeeklyClick(object sender, EventArgs e)
	{
		weeklyPanel.BringToFront();
		weeklyPanel.Visible = true;
		dailyPanel.Visible = false;
		monthlyPanel.Visible = false;
		yearlyPanel.Visible = false;
	}

	private void OnMonthlyClick(object sender, EventArgs e)
	{
		monthlyPanel.BringToFront();
		monthlyPanel.Visible = true;
		dailyPanel.Visible = false;
		weeklyPanel.Visible = false;
		yearlyPanel.Visible = false;
	}

	private void OnYearlyClick(object sender, EventArgs e)
	{
		yearlyPanel.BringToFront();
		yearlyPanel.Visible = true;
		dailyPanel.Visible = false;
		weeklyPanel.Visible = false;
		monthlyPanel.Visible = false;
	}

	/// <summary>
	/// Editing a field selects the option it belongs to, so the value typed is the one applied.
	/// </summary>
	private void OnDailyIntervalChanged(object sender, EventArgs e)
	{
		dailyEveryRadio.Checked = true;
	}

	/// <summary>
	/// Wired to the day text box and the month combo, so editing either one selects the fixed-date
	/// yearly option.
	/// </summary>
	private void OnYearlyDateChanged(object sender, EventArgs e)
	{
		yearlyDateRadio.Checked = true;
	}

	/// <summary>
	/// Wired to the week, weekday and month combos of the floating yearly option.
	/// </summary>
	private void OnYearlyFloatingChanged(object sender, EventArgs e)
	{
		yearlyFloatingRadio.Checked = true;
	}

	private void OnMonthlyDateChanged(object sender, EventArgs e)
	{
		monthlyDayRadio.Checked = true;
	}

	/// <summary>
	/// Also wired to the floating interval box, so typing an interval there selects the floating
	/// option too.
	/// </summary>
	private void OnMonthlyFloatingChanged(object sender, EventArgs e)
	{
		monthlyFloatingRadio.Checked = true;
	}

	/// <summary>
	/// Only user edits select the matching range option. Recomputed values are set while
	/// updatingRange is true.
	/// </summary>
	private void OnOccurrencesChanged(object sender, EventArgs e)
	{
		if (!updatingRange)
			endAfterRadio.Checked = true;
	}
	private void OnEndDateChanged(object sender, EventArgs e)
	{
		// The mirror of OnOccurrencesChanged: a user change of the end date selects "End by".
		if (!updatingRange)
			endByRadio.Checked = true;
	}
	/// <summary>
	/// Runs on Enter and CheckedChanged only, so a number typed into a box counts in the recompute
	/// once focus moves or a radio or check toggles.
	/// </summary>
	private void OnEditorChanged(object sender, EventArgs e)
	{
		RecomputeEndDate();
	}
}
