/*
 * Lets the user view and change the program's preferences held on a DocumentModel, using tabs of
 * Infragistics editors and standard WinForms controls. ShowOptions drives the flow: it builds the
 * dialog, LoadSettings fills the choice lists and copies every preference into the controls, and
 * only when the dialog returns OK does SaveSettings copy the controls back and the visual style
 * get refreshed. LoadSettings must run before SaveSettings or any helper editor, because it sets
 * the preferences field they all use. The name list in preferencesList is the one piece of state
 * edited in memory between the two calls, through a separate string-list editor. Several
 * preferences are stored in encoded form: the turn hour uses -1 for off, the four calendar views
 * share one bit field, the hot key is a Keys value shown as text, and name lists are joined with
 * "; ".
 */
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
    /// <summary>
    /// Together with showBackupCountValue, this check carries Options.DaysBetweenReminder: checked
    /// means a positive day count, and unchecked is saved as 0.
    /// </summary>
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
    /// <summary>
    /// Holds the hot key as KeysConverter text. LoadSettings shows an empty box for 0, and
    /// SaveSettings turns the text back into an int.
    /// </summary>
    private System.Windows.Forms.TextBox hotKeyBox;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor unmanagedOutlookMaterialEdit;
    private System.Windows.Forms.Label label16;
    private AutoCompleteCombo timeZoneCombo;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl calendarTabPage;
    /// <summary>
    /// Loaded from and saved to prefState.FlexTimeFonts. The columns are set up in the constructor
    /// before any preferences are pushed in.
    /// </summary>
    private PreferenceListGrid colorDefaultsGrid;
    private System.Windows.Forms.Label label17;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor turnEnabledCheck;
    /// <summary>
    /// Holds one item per hour from 0 to 23, each valued by its hour number. It is enabled only
    /// while turnEnabledCheck is checked.
    /// </summary>
    private AutoCompleteCombo turnValueDisplay;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor calcResultAreaBtn;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor automaticResponsibleName;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor deleteEventsEdit;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl eventsTabPage;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor process_time_responsibility;
    private System.Windows.Forms.Label label18;
    private PreferenceListGrid fontDefaultsGrid;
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
    /// <summary>
    /// Its items are the document's names as read by FillChoiceLists. Names edited later through
    /// responsibleEditButton change preferencesList only, not this combo.
    /// </summary>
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
    /// <summary>
    /// Holds Options.Outlook.CategoryIds as "; "-joined text. SaveSettings parses it back with
    /// ParseNames.
    /// </summary>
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
    /// <summary>
    /// Disposed in Dispose when disposing is true.
    /// </summary>
    private System.ComponentModel.Container components;
    /// <summary>
    /// Set by LoadSettings and read by SaveSettings and by the helper dialogs opened from the
    /// buttons. It is null until LoadSettings runs.
    /// </summary>
    private DocumentModel preferences;
    /// <summary>
    /// The grids are filled after InitializeComponent has created them, and before LoadSettings
    /// pushes preference values into them.
    /// </summary>
    public SettingsDialog() {
        // The list is created before anything else, so it exists by the time LoadSettings refills
        // it or the names editor reads it.
        preferencesList = new ArrayList();
        InitializeComponent();
        colorDefaultsGrid.SetUpColumns();
        fontDefaultsGrid.SetUpColumns();
    }
    /// <summary>
    /// Working copy of the document's names. LoadSettings refills it, responsibleEditButton_Click
    /// replaces its contents on OK, and SaveSettings writes it back with SetNames.
    /// </summary>
    private ArrayList preferencesList;
    /// <summary>
    /// Copies every preference from prefState into the controls. prefState is kept so the helper
    /// editors opened from this dialog work on the same object.
    /// </summary>
    public void LoadSettings(DocumentModel prefState) {
        preferences = prefState;
        // Must come before the SelectMatchingItem calls below, since those can only select items
        // that FillChoiceLists has already added.
        FillChoiceLists(prefState);
        systemColorPicker.Color = prefState.SystemColor;
        calcColorPicker.Color = prefState.CalcColor;
        systemTextColorPicker.Color = prefState.SystemTextColor;
        calcTextColorPicker.Color = prefState.CalcTextColor;
        forceDateForwardCheck.Checked = prefState.ForceDateForward;
        // Only the four backup fields shown here are read. SaveSettings writes the same four back.
        AutomatedBackupSettings backups = prefState.AutomatedBackupSettings;
        automaticBackupCheck.Checked = backups.Enabled;
        backupDirBox.Text = backups.BackupPath;
        backupWarningEditor.Value = backups.BackupFileCountWarning;
        backupRotationDailyCheck.Value = backups.DailyBackupRotation;
        // FlexTimeFonts goes to colorDefaultsGrid. SaveSettings reads the same grid back into
        // FlexTimeFonts, so the pair stays symmetric.
        colorDefaultsGrid.SetPreferences(prefState.FlexTimeFonts);
        // A Turn value of -1 means the turn is disabled; in that case the value combo keeps its
        // current selection.
        int lowerBound = prefState.Turn;
        if (-1 == lowerBound) {
            turnEnabledCheck.Checked = false;
        } else {
            turnEnabledCheck.Checked = true;
            // For example, a Turn of 6 selects the item that FillChoiceLists added with value 6,
            // shown in the short-time format of the current culture.
            turnValueDisplay.SelectMatchingItem(lowerBound, 3);
        }
        turnResultAreaCheck.Checked = prefState.ResultAreaTurn;
        showBackupBtn.Checked = prefState.Options.ShowBackup;
        // Any DaysBetweenReminder of zero or less unchecks the reminder option. Those values are
        // never written to the numeric box, which could reject values below its minimum.
        int count = prefState.Options.DaysBetweenReminder;
        // For example, a stored 7 checks the option and shows 7, while 0 leaves the box at
        // whatever value it already had. SaveSettings then writes 0 back for as long as the option
        // stays unchecked.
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
        // The size is shown as text rather than selected as an item, so a stored size that is not
        // in the list still appears. SaveSettings reads the text back through ParseFontSize.
        tableFontSizeCombo.Text = prefState.TableFontSize.ToString();
        textFontEditor.Text = prefState.TextFontName;
        textFontSizeCombo.Text = prefState.TextFontSize.ToString();
        updateCheckEdit.Checked = prefState.UpdateCheck;
        ManualUpdateCheckBtn.Checked = prefState.ManualUpdateCheck;
        systemTextBoxColorPicker.Color = prefState.SelectedTextBoxColor;
        // NumericUpDown throws ArgumentOutOfRangeException when the value lies outside its Minimum
        // to Maximum range, so a stored period outside the designer bounds fails here.
        syncPeriodEdit.Value = prefState.SyncPeriod;
        calendarDaysEdit.Value = prefState.CalendarDays;
        syncAutomaticEdit.Checked = prefState.SyncAutomatic;
        hideInactiveFoci.Checked = prefState.HideInactiveFoci;
        useFirstProjectNameSyncCheck.Checked = prefState.Options.UseFirstProjectAsCalendarTitle;
        // Time zones are matched by their Id, which FillChoiceLists stores as each item's value.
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
            // KeysConverter turns the combined modifier and key bits into readable text, which
            // SaveSettings later parses with the same converter.
            hotKeyBox.Text = (string)new KeysConverter().ConvertTo((Keys)hotKey, typeof(string));
        }
        // The four flags are filled by DecodeViewFlags, which reads bits 1, 2, 4 and 8 of
        // ViewFlags.
        bool showDayView, showWorkWeekView, showWeekView, showMonthView;
        // The four view flags are decoded from one packed value. Note that the week and work-week
        // assignments below are in a different order from the out parameters.
        DecodeViewFlags(prefState.ViewFlags, out showDayView, out showWorkWeekView, out showWeekView, out showMonthView);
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
        // Names appends the document's names to the list that the names editor and SaveSettings
        // share.
        prefState.Names(preferencesList);
        // For example, category ids "A" and "B" are shown as "A; B".
        manualUpdateCheck_responsibility.Text = FormatNames(prefState.Options.Outlook.CategoryIds);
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
            reminderMinutesEditor.Value = reminderMinutes;
        } else {
            reminderCheck.Checked = false;
            reminderMinutesEditor.Value = 1;
        }
        // Lookback is checked with IsValidDays, while reminder and snooze use IsValidMinutes.
        if (prefState.Options.Outlook.IsValidDays(lookbackDays)) {
            lookbackCheck.Checked = true;
            lookbackDaysEditor.Value = lookbackDays;
        } else {
            lookbackCheck.Checked = false;
            lookbackDaysEditor.Value = 1;
        }
        if (prefState.Options.Outlook.IsValidMinutes(snoozeMinutes)) {
            snoozeCheck.Checked = true;
            snoozeMinutesEditor.Value = snoozeMinutes;
        } else {
            snoozeCheck.Checked = false;
            snoozeMinutesEditor.Value = 1;
        }
        // The refresh interval is applied without any validity check.
        refreshIntervalEditor.Value = refreshMinutes;
    }
    /// <summary>
    /// Writes the controls back into the options (the mirror of LoadSettings); the caller does it
    /// when the dialog closes with OK.
    /// </summary>
    public void SaveSettings() {
        // preferences is the object given to LoadSettings, so SaveSettings writes into that same
        // object and must not run before LoadSettings.
        DocumentModel prefState = preferences;
        prefState.SystemColor = systemColorPicker.Color;
        prefState.CalcColor = calcColorPicker.Color;
        prefState.SystemTextColor = systemTextColorPicker.Color;
        prefState.CalcTextColor = calcTextColorPicker.Color;
        prefState.ForceDateForward = forceDateForwardCheck.Checked;
        AutomatedBackupSettings backups = prefState.AutomatedBackupSettings;
        backups.Enabled = automaticBackupCheck.Checked;
        backups.BackupPath = backupDirBox.Text;
        backups.BackupFileCountWarning = (int)backupWarningEditor.Value;
        backups.DailyBackupRotation = (int)backupRotationDailyCheck.Value;
        // The edited settings are assigned back through the setter after all four fields change,
        // so the property receives them whether its getter hands out the stored object or a copy.
        prefState.AutomatedBackupSettings = backups;
        prefState.FlexTimeFonts = colorDefaultsGrid.GetPreferences();
        // && binds tighter than ?:, so the hour is stored only when the turn is checked and an
        // item is selected. For example, checked with hour 6 selected gives 6, while unchecked, or
        // checked with nothing selected, gives -1.
        prefState.Turn = turnEnabledCheck.Checked && turnValueDisplay.HasSelectedItem() ? (int)turnValueDisplay.GetSelectedValue() : -1;
        prefState.ResultAreaTurn = turnResultAreaCheck.Checked;
        prefState.Options.ShowBackup = showBackupBtn.Checked;
        // Unchecked saves 0, which LoadSettings reads back as unchecked. For example, a checked
        // box showing 5 saves 5.
        prefState.Options.DaysBetweenReminder = showBackupCheck.Checked ? (int)showBackupCountValue.Value : 0;
        prefState.HiliteRB = timerCheckboxesCheck.Checked;
        prefState.Options.ZeroNumResponsibleTimes = cmdZeroNumberTime.Checked;
        prefState.Options.Keywords = keywordsBox.Text;
        prefState.HiliteTextBox = hilightTextBoxesCheck.Checked;
        prefState.FlexCompleteTimerRBs = flexCompletesCheck.Checked;
        prefState.TableFontName = tableFontEditor.Text;
        // When the text is not a positive number the current size is kept, so a bad entry leaves
        // the font size unchanged.
        prefState.TableFontSize = ParseFontSize(tableFontSizeCombo.Text, prefState.TableFontSize);
        prefState.TextFontName = textFontEditor.Text;
        prefState.TextFontSize = ParseFontSize(textFontSizeCombo.Text, prefState.TextFontSize);
        prefState.UpdateCheck = updateCheckEdit.Checked;
        prefState.ManualUpdateCheck = ManualUpdateCheckBtn.Checked;
        prefState.SelectedTextBoxColor = systemTextBoxColorPicker.Color;
        // NumericUpDown.Value is a decimal, and the cast to int truncates toward zero.
        prefState.SyncPeriod = (int)syncPeriodEdit.Value;
        prefState.CalendarDays = (int)calendarDaysEdit.Value;
        prefState.SyncAutomatic = syncAutomaticEdit.Checked;
        prefState.HideInactiveFoci = hideInactiveFoci.Checked;
        prefState.Options.UseFirstProjectAsCalendarTitle = useFirstProjectNameSyncCheck.Checked;
        // With no time zone selected, the stored UserTimezone is left as it was.
        if (timeZoneCombo.HasSelectedItem()) {
            prefState.UserTimezone = (string)timeZoneCombo.GetSelectedValue();
        }
        prefState.DeleteEventsRemoved = deleteEventsEdit.Checked;
        prefState.Options.MakeOutlookWritable = makeOutlookWritableEdit.Checked;
        prefState.UnmanagedOutlookMaterial = unmanagedOutlookMaterialEdit.Checked;
        prefState.IncludeResponsibleColor = includeResponsibleColorEdit.Checked;
        prefState.IncludeFocusAreaColor = includeFocusAreaColorEdit.Checked;
        prefState.CalculationResultAreaChoice = calcResultAreaBtn.Checked;
        prefState.AutomaticResponsibleName = automaticResponsibleName.Checked;
        prefState.Options.HideResponsiblesWithNoTimes = hideResponsiblesWithNoTimes.Checked;
        prefState.Options.KeepMyEventsOnly = keepMyEventsOnly.Checked;
        // As with the time zone, the stored EventOwner changes only when an item is selected.
        if (eventOwnerCombo.HasSelectedItem()) {
            prefState.Options.EventOwner = (string)eventOwnerCombo.GetSelectedValue();
        }
        prefState.Options.KeepSpouseEventsOnly = keepSpouseEventsOnly.Checked;
        prefState.ProcessTimeResponsibility = process_time_responsibility.Checked;
        prefState.FontDefaults = fontDefaultsGrid.GetPreferences();
        prefState.Options.ProcessResultArea = process_result_area.Checked;
        // The box shows the key as KeysConverter writes it; an empty or unreadable box means none.
        int hotKey = 0;
        // A box that is empty or holds only spaces leaves hotKey at 0, which is stored as no hot
        // key.
        if (hotKeyBox.Text.Trim().Length > 0) {
            try {
                // For example, "Ctrl+F" parses to Keys.Control combined with Keys.F, and its int
                // value is stored.
                hotKey = (int)(Keys)new KeysConverter().ConvertFrom(hotKeyBox.Text.Trim());
            } catch (ArgumentException) {
                // When the text cannot be parsed as a key, the previously stored hot key is kept
                // instead of being cleared.
                hotKey = prefState.HotKey;
            } catch (FormatException) {
                hotKey = prefState.HotKey;
            }
        }
        // HotKey is assigned only when the value actually differs, so an unchanged key never goes
        // through its setter.
        if (hotKey != prefState.HotKey) {
            prefState.HotKey = hotKey;
        }
        // For example, day and month checked encode as 1 | 8 = 9. Because only bits 1 to 8 are
        // produced, any other bits that were in ViewFlags are cleared on save.
        prefState.ViewFlags = EncodeViewFlags(showDayViewCheck.Checked, showWorkWeekViewCheck.Checked, showWeekViewCheck.Checked, showMonthViewCheck.Checked);
        prefState.Options.Sync.FeTimeResponsibility = fe_time_responsibility.Checked;
        prefState.Options.Sync.TrackManagedEvents = trackManagedEvent.Checked;
        prefState.Options.Sync.UnmanagedEventsWithFE = unmanagedEventsWithFET.Checked;
        prefState.Options.Sync.YearLimit = yearLimit.Checked;
        // Writes back the list as loaded or as last accepted in the names editor.
        prefState.SetNames(preferencesList);
        // For example, "B, A; B" is stored as the two ids "B" and "A".
        prefState.Options.Outlook.CategoryIds = ParseNames(manualUpdateCheck_responsibility.Text);
        prefState.Options.Outlook.SyncTasks = syncTasksCheck.Checked;
        prefState.Options.Outlook.SyncNotes = syncNotesCheck.Checked;
        prefState.Options.Outlook.SyncContacts = syncContactsCheck.Checked;
        prefState.Options.Outlook.SyncAppointments = syncAppointmentsCheck.Checked;
        prefState.Options.Outlook.SyncPrivate = syncPrivateCheck.Checked;
        // An unchecked option is stored as 0, and the editor's value is used only while its check
        // is set. The same rule holds for lookback and snooze below.
        prefState.Options.Outlook.ReminderMinutes = reminderCheck.Checked ? (int)reminderMinutesEditor.Value : 0;
        prefState.Options.Outlook.LookbackDays = lookbackCheck.Checked ? (int)lookbackDaysEditor.Value : 0;
        prefState.Options.Outlook.SnoozeMinutes = snoozeCheck.Checked ? (int)snoozeMinutesEditor.Value : 0;
        // The refresh interval has no check box and is always written from its editor.
        prefState.Options.Outlook.RefreshMinutes = (int)refreshIntervalEditor.Value;
    }
    /// <summary>
    /// Shows the options of the program (Tools > Options) for the document and keeps them on OK.
    /// </summary>
    public static void ShowOptions(DocumentModel document) {
        // The using block disposes the dialog whether or not the user confirms.
        using (SettingsDialog dialog = new SettingsDialog()) {
            dialog.LoadSettings(document);
            // On any result other than OK, SaveSettings is skipped and the controls' values are
            // discarded.
            if (AppInfo.ShowDialog(dialog, null) == System.Windows.Forms.DialogResult.OK) {
                dialog.SaveSettings();
                // The open windows take the changed options (their grids' table font ...).
                document.GetSettings().UpdateVisualStyle();
            }
        }
    }
    /// <summary>
    /// The choices of the lists: the hours the day can turn at, font sizes, the time zones and the
    /// names events can be kept for.
    /// </summary>
    private void FillChoiceLists(DocumentModel prefState) {
        // Every list is cleared before it is filled, so calling LoadSettings again does not
        // duplicate entries.
        turnValueDisplay.Items.Clear();
        for (int hour = 0; hour < 24; hour++) {
            // Only the hour of this fixed day matters. The text is culture-dependent, for example
            // "1:00 PM" or "13:00" for hour 13.
            turnValueDisplay.Items.Add(hour, new DateTime(2000, 1, 1, hour, 0, 0).ToShortTimeString());
        }
        // Each size is added with the float as its value and its ToString text as its label, to
        // both size combos.
        float[] sizes = { 8f, 8.25f, 9f, 10f, 11f, 12f, 14f, 16f };
        tableFontSizeCombo.Items.Clear();
        textFontSizeCombo.Items.Clear();
        foreach (float size in sizes) {
            tableFontSizeCombo.Items.Add(size, size.ToString());
            textFontSizeCombo.Items.Add(size, size.ToString());
        }
        timeZoneCombo.Items.Clear();
        // Lists the zones installed on the machine. Each item's value is the zone Id, which is
        // what UserTimezone stores.
        foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones()) {
            timeZoneCombo.Items.Add(zone.Id, zone.DisplayName);
        }
        // A separate list is used here, so filling the owner choices leaves preferencesList
        // untouched.
        ArrayList names = new ArrayList();
        prefState.Names(names);
        eventOwnerCombo.Items.Clear();
        foreach (string name in names) {
            eventOwnerCombo.Items.Add(name, name);
        }
    }
    /// <summary>
    /// Parses with the current culture and accepts only a positive result. For example, "12" gives
    /// 12, while "", "abc", "0" or "-3" return the fallback.
    /// </summary>
    private static float ParseFontSize(string text, float fallback) {
        float size;
        return float.TryParse(text, out size) && size > 0 ? size : fallback;
    }
    /// <summary>
    /// The four calendar views packed in one value: day 1, work week 2, week 4, month 8.
    /// </summary>
    private static void DecodeViewFlags(int flags, out bool showDayView, out bool showWorkWeekView, out bool showWeekView, out bool showMonthView) {
        // For example, flags of 5 (1 + 4) give day and week true, and work week and month false.
        // Bits above 8 are ignored.
        showDayView = (flags & 1) != 0;
        showWorkWeekView = (flags & 2) != 0;
        showWeekView = (flags & 4) != 0;
        showMonthView = (flags & 8) != 0;
    }
    private static int EncodeViewFlags(bool showDayView, bool showWorkWeekView, bool showWeekView, bool showMonthView) {
        // The inverse of DecodeViewFlags. For example, all four checked give 1 | 2 | 4 | 8 = 15.
        return (showDayView ? 1 : 0) | (showWorkWeekView ? 2 : 0) | (showWeekView ? 4 : 0) | (showMonthView ? 8 : 0);
    }
    /// <summary>
    /// Names as one text, separated by "; ".
    /// </summary>
    private static string FormatNames(string[] names) {
        // An empty array gives an empty string, and a single name is returned without a separator.
        return string.Join("; ", names);
    }
    /// <summary>
    /// Splits on both ';' and ',', trims each part, and drops empty parts and repeats, keeping
    /// first-seen order. For example, " a; b,,a " gives { "a", "b" }, and empty text gives an empty
    /// array.
    /// </summary>
    private static string[] ParseNames(string text) {
        ArrayList names = new ArrayList();
        foreach (string part in text.Split(';', ',')) {
            string name = part.Trim();
            // Contains compares strings by value and with case, so "A" and "a" are both kept.
            if (name.Length > 0 && !names.Contains(name)) {
                names.Add(name);
            }
        }
        return (string[])names.ToArray(typeof(string));
    }
    /// <summary>
    /// Closes any colour picker dropdown that is still open, so its popup does not outlive the
    /// form.
    /// </summary>
    protected override void OnClosed(System.EventArgs e) {
        // The base handler runs first, and then each of the five colour pickers is told to close
        // its dropdown.
        base.OnClosed(e);
        systemColorPicker.CloseUp();
        calcColorPicker.CloseUp();
        systemTextColorPicker.CloseUp();
        calcTextColorPicker.CloseUp();
        systemTextBoxColorPicker.CloseUp();
    }
    /// <summary>
    /// The designer components are disposed only when disposing is true. The base class is always
    /// called.
    /// </summary>
    protected override void Dispose(bool e) {
        if (e) {
            if ((components != null)) {
                components.Dispose();
            }
        }
        base.Dispose(e);
    }
    /// <summary>
    /// Opens a folder browser that starts at the folder currently in the backup box, if there is
    /// one.
    /// </summary>
    private void backupDirBox_Click(object sender, System.EventArgs e) {
        string path = backupDirBox.Text;
        using (System.Windows.Forms.FolderBrowserDialog f = new System.Windows.Forms.FolderBrowserDialog())
        {
            // The browser's description text comes from StringDecoder.Decode.
            f.Description = StringDecoder.Decode("ᒼᓎᓕᓎᓌᓝᒉᓋᓊᓌᓔᓞᓙᒉᓍᓒᓛᓎᓌᓝᓘᓛᓢ");
            // Lets the user create a new folder from inside the browser.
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
    /// <summary>
    /// Takes HelpEventArgs, the signature of the HelpRequested event, and opens the same options
    /// help topic as OnHelpClick.
    /// </summary>
    private void OnHelpShowHelp(object sender, HelpEventArgs hlpevent) {
        ModelApplication.Instance.ShowApplicationHelp("options.htm");
    }
    private void OnHelpClick(object sender, System.EventArgs e) {
        ModelApplication.Instance.ShowApplicationHelp("options.htm");
    }
    /// <summary>
    /// The combo's enabled state follows the check. The selection is kept while the combo is
    /// disabled, but SaveSettings ignores it and stores -1.
    /// </summary>
    private void turnEnabledCheck_CheckedChanged(object sender, System.EventArgs e) {
        if (turnEnabledCheck.Checked) {
            turnValueDisplay.Enabled = true;
        } else {
            turnValueDisplay.Enabled = false;
        }
    }
    /// <summary>
    /// Opens ScheduleSettingsDialog on the same preferences object. Its dialog result is not
    /// checked here.
    /// </summary>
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
        // For example, if the editor returns { "X", "Y" } with OK, preferencesList becomes exactly
        // { "X", "Y" } and SaveSettings later stores it with SetNames.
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
    /// <summary>
    /// Opens ResourceCategoriesForm on the same preferences object and ignores its dialog result.
    /// </summary>
    private void textNoLongerUsedButton_Click(object sender, System.EventArgs e) {
        using (ResourceCategoriesForm keepTxt = new ResourceCategoriesForm(preferences)) {
            AppInfo.ShowDialog(keepTxt, null);
        }
    }
    /// <summary>
    /// For example, "b, a; b" becomes "b; a".
    /// </summary>
    private void keywordsButton_Click(object sender, System.EventArgs e) {
        // Parses and reformats the keywords, which brings the box text into the same form that
        // FormatNames produces.
        keywordsBox.Text = FormatNames(ParseNames(keywordsBox.Text));
    }
    private void selectPickerBtn_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Opens the address returned by StringDecoder.Decode through AppInfo.OpenUrl.
    /// </summary>
    private void helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        AppInfo.OpenUrl(StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓎᓏᓏᓎᓡᓒᓜᒛᒗᓌᓘᓖᒘᓋᓕᓘᓐᒘᓜᓎᓝᓝᓒᓗᓐᒖᓞᓙᒖᓊᓗᓍᒖᓘᓛᓐᓊᓗᓒᓣᓒᓗᓐᒖᓢᓘᓞᓛᒖᓘᓞᓝᓕᓒᓗᓎᓑᓒᓎᓛᓊᓛᓌᓑᓢᒘ"));
    }
}
