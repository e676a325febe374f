using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Achieve.Model;

/// <summary>
/// The program's options as the options dialog (SettingsDialog) reads and writes them: colours,
/// fonts, backup, update checks, synchronisation, calendar and event options. They are kept in the
/// application's preferences under "Options/..."; the hot key is the one AchieveMainForm registers
/// (GetHotKeyCode/GetHotKeyModifiers), so changing it here re-registers it.
/// </summary>
public partial class DocumentModel
{
    private static Dalriza.Model.Preferences fallbackOptions = new Dalriza.Model.Preferences();
    private OptionSet options;
    private CalendarViewOptions calendarViewSettings;
    private UserSettings userSettings;

    internal static Dalriza.Model.Preferences OptionStore
    {
        get
        {
            ModelApplication application = ModelApplication.Instance;
            return application != null && application.Preferences != null ? application.Preferences : fallbackOptions;
        }
    }

    internal static T GetOption<T>(string name, T defaultValue)
    {
        string key = "Options/" + name;
        Dalriza.Model.Preferences store = OptionStore;
        return store.HasProperty(key) && store.GetProperty(key) is T ? (T)store.GetProperty(key) : defaultValue;
    }

    internal static void SetOption(string name, object value)
    {
        OptionStore.SetProperty("Options/" + name, value);
    }

    public Color SystemColor
    {
        get { return GetOption("SystemColor", Color.White); }
        set { SetOption("SystemColor", value); }
    }

    public Color CalcColor
    {
        get { return GetOption("CalcColor", Color.LightYellow); }
        set { SetOption("CalcColor", value); }
    }

    public Color SystemTextColor
    {
        get { return GetOption("SystemTextColor", Color.Black); }
        set { SetOption("SystemTextColor", value); }
    }

    public Color CalcTextColor
    {
        get { return GetOption("CalcTextColor", Color.Blue); }
        set { SetOption("CalcTextColor", value); }
    }

    public Color SelectedTextBoxColor
    {
        get { return GetOption("SelectedTextBoxColor", Color.LightYellow); }
        set { SetOption("SelectedTextBoxColor", value); }
    }

    public bool ForceDateForward
    {
        get { return GetOption("ForceDateForward", false); }
        set { SetOption("ForceDateForward", value); }
    }

    /// <summary>
    /// The backup settings; a changed copy is kept by setting it again.
    /// </summary>
    public AutomatedBackupSettings AutomatedBackupSettings
    {
        get
        {
            AutomatedBackupSettings backups = GetOption<AutomatedBackupSettings>("AutomatedBackupSettings", null);
            return backups != null ? backups : new AutomatedBackupSettings();
        }
        set { SetOption("AutomatedBackupSettings", value); }
    }

    /// <summary>
    /// The default colours list ("name=value" lines).
    /// </summary>
    public string[] FlexTimeFonts
    {
        get { return GetOption("FlexTimeFonts", new string[0]); }
        set { SetOption("FlexTimeFonts", value); }
    }

    /// <summary>
    /// The default fonts list ("name=value" lines).
    /// </summary>
    public string[] FontDefaults
    {
        get { return GetOption("FontDefaults", new string[0]); }
        set { SetOption("FontDefaults", value); }
    }

    /// <summary>
    /// The hour the day turns at; -1 when the turn is off.
    /// </summary>
    public int Turn
    {
        get { return GetOption("Turn", -1); }
        set { SetOption("Turn", value); }
    }

    public bool ResultAreaTurn
    {
        get { return GetOption("ResultAreaTurn", false); }
        set { SetOption("ResultAreaTurn", value); }
    }

    public bool HiliteRB
    {
        get { return GetOption("HiliteRB", false); }
        set { SetOption("HiliteRB", value); }
    }

    public bool HiliteTextBox
    {
        get { return GetOption("HiliteTextBox", false); }
        set { SetOption("HiliteTextBox", value); }
    }

    public bool FlexCompleteTimerRBs
    {
        get { return GetOption("FlexCompleteTimerRBs", false); }
        set { SetOption("FlexCompleteTimerRBs", value); }
    }

    public string TableFontName
    {
        get { return GetOption("TableFontName", Control.DefaultFont.Name); }
        set { SetOption("TableFontName", value); }
    }

    public float TableFontSize
    {
        get { return GetOption("TableFontSize", 8.25f); }
        set { SetOption("TableFontSize", value); }
    }

    public string TextFontName
    {
        get { return GetOption("TextFontName", Control.DefaultFont.Name); }
        set { SetOption("TextFontName", value); }
    }

    public float TextFontSize
    {
        get { return GetOption("TextFontSize", 9f); }
        set { SetOption("TextFontSize", value); }
    }

    public bool UpdateCheck
    {
        get { return GetOption("UpdateCheck", true); }
        set { SetOption("UpdateCheck", value); }
    }

