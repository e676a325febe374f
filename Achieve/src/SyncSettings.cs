/*
 * Edits the sync part of a DocumentModel's settings in a dialog and starts a calendar sync from
 * it. The constructor loads the settings into the controls, LoadFromProfile and SaveToProfile copy
 * values in each direction, and SaveToProfile runs both before a sync and on every close that is
 * not cancelled. A static cached password is filled by the selection prompt and written to the
 * settings only under the task-list rules in SaveToProfile. Read-only properties expose live
 * control state to code holding this form, such as the sync object that receives it.
 */
using System;

using System.Windows.Forms;

public partial class SyncSettings : Form {

    private DocumentModel document;

    /// <summary>
    /// Static, so a value cached by one dialog is still present in any later instance in the same
    /// process; LoadFromProfile fills it from the settings and BrowseFolder fills it from the
    /// prompt.
    /// </summary>
    private static string password;
    /// <summary>
    /// True from construction until the first Sync click; exposed through Initializing.
    /// </summary>
    private bool initializing;

    /// <summary>
    /// Created for each dialog; it is given the document only when one is supplied, and its
    /// LogFilePath backs the log link.
    /// </summary>
    private SyncLogger logger;

    public SyncSettings(DocumentModel model) {
        initializing = true;

        // Controls exist only after this call, so every control access below must follow it.
        InitializeComponent();

        document = model;

        // The end-date controls start cleared here; LoadFromProfile never sets them.
        chkSyncUntilDateEnable.Checked = false;
        dteEndDate.SetDate(DateTime.MinValue, false);

        logger = new SyncLogger();

        // With a null model the form keeps its defaults, and LoadFromProfile and SaveToProfile do
        // nothing.
        if (model != null) {
            logger.SetDocument(model);
            LoadFromProfile();

            // Show the help page on first use
            if (!model.Settings.Sync.EnableDeltaSync) {
                // The flag is set before the help opens, so later dialogs on the same settings
                // object skip the help.
                model.Settings.Sync.EnableDeltaSync = true;
                ShowHelp();
            }
        }
    }

    /// <summary>
    /// Sets the Client Name textbox with the value specified
    /// </summary>
    /// <param name="text">Text to set into Client Name text box.</param>
    public void SetStatus(string text) {
        tbClientName.Text = text;
        // DoEvents lets the read-only box repaint while long work runs on the UI thread; it also
        // processes other queued input, so other handlers may run inside this call.
        Application.DoEvents();
    }

