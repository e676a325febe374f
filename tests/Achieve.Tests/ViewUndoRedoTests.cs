/*
 * Make one change in a main-window view, then check that the Edit menu's Undo item names it, that
 * Undo takes it back and that Redo makes it again. Changes are made by running commands on the
 * main form or by dragging in the week area, after selecting an appointment or opening the master
 * outline on a task. EditItem reads the Undo and Redo captions straight from the Edit menu's
 * drop-down, so each test checks both the label and the record's state.
 */
using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Common.Recurrence;
using Dalriza.WeekView;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Undo / redo in the main window's views: each change made there is taken back by Edit > Undo,
    /// which names it, and made again by Edit > Redo.
    /// </summary>
    public class ViewUndoRedoTests
    {
        /// <summary>
        /// Shows the Edit menu while its items are read and hides it afterwards. Each item is
        /// matched by the Key of the ToolBase in its Tag.
        /// </summary>
        private static string EditItem(AchieveMainForm main, string toolKey)
        {
            ToolStripDropDownItem menu = (ToolStripDropDownItem)FindTool(main, "EditMenu");
            menu.ShowDropDown();
            string text = null;
            foreach (ToolStripItem candidate in menu.DropDownItems)
                if (candidate.Tag is ToolBase && ((ToolBase)candidate.Tag).Key == toolKey)
                    text = candidate.Enabled ? candidate.Text.Replace("&", "") : "(disabled) " + candidate.Text;
            menu.HideDropDown();
            return text;
        }

        // The week's Set Project on a selected appointment is one Undo step named Set Project.
        [Fact]
        public void Week_SetProject_UndoPutsTheProjectBackAndRedoSetsItAgain()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Site visit";
            // The appointment runs from 9 to 10 today, so it is the only entry in the calendar's
            // range for today.
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Garage";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                SchedulerView calendar = Field<SchedulerView>(main.ActiveMdiChild, "calendar");
                // Assert.Single also checks that this appointment is the only one today before it
                // is selected for the command.
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today)), false);
                // The project is passed with the command as the one to set.
                Run(main, Commands.WVSetAppointmentProject, project);
                Assert.Equal(project.ProjectId, appointment.ProjectId);
                Assert.Equal("Undo Set Project", EditItem(main, "EditUndo"));
                ClickMenu(main, "EditUndo");
                // Undo leaves no project, so the id returns to Guid.Empty.
                Assert.Equal(Guid.Empty, appointment.ProjectId);
                Assert.Equal("Redo Set Project", EditItem(main, "EditRedo"));
                ClickMenu(main, "EditRedo");
                Assert.Equal(project.ProjectId, appointment.ProjectId);
            }
        }

        // The week's Delete Range on a selected appointment is one Undo step named Delete.
        [Fact]
        public void Week_DeleteRange_UndoBringsTheAppointmentBackAndRedoDeletesItAgain()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Site visit";
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                SchedulerView calendar = Field<SchedulerView>(main.ActiveMdiChild, "calendar");
                calendar.SelectAppointment((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today)), false);
                Run(main, Commands.AppointmentDeleteRange);
                Assert.Empty(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today));
                Assert.Equal("Undo Delete", EditItem(main, "EditUndo"));
                ClickMenu(main, "EditUndo");
                // Undo brings back the same record object, valid again, and the calendar shows it.
                Assert.True(appointment.IsValid);
                Assert.Single(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today));
                Assert.Equal("Redo Delete", EditItem(main, "EditRedo"));
                ClickMenu(main, "EditRedo");
                Assert.Empty(calendar.GetAppointmentsInRange(DateTime.Today, DateTime.Today));
            }
        }

        // An occurrence of a weekly series dragged an hour later in the week is one Undo step named
        // Change Appointment: Undo shows the occurrence at its time again, Redo moves it again.
        [Fact]
        public void Week_SeriesOccurrenceDragged_UndoPutsItBackAndRedoMovesItAgain()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView week = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                WeekViewControl area = Field<WeekViewControl>(week, "ScheduleArea");
                SchedulerView calendar = Field<SchedulerView>(week, "calendar");
                // day is the date of the week area's first column.
                DateTime day = area.GetColumnDate(0);
                AppointmentRecord series = new AppointmentRecord(model.GetDatabase());
                series.Subject = "Standup";
                // The series starts a week before day and recurs from then, so day's column shows
                // an occurrence rather than the series' first appointment.
                series.StartDateTime = day.AddDays(-7).AddHours(9);
                series.EndDateTime = day.AddDays(-7).AddHours(10);
                RecurrenceOccurrence recurrence = new RecurrenceOccurrence(model.GetDatabase());
                recurrence.AssignRule(new RecurrenceRule(day.AddDays(-7)));
                series.RecurrenceId = recurrence.RecurrenceId;
                series.IsRecurring = true;
                // The display is refreshed after the records are added and before the occurrence
                // is looked up.
                area.RefreshDisplay(true);
                IAppointment item = (IAppointment)Assert.Single(calendar.GetAppointmentsInRange(day, day));
                System.Drawing.Rectangle rect = area.GetAppointmentRectInColumn(item, 0, false);
                // The drag grabs the middle of the occurrence's box and moves it down by the
                // height from 9:00 to 10:00, one hour, so the occurrence should then start at 10.
                System.Drawing.Point grab = new System.Drawing.Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                Drag(area, grab, new System.Drawing.Point(grab.X, grab.Y + area.ComputeTimeYCoord(day.AddHours(10)) - area.ComputeTimeYCoord(day.AddHours(9))));
                Assert.Equal(day.AddHours(10), ((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(day, day))).GetStartDateTime());

                Assert.Equal("Undo Change Appointment", EditItem(main, "EditUndo"));
                ClickMenu(main, "EditUndo");
                Assert.Equal(day.AddHours(9), ((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(day, day))).GetStartDateTime());
                Assert.Equal("Redo Change Appointment", EditItem(main, "EditRedo"));
                ClickMenu(main, "EditRedo");
                Assert.Equal(day.AddHours(10), ((IAppointment)Assert.Single(calendar.GetAppointmentsInRange(day, day))).GetStartDateTime());
            }
        }

        // Actions > Set Recurrence on a task row of the master outline is one Undo step, as in the
        // task list: Undo makes the task one-off again, Redo makes it recur again.
        [Fact]
        public void Outline_SetRecurrence_UndoTakesTheRecurrenceBackAndRedoSetsItAgain()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Home";
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Water plants";
            task.ProjectId = project.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, task.TaskId);
                // Registered before the command, so the recurrence dialog is accepted with its OK
                // button.
                Answer<RecurrenceDialog>(dialog => Field<Button>(dialog, "OkButton").PerformClick());
                Run(main, Commands.ActionsSetRecurrence);
                Assert.True(task.IsRecurring);
                // Here the Undo caption has no action name, unlike the week's steps.
                Assert.Equal("Undo", EditItem(main, "EditUndo"));
                ClickMenu(main, "EditUndo");
                Assert.False(task.IsRecurring);
                // Redo is checked only by the task recurring again.
                ClickMenu(main, "EditRedo");
                Assert.True(task.IsRecurring);
            }
        }
    }
}
