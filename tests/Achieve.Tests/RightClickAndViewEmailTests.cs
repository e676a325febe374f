using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The right-click menus of the master outline and the task chooser, and View E-mail on the task
    /// form and in the task chooser.
    /// </summary>
    public class RightClickAndViewEmailTests
    {
        /// <summary>Right-clicks the row of the record in the view's grid; the popup menu its window shows.</summary>
        private static ContextMenuStrip RightClick(ChildViewBase view, object recordId)
        {
            RecordGrid grid = Find<RecordGrid>(view);
            UltraGridRow row = grid.FindRowById(recordId, grid.Rows, true);
            System.Drawing.Rectangle rect = grid.DisplayLayout.UIElement.GetDescendant(typeof(RowUIElement), row).Rect;
            Mouse(grid, "OnMouseUp", MouseButtons.Right, 1, new System.Drawing.Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2));
            ContextMenuStrip popup = Field<ContextMenuStrip>(((DocumentFormBase)view.FindForm()).ToolbarsManager, "popup");
            Assert.True(popup.Visible);
            return popup;
        }

        // Right-click a task row in the master outline, Complete Item(s) completes the task.
        [Fact]
        public void OutlineRightClick_CompleteCompletesTheTask()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Shed";
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Buy wood";
            task.ProjectId = project.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, task.TaskId);
                ContextMenuStrip popup = RightClick(view, task.TaskId);
                PopupItem(popup, Commands.OutlineActionsComplete).PerformClick();
                Application.DoEvents();
                Assert.Equal(TaskStatus.Completed, task.Status);
            }
        }

        /// <summary>The item of the popup whose tool runs the command (its key may have a prefix).</summary>
        private static ToolStripItem PopupItem(ContextMenuStrip popup, Commands command)
        {
            foreach (ToolStripItem item in popup.Items)
                if (item.Tag is ToolBase && ((ToolBase)item.Tag).Key.EndsWith(command.ToString()))
                    return item;
            return null;
        }

        private static TaskRecord BlockScheduledTask(DocumentModel model)
        {
            model.CalendarViewSettings.FirstDayOfWeek = System.DayOfWeek.Monday;
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Garage";
            project.Priority = 5;
            project.Status = ProjectStatus.NotStarted;
            project.EffortDriven = true;
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Paint";
            task.ProjectId = project.ProjectId;
            task.Priority = 5;
            task.EffortLeft = new TimeDuration(6 * 60);
            return task;
        }

        /// <summary>The week schedule is the active window, with the task's block selected.</summary>
        private static void AssertBlockShown(AchieveMainForm main, TaskRecord task)
        {
            ScheduleView week = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
            ProjectTaskChartArea block = Assert.IsType<ProjectTaskChartArea>(Assert.Single(Field<SchedulerView>(week, "calendar").GetSelectedAppointments()));
            Assert.Same(task, block.Task);
        }

        // Right-click a task row in the master outline, Schedule Block in Calendar shows the
        // week schedule with the task's block selected.
        [Fact]
        public void OutlineRightClick_ScheduleBlockSelectsTheTasksBlock()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = BlockScheduledTask(model);
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, task.TaskId);
                PopupItem(RightClick(view, task.TaskId), Commands.ActionsScheduleBlock).PerformClick();
                Application.DoEvents();
                AssertBlockShown(main, task);
            }
        }

        // Right-click a task in the task chooser, Schedule Block shows the week schedule with
        // the task's block selected.
        [Fact]
        public void TaskChooserRightClick_ScheduleBlockSelectsTheTasksBlock()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = BlockScheduledTask(model);
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoTaskChooser, DocumentViewContainerId.TaskChooser, null);
                PopupItem(RightClick(view, task.TaskId), Commands.ActionsScheduleBlock).PerformClick();
                Application.DoEvents();
                AssertBlockShown(main, task);
            }
        }

        // The task form's Actions > View E-mail is there to be clicked for a task made from a
        // mail (it was greyed out: the form handled no such command).
        [Fact]
        public void TaskForm_ViewEmailCanBeClicked()
        {
            DocumentModel model = NewDocument();
            Microsoft.Office.Interop.Outlook.Application.StoreFile = null;
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Reply to Ann";
            Dalriza.Achieve.Sync.SyncRecordBase link = new SyncRecord(model.GetDatabase());
            link.SyncItemType = Dalriza.Achieve.Sync.SyncItemType.Email;
            link.InternalItemId = task.TaskId;
            link.ExternalItemId = "mail-1";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                Form form = (Form)view.OpenRecordForm(task, false);
                Application.DoEvents();
                ClickMenu(form, Commands.TaskActionsViewEmail.ToString());
                form.Close();
            }
        }

        // The task chooser's Actions > View E-mail is there to be clicked for a chosen task
        // made from a mail (it was greyed out: the chooser handled no such command).
        [Fact]
        public void TaskChooser_ViewEmailCanBeClicked()
        {
            DocumentModel model = NewDocument();
            Microsoft.Office.Interop.Outlook.Application.StoreFile = null;
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Reply to Ann";
            Dalriza.Achieve.Sync.SyncRecordBase link = new SyncRecord(model.GetDatabase());
            link.SyncItemType = Dalriza.Achieve.Sync.SyncItemType.Email;
            link.InternalItemId = task.TaskId;
            link.ExternalItemId = "mail-1";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoTaskChooser, DocumentViewContainerId.TaskChooser, null);
                RecordGrid grid = Find<RecordGrid>(view);
                grid.ActiveRow = grid.Rows[0];
                ClickMenu(view.FindForm(), Commands.TaskActionsViewEmail.ToString());
            }
        }
    }
}
