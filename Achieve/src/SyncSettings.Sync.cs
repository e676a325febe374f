/// <summary>
/// What the Google Calendar sync reads from the dialog while it runs.
/// </summary>
public partial class SyncSettings
{
    /// <summary>
    /// The step being worked on, shown in the status box.
    /// </summary>
    public string CurrentStep {
        get { return tbClientName.Text; }
        set { SetStatus(value); }
    }

    /// <summary>
    /// The sync goes on while the dialog is open.
    /// </summary>
    public bool ContinueSync { get { return !IsDisposed; } }

    public string CalendarName { get { return FolderPath; } }

    internal AppSettings.SyncSettings.ConflictResolution ConflictPolicy { get { return ConflictMode; } }

    /// <summary>
    /// Events are linked to appointments that already match when conflict checks are on.
    /// </summary>
    public bool MatchExistingAppointments { get { return chkSyncResources.Checked; } }

    public bool AllowCreates { get { return SyncCalendar; } }
    public bool AllowUpdates { get { return SyncCalendar; } }
    public bool AllowDeletes { get { return chkSyncAttendees.Checked; } }

    /// <summary>
    /// The end of the sync window while Synchronize Until is checked; none otherwise.
    /// </summary>
    public System.DateTime SyncUntilDate { get { return chkSyncUntilDateEnable.Checked ? dteEndDate.GetDate(System.DateTime.MinValue) : System.DateTime.MinValue; } }

    /// <summary>
    /// Set once the Sync button has been clicked.
    /// </summary>
    public bool SyncEnabled { get { return !Initializing; } }

    /// <summary>
    /// Stand-in sign-in: the calendar service keeps no accounts, so naming a calendar is enough.
    /// </summary>
    protected bool Authenticate() {
        if (tbCalendarName.Text.Length == 0) {
            return false;
        }
        SetStatus("Authenticated.");
        btnSync.Enabled = true;
        return true;
    }
}
