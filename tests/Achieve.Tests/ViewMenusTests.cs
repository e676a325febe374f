using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The menus, toolbars and right-click menus of the main window and the views it opens.
    /// </summary>
    public class ViewMenusTests
    {
        // Week schedule: right-click an appointment, Open shows that appointment in its form (it went
        // to the view active before the week, opening that view's selected record).
        [Fact]
        public void WeekRightClick_OpenShowsTheAppointmentsForm()
        {
            DocumentModel model = NewDocument();
            ResultArea area = new ResultArea(model.GetDatabase());
            area.Name = "Health";
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Lunch";
            appointment.StartDateTime = DateTime.Today.AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddHours(10);
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView view = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                WeekViewControl week = Field<WeekViewControl>(view, "ScheduleArea");
                week.SetActiveDay(DateTime.Today);
                Activate(view);
                week.Focus();
                Application.DoEvents();
                IAppointment item = (IAppointment)Assert.Single(Field<SchedulerView>(view, "calendar").GetAppointmentsInRange(DateTime.Today, DateTime.Today));
                System.Drawing.Rectangle rect = week.GetAppointmentRectInColumn(item, 0, false);
                Mouse(week, "OnMouseDown", MouseButtons.Right, 1, new System.Drawing.Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2));
                ContextMenuStrip popup = Field<ContextMenuStrip>(Field<UltraToolbarsManager>(view, "toolbarsManager"), "popup");
                Assert.True(popup.Visible);
                RecordDetailForm before = Opened<RecordDetailForm>();
                FindItem(popup.Items, Commands.FileOpenSelectedItems.ToString()).PerformClick();
                Application.DoEvents();
                AppointmentForm form = Opened<AppointmentForm>();
                Assert.NotNull(form);
                Assert.Same(before, Opened<RecordDetailForm>());
                Assert.Contains("Lunch", form.Text);
                form.Close();
            }
        }

        // Master outline: on a result area's row, Actions > View Item shows the result area list with
        // that area selected, as it shows a task's or project's row in its list (it did nothing).
        [Fact]
        public void OutlineViewItem_OnAResultAreaRowSelectsItInTheResultAreaList()
        {
            DocumentModel model = NewDocument();
            new ResultArea(model.GetDatabase()).Name = "Work";
            ResultArea health = new ResultArea(model.GetDatabase());
            health.Name = "Health";
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                ChildViewBase outline = OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, health.ResultAreaId);
                ClickMenu(outline.FindForm(), Commands.OutlineActionsViewItem.ToString());
                ViewContainerForm list = Assert.IsType<ResultAreasViewForm>(main.ActiveMdiChild);
                RecordGrid grid = Find<RecordGrid>(list.ChildView);
                Assert.Equal(health.ResultAreaId, ((ResultArea)grid.GetRecord(grid.ActiveRow)).ResultAreaId);
            }
        }

        // Master outline (the view in front at the start): on a project's row, File > View Report
        // shows the project's report, as from the project list (it did nothing for outline rows).
        [Fact]
        public void OutlineProjectRow_FileViewReportShowsTheProjectsReport()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, project.ProjectId);
                ClickMenu(main, Commands.FileViewReport.ToString());
                ReportEditorForm window = Opened<ReportEditorForm>();
                Assert.NotNull(window);
                Assert.Contains("Name: Kitchen", Field<TXTextControl.TextControl>(window, "text").Text);
                window.Close();
            }
        }

        // Home overview: with the overview in front, File > Open Selected Items opens nothing of a
        // window behind it (it opened the project list's selected project).
        [Fact]
        public void HomeOverviewInFront_OpenSelectedItemsOpensNoRecordOfAnotherWindow()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                Run(main, Commands.ViewGotoHomeOverview);
                Assert.IsType<ModelEditorView>(main.ActiveMdiChild);
                ProjectRecordForm before = Opened<ProjectRecordForm>();
                ToolStripItem open = FindItem(main, Commands.FileOpenSelectedItems.ToString());
                if (open.Enabled)
                    open.PerformClick();
                Application.DoEvents();
                Assert.Same(before, Opened<ProjectRecordForm>());
            }
        }
    }
}