    /// <summary>
    /// Sets the form values with the data in the OptionData structure
    /// </summary>
    protected void LoadFromProfile() {
        if (document != null) {
            tbCalendarDescription.Text = document.Settings.Sync.ClientId;
            tbCalendarName.Text = document.Settings.Sync.RedirectUri;
            chkSyncPriority.Checked = document.Settings.Sync.EnableSso;
            chkSyncStatus.Checked = document.Settings.Sync.EnableOAuth;
            chkSyncResources.Checked = document.Settings.Sync.EnableConflictChecks;
            chkSyncResourcesColor.Checked = document.Settings.Sync.EnableMerge;
            chkSyncAttendees.Checked = document.Settings.Sync.EnableAutoResolve;
            chkSyncResourceTypes.Checked = document.Settings.Sync.EnableConflictNotify;
            chkSyncTaskList.Checked = document.Settings.Sync.EnableVerbose;
            // The task-list box decides the secret: unchecked clears it in the settings, checked
            // caches it in the static field for SaveToProfile to write back.
            if (!chkSyncTaskList.Checked) {
                document.Settings.Sync.ClientSecret = string.Empty;
            } else {
                password = document.Settings.Sync.ClientSecret;
            }
            // All three are cleared first, so a policy value not in the switch leaves none
            // checked; SaveToProfile then keeps the stored policy and ConflictMode reports
            // UseLatestData.
            rbSyncConflictResolutionAchieve.Checked = false;
            rbSyncConflictResolutionLatest.Checked = false;
            rbSyncConflictResolutionGoogle.Checked = false;
            switch (document.Settings.Sync.ConflictPolicy) {
                case AppSettings.SyncSettings.ConflictResolution.UseAchievePlannerData:
                    rbSyncConflictResolutionAchieve.Checked = true;
                    break;
                case AppSettings.SyncSettings.ConflictResolution.UseGoogleData:
                    rbSyncConflictResolutionGoogle.Checked = true;
                    break;
                case AppSettings.SyncSettings.ConflictResolution.UseLatestData:
                    rbSyncConflictResolutionLatest.Checked = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Saves the form data into the OptionData structure.
    /// </summary>
    protected void SaveToProfile() {
        if (document != null) {
            // Each control writes back to the same setting LoadFromProfile read it from, for
            // example chkSyncPriority to EnableSso and chkSyncStatus to EnableOAuth.
            document.Settings.Sync.ClientId = tbCalendarDescription.Text;

            if (chkSyncTaskList.Checked) {
                document.Settings.Sync.EnableVerbose = true;
                // The cached password is stored only when a task group is named. Otherwise the secret is
                // blanked.
                if (document.Settings.Sync.HasTaskGroup) {
                    document.Settings.Sync.ClientSecret = password;
                } else {
                    // EnableSyncAll guards the notice, so it appears only the first time the box
                    // is saved checked without a task group.
                    if (!document.Settings.Sync.EnableSyncAll) {
                        document.Settings.Sync.EnableSyncAll = true;
                        AppInfo.ShowMessage("Tasksync will only synchronize tasks with due dates within the displayed gantt chart\n" +
                            "date range.  You can reset the gantt chart start date (Start) and the number of weeks (Wks.)\n" +
                            "displayed in the 'Date Range' panel in the zalderex Planner screen to control which Achieve Planner tasks\n" +
                            "are synchronized. Next time, you login to Achieve Planner please select the Task Group\n" +
                            "you would like to synchronize with the Google Calendar.", "Google Calendar Synchronization");
                    }
                    document.Settings.Sync.ClientSecret = string.Empty;
                }
            } else {
                // With the box unchecked the secret is blanked whatever the cache holds.
                document.Settings.Sync.EnableVerbose = false;
                document.Settings.Sync.ClientSecret = string.Empty;
            }

            document.Settings.Sync.RedirectUri = tbCalendarName.Text;
            document.Settings.Sync.EnableSso = chkSyncPriority.Checked;
            document.Settings.Sync.EnableOAuth = chkSyncStatus.Checked;
            document.Settings.Sync.EnableMerge = chkSyncResourcesColor.Checked;
            document.Settings.Sync.EnableConflictChecks = chkSyncResources.Checked;
            document.Settings.Sync.EnableAutoResolve = chkSyncAttendees.Checked;
            document.Settings.Sync.EnableConflictNotify = chkSyncResourceTypes.Checked;
            
            // If no button is checked, ConflictPolicy keeps its previous value.
            if (rbSyncConflictResolutionAchieve.Checked) {
                document.Settings.Sync.ConflictPolicy = AppSettings.SyncSettings.ConflictResolution.UseAchievePlannerData;
            } else if (rbSyncConflictResolutionLatest.Checked) {
                document.Settings.Sync.ConflictPolicy = AppSettings.SyncSettings.ConflictResolution.UseLatestData;
            } else if (rbSyncConflictResolutionGoogle.Checked) {
                document.Settings.Sync.ConflictPolicy = AppSettings.SyncSettings.ConflictResolution.UseGoogleData;
            }
        }
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
        // Base handlers run first and may cancel; any close that stays uncancelled saves,
        // including one from the Cancel button.
        base.OnClosing(e);
        if (!e.Cancel) {
            SaveToProfile(); // Save values
        }
    }

    /// <summary>
    /// Opens the online help page.
    /// </summary>
    protected void ShowHelp() {
        // A page that cannot be opened (no browser) is passed over, as OpenManual does.
        try {
            AppInfo.OpenUrl("http://www.google.com/calendar/hosted/zalderex.com/channel/createevent?gsessionid=984ohHnqHZ8MC2h0jcg0UQ&pli=1");
        } catch {
        }
    }

    /// <summary>
    /// Prompts the user for the account password.
    /// </summary>
    protected void BrowseFolder() {
        // On OK the dialog's Password replaces the static cache; any other result leaves the cache
        // as it was. The value reaches the settings only through SaveToProfile, when the task-list
        // box is checked and a task group exists.
        using (PasswordPromptForm dlg = new PasswordPromptForm()) {
            dlg.Text = "Synchronization - Select Google Calendar";
            dlg.SetMessage("Please make selection from list of Google Calendars");
            dlg.SetHelpVisible(false);
            System.Windows.Forms.DialogResult result = AppInfo.ShowDialog(dlg, null);
            if (result == System.Windows.Forms.DialogResult.OK) {
                password = dlg.Password;
            }
        }
    }

    /// <summary>
    /// Shows the help page.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnHelpClick(object sender, System.EventArgs e) {
        ShowHelp();
    }

    private void OnPropertiesClick(object sender, System.EventArgs e) {
        BrowseFolder();
    }

    private void OnOkClick(object sender, System.EventArgs e) {
        // Setting DialogResult on a modal form closes it, which passes through OnClosing and
        // saves.
        DialogResult = DialogResult.OK;
    }

    private void OnAuthenticateClick(object sender, System.EventArgs e) {
        // Only a false result writes status here; success writes nothing from this handler.
        if (!Authenticate()) {
            SetStatus("Authentication Not Completed.");
        }
    }

    /// <summary>
    /// Handles the SyncClick event of the btnSync control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnSyncClick(object sender, System.EventArgs e) {
        initializing = false;
        // Saving first means the sync reads the current control values from the document rather
        // than stale settings.
        SaveToProfile();
        // The form itself is passed, so the sync can use its properties; initializing was cleared
        // just above.
        new GoogleCalendarSync(document, this, CalendarName, logger).Synchronize(false, DateTime.MinValue);
    }

    private void OnRemoveAuthenticationClick(object sender, System.EventArgs e) {
        // Button2 makes No the default, so pressing Enter removes nothing; synced events are
        // deleted only on Yes.
        DialogResult drRet = AppInfo.ShowMessage("This will remove authentication between AchieveX and the\n" +
            "    Google Online calendars for all the Google Calendars\n" +
            "    synchronized with Achieve Planner and the Google calendar\n" +
            "    assigned to the user name used to validate. This includes \n" +
            "    all Google Calendars that have been associated with this Achieve Planner.\n" +
            "\n" +
            "    Would you like to continue?", "Synchronization - Remove Authentication", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        if (drRet == DialogResult.Yes) {
            GoogleCalendarSync.DeleteSyncedEvents(document);
        }
    }

    /// <summary>
    /// Opens the synchronization log file.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
    private void OnLogLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
        // The file opens with the shell's associated program; a null logger or path, a missing
        // file, or a launch error all end with nothing done.
        if (logger != null) {
            string s = logger.LogFilePath;
            if (s != null) {
                if (System.IO.File.Exists(s)) {
                    try {
                        System.Diagnostics.Process.Start(s);
                    } catch (Exception) {
                    }
                }
            }
        }
    }
    /// <summary>
    /// These properties read live control state, not the saved settings, so they include edits not
    /// yet saved.
    /// </summary>
    public bool SyncContacts { get { return chkSyncPriority.Checked; } }
    public bool SyncCalendar { get { return chkSyncStatus.Checked; } }
    public bool Initializing { get { return initializing; } }
    public bool SyncTasks { get { return chkSyncResources.Checked; } }
    public bool SyncNotes { get { return chkSyncResourcesColor.Checked; } }

    public string FolderPath { get { return tbCalendarName.Text; } }
    public bool IncludeArchived { get { return chkSyncAttendeesAutoCreate.Checked; } }
    
    /// <summary>
    /// Checks the buttons in the same order as SaveToProfile.
    /// </summary>
    internal AppSettings.SyncSettings.ConflictResolution ConflictMode {
        get {
            if (rbSyncConflictResolutionAchieve.Checked) {
                return AppSettings.SyncSettings.ConflictResolution.UseAchievePlannerData;
            } else if (rbSyncConflictResolutionLatest.Checked) {
                return AppSettings.SyncSettings.ConflictResolution.UseLatestData;
            } else if (rbSyncConflictResolutionGoogle.Checked) {
                return AppSettings.SyncSettings.ConflictResolution.UseGoogleData;
            }

            // With no button checked this falls back to UseLatestData rather than the stored
            // policy.
            return AppSettings.SyncSettings.ConflictResolution.UseLatestData;
        }
    }
}
