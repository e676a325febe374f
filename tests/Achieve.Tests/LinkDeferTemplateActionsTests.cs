/*
 * Runs project and task commands through the Achieve main window and checks the records they
 * change, and for most of them that Undo reverts the change. NewDocument fills a new document with
 * one area, two projects under it and two tasks in the first project, and keeps them in fields the
 * tests reach. xUnit builds a new class instance per test, so every test gets its own document and
 * records. Most commands go through Run on the main window; the outline command is routed straight
 * to the view, with the template project as its argument.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Command;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Link tasks, defer, projects from templates, and the project list's selection, run through the
    /// main window on a document holding records.
    /// </summary>
    public class LinkDeferTemplateActionsTests
    {
        /// <summary>
        /// These are set by NewDocument and refer to records in the document it last returned; they
        /// are null before it runs.
        /// </summary>
        private ResultArea area;
        private ProjectEntity project;
        private ProjectEntity other;
        private TaskRecord task;
        private TaskRecord next;

        /// <summary>
        /// An AchieveApplication is created only when ModelApplication.Instance is not already one,
        /// so repeated calls reuse the existing application.
        /// </summary>
        private DocumentModel NewDocument()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            DocumentModel model = new DocumentModel();
            ProjectDataSet db = model.GetDatabase();
            // Both projects share the area, and both tasks belong to project. That makes project
            // the two-task template, while other has no tasks.
            area = new ResultArea(db);
            area.Name = "Home";
            project = new ProjectEntity(db);
            project.Name = "Build shed";
            project.ResultAreaId = area.ResultAreaId;
            other = new ProjectEntity(db);
            other.Name = "Paint house";
            other.ResultAreaId = area.ResultAreaId;
            task = new TaskRecord(db);
            task.Name = "Buy wood";
            task.ProjectId = project.ProjectId;
            next = new TaskRecord(db);
            next.Name = "Saw boards";
            next.ProjectId = project.ProjectId;
            return model;
        }

        // Selecting the second project in the project list makes it the one the actions run on.
        [Fact]
        public void ProjectList_SelectingTheSecondProjectSelectsOnlyIt()
        {
            DocumentModel model = NewDocument();
            // The list shows the name column (a new document's layout shows none).
            model.GetGridLayout(2L).AddColumn(new ColumnSettings("Name"));
            using (AchieveMainForm main = Show(model))
            {
                // The projects view opens on other's id. The test checks that the view's selection
                // then holds other alone, not the first project as well.
                ChildViewBase view = OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, other.ProjectId);
                ArrayList selected = view.GetSelectedRecords();
                Assert.Single(selected);
                Assert.Equal(other.ProjectId, ((ProjectEntity)selected[0]).ProjectId);
            }
        }

        /// <summary>Adds the row of the record to the grid's selection.</summary>
        private static void AlsoSelect(ChildViewBase view, object recordId)
        {
            RecordGrid grid = Find<RecordGrid>(view);
            // FindRowById searches from the grid's top-level rows. If it found no row, setting
            // Selected would throw.
            grid.FindRowById(recordId, grid.Rows, true).Selected = true;
        }

        // Actions > Link Tasks makes the second selected task follow the first; Undo removes the link.
        [Fact]
        public void TaskList_LinkTasksMakesTheSecondFollowTheFirst()
        {
            DocumentModel model = NewDocument();
            // Only task gets target dates. The link is expected to move next's target start onto
            // task's target end.
            task.TargetStartDate = new DateTime(2030, 3, 1);
            task.TargetEndDate = new DateTime(2030, 3, 5);
            using (AchieveMainForm main = Show(model))
            {
                // The view opens with task selected and next is added after it, which is the order
                // Link Tasks uses to decide which task follows.
                ChildViewBase view = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                AlsoSelect(view, next.TaskId);
                Run(main, Commands.ActionsLinkTasks);
                // next gets task as its predecessor, not the other way round, and its target start
                // becomes task's target end.
                Assert.True(next.IsPredecessor(task.TaskId));
                Assert.False(task.IsPredecessor(next.TaskId));
                Assert.Equal(new DateTime(2030, 3, 5), next.TargetStartDate);
                // One Undo removes the link; next's start date is not checked again.
                model.UndoManager.Undo();
                Assert.False(next.IsPredecessor(task.TaskId));
            }
        }

        // Actions > Defer with a date defers the selected task until then.
        [Fact]
        public void TaskList_DeferSetsTheDeferredDate()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                // The date is passed as the command's argument: today plus three days.
                Run(main, Commands.ActionsDefer, DateTime.Today.AddDays(3));
                Assert.Equal(DateTime.Today.AddDays(3), task.DeferredDate);
                Assert.True(task.HasDeferredDate);
                // next was not selected, so it stays without a deferred date.
                Assert.False(next.HasDeferredDate);
                model.UndoManager.Undo();
                Assert.False(task.HasDeferredDate);
            }
        }

        // File > New Project from Template copies the template project with its tasks; Undo removes the copy.
        [Fact]
        public void File_NewProjectFromTemplateCopiesTheProjectAndItsTasks()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            using (AchieveMainForm main = Show(model))
            {
                // The counts taken before the command are the base for the expected growth: one
                // project plus project's two tasks.
                int projects = db.Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count;
                int tasks = db.Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count;
                // The template project is passed as the command's argument.
                Run(main, Commands.FileNewProjectFromTemplate, project);
                Assert.Equal(projects + 1, db.Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count);
                Assert.Equal(tasks + 2, db.Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count);
                ProjectEntity copy = null;
                // The copy is the project with the template's name but a different id.
                foreach (ProjectEntity p in db.Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (p.Name == "Build shed" && p.ProjectId != project.ProjectId)
                        copy = p;
                Assert.NotNull(copy);
                // The template still has its two tasks, so the tasks were copied, not moved.
                Assert.Equal(2, copy.Tasks.Count);
                Assert.Equal(2, project.Tasks.Count);
                // A single Undo removes the copied project and its tasks together.
                model.UndoManager.Undo();
                Assert.Equal(projects, db.Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count);
                Assert.Equal(tasks, db.Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count);
            }
        }

        // Outline > Create Project from Template puts the copy under the selected outline project.
        [Fact]
        public void MasterOutline_CreateProjectFromTemplateCopiesUnderTheSelectedProject()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            using (AchieveMainForm main = Show(model))
            {
                // The master outline is shown through DisplayViewContainer and cast to MainWindow
                // to reach its view.
                MainWindow window = (MainWindow)main.DisplayViewContainer((int)DocumentViewContainerId.MasterOutline);
                RecordGrid grid = Find<RecordGrid>(window.View);
                // Activating other's row makes other the selected outline project, which must
                // become the copy's parent.
                grid.ActivateRow(grid.FindRowById(other.ProjectId, grid.Rows, true));
                CommandInfo create = new CommandInfo("OutlineCreateProjectFromTemplate", (long)Commands.OutlineCreateProjectFromTemplate);
                // The command is routed to the view itself with the template as argument;
                // RouteCommand returns whether the view handled it.
                Assert.True(window.View.RouteCommand(create, CommandHandleCode.Execute, project));
                ProjectEntity copy = null;
                foreach (ProjectEntity p in db.Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (p.Name == "Build shed" && p.ProjectId != project.ProjectId)
                        copy = p;
                Assert.NotNull(copy);
                Assert.Equal(other.ProjectId, copy.ParentProjectId);
                Assert.Equal(2, copy.Tasks.Count);
            }
        }
    }
}
