/*
 * Exercises SyncEngine against an Outlook store kept in a temporary file named by
 * Outlook.Application.StoreFile. The first test handles one appointment by hand. It exports the
 * appointment, fills in the SyncRecord that links the two sides, edits the Outlook copy, and calls
 * SyncAppointment to pull the edit back. The other tests call Synchronize on a whole DocumentModel
 * and change data between runs, to check updates, a conflict prompt and mail import. RunToEnd lets
 * every run finish, and the engine is disposed before the document's records are checked.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dalriza.Achieve.Outlook;
using Dalriza.Achieve.Sync;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Achieve.Tests
{
    public class OutlookSyncTests
    {
        [Fact]
        public void AppointmentPushedToOutlookAndChangeThereIsPulledBack()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            ProjectDataSet database = new ProjectDataSet();
            AppointmentRecord appointment = new AppointmentRecord(database);
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(2).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(2).AddHours(10);
            OutlookPreferences preferences = new OutlookPreferences();
            preferences.ConfirmOutlookDataDeletes = false;

            using (SyncEngine engine = new SyncEngine())
            {
                engine.EnsureOutlookConnected();
                // The link is filled in from what the export produced: the appointment's id, the
                // Outlook EntryId, and the item's modification time, which the later Outlook edit
                // has to move past.
                SyncRecord link = new SyncRecord(database);
                using (AppointmentItem item = engine.CreateAppointment())
                {
                    item.ExportAppointment(preferences, appointment);
                    link.SyncItemType = SyncItemType.Appointment;
                    link.SyncDirection = SyncDirection.Export;
                    link.InternalItemId = appointment.AppointmentId;
                    link.ExternalItemId = item.EntryId;
                    link.LastExternalItemModificationDate = item.Appointment.LastModificationTime;
                    link.LastSyncDate = DateTime.Now;
                }

                // The item is read back by EntryId straight from the session, to see what the
                // export wrote.
                Outlook.AppointmentItem pushed = (Outlook.AppointmentItem)engine.OutlookApplication.Session.GetItemFromID(link.ExternalItemId);
                Assert.Equal("Dentist", pushed.Subject);
                Assert.Equal(appointment.StartDateTime, pushed.Start);

                // Waits over a second so the edit's modification time falls on a later second than
                // the one stored in the link.
                Thread.Sleep(1100);
                pushed.Subject = "Dentist (moved)";
                pushed.Start = appointment.StartDateTime.AddHours(3);
                pushed.End = appointment.EndDateTime.AddHours(3);
                pushed.Save();

                // The item is fetched by the EntryId kept in the link, the same way a later run
                // would find it.
                using (AppointmentItem item = engine.GetAppointmentById(link.ExternalItemId, false, null))
                {
                    bool skipNextAppCreated = false;
                    item.SyncAppointment(preferences, link, database, ref skipNextAppCreated);
                }
            }

            Assert.Equal("Dentist (moved)", appointment.Subject);
            // The 9:00 start moved by 3 hours is 12:00, two days from today, so the pulled start
            // matches the Outlook edit.
            Assert.Equal(DateTime.Today.AddDays(2).AddHours(12), appointment.StartDateTime);
            Outlook.Application.StoreFile = null;
            File.Delete(store);
        }

        /// <summary>
        /// Lets every Synchronize run go to its end: the test frequency is 1 and
        /// ShouldContinueWithSync always answers true.
        /// </summary>
        private class RunToEnd : ISyncContinuation
        {
            public int ContinueWithSyncTestFrequency { get { return 1; } }
            public bool ShouldContinueWithSync() { return true; }
        }

        [Fact]
        public void SyncRunSendsTheDocumentToOutlookAndTakesBackAChangeMadeThere()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            TaskRecord task = new TaskRecord(database);
            task.Name = "Write report";
            AppointmentRecord appointment = new AppointmentRecord(database);
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(2).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(2).AddHours(10);
            OutlookPreferences preferences = new OutlookPreferences();
            preferences.ConfirmOutlookDataDeletes = false;
            // The first run is a full sync. The second run turns it off and sets
            // LastAppointmentOutlookSyncDateTime to today, so the edit has to come back through a
            // run that is not full.
            preferences.PerformFullSync = true;
            bool intensive = false;

            using (SyncEngine engine = new SyncEngine())
            {
                engine.Synchronize("first run", false, SyncMailItemType.Task, document, preferences, ref intensive, new RunToEnd());

                Outlook.NameSpace session = engine.OutlookApplication.Session;
                Outlook.MAPIFolder calendar = session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
                Outlook.MAPIFolder tasks = session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks);
                // One calendar item and one task item: the appointment and the task each went out
                // once.
                Assert.Equal(1, calendar.Items.Count);
                Assert.Equal(1, tasks.Items.Count);
                Outlook.AppointmentItem pushed = null;
                // The calendar holds a single item, so the loop leaves pushed set to it.
                foreach (Outlook.AppointmentItem item in calendar.Items)
                {
                    pushed = item;
                }
                Assert.Equal("Dentist", pushed.Subject);

                Thread.Sleep(1100);
                pushed.Subject = "Dentist (moved)";
                pushed.Save();
                preferences.PerformFullSync = false;
                preferences.LastAppointmentOutlookSyncDateTime = DateTime.Today;
                engine.Synchronize("second run", false, SyncMailItemType.Task, document, preferences, ref intensive, new RunToEnd());
            }

            Assert.Equal("Dentist (moved)", appointment.Subject);
            // There are still exactly two links, one for the task and one for the appointment, so
            // the second run added no link.
            Assert.Equal(2, database.SyncRecords.SelectBase(null).Count);
            Outlook.Application.StoreFile = null;
            File.Delete(store);
        }

        // A task changed on both sides since the last run asks through the conflict
        // prompt; the Outlook data chosen there is taken, and kept for later conflicts.
        [Fact]
        public void TaskChangedOnBothSidesIsSettledByTheConflictPrompt()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel document = new DocumentModel();
            TaskRecord task = new TaskRecord(document.GetDatabase());
            task.Name = "Write report";
            OutlookPreferences preferences = new OutlookPreferences();
            // Appointments and contacts are switched off, so the task is the only item synced and
            // the only possible source of a conflict.
            preferences.ImportAppointments = preferences.ExportAppointments = false;
            preferences.ImportContacts = preferences.ExportContacts = false;
            bool intensive = false;
            int prompts = 0;
            // The conflict prompt is modal, so the test answers it from Application.Idle, which
            // fires while the dialog's message loop waits. The handler checks the radio button at
            // TabIndex 4, ticks every check box and clicks the accept button. The asserts at the
            // end show that this choice takes the Outlook data and stores it in
            // TaskConflictResolution. Each idle pass handles only the first visible prompt and
            // adds one to prompts.
            EventHandler idle = delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    SyncOptionsForm prompt = open as SyncOptionsForm;
                    if (prompt != null && prompt.Visible)
                    {
                        prompts++;
                        foreach (Control control in prompt.Controls)
                        {
                            if (control is RadioButton && control.TabIndex == 4)
                                ((RadioButton)control).Checked = true;
                            else if (control is CheckBox)
                                ((CheckBox)control).Checked = true;
                        }
                        ((IButtonControl)prompt.AcceptButton).PerformClick();
                        return;
                    }
                }
            };
            try
            {
                using (SyncEngine engine = new SyncEngine())
                {
                    engine.Synchronize("first run", false, SyncMailItemType.Task, document, preferences, ref intensive, new RunToEnd());
                    Outlook.MAPIFolder tasks = engine.OutlookApplication.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks);
                    Assert.Equal(1, tasks.Items.Count);

                    // Both sides are changed after the pause, so each change is newer than the
                    // first run.
                    Thread.Sleep(1100);
                    task.Name = "Write report (planner)";
                    foreach (Outlook.TaskItem item in tasks.Items)
                    {
                        item.Subject = "Write report (Outlook)";
                        item.Save();
                    }
                    // The handler is hooked only now, so nothing answers during the first run,
                    // which has no conflict.
                    Application.Idle += idle;
                    engine.Synchronize("second run", false, SyncMailItemType.Task, document, preferences, ref intensive, new RunToEnd());
                }
            }
            finally
            {
                Application.Idle -= idle;
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }

            // Exactly one prompt was shown, for the one task changed on both sides.
            Assert.Equal(1, prompts);
            Assert.Equal("Write report (Outlook)", task.Name);
            Assert.Equal(OutlookSyncConflictResolution.UseOutlookData, preferences.TaskConflictResolution);
        }

        // A mail selected in Outlook becomes a task of the document, once.
        [Fact]
        public void SelectedMailBecomesATaskOnce()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel document = new DocumentModel();
            OutlookPreferences preferences = new OutlookPreferences();
            bool intensive = false;
            try
            {
                using (SyncEngine engine = new SyncEngine())
                {
                    engine.EnsureOutlookConnected();
                    Outlook.MailItem mail = (Outlook.MailItem)engine.OutlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
                    mail.Subject = "Send the offer";
                    mail.Body = "Before Friday, please.";
                    mail.Save();
                    // The mail is added to the active explorer's selection; the runs below pass
                    // true as their second argument and take the mail from there.
                    engine.OutlookApplication.ActiveExplorer().AddToSelection(mail);

                    engine.Synchronize("mail", true, SyncMailItemType.Task, document, preferences, ref intensive, new RunToEnd());
                    // A second run on the same selection must not add a second task.
                    engine.Synchronize("mail again", true, SyncMailItemType.Task, document, preferences, ref intensive, new RunToEnd());
                }
            }
            finally
            {
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }

            TaskRecord made = null;
            // The Null check fails if a second task exists, so the loop proves there is at most
            // one; the asserts after it need the one task to exist.
            foreach (TaskRecord task in document.GetDatabase().Tasks.SelectBase(null))
            {
                Assert.Null(made);
                made = task;
            }
            Assert.Equal("Send the offer", made.Name);
            Assert.Equal("Before Friday, please.", made.Description);
        }
    }
}
