/*
 * Drives the master outline and task list windows of a running main window to check outline moves,
 * undo and the task list's actions. ClickPane reaches the master outline's commands pane through
 * private fields. It raises the explorer bar's item click for the item whose command id matches,
 * and the driver's ClickMenu clicks menu items by key. Each test seeds a new document's database
 * and opens the view on a chosen task with OpenOn. It then reads the task records back after each
 * command.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinExplorerBar;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The master outline's Outdent onto a project or area row, and the task list's Set Recurrence,
    /// Defer and Link Tasks reached from its menus.
    /// </summary>
    public class OutlineTaskListTests
    {
        /// <summary>Clicks the item of the master outline's commands pane that runs the command.</summary>
        private static void ClickPane(MainWindow window, Commands command)
        {
            // The pane's commandIds table maps item keys to command ids stored as long, so the
            // match below also casts the command to long.
            ExplorerBarPanel pane = Field<ExplorerBarPanel>(window, "_explorerBarPanel");
            Hashtable ids = Field<Hashtable>(pane, "commandIds");
            UltraExplorerBar bar = Field<UltraExplorerBar>(pane, "excalendar");
            foreach (UltraExplorerBarGroup group in bar.Groups)
                foreach (UltraExplorerBarItem item in group.Items)
                    if (ids[item.Key] is long && (long)ids[item.Key] == (long)command)
                    {
                        // OnItemClick is non-public, so it is invoked by reflection with
                        // ItemEventArgs for the found item, as a click on that item would raise
                        // it.
                        typeof(UltraExplorerBar).GetMethod("OnItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(bar, new object[] { new Infragistics.Win.UltraWinExplorerBar.ItemEventArgs(item) });
                        Application.DoEvents();
                        return;
                    }
            // Reached only when no item in any group maps to the command.
            Assert.True(false, "no pane item runs " + command);
        }

        // A task indented under the task above and outdented again is back under its project
        // (no parent task, its project kept), under an area likewise back in the area; Edit > Undo
        // takes each step back.
        [Fact]
        public void MasterOutline_IndentThenOutdentGivesTheTaskBackAndUndoes()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ResultArea health = new ResultArea(db);
            health.Name = "Health";
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            TaskRecord[] tasks = new TaskRecord[4];
            string[] names = { "Buy wood", "Buy nails", "Walk", "Stretch" };
            for (int i = 0; i < 4; i++)
            {
                tasks[i] = new TaskRecord(db);
                tasks[i].Name = names[i];
                // Priorities alternate 1, 2, 1, 2, so Buy wood sits above Buy nails in the shed
                // project and Walk above Stretch in the Health area.
                tasks[i].Priority = i % 2 + 1;
                if (i < 2)
                    tasks[i].ProjectId = shed.ProjectId;
                else
                    tasks[i].ResultAreaId = health.ResultAreaId;
            }
            using (AchieveMainForm main = Show(model))
            {
                // OpenOn shows the master outline with Buy nails selected; the Parent of its
                // result is the main window that holds the pane.
                MainWindow window = (MainWindow)OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, tasks[1].TaskId).Parent;
                RecordGrid grid = Find<RecordGrid>(window.View);
                // Indent makes Buy nails a child of Buy wood, the row above it.
                ClickPane(window, Commands.ActionsIndent);
                Assert.Equal(tasks[0].TaskId, tasks[1].ParentTaskId);
                ClickPane(window, Commands.ActionsOutdent);
                Assert.Equal(Guid.Empty, tasks[1].ParentTaskId);
                Assert.Equal(shed.ProjectId, tasks[1].ProjectId);
                // The grid row is found by task id. Its parent row wraps the shed project, and its
                // level of 1 puts it directly under the project.
                OutlineRecord row = (OutlineRecord)grid.GetRecord(grid.FindRowById(tasks[1].TaskId, grid.Rows, true));
                Assert.Same(shed, row.ParentRecord.MainInstance);
                Assert.Equal(1, row.Level);
                // The first Undo takes back the outdent and the second takes back the indent.
                ClickMenu(main, "EditUndo");
                Assert.Equal(tasks[0].TaskId, tasks[1].ParentTaskId);
                ClickMenu(main, "EditUndo");
                Assert.Equal(Guid.Empty, tasks[1].ParentTaskId);
                Assert.Equal(shed.ProjectId, tasks[1].ProjectId);

                // The same round on the area: Stretch is indented under Walk, then outdented back
                // with no project and the Health area kept.
                OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, tasks[3].TaskId);
                ClickPane(window, Commands.ActionsIndent);
                Assert.Equal(tasks[2].TaskId, tasks[3].ParentTaskId);
                ClickPane(window, Commands.ActionsOutdent);
                Assert.Equal(Guid.Empty, tasks[3].ParentTaskId);
                Assert.Equal(Guid.Empty, tasks[3].ProjectId);
                Assert.Equal(health.ResultAreaId, tasks[3].ResultAreaId);
            }
        }

        // The task list's Actions menu runs Link Tasks (the second selected task follows the
        // first), Set Recurrence (the dialog's rule is stored on the task) and Defer (the task's form
        // opens, where the date is set).
        [Fact]
        public void TaskList_ActionsMenuSetsRecurrenceDefersAndLinksTasks()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            wood.ProjectId = shed.ProjectId;
            wood.TargetStartDate = new DateTime(2030, 3, 1);
            wood.TargetEndDate = new DateTime(2030, 3, 5);
            TaskRecord nails = new TaskRecord(db);
            nails.Name = "Buy nails";
            nails.ProjectId = shed.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                Form list = (Form)OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, wood.TaskId).Parent;
                RecordGrid grid = Find<RecordGrid>(list);
                // Buy wood is already selected by OpenOn; selecting Buy nails as well makes it the
                // second selected task.
                grid.FindRowById(nails.TaskId, grid.Rows, true).Selected = true;
                ClickMenu(list, Commands.ActionsLinkTasks.ToString());
                Assert.True(nails.IsPredecessor(wood.TaskId));
                // The follower's start is moved to the leader's target end date.
                Assert.Equal(wood.TargetEndDate, nails.TargetStartDate);

                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, wood.TaskId);
                // Answer is set up before the modal recurrence dialog opens and clicks its OK
                // button, accepting the dialog's default rule.
                Answer<RecurrenceDialog>(dialog => Field<Button>(dialog, "OkButton").PerformClick());
                ClickMenu(list, Commands.ActionsSetRecurrence.ToString());
                Assert.True(wood.IsRecurring);

                // Defer opens the task's form, so the test takes the last open TaskRecordForm it
                // finds and checks that the form edits Buy wood.
                ClickMenu(list, Commands.ActionsDefer.ToString());
                TaskRecordForm form = null;
                foreach (Form open in Application.OpenForms)
                    form = open as TaskRecordForm ?? form;
                Assert.NotNull(form);
                Assert.Equal(wood.TaskId, form.RecordId);
                form.Dispose();
            }
        }

        // A predecessor typed as a task's name instead of its number is refused as an
        // invalid entry in the master outline, not a crash.
        [Fact]
        public void MasterOutline_PredecessorGivenByNameIsRefusedAsInvalid()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            TaskRecord nails = new TaskRecord(db);
            nails.Name = "Buy nails";
            using (AchieveMainForm main = Show(model))
            {
                MainWindow window = (MainWindow)OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, nails.TaskId).Parent;
                RecordGrid grid = Find<RecordGrid>(window.View);
                OutlineRecord row = (OutlineRecord)grid.GetRecord(grid.FindRowById(nails.TaskId, grid.Rows, true));
                // Giving the Predecessors column a task name instead of a number throws
                // DataFormatException, and no predecessor link is made.
                Assert.Throws<DataFormatException>(() => row.SetOutlineFieldValue(new OutlineColumn(1240, "Predecessors"), "Buy wood"));
                Assert.False(nails.IsPredecessor(wood.TaskId));
            }
        }
    }
}
