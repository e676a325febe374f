/*
 * Drives the main form's document views end to end on a real DocumentModel: the master outline
 * window, the home overview's link and the goal progress command. Each test first builds records
 * in the model's database. It then opens the main form through OpenMainForm and reaches a view
 * through DisplayViewContainer, or routes a command to a view or to the form. CloseOwnedForms
 * disposes any form a step opened beside the main form, and the using block then disposes the main
 * form. FindGrid finds the outline's RecordGrid inside a view by walking its child controls.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Command;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Outline view, home overview and goal review: the master outline window on a document, the home
    /// overview's links and the review schedule dialog's opener.
    /// </summary>
    public class OutlineViewTests
    {
        [Fact]
        public void MasterOutline_ShowsTheDocumentsRecordsAndMakesANewTaskByType()
        {
            DocumentModel model = new DocumentModel();
            ProjectDataSet database = model.GetDatabase();
            ResultArea area = new ResultArea(database);
            area.Name = "Health";
            ProjectEntity project = new ProjectEntity(database);
            project.Name = "Run a marathon";
            project.ResultAreaId = area.ResultAreaId;
            TaskRecord shoes = new TaskRecord(database);
            shoes.Name = "Buy shoes";
            shoes.ProjectId = project.ProjectId;

            using (AchieveMainForm form = OpenMainForm(model))
            {
                MainWindow window = (MainWindow)form.DisplayViewContainer((int)DocumentViewContainerId.MasterOutline);
                RecordGridView view = window.View;
                RecordGrid grid = FindGrid(view);
                // There is one row per record, in this order: the area, the project linked to it
                // by ResultAreaId, and the task linked to that project.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(area.ResultAreaId, grid.GetRecord(grid.Rows[0]).RecordId);
                Assert.Equal(project.ProjectId, grid.GetRecord(grid.Rows[1]).RecordId);
                Assert.Equal(shoes.TaskId, grid.GetRecord(grid.Rows[2]).RecordId);

                // A new task beside the selected task lands in the tasks table under the same project.
                grid.ActivateRow(grid.Rows[2]);
                CommandInfo create = new CommandInfo("OutlineCreateTask", (long)Dalriza.Achieve.Commands.OutlineCreateTask);
                Assert.True(view.RouteCommand(create, CommandHandleCode.Execute, null));
                // Before the command the tasks table held only shoes, so a count of 2 means
                // exactly one task was added; the loop picks it out as the one whose id is not
                // shoes'.
                Assert.Equal(2, database.Tasks.GetAllRecords().Count);
                TaskRecord added = null;
                foreach (TaskRecord task in database.Tasks.GetAllRecords())
                    if (task.TaskId != shoes.TaskId)
                        added = task;
                Assert.Equal(project.ProjectId, added.ProjectId);
                // The grid shows the new task as well: 3 rows before, plus 1.
                Assert.Equal(4, grid.Rows.Count);
                CloseOwnedForms();
            }
        }

        [Fact]
        public void HomeOverview_DefineProjectsLinkRunsTheProjectCaptureWizard()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Run a marathon";
            using (AchieveMainForm form = OpenMainForm(model))
            {
                ModelEditorView overview = (ModelEditorView)form.DisplayViewContainer((int)DocumentViewContainerId.HomeOverview);
                // The link label field and OnLinkClicked are not public, so reflection reads the
                // field and calls the method to raise the click as a user would; when the label
                // has no links, the event gets a null link.
                LinkLabel link = (LinkLabel)typeof(ModelEditorView).GetField("secondaryLinkLabel",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(overview);
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : null) });
                // The wizard opens as a separate form, so it is looked for among all open forms
                // rather than among the overview's controls.
                bool wizardOpen = false;
                foreach (Form open in Application.OpenForms)
                    if (open is ProjectForm)
                        wizardOpen = true;
                Assert.True(wizardOpen);
                CloseOwnedForms();
            }
        }

        [Fact]
        public void GoalProgressCommand_OpensTheProgressChart()
        {
            DocumentModel model = new DocumentModel();
            using (AchieveMainForm form = OpenMainForm(model))
            {
                CommandInfo progress = new CommandInfo("ToolsGoalProgress", (long)Dalriza.Achieve.Commands.ToolsGoalProgress);
                Assert.True(form.RouteCommand(progress, CommandHandleCode.Execute, null));
                bool chartOpen = false;
                foreach (Form open in Application.OpenForms)
                    if (open is ProgressChartForm)
                        chartOpen = true;
                Assert.True(chartOpen);
                CloseOwnedForms();
            }
        }

        [Fact]
        public void MasterOutline_IndentPutsATaskUnderThePreviousTaskAndUndoes()
        {
            DocumentModel model = new DocumentModel();
            ProjectDataSet database = model.GetDatabase();
            ProjectEntity project = new ProjectEntity(database);
            project.Name = "Run a marathon";
            TaskRecord shoes = new TaskRecord(database);
            shoes.Name = "Buy shoes";
            shoes.ProjectId = project.ProjectId;
            TaskRecord tryOn = new TaskRecord(database);
            tryOn.Name = "Try them on";
            tryOn.ProjectId = project.ProjectId;
            using (AchieveMainForm form = OpenMainForm(model))
            {
                MainWindow window = (MainWindow)form.DisplayViewContainer((int)DocumentViewContainerId.MasterOutline);
                RecordGrid grid = FindGrid(window.View);
                // The grid's row order need not follow creation order, so the two tasks are
                // swapped when needed to make shoes the upper row; indent is expected to put the
                // lower row, tryOn, under the row above it.
                if (grid.FindRowById(tryOn.TaskId, grid.Rows, true).Index < grid.FindRowById(shoes.TaskId, grid.Rows, true).Index)
                {
                    TaskRecord first = tryOn;
                    tryOn = shoes;
                    shoes = first;
                }
                grid.ActivateRow(grid.FindRowById(tryOn.TaskId, grid.Rows, true));
                CommandInfo indent = new CommandInfo("ActionsIndent", (long)Dalriza.Achieve.Commands.ActionsIndent);
                Assert.True(window.View.RouteCommand(indent, CommandHandleCode.Execute, null));
                Assert.Equal(shoes.TaskId, tryOn.ParentTaskId);
                // Indenting changes only the parent; the task keeps its project.
                Assert.Equal(project.ProjectId, tryOn.ProjectId);
                // Undo goes through the document's UndoManager, so the indent must have been
                // recorded there.
                model.UndoManager.Undo();
                Assert.Equal(Guid.Empty, tryOn.ParentTaskId);
            }
        }

        private static AchieveMainForm OpenMainForm(DocumentModel model)
        {
            // A new AchieveApplication is made only when ModelApplication.Instance is not one
            // already, so later tests in the same process skip making another.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            AchieveMainForm form = new AchieveMainForm(model);
            form.Show();
            return form;
        }

        private static void CloseOwnedForms()
        {
            // OpenForms is copied first because disposing a form takes it out of that collection
            // during the loop. The main form is left to the test's using block, and MDI children
            // are left to their parent.
            foreach (Form open in new ArrayList(Application.OpenForms))
                if (!(open is AchieveMainForm) && open.MdiParent == null)
                    open.Dispose();
        }

        /// <summary>
        /// The search is depth-first through Controls. It returns the first RecordGrid it meets, or
        /// null when the whole tree has none.
        /// </summary>
        private static RecordGrid FindGrid(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                RecordGrid grid = child as RecordGrid ?? FindGrid(child);
                if (grid != null)
                    return grid;
            }
            return null;
        }
    }
}
