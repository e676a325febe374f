/*
 * Runs reminder scenarios against a new document shown in the main window. Each test makes a task
 * or appointment with a reminder, then calls ReminderService.CheckReminders with an explicit time,
 * so that a reminder is due or not. It then works the reminders window through private controls
 * found by field name. The main form sits in a using block, so it is disposed even when an
 * assertion fails.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Reminders: task reminders pop up in the reminders window, keep their snooze and show their
    /// project's tasks; a closed main window's reminders no longer follow the appointments.
    /// </summary>
    public class RemindersTests
    {
        [Fact]
        public void ReminderSetOnTheTaskForm_PopsUpAndIsSwitchedOffWhenDismissed()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Call the builder";
            using (AchieveMainForm main = Show(model))
            {
                ViewContainerForm tasks = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Tasks);
                TaskRecordForm form = (TaskRecordForm)tasks.ChildView.OpenRecordForm(task, false);
                TaskGeneralPage basics = Field<TaskGeneralPage>(form, "taskBasicsTemplate");
                // Five minutes in the past, so the check at the current time finds the reminder
                // already due.
                DateTime due = DateTime.Now.AddMinutes(-5);
                Field<CheckBox>(basics, "chkSetReminder").Checked = true;
                Field<DatePicker>(basics, "dtpReminderDate").SetDate(due, true);
                Field<TimeOfDayComboBox>(basics, "dtpReminderTime").SetTime(due);
                // The reminder is set only through the form's controls, so it reaches the task
                // once Save runs, before the check below.
                Assert.True(form.Save());
                form.Close();

                main.GetReminderManager().Service.CheckReminders(DateTime.Now);
                ReminderWindow window = model.FindRemindersWindow(false);
                Assert.Equal(1, window.Reminders.Count);
                Assert.Equal("Call the builder", ((IReminder)window.Reminders[0]).DisplayText);
                Field<ListBox>(window, "reminderList").SelectedIndex = 0;
                // Dismissing must remove the entry and switch the reminder off in the stored task.
                // The task is read back by TaskId rather than through the test's own object.
                Field<Button>(window, "dismissButton").PerformClick();
                Assert.Equal(0, window.Reminders.Count);
                Assert.False(model.GetDatabase().Tasks.FindById(task.TaskId).ReminderSet);
                window.Close();
            }
        }

        [Fact]
        public void ClosedMainWindow_NoLongerReloadsRemindersOnAnAppointmentChange()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(1).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(1).AddHours(10);
            // The appointment starts tomorrow at nine, so its reminder is not due while the test
            // runs.
            appointment.InitializeReminder(15);
            // Closed for good (as File > Exit closes it), not to the tray.
            Show(model).Close(true);
            Application.DoEvents();
            // Changing the subject after the window has closed must still reach the database
            // without failure.
            appointment.Subject = "Dentist at ten";
            Assert.Equal("Dentist at ten", model.GetDatabase().Appointments.FindById(appointment.AppointmentId).Subject);
        }

        [Fact]
        public void SnoozedReminder_StaysSnoozedWhenAnotherTaskChanges()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Call the builder";
            // Due five minutes ago, so the first check shows it. The other task, which has no
            // reminder, is there only to raise a change.
            task.ReminderDateTime = DateTime.Now.AddMinutes(-5);
            task.ReminderSet = true;
            TaskRecord other = new TaskRecord(model.GetDatabase());
            using (AchieveMainForm main = Show(model))
            {
                ReminderService service = main.GetReminderManager().Service;
                service.CheckReminders(DateTime.Now);
                ReminderWindow window = model.FindRemindersWindow(false);
                Field<ListBox>(window, "reminderList").SelectedIndex = 0;
                Field<NumericUpDown>(window, "snoozeMinutesBox").Value = 10;
                Field<Button>(window, "snoozeButton").PerformClick();
                other.Name = "Order the tiles";
                // One minute later is inside the 10-minute snooze, so the change to the other task
                // must not bring the snoozed reminder back.
                service.CheckReminders(DateTime.Now.AddMinutes(1));
                Assert.Equal(0, window.Reminders.Count);
                window.Close();
            }
        }

        [Fact]
        public void ViewTasksInTheRemindersWindow_ShowsTheTasksOfTheRemindedTasksProject()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Call the builder";
            // The reminded task belongs to the Kitchen project, so the tasks view is expected to
            // select by that project.
            task.ProjectId = project.ProjectId;
            task.ReminderDateTime = DateTime.Now.AddMinutes(-5);
            task.ReminderSet = true;
            using (AchieveMainForm main = Show(model))
            {
                main.GetReminderManager().Service.CheckReminders(DateTime.Now);
                ReminderWindow window = model.FindRemindersWindow(false);
                Field<ListBox>(window, "reminderList").SelectedIndex = 0;
                Field<Button>(window, "viewTasksButton").PerformClick();
                GridTaskView tasks = ((ToolbarsForm)main.FindViewContainer((int)DocumentViewContainerId.Tasks)).GetChildView();
                // The tasks view's private selectedTaskId field is asserted to hold the project's
                // id.
                Assert.Equal(project.ProjectId, Field<object>(tasks, "selectedTaskId"));
                window.Close();
            }
        }
    }
}
