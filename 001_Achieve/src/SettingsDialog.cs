using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Printing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Achieve.Model;

public partial class SettingsDialog : System.Windows.Forms.Form {
    private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage sharedControlsPage;
    private Infragistics.Win.Misc.UltraButton okButton;
    private Infragistics.Win.Misc.UltraButton cancelButton;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl colorsTabPage;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private Infragistics.Win.UltraWinEditors.UltraColorPicker systemColorPicker;
    private Infragistics.Win.UltraWinEditors.UltraColorPicker calcColorPicker;
    private Infragistics.Win.UltraWinEditors.UltraColorPicker systemTextColorPicker;
    private Infragistics.Win.UltraWinEditors.UltraColorPicker calcTextColorPicker;
    private Infragistics.Win.Misc.UltraGroupBox colorsGroupBox;
    private Infragistics.Win.Misc.UltraGroupBox backupGroupBox;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox backupDirBox;
    private Infragistics.Win.Misc.UltraButton backupDirButton;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor automaticBackupCheck;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl fontsTabPage;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor flexCompletesCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor hilightTextBoxesCheck;
    private Infragistics.Win.UltraWinEditors.UltraFontNameEditor textFontEditor;
    private Infragistics.Win.UltraWinEditors.UltraFontNameEditor tableFontEditor;
    private System.Windows.Forms.Label label9;
    private AutoCompleteCombo textFontSizeCombo;
    private System.Windows.Forms.Label label10;
    private AutoCompleteCombo tableFontSizeCombo;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor updateCheckEdit;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor ManualUpdateCheckBtn;
    private System.Windows.Forms.Label label11;
    private Infragistics.Win.UltraWinEditors.UltraColorPicker systemTextBoxColorPicker;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor showBackupCheck;
    private System.Windows.Forms.NumericUpDown showBackupCountValue;
    private System.Windows.Forms.Label label12;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor timerCheckboxesCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor turnResultAreaCheck;
    private Infragistics.Win.Misc.UltraButton responsibleAreaButton;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl generalTabPage;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.NumericUpDown syncPeriodEdit;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.NumericUpDown calendarDaysEdit;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor syncAutomaticEdit;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor hideInactiveFoci;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor forceDateForwardCheck;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl backupTabPage;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor includeResponsibleColorEdit;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor includeFocusAreaColorEdit;
    private System.Windows.Forms.Label label15;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor showDayViewCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor showWorkWeekViewCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor showWeekViewCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor showMonthViewCheck;
    private System.Windows.Forms.TextBox hotKeyBox;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor unmanagedOutlookMaterialEdit;
    private System.Windows.Forms.Label label16;
    private AutoCompleteCombo timeZoneCombo;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl calendarTabPage;
    private ColumnList colorDefaultsGrid;
    private System.Windows.Forms.Label label17;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor turnEnabledCheck;
    private AutoCompleteCombo turnValueDisplay;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor calcResultAreaBtn;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor automaticResponsibleName;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor deleteEventsEdit;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl eventsTabPage;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor process_time_responsibility;
    private System.Windows.Forms.Label label18;
    private ColumnList fontDefaultsGrid;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor cmdZeroNumberTime;
    private Infragistics.Win.Misc.UltraButton responsibleEditButton;
    private Infragistics.Win.Misc.UltraButton recordEditorButton;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor hideResponsiblesWithNoTimes;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl syncTabPage;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor fe_time_responsibility;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor trackManagedEvent;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor unmanagedEventsWithFET;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor yearLimit;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor keepMyEventsOnly;
    private System.Windows.Forms.Label label19;
    private AutoCompleteCombo eventOwnerCombo;
    private Infragistics.Win.Misc.UltraButton keywordsButton;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.TextBox keywordsBox;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor makeOutlookWritableEdit;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor useFirstProjectNameSyncCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor keepSpouseEventsOnly;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor showBackupBtn;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor process_result_area;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl outlookTabPage;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.TextBox manualUpdateCheck_responsibility;
    private System.Windows.Forms.Label label22;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor syncTasksCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor syncNotesCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor syncContactsCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor syncAppointmentsCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor reminderCheck;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label24;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor lookbackCheck;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor snoozeCheck;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.Label label27;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor syncPrivateCheck;
    private System.Windows.Forms.LinkLabel helpLinkLabel;
    private System.ComponentModel.Container components;
    private DocumentModel preferences;
    /// <summary>
    /// The grids are filled after InitializeComponent has created them, and before LoadSettings
    /// pushes preference values into them.
    /// </summary>
    public SettingsDialog() {
        preferencesList = new ArrayList();
        InitializeComponent();
        colorDefaultsGrid.RefreshListValues();
        fontDefaultsGrid.Populate();
    }
    private ArrayList preferencesList;
    /// <summary>
    /// Copies every preference from prefState into the controls. prefState is kept so the helper
    /// editors opened from this dialog work on the same object.
    /// </summary>
    public void LoadSettings(DocumentModel prefState) {
        preferences = prefState;
        systemColorPicker.Color = prefState.SystemColor;
        calcColorPicker.Color = prefState.CalcColor;
        systemTextColorPicker.Color = prefState.SystemTextColor;
        calcTextColorPicker.Color = prefState.CalcTextColor;
        forceDateForwardCheck.Checked = prefState.ForceDateForward;
        AutomatedBackupSettings backups = prefState.AutomatedBackupSettings;
        automaticBackupCheck.Checked = backups.Enabled;
        backupDirBox.Text = backups.BackupPath;
        backupWarningEditor.SetBackupFileWarning(backups.BackupFileCountWarning);
        backupRotationDailyCheck.SetCheckState(backups.DailyBackupRotation);
        colorDefaultsGrid.SetPreferences(prefState.FlexTimeFonts);
        // A Turn value of -1 means the turn is disabled; in that case the value combo keeps its
        // current selection.
        int lowerBound = prefState.Turn;
        if (-1 == lowerBound) {
            turnEnabledCheck.Checked = false;
        } else {
            turnEnabledCheck.Checked = true;
            turnValueDisplay.SelectMatchingItem(lowerBound, 3);
        }
        turnResultAreaCheck.Checked = prefState.ResultAreaTurn;
        showBackupBtn.Checked = prefState.Options.ShowBackup;
        // Any DaysBetweenReminder of zero or less unchecks the reminder option. Those values are
        // never written to the numeric box, which could reject values below its minimum.
        int count = prefState.Options.DaysBetweenReminder;
        if (count > 0) {
            showBackupCheck.Checked = true;
            showBackupCountValue.Value = count;
        } else {
            showBackupCheck.Checked = false;
        }
        timerCheckboxesCheck.Checked = prefState.HiliteRB;
        cmdZeroNumberTime.Checked = prefState.Options.ZeroNumResponsibleTimes;
        keywordsBox.Text = prefState.Options.Keywords;
        hilightTextBoxesCheck.Checked = prefState.HiliteTextBox;
        flexCompletesCheck.Checked = prefState.FlexCompleteTimerRBs;
        tableFontEditor.Text = prefState.TableFontName;
        tableFontSizeCombo.Text = prefState.TableFontSize.ToString();
        textFontEditor.Text = prefState.TextFontName;
        textFontSizeCombo.Text = prefState.TextFontSize.ToString();
        updateCheckEdit.Checked = prefState.UpdateCheck;
        ManualUpdateCheckBtn.Checked = prefState.ManualUpdateCheck;
        systemTextBoxColorPicker.Color = prefState.SelectedTextBoxColor;
        // NumericUpDown throws ArgumentOutOfRangeException when the value lies outside its Minimum
        // to Maximum range, so a stored period outside the designer bounds fails here.
        syncPeriodEdit.Value = (decimal)prefState.SyncPeriod;
        calendarDaysEdit.Value = (decimal)prefState.CalendarDays;
        syncAutomaticEdit.Checked = prefState.SyncAutomatic;
        hideInactiveFoci.Checked = prefState.HideInactiveFoci;
        useFirstProjectNameSyncCheck.Checked = prefState.Options.UseFirstProjectAsCalendarTitle;
        timeZoneCombo.SelectMatchingItem(prefState.UserTimezone, 0);
        deleteEventsEdit.Checked = prefState.DeleteEventsRemoved;
        makeOutlookWritableEdit.Checked = prefState.Options.MakeOutlookWritable;
        unmanagedOutlookMaterialEdit.Checked = prefState.UnmanagedOutlookMaterial;
        includeResponsibleColorEdit.Checked = prefState.IncludeResponsibleColor;
        includeFocusAreaColorEdit.Checked = prefState.IncludeFocusAreaColor;
        calcResultAreaBtn.Checked = prefState.CalculationResultAreaChoice;
        automaticResponsibleName.Checked = prefState.AutomaticResponsibleName;
        hideResponsiblesWithNoTimes.Checked = prefState.Options.HideResponsiblesWithNoTimes;
        keepMyEventsOnly.Checked = prefState.Options.KeepMyEventsOnly;
        eventOwnerCombo.SelectMatchingItem(prefState.Options.EventOwner, 0);
        keepSpouseEventsOnly.Checked = prefState.Options.KeepSpouseEventsOnly;
        process_time_responsibility.Checked = prefState.ProcessTimeResponsibility;
        fontDefaultsGrid.SetPreferences(prefState.FontDefaults);
        process_result_area.Checked = prefState.Options.ProcessResultArea;
        // A hot key of 0 means none and shows an empty box. Other values are cast to Keys and
        // shown as text; for example, Control plus F would show as "Ctrl+F".
        int hotKey = prefState.HotKey;
        if (hotKey == 0) {
            hotKeyBox.Text = string.Empty;
        } else {
            KeysConverter converter = new KeysConverter();
            hotKeyBox.Text = (string)converter.ConvertTo((Keys)hotKey, typeof(string));
        }
        bool showDayView, showWorkWeekView, showWeekView, showMonthView;
        // The four view flags are decoded from one packed value. Note that the week and work-week
        // assignments below are in a different order from the out parameters.
        SchedulerView.DecodeViewFlags(prefState.ViewFlags, out showDayView, out showWorkWeekView, out showWeekView, out showMonthView);
        showDayViewCheck.Checked = showDayView;
        showWeekViewCheck.Checked = showWeekView;
        showWorkWeekViewCheck.Checked = showWorkWeekView;
        showMonthViewCheck.Checked = showMonthView;
        fe_time_responsibility.Checked = prefState.Options.Sync.FeTimeResponsibility;
        trackManagedEvent.Checked = prefState.Options.Sync.TrackManagedEvents;
        unmanagedEventsWithFET.Checked = prefState.Options.Sync.UnmanagedEventsWithFE;
        yearLimit.Checked = prefState.Options.Sync.YearLimit;
        // The list is cleared before refilling, so loading settings again does not append
        // duplicate names.
        preferencesList.Clear();
        prefState.Names(preferencesList);
        manualUpdateCheck_responsibility.Text = Record2.FormatNames(prefState.Options.Outlook.CategoryIds);
        syncTasksCheck.Checked = prefState.Options.Outlook.SyncTasks;
        syncNotesCheck.Checked = prefState.Options.Outlook.SyncNotes;
        syncContactsCheck.Checked = prefState.Options.Outlook.SyncContacts;
        syncAppointmentsCheck.Checked = prefState.Options.Outlook.SyncAppointments;
        syncPrivateCheck.Checked = prefState.Options.Outlook.SyncPrivate;
        int reminderMinutes = prefState.Options.Outlook.ReminderMinutes;
        int lookbackDays = prefState.Options.Outlook.LookbackDays;
        int snoozeMinutes = prefState.Options.Outlook.SnoozeMinutes;
        int refreshMinutes = prefState.Options.Outlook.RefreshMinutes;
        // When a stored value is invalid, the option is unchecked and its editor is reset to 1, so
        // enabling the option later starts from 1 rather than from the invalid value.
        if (prefState.Options.Outlook.IsValidMinutes(reminderMinutes)) {
            reminderCheck.Checked = true;
            reminderMinutesEditor.SetValue(reminderMinutes);
        } else {
            reminderCheck.Checked = false;
            reminderMinutesEditor.SetValue(1);
        }
        if (prefState.Options.Outlook.IsValidDays(lookbackDays)) {
            lookbackCheck.Checked = true;
            lookbackDaysEditor.SetValue(lookbackDays);
        } else {
            lookbackCheck.Checked = false;
            lookbackDaysEditor.SetValue(1);
        }
        if (prefState.Options.Outlook.IsValidMinutes(snoozeMinutes)) {
            snoozeCheck.Checked = true;
            snoozeMinutesEditor.SetValue(snoozeMinutes);
        } else {
            snoozeCheck.Checked = false;
            snoozeMinutesEditor.SetValue(1);
        }
        // The refresh interval is applied without any validity check.
        refreshIntervalEditor.SetValue(refreshMinutes);
    }
    /// <summary>
    /// Closes any colour picker dropdown that is still open, so its popup does not outlive the
    /// form.
    /// </summary>
    protected override void OnClosed(System.EventArgs e) {
        base.OnClosed(e);
        systemColorPicker.CloseUp();
        calcColorPicker.CloseUp();
        systemTextColorPicker.CloseUp();
        calcTextColorPicker.CloseUp();
        systemTextBoxColorPicker.CloseUp();
    }
    protected override void Dispose(bool e) {
        if (e) {
            if ((components != null)) {
                components.Dispose();
            }
        }
        base.Dispose(e);
    }
    private void backupDirBox_Click(object sender, System.EventArgs e) {
        string path = backupDirBox.Text;
        using (System.Windows.Forms.FolderBrowserDialog f = new System.Windows.Forms.FolderBrowserDialog())
        {
            f.Description = StringDecoder.Decode("ᒼᓎᓕᓎᓌᓝᒉᓋᓊᓌᓔᓞᓙᒉᓍᓒᓛᓎᓌᓝᓘᓛᓢ");
            f.ShowNewFolderButton = true;
            // An empty path leaves the browser at its default start folder. The box changes only
            // when the user confirms with OK.
            if (path.Length > 0)
            {
                f.SelectedPath = path;
            }
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                backupDirBox.Text = f.SelectedPath;
            }
        }
    }
    private void OnHelpShowHelp(object sender, HelpEventArgs hlpevent) {
        ModelApplication.Instance.ShowApplicationHelp("options.htm");
    }
    private void OnHelpClick(object sender, System.EventArgs e) {
        ModelApplication.Instance.ShowApplicationHelp("options.htm");
    }
    private void turnEnabledCheck_CheckedChanged(object sender, System.EventArgs e) {
        if (turnEnabledCheck.Checked) {
            turnValueDisplay.Enabled = true;
        } else {
            turnValueDisplay.Enabled = false;
        }
    }
    private void responsibleAreaButton_Click(object sender, System.EventArgs e) {
        using (ScheduleSettingsDialog dialog = new ScheduleSettingsDialog(preferences))
        {
            AppInfo.ShowDialog(dialog, null);
        }
    }
    /// <summary>
    /// Edits a copy of the names and writes the result back only on OK, so Cancel leaves
    /// preferencesList unchanged.
    /// </summary>
    private void responsibleEditButton_Click(object sender, EventArgs e)
    {
        using (StringListEditorForm traverseList = new StringListEditorForm())
        {
            traverseList.SetItems(preferencesList);
            if (AppInfo.ShowDialog(traverseList, null) == System.Windows.Forms.DialogResult.OK)
            {
                preferencesList.Clear();
                preferencesList.AddRange(traverseList.Items);
            }
        }
    }
    private void textNoLongerUsedButton_Click(object sender, System.EventArgs e) {
        using (RecordEditorForm2 keepTxt = new RecordEditorForm2(preferences)) {
            AppInfo.ShowDialog(keepTxt, null);
        }
    }
    private void keywordsButton_Click(object sender, System.EventArgs e) {
        // Parses and reformats the keywords, which brings the box text into the same form that
        // FormatNames produces.
        keywordsBox.Text = Record2.FormatNames(Record2.ParseNames(keywordsBox.Text));
    }
    private void selectPickerBtn_Click(object sender, EventArgs e)
    {
    }
    private void helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        AppInfo.OpenUrl(StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓎᓏᓏᓎᓡᓒᓜᒛᒗᓌᓘᓖᒘᓋᓕᓘᓐᒘᓜᓎᓝᓝᓒᓗᓐᒖᓞᓙᒖᓊᓗᓍᒖᓘᓛᓐᓊᓗᓒᓣᓒᓗᓐᒖᓢᓘᓞᓛᒖᓘᓞᓝᓕᓒᓗᓎᓑᓒᓎᓛᓊᓛᓌᓑᓢᒘ"));
    }
}
