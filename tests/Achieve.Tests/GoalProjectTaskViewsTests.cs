/*
 * Opens the program's views of result areas, wishes, goals, the life plan, projects, tasks and the
 * task chooser the way the main window opens them, and checks which records each view shows and
 * what its commands add or change. NewDocument builds a document holding one record of each kind
 * and keeps them in fields; Run routes a command and lets pending messages run; Open runs a
 * command and returns the child view of the container it opened. Shown and ShowsId read records
 * back out of the first record grid inside a view. Each test runs inside a using block, so the
 * main window is disposed when it ends.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Command;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Views of result areas, wishes, goals, the life plan, projects and tasks: each view opens as
    /// the program opens it, through a command of the main window on a document holding records, and
    /// shows those records or saves what the user adds.
    /// </summary>
    public class GoalProjectTaskViewsTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so these fields hold only the
        /// records of the current test's document.
        /// </summary>
        private ResultArea area;
        private MotivationWish wish;
        private ProjectEntity goal;
        private ProjectEntity project;
        private TaskRecord task;

        /// <summary>
        /// Builds one area, a wish in it, a goal and a project in it, and a task in the project.
        /// The goal and the project are both ProjectEntity records, told apart only by ProjectType,
        /// so the views must separate them.
        /// </summary>
        private DocumentModel NewDocument()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            DocumentModel model = new DocumentModel();
            ProjectDataSet db = model.GetDatabase();
            area = new ResultArea(db);
            area.Name = "Health";
            wish = new MotivationWish(db);
            wish.Title = "Run a marathon";
            wish.ResultAreaId = area.ResultAreaId;
            goal = new ProjectEntity(db);
            goal.Name = "Get fit";
            goal.ProjectType = ProjectGoalType.Goal;
            goal.ResultAreaId = area.ResultAreaId;
            project = new ProjectEntity(db);
            project.Name = "Build shed";
            project.ResultAreaId = area.ResultAreaId;
            task = new TaskRecord(db);
            task.Name = "Buy wood";
            task.ProjectId = project.ProjectId;
            return model;
        }

        private static void Run(AchieveMainForm main, Commands command)
        {
            // The command's name comes from the enum member's name and its id from the member's
            // value.
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            // Lets the view that the command created or changed process its queued messages before
            // the test reads it.
            Application.DoEvents();
        }

        private static ChildViewBase Open(AchieveMainForm main, Commands command, DocumentViewContainerId id)
        {
            Run(main, command);
            // The as-cast yields null when the container is missing or of another type, and the
            // assertion then fails.
            ViewContainerForm container = main.FindViewContainer((int)id) as ViewContainerForm;
            Assert.NotNull(container);
            return container.ChildView;
        }

        /// <summary>The records in the rows of the first grid of the control.</summary>
        private static ArrayList Shown(Control parent)
        {
            // Depth first in Controls order: a child grid wins over grids nested deeper, and null
            // is returned when nothing below the control is a RecordGrid.
            foreach (Control child in parent.Controls)
            {
                RecordGrid grid = child as RecordGrid;
                if (grid != null)
                {
                    ArrayList records = new ArrayList();
                    foreach (UltraGridRow row in grid.Rows)
                        records.Add(grid.GetRecord(row));
                    return records;
                }
                ArrayList inner = Shown(child);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        private static bool ShowsId(Control view, object id)
        {
            // Equals compares the boxed ids by value; every shown record is cast to DataRecord.
            foreach (DataRecord record in Shown(view))
                if (Equals(record.RecordId, id))
                    return true;
            return false;
        }

        private static string NodeTexts(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes, string texts)
        {
            // Pre-order walk that adds each node's text followed by "|", so a parent comes before
            // its children.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in nodes)
                texts = NodeTexts(node.Nodes, texts + node.Text + "|");
            return texts;
        }

        // View > Go To Result Areas lists the document's areas; File > New Result Area adds one.
        [Fact]
        public void ResultAreas_ListTheAreasAndFileNewAddsOne()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = Open(main, Commands.ViewGotoResultAreas, DocumentViewContainerId.ResultAreas);
                Assert.IsType<CategoryGridView>(view);
                Assert.True(ShowsId(view, area.ResultAreaId));
                Run(main, Commands.FileNewResultArea);
                Assert.Equal(2, model.GetDatabase().ResultAreas.Count);
                // The grid shows the new area as well, not only the database.
                Assert.Equal(2, Shown(view).Count);
            }
        }

        // The wish list shows the wishes; File > New Wish adds one to the document.
        [Fact]
        public void WishList_ShowsTheWishesAndFileNewAddsOne()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = Open(main, Commands.ViewGotoWishList, DocumentViewContainerId.WishList);
                Assert.IsType<WishGridPage>(view);
                Assert.True(ShowsId(view, wish.WishId));
                Run(main, Commands.FileNewWish);
                Assert.Equal(2, model.GetDatabase().Wishes.Count);
            }
        }

        // Actions > Convert to Goal turns the selected wish into a goal the goal tree lists.
        [Fact]
        public void WishList_ConvertsTheSelectedWishIntoAGoal()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase wishes = Open(main, Commands.ViewGotoWishList, DocumentViewContainerId.WishList);
                // The wish is selected, and its view made active, so the conversion command acts
                // on that wish.
                Assert.True(wishes.SelectById(wish.WishId));
                wishes.ActivateView();
                // Arranges for the conversion dialog to be answered with OK when it appears,
                // before the command shows it.
                MainWindowDriver.WhenShown(open => open is WishConversionDialog, open => open.DialogResult = DialogResult.OK);
                Run(main, Commands.WishActionsConvertToGoal);
                ChildViewBase goals = Open(main, Commands.ViewGotoGoals, DocumentViewContainerId.Goals);
                ProjectEntity converted = null;
                foreach (ProjectEntity shown in Shown(goals))
                    if (shown.Name == "Run a marathon")
                        converted = shown;
                Assert.NotNull(converted);
                // The converted goal keeps the wish's result area.
                Assert.Equal(area.ResultAreaId, converted.ResultAreaId);
            }
        }

        // The goal tree lists the goals, not the projects; File > New Goal adds a goal.
        [Fact]
        public void GoalTree_ListsTheGoalsAndFileNewGoalAddsOne()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = Open(main, Commands.ViewGotoGoals, DocumentViewContainerId.Goals);
                Assert.IsType<StepListForm>(view);
                Assert.True(ShowsId(view, goal.ProjectId));
                // The project, which is also a ProjectEntity, must not appear among the goals.
                Assert.False(ShowsId(view, project.ProjectId));
                Run(main, Commands.FileNewGoal);
                // The existing goal plus the new one.
                Assert.Equal(2, Shown(view).Count);
            }
        }

        // The life plan writes each area with its goals and projects.
        [Fact]
        public void LifePlan_WritesTheAreasGoalsAndProjects()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoLifePlan);
                Form container = main.FindViewContainer((int)DocumentViewContainerId.LifePlan);
                Assert.IsType<DocumentToolbarForm>(container);
                string text = Find<RichTextBox>(Find<DocumentView>(container)).Text;
                Assert.Contains("Health", text);
                // The goal is written before the project in the life plan text.
                Assert.True(text.IndexOf("Get fit") < text.IndexOf("Build shed"));
            }
        }

        // The project list shows the projects; File > New Project adds one.
        [Fact]
        public void ProjectList_ShowsTheProjectsAndFileNewAddsOne()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = Open(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects);
                Assert.IsType<ProjectGridView>(view);
                Assert.True(ShowsId(view, project.ProjectId));
                // The goal is also a project record, so the count is taken before the command
                // instead of being assumed.
                int before = model.GetDatabase().Projects.Count;
                Run(main, Commands.FileNewProject);
                Assert.Equal(before + 1, model.GetDatabase().Projects.Count);
            }
        }

        // The week schedule's project explorer shows the project with its task.
        [Fact]
        public void ProjectExplorer_ShowsTheProjectTree()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                // No command is run: the week schedule container already exists once the main
                // window is shown.
                Form schedule = main.FindViewContainer((int)DocumentViewContainerId.WeekSchedule);
                Assert.NotNull(schedule);
                Infragistics.Win.UltraWinTree.UltraTree tree = Find<Infragistics.Win.UltraWinTree.UltraTree>(Find<ProjectTreePanel>(schedule));
                Assert.Contains("Build shed", NodeTexts(tree.Nodes, ""));
            }
        }

        // The task list shows the tasks; File > New Task adds one.
        [Fact]
        public void TaskList_ShowsTheTasksAndFileNewAddsOne()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = Open(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks);
                Assert.IsType<GridTaskView>(view);
                Assert.True(ShowsId(view, task.TaskId));
                Run(main, Commands.FileNewTask);
                Assert.Equal(2, model.GetDatabase().Tasks.Count);
            }
        }

        // The task chooser scores the open tasks and leaves out the completed ones.
        [Fact]
        public void TaskChooser_ScoresTheOpenTasks()
        {
            DocumentModel model = NewDocument();
            TaskRecord done = new TaskRecord(model.GetDatabase());
            done.Name = "Old task";
            // The completed task has no project; only its status leaves it out of the chooser.
            done.Status = TaskStatus.Completed;
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = Open(main, Commands.ViewGotoTaskChooser, DocumentViewContainerId.TaskChooser);
                Assert.IsType<TaskChooserView>(view);
                ArrayList entries = Shown(view);
                Assert.Single(entries);
                // The chooser's rows hold TaskChooserEntry objects rather than the task records
                // themselves.
                Assert.Equal("Buy wood", ((TaskChooserEntry)entries[0]).Name);
            }
        }
    
        // Complete in the task chooser completes the chosen task, which leaves the list.
        [Fact]
        public void TaskChooser_CompleteCompletesTheChosenTask()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = Open(main, Commands.ViewGotoTaskChooser, DocumentViewContainerId.TaskChooser);
                RecordGrid grid = Find<RecordGrid>(view);
                // The first row, the document's only open task, becomes the chosen task; the view
                // is then activated so the command is routed to it.
                grid.ActiveRow = grid.Rows[0];
                view.ActivateView();
                Run(main, Commands.TaskChooserComplete);
                Assert.Equal(TaskStatus.Completed, task.Status);
                // Completing the task removes its row, and no open task is left in the chooser.
                Assert.Empty(Shown(view));
            }
        }
    }
}
