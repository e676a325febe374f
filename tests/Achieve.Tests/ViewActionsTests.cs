/*
 * Drive the main window's views through their own menus and through the master outline's commands
 * pane, then check the records, the grid rows or a saved and reopened copy of the document. Each
 * test builds a new document, shows the main form, opens a view on a chosen record and acts on it.
 * Helpers reach private controls by reflection through MainWindowDriver.Field. SaveAndReopen
 * writes to a temporary file and reads it into a second document, so the assertions that follow it
 * see only what the file kept.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// View actions reached from the view's own menus and pane: the master outline's zoom and commands
    /// pane, the project list's conversions, the task list's completed-state views, the wish list's
    /// Convert to Dream and the metrics' Change Owner.
    /// </summary>
    public class ViewActionsTests
    {
        /// <summary>Clicks the item of the master outline's commands pane that runs the command.</summary>
        private static void ClickPane(MainWindow window, long commandId)
        {
            // The pane's private commandIds table maps each item key to the command that item
            // runs. The bar holding those items is read from the pane's private excalendar field.
            ExplorerBarPanel pane = Field<ExplorerBarPanel>(window, "_explorerBarPanel");
            Hashtable ids = Field<Hashtable>(pane, "commandIds");
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar bar = Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(pane, "excalendar");
            // Every item of every group is checked. The is long test skips keys that are missing
            // from the table or mapped to other values, where a direct cast would throw.
            foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group in bar.Groups)
                foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem item in group.Items)
                    if (ids[item.Key] is long && (long)ids[item.Key] == commandId)
                    {
                        // OnItemClick is not public, so it is invoked by reflection to raise the
                        // same click the bar raises when a user clicks the item.
                        typeof(Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar).GetMethod("OnItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(bar, new object[] { new Infragistics.Win.UltraWinExplorerBar.ItemEventArgs(item) });
                        // Processes queued window messages before the caller checks the result,
                        // then stops at the first matching item.
                        Application.DoEvents();
                        return;
                    }
            // Reached only when no item maps to the command, and fails the test with the command's
            // id.
            Assert.True(false, "no pane item runs " + commandId);
        }

        /// <summary>
        /// Joins the row names with commas in grid order, e.g. "Build shed,Paint house". No rows
        /// give an empty string. The callers' assertions depend on the order.
        /// </summary>
        private static string Names(RecordGrid grid)
        {
            string names = "";
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
                names += (names.Length > 0 ? "," : "") + row.Cells["Name"].Text;
            return names;
        }

        private static ProjectDataSet SaveAndReopen(DocumentModel model)
        {
            // GetTempFileName makes an empty temporary file for the save. The finally block
            // deletes it even when an assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(model.SaveModel(file));
                // A new document, not the one saved, opens the file, so the returned database
                // holds only what was written.
                DocumentModel reopened = NewDocument();
                Assert.True(reopened.OpenModel(file));
                return reopened.GetDatabase();
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static ViewContainerForm OpenOn(AchieveMainForm main, Commands gotoCommand, DocumentViewContainerId id, object recordId)
        {
            // Called through the class name because an unqualified OpenOn with these arguments
            // would bind to this method itself: a type's own members win over using static
            // imports.
            MainWindowDriver.OpenOn(main, gotoCommand, id, recordId);
            // Returns the container the driver opened, found by its id and cast so callers can
            // reach its child view or its MainWindow members.
            return (ViewContainerForm)main.FindViewContainer((int)id);
        }

        // View > Zoom In shows the selected row's top branch, Zoom to Item the row's own branch,
        // Zoom Out and Clear Zoom (enabled only while zoomed) the whole outline again; View > Outline
        // Commands Panel brings back the closed commands pane.
        [Fact]
        public void MasterOutline_ZoomAndCommandsPaneFromTheViewMenu()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            ProjectEntity house = new ProjectEntity(db);
            house.Name = "Paint house";
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            wood.ProjectId = shed.ProjectId;
            TaskRecord nails = new TaskRecord(db);
            nails.Name = "Buy nails";
            nails.ProjectId = shed.ProjectId;
            // Buy nails sits under Buy wood, and both belong to Build shed, which gives the
            // outline a two-level task branch.
            nails.ParentTask = wood;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                // Opening the outline on nails selects that row before the zoom command acts on
                // it.
                MainWindow window = (MainWindow)OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, nails.TaskId);
                RecordGrid grid = MainWindowDriver.Find<RecordGrid>(window.View);
                Assert.False(MainWindowDriver.FindItem(window, Commands.ViewClearZoom.ToString()).Enabled);
                MainWindowDriver.ClickMenu(window, Commands.ViewZoomIn.ToString());
                // From nails, the top branch is wood together with its child nails.
                Assert.Equal("Buy wood,Buy nails", Names(grid));
                // The second OpenOn selects nails again, so the next Zoom In narrows the grid to
                // nails alone.
                MainWindowDriver.OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, nails.TaskId);
                MainWindowDriver.ClickMenu(window, Commands.ViewZoomIn.ToString());
                Assert.Equal("Buy nails", Names(grid));
                MainWindowDriver.ClickMenu(window, Commands.ViewZoomOut.ToString());
                Assert.Equal("Buy wood,Buy nails", Names(grid));
                MainWindowDriver.ClickMenu(window, Commands.ViewClearZoom.ToString());
                // Unzoomed, the grid holds all four records: the two projects and the two tasks.
                Assert.Equal(4, grid.Rows.Count);
                MainWindowDriver.OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, wood.TaskId);
                // From wood, Zoom to Item leaves only the rows under wood, which here is nails.
                MainWindowDriver.ClickMenu(window, Commands.ViewZoomToItem.ToString());
                Assert.Equal("Buy nails", Names(grid));

                Infragistics.Win.UltraWinDock.UltraDockManager dock = Field<Infragistics.Win.UltraWinDock.UltraDockManager>(window, "_dockArea");
                // The dock manager's pane that hosts the commands panel is closed directly, so the
                // menu command has something to reopen.
                Infragistics.Win.UltraWinDock.DockablePaneBase pane = dock.PaneFromControl(Field<ExplorerBarPanel>(window, "_explorerBarPanel"));
                pane.Close();
                Assert.False(pane.IsVisible);
                MainWindowDriver.ClickMenu(window, Commands.OutlineViewCommandsPane.ToString());
                Assert.True(pane.IsVisible);
            }
        }

        // The commands pane's Move Up, Move Down, Indent, Outdent and Insert Row After act on
        // the active outline row as the menus do, and the result is there after save and reopen.
        [Fact]
        public void MasterOutline_CommandsPaneMovesAndInsertsRows()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity[] rows = new ProjectEntity[3];
            string[] names = { "Build shed", "Paint house", "Plant trees" };
            for (int i = 0; i < 3; i++)
            {
                rows[i] = new ProjectEntity(db);
                rows[i].Name = names[i];
                // Priorities 1 to 3 set the starting order Build shed, Paint house, Plant trees.
                rows[i].Priority = i + 1;
            }
            ProjectDataSet reopened;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                // The pane acts on Paint house, the middle row.
                MainWindow window = (MainWindow)OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, rows[1].ProjectId);
                RecordGrid grid = MainWindowDriver.Find<RecordGrid>(window.View);
                Assert.Equal("Build shed,Paint house,Plant trees", Names(grid));
                ClickPane(window, (long)Commands.ActionsMoveUp);
                Assert.Equal("Paint house,Build shed,Plant trees", Names(grid));
                // Moving Paint house above Build shed gives Paint house priority 1.
                Assert.Equal(1, rows[1].Priority);
                ClickPane(window, (long)Commands.ActionsMoveDown);
                Assert.Equal("Build shed,Paint house,Plant trees", Names(grid));
                ClickPane(window, (long)Commands.ActionsIndent);
                // Indent makes the row above, Build shed, its parent. Outdent then clears that
                // parent id.
                Assert.Equal(rows[0].ProjectId, rows[1].ParentProjectId);
                ClickPane(window, (long)Commands.ActionsOutdent);
                Assert.False(DataRecord.IsValidId(rows[1].ParentProjectId));
                // Insert Row After opens an item picker. This handler is set up first: it selects
                // only the type whose Tag is the boxed int 1 and accepts the dialog. Equals
                // returns false for any other tag, null included.
                Answer<ItemPickerForm>(dialog =>
                {
                    foreach (ListViewItem type in Field<ListView>(dialog, "typeList").Items)
                        type.Selected = 1.Equals(type.Tag);
                    dialog.DialogResult = DialogResult.OK;
                });
                ClickPane(window, (long)Commands.ActionsInsertAfter);
                // The insert leaves one project more than the three made above.
                Assert.Equal(4, db.Projects.GetAllRecords().Count);
                // Top-level forms other than the main form are disposed before saving. Copying
                // into an ArrayList first keeps the loop off OpenForms, which changes as forms are
                // disposed.
                foreach (Form open in new ArrayList(Application.OpenForms))
                    if (!(open is AchieveMainForm) && open.MdiParent == null)
                        open.Dispose();
                // The document is saved while the main form still exists. The checks on the
                // reopened copy come after the main form is disposed.
                reopened = SaveAndReopen(model);
            }
            Assert.Equal(4, reopened.Projects.GetAllRecords().Count);
            ProjectEntity moved = (ProjectEntity)reopened.Projects.FindById(rows[1].ProjectId);
            // The parent that Outdent cleared is also cleared in the file.
            Assert.False(DataRecord.IsValidId(moved.ParentProjectId));
        }

        /// <summary>
        /// Collects the names of rows whose record is a TaskRecord, skipping all others, and sorts
        /// them so grid order does not matter. For example, Paint and Dig pond give "Dig
        /// pond,Paint".
        /// </summary>
        private static string Shown(Control view)
        {
            RecordGrid grid = MainWindowDriver.Find<RecordGrid>(view);
            ArrayList names = new ArrayList();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
            {
                TaskRecord task = grid.GetRecord(row) as TaskRecord;
                if (task != null)
                    names.Add(task.Name);
            }
            names.Sort();
            return string.Join(",", (string[])names.ToArray(typeof(string)));
        }

        // The project list's Actions > Convert into Goal makes the selected project a goal
        // (with its goal record) in one undo step, kept after save and reopen; Convert into Project
        // makes it a project again.
        [Fact]
        public void ProjectList_ConvertsTheSelectedProjectToAGoalAndBack()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity fit = new ProjectEntity(db);
            fit.Name = "Get fit";
            ProjectEntity shed = new ProjectEntity(db);
            // Build shed stays unselected, which shows that the conversion touches only the
            // selected project.
            shed.Name = "Build shed";
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                ViewContainerForm list = OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, fit.ProjectId);
                MainWindowDriver.ClickMenu(list, Commands.OutlineActionsConvertToGoal.ToString());
                Assert.Equal(ProjectGoalType.Goal, fit.ProjectType);
                Assert.NotNull(fit.GetOrCreateGoalRecord(false));
                Assert.Equal(ProjectGoalType.Project, shed.ProjectType);
                // One Undo turns the whole conversion back. Redo reapplies it before the save, so
                // the file holds the goal.
                model.UndoManager.Undo();
                Assert.Equal(ProjectGoalType.Project, fit.ProjectType);
                model.UndoManager.Redo();
                ProjectDataSet reopened = SaveAndReopen(model);
                Assert.Equal(ProjectGoalType.Goal, ((ProjectEntity)reopened.Projects.FindById(fit.ProjectId)).ProjectType);

                // The list is still open on Get fit, so Convert into Project acts on the same
                // record.
                MainWindowDriver.ClickMenu(list, Commands.OutlineActionsConvertToProject.ToString());
                Assert.Equal(ProjectGoalType.Project, fit.ProjectType);
            }
        }

        // The task list's View > Completed Tasks shows the completed and cancelled tasks, Active
        // Tasks the open ones and All Tasks every task.
        [Fact]
        public void TaskList_ShowsTheTasksByTheirCompletedState()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            new TaskRecord(db).Name = "Buy wood";
            TaskRecord paint = new TaskRecord(db);
            paint.Name = "Paint";
            // The three tasks cover three states: Buy wood is open, Paint is completed and Dig
            // pond is cancelled. The Completed Tasks view counts cancelled tasks as completed.
            GridTaskView.CompleteTask(paint);
            TaskRecord dropped = new TaskRecord(db);
            dropped.Name = "Dig pond";
            dropped.Status = TaskStatus.Cancelled;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                ViewContainerForm tasks = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                MainWindowDriver.ClickMenu(tasks, Commands.ViewTaskCompletedTasks.ToString());
                Assert.Equal("Dig pond,Paint", Shown(tasks.ChildView));
                MainWindowDriver.ClickMenu(tasks, Commands.ViewTaskActiveTasks.ToString());
                Assert.Equal("Buy wood", Shown(tasks.ChildView));
                MainWindowDriver.ClickMenu(tasks, Commands.ViewTaskAllTasks.ToString());
                Assert.Equal("Buy wood,Dig pond,Paint", Shown(tasks.ChildView));
            }
        }

        // The wish list's Actions > Convert to Dream makes a dream of the selected wish, kept
        // after save and reopen.
        [Fact]
        public void WishList_ConvertToDreamFromTheActionsMenu()
        {
            DocumentModel model = NewDocument();
            MotivationWish wish = new MotivationWish(model.GetDatabase());
            wish.Title = "See Japan";
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                ViewContainerForm wishes = OpenOn(main, Commands.ViewGotoWishList, DocumentViewContainerId.WishList, wish.WishId);
                // Set before the click, so any WishConversionDialog that opens is answered with
                // OK.
                MainWindowDriver.WhenShown(open => open is WishConversionDialog, open => open.DialogResult = DialogResult.OK);
                MainWindowDriver.ClickMenu(wishes, Commands.WishActionsConvertToDream.ToString());
                ProjectDataSet reopened = SaveAndReopen(model);
                // Assert.Single fails unless the file holds exactly one project, the dream made
                // from the wish, and returns that project.
                ProjectEntity dream = (ProjectEntity)Assert.Single(reopened.Projects.GetAllRecords());
                Assert.Equal("See Japan", dream.Name);
                Assert.Equal(ProjectGoalType.Dream, dream.ProjectType);
            }
        }

        // The metrics' Actions > Change Owner gives the selected metric the goal picked, kept
        // after save and reopen.
        [Fact]
        public void Metrics_ChangeOwnerFromTheActionsMenu()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            MetricRecord metric = new MetricRecord(db);
            metric.Title = "Running";
            ProjectEntity goalProject = new ProjectEntity(db);
            goalProject.Name = "Fitness";
            goalProject.ProjectType = ProjectGoalType.Goal;
            // The metric's OwnerId must end up holding the goal record's GoalId, not the project's
            // id.
            ProjectRecord goal = ProjectRecord.FromProject(goalProject);
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                ViewContainerForm metrics = OpenOn(main, Commands.ViewGotoMetrics, DocumentViewContainerId.Metrics, metric.MetricId);
                // Registered before the menu click that opens the goal picker. It selects the node
                // keyed by the goal's id and accepts the dialog.
                Answer<GoalSelectionDialog>(dialog =>
                {
                    dialog.SelectNodeByKey(goal.GoalId);
                    dialog.DialogResult = DialogResult.OK;
                });
                MainWindowDriver.ClickMenu(metrics, Commands.MetricActionsChangeOwner.ToString());
                ProjectDataSet reopened = SaveAndReopen(model);
                Assert.Equal(goal.GoalId, ((MetricRecord)reopened.Metrics.FindById(metric.MetricId)).OwnerId);
            }
        }
    }
}
