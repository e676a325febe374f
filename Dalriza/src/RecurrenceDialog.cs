/*
 * Edits a RecurrenceRule through a form of radio buttons, four overlapping pattern panels, numeric
 * text boxes and keyed combo boxes. The constructor fills the combos, stores the rule, hooks a
 * digit filter, applies defaults from the rule's start date in ResetToStartDate, overlays the
 * rule's own values in LoadRecurrence, and only then hooks the change handlers, in that order.
 * TrySaveRecurrence is the way from the controls back to a rule: OnOK runs it with messages on the
 * rule being edited, while RecomputeEndDate runs it silently on a scratch rule to preview an end
 * date. Small handlers keep the controls consistent, checking the option whose field was edited
 * and disabling the end-by-date choice for regenerate patterns, and the isRecomputing flag stops
 * the preview's own writes from triggering them. The delete button closes the dialog with OK and
 * raises a flag instead of saving.
 */
#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;

using Dalriza;
using Dalriza.Common.Recurrence;

#endregion

/// <summary>
/// Dialog box for editing a recurrence.
/// </summary>
public class RecurrenceDialog : Form {

    #region Constructions

    /// <summary>
    /// Constructs the dialog box.
    /// </summary>
    /// <param name="recurrence">The recurrence to edit.</param>
    public RecurrenceDialog(RecurrenceRule recurrence) {

        //
        // Required for Windows Form Designer support
        //
        this.InitializeComponent();

        // Add the weeks to the week combo boxes
        this.MonthlyWeekCombo.Items.Add(RecurrenceWeek.First, StringDecryptor.Decrypt("ᓏᓒᓛᓜᓝ"));
        // Each item pairs a RecurrenceWeek value with a display string. The value is what
        // SelectMatchingItem matches in LoadRecurrence and ResetToStartDate, and what
        // TrySaveRecurrence casts back from SelectedItem.DataValue, so the display text never
        // takes part in saving.
        this.MonthlyWeekCombo.Items.Add(RecurrenceWeek.Second, StringDecryptor.Decrypt("ᓜᓎᓌᓘᓗᓍ"));
        this.MonthlyWeekCombo.Items.Add(RecurrenceWeek.Third, StringDecryptor.Decrypt("ᓝᓑᓒᓛᓍ"));
        this.MonthlyWeekCombo.Items.Add(RecurrenceWeek.Fourth, StringDecryptor.Decrypt("ᓏᓘᓞᓛᓝᓑ"));
        this.MonthlyWeekCombo.Items.Add(RecurrenceWeek.Last, StringDecryptor.Decrypt("ᓕᓊᓜᓝ"));
        // The yearly week combo gets the same five values in the same order, so a week read from
        // either combo casts to RecurrenceWeek the same way.
        this.YearlyWeekCombo.Items.Add(RecurrenceWeek.First, StringDecryptor.Decrypt("ᓏᓒᓛᓜᓝ"));
        this.YearlyWeekCombo.Items.Add(RecurrenceWeek.Second, StringDecryptor.Decrypt("ᓜᓎᓌᓘᓗᓍ"));
        this.YearlyWeekCombo.Items.Add(RecurrenceWeek.Third, StringDecryptor.Decrypt("ᓝᓑᓒᓛᓍ"));
        this.YearlyWeekCombo.Items.Add(RecurrenceWeek.Fourth, StringDecryptor.Decrypt("ᓏᓘᓞᓛᓝᓑ"));
        this.YearlyWeekCombo.Items.Add(RecurrenceWeek.Last, StringDecryptor.Decrypt("ᓕᓊᓜᓝ"));

        // Add items to the weekday combo boxes
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Day, StringDecryptor.Decrypt("ᓍᓊᓢ"));
        // The weekday list begins with three group values of RecurrenceWeekday before the seven
        // single days. ResetToStartDate only selects single days, so a group entry is chosen only
        // by the user or by a loaded rule.
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Weekday, StringDecryptor.Decrypt("ᓠᓎᓎᓔᓍᓊᓢ"));
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Weekend, StringDecryptor.Decrypt("ᓠᓎᓎᓔᓎᓗᓍ"));
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Sunday, StringDecryptor.Decrypt("ᒼᓞᓗᓍᓊᓢ"));
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Monday, StringDecryptor.Decrypt("ᒶᓘᓗᓍᓊᓢ"));
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Tuesday, StringDecryptor.Decrypt("ᒽᓞᓎᓜᓍᓊᓢ"));
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Wednesday, StringDecryptor.Decrypt("ᓀᓎᓍᓗᓎᓜᓍᓊᓢ"));
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Thursday, StringDecryptor.Decrypt("ᒽᓑᓞᓛᓜᓍᓊᓢ"));
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Friday, StringDecryptor.Decrypt("ᒯᓛᓒᓍᓊᓢ"));
        this.MonthlyWeekdayCombo.Items.Add(RecurrenceWeekday.Saturday, StringDecryptor.Decrypt("ᒼᓊᓝᓞᓛᓍᓊᓢ"));
        // The yearly weekday combo repeats the monthly list, keeping both floating patterns able
        // to express the same weekday choices.
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Day, StringDecryptor.Decrypt("ᓍᓊᓢ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Weekday, StringDecryptor.Decrypt("ᓠᓎᓎᓔᓍᓊᓢ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Weekend, StringDecryptor.Decrypt("ᓠᓎᓎᓔᓎᓗᓍ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Sunday, StringDecryptor.Decrypt("ᒼᓞᓗᓍᓊᓢ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Monday, StringDecryptor.Decrypt("ᒶᓘᓗᓍᓊᓢ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Tuesday, StringDecryptor.Decrypt("ᒽᓞᓎᓜᓍᓊᓢ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Wednesday, StringDecryptor.Decrypt("ᓀᓎᓍᓗᓎᓜᓍᓊᓢ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Thursday, StringDecryptor.Decrypt("ᒽᓑᓞᓛᓜᓍᓊᓢ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Friday, StringDecryptor.Decrypt("ᒯᓛᓒᓍᓊᓢ"));
        this.YearlyWeekdayCombo.Items.Add(RecurrenceWeekday.Saturday, StringDecryptor.Decrypt("ᒼᓊᓝᓞᓛᓍᓊᓢ"));

        // Handle month combo boxes
        this.YearlyFloatingMonthCombo.Items.Add(1, StringDecryptor.Decrypt("ᒳᓊᓗᓞᓊᓛᓢ"));
        // Month items are keyed by the plain integers 1 to 12, the same range as DateTime.Month,
        // which is why ResetToStartDate can select them with date.Month and TrySaveRecurrence can
        // cast DataValue straight to int.
        this.YearlyFloatingMonthCombo.Items.Add(2, StringDecryptor.Decrypt("ᒯᓎᓋᓛᓞᓊᓛᓢ"));
        this.YearlyFloatingMonthCombo.Items.Add(3, StringDecryptor.Decrypt("ᒶᓊᓛᓌᓑ"));
        this.YearlyFloatingMonthCombo.Items.Add(4, StringDecryptor.Decrypt("ᒪᓙᓛᓒᓕ"));
        this.YearlyFloatingMonthCombo.Items.Add(5, StringDecryptor.Decrypt("ᒶᓊᓢ"));
        this.YearlyFloatingMonthCombo.Items.Add(6, StringDecryptor.Decrypt("ᒳᓞᓗᓎ"));
        this.YearlyFloatingMonthCombo.Items.Add(7, StringDecryptor.Decrypt("ᒳᓞᓕᓢ"));
        this.YearlyFloatingMonthCombo.Items.Add(8, StringDecryptor.Decrypt("ᒪᓞᓐᓞᓜᓝ"));
        this.YearlyFloatingMonthCombo.Items.Add(9, StringDecryptor.Decrypt("ᒼᓎᓙᓝᓎᓖᓋᓎᓛ"));
        this.YearlyFloatingMonthCombo.Items.Add(10, StringDecryptor.Decrypt("ᒸᓌᓝᓘᓋᓎᓛ"));
        this.YearlyFloatingMonthCombo.Items.Add(11, StringDecryptor.Decrypt("ᒷᓘᓟᓎᓖᓋᓎᓛ"));
        this.YearlyFloatingMonthCombo.Items.Add(12, StringDecryptor.Decrypt("ᒭᓎᓌᓎᓖᓋᓎᓛ"));
        // The fixed-date month combo uses the same integer keys, which SetYearlyDate receives as
        // its month argument.
        this.YearlyMonthCombo.Items.Add(1, StringDecryptor.Decrypt("ᒳᓊᓗᓞᓊᓛᓢ"));
        this.YearlyMonthCombo.Items.Add(2, StringDecryptor.Decrypt("ᒯᓎᓋᓛᓞᓊᓛᓢ"));
        this.YearlyMonthCombo.Items.Add(3, StringDecryptor.Decrypt("ᒶᓊᓛᓌᓑ"));
        this.YearlyMonthCombo.Items.Add(4, StringDecryptor.Decrypt("ᒪᓙᓛᓒᓕ"));
        this.YearlyMonthCombo.Items.Add(5, StringDecryptor.Decrypt("ᒶᓊᓢ"));
        this.YearlyMonthCombo.Items.Add(6, StringDecryptor.Decrypt("ᒳᓞᓗᓎ"));
        this.YearlyMonthCombo.Items.Add(7, StringDecryptor.Decrypt("ᒳᓞᓕᓢ"));
        this.YearlyMonthCombo.Items.Add(8, StringDecryptor.Decrypt("ᒪᓞᓐᓞᓜᓝ"));
        this.YearlyMonthCombo.Items.Add(9, StringDecryptor.Decrypt("ᒼᓎᓙᓝᓎᓖᓋᓎᓛ"));
        this.YearlyMonthCombo.Items.Add(10, StringDecryptor.Decrypt("ᒸᓌᓝᓘᓋᓎᓛ"));
        this.YearlyMonthCombo.Items.Add(11, StringDecryptor.Decrypt("ᒷᓘᓟᓎᓖᓋᓎᓛ"));
        this.YearlyMonthCombo.Items.Add(12, StringDecryptor.Decrypt("ᒭᓎᓌᓎᓖᓋᓎᓛ"));
        // Store the rule before ResetToStartDate and LoadRecurrence run, because both read
        // this.recurrence.
        this.recurrence = recurrence;

        // Add a key handler that restricts keys to digits
        this.DailyEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        // All eleven numeric text boxes share one digit filter. A new numeric box needs its own
        // line here; without it letters can be typed, and the parse steps in TrySaveRecurrence
        // would turn them into 0 and reject the save.
        this.WeeklyEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.MonthlyDayEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.MonthlyIntervalEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.MonthlyFloatingIntervalEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.YearlyDayEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.AfterEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.RegenerateDailyEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.RegenerateWeeklyEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.RegenerateMonthlyEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);
        this.RegenerateYearlyEditor.KeyPress += new KeyPressEventHandler(this.EditorKeyPress);

        // Fill the controls with defaults from the start date
        this.ResetToStartDate();

        // Load all the data from the recurrence
        this.LoadRecurrence();

        // Recompute the end date whenever a control changes
        foreach (Control control in this.Controls) {
            // Handlers are attached only after the defaults and the loaded values are in place.
            // Setting those values therefore never triggers RecomputeEndDate, so the stored end
            // date is not overwritten while the dialog opens.
            this.AttachChangeHandlers(control);
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Loads all the data from the recurrence.
    /// </summary>
    protected void LoadRecurrence() {

        // Clear the radio buttons
        this.DailyRadioButton.Checked = false;
        this.WeeklyRadioButton.Checked = false;
        this.MonthlyRadioButton.Checked = false;
        this.YearlyRadioButton.Checked = false;

        // Hide all the panels
        this.DailyPanel.Visible = false;
        // With every pattern radio cleared and every panel hidden, a Pattern value that no case
        // below matches leaves the dialog with no pattern shown, and TrySaveRecurrence then
        // returns false until the user picks one.
        this.YearlyPanel.Visible = false;
        this.WeeklyPanel.Visible = false;
        this.MonthlyPanel.Visible = false;

        // Load the pattern
        switch (this.recurrence.Pattern) {

            // Each case clears the regenerate radio of its panel, so a regenerate option never
            // stays checked next to the loaded fixed schedule.
            case RecurrencePattern.Daily:
                // Setting Checked does not raise the Click event that drives OnDailyClick, so each
                // case sets the panel's Visible itself instead of relying on the panel switching
                // handlers.
                this.DailyRadioButton.Checked = true;
                this.RegenerateDailyRadioButton.Checked = false;
                this.DailyPanel.Visible = true;
                this.EveryRadioButton.Checked = true;
                // Setting the text raises DailyEditorTextChanged when it differs, which checks
                // EveryRadioButton again; the option set just above already matches, so both
                // agree.
                this.DailyEditor.Text = this.recurrence.Interval.ToString();
                break;

            // The interval box keeps its default from ResetToStartDate, so switching back to the
            // every-N-days option later starts from that value.
            case RecurrencePattern.DailyOnWeekdays:
                this.DailyRadioButton.Checked = true;
                this.RegenerateDailyRadioButton.Checked = false;
                this.DailyPanel.Visible = true;
                this.WeekdaysRadioButton.Checked = true;
                break;

            // Checking the weekends option unchecks the other options of DailyPanel, since radio
            // buttons in one container exclude each other.
            case RecurrencePattern.DailyOnWeekends:
                this.DailyRadioButton.Checked = true;
                this.RegenerateDailyRadioButton.Checked = false;
                this.DailyPanel.Visible = true;
                this.WeekendsRadioButton.Checked = true;
                break;

            // WeeklyPanel holds only two options, the fixed schedule and the regenerate one, so
            // checking the first and clearing the second fully decides the sub-option.
            case RecurrencePattern.Weekly:
                this.WeeklyRadioButton.Checked = true;
                this.WeeklyPanel.Visible = true;
                this.FixedScheduleRadioButton.Checked = true;
                // Clearing the regenerate option raises RegenerateWeeklyCheckedChanged, which
                // re-enables the end-by-date controls for a fixed weekly schedule.
                this.RegenerateWeeklyRadioButton.Checked = false;
                bool sunday;
                bool monday;
                bool tuesday;
                bool wednesday;
                bool thursday;
                bool friday;
                bool saturday;
                // GetWeeklyDays returns the week interval and reports the day flags through the
                // out parameters.
                int weekInterval = this.recurrence.GetWeeklyDays(out sunday, out monday, out tuesday, out wednesday, out thursday, out friday, out saturday);
                // WeeklyEditor has no TextChanged handler, so loading the interval does not change
                // any radio selection.
                this.WeeklyEditor.Text = weekInterval.ToString();
                // These assignments overwrite the single start-day box checked by
                // ResetToStartDate. A rule that reports no days loads with every box clear, and
                // saving then fails the at-least-one-day check until a day is chosen.
                this.SundayCheckBox.Checked = sunday;
                this.MondayCheckBox.Checked = monday;
                this.TuesdayCheckBox.Checked = tuesday;
                this.WednesdayCheckBox.Checked = wednesday;
                this.ThursdayCheckBox.Checked = thursday;
                this.FridayCheckBox.Checked = friday;
                this.SaturdayCheckBox.Checked = saturday;
                break;

            case RecurrencePattern.MonthlyDate:
                this.MonthlyRadioButton.Checked = true;
                this.RegenerateMonthlyRadioButton.Checked = false;
                this.MonthlyPanel.Visible = true;
                this.MonthlyDayRadioButton.Checked = true;
                // For a monthly date, the day of month is read from DayOfMonth.
                this.MonthlyDayEditor.Text = this.recurrence.DayOfMonth.ToString();
                // MonthlyIntervalEditor is wired to MonthlyDayChanged too, so filling or editing
                // either box of the fixed-day line keeps MonthlyDayRadioButton checked.
                this.MonthlyIntervalEditor.Text = this.recurrence.Interval.ToString();
                break;

            case RecurrencePattern.MonthlyFloating:
                this.MonthlyRadioButton.Checked = true;
                this.MonthlyPanel.Visible = true;
                this.RegenerateMonthlyRadioButton.Checked = false;
                this.MonthlyFloatingRadioButton.Checked = true;
                // If selecting these items raises ValueChanged, MonthlyFloatingChanged checks the
                // floating option, which the line above already did.
                this.MonthlyWeekCombo.SelectMatchingItem(this.recurrence.MonthlyWeek, 0);
                this.MonthlyWeekdayCombo.SelectMatchingItem(this.recurrence.MonthlyWeekday, 0);
                // This editor's TextChanged handler is MonthlyFloatingChanged, so the loaded
                // interval stays paired with the floating option rather than the fixed-day one.
                this.MonthlyFloatingIntervalEditor.Text = this.recurrence.Interval.ToString();
                break;

            case RecurrencePattern.YearlyDate:
                this.YearlyRadioButton.Checked = true;
                this.RegenerateYearlyRadioButton.Checked = false;
                this.YearlyPanel.Visible = true;
                this.YearlyDateRadioButton.Checked = true;
                // YearlyDayEditor and YearlyMonthCombo both report changes to YearlyDateChanged,
                // matching the fixed-date option checked above. The yearly date pattern has no
                // interval editor of its own.
                this.YearlyDayEditor.Text = this.recurrence.YearlyDay.ToString();
                this.YearlyMonthCombo.SelectMatchingItem(this.recurrence.YearlyMonth, 0);
                break;

            // Both yearly floating variants load into the same controls. Saving always goes
            // through SetYearlyFloating.
            case RecurrencePattern.YearlyFloatingOld:
            case RecurrencePattern.YearlyFloatingNew:
                this.YearlyRadioButton.Checked = true;
                this.RegenerateYearlyRadioButton.Checked = false;
                this.YearlyPanel.Visible = true;
                this.YearlyFloatingRadioButton.Checked = true;
                // All three combos report changes to YearlyFloatingChanged, so their values and
                // the floating option stay paired.
                this.YearlyWeekCombo.SelectMatchingItem(this.recurrence.YearlyWeek, 0);
                this.YearlyWeekdayCombo.SelectMatchingItem(this.recurrence.YearlyWeekday, 0);
                this.YearlyFloatingMonthCombo.SelectMatchingItem(this.recurrence.YearlyFloatingMonth, 0);
                break;

            // Handle regeneration cases
            case RecurrencePattern.RegenerateDaily:
                // DailyRadioButton is set before the regenerate option so the pattern and the
                // sub-option both match the rule by the time the range is loaded.
                this.DailyRadioButton.Checked = true;
                // Checking this option raises RegenerateDailyCheckedChanged, which disables the
                // end-by-date controls for the loaded regenerate pattern.
                this.RegenerateDailyRadioButton.Checked = true;
                this.DailyPanel.Visible = true;
                this.EveryRadioButton.Checked = false;
                // The text change raises RegenerateDailyTextChanged, which checks the same option
                // again.
                this.RegenerateDailyEditor.Text = this.recurrence.Interval.ToString();
                break;

            case RecurrencePattern.RegenerateWeekly:
                this.WeeklyRadioButton.Checked = true;
                // Clearing the fixed option first, then checking regenerate, leaves regenerate as
                // the only checked option of WeeklyPanel.
                this.FixedScheduleRadioButton.Checked = false;
                this.WeeklyPanel.Visible = true;
                this.RegenerateWeeklyRadioButton.Checked = true;
                this.RegenerateWeeklyEditor.Text = this.recurrence.Interval.ToString();
                break;

            case RecurrencePattern.RegenerateMonthly:
                // No monthly sub-option is cleared here; checking the regenerate option unchecks
                // the other options in MonthlyPanel, including the fixed-day default from
                // ResetToStartDate.
                this.MonthlyRadioButton.Checked = true;
                this.RegenerateMonthlyRadioButton.Checked = true;
                this.MonthlyPanel.Visible = true;
                this.RegenerateMonthlyEditor.Text = this.recurrence.Interval.ToString();
                break;

            case RecurrencePattern.RegenerateYearly:
                // As in the monthly case, checking the regenerate option clears the fixed-date
                // default left by ResetToStartDate.
                this.YearlyRadioButton.Checked = true;
                this.RegenerateYearlyRadioButton.Checked = true;
                this.YearlyPanel.Visible = true;
                this.RegenerateYearlyEditor.Text = this.recurrence.Interval.ToString();
                break;
        }

        // Choose which date range choice
        this.StartDateEditor.SetDate(this.recurrence.StartDate, DataRecord.IsValidDate(this.recurrence.StartDate));
        // A range value not listed here leaves the "no end" default from ResetToStartDate in
        // place.
        switch (this.recurrence.Range) {
            // Checking one range option clears the other two, since all three share
            // RecurrenceRangeGroup.
            case RecurrenceRange.NoEnd:
                this.NoEndDateRadioButton.Checked = true;
                break;
            case RecurrenceRange.AfterOccurrences:
                this.AfterRadioButton.Checked = true;
                // Setting the count raises AfterEditorTextChanged; isRecomputing is false during
                // loading, so it checks AfterRadioButton again.
                this.AfterEditor.Text = this.recurrence.Occurrences.ToString();
                break;
            case RecurrenceRange.AfterDate:
                this.ByRadioButton.Checked = true;
                this.DateByEditor.SetDate(this.recurrence.EndDate, DataRecord.IsValidDate(this.recurrence.EndDate));
                break;
        }
    }

    /// <summary>
    /// Saves content of this dialog box to a recurrence.
    /// </summary>
    /// <param name="recurrence">The recurrence to save the contents to.</param>
    /// <param name="showError">Pass if an error should be shown if there
    /// was an error.</param>
    /// <returns>True if the box was saved; false otherwise.</returns>
    protected bool TrySaveRecurrence(RecurrenceRule recurrence, bool showError) {

        // Get the start date
        DateTime _startDate = this.StartDateEditor.DateTime;
        // Only the date part is kept. Every pattern setter below receives midnight of the chosen
        // start day.
        DateTime startDate = _startDate.Date;

        // Set the date range
        if (this.NoEndDateRadioButton.Checked) {
            // The range is written before the pattern is validated. When this method returns
            // false, the rule may already hold the new range but the old pattern.
            recurrence.SetNoEnd();
        } else if (this.AfterRadioButton.Checked) {
            // Starts at 0 so that a failed parse (empty, non-numeric, or beyond Int32) falls into
            // the "less than 1" branch below, just like an explicit 0.
            int count = 0;
            // The empty catch turns every parse failure, including text too large for Int32, into
            // the initial 0. For example, "5" gives 5 and reaches SetEndAfterOccurrences(5), while
            // an empty box gives 0 and is rejected.
            try { count = Int32.Parse(this.AfterEditor.Text); }
            catch { }
            // Negative values cannot be typed through EditorKeyPress, yet pasted text can hold
            // them, so the check is for anything below 1 rather than only 0.
            if (count < 1) {
                if (showError) {
                    AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓛᓎᓗᓌᓎᓜᒉᓖᓞᓜᓝᒉᓋᓎᒉᓊᓝᒉᓕᓎᓊᓜᓝᒉᒚ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒻᓊᓗᓐᓎ"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Focusing and selecting the box lets the user retype the count at once; this
                    // happens only when showError is true, so the silent preview never moves
                    // focus.
                    this.AfterEditor.Focus();
                    this.AfterEditor.SelectAll();
                }
                return false;
            }
            // The range is written only after its count passes the check above.
            recurrence.SetEndAfterOccurrences(count);
        } else if (this.ByRadioButton.Checked) {
            // Only the date part of the end date is stored.
            recurrence.SetEndDate(this.DateByEditor.DateTime.Date);
        } else {
            // No range radio checked means nothing valid to save.
            return false;
        }

        // Get the recurrence pattern
        if (this.DailyRadioButton.Checked) {
            // In each branch below, every field is checked before the setter runs, so a rejected
            // field leaves the rule's pattern as it was before the call.
            if (this.EveryRadioButton.Checked) {
                int days = 0;
                // Same parse rule as the count: for example, "3" gives SetDaily(startDate, 3), and
                // "0" or an empty box stops the save.
                try { days = Int32.Parse(this.DailyEditor.Text); }
                catch { }
                if (days < 1) {
                    if (showError) {
                        AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓙᓎᓛᓒᓘᓍᒉᓖᓞᓜᓝᒉᓋᓎᒉᓊᓝᒉᓕᓎᓊᓜᓝᒉᒚ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.DailyEditor.Focus();
                        this.DailyEditor.SelectAll();
                    }
                    return false;
                }
                recurrence.SetDaily(startDate, days);
            } else if (this.WeekdaysRadioButton.Checked) {
                // The weekdays and weekends options need no number, so they cannot fail.
                recurrence.SetDailyOnWeekdays(startDate);
            } else if (this.WeekendsRadioButton.Checked) {
                recurrence.SetDailyOnWeekends(startDate);
            } else if (this.RegenerateDailyRadioButton.Checked) {
                int regenerateDays = 0;
                // TryReadPositiveInt shows its own message and moves focus when showError is true,
                // so this branch just returns false on failure.
                if (!this.TryReadPositiveInt(this.RegenerateDailyEditor, showError, true, ref regenerateDays))
                    return false;
                recurrence.SetRegenerateDaily(regenerateDays);
            } else {
                // A daily pattern with no sub-option checked is saved as "every weekday".
                recurrence.SetDailyOnWeekdays(startDate);
            }
        } else if (this.WeeklyRadioButton.Checked) {
            if (this.FixedScheduleRadioButton.Checked) {
                int weekInterval = 0;
                // The interval is read first, so an invalid interval is reported before a missing
                // day, and only one message appears per save attempt.
                try { weekInterval = Int32.Parse(this.WeeklyEditor.Text); }
                catch { }
                if (weekInterval < 1) {
                    if (showError) {
                        AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓙᓎᓛᓒᓘᓍᒉᓖᓞᓜᓝᒉᓋᓎᒉᓊᓝᒉᓕᓎᓊᓜᓝᒉᒚ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.WeeklyEditor.Focus();
                        this.WeeklyEditor.SelectAll();
                    }
                    return false;
                }
                // The day check runs before SetWeekly, so a week set in which no day is chosen
                // never reaches the rule.
                bool any = this.SundayCheckBox.Checked || this.MondayCheckBox.Checked
                    || this.TuesdayCheckBox.Checked || this.WednesdayCheckBox.Checked
                    || this.ThursdayCheckBox.Checked || this.FridayCheckBox.Checked
                    || this.SaturdayCheckBox.Checked;
                // For example, an interval of 2 with every day box clear stops here, and SetWeekly
                // is not reached.
                if (!any) {
                    if (showError) {
                        AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒪᓝᒉᓕᓎᓊᓜᓝᒉᓘᓗᓎᒉᓘᓏᒉᓝᓑᓎᒉᓠᓎᓎᓔᓍᓊᓢᓜᒉᓖᓞᓜᓝᒉᓋᓎᒉᓜᓎᓕᓎᓌᓝᓎᓍ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Focus goes to the first day box so the user can pick at least one day.
                        this.SundayCheckBox.Focus();
                    }
                    return false;
                }
                // The seven flags go in Sunday-to-Saturday order, the same order in which
                // GetWeeklyDays reports them in LoadRecurrence.
                recurrence.SetWeekly(startDate, weekInterval, this.SundayCheckBox.Checked, this.MondayCheckBox.Checked,
                    this.TuesdayCheckBox.Checked, this.WednesdayCheckBox.Checked,
                    this.ThursdayCheckBox.Checked, this.FridayCheckBox.Checked,
                    this.SaturdayCheckBox.Checked);
            } else if (this.RegenerateWeeklyRadioButton.Checked) {
                int regenerateWeeks = 0;
                // A positive number of weeks is the only requirement for weekly regeneration; no
                // day boxes are consulted.
                if (!this.TryReadPositiveInt(this.RegenerateWeeklyEditor, showError, true, ref regenerateWeeks)) {
                    return false;
                }
                recurrence.SetRegenerateWeekly(regenerateWeeks);
            } else {
                // Unlike the daily branch, a weekly pattern with neither option checked is not
                // given a fallback and fails without a message.
                return false;
            }
        } else if (this.MonthlyRadioButton.Checked) {
            if (this.MonthlyDayRadioButton.Checked) {
                int ofDays = 0;
                // An empty or non-numeric day parses as 0, which the range check below rejects.
                try { ofDays = Int32.Parse(this.MonthlyDayEditor.Text); }
                catch { }
                // Days outside 1..31 are rejected outright. For example, 0 and 32 fail, and 31
                // passes.
                if (ofDays < 1 || ofDays > 31) {
                    if (showError) {
                        AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒭᓊᓢᒉᓖᓞᓜᓝᒉᓋᓎᒉᓒᓗᒉᓛᓊᓗᓐᓎᒉᒚᒖᒜᒚ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.MonthlyDayEditor.Focus();
                        this.MonthlyDayEditor.SelectAll();
                    }
                    return false;
                }
                // Days 29 to 31 do not exist in every month, so the user confirms first. The
                // question is asked only when showError is true, so live recomputation accepts
                // these days silently. Cancel returns to the editor, and OK continues with the
                // value.
                if (ofDays >= 29) {
                    // For example, a day of 30 passes the 1 to 31 check and then reaches this
                    // question when OK is pressed.
                    if (showError) {
                        // The message is built from two fixed strings with the chosen day number
                        // between them.
                        DialogResult r = AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒼᓘᓖᓎᒉᓖᓘᓗᓝᓑᓜᒉᓑᓊᓟᓎᒉᓏᓎᓠᓎᓛᒉᓝᓑᓊᓗᒉ") + ofDays.ToString() + StringDecryptor.Decrypt("ᒉᓍᓊᓢᓜᒗᒉᒯᓘᓛᒉᓝᓑᓎᓜᓎᒉᓖᓘᓗᓝᓑᓜᒕᒉᓝᓑᓎᒉᓛᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓠᓒᓕᓕᒉᓘᓌᓌᓞᓛᒉᓘᓗᒉᓝᓑᓎᒉᓕᓊᓜᓝᒉᓍᓊᓢᒉᓘᓏᒉᓝᓑᓎᒉᓖᓘᓗᓝᓑ"), StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        if (r == DialogResult.Cancel) {
                            this.MonthlyDayEditor.Focus();
                            this.MonthlyDayEditor.SelectAll();
                            return false;
                        }
                    }
                }
                // The interval is read only after the day is accepted, so a bad day is reported
                // before a bad interval.
                int ofMonths = 0;
                try { ofMonths = Int32.Parse(this.MonthlyIntervalEditor.Text); }
                catch { }
                if (ofMonths < 1) {
                    if (showError) {
                        AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓙᓎᓛᓒᓘᓍᒉᓖᓞᓜᓝᒉᓋᓎᒉᓊᓝᒉᓕᓎᓊᓜᓝᒉᒚ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.MonthlyIntervalEditor.Focus();
                        this.MonthlyIntervalEditor.SelectAll();
                    }
                    return false;
                }
                // The argument order is interval first, then day of month. Note that
                // LoadRecurrence reads the day back from InstanceIndex.
                recurrence.SetMonthlyDate(startDate, ofMonths, ofDays);
            } else if (this.MonthlyFloatingRadioButton.Checked) {
                int ofMonths = 0;
                // The floating interval has its own editor, separate from the fixed-day interval,
                // so each option keeps its own value.
                try { ofMonths = Int32.Parse(this.MonthlyFloatingIntervalEditor.Text); }
                catch { }
                if (ofMonths < 1) {
                    if (showError) {
                        AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓙᓎᓛᓒᓘᓍᒉᓖᓞᓜᓝᒉᓋᓎᒉᓊᓝᒉᓕᓎᓊᓜᓝᒉᒚ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.MonthlyFloatingIntervalEditor.Focus();
                        this.MonthlyFloatingIntervalEditor.SelectAll();
                    }
                    return false;
                }
                // The casts rely on the combo's DataValue being the enum value added in the
                // constructor.
                if (this.MonthlyWeekCombo.SelectedItem == null || this.MonthlyWeekdayCombo.SelectedItem == null) {
                    if (showError) {
                        (this.MonthlyWeekCombo.SelectedItem == null ? this.MonthlyWeekCombo : this.MonthlyWeekdayCombo).Focus();
                    }
                    return false;
                }
                // For example, a week item and a weekday item selected with an interval of 2 give
                // SetMonthlyFloating(startDate, 2, week, weekday).
                recurrence.SetMonthlyFloating(startDate, ofMonths, (RecurrenceWeek) this.MonthlyWeekCombo.SelectedItem.DataValue, (RecurrenceWeekday) this.MonthlyWeekdayCombo.SelectedItem.DataValue);
            } else if (this.RegenerateMonthlyRadioButton.Checked) {
                int count = 0;
                if (!this.TryReadPositiveInt(this.RegenerateMonthlyEditor, showError, true, ref count)) {
                    return false;
                }
                // Monthly regeneration takes only the positive count from its editor.
                recurrence.SetRegenerateMonthly(count);
            } else {
                // A monthly pattern with no option checked fails without a message, as the weekly
                // one does.
                return false;
            }
        } else if (this.YearlyRadioButton.Checked) {
            if (this.YearlyDateRadioButton.Checked) {
                int ofDays = 0;
                // The day is read from text, while the month comes from a combo item, so only the
                // day needs parsing.
                try { ofDays = Int32.Parse(this.YearlyDayEditor.Text); }
                catch { }
                // The same 1..31 rule as the monthly date. The month combo does not narrow it
                // further, so for example 31 with a 30-day month passes this check.
                if (ofDays < 1 || ofDays > 31) {
                    if (showError) {
                        AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒭᓊᓢᒉᓖᓞᓜᓝᒉᓋᓎᒉᓒᓗᒉᓛᓊᓗᓐᓎᒉᒚᒖᒜᒚ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.YearlyDayEditor.Focus();
                        this.YearlyDayEditor.SelectAll();
                    }
                    return false;
                }
                // The same confirmation as the monthly date, shown only when showError is true;
                // cancelling returns focus to the yearly day box.
                if (ofDays >= 29) {
                    if (showError) {
                        DialogResult r = AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒼᓘᓖᓎᒉᓖᓘᓗᓝᓑᓜᒉᓑᓊᓟᓎᒉᓏᓎᓠᓎᓛᒉᓝᓑᓊᓗᒉ") + ofDays.ToString() + StringDecryptor.Decrypt("ᒉᓍᓊᓢᓜᒗᒉᒯᓘᓛᒉᓝᓑᓎᓜᓎᒉᓖᓘᓗᓝᓑᓜᒕᒉᓝᓑᓎᒉᓛᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓠᓒᓕᓕᒉᓘᓌᓌᓞᓛᒉᓘᓗᒉᓝᓑᓎᒉᓕᓊᓜᓝᒉᓍᓊᓢᒉᓘᓏᒉᓝᓑᓎᒉᓖᓘᓗᓝᓑ"), StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        if (r == DialogResult.Cancel) {
                            this.YearlyDayEditor.Focus();
                            this.YearlyDayEditor.SelectAll();
                            return false;
                        }
                    }
                }
                // The month comes from the DataValue of the combo item, filled with the integers
                // 1..12 in the constructor.
                if (this.YearlyMonthCombo.SelectedItem == null) {
                    if (showError) {
                        this.YearlyMonthCombo.Focus();
                    }
                    return false;
                }
                // For example, day 15 with the month item keyed 3 gives SetYearlyDate(startDate,
                // 15, 3, 1); the final argument is the constant 1 in every call.
                recurrence.SetYearlyDate(startDate, ofDays, (int) this.YearlyMonthCombo.SelectedItem.DataValue, 1);
            } else if (this.YearlyFloatingRadioButton.Checked) {
                // All three combos must hold a selection. When some are empty, focus goes to the
                // first empty one in the order week, weekday, month.
                if (this.YearlyWeekCombo.SelectedItem == null || this.YearlyWeekdayCombo.SelectedItem == null || this.YearlyFloatingMonthCombo.SelectedItem == null) {
                    if (showError) {
                        (this.YearlyWeekCombo.SelectedItem == null ? this.YearlyWeekCombo : this.YearlyWeekdayCombo.SelectedItem == null ? this.YearlyWeekdayCombo : this.YearlyFloatingMonthCombo).Focus();
                    }
                    return false;
                }
                // The week and weekday casts rely on the enum keys added in the constructor; the
                // month is the integer key, as in the fixed-date branch.
                recurrence.SetYearlyFloating(startDate, (RecurrenceWeek) this.YearlyWeekCombo.SelectedItem.DataValue, (RecurrenceWeekday) this.YearlyWeekdayCombo.SelectedItem.DataValue,
                    (int) this.YearlyFloatingMonthCombo.SelectedItem.DataValue, 1);
            } else if (this.RegenerateYearlyRadioButton.Checked) {
                int count = 0;
                if (!this.TryReadPositiveInt(this.RegenerateYearlyEditor, showError, true, ref count)) {
                    return false;
                }
                // Yearly regeneration takes only the positive count, like the other regenerate
                // options.
                recurrence.SetRegenerateYearly(count);
            } else {
                // A yearly pattern with no option checked fails without a message.
                return false;
            }
        } else {
            // No pattern radio checked means the pattern cannot be saved.
            return false;
        }

        // All done
        return true;
    }

    /// <summary>
    /// Reads a positive int from a textbox.
    /// </summary>
    /// <returns>True if the parse succeeded; false otherwise.</returns>
    protected bool TryReadPositiveInt(TextBox textbox, bool showError,
                                      bool showFocus, ref int value) {
        // If the parse fails, value keeps whatever the caller passed in. Every caller passes 0, so
        // a failed parse becomes the "less than 1" error.
        try { value = Int32.Parse(textbox.Text); }
        catch { }
        // Only 1 and above count as positive. 0 and negative values show the same message as the
        // other interval checks.
        if (value < 1) {
            // With showError false, as in the preview, a value below 1 fails quietly and no focus
            // moves.
            if (showError) {
                AppInfo.ShowMessage(StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓙᓎᓛᓒᓘᓍᒉᓖᓞᓜᓝᒉᓋᓎᒉᓊᓝᒉᓕᓎᓊᓜᓝᒉᒚ"), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Focus and selection let the user overwrite the rejected number straight away.
                textbox.Focus();
                textbox.SelectAll();
            }
            return false;
        }
        // On success value holds the parsed number, which the caller passes to its regenerate
        // setter.
        return true;
    }

    /// <summary>
    /// Initializes the controls with defaults taken from the start date.
    /// </summary>
    protected void ResetToStartDate() {

        // Get the date
        DateTime date = this.recurrence.StartDate;

        // Initialize the interval editors
        this.DailyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        // These editors start from a fixed default. Where their text changes, their TextChanged
        // handlers may check their own options, which is why the radio defaults are set further
        // down, after the values.
        this.WeeklyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.RegenerateDailyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.RegenerateMonthlyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.RegenerateWeeklyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.RegenerateYearlyEditor.Text = StringDecryptor.Decrypt("ᒚ");

        // Clear the week days
        this.EveryRadioButton.Checked = true;
        // All seven boxes are cleared first so that exactly one, the start date's weekday, is
        // checked by the switch below. For example, a Wednesday start leaves only
        // WednesdayCheckBox checked.
        this.SundayCheckBox.Checked = false;
        this.MondayCheckBox.Checked = false;
        this.TuesdayCheckBox.Checked = false;
        this.WednesdayCheckBox.Checked = false;
        this.ThursdayCheckBox.Checked = false;
        this.FridayCheckBox.Checked = false;
        this.SaturdayCheckBox.Checked = false;

        // Mark the day checkbox for the date
        switch (date.DayOfWeek) {
            // The switch covers all seven DayOfWeek values, so each start date sets one day box
            // and selects the matching single weekday in both weekday combos.
            case DayOfWeek.Sunday:
                this.SundayCheckBox.Checked = true;
                this.MonthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Sunday, 0);
                this.YearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Sunday, 0);
                break;
            case DayOfWeek.Monday:
                this.MondayCheckBox.Checked = true;
                this.MonthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Monday, 0);
                this.YearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Monday, 0);
                break;
            case DayOfWeek.Tuesday:
                this.TuesdayCheckBox.Checked = true;
                this.MonthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Tuesday, 0);
                this.YearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Tuesday, 0);
                break;
            case DayOfWeek.Wednesday:
                this.WednesdayCheckBox.Checked = true;
                this.MonthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Wednesday, 0);
                this.YearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Wednesday, 0);
                break;
            case DayOfWeek.Thursday:
                this.ThursdayCheckBox.Checked = true;
                this.MonthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Thursday, 0);
                this.YearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Thursday, 0);
                break;
            case DayOfWeek.Friday:
                this.FridayCheckBox.Checked = true;
                this.MonthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Friday, 0);
                this.YearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Friday, 0);
                break;
            case DayOfWeek.Saturday:
                this.SaturdayCheckBox.Checked = true;
                this.MonthlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Saturday, 0);
                this.YearlyWeekdayCombo.SelectMatchingItem(RecurrenceWeekday.Saturday, 0);
                break;
        }

        // Monthly dates
        this.MonthlyDayEditor.Text = date.Day.ToString();
        // For example, a start date of 14 March puts 14 into both day editors and selects the
        // month item keyed 3 in both month combos.
        this.MonthlyIntervalEditor.Text = StringDecryptor.Decrypt("ᒚ");
        // Both week combos use WeekOfMonthFor on the start date, so the floating options default
        // to the same occurrence of the weekday as the start date.
        this.MonthlyWeekCombo.SelectMatchingItem(RecurrenceRule.WeekOfMonthFor(date), 0);
        // This text change can raise MonthlyFloatingChanged and check the floating option, so the
        // fixed-day option is checked again on the next line.
        this.MonthlyFloatingIntervalEditor.Text = StringDecryptor.Decrypt("ᒚ");
        // Checked last, after the week combo and the floating interval whose handlers select the
        // floating option, so the fixed day is the monthly default.
        this.MonthlyDayRadioButton.Checked = true;

        // Yearly dates
        this.YearlyDayEditor.Text = date.Day.ToString();
        // Both month combos start on the start date's month, so either yearly option begins in
        // that month.
        this.YearlyFloatingMonthCombo.SelectMatchingItem(date.Month, 0);
        this.YearlyMonthCombo.SelectMatchingItem(date.Month, 0);
        this.YearlyWeekCombo.SelectMatchingItem(RecurrenceRule.WeekOfMonthFor(date), 0);
        // Checked after the yearly combos and the day editor, whose change handlers would check
        // the floating or fixed-date option, so the fixed date is the yearly default.
        this.YearlyDateRadioButton.Checked = true;

        // Date range
        this.AfterEditor.Text = StringDecryptor.Decrypt("ᒚᒙ");
        // The end date editor starts at the start date. The "no end" choice below makes this value
        // inactive until the user chooses "by date".
        this.DateByEditor.SetDate(this.recurrence.StartDate, DataRecord.IsValidDate(this.recurrence.StartDate));
        // Checked last, after the occurrence count and the end date whose handlers check "after"
        // and "by date", so "no end" is the default range when the rule does not name another.
        this.NoEndDateRadioButton.Checked = true;
    }

    /// <summary>
    /// Listen to the changes of a control and all its children.
    /// </summary>
    /// <param name="control">The control to listen to.</param>
    protected void AttachChangeHandlers(Control control) {

        // If not a panel, add an event handler
        if (control is Panel == false) {
            // Enter also triggers a recompute, so moving focus into any control refreshes the
            // previewed end date. Text edits in text boxes are not hooked here.
            control.Enter += new EventHandler(this.OnControlChanged);
            // For radio buttons and check boxes, a change of Checked also triggers a recompute,
            // including changes made by the handlers that auto-select options.
            if (control is RadioButton) {
                ((RadioButton) control).CheckedChanged += new EventHandler(this.OnControlChanged);
            } else if (control is CheckBox) {
                ((CheckBox) control).CheckedChanged += new EventHandler(this.OnControlChanged);
            }
        }

        // Recurse through all the kids
        foreach (Control child in control.Controls) {
            // Panels are skipped themselves, but their children are still visited, so the radio
            // buttons and check boxes inside all four panels are hooked. Group boxes are not
            // panels and get an Enter handler. This runs once from the constructor; a second call
            // would attach every handler again and run RecomputeEndDate twice per event.
            this.AttachChangeHandlers(child);
        }
    }

    /// <summary>
    /// Processes a dialog key.
    /// </summary>
    /// <param name="keyData">The key to process.</param>
    protected override bool ProcessDialogKey(Keys keyData) {

        // Handle the dialog key events
        bool handled = DialogKeyHelper.HandleDialogKey(this, keyData);

        // If handled, done
        return handled
            ? true : base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// Handles a keypress for an editor.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    protected virtual void EditorKeyPress(object sender, KeyPressEventArgs e) {
        // Only digits are typed into the numeric editors. Control characters such as Backspace
        // pass through, and any other key is swallowed with a beep. Pasted text is not filtered
        // here, which is why every read still parses defensively.
        if (Char.IsDigit(e.KeyChar) == false) {
            // Control characters such as Backspace are let through so editing keys still work.
            if (Char.IsControl(e.KeyChar))
                return;
            // Setting Handled stops the character from reaching the text box. For example, '-' or
            // a letter is dropped, so a typed value cannot be negative.
            e.Handled = true;
            // Char.IsDigit also admits decimal digits of other scripts; Int32.Parse does not
            // accept those, so such text becomes 0 in the readers above and is rejected.
            InputFeedback.Beep();
        }
    }

    /// <summary>
    /// Recomputes the end date (resets the end date editor based on the
    /// information in the occurrences control).
    /// </summary>
    protected virtual void RecomputeEndDate() {
        // Validate into a throwaway rule built from the current start date. This keeps the rule
        // being edited untouched while the user types. showError is false, so no message boxes
        // appear and no focus moves during live recomputation.
        RecurrenceRule recurrence = new RecurrenceRule(this.StartDateEditor.DateTime.Date);
        // TrySaveRecurrence writes the current range and pattern into the scratch rule. If any
        // field fails, nothing is previewed and the end date editor keeps its value.
        if (this.TrySaveRecurrence(recurrence, false)) {
            // With an explicit end date chosen, that date belongs to the user and is left alone.
            // The recomputed date only previews what the occurrence count implies.
            if (this.ByRadioButton.Checked)
                return;
            // Set while the end date editor is updated programmatically. The ValueChanged and
            // TextChanged handlers check this flag, so the radio selection does not jump to "by
            // date".
            this.isRecomputing = true;
            // The flag is set before the try, so the finally below clears it on every path through
            // the block.
            try {
                // This runs for "no end" as well, so the date editor shows what the current count
                // would give. An empty or non-numeric count throws here, and the catch below
                // leaves the end date unchanged.
                int occurrences = Int32.Parse(this.AfterEditor.Text);
                // For example, a count of "10" gives ComputeEndDate(10) on the scratch rule, which
                // carries the pattern currently on screen.
                DateTime endDate = recurrence.ComputeEndDate(occurrences);
                // Strict bounds. A computed date equal to the editor's MinDate or MaxDate is also
                // skipped rather than clamped.
                if (endDate > this.DateByEditor.MinDate
                    && endDate < this.DateByEditor.MaxDate) {
                    // SetDate is passed true here, unlike the load calls, which pass
                    // DataRecord.IsValidDate's result.
                    this.DateByEditor.SetDate(endDate, true);
                }
            } catch { }
            finally {
                // Always cleared, even after a parse or compute exception. Otherwise later user
                // edits would stop selecting their radio buttons.
                this.isRecomputing = false;
            }
        }
    }
    #endregion

    #region Implementation

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null))
            components.Dispose();
        // The base call runs whether or not the designer container exists, so the form's own
        // controls are released through Form's normal disposal.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Gets a value indicating whether the dialog box was closed with the
    /// remove button.
    /// </summary>
    public bool RegenerateRequested {
        // True only after the delete button was clicked.
        get { return this.isDeleteApproved; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the remove button is enabled.
    /// </summary>
    public bool RegenerateEnabled {
        // Reads and writes the Enabled state of DeleteButton, the button whose click sets
        // isDeleteApproved.
        get { return this.DeleteButton.Enabled; }
        set { this.DeleteButton.Enabled = value; }
    }

    #region Windows Forms code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.RecurrenceGroup = new System.Windows.Forms.GroupBox();
        this.PatternSeparator = new SeparatorBar();
        this.DailyRadioButton = new System.Windows.Forms.RadioButton();
        this.WeeklyRadioButton = new System.Windows.Forms.RadioButton();
        this.YearlyRadioButton = new System.Windows.Forms.RadioButton();
        this.MonthlyRadioButton = new System.Windows.Forms.RadioButton();
        this.WeeklyPanel = new System.Windows.Forms.Panel();
        this.FixedScheduleRadioButton = new System.Windows.Forms.RadioButton();
        this.RegenerateWeeklyEditor = new System.Windows.Forms.TextBox();
        this.RegenerateWeeklyRadioButton = new System.Windows.Forms.RadioButton();
        this.RegenerateWeeklyLabel = new System.Windows.Forms.Label();
        this.WeeklyEditor = new System.Windows.Forms.TextBox();
        this.SaturdayCheckBox = new System.Windows.Forms.CheckBox();
        this.FridayCheckBox = new System.Windows.Forms.CheckBox();
        this.ThursdayCheckBox = new System.Windows.Forms.CheckBox();
        this.WednesdayCheckBox = new System.Windows.Forms.CheckBox();
        this.SundayCheckBox = new System.Windows.Forms.CheckBox();
        this.TuesdayCheckBox = new System.Windows.Forms.CheckBox();
        this.MondayCheckBox = new System.Windows.Forms.CheckBox();
        this.WeeksOnLabel = new System.Windows.Forms.Label();
        this.DailyPanel = new System.Windows.Forms.Panel();
        this.RegenerateDailyEditor = new System.Windows.Forms.TextBox();
        this.RegenerateDailyRadioButton = new System.Windows.Forms.RadioButton();
        this.WeekendsRadioButton = new System.Windows.Forms.RadioButton();
        this.WeekdaysRadioButton = new System.Windows.Forms.RadioButton();
        this.DaysLabel = new System.Windows.Forms.Label();
        this.DailyEditor = new System.Windows.Forms.TextBox();
        this.EveryRadioButton = new System.Windows.Forms.RadioButton();
        this.RegenerateDailyLabel = new System.Windows.Forms.Label();
        this.YearlyPanel = new System.Windows.Forms.Panel();
        this.RegenerateYearlyEditor = new System.Windows.Forms.TextBox();
        this.RegenerateYearlyRadioButton = new System.Windows.Forms.RadioButton();
        this.RegenerateYearlyLabel = new System.Windows.Forms.Label();
        this.YearlyFloatingMonthCombo = new AutoCompleteCombo();
        this.YearlyOfLabel = new System.Windows.Forms.Label();
        this.YearlyWeekdayCombo = new AutoCompleteCombo();
        this.YearlyWeekCombo = new AutoCompleteCombo();
        this.YearlyFloatingRadioButton = new System.Windows.Forms.RadioButton();
        this.YearlyDayEditor = new System.Windows.Forms.TextBox();
        this.YearlyMonthCombo = new AutoCompleteCombo();
        this.YearlyDateRadioButton = new System.Windows.Forms.RadioButton();
        this.MonthlyPanel = new System.Windows.Forms.Panel();
        this.RegenerateMonthlyEditor = new System.Windows.Forms.TextBox();
        this.RegenerateMonthlyRadioButton = new System.Windows.Forms.RadioButton();
        this.RegenerateMonthlyLabel = new System.Windows.Forms.Label();
        this.MonthlyWeekdayCombo = new AutoCompleteCombo();
        this.MonthlyWeekCombo = new AutoCompleteCombo();
        this.MonthlyFloatingRadioButton = new System.Windows.Forms.RadioButton();
        this.MonthsLabel = new System.Windows.Forms.Label();
        this.MonthlyIntervalEditor = new System.Windows.Forms.TextBox();
        this.OfEveryLabel = new System.Windows.Forms.Label();
        this.MonthlyDayEditor = new System.Windows.Forms.TextBox();
        this.MonthlyDayRadioButton = new System.Windows.Forms.RadioButton();
        this.FloatingOfEveryLabel = new System.Windows.Forms.Label();
        this.MonthlyFloatingIntervalEditor = new System.Windows.Forms.TextBox();
        this.FloatingMonthsLabel = new System.Windows.Forms.Label();
        this.RecurrenceRangeGroup = new System.Windows.Forms.GroupBox();
        this.DateByEditor = new DateEditor();
        this.ByRadioButton = new System.Windows.Forms.RadioButton();
        this.OccurrencesLabel = new System.Windows.Forms.Label();
        this.AfterEditor = new System.Windows.Forms.TextBox();
        this.AfterRadioButton = new System.Windows.Forms.RadioButton();
        this.NoEndDateRadioButton = new System.Windows.Forms.RadioButton();
        this.StartDateEditor = new DateEditor();
        this.StartLabel = new System.Windows.Forms.Label();
        this.OkButton = new System.Windows.Forms.Button();
        this.CancelDialogButton = new System.Windows.Forms.Button();
        this.DeleteButton = new System.Windows.Forms.Button();
        this.RecurrenceGroup.SuspendLayout();
        this.WeeklyPanel.SuspendLayout();
        this.DailyPanel.SuspendLayout();
        this.YearlyPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.YearlyFloatingMonthCombo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.YearlyWeekdayCombo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.YearlyWeekCombo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.YearlyMonthCombo)).BeginInit();
        this.MonthlyPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.MonthlyWeekdayCombo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MonthlyWeekCombo)).BeginInit();
        this.RecurrenceRangeGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.DateByEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.StartDateEditor)).BeginInit();
        this.SuspendLayout();
        // 
        // RecurrenceGroup
        // 
        this.RecurrenceGroup.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.RecurrenceGroup.Controls.Add(this.PatternSeparator);
        this.RecurrenceGroup.Controls.Add(this.DailyRadioButton);
        this.RecurrenceGroup.Controls.Add(this.WeeklyRadioButton);
        this.RecurrenceGroup.Controls.Add(this.YearlyRadioButton);
        this.RecurrenceGroup.Controls.Add(this.MonthlyRadioButton);
        this.RecurrenceGroup.Controls.Add(this.WeeklyPanel);
        this.RecurrenceGroup.Controls.Add(this.DailyPanel);
        this.RecurrenceGroup.Controls.Add(this.YearlyPanel);
        this.RecurrenceGroup.Controls.Add(this.MonthlyPanel);
        this.RecurrenceGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.RecurrenceGroup.Location = new System.Drawing.Point(8, 12);
        this.RecurrenceGroup.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒹᓊᓝᓝᓎᓛᓗᒫᓘᓡ");
        this.RecurrenceGroup.Size = new System.Drawing.Size(532, 152);
        this.RecurrenceGroup.TabIndex = 0;
        this.RecurrenceGroup.TabStop = false;
        this.RecurrenceGroup.Text = StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᒹᓊᓝᓝᓎᓛᓗ");
        // 
        // PatternSeparator
        // 
        this.PatternSeparator.Location = new System.Drawing.Point(80, 20);
        this.PatternSeparator.Name = StringDecryptor.Decrypt("ᓖᒼᓎᓙᓊᓛᓊᓝᓘᓛ");
        this.PatternSeparator.SetOrientation(SeparatorBarOrientation.Vertical);
        this.PatternSeparator.Size = new System.Drawing.Size(2, 112);
        this.PatternSeparator.TabIndex = 10;
        this.PatternSeparator.TabStop = false;
        // 
        // DailyRadioButton
        // 
        this.DailyRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.DailyRadioButton.Location = new System.Drawing.Point(8, 20);
        this.DailyRadioButton.Name = StringDecryptor.Decrypt("ᓖᒭᓊᓒᓕᓢᒻᓊᓍᓒᓘ");
        this.DailyRadioButton.Size = new System.Drawing.Size(64, 24);
        this.DailyRadioButton.TabIndex = 0;
        this.DailyRadioButton.Text = StringDecryptor.Decrypt("ᒏᒭᓊᓒᓕᓢ");
        this.DailyRadioButton.Click += new System.EventHandler(this.OnDailyClick);
        // 
        // WeeklyRadioButton
        // 
        this.WeeklyRadioButton.Checked = true;
        this.WeeklyRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.WeeklyRadioButton.Location = new System.Drawing.Point(8, 48);
        this.WeeklyRadioButton.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᒻᓊᓍᓒᓘ");
        this.WeeklyRadioButton.Size = new System.Drawing.Size(64, 24);
        this.WeeklyRadioButton.TabIndex = 1;
        this.WeeklyRadioButton.TabStop = true;
        this.WeeklyRadioButton.Text = StringDecryptor.Decrypt("ᒏᓀᓎᓎᓔᓕᓢ");
        this.WeeklyRadioButton.Click += new System.EventHandler(this.OnWeeklyClick);
        // 
        // YearlyRadioButton
        // 
        this.YearlyRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.YearlyRadioButton.Location = new System.Drawing.Point(8, 104);
        this.YearlyRadioButton.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᒻᓊᓍᓒᓘ");
        this.YearlyRadioButton.Size = new System.Drawing.Size(64, 24);
        this.YearlyRadioButton.TabIndex = 3;
        this.YearlyRadioButton.Text = StringDecryptor.Decrypt("ᒏᓂᓎᓊᓛᓕᓢ");
        this.YearlyRadioButton.Click += new System.EventHandler(this.OnYearlyClick);
        // 
        // MonthlyRadioButton
        // 
        this.MonthlyRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.MonthlyRadioButton.Location = new System.Drawing.Point(8, 76);
        this.MonthlyRadioButton.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᒻᓊᓍᓒᓘ");
        this.MonthlyRadioButton.Size = new System.Drawing.Size(64, 24);
        this.MonthlyRadioButton.TabIndex = 2;
        this.MonthlyRadioButton.Text = StringDecryptor.Decrypt("ᒏᒶᓘᓗᓝᓑᓕᓢ");
        this.MonthlyRadioButton.Click += new System.EventHandler(this.OnMonthlyClick);
        // 
        // WeeklyPanel
        // 
        this.WeeklyPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.WeeklyPanel.Controls.Add(this.FixedScheduleRadioButton);
        this.WeeklyPanel.Controls.Add(this.RegenerateWeeklyEditor);
        this.WeeklyPanel.Controls.Add(this.RegenerateWeeklyRadioButton);
        this.WeeklyPanel.Controls.Add(this.RegenerateWeeklyLabel);
        this.WeeklyPanel.Controls.Add(this.WeeklyEditor);
        this.WeeklyPanel.Controls.Add(this.SaturdayCheckBox);
        this.WeeklyPanel.Controls.Add(this.FridayCheckBox);
        this.WeeklyPanel.Controls.Add(this.ThursdayCheckBox);
        this.WeeklyPanel.Controls.Add(this.WednesdayCheckBox);
        this.WeeklyPanel.Controls.Add(this.SundayCheckBox);
        this.WeeklyPanel.Controls.Add(this.TuesdayCheckBox);
        this.WeeklyPanel.Controls.Add(this.MondayCheckBox);
        this.WeeklyPanel.Controls.Add(this.WeeksOnLabel);
        this.WeeklyPanel.Location = new System.Drawing.Point(96, 16);
        this.WeeklyPanel.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᒹᓊᓗᓎᓕ");
        this.WeeklyPanel.Size = new System.Drawing.Size(428, 128);
        this.WeeklyPanel.TabIndex = 6;
        // 
        // FixedScheduleRadioButton
        // 
        this.FixedScheduleRadioButton.Checked = true;
        this.FixedScheduleRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.FixedScheduleRadioButton.Location = new System.Drawing.Point(8, 8);
        this.FixedScheduleRadioButton.Name = StringDecryptor.Decrypt("ᓖᒮᓟᓎᓛᓢᓀᓎᓎᓔᓕᓢᒻᓊᓍᓒᓘ");
        this.FixedScheduleRadioButton.Size = new System.Drawing.Size(56, 24);
        this.FixedScheduleRadioButton.TabIndex = 1;
        this.FixedScheduleRadioButton.TabStop = true;
        this.FixedScheduleRadioButton.Text = StringDecryptor.Decrypt("ᒏᒮᓟᓎᓛᓢ");
        // 
        // RegenerateWeeklyEditor
        // 
        this.RegenerateWeeklyEditor.Location = new System.Drawing.Point(136, 100);
        this.RegenerateWeeklyEditor.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᓀᓎᓎᓔᓕᓢᒹᓎᓛᓒᓘᓍᒮᓍᓒᓝᓘᓛ");
        this.RegenerateWeeklyEditor.Size = new System.Drawing.Size(36, 20);
        this.RegenerateWeeklyEditor.TabIndex = 11;
        this.RegenerateWeeklyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.RegenerateWeeklyEditor.TextChanged += new System.EventHandler(this.RegenerateWeeklyTextChanged);
        // 
        // RegenerateWeeklyRadioButton
        // 
        this.RegenerateWeeklyRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.RegenerateWeeklyRadioButton.Location = new System.Drawing.Point(8, 100);
        this.RegenerateWeeklyRadioButton.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᓀᓎᓎᓔᓕᓢᒻᓊᓍᓒᓘ");
        this.RegenerateWeeklyRadioButton.Size = new System.Drawing.Size(140, 24);
        this.RegenerateWeeklyRadioButton.TabIndex = 10;
        this.RegenerateWeeklyRadioButton.Text = StringDecryptor.Decrypt("ᒻᓎᒏᓐᓎᓗᓎᓛᓊᓝᓎᒉᓗᓎᓠᒉᓒᓝᓎᓖ");
        this.RegenerateWeeklyRadioButton.CheckedChanged += new System.EventHandler(this.RegenerateWeeklyCheckedChanged);
        // 
        // RegenerateWeeklyLabel
        // 
        this.RegenerateWeeklyLabel.Location = new System.Drawing.Point(176, 100);
        this.RegenerateWeeklyLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒞ");
        this.RegenerateWeeklyLabel.Size = new System.Drawing.Size(224, 20);
        this.RegenerateWeeklyLabel.TabIndex = 12;
        this.RegenerateWeeklyLabel.Text = StringDecryptor.Decrypt("ᓠᓎᓎᓔᒑᓜᒒᒉᓊᓏᓝᓎᓛᒉᓎᓊᓌᓑᒉᓒᓗᓜᓝᓊᓗᓌᓎᒉᓒᓜᒉᓌᓘᓖᓙᓕᓎᓝᓎᓍ");
        this.RegenerateWeeklyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // WeeklyEditor
        // 
        this.WeeklyEditor.Location = new System.Drawing.Point(68, 8);
        this.WeeklyEditor.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᒻᓎᓌᓞᓛᒮᓟᓎᓛᓢᒮᓍᓒᓝᓘᓛ");
        this.WeeklyEditor.Size = new System.Drawing.Size(36, 20);
        this.WeeklyEditor.TabIndex = 1;
        this.WeeklyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        // 
        // SaturdayCheckBox
        // 
        this.SaturdayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.SaturdayCheckBox.Location = new System.Drawing.Point(188, 72);
        this.SaturdayCheckBox.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᒼᓊᓝᓞᓛᓍᓊᓢᒫᓘᓡ");
        this.SaturdayCheckBox.Size = new System.Drawing.Size(72, 24);
        this.SaturdayCheckBox.TabIndex = 9;
        this.SaturdayCheckBox.Text = StringDecryptor.Decrypt("ᒼᓊᓝᓞᓛᓍᓊᓢ");
        // 
        // FridayCheckBox
        // 
        this.FridayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.FridayCheckBox.Location = new System.Drawing.Point(104, 72);
        this.FridayCheckBox.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᒯᓛᓒᓍᓊᓢᒫᓘᓡ");
        this.FridayCheckBox.Size = new System.Drawing.Size(72, 24);
        this.FridayCheckBox.TabIndex = 8;
        this.FridayCheckBox.Text = StringDecryptor.Decrypt("ᒯᓛᓒᓍᓊᓢ");
        // 
        // ThursdayCheckBox
        // 
        this.ThursdayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ThursdayCheckBox.Location = new System.Drawing.Point(20, 72);
        this.ThursdayCheckBox.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᒽᓑᓞᓛᓜᓍᓊᓢᒫᓘᓡ");
        this.ThursdayCheckBox.Size = new System.Drawing.Size(72, 24);
        this.ThursdayCheckBox.TabIndex = 7;
        this.ThursdayCheckBox.Text = StringDecryptor.Decrypt("ᒽᓑᓞᓛᓜᓍᓊᓢ");
        // 
        // WednesdayCheckBox
        // 
        this.WednesdayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.WednesdayCheckBox.Location = new System.Drawing.Point(272, 44);
        this.WednesdayCheckBox.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᓀᓎᓍᓗᓎᓜᓍᓊᓢᒫᓘᓡ");
        this.WednesdayCheckBox.Size = new System.Drawing.Size(84, 24);
        this.WednesdayCheckBox.TabIndex = 6;
        this.WednesdayCheckBox.Text = StringDecryptor.Decrypt("ᓀᓎᓍᓗᓎᓜᓍᓊᓢ");
        // 
        // SundayCheckBox
        // 
        this.SundayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.SundayCheckBox.Location = new System.Drawing.Point(20, 44);
        this.SundayCheckBox.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᒼᓞᓗᓍᓊᓢᒫᓘᓡ");
        this.SundayCheckBox.Size = new System.Drawing.Size(72, 24);
        this.SundayCheckBox.TabIndex = 3;
        this.SundayCheckBox.Text = StringDecryptor.Decrypt("ᒼᓞᓗᓍᓊᓢ");
        // 
        // TuesdayCheckBox
        // 
        this.TuesdayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.TuesdayCheckBox.Location = new System.Drawing.Point(188, 44);
        this.TuesdayCheckBox.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᒽᓞᓎᓜᓍᓊᓢᒫᓘᓡ");
        this.TuesdayCheckBox.Size = new System.Drawing.Size(72, 24);
        this.TuesdayCheckBox.TabIndex = 5;
        this.TuesdayCheckBox.Text = StringDecryptor.Decrypt("ᒽᓞᓎᓜᓍᓊᓢ");
        // 
        // MondayCheckBox
        // 
        this.MondayCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.MondayCheckBox.Location = new System.Drawing.Point(104, 44);
        this.MondayCheckBox.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᒶᓘᓗᓍᓊᓢᒫᓘᓡ");
        this.MondayCheckBox.Size = new System.Drawing.Size(72, 24);
        this.MondayCheckBox.TabIndex = 4;
        this.MondayCheckBox.Text = StringDecryptor.Decrypt("ᒶᓘᓗᓍᓊᓢ");
        // 
        // WeeksOnLabel
        // 
        this.WeeksOnLabel.Location = new System.Drawing.Point(112, 8);
        this.WeeksOnLabel.Name = StringDecryptor.Decrypt("ᓖᓀᓎᓎᓔᓕᓢᓈᓀᓎᓎᓔᓜᒸᓗᒵᓊᓋᓎᓕ");
        this.WeeksOnLabel.Size = new System.Drawing.Size(68, 20);
        this.WeeksOnLabel.TabIndex = 2;
        this.WeeksOnLabel.Text = StringDecryptor.Decrypt("ᓠᓎᓎᓔᒑᓜᒒᒉᓘᓗᒣ");
        this.WeeksOnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // DailyPanel
        // 
        this.DailyPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.DailyPanel.Controls.Add(this.RegenerateDailyEditor);
        this.DailyPanel.Controls.Add(this.RegenerateDailyRadioButton);
        this.DailyPanel.Controls.Add(this.WeekendsRadioButton);
        this.DailyPanel.Controls.Add(this.WeekdaysRadioButton);
        this.DailyPanel.Controls.Add(this.DaysLabel);
        this.DailyPanel.Controls.Add(this.DailyEditor);
        this.DailyPanel.Controls.Add(this.EveryRadioButton);
        this.DailyPanel.Controls.Add(this.RegenerateDailyLabel);
        this.DailyPanel.Location = new System.Drawing.Point(96, 16);
        this.DailyPanel.Name = StringDecryptor.Decrypt("ᓖᒭᓊᓒᓕᓢᒹᓊᓗᓎᓕ");
        this.DailyPanel.Size = new System.Drawing.Size(428, 128);
        this.DailyPanel.TabIndex = 5;
        // 
        // RegenerateDailyEditor
        // 
        this.RegenerateDailyEditor.Location = new System.Drawing.Point(140, 92);
        this.RegenerateDailyEditor.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒭᓊᓒᓕᓢᒹᓎᓛᓒᓘᓍᒮᓍᓒᓝᓘᓛ");
        this.RegenerateDailyEditor.Size = new System.Drawing.Size(36, 20);
        this.RegenerateDailyEditor.TabIndex = 6;
        this.RegenerateDailyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.RegenerateDailyEditor.TextChanged += new System.EventHandler(this.RegenerateDailyTextChanged);
        // 
        // RegenerateDailyRadioButton
        // 
        this.RegenerateDailyRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.RegenerateDailyRadioButton.Location = new System.Drawing.Point(12, 92);
        this.RegenerateDailyRadioButton.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒭᓊᓒᓕᓢᒻᓊᓍᓒᓘ");
        this.RegenerateDailyRadioButton.Size = new System.Drawing.Size(140, 24);
        this.RegenerateDailyRadioButton.TabIndex = 5;
        this.RegenerateDailyRadioButton.Text = StringDecryptor.Decrypt("ᒻᓎᒏᓐᓎᓗᓎᓛᓊᓝᓎᒉᓗᓎᓠᒉᓒᓝᓎᓖ");
        this.RegenerateDailyRadioButton.CheckedChanged += new System.EventHandler(this.RegenerateDailyCheckedChanged);
        // 
        // WeekendsRadioButton
        // 
        this.WeekendsRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.WeekendsRadioButton.Location = new System.Drawing.Point(12, 64);
        this.WeekendsRadioButton.Name = StringDecryptor.Decrypt("ᓖᒭᓊᓒᓕᓢᓈᒮᓟᓎᓛᓢᓀᓎᓎᓔᓎᓗᓍᒻᓊᓍᓒᓘ");
        this.WeekendsRadioButton.Size = new System.Drawing.Size(112, 24);
        this.WeekendsRadioButton.TabIndex = 2;
        this.WeekendsRadioButton.Text = StringDecryptor.Decrypt("ᒮᓟᓎᓛᓢᒉᓀᓎᓎᓔᒏᓎᓗᓍ");
        // 
        // WeekdaysRadioButton
        // 
        this.WeekdaysRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.WeekdaysRadioButton.Location = new System.Drawing.Point(12, 36);
        this.WeekdaysRadioButton.Name = StringDecryptor.Decrypt("ᓖᒭᓊᓒᓕᓢᓈᒮᓟᓎᓛᓢᓀᓎᓎᓔᓍᓊᓢᒻᓊᓍᓒᓘ");
        this.WeekdaysRadioButton.Size = new System.Drawing.Size(112, 24);
        this.WeekdaysRadioButton.TabIndex = 1;
        this.WeekdaysRadioButton.Text = StringDecryptor.Decrypt("ᒮᓟᓎᓛᓢᒉᓀᓎᓎᒏᓔᓍᓊᓢ");
        // 
        // DaysLabel
        // 
        this.DaysLabel.Location = new System.Drawing.Point(112, 8);
        this.DaysLabel.Name = StringDecryptor.Decrypt("ᓖᒭᓊᓒᓕᓢᓈᒮᓟᓎᓛᓢᓁᒭᓊᓢᓜᒵᓊᓋᓎᓕ");
        this.DaysLabel.Size = new System.Drawing.Size(44, 20);
        this.DaysLabel.TabIndex = 4;
        this.DaysLabel.Text = StringDecryptor.Decrypt("ᓍᓊᓢᒑᓜᒒ");
        this.DaysLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // DailyEditor
        // 
        this.DailyEditor.Location = new System.Drawing.Point(68, 8);
        this.DailyEditor.Name = StringDecryptor.Decrypt("ᓖᒭᓊᓒᓕᓢᓈᒮᓟᓎᓛᓢᓁᒭᓊᓢᓜᒮᓍᓒᓝᓘᓛ");
        this.DailyEditor.Size = new System.Drawing.Size(36, 20);
        this.DailyEditor.TabIndex = 3;
        this.DailyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.DailyEditor.TextChanged += new System.EventHandler(this.DailyEditorTextChanged);
        // 
        // EveryRadioButton
        // 
        this.EveryRadioButton.Checked = true;
        this.EveryRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.EveryRadioButton.Location = new System.Drawing.Point(12, 8);
        this.EveryRadioButton.Name = StringDecryptor.Decrypt("ᓖᒭᓊᓒᓕᓢᓈᒮᓟᓎᓛᓢᓁᒭᓊᓢᒻᓊᓍᓒᓘ");
        this.EveryRadioButton.Size = new System.Drawing.Size(56, 20);
        this.EveryRadioButton.TabIndex = 0;
        this.EveryRadioButton.TabStop = true;
        this.EveryRadioButton.Text = StringDecryptor.Decrypt("ᒮᒏᓟᓎᓛᓢ");
        // 
        // RegenerateDailyLabel
        // 
        this.RegenerateDailyLabel.Location = new System.Drawing.Point(180, 92);
        this.RegenerateDailyLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒛ");
        this.RegenerateDailyLabel.Size = new System.Drawing.Size(204, 20);
        this.RegenerateDailyLabel.TabIndex = 7;
        this.RegenerateDailyLabel.Text = StringDecryptor.Decrypt("ᓍᓊᓢᒑᓜᒒᒉᓊᓏᓝᓎᓛᒉᓎᓊᓌᓑᒉᓒᓗᓜᓝᓊᓗᓌᓎᒉᓒᓜᒉᓌᓘᓖᓙᓕᓎᓝᓎᓍ");
        this.RegenerateDailyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // YearlyPanel
        // 
        this.YearlyPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.YearlyPanel.Controls.Add(this.RegenerateYearlyEditor);
        this.YearlyPanel.Controls.Add(this.RegenerateYearlyRadioButton);
        this.YearlyPanel.Controls.Add(this.RegenerateYearlyLabel);
        this.YearlyPanel.Controls.Add(this.YearlyFloatingMonthCombo);
        this.YearlyPanel.Controls.Add(this.YearlyOfLabel);
        this.YearlyPanel.Controls.Add(this.YearlyWeekdayCombo);
        this.YearlyPanel.Controls.Add(this.YearlyWeekCombo);
        this.YearlyPanel.Controls.Add(this.YearlyFloatingRadioButton);
        this.YearlyPanel.Controls.Add(this.YearlyDayEditor);
        this.YearlyPanel.Controls.Add(this.YearlyMonthCombo);
        this.YearlyPanel.Controls.Add(this.YearlyDateRadioButton);
        this.YearlyPanel.Location = new System.Drawing.Point(96, 16);
        this.YearlyPanel.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᒹᓊᓗᓎᓕ");
        this.YearlyPanel.Size = new System.Drawing.Size(428, 128);
        this.YearlyPanel.TabIndex = 4;
        // 
        // RegenerateYearlyEditor
        // 
        this.RegenerateYearlyEditor.Location = new System.Drawing.Point(160, 76);
        this.RegenerateYearlyEditor.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᓂᓎᓊᓛᓕᓢᒹᓎᓛᓒᓘᓍᒮᓍᓒᓝᓘᓛ");
        this.RegenerateYearlyEditor.Size = new System.Drawing.Size(36, 20);
        this.RegenerateYearlyEditor.TabIndex = 9;
        this.RegenerateYearlyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.RegenerateYearlyEditor.TextChanged += new System.EventHandler(this.RegenerateYearlyTextChanged);
        // 
        // RegenerateYearlyRadioButton
        // 
        this.RegenerateYearlyRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.RegenerateYearlyRadioButton.Location = new System.Drawing.Point(12, 76);
        this.RegenerateYearlyRadioButton.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᓂᓎᓊᓛᓕᓢᒻᓊᓍᓒᓘ");
        this.RegenerateYearlyRadioButton.Size = new System.Drawing.Size(140, 24);
        this.RegenerateYearlyRadioButton.TabIndex = 8;
        this.RegenerateYearlyRadioButton.Text = StringDecryptor.Decrypt("ᒻᓎᒏᓐᓎᓗᓎᓛᓊᓝᓎᒉᓗᓎᓠᒉᓒᓝᓎᓖ");
        this.RegenerateYearlyRadioButton.CheckedChanged += new System.EventHandler(this.RegenerateYearlyCheckedChanged);
        // 
        // RegenerateYearlyLabel
        // 
        this.RegenerateYearlyLabel.Location = new System.Drawing.Point(200, 76);
        this.RegenerateYearlyLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒜ");
        this.RegenerateYearlyLabel.Size = new System.Drawing.Size(208, 20);
        this.RegenerateYearlyLabel.TabIndex = 10;
        this.RegenerateYearlyLabel.Text = StringDecryptor.Decrypt("ᓢᓎᓊᓛᒑᓜᒒᒉᓊᓏᓝᓎᓛᒉᓎᓊᓌᓑᒉᓒᓗᓜᓝᓊᓗᓌᓎᒉᓒᓜᒉᓌᓘᓖᓙᓕᓎᓝᓎᓍ");
        this.RegenerateYearlyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // YearlyFloatingMonthCombo
        // 
        this.YearlyFloatingMonthCombo.SetEscapeClosesDropDown(true);
        this.YearlyFloatingMonthCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.YearlyFloatingMonthCombo.Location = new System.Drawing.Point(288, 40);
        this.YearlyFloatingMonthCombo.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᓈᒸᓏᒶᓘᓗᓝᓑ");
        this.YearlyFloatingMonthCombo.Size = new System.Drawing.Size(121, 21);
        this.YearlyFloatingMonthCombo.TabIndex = 7;
        this.YearlyFloatingMonthCombo.ValueChanged += new System.EventHandler(this.YearlyFloatingChanged);
        // 
        // YearlyOfLabel
        // 
        this.YearlyOfLabel.Location = new System.Drawing.Point(268, 40);
        this.YearlyOfLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒚ");
        this.YearlyOfLabel.Size = new System.Drawing.Size(16, 23);
        this.YearlyOfLabel.TabIndex = 6;
        this.YearlyOfLabel.Text = StringDecryptor.Decrypt("ᓘᓏ");
        this.YearlyOfLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // YearlyWeekdayCombo
        // 
        this.YearlyWeekdayCombo.SetEscapeClosesDropDown(true);
        this.YearlyWeekdayCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.YearlyWeekdayCombo.Location = new System.Drawing.Point(160, 40);
        this.YearlyWeekdayCombo.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᓈᓀᓎᓎᓔᓍᓊᓢᒬᓘᓖᓋᓘ");
        this.YearlyWeekdayCombo.Size = new System.Drawing.Size(104, 21);
        this.YearlyWeekdayCombo.TabIndex = 5;
        this.YearlyWeekdayCombo.ValueChanged += new System.EventHandler(this.YearlyFloatingChanged);
        // 
        // YearlyWeekCombo
        // 
        this.YearlyWeekCombo.SetEscapeClosesDropDown(true);
        this.YearlyWeekCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.YearlyWeekCombo.Location = new System.Drawing.Point(72, 40);
        this.YearlyWeekCombo.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᓈᓀᓎᓎᓔᒬᓘᓖᓋᓘ");
        this.YearlyWeekCombo.Size = new System.Drawing.Size(84, 21);
        this.YearlyWeekCombo.TabIndex = 4;
        this.YearlyWeekCombo.ValueChanged += new System.EventHandler(this.YearlyFloatingChanged);
        // 
        // YearlyFloatingRadioButton
        // 
        this.YearlyFloatingRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.YearlyFloatingRadioButton.Location = new System.Drawing.Point(12, 40);
        this.YearlyFloatingRadioButton.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᓈᒽᓑᓎᒻᓊᓍᓒᓘ");
        this.YearlyFloatingRadioButton.Size = new System.Drawing.Size(56, 24);
        this.YearlyFloatingRadioButton.TabIndex = 3;
        this.YearlyFloatingRadioButton.Text = StringDecryptor.Decrypt("ᒽᓑᒏᓎ");
        // 
        // YearlyDayEditor
        // 
        this.YearlyDayEditor.Location = new System.Drawing.Point(204, 8);
        this.YearlyDayEditor.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᓈᒭᓊᓢᒮᓍᓒᓝᓘᓛ");
        this.YearlyDayEditor.Size = new System.Drawing.Size(48, 20);
        this.YearlyDayEditor.TabIndex = 2;
        this.YearlyDayEditor.TextChanged += new System.EventHandler(this.YearlyDateChanged);
        // 
        // YearlyMonthCombo
        // 
        this.YearlyMonthCombo.SetEscapeClosesDropDown(true);
        this.YearlyMonthCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.YearlyMonthCombo.Location = new System.Drawing.Point(72, 8);
        this.YearlyMonthCombo.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᓈᒶᓘᓗᓝᓑᒬᓘᓖᓋᓘ");
        this.YearlyMonthCombo.Size = new System.Drawing.Size(121, 21);
        this.YearlyMonthCombo.TabIndex = 1;
        this.YearlyMonthCombo.ValueChanged += new System.EventHandler(this.YearlyDateChanged);
        // 
        // YearlyDateRadioButton
        // 
        this.YearlyDateRadioButton.Checked = true;
        this.YearlyDateRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.YearlyDateRadioButton.Location = new System.Drawing.Point(12, 8);
        this.YearlyDateRadioButton.Name = StringDecryptor.Decrypt("ᓖᓂᓎᓊᓛᓕᓢᓈᒮᓟᓎᓛᓢᒻᓊᓍᓒᓘ");
        this.YearlyDateRadioButton.Size = new System.Drawing.Size(56, 21);
        this.YearlyDateRadioButton.TabIndex = 0;
        this.YearlyDateRadioButton.TabStop = true;
        this.YearlyDateRadioButton.Text = StringDecryptor.Decrypt("ᒮᒏᓟᓎᓛᓢ");
        // 
        // MonthlyPanel
        // 
        this.MonthlyPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.MonthlyPanel.Controls.Add(this.RegenerateMonthlyEditor);
        this.MonthlyPanel.Controls.Add(this.RegenerateMonthlyRadioButton);
        this.MonthlyPanel.Controls.Add(this.RegenerateMonthlyLabel);
        this.MonthlyPanel.Controls.Add(this.MonthlyWeekdayCombo);
        this.MonthlyPanel.Controls.Add(this.MonthlyWeekCombo);
        this.MonthlyPanel.Controls.Add(this.MonthlyFloatingRadioButton);
        this.MonthlyPanel.Controls.Add(this.MonthsLabel);
        this.MonthlyPanel.Controls.Add(this.MonthlyIntervalEditor);
        this.MonthlyPanel.Controls.Add(this.OfEveryLabel);
        this.MonthlyPanel.Controls.Add(this.MonthlyDayEditor);
        this.MonthlyPanel.Controls.Add(this.MonthlyDayRadioButton);
        this.MonthlyPanel.Controls.Add(this.FloatingOfEveryLabel);
        this.MonthlyPanel.Controls.Add(this.MonthlyFloatingIntervalEditor);
        this.MonthlyPanel.Controls.Add(this.FloatingMonthsLabel);
        this.MonthlyPanel.Location = new System.Drawing.Point(96, 16);
        this.MonthlyPanel.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᒹᓊᓗᓎᓕ");
        this.MonthlyPanel.Size = new System.Drawing.Size(428, 128);
        this.MonthlyPanel.TabIndex = 7;
        // 
        // RegenerateMonthlyEditor
        // 
        this.RegenerateMonthlyEditor.Location = new System.Drawing.Point(176, 72);
        this.RegenerateMonthlyEditor.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒶᓘᓗᓝᓑᓕᓢᒹᓎᓛᓒᓘᓍᒮᓍᓒᓝᓘᓛ");
        this.RegenerateMonthlyEditor.Size = new System.Drawing.Size(36, 20);
        this.RegenerateMonthlyEditor.TabIndex = 12;
        this.RegenerateMonthlyEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.RegenerateMonthlyEditor.TextChanged += new System.EventHandler(this.RegenerateMonthlyTextChanged);
        // 
        // RegenerateMonthlyRadioButton
        // 
        this.RegenerateMonthlyRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.RegenerateMonthlyRadioButton.Location = new System.Drawing.Point(12, 72);
        this.RegenerateMonthlyRadioButton.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒶᓘᓗᓝᓑᓕᓢᒻᓊᓍᓒᓘ");
        this.RegenerateMonthlyRadioButton.Size = new System.Drawing.Size(140, 24);
        this.RegenerateMonthlyRadioButton.TabIndex = 11;
        this.RegenerateMonthlyRadioButton.Text = StringDecryptor.Decrypt("ᒻᓎᒏᓐᓎᓗᓎᓛᓊᓝᓎᒉᓗᓎᓠᒉᓒᓝᓎᓖ");
        this.RegenerateMonthlyRadioButton.CheckedChanged += new System.EventHandler(this.RegenerateMonthlyCheckedChanged);
        // 
        // RegenerateMonthlyLabel
        // 
        this.RegenerateMonthlyLabel.Location = new System.Drawing.Point(216, 72);
        this.RegenerateMonthlyLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒝ");
        this.RegenerateMonthlyLabel.Size = new System.Drawing.Size(216, 20);
        this.RegenerateMonthlyLabel.TabIndex = 13;
        this.RegenerateMonthlyLabel.Text = StringDecryptor.Decrypt("ᓖᓘᓗᓝᓑᒑᓜᒒᒉᓊᓏᓝᓎᓛᒉᓎᓊᓌᓑᒉᓒᓗᓜᓝᓊᓗᓌᓎᒉᓒᓜᒉᓌᓘᓖᓙᓕᓎᓝᓎᓍ");
        this.RegenerateMonthlyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // MonthlyWeekdayCombo
        // 
        this.MonthlyWeekdayCombo.SetEscapeClosesDropDown(true);
        this.MonthlyWeekdayCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.MonthlyWeekdayCombo.Location = new System.Drawing.Point(172, 36);
        this.MonthlyWeekdayCombo.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒶᓘᓗᓝᓑᒭᓊᓢᒬᓘᓖᓋᓘ");
        this.MonthlyWeekdayCombo.Size = new System.Drawing.Size(104, 21);
        this.MonthlyWeekdayCombo.TabIndex = 7;
        this.MonthlyWeekdayCombo.ValueChanged += new System.EventHandler(this.MonthlyFloatingChanged);
        // 
        // MonthlyWeekCombo
        // 
        this.MonthlyWeekCombo.SetEscapeClosesDropDown(true);
        this.MonthlyWeekCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.MonthlyWeekCombo.Location = new System.Drawing.Point(84, 36);
        this.MonthlyWeekCombo.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒶᓘᓗᓝᓑᓀᓎᓎᓔᒬᓘᓖᓋᓘ");
        this.MonthlyWeekCombo.Size = new System.Drawing.Size(84, 21);
        this.MonthlyWeekCombo.TabIndex = 6;
        this.MonthlyWeekCombo.ValueChanged += new System.EventHandler(this.MonthlyFloatingChanged);
        // 
        // MonthlyFloatingRadioButton
        // 
        this.MonthlyFloatingRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.MonthlyFloatingRadioButton.Location = new System.Drawing.Point(12, 36);
        this.MonthlyFloatingRadioButton.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒸᓗᒽᓑᓎᒻᓊᓍᓒᓘ");
        this.MonthlyFloatingRadioButton.Size = new System.Drawing.Size(68, 21);
        this.MonthlyFloatingRadioButton.TabIndex = 5;
        this.MonthlyFloatingRadioButton.Text = StringDecryptor.Decrypt("ᒸᓗᒉᓝᓑᒏᓎ");
        // 
        // MonthsLabel
        // 
        this.MonthsLabel.Location = new System.Drawing.Point(232, 8);
        this.MonthsLabel.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒶᓘᓗᓝᓑᓜᒵᓊᓋᓎᓕ");
        this.MonthsLabel.Size = new System.Drawing.Size(60, 20);
        this.MonthsLabel.TabIndex = 4;
        this.MonthsLabel.Text = StringDecryptor.Decrypt("ᓖᓘᓗᓝᓑᒑᓜᒒ");
        this.MonthsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // MonthlyIntervalEditor
        // 
        this.MonthlyIntervalEditor.Location = new System.Drawing.Point(192, 8);
        this.MonthlyIntervalEditor.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒸᓏᒮᓟᓎᓛᓢᒮᓍᓒᓝᓘᓛ");
        this.MonthlyIntervalEditor.Size = new System.Drawing.Size(32, 20);
        this.MonthlyIntervalEditor.TabIndex = 3;
        this.MonthlyIntervalEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.MonthlyIntervalEditor.TextChanged += new System.EventHandler(this.MonthlyDayChanged);
        // 
        // OfEveryLabel
        // 
        this.OfEveryLabel.Location = new System.Drawing.Point(140, 8);
        this.OfEveryLabel.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒸᓏᒮᓟᓎᓛᓢᒵᓊᓋᓎᓕ");
        this.OfEveryLabel.Size = new System.Drawing.Size(48, 20);
        this.OfEveryLabel.TabIndex = 2;
        this.OfEveryLabel.Text = StringDecryptor.Decrypt("ᓘᓏᒉᓎᓟᓎᓛᓢ");
        this.OfEveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // MonthlyDayEditor
        // 
        this.MonthlyDayEditor.Location = new System.Drawing.Point(84, 8);
        this.MonthlyDayEditor.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒸᓗᒭᓊᓢᒮᓍᓒᓝᓘᓛ");
        this.MonthlyDayEditor.Size = new System.Drawing.Size(48, 20);
        this.MonthlyDayEditor.TabIndex = 1;
        this.MonthlyDayEditor.TextChanged += new System.EventHandler(this.MonthlyDayChanged);
        // 
        // MonthlyDayRadioButton
        // 
        this.MonthlyDayRadioButton.Checked = true;
        this.MonthlyDayRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.MonthlyDayRadioButton.Location = new System.Drawing.Point(12, 8);
        this.MonthlyDayRadioButton.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒸᓗᒭᓊᓢᒻᓊᓍᓒᓘ");
        this.MonthlyDayRadioButton.Size = new System.Drawing.Size(68, 20);
        this.MonthlyDayRadioButton.TabIndex = 0;
        this.MonthlyDayRadioButton.TabStop = true;
        this.MonthlyDayRadioButton.Text = StringDecryptor.Decrypt("ᒏᒸᓗᒉᓍᓊᓢ");
        // 
        // FloatingOfEveryLabel
        // 
        this.FloatingOfEveryLabel.Location = new System.Drawing.Point(280, 36);
        this.FloatingOfEveryLabel.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒸᓏᒮᓟᓎᓛᓢᒛᒵᓊᓋᓎᓕ");
        this.FloatingOfEveryLabel.Size = new System.Drawing.Size(48, 20);
        this.FloatingOfEveryLabel.TabIndex = 8;
        this.FloatingOfEveryLabel.Text = StringDecryptor.Decrypt("ᓘᓏᒉᓎᓟᓎᓛᓢ");
        this.FloatingOfEveryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // MonthlyFloatingIntervalEditor
        // 
        this.MonthlyFloatingIntervalEditor.Location = new System.Drawing.Point(332, 36);
        this.MonthlyFloatingIntervalEditor.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒸᓏᒮᓟᓎᓛᓢᒛᒮᓍᓒᓝᓘᓛ");
        this.MonthlyFloatingIntervalEditor.Size = new System.Drawing.Size(32, 20);
        this.MonthlyFloatingIntervalEditor.TabIndex = 9;
        this.MonthlyFloatingIntervalEditor.Text = StringDecryptor.Decrypt("ᒚ");
        this.MonthlyFloatingIntervalEditor.TextChanged += new System.EventHandler(this.MonthlyFloatingChanged);
        // 
        // FloatingMonthsLabel
        // 
        this.FloatingMonthsLabel.Location = new System.Drawing.Point(372, 36);
        this.FloatingMonthsLabel.Name = StringDecryptor.Decrypt("ᓖᒶᓘᓗᓝᓑᓕᓢᓈᒶᓘᓗᓝᓑᓜᒛᒵᓊᓋᓎᓕ");
        this.FloatingMonthsLabel.Size = new System.Drawing.Size(52, 20);
        this.FloatingMonthsLabel.TabIndex = 10;
        this.FloatingMonthsLabel.Text = StringDecryptor.Decrypt("ᓖᓘᓗᓝᓑᒑᓜᒒ");
        this.FloatingMonthsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // RecurrenceRangeGroup
        // 
        this.RecurrenceRangeGroup.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.RecurrenceRangeGroup.Controls.Add(this.DateByEditor);
        this.RecurrenceRangeGroup.Controls.Add(this.ByRadioButton);
        this.RecurrenceRangeGroup.Controls.Add(this.OccurrencesLabel);
        this.RecurrenceRangeGroup.Controls.Add(this.AfterEditor);
        this.RecurrenceRangeGroup.Controls.Add(this.AfterRadioButton);
        this.RecurrenceRangeGroup.Controls.Add(this.NoEndDateRadioButton);
        this.RecurrenceRangeGroup.Controls.Add(this.StartDateEditor);
        this.RecurrenceRangeGroup.Controls.Add(this.StartLabel);
        this.RecurrenceRangeGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.RecurrenceRangeGroup.Location = new System.Drawing.Point(4, 172);
        this.RecurrenceRangeGroup.Name = StringDecryptor.Decrypt("ᓖᒻᓊᓗᓐᓎᒰᓛᓘᓞᓙᒫᓘᓡ");
        this.RecurrenceRangeGroup.Size = new System.Drawing.Size(532, 120);
        this.RecurrenceRangeGroup.TabIndex = 1;
        this.RecurrenceRangeGroup.TabStop = false;
        this.RecurrenceRangeGroup.Text = StringDecryptor.Decrypt("ᒻᓊᓗᓐᓎ");
        // 
        // DateByEditor
        // 
        this.DateByEditor.SetAllowNull(true);
        this.DateByEditor.Location = new System.Drawing.Point(336, 88);
        this.DateByEditor.Name = StringDecryptor.Decrypt("ᓖᒮᓗᓍᒭᓊᓝᓎᒮᓍᓒᓝᓘᓛᓈᒻᓊᓗᓐᓎ");
        this.DateByEditor.NullText = StringDecryptor.Decrypt("ᒷᓘᓗᓎ");
        this.DateByEditor.Size = new System.Drawing.Size(156, 21);
        this.DateByEditor.TabIndex = 7;
        this.DateByEditor.ValueChanged += new System.EventHandler(this.DateByEditorValueChanged);
        // 
        // ByRadioButton
        // 
        this.ByRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ByRadioButton.Location = new System.Drawing.Point(236, 88);
        this.ByRadioButton.Name = StringDecryptor.Decrypt("ᓖᒮᓗᓍᒫᓢᒭᓊᓝᓎᒻᓊᓍᓒᓘᓈᒻᓊᓗᓐᓎ");
        this.ByRadioButton.Size = new System.Drawing.Size(92, 24);
        this.ByRadioButton.TabIndex = 4;
        this.ByRadioButton.Text = StringDecryptor.Decrypt("ᒮᓗᓍᒉᓍᓊᒏᓝᓎᒣ");
        // 
        // OccurrencesLabel
        // 
        this.OccurrencesLabel.Location = new System.Drawing.Point(388, 56);
        this.OccurrencesLabel.Name = StringDecryptor.Decrypt("ᓖᒸᓌᓌᓞᓛᓛᓎᓗᓌᓎᓜᒵᓊᓋᓎᓕᓈᒻᓊᓗᓐᓎ");
        this.OccurrencesLabel.Size = new System.Drawing.Size(100, 23);
        this.OccurrencesLabel.TabIndex = 6;
        this.OccurrencesLabel.Text = StringDecryptor.Decrypt("ᓘᓌᓌᓞᓛᓛᓎᓗᓌᓎᓜ");
        this.OccurrencesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // AfterEditor
        // 
        this.AfterEditor.Location = new System.Drawing.Point(336, 56);
        this.AfterEditor.Name = StringDecryptor.Decrypt("ᓖᒮᓗᓍᒪᓏᓝᓎᓛᒮᓍᓒᓝᓘᓛᓈᒻᓊᓗᓐᓎ");
        this.AfterEditor.Size = new System.Drawing.Size(44, 20);
        this.AfterEditor.TabIndex = 5;
        this.AfterEditor.TextChanged += new System.EventHandler(this.AfterEditorTextChanged);
        // 
        // AfterRadioButton
        // 
        this.AfterRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.AfterRadioButton.Location = new System.Drawing.Point(236, 56);
        this.AfterRadioButton.Name = StringDecryptor.Decrypt("ᓖᒮᓗᓍᒪᓏᓝᓎᓛᒻᓊᓍᓒᓘᓈᒻᓊᓗᓐᓎ");
        this.AfterRadioButton.Size = new System.Drawing.Size(92, 24);
        this.AfterRadioButton.TabIndex = 3;
        this.AfterRadioButton.Text = StringDecryptor.Decrypt("ᒮᓗᓍᒉᒏᓊᓏᓝᓎᓛᒣ");
        // 
        // NoEndDateRadioButton
        // 
        this.NoEndDateRadioButton.Checked = true;
        this.NoEndDateRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.NoEndDateRadioButton.Location = new System.Drawing.Point(236, 24);
        this.NoEndDateRadioButton.Name = StringDecryptor.Decrypt("ᓖᒷᓘᒮᓗᓍᒻᓊᓍᓒᓘᓈᒻᓊᓗᓐᓎ");
        this.NoEndDateRadioButton.Size = new System.Drawing.Size(92, 24);
        this.NoEndDateRadioButton.TabIndex = 2;
        this.NoEndDateRadioButton.TabStop = true;
        this.NoEndDateRadioButton.Text = StringDecryptor.Decrypt("ᒏᒷᓘᒉᓎᓗᓍᒉᓍᓊᓝᓎ");
        // 
        // StartDateEditor
        // 
        this.StartDateEditor.SetAllowNull(true);
        this.StartDateEditor.Location = new System.Drawing.Point(44, 24);
        this.StartDateEditor.Name = StringDecryptor.Decrypt("ᓖᒼᓝᓊᓛᓝᒭᓊᓝᓎᒮᓍᓒᓝᓘᓛᓈᒻᓊᓗᓐᓎ");
        this.StartDateEditor.NullText = StringDecryptor.Decrypt("ᒷᓘᓗᓎ");
        this.StartDateEditor.Size = new System.Drawing.Size(160, 21);
        this.StartDateEditor.TabIndex = 1;
        // 
        // StartLabel
        // 
        this.StartLabel.Location = new System.Drawing.Point(8, 24);
        this.StartLabel.Name = StringDecryptor.Decrypt("ᓖᒼᓝᓊᓛᓝᒵᓊᓋᓎᓕᓈᒻᓊᓗᓐᓎ");
        this.StartLabel.Size = new System.Drawing.Size(32, 20);
        this.StartLabel.TabIndex = 0;
        this.StartLabel.Text = StringDecryptor.Decrypt("ᒏᒼᓝᓊᓛᓝᒣ");
        this.StartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // OkButton
        // 
        this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.OkButton.Location = new System.Drawing.Point(120, 300);
        this.OkButton.Name = StringDecryptor.Decrypt("ᓖᒸᓔᒫᓞᓝᓝᓘᓗ");
        this.OkButton.Size = new System.Drawing.Size(75, 23);
        this.OkButton.TabIndex = 2;
        this.OkButton.Text = StringDecryptor.Decrypt("ᒏᒸᒴ");
        this.OkButton.Click += new System.EventHandler(this.OnOK);
        // 
        // CancelDialogButton
        // 
        this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.CancelDialogButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.CancelDialogButton.Location = new System.Drawing.Point(212, 300);
        this.CancelDialogButton.Name = StringDecryptor.Decrypt("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
        this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
        this.CancelDialogButton.TabIndex = 3;
        this.CancelDialogButton.Text = StringDecryptor.Decrypt("ᒏᒬᓊᓗᓌᓎᓕ");
        // 
        // DeleteButton
        // 
        this.DeleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.DeleteButton.Location = new System.Drawing.Point(304, 300);
        this.DeleteButton.Name = StringDecryptor.Decrypt("ᓖᒻᓎᓖᓘᓟᓎᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒫᓞᓝᓝᓘᓗ");
        this.DeleteButton.Size = new System.Drawing.Size(124, 23);
        this.DeleteButton.TabIndex = 4;
        this.DeleteButton.Text = StringDecryptor.Decrypt("ᒏᒻᓎᓖᓘᓟᓎᒉᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ");
        this.DeleteButton.Click += new System.EventHandler(this.OnDelete);
        // 
        // RecurrenceDialog
        // 
        this.AcceptButton = this.OkButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.CancelDialogButton;
        this.ClientSize = new System.Drawing.Size(548, 329);
        this.ControlBox = false;
        this.Controls.Add(this.DeleteButton);
        this.Controls.Add(this.CancelDialogButton);
        this.Controls.Add(this.OkButton);
        this.Controls.Add(this.RecurrenceRangeGroup);
        this.Controls.Add(this.RecurrenceGroup);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecryptor.Decrypt("ᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒭᓒᓊᓕᓘᓐ");
        this.Text = StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎ");
        this.RecurrenceGroup.ResumeLayout(false);
        this.WeeklyPanel.ResumeLayout(false);
        this.WeeklyPanel.PerformLayout();
        this.DailyPanel.ResumeLayout(false);
        this.DailyPanel.PerformLayout();
        this.YearlyPanel.ResumeLayout(false);
        this.YearlyPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.YearlyFloatingMonthCombo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.YearlyWeekdayCombo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.YearlyWeekCombo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.YearlyMonthCombo)).EndInit();
        this.MonthlyPanel.ResumeLayout(false);
        this.MonthlyPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.MonthlyWeekdayCombo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MonthlyWeekCombo)).EndInit();
        this.RecurrenceRangeGroup.ResumeLayout(false);
        this.RecurrenceRangeGroup.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.DateByEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.StartDateEditor)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Handles a click to the OK button.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void OnOK(object sender, EventArgs e) {
        // On failure, DialogResult is left unset, so the dialog stays open with focus on the
        // faulty field.
        if (this.TrySaveRecurrence(this.recurrence, true)) {
            // Setting DialogResult closes a form shown as a dialog. The caller's rule has already
            // been changed in place by TrySaveRecurrence, since this.recurrence is the object
            // passed to the constructor.
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Handles a click to the remove recurrence button.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void OnDelete(object sender, EventArgs e) {
        // Delete also closes with OK. Callers tell it apart from a save through
        // RegenerateRequested, which returns this flag. The rule itself is not saved on this path.
        this.isDeleteApproved = true;
        // No validation runs on this path, so the controls may hold invalid values when the dialog
        // closes this way.
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Handles a click to the daily button.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void OnDailyClick(object sender, EventArgs e) {
        // All four panels share one location and size, so the chosen one is brought to the front
        // and the others are hidden.
        this.DailyPanel.BringToFront();
        // Visibility is set explicitly for all four panels, so whichever panel was shown before is
        // hidden.
        this.DailyPanel.Visible = true;
        this.WeeklyPanel.Visible = false;
        this.MonthlyPanel.Visible = false;
        this.YearlyPanel.Visible = false;
        // Re-evaluates the end-by-date controls for the newly selected pattern. For example, with
        // weekly regeneration chosen and the user then clicking Daily with the every-N-days option
        // checked, the weekly regenerate option stays checked in its hidden panel but no longer
        // counts, so the by-date choice is enabled again.
        this.UpdateEndByDateState();
    }

    /// <summary>
    /// Handles a click to the weekly button.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void OnWeeklyClick(object sender, EventArgs e) {
        this.WeeklyPanel.BringToFront();
        this.WeeklyPanel.Visible = true;
        this.DailyPanel.Visible = false;
        this.MonthlyPanel.Visible = false;
        this.YearlyPanel.Visible = false;
        // Same check as for the daily click, now reading the weekly panel's regenerate option.
        this.UpdateEndByDateState();
    }

    /// <summary>
    /// Handles a click to the monthly button.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void OnMonthlyClick(object sender, EventArgs e) {
        this.MonthlyPanel.BringToFront();
        this.MonthlyPanel.Visible = true;
        this.DailyPanel.Visible = false;
        this.WeeklyPanel.Visible = false;
        this.YearlyPanel.Visible = false;
        // Same check as for the daily click, now reading the monthly panel's regenerate option.
        this.UpdateEndByDateState();
    }

    /// <summary>
    /// Handles a click to the yearly button.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void OnYearlyClick(object sender, EventArgs e) {
        this.YearlyPanel.BringToFront();
        this.YearlyPanel.Visible = true;
        this.DailyPanel.Visible = false;
        this.WeeklyPanel.Visible = false;
        this.MonthlyPanel.Visible = false;
        // Same check as for the daily click, now reading the yearly panel's regenerate option.
        this.UpdateEndByDateState();
    }

    /// <summary>
    /// Enables the end-by-date choice unless the chosen pattern uses regeneration.
    /// </summary>
    private void UpdateEndByDateState() {
        // A regenerate option counts only when its pattern radio is checked, because options in
        // hidden panels keep their Checked state.
        bool regenerate = (this.DailyRadioButton.Checked && this.RegenerateDailyRadioButton.Checked)
            || (this.WeeklyRadioButton.Checked && this.RegenerateWeeklyRadioButton.Checked)
            || (this.MonthlyRadioButton.Checked && this.RegenerateMonthlyRadioButton.Checked)
            || (this.YearlyRadioButton.Checked && this.RegenerateYearlyRadioButton.Checked);
        // A checked "by date" is moved to "no end" before the controls are disabled, so a
        // regenerate pattern is never left with a disabled range option selected.
        if (regenerate && this.ByRadioButton.Checked) {
            this.NoEndDateRadioButton.Checked = true;
        }
        // Both the radio and its date editor are toggled together, so the date cannot be edited
        // while the option is unavailable.
        this.ByRadioButton.Enabled = !regenerate;
        this.DateByEditor.Enabled = !regenerate;
    }

    /// <summary>
    /// Handles a daily interval change event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void DailyEditorTextChanged(object sender, EventArgs e) {
        // Typing an interval selects the option it belongs to, so the value that is saved matches
        // the field the user edited.
        this.EveryRadioButton.Checked = true;
    }

    /// <summary>
    /// Handles a yearly fixed date change event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void YearlyDateChanged(object sender, EventArgs e) {
        // Wired to both YearlyDayEditor and YearlyMonthCombo, so a change to either part of the
        // fixed date selects that option. It also fires while the dialog loads, before the change
        // handlers are hooked.
        this.YearlyDateRadioButton.Checked = true;
    }

    /// <summary>
    /// Handles a yearly floating day change event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void YearlyFloatingChanged(object sender, EventArgs e) {
        // Wired to all three floating combos, so choosing a week, weekday or month selects the
        // floating yearly option.
        this.YearlyFloatingRadioButton.Checked = true;
    }

    /// <summary>
    /// Handles a monthly fixed day change event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void MonthlyDayChanged(object sender, EventArgs e) {
        // Wired to both MonthlyDayEditor and MonthlyIntervalEditor, so editing the day or its
        // interval selects the fixed-day option.
        this.MonthlyDayRadioButton.Checked = true;
    }

    /// <summary>
    /// Handles a monthly floating day change event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void MonthlyFloatingChanged(object sender, EventArgs e) {
        // Wired to both monthly floating combos and MonthlyFloatingIntervalEditor, so any of the
        // three selects the floating option.
        this.MonthlyFloatingRadioButton.Checked = true;
    }

    /// <summary>
    /// Handles an occurrences count changed event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void AfterEditorTextChanged(object sender, EventArgs e) {
        // Programmatic updates during recomputation must not switch the range choice to "after".
        if (this.isRecomputing == false) {
            // If AfterRadioButton was not checked yet, its CheckedChanged handler from
            // AttachChangeHandlers runs RecomputeEndDate, so typing the first digit refreshes the
            // preview; later digits refresh it only when focus next enters a hooked control.
            this.AfterRadioButton.Checked = true;
        }
    }

    /// <summary>
    /// Handles an end date changed event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void DateByEditorValueChanged(object sender, EventArgs e) {
        // Programmatic updates during recomputation must not switch the range choice to "by date".
        if (this.isRecomputing == false) {
            // Checking "by date" here also runs RecomputeEndDate through the radio's
            // CheckedChanged handler, which then returns early because the user's date takes
            // priority.
            this.ByRadioButton.Checked = true;
        }
    }

    /// <summary>
    /// Handles a change of any control.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void OnControlChanged(object sender, EventArgs e) {
        // Every hooked control change revalidates silently and refreshes the end date preview.
        this.RecomputeEndDate();
    }

    /// <summary>
    /// Handles a weekly regenerate checked event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void RegenerateWeeklyCheckedChanged(object sender, EventArgs e) {
        // A regenerate pattern cannot end by a date. A checked "by date" falls back to "no end",
        // and that option is disabled until another pattern option is chosen.
        if (this.RegenerateWeeklyRadioButton.Checked) {
            // Checking the weekly regenerate option, by click, by typing a count or during
            // loading, removes the end-by-date choice.
            if (this.ByRadioButton.Checked) {
                // Checking "no end" unchecks ByRadioButton, since the range options share one
                // group box, and its CheckedChanged handler refreshes the preview.
                this.NoEndDateRadioButton.Checked = true;
            }
            this.ByRadioButton.Enabled = false;
            this.DateByEditor.Enabled = false;
        } else {
            // This branch runs when the option is unchecked, and re-enables the by-date controls
            // without looking at the other regenerate options; UpdateEndByDateState does that
            // check on pattern clicks.
            this.ByRadioButton.Enabled = true;
            this.DateByEditor.Enabled = true;
        }
    }

    /// <summary>
    /// Handles a daily regenerate checked event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void RegenerateDailyCheckedChanged(object sender, EventArgs e) {
        // The same rule as the weekly regenerate option: no end date for daily regeneration.
        if (this.RegenerateDailyRadioButton.Checked) {
            // Same sequence as the weekly handler: fall back from "by date" to "no end", then
            // disable the date choice.
            if (this.ByRadioButton.Checked) {
                this.NoEndDateRadioButton.Checked = true;
            }
            this.ByRadioButton.Enabled = false;
            this.DateByEditor.Enabled = false;
        } else {
            // Unchecking daily regeneration, for example by choosing every-N-days, makes the end
            // date available again.
            this.ByRadioButton.Enabled = true;
            this.DateByEditor.Enabled = true;
        }
    }

    /// <summary>
    /// Handles a yearly regenerate checked event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void RegenerateYearlyCheckedChanged(object sender, EventArgs e) {
        // The same rule as the weekly regenerate option: no end date for yearly regeneration.
        if (this.RegenerateYearlyRadioButton.Checked) {
            // Same sequence as the weekly handler, for the yearly regenerate option.
            if (this.ByRadioButton.Checked) {
                this.NoEndDateRadioButton.Checked = true;
            }
            this.ByRadioButton.Enabled = false;
            this.DateByEditor.Enabled = false;
        } else {
            // Unchecking yearly regeneration, for example by editing the fixed date, re-enables
            // the end date.
            this.ByRadioButton.Enabled = true;
            this.DateByEditor.Enabled = true;
        }
    }

    /// <summary>
    /// Handles a monthly regenerate checked event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void RegenerateMonthlyCheckedChanged(object sender, EventArgs e) {
        // The same rule as the weekly regenerate option: no end date for monthly regeneration.
        if (this.RegenerateMonthlyRadioButton.Checked) {
            // Same sequence as the weekly handler, for the monthly regenerate option.
            if (this.ByRadioButton.Checked) {
                this.NoEndDateRadioButton.Checked = true;
            }
            this.ByRadioButton.Enabled = false;
            this.DateByEditor.Enabled = false;
        } else {
            // Unchecking monthly regeneration, for example by editing the fixed day, re-enables
            // the end date.
            this.ByRadioButton.Enabled = true;
            this.DateByEditor.Enabled = true;
        }
    }

    /// <summary>
    /// Handles a monthly regeneration count change event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void RegenerateMonthlyTextChanged(object sender, EventArgs e) {
        // Editing the count selects the monthly regenerate option. That in turn disables the
        // end-by-date choice.
        this.RegenerateMonthlyRadioButton.Checked = true;
    }

    /// <summary>
    /// Handles a weekly regeneration count changed event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void RegenerateWeeklyTextChanged(object sender, EventArgs e) {
        // Editing the count selects the weekly regenerate option. That in turn disables the
        // end-by-date choice.
        this.RegenerateWeeklyRadioButton.Checked = true;
    }

    /// <summary>
    /// Handles a daily regeneration count changed event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void RegenerateDailyTextChanged(object sender, EventArgs e) {
        // Editing the count selects the daily regenerate option. That in turn disables the
        // end-by-date choice.
        this.RegenerateDailyRadioButton.Checked = true;
    }

    /// <summary>
    /// Handles a yearly regeneration count changed event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void RegenerateYearlyTextChanged(object sender, EventArgs e) {
        // Editing the count selects the yearly regenerate option. That in turn disables the
        // end-by-date choice.
        this.RegenerateYearlyRadioButton.Checked = true;
    }
    #endregion

    #endregion

    #region Data Fields

    // Required dialog variables
    private System.Windows.Forms.GroupBox RecurrenceGroup;
    /// <summary>
    /// The four pattern radios share RecurrenceGroup, so checking one unchecks the others; their
    /// Click handlers, not CheckedChanged, switch the panels.
    /// </summary>
    private System.Windows.Forms.RadioButton DailyRadioButton;
    private System.Windows.Forms.RadioButton WeeklyRadioButton;
    private System.Windows.Forms.RadioButton MonthlyRadioButton;
    private System.Windows.Forms.RadioButton YearlyRadioButton;
    private SeparatorBar PatternSeparator;
    /// <summary>
    /// All four pattern panels share one location and size inside RecurrenceGroup, which is why
    /// only one is visible at a time.
    /// </summary>
    private System.Windows.Forms.Panel DailyPanel;
    private System.Windows.Forms.RadioButton EveryRadioButton;
    private System.Windows.Forms.TextBox DailyEditor;
    private System.Windows.Forms.Label DaysLabel;
    private System.Windows.Forms.RadioButton WeekdaysRadioButton;
    private System.Windows.Forms.RadioButton WeekendsRadioButton;
    private System.Windows.Forms.Panel WeeklyPanel;
    private System.Windows.Forms.Label WeeksOnLabel;
    private System.Windows.Forms.CheckBox MondayCheckBox;
    private System.Windows.Forms.CheckBox TuesdayCheckBox;
    private System.Windows.Forms.CheckBox SundayCheckBox;
    private System.Windows.Forms.CheckBox WednesdayCheckBox;
    private System.Windows.Forms.CheckBox ThursdayCheckBox;
    private System.Windows.Forms.CheckBox FridayCheckBox;
    private System.Windows.Forms.CheckBox SaturdayCheckBox;
    private System.Windows.Forms.Panel MonthlyPanel;
    private System.Windows.Forms.RadioButton MonthlyDayRadioButton;
    private System.Windows.Forms.TextBox MonthlyDayEditor;
    private System.Windows.Forms.Label OfEveryLabel;
    private System.Windows.Forms.TextBox MonthlyIntervalEditor;
    private System.Windows.Forms.Label MonthsLabel;
    private System.Windows.Forms.RadioButton MonthlyFloatingRadioButton;
    /// <summary>
    /// The week and weekday combos carry enum values as item keys, read back through
    /// SelectedItem.DataValue.
    /// </summary>
    private AutoCompleteCombo MonthlyWeekCombo;
    private AutoCompleteCombo MonthlyWeekdayCombo;
    private System.Windows.Forms.Label FloatingOfEveryLabel;
    private System.Windows.Forms.TextBox MonthlyFloatingIntervalEditor;
    private System.Windows.Forms.Label FloatingMonthsLabel;
    private System.Windows.Forms.Panel YearlyPanel;
    private System.Windows.Forms.RadioButton YearlyDateRadioButton;
    /// <summary>
    /// The two month combos carry integer keys, cast to int when saving.
    /// </summary>
    private AutoCompleteCombo YearlyMonthCombo;
    private System.Windows.Forms.TextBox YearlyDayEditor;
    private System.Windows.Forms.RadioButton YearlyFloatingRadioButton;
    private AutoCompleteCombo YearlyWeekCombo;
    private AutoCompleteCombo YearlyWeekdayCombo;
    private System.Windows.Forms.Label YearlyOfLabel;
    private AutoCompleteCombo YearlyFloatingMonthCombo;
    private System.Windows.Forms.GroupBox RecurrenceRangeGroup;
    private System.Windows.Forms.Label StartLabel;
    /// <summary>
    /// The start date has no change handler; an edit reaches the preview when focus next enters a
    /// hooked control, because RecomputeEndDate reads this editor each time.
    /// </summary>
    private DateEditor StartDateEditor;
    private System.Windows.Forms.RadioButton NoEndDateRadioButton;
    private System.Windows.Forms.RadioButton AfterRadioButton;
    /// <summary>
    /// Read by both the save path, which rejects values below 1, and the preview, which parses
    /// without a fallback.
    /// </summary>
    private System.Windows.Forms.TextBox AfterEditor;
    private System.Windows.Forms.Label OccurrencesLabel;
    /// <summary>
    /// Written by the user and by RecomputeEndDate; the latter writes only while isRecomputing is
    /// true, so its value change does not select "by date".
    /// </summary>
    private DateEditor DateByEditor;
    private System.Windows.Forms.Button OkButton;
    private System.Windows.Forms.Button CancelDialogButton;
    private System.Windows.Forms.Button DeleteButton;
    /// <summary>
    /// Disabled whenever a regenerate option is active, by the regenerate handlers and by
    /// UpdateEndByDateState.
    /// </summary>
    private System.Windows.Forms.RadioButton ByRadioButton;
    private System.Windows.Forms.TextBox WeeklyEditor;
    private System.Windows.Forms.RadioButton RegenerateDailyRadioButton;
    private System.Windows.Forms.TextBox RegenerateDailyEditor;
    private System.Windows.Forms.Label RegenerateDailyLabel;
    private System.Windows.Forms.Label RegenerateYearlyLabel;
    private System.Windows.Forms.TextBox RegenerateYearlyEditor;
    private System.Windows.Forms.RadioButton RegenerateYearlyRadioButton;
    private System.Windows.Forms.Label RegenerateMonthlyLabel;
    private System.Windows.Forms.TextBox RegenerateMonthlyEditor;
    private System.Windows.Forms.RadioButton RegenerateMonthlyRadioButton;
    private System.Windows.Forms.Label RegenerateWeeklyLabel;
    private System.Windows.Forms.TextBox RegenerateWeeklyEditor;
    private System.Windows.Forms.RadioButton RegenerateWeeklyRadioButton;
    /// <summary>
    /// Checked by default in the designer; ResetToStartDate does not touch it, so a new weekly
    /// pattern starts as a fixed schedule.
    /// </summary>
    private System.Windows.Forms.RadioButton FixedScheduleRadioButton;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The recurrence being edited.
    /// </summary>
    private RecurrenceRule recurrence;

    /// <summary>
    /// A value indicating whether the remove button was pressed.
    /// </summary>
    private bool isDeleteApproved;

    /// <summary>
    /// A value indicating whether we are recomputing the end date.
    /// </summary>
    private bool isRecomputing;
    #endregion

}
