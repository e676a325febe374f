using System;
using System.IO;
using System.Threading;
using Dalriza.Achieve.Outlook;
using Dalriza.Achieve.Sync;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Achieve.Tests
{
    public class P5OutlookSyncTests
    {
        [Fact]
        public void AppointmentPushedToOutlookAndChangeThereIsPulledBack()
        {
            string store = Path.Combine(Path.GetTempPath(), "P5Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            ProjectDataSet database = new ProjectDataSet();
            Appointment3 appointment = new Appointment3(database);
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(2).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(2).AddHours(10);
            OutlookPreferences preferences = new OutlookPreferences();
            preferences.ConfirmOutlookDataDeletes = false;

            using (SyncEngine engine = new SyncEngine())
            {
                engine.EnsureOutlookConnected();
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

                Outlook.AppointmentItem pushed = (Outlook.AppointmentItem)engine.OutlookApplication.Session.GetItemFromID(link.ExternalItemId);
                Assert.Equal("Dentist", pushed.Subject);
                Assert.Equal(appointment.StartDateTime, pushed.Start);

                Thread.Sleep(1100);
                pushed.Subject = "Dentist (moved)";
                pushed.Start = appointment.StartDateTime.AddHours(3);
                pushed.End = appointment.EndDateTime.AddHours(3);
                pushed.Save();

                using (AppointmentItem item = engine.GetAppointmentById(link.ExternalItemId, false, null))
                {
                    bool skipNextAppCreated = false;
                    item.SyncAppointment(preferences, link, database, ref skipNextAppCreated);
                }
            }

            Assert.Equal("Dentist (moved)", appointment.Subject);
            Assert.Equal(DateTime.Today.AddDays(2).AddHours(12), appointment.StartDateTime);
            Outlook.Application.StoreFile = null;
            File.Delete(store);
        }

        private class RunToEnd : ISyncContinuation
        {
            public int ContinueWithSyncTestFrequency { get { return 1; } }
            public bool ShouldContinueWithSync() { return true; }
        }

        [Fact]
        public void SyncRunSendsTheDocumentToOutlookAndTakesBackAChangeMadeThere()
        {
            string store = Path.Combine(Path.GetTempPath(), "P5Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            TaskRecord task = new TaskRecord(database);
            task.Name = "Write report";
            Appointment3 appointment = new Appointment3(database);
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(2).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(2).AddHours(10);
            OutlookPreferences preferences = new OutlookPreferences();
            preferences.ConfirmOutlookDataDeletes = false;
            preferences.PerformFullSync = true;
            bool intensive = false;

            using (SyncEngine engine = new SyncEngine())
            {
                engine.Synchronize("first run", false, SyncMailItemType.Task, document, preferences, ref intensive, new RunToEnd());

                Outlook.NameSpace session = engine.OutlookApplication.Session;
                Outlook.MAPIFolder calendar = session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
                Outlook.MAPIFolder tasks = session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks);
                Assert.Equal(1, calendar.Items.Count);
                Assert.Equal(1, tasks.Items.Count);
                Outlook.AppointmentItem pushed = null;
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
            Assert.Equal(2, database.SyncRecords.SelectBase(null).Count);
            Outlook.Application.StoreFile = null;
            File.Delete(store);
        }
    }
}
