/*
 * Sets up a metric with a reminder, makes the reminder due, and checks that the reminder window's
 * Open Item button opens an AppointmentInfoForm for it.
 */
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Reminders: the reminder window opens the item a due reminder reminds of.
    /// </summary>
    public class ReminderWindowTests
    {
        [Fact]
        public void OpenItemInReminderWindowOpensTheMetricForm()
        {
            // AchieveApplication is created only when the current application instance is not
            // already one, so tests can share it.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            DocumentModel document = new DocumentModel();
            MetricRecord metric = new MetricRecord(document.GetDatabase());
            metric.Title = "Weigh in";
            metric.HasReminder = true;
            AchieveMainForm main = MainWindowDriver.Show(document);
            try
            {
                ReminderManager manager = main.GetReminderManager();
                manager.RefreshReminders();
                IReminder reminder = null;
                // Keeps the last reminder the service lists. The new metric is the document's only
                // item with a reminder.
                foreach (IReminder registered in manager.Service.Reminders)
                    reminder = registered;
                // Checking one minute past the reminder's time makes it due, so the window has an
                // entry to show.
                manager.Service.CheckReminders(reminder.ReminderTime.AddMinutes(1));
                manager.ShowRemindersWindow();
                ReminderWindow window = document.FindRemindersWindow(false);
                Assert.True(window.Reminders.Contains(reminder));
                ListBox list = MainWindowDriver.Find<ListBox>(window);
                list.SelectedIndex = 0;
                foreach (Control panel in window.Controls)
                    foreach (Control button in panel.Controls)
                        if (button.Text == "Open Item")
                            ((Button)button).PerformClick();
                // DoEvents lets the click's work finish before the open forms are scanned.
                Application.DoEvents();
                AppointmentInfoForm opened = null;
                foreach (Form form in Application.OpenForms)
                    opened = opened ?? form as AppointmentInfoForm;
                Assert.NotNull(opened);
                opened.Close();
                window.Close();
            }
            finally
            {
                main.Close();
            }
        }
    }
}