    public bool ManualUpdateCheck
    {
        get { return GetOption("ManualUpdateCheck", false); }
        set { SetOption("ManualUpdateCheck", value); }
    }

    /// <summary>
    /// Minutes between automatic synchronisations.
    /// </summary>
    public int SyncPeriod
    {
        get { return GetOption("SyncPeriod", 30); }
        set { SetOption("SyncPeriod", value); }
    }

    /// <summary>
    /// Days of the calendar a synchronisation covers.
    /// </summary>
    public int CalendarDays
    {
        get { return GetOption("CalendarDays", 30); }
        set { SetOption("CalendarDays", value); }
    }

    public bool SyncAutomatic
    {
        get { return GetOption("SyncAutomatic", false); }
        set { SetOption("SyncAutomatic", value); }
    }

    public bool HideInactiveFoci
    {
        get { return GetOption("HideInactiveFoci", false); }
        set { SetOption("HideInactiveFoci", value); }
    }

    /// <summary>
    /// Whether the views show their tool tips; on unless the option is turned off.
    /// </summary>
    public bool AreToolTipsEnabled()
    {
        return GetOption("ShowToolTips", true);
    }

    /// <summary>
    /// The time zone's id (TimeZoneInfo.Id); the local one by default.
    /// </summary>
    public string UserTimezone
    {
        get { return GetOption("UserTimezone", TimeZoneInfo.Local.Id); }
        set { SetOption("UserTimezone", value); }
    }

    public bool DeleteEventsRemoved
    {
        get { return GetOption("DeleteEventsRemoved", false); }
        set { SetOption("DeleteEventsRemoved", value); }
    }

    public bool UnmanagedOutlookMaterial
    {
        get { return GetOption("UnmanagedOutlookMaterial", false); }
        set { SetOption("UnmanagedOutlookMaterial", value); }
    }

    public bool IncludeResponsibleColor
    {
        get { return GetOption("IncludeResponsibleColor", false); }
        set { SetOption("IncludeResponsibleColor", value); }
    }

    public bool IncludeFocusAreaColor
    {
        get { return GetOption("IncludeFocusAreaColor", false); }
        set { SetOption("IncludeFocusAreaColor", value); }
    }

    public bool CalculationResultAreaChoice
    {
        get { return GetOption("CalculationResultAreaChoice", false); }
        set { SetOption("CalculationResultAreaChoice", value); }
    }

    public bool AutomaticResponsibleName
    {
        get { return GetOption("AutomaticResponsibleName", false); }
        set { SetOption("AutomaticResponsibleName", value); }
    }

    public bool ProcessTimeResponsibility
    {
        get { return GetOption("ProcessTimeResponsibility", false); }
        set { SetOption("ProcessTimeResponsibility", value); }
    }

