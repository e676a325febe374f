/*
 * Tests that each View menu command of the project and task lists shows the right records in the
 * right columns. Each test builds a document with one open and one completed record, opens the
 * list through the main window and then clicks the views one after another through Switch. After
 * each click it compares a single string from Shown: the sorted record names, a colon, then the
 * visible column keys in screen order. The completed record is listed only by the last,
 * all-records view, so these strings check the status filter as well as the columns. All views are
 * read from the same grid, so each string also shows that the previous view's columns were hidden
 * again.
 */
using System.Collections;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The project and task lists' View menus show the open records in the columns of the view
    /// picked (place, description, schedule, delegation; schedule, estimation, budget).
    /// </summary>
    public class ListViewsTests
    {
        // The shown rows' names, then the shown columns in their order.
        private static string Shown(RecordGrid grid)
        {
            ArrayList names = new ArrayList();
            // GetRecord yields either a TaskRecord or, by the cast, a ProjectEntity; a row holding
            // any other record type throws InvalidCastException here.
            foreach (UltraGridRow row in grid.Rows)
                names.Add(grid.GetRecord(row) is TaskRecord ? ((TaskRecord)grid.GetRecord(row)).Name : ((ProjectEntity)grid.GetRecord(row)).Name);
            // Sorting keeps the string independent of the grid's row order, giving for example
            // "Build shed,Paint fence".
            names.Sort();
            // Keyed by VisiblePosition, the SortedList orders columns as the header shows them
            // rather than as the band declares them; two visible columns sharing a position would
            // keep only the later key.
            SortedList columns = new SortedList();
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                if (!column.Hidden)
                    columns[column.Header.VisiblePosition] = column.Key;
            // With one open project and the place view this yields "Build shed:
            // Priority,Name,Place".
            return string.Join(",", (string[])names.ToArray(typeof(string))) + ": " + string.Join(",", (string[])new ArrayList(columns.Values).ToArray(typeof(string)));
        }

        /// <summary>
        /// Clicks the menu item named after the command enum value on the list's container form,
        /// then reads the grid passed in.
        /// </summary>
        private static string Switch(ViewContainerForm list, RecordGrid grid, Commands view)
        {
            ClickMenu(list, view.ToString());
            return Shown(grid);
        }

        [Fact]
        public void ProjectList_ViewsShowTheActiveProjectsInTheirColumns()
        {
            DocumentModel model = NewDocument();
            new ProjectEntity(model.GetDatabase()).Name = "Build shed";
            ProjectEntity fence = new ProjectEntity(model.GetDatabase());
            fence.Name = "Paint fence";
            // The fence project is completed before the window opens, so only the all-projects
            // view at the end should list it.
            ProjectGridView.CompleteProject(fence);
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, null);
                // The menu clicks go to the container form that holds the projects view, looked up
                // by its container id.
                ViewContainerForm list = (ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.Projects);
                RecordGrid grid = Find<RecordGrid>(view);
                Assert.Equal("Build shed: Priority,Name,Place", Switch(list, grid, Commands.ViewProjectActiveProjectPlace));
                Assert.Equal("Build shed: Priority,Name,Description,Purpose", Switch(list, grid, Commands.ViewProjectActiveProjectDescription));
                Assert.Equal("Build shed: Priority,Name,PlannedStartDate,TargetEndDate,Deadline,Duration,PercentCompleted", Switch(list, grid, Commands.ViewProjectActiveProjectSchedule));
                Assert.Equal("Build shed: Priority,Name,Assigned,AssignedTo", Switch(list, grid, Commands.ViewProjectActiveProjectDelegation));
                // Only this view lists the completed "Paint fence", and it has its own column set.
                Assert.Equal("Build shed,Paint fence: Priority,Name,Description,Place,TargetEndDate,Deadline,PercentCompleted", Switch(list, grid, Commands.ViewProjectAllProjects));
            }
        }

        [Fact]
        public void TaskList_ViewsShowTheActiveTasksInTheirColumns()
        {
            DocumentModel model = NewDocument();
            new TaskRecord(model.GetDatabase()).Name = "Buy wood";
            TaskRecord paint = new TaskRecord(model.GetDatabase());
            paint.Name = "Paint";
            // Completing "Paint" leaves "Buy wood" as the only active task in the first four
            // views.
            GridTaskView.CompleteTask(paint);
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                ViewContainerForm list = (ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.Tasks);
                RecordGrid grid = Find<RecordGrid>(view);
                Assert.Equal("Buy wood: Priority,Name,TargetStartDate,TargetEndDate,Deadline,Duration,PercentCompleted", Switch(list, grid, Commands.ViewTaskScheduleTasks));
                Assert.Equal("Buy wood: Priority,Name,ExpectedEffortLow,ExpectedEffortBest,ExpectedEffortHigh,ExpectedCostLow,ExpectedCostHigh", Switch(list, grid, Commands.ViewTaskEstimateTasks));
                Assert.Equal("Buy wood: Priority,Name,ExpectedCostLow,ExpectedCostHigh,ActualCost,ActualEffort,EffortLeft", Switch(list, grid, Commands.ViewTaskBudgetTasks));
                Assert.Equal("Buy wood: Priority,Name,ActualStartDate,TargetStartDate,TargetEndDate,ConstraintDate,Deadline,Duration,EffortLeft,PercentCompleted", Switch(list, grid, Commands.ViewTaskActiveTaskScheduleDetails));
                // The all-tasks view is the only one that includes the completed "Paint".
                Assert.Equal("Buy wood,Paint: Priority,Name,Description,Place,TargetStartDate,TargetEndDate,Deadline,PercentCompleted", Switch(list, grid, Commands.ViewTaskAllTasks));
            }
        }
    }
}
