/*
 * Drives the week schedule and projects views of a shown main window. It covers a right-click on
 * an appointment and its label submenu, the project blocks the scheduler makes for a task under
 * two settings of the first day of the week, and the project block commands in the projects view's
 * Actions menu. Records are made in a new document before the window is shown, and each test reads
 * the effect back from the records or from the scheduler's items.
 */
using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The week's right-click Label submenu, project blocks only on the work week's days, and the
    /// project block actions in the projects' Actions menu.
    /// </summary>
    public class WeekTests
    {
        // Right-click an appointment in the week, Label > None clears its label.
        [Fact]
        public void WeekRightClick_LabelNoneClearsTheLabel()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Lunch";
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            // A new coloured label gives the appointment a label id, so clearing it to Guid.Empty
            // is a change the test can see.
            appointment.LabelId = new ColoredLabelRecord(model.GetDatabase()).LabelId;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView view = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                WeekViewControl week = Field<WeekViewControl>(view, "ScheduleArea");
                // The active day is today, and column 0 is read below as the appointment's column.
                week.SetActiveDay(DateTime.Today);
                IAppointment item = (IAppointment)Assert.Single(Field<SchedulerView>(view, "calendar").GetAppointmentsInRange(DateTime.Today, DateTime.Today));
                System.Drawing.Rectangle rect = week.GetAppointmentRectInColumn(item, 0, false);
                // A right mouse down at the appointment's centre opens the popup, which is then
                // read from the view's toolbars manager.
                Mouse(week, "OnMouseDown", MouseButtons.Right, 1, new System.Drawing.Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2));
                ContextMenuStrip popup = Field<ContextMenuStrip>(Field<UltraToolbarsManager>(view, "toolbarsManager"), "popup");
                Assert.True(popup.Visible);
                // The Label Edit item being present shows the label commands are in the menu
                // before None is clicked.
                Assert.NotNull(FindItem(popup.Items, Commands.AppointmentLabelEdit.ToString()));
                FindItem(popup.Items, Commands.AppointmentLabelNone.ToString()).PerformClick();
                Application.DoEvents();
                Assert.Equal(Guid.Empty, appointment.LabelId);
            }
        }

        // A block-scheduled task from a Monday to the next week's Thursday has a block on each
        // day of the work week the calendar options give, none on the days it leaves free.
        [Fact]
        public void ProjectBlocks_OnlyOnTheWorkWeeksDays()
        {
            DocumentModel model = NewDocument();
            model.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Sunday;
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Garage";
            project.Priority = 5;
            project.Status = ProjectStatus.NotStarted;
            project.EffortDriven = true;
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Paint";
            task.ProjectId = project.ProjectId;
            // The next Monday strictly after today: (day + 6) % 7 counts days since Monday, so
            // Wednesday (3) gives 7 - 2 = 5 days on, Monday (1) gives 7 and Sunday (0) gives 1.
            DateTime monday = DateTime.Today.AddDays(7 - ((int)DateTime.Today.DayOfWeek + 6) % 7);
            task.TargetStartDate = monday;
            // Monday plus 10 days is the Thursday of the following week, eleven days in all.
            task.TargetEndDate = monday.AddDays(10);
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                SchedulerView calendar = Field<SchedulerView>(main.ActiveMdiChild, "calendar");
                // With Sunday first, the test expects Friday and Saturday free: Monday to Thursday
                // (4), Sunday (1), then Monday to Thursday (4) make 9.
                Assert.Equal(9, Blocks(calendar, monday, task, DayOfWeek.Friday, DayOfWeek.Saturday));
                model.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Monday;
                // With Monday first the free days move to Saturday and Sunday: Monday to Friday
                // (5) and Monday to Thursday (4) again make 9, read from the same scheduler after
                // the setting changed.
                Assert.Equal(9, Blocks(calendar, monday, task, DayOfWeek.Saturday, DayOfWeek.Sunday));
            }
        }

        // The task's blocks from the Monday on; none falls on the two free days.
        private static int Blocks(SchedulerView calendar, DateTime monday, TaskRecord task, DayOfWeek free1, DayOfWeek free2)
        {
            int count = 0;
            // The 14 days from the Monday cover the task's 11; items of other kinds, or blocks of
            // other tasks, are skipped.
            foreach (object item in calendar.GetAppointmentsInRange(monday, monday.AddDays(13)))
            {
                ProjectTaskChartArea block = item as ProjectTaskChartArea;
                if (block == null || block.Task != task)
                    continue;
                DayOfWeek day = block.GetStartDateTime().DayOfWeek;
                // The message names the day, so a failure tells which free day got a block.
                Assert.True(day != free1 && day != free2, day + " has a block");
                count++;
            }
            return count;
        }

        // The projects' Actions menu reaches New Project Block, Increase and Decrease Project
        // Block Size on the selected project, each showing the week.
        [Fact]
        public void ProjectsActionsMenu_NewProjectBlockAndBlockSize()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Garden";
            project.ProjectBlockSize = 4;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                // OpenOn's result gives the projects form, which is kept and reused for all three
                // menu clicks.
                Form projects = (Form)OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId).FindForm();
                ClickMenu(projects, Commands.ActionsNewProjectBlock.ToString());
                // New Project Block makes the project effort driven and leaves the week schedule
                // shown.
                Assert.True(project.EffortDriven);
                Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                // Each action leaves the week schedule active, so the project is selected again in
                // the projects view before the next click.
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                ClickMenu(projects, Commands.ActionsIncreaseProjectBlockSize.ToString());
                // Block size steps by one: 4 to 5, then back to 4.
                Assert.Equal(5, project.ProjectBlockSize);
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                ClickMenu(projects, Commands.ActionsDecreaseProjectBlockSize.ToString());
                Assert.Equal(4, project.ProjectBlockSize);
                Assert.IsType<ScheduleView>(main.ActiveMdiChild);
            }
        }
    }
}