    /// <summary>
    /// The program's hot key as Keys (key code with the Control/Shift/Alt bits); 0 for none. It is
    /// the primary hot key AchieveMainForm registers, which is told of a change.
    /// </summary>
    public int HotKey
    {
        get
        {
            HotKeySetting setting = GetHotKey(PrimaryHotKey);
            Keys keys = (Keys)setting.EIHKeyCode;
            if (keys == Keys.None)
            {
                return 0;
            }
            if ((setting.EIHModifiers & (int)global::HotKey.HotKeyModifiers.MOD_CONTROL) != 0) keys |= Keys.Control;
            if ((setting.EIHModifiers & (int)global::HotKey.HotKeyModifiers.MOD_SHIFT) != 0) keys |= Keys.Shift;
            if ((setting.EIHModifiers & (int)global::HotKey.HotKeyModifiers.MOD_ALT) != 0) keys |= Keys.Alt;
            return (int)keys;
        }
        set
        {
            Keys keys = (Keys)value;
            HotKeySetting setting = new HotKeySetting();
            setting.EIHKeyCode = (int)(keys & Keys.KeyCode);
            int modifiers = 0;
            if ((keys & Keys.Control) != 0) modifiers |= (int)global::HotKey.HotKeyModifiers.MOD_CONTROL;
            if ((keys & Keys.Shift) != 0) modifiers |= (int)global::HotKey.HotKeyModifiers.MOD_SHIFT;
            if ((keys & Keys.Alt) != 0) modifiers |= (int)global::HotKey.HotKeyModifiers.MOD_ALT;
            setting.EIHModifiers = modifiers;
            OptionStore.SetProperty(PrimaryHotKey, setting);
            if (hotKeyChanged != null)
            {
                hotKeyChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// The time of day a new reminder is set to (today at that time); 8:00 unless changed.
    /// </summary>
    public DateTime GetDefaultReminderTime()
    {
        return DateTime.Today + GetOption("DefaultReminderTime", new TimeSpan(8, 0, 0));
    }

    /// <summary>
    /// A keyword box's text in the form the keyword editor writes: each keyword once, separated
    /// by the list separator.
    /// </summary>
    public string ValidateKeywords(string keywords)
    {
        ArrayList names = KeywordEditorDialog.SplitKeywords(keywords != null ? keywords : string.Empty);
        return string.Join(AppInfo.GetListSeparator() + " ", (string[])names.ToArray(typeof(string)));
    }

    /// <summary>
    /// The calendar views shown: day 1, work week 2, week 4, month 8.
    /// </summary>
    public int ViewFlags
    {
        get { return GetOption("ViewFlags", 15); }
        set { SetOption("ViewFlags", value); }
    }

    /// <summary>
    /// Fills the list with the names of the people events can be kept for.
    /// </summary>
    public void Names(ArrayList list)
    {
        list.AddRange(GetOption("Names", new string[0]));
    }

    public void SetNames(ArrayList list)
    {
        SetOption("Names", (string[])list.ToArray(typeof(string)));
    }

    public OptionSet Options
    {
        get
        {
            if (options == null)
            {
                options = new OptionSet();
            }
            return options;
        }
    }

    public CalendarViewOptions CalendarViewSettings
    {
        get
        {
            if (calendarViewSettings == null)
            {
                calendarViewSettings = new CalendarViewOptions();
            }
            return calendarViewSettings;
        }
    }

    /// <summary>
    /// The general, event and backup-reminder options.
    /// </summary>
    public class OptionSet
    {
        private OutlookOptions outlook = new OutlookOptions();
        private SyncOptions sync = new SyncOptions();

        public OutlookOptions Outlook
        {
            get { return outlook; }
        }

        public SyncOptions Sync
        {
            get { return sync; }
        }

        public bool ShowBackup
        {
            get { return GetOption("ShowBackup", false); }
            set { SetOption("ShowBackup", value); }
        }

        /// <summary>
        /// Days between backup reminders; 0 for none.
        /// </summary>
        public int DaysBetweenReminder
        {
            get { return GetOption("DaysBetweenReminder", 0); }
            set { SetOption("DaysBetweenReminder", value); }
        }

        public bool ZeroNumResponsibleTimes
        {
            get { return GetOption("ZeroNumResponsibleTimes", false); }
            set { SetOption("ZeroNumResponsibleTimes", value); }
        }

        public string Keywords
        {
            get { return GetOption("Keywords", string.Empty); }
            set { SetOption("Keywords", value); }
        }

        public bool UseFirstProjectAsCalendarTitle
        {
            get { return GetOption("UseFirstProjectAsCalendarTitle", false); }
            set { SetOption("UseFirstProjectAsCalendarTitle", value); }
        }

        public bool MakeOutlookWritable
        {
            get { return GetOption("MakeOutlookWritable", false); }
            set { SetOption("MakeOutlookWritable", value); }
        }

        public bool HideResponsiblesWithNoTimes
        {
            get { return GetOption("HideResponsiblesWithNoTimes", false); }
            set { SetOption("HideResponsiblesWithNoTimes", value); }
        }

        public bool KeepMyEventsOnly
        {
            get { return GetOption("KeepMyEventsOnly", false); }
            set { SetOption("KeepMyEventsOnly", value); }
        }

        /// <summary>
        /// The name (of Names) whose events are kept.
        /// </summary>
        public string EventOwner
        {
            get { return GetOption("EventOwner", string.Empty); }
            set { SetOption("EventOwner", value); }
        }

        public bool KeepSpouseEventsOnly
        {
            get { return GetOption("KeepSpouseEventsOnly", false); }
            set { SetOption("KeepSpouseEventsOnly", value); }
        }

        public bool ProcessResultArea
        {
            get { return GetOption("ProcessResultArea", false); }
            set { SetOption("ProcessResultArea", value); }
        }
    }

    /// <summary>
    /// The Outlook options of the options dialog: what is synchronised, the categories, and the
    /// reminder, look-back, snooze and refresh periods.
    /// </summary>
    public class OutlookOptions
    {
        public string[] CategoryIds
        {
            get { return GetOption("Outlook/CategoryIds", new string[0]); }
            set { SetOption("Outlook/CategoryIds", value); }
        }

        public bool SyncTasks
        {
            get { return GetOption("Outlook/SyncTasks", true); }
            set { SetOption("Outlook/SyncTasks", value); }
        }

        public bool SyncNotes
        {
            get { return GetOption("Outlook/SyncNotes", false); }
            set { SetOption("Outlook/SyncNotes", value); }
        }

        public bool SyncContacts
        {
            get { return GetOption("Outlook/SyncContacts", true); }
            set { SetOption("Outlook/SyncContacts", value); }
        }

        public bool SyncAppointments
        {
            get { return GetOption("Outlook/SyncAppointments", true); }
            set { SetOption("Outlook/SyncAppointments", value); }
        }

        public bool SyncPrivate
        {
            get { return GetOption("Outlook/SyncPrivate", false); }
            set { SetOption("Outlook/SyncPrivate", value); }
        }

        /// <summary>
        /// Minutes; 0 when off.
        /// </summary>
        public int ReminderMinutes
        {
            get { return GetOption("Outlook/ReminderMinutes", 0); }
            set { SetOption("Outlook/ReminderMinutes", value); }
        }

        /// <summary>
        /// Days; 0 when off.
        /// </summary>
        public int LookbackDays
        {
            get { return GetOption("Outlook/LookbackDays", 0); }
            set { SetOption("Outlook/LookbackDays", value); }
        }

        /// <summary>
        /// Minutes; 0 when off.
        /// </summary>
        public int SnoozeMinutes
        {
            get { return GetOption("Outlook/SnoozeMinutes", 0); }
            set { SetOption("Outlook/SnoozeMinutes", value); }
        }

        public int RefreshMinutes
        {
            get { return GetOption("Outlook/RefreshMinutes", 15); }
            set { SetOption("Outlook/RefreshMinutes", value); }
        }

        /// <summary>
        /// A period in minutes that is on: from one minute to a week.
        /// </summary>
        public bool IsValidMinutes(int minutes)
        {
            return minutes >= 1 && minutes <= 7 * 24 * 60;
        }

        /// <summary>
        /// A period in days that is on: from one day to a year.
        /// </summary>
        public bool IsValidDays(int days)
        {
            return days >= 1 && days <= 366;
        }
    }

    /// <summary>
    /// The event synchronisation options.
    /// </summary>
    public class SyncOptions
    {
        public bool FeTimeResponsibility
        {
            get { return GetOption("Sync/FeTimeResponsibility", false); }
            set { SetOption("Sync/FeTimeResponsibility", value); }
        }

        public bool TrackManagedEvents
        {
            get { return GetOption("Sync/TrackManagedEvents", false); }
            set { SetOption("Sync/TrackManagedEvents", value); }
        }

        public bool UnmanagedEventsWithFE
        {
            get { return GetOption("Sync/UnmanagedEventsWithFE", false); }
            set { SetOption("Sync/UnmanagedEventsWithFE", value); }
        }

        public bool YearLimit
        {
            get { return GetOption("Sync/YearLimit", false); }
            set { SetOption("Sync/YearLimit", value); }
        }
    }

    /// <summary>
    /// The calendar options (ScheduleSettingsDialog): weekends shown, the assistant user and the
    /// first day of the work week.
    /// </summary>
    public class CalendarViewOptions
    {
        public bool ShowWeekends
        {
            get { return GetOption("Calendar/ShowWeekends", true); }
            set { SetOption("Calendar/ShowWeekends", value); }
        }

        public object AssistantUserId
        {
            get { return GetOption<object>("Calendar/AssistantUserId", null); }
            set { SetOption("Calendar/AssistantUserId", value); }
        }

        public DayOfWeek FirstDayOfWeek
        {
            get { return GetOption("Calendar/FirstDayOfWeek", DayOfWeek.Monday); }
            set { SetOption("Calendar/FirstDayOfWeek", value); }
        }
    }

    /// <summary>
    /// The user's settings; their preferences hold the three list filters of the weekly planner's
    /// summary page (TaskResourceForm), kept with the options.
    /// </summary>
    public UserSettings GetUserSettings()
    {
        if (userSettings == null)
            userSettings = new UserSettings();
        return userSettings;
    }

    public class UserSettings
    {
        private PlannerListPreferences preferences = new PlannerListPreferences();

        public PlannerListPreferences GetPreferences()
        {
            return preferences;
        }
    }

    /// <summary>
    /// The name of a result area in the weekly planner's item captions ("Go to Next ..."): the
    /// display name the result area records give their type.
    /// </summary>
    public string GetResultAreasName()
    {
        return "Result Area";
    }

    /// <summary>
    /// The weekly planner summary page's check boxes (the first is checked by default, as in the
    /// page's designer).
    /// </summary>
    public class PlannerListPreferences
    {
        public bool GetResourceList() { return GetOption("WeekPlanner/ResourceList", true); }
        public void SetResourceList(bool value) { SetOption("WeekPlanner/ResourceList", value); }
        public bool GetTaskList() { return GetOption("WeekPlanner/TaskList", false); }
        public void SetTaskList(bool value) { SetOption("WeekPlanner/TaskList", value); }
        public bool GetCalendarList() { return GetOption("WeekPlanner/CalendarList", false); }
        public void SetCalendarList(bool value) { SetOption("WeekPlanner/CalendarList", value); }
    }
}
