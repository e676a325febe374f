using System;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Google.GData.Calendar;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Jobs 38 and 39: choices of the sync dialogs that the sync runs act on.
    /// </summary>
    public class P9SyncSettingsTests
    {
        private static void RunCommand<T>(MainForm2 main, Commands id, Action<T> drive) where T : Form
        {
            EventHandler idle = null;
            idle = delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is T && open.Visible)
                    {
                        Application.Idle -= idle;
                        drive((T)open);
                        return;
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                main.RouteCommand(new CommandInfo(id.ToString(), (long)id), CommandHandleCode.Execute, null);
            }
            finally
            {
                Application.Idle -= idle;
            }
        }

        private static Appointment3 AddAppointment(DocumentModel model, string subject, int days)
        {
            Appointment3 appointment = new Appointment3(model.Database);
            appointment.Subject = subject;
            appointment.StartDateTime = DateTime.Today.AddDays(days).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(days).AddHours(10);
            return appointment;
        }

        // Job 39: with Synchronize Until checked in Tools > Google Calendar Sync, the sync window
        // ends on that date, so an appointment after it is not sent to the calendar.
        [Fact]
        public void GoogleSyncStopsAtTheSynchronizeUntilDate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P9Calendar" + Guid.NewGuid().ToString("N"));
            CalendarService.StoreFolder = folder;
            DocumentModel model = new DocumentModel();
            model.Settings.Sync.EnableDeltaSync = true;
            model.Settings.Sync.RedirectUri = "planner";
            model.Settings.Sync.EnableOAuth = true;
            AddAppointment(model, "Review", 3);
            AddAppointment(model, "Audit", 60);
            Action<SyncSettings> syncUntil = delegate(SyncSettings form)
            {
                ((CheckBox)form.Controls.Find("chkSyncUntilDateEnable", true)[0]).Checked = true;
                ((DatePicker)form.Controls.Find("dteEndDate", true)[0]).Value = DateTime.Today.AddDays(30);
                ((Button)form.Controls.Find("btnAuthenticate", true)[0]).PerformClick();
                ((Button)form.Controls.Find("btnSync", true)[0]).PerformClick();
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
            };
            try
            {
                if (!(ModelApplication.Instance is AchieveApplication))
                    new AchieveApplication();
                using (MainForm2 main = new MainForm2(model))
                    RunCommand(main, Commands.ToolsGoogleCalendarSync, syncUntil);

                EventFeed feed = new CalendarService("P9 test").Query(new EventQuery("https://www.google.com/calendar/feeds/planner/private/full"));
                Assert.Equal(1, feed.Entries.Count);
                Assert.Equal("Review", feed.Entries[0].Title.Text);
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
