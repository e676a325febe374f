/*
 * Drives the Outlook and Google Calendar sync commands through the main window's command routing,
 * working their modal forms from Application.Idle handlers. WhenShown registers a handler that
 * finds the first visible form of a type and runs a delegate on it. RunCommand puts that handler
 * in place, routes the command, and removes the handler afterwards. Each test points the Outlook
 * library at a new XML store file, or the calendar service at a new folder. It then builds records
 * in a new document, syncs, changes data on the far side, syncs again and checks both sides. The
 * store is reset to null and deleted in finally.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Google.GData.Calendar;
using Google.GData.Client;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Achieve.Tests
{
    public class SyncCommandTests
    {
        // Runs a Tools command of the main window; the modal form it opens is handed to drive
        // once it is up, and drive closes it.
        private static AchieveMainForm OpenMainWindow(DocumentModel model)
        {
            // An AchieveApplication is made only when ModelApplication.Instance is not already
            // one, so tests in one process reuse it. The main form is created but not shown.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            return new AchieveMainForm(model);
        }

        // Hands the modal form of type T to drive once it is up; drive closes it.
        private static EventHandler WhenShown<T>(Action<T> drive) where T : Form
        {
            EventHandler idle = null;
            idle = delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is T && open.Visible)
                    {
                        // The handler removes itself before calling drive, so it acts on one form
                        // only and does not run again while drive's clicks process messages.
                        Application.Idle -= idle;
                        drive((T)open);
                        return;
                    }
                }
            };
            Application.Idle += idle;
            // Returned so the caller can remove the handler if the form never appeared.
            return idle;
        }

        // Runs a Tools command of the main window; drive works the form it opens.
        private static void RunCommand<T>(AchieveMainForm main, Commands id, Action<T> drive) where T : Form
        {
            EventHandler idle = WhenShown(drive);
            try
            {
                // The handler is already in place, because the command opens its form modally and
                // does not return until the form is closed.
                main.RouteCommand(new CommandInfo(id.ToString(), (long)id), CommandHandleCode.Execute, null);
            }
            finally
            {
                // Removed in finally so a handler still waiting does not act on a form in a later
                // test.
                Application.Idle -= idle;
            }
        }

        private static void SyncAndClose(OutlookSyncForm form)
        {
            foreach (Control control in form.Controls)
            {
                // The box at tab index 8 is ticked before the accept button runs the sync, and the
                // cancel button then closes the form.
                if (control is CheckBox && control.TabIndex == 8)
                    ((CheckBox)control).Checked = true;
            }
            ((IButtonControl)form.AcceptButton).PerformClick();
            ((IButtonControl)form.CancelButton).PerformClick();
        }

        // Tools > Outlook Synchronization sends the document's task and appointment to the
        // Outlook stand-in, and a change made there comes back on the next run.
        [Fact]
        public void OutlookSyncRunsFromTheMainWindowBothWays()
        {
            // A GUID keeps each run's Outlook store apart. The log goes beside the store with a
            // .log extension, and both are deleted in finally.
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel model = new DocumentModel();
            model.Settings.OutlookIntroductionShown = true;
            model.Settings.Outlook.ConfirmOutlookDataDeletes = false;
            model.Settings.Outlook.Logger.LogFilePath = Path.ChangeExtension(store, ".log");
            TaskRecord task = new TaskRecord(model.Database);
            task.Name = "Write report";
            AppointmentRecord appointment = new AppointmentRecord(model.Database);
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(2).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(2).AddHours(10);
            try
            {
                using (AchieveMainForm main = OpenMainWindow(model))
                {
                    RunCommand<OutlookSyncForm>(main, Commands.ToolsOutlookSynchronization, SyncAndClose);

                    // A new Application reads the same store file, so the counts are what the sync
                    // wrote there: one task and one appointment.
                    Outlook.NameSpace session = new Outlook.Application().Session;
                    Outlook.MAPIFolder calendar = session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
                    Assert.Equal(1, session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks).Items.Count);
                    Assert.Equal(1, calendar.Items.Count);
                    foreach (Outlook.AppointmentItem item in calendar.Items)
                    {
                        Assert.Equal("Dentist", item.Subject);
                        // Waits just over a second so the edit is stamped later than the first
                        // run, then saves it to the store.
                        Thread.Sleep(1100);
                        item.Subject = "Dentist (moved)";
                        item.Save();
                    }

                    RunCommand<OutlookSyncForm>(main, Commands.ToolsOutlookSynchronization, SyncAndClose);
                }
                // Checked after the main window is disposed: the change came back with the second
                // sync.
                Assert.Equal("Dentist (moved)", appointment.Subject);
                Assert.Contains("Synchronizing with Outlook", File.ReadAllText(model.Settings.Outlook.Logger.LogFilePath));
            }
            finally
            {
                Outlook.Application.StoreFile = null;
                File.Delete(store);
                File.Delete(Path.ChangeExtension(store, ".log"));
            }
        }

        // Task settings changed through the sync form's Options (tasks left out of the
        // export) hold for the run that follows.
        [Fact]
        public void TaskSettingsFromOptionsHoldForTheNextRun()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel model = new DocumentModel();
            model.Settings.OutlookIntroductionShown = true;
            TaskRecord task = new TaskRecord(model.Database);
            task.Name = "Write report";
            AppointmentRecord appointment = new AppointmentRecord(model.Database);
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(2).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(2).AddHours(10);
            // Unticks chkIncludeTasks and presses OK in the task settings form.
            Action<OutlookTaskSettingsForm> leaveOutTasks = delegate(OutlookTaskSettingsForm form)
            {
                ((CheckBox)form.Controls.Find("chkIncludeTasks", true)[0]).Checked = false;
                ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
            };
            bool optionsChanged = false;
            Action<OutlookSyncForm> optionsThenSync = delegate(OutlookSyncForm form)
            {
                // The options form is modal too, so its handler is registered before the button at
                // tab index 1 is clicked and removed after it.
                EventHandler idle = WhenShown(leaveOutTasks);
                foreach (Control control in form.Controls)
                {
                    if (control is Button && control.TabIndex == 1)
                        ((Button)control).PerformClick();
                }
                Application.Idle -= idle;
                // Read before SyncAndClose, while the sync form is still open.
                optionsChanged = form.HasOptionsChanged();
                SyncAndClose(form);
            };
            try
            {
                using (AchieveMainForm main = OpenMainWindow(model))
                    RunCommand(main, Commands.ToolsOutlookSynchronization, optionsThenSync);

                Assert.True(optionsChanged);
                Assert.False(model.Settings.Outlook.IncludeTasksInTaskExport);
                Outlook.NameSpace session = new Outlook.Application().Session;
                // With tasks left out, the store gets no task but still gets the one appointment.
                Assert.Equal(0, session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks).Items.Count);
                Assert.Equal(1, session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Items.Count);
            }
            finally
            {
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }
        }

        // The sync form opened for a timed run starts the run on its own timer, with no
        // prompt, and closes itself when done.
        [Fact]
        public void TimedOutlookSyncRunsAndClosesByItself()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel model = new DocumentModel();
            AppointmentRecord appointment = new AppointmentRecord(model.Database);
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(2).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(2).AddHours(10);
            try
            {
                // The third argument true opens the form for a timed run. ShowDialog returns once
                // the form has closed itself, and its state must then be Completed.
                using (OutlookSyncForm form = new OutlookSyncForm(model.Settings.Outlook, model, true))
                {
                    form.ShowDialog();
                    Assert.Equal(Dalriza.Achieve.Outlook.OutlookSyncState.Completed, form.GetSyncState());
                }
                Outlook.MAPIFolder calendar = new Outlook.Application().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
                Assert.Equal(1, calendar.Items.Count);
            }
            finally
            {
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }
        }

        // Tools > Google Calendar Sync sends the appointments to the calendar; one changed
        // and one deleted there come back with the next sync.
        [Fact]
        public void GoogleSyncRunsFromTheMainWindowBothWays()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Calendar" + Guid.NewGuid().ToString("N"));
            // The calendar service keeps its data in a new folder, deleted in finally if it was
            // created.
            CalendarService.StoreFolder = folder;
            DocumentModel model = new DocumentModel();
            model.Settings.Sync.EnableDeltaSync = true;
            // The redirect URI value planner is the same name that appears in the feed address
            // queried below.
            model.Settings.Sync.RedirectUri = "planner";
            model.Settings.Sync.EnableSso = true;
            model.Settings.Sync.EnableOAuth = true;
            model.Settings.Sync.EnableAutoResolve = true;
            AppointmentRecord review = new AppointmentRecord(model.Database);
            review.Subject = "Review";
            review.StartDateTime = DateTime.Today.AddDays(3).AddHours(14);
            review.EndDateTime = DateTime.Today.AddDays(3).AddHours(15);
            AppointmentRecord lunch = new AppointmentRecord(model.Database);
            lunch.Subject = "Lunch";
            lunch.StartDateTime = DateTime.Today.AddDays(4).AddHours(12);
            lunch.EndDateTime = DateTime.Today.AddDays(4).AddHours(13);
            // The id is kept so the record's absence can be checked after the second sync.
            Guid lunchId = lunch.AppointmentId;
            // Authenticate, sync and OK are clicked in that order in the settings form.
            Action<SyncSettings> sync = delegate(SyncSettings form)
            {
                ((Button)form.Controls.Find("btnAuthenticate", true)[0]).PerformClick();
                ((Button)form.Controls.Find("btnSync", true)[0]).PerformClick();
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
            };
            try
            {
                using (AchieveMainForm main = OpenMainWindow(model))
                {
                    RunCommand(main, Commands.ToolsGoogleCalendarSync, sync);

                    CalendarService service = new CalendarService("Achieve test");
                    EventFeed feed = service.Query(new EventQuery("https://www.google.com/calendar/feeds/planner/private/full"));
                    Assert.Equal(2, feed.Entries.Count);
                    Thread.Sleep(1100);
                    // The 14:00 appointment is renamed on the calendar side and the other entry,
                    // Lunch, is deleted there.
                    foreach (EventEntry entry in feed.Entries)
                    {
                        if (entry.Title.Text == "Review")
                        {
                            entry.Title.Text = "Review (Google)";
                            service.Update(entry);
                        }
                        else
                        {
                            entry.Delete();
                        }
                    }

                    RunCommand(main, Commands.ToolsGoogleCalendarSync, sync);
                }
                Assert.Equal("Review (Google)", review.Subject);
                // FindById giving null shows the deletion came back into the planner.
                Assert.Null(model.Database.Appointments.FindById(lunchId));
            }
            finally
            {
                CalendarService.StoreFolder = null;
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        // With "use the planner's data" chosen in the settings dialog, an appointment changed
        // in both places keeps the planner's change and sends it to Google, though Google's is newer.
        [Fact]
        public void GoogleConflictPolicyOfTheDialogDecidesWhichChangeWins()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Calendar" + Guid.NewGuid().ToString("N"));
            CalendarService.StoreFolder = folder;
            DocumentModel model = new DocumentModel();
            model.Settings.Sync.EnableDeltaSync = true;
            model.Settings.Sync.RedirectUri = "planner";
            model.Settings.Sync.EnableSso = true;
            model.Settings.Sync.EnableOAuth = true;
            // Conflicts are set to keep the planner's data.
            model.Settings.Sync.ConflictPolicy = AppSettings.SyncSettings.ConflictResolution.UseAchievePlannerData;
            AppointmentRecord review = new AppointmentRecord(model.Database);
            review.Subject = "Review";
            review.StartDateTime = DateTime.Today.AddDays(3).AddHours(14);
            review.EndDateTime = DateTime.Today.AddDays(3).AddHours(15);
            Action<SyncSettings> sync = delegate(SyncSettings form)
            {
                ((Button)form.Controls.Find("btnAuthenticate", true)[0]).PerformClick();
                ((Button)form.Controls.Find("btnSync", true)[0]).PerformClick();
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
            };
            CalendarService service = new CalendarService("Achieve test");
            EventQuery query = new EventQuery("https://www.google.com/calendar/feeds/planner/private/full");
            try
            {
                using (AchieveMainForm main = OpenMainWindow(model))
                {
                    RunCommand(main, Commands.ToolsGoogleCalendarSync, sync);
                    // The sleeps order the edits in time: the planner's change comes after the
                    // first sync, and the calendar's change comes after the planner's.
                    Thread.Sleep(1100);
                    review.Subject = "Review (planner)";
                    Thread.Sleep(1100);
                    foreach (EventEntry entry in service.Query(query).Entries)
                    {
                        entry.Title.Text = "Review (Google)";
                        service.Update(entry);
                    }

                    RunCommand(main, Commands.ToolsGoogleCalendarSync, sync);
                }
                Assert.Equal("Review (planner)", review.Subject);
                EventFeed feed = service.Query(query);
                // The calendar still holds one entry, now carrying the planner's title.
                Assert.Equal(1, feed.Entries.Count);
                Assert.Equal("Review (planner)", feed.Entries[0].Title.Text);
            }
            finally
            {
                CalendarService.StoreFolder = null;
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        // With matching on, an appointment that Outlook also syncs is linked to the same
        // appointment already in Google, and is not sent there a second time.
        [Fact]
        public void GoogleSyncLinksAMatchingAppointmentThatOutlookAlsoSyncs()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P5Calendar" + Guid.NewGuid().ToString("N"));
            CalendarService.StoreFolder = folder;
            Action<SyncSettings> sync = delegate(SyncSettings form)
            {
                ((Button)form.Controls.Find("btnAuthenticate", true)[0]).PerformClick();
                ((Button)form.Controls.Find("btnSync", true)[0]).PerformClick();
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
            };
            try
            {
                // Two documents each get the same appointment at the same time, linked through a
                // SyncRecord to the same external item id.
                DocumentModel[] models = new DocumentModel[2];
                for (int i = 0; i < 2; i++)
                {
                    DocumentModel model = new DocumentModel();
                    model.Settings.Sync.RedirectUri = "planner";
                    model.Settings.Sync.EnableSso = true;
                    model.Settings.Sync.EnableOAuth = true;
                    model.Settings.Sync.EnableConflictChecks = true;
                    AppointmentRecord review = new AppointmentRecord(model.Database);
                    review.Subject = "Review";
                    review.StartDateTime = DateTime.Today.AddDays(3).AddHours(14);
                    review.EndDateTime = DateTime.Today.AddDays(3).AddHours(15);
                    SyncRecord outlook = new SyncRecord(model.Database);
                    outlook.SyncItemType = Dalriza.Achieve.Sync.SyncItemType.Appointment;
                    outlook.InternalItemId = review.AppointmentId;
                    outlook.ExternalItemId = "outlook-review";
                    models[i] = model;
                }
                // Each document syncs in turn to the same calendar folder.
                foreach (DocumentModel model in models)
                {
                    using (AchieveMainForm main = OpenMainWindow(model))
                    {
                        RunCommand(main, Commands.ToolsGoogleCalendarSync, sync);
                    }
                }

                EventFeed feed = new CalendarService("Achieve test").Query(new EventQuery("https://www.google.com/calendar/feeds/planner/private/full"));
                // One entry after both syncs: the second document's appointment was linked to the
                // existing entry rather than added again.
                Assert.Equal(1, feed.Entries.Count);
            }
            finally
            {
                CalendarService.StoreFolder = null;
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
