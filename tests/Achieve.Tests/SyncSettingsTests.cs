/*
 * Checks that the choices made in the Google Calendar Sync dialog and on the Outlook tab of Tools
 * > Options change what a sync run sends. Each test builds a document and registers a WhenShown
 * handler that fills in the dialog. It then runs the menu command through the main window and
 * reads the result back from a calendar feed or an Outlook session. The Google and Outlook stores
 * are pointed at new temporary locations through static properties. Every test resets those
 * properties and deletes the store in finally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Google.GData.Calendar;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Choices of the sync dialogs that the sync runs act on.
    /// </summary>
    public class SyncSettingsTests
    {
        private static AppointmentRecord AddAppointment(DocumentModel model, string subject, int days)
        {
            // Creates a one-hour appointment from 9:00 to 10:00 on the day that lies the given
            // number of days after today. For days = 3 that is today + 3 at 9:00. Callers mostly
            // ignore the return value, so the record reaches the sync only through the database
            // passed to its constructor.
            AppointmentRecord appointment = new AppointmentRecord(model.Database);
            appointment.Subject = subject;
            appointment.StartDateTime = DateTime.Today.AddDays(days).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(days).AddHours(10);
            return appointment;
        }

        // With Synchronize Until checked in Tools > Google Calendar Sync, the sync window
        // ends on that date, so an appointment after it is not sent to the calendar.
        [Fact]
        public void GoogleSyncStopsAtTheSynchronizeUntilDate()
        {
            // The Guid in "N" form gives 32 hex digits with no hyphens, so each run gets its own
            // empty calendar folder.
            string folder = Path.Combine(Path.GetTempPath(), "Calendar" + Guid.NewGuid().ToString("N"));
            // StoreFolder is static and shared by every test, which is why the finally block sets
            // it back to null.
            CalendarService.StoreFolder = folder;
            DocumentModel model = new DocumentModel();
            model.Settings.Sync.EnableDeltaSync = true;
            model.Settings.Sync.RedirectUri = "planner";
            model.Settings.Sync.EnableOAuth = true;
            // Review falls 3 days out, inside the 30-day window set below. Audit falls 60 days
            // out, past that window, so only Review may reach the feed.
            AddAppointment(model, "Review", 3);
            AddAppointment(model, "Audit", 60);
            try
            {
                using (AchieveMainForm main = Show(model))
                {
                    // The handler is registered before Run because the dialog is only shown while
                    // the command runs. The steps enable the end date and set it before
                    // authenticating and syncing, so the sync already sees the window; OK then
                    // closes the dialog.
                    WhenShown(open => open is SyncSettings, form =>
                    {
                        Field<CheckBox>(form, "chkSyncUntilDateEnable").Checked = true;
                        Field<DatePicker>(form, "dteEndDate").Value = DateTime.Today.AddDays(30);
                        Field<Button>(form, "btnAuthenticate").PerformClick();
                        Field<Button>(form, "btnSync").PerformClick();
                        Field<Button>(form, "btnOk").PerformClick();
                    });
                    Run(main, Commands.ToolsGoogleCalendarSync);
                }

                // The feed is queried under the same planner name that was set as RedirectUri, and
                // it must hold only the appointment inside the window.
                EventFeed feed = new CalendarService("Achieve test").Query(new EventQuery("https://www.google.com/calendar/feeds/planner/private/full"));
                Assert.Equal(1, feed.Entries.Count);
                Assert.Equal("Review", feed.Entries[0].Title.Text);
            }
            finally
            {
                CalendarService.StoreFolder = null;
                // The existence check avoids an exception when nothing was written, and the
                // recursive delete removes whatever the sync left in the folder.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        // Tools > Options, Outlook tab: the checks are set as given and OK is clicked; then Tools >
        // Outlook Synchronization runs once. The options are put back afterwards.
        private static Outlook.NameSpace OutlookSyncWithOptions(DocumentModel model, bool tasks, bool appointments, bool contacts, bool privateItems)
        {
            DocumentModel.OutlookOptions options = model.Options.Outlook;
            // The four flags are saved in the order appointments, contacts, private, tasks. The
            // finally block writes them back by the same indexes, so the options are restored even
            // when the dialog or the sync throws.
            bool[] kept = { options.SyncAppointments, options.SyncContacts, options.SyncPrivate, options.SyncTasks };
            try
            {
                using (AchieveMainForm main = Show(model))
                {
                    WhenShown(open => open is SettingsDialog, open =>
                    {
                        Field<CheckBox>(open, "syncTasksCheck").Checked = tasks;
                        Field<CheckBox>(open, "syncAppointmentsCheck").Checked = appointments;
                        Field<CheckBox>(open, "syncContactsCheck").Checked = contacts;
                        Field<CheckBox>(open, "syncPrivateCheck").Checked = privateItems;
                        // Setting DialogResult on the modal dialog closes it with OK, so the
                        // checks take effect as if OK had been clicked.
                        open.DialogResult = DialogResult.OK;
                    });
                    Run(main, Commands.ToolsOptions);
                    OutlookSync(main);
                }
            }
            finally
            {
                options.SyncAppointments = kept[0];
                options.SyncContacts = kept[1];
                options.SyncPrivate = kept[2];
                options.SyncTasks = kept[3];
            }
            // The session comes from a new Application created after the main window is disposed.
            // The callers' assertions therefore read what the sync left in the store file they set
            // through StoreFile.
            return new Outlook.Application().Session;
        }

        // With Tasks and Appointments unchecked on the Outlook tab of Tools > Options,
        // Tools > Outlook Synchronization sends the contact but leaves tasks and appointments.
        [Fact]
        public void OutlookSyncLeavesTasksAndAppointmentsUncheckedInOptions()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel model = NewDocument();
            model.Settings.OutlookIntroductionShown = true;
            new TaskRecord(model.Database).Name = "Write report";
            AddAppointment(model, "Dentist", 2);
            new Contact(model.GetDatabase()).LastName = "Miller";
            try
            {
                // The arguments are tasks false, appointments false, contacts true, private false,
                // which match the 0, 0 and 1 item counts checked below.
                Outlook.NameSpace session = OutlookSyncWithOptions(model, false, false, true, false);
                Assert.Equal(0, session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks).Items.Count);
                Assert.Equal(0, session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Items.Count);
                Assert.Equal(1, session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items.Count);
            }
            finally
            {
                // StoreFile is static, so it is reset before the file is deleted to keep later
                // tests off this store.
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }
        }

        // With Private items checked on the Outlook tab of Tools > Options, a private
        // appointment goes to Outlook with the others.
        [Fact]
        public void OutlookSyncSendsPrivateAppointmentsCheckedInOptions()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel model = NewDocument();
            model.Settings.OutlookIntroductionShown = true;
            // IsPrivate is set on the returned record. With all four options true, private items
            // included, the calendar must then hold this one appointment.
            AddAppointment(model, "Doctor", 2).IsPrivate = true;
            try
            {
                Outlook.NameSpace session = OutlookSyncWithOptions(model, true, true, true, true);
                Assert.Equal(1, session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Items.Count);
            }
            finally
            {
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }
        }

        // Cancel in Tools > Google Calendar Sync closes the dialog.
        [Fact]
        public void GoogleSyncSettingsCancelClosesTheDialog()
        {
            DocumentModel model = NewDocument();
            model.Settings.Sync.EnableDeltaSync = true;
            // The result starts at None, so the assertion fails if the handler never runs.
            DialogResult result = DialogResult.None;
            using (AchieveMainForm main = Show(model))
            {
                WhenShown(open => open is SyncSettings, form =>
                {
                    Field<Button>(form, "btnCancel").PerformClick();
                    // The result is read right after the Cancel click, while the form still
                    // exists, and Close then makes sure the dialog ends so Run can return.
                    result = form.DialogResult;
                    form.Close();
                });
                Run(main, Commands.ToolsGoogleCalendarSync);
            }
            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
