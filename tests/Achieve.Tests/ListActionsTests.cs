/*
 * Each test first calls NewDocument, which fills a fresh document with one area, two projects
 * under it and one task in the first project, and keeps them in fields. xUnit makes a new instance
 * per test, so no records carry over between tests. After a command runs, the tests read the
 * changed records straight from those fields or from the database, and where the command supports
 * it they call Undo and check that the change was reverted. The chooser test answers the work
 * dialog from an Application.Idle handler, which runs while the command waits on the dialog.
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
    /// The Actions commands of the project list, the task list and the task chooser run through the
    /// main window on a document holding records and change those records.
    /// </summary>
    public class ListActionsTests
    {
        /// <summary>
        /// These are set by NewDocument and refer to records in the document it last returned.
        /// </summary>
        private ResultArea area;
        private ProjectEntity project;
        private ProjectEntity other;
        private TaskRecord task;

        private DocumentModel NewDocument()
        {
            // An AchieveApplication is created only when ModelApplication.Instance is not already
            // one.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            DocumentModel model = new DocumentModel();
            ProjectDataSet db = model.GetDatabase();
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
            return model;
        }

        // Actions > Complete Project completes the selected project; Undo reopens it.
        [Fact]
        public void ProjectList_CompleteProjectCompletesAndUndoReopens()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                // The status is read before the command so Undo can be checked against it. other
                // is expected to keep that same status, which shows that only the selected project
                // changed.
                ProjectStatus before = project.Status;
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                Run(main, Commands.ProjectActionsCompleteProject);
                Assert.Equal(ProjectStatus.Completed, project.Status);
                // Completing the project also sets its percent completed to 100.
                Assert.Equal(100, project.PercentCompleted);
                Assert.Equal(before, other.Status);
                model.UndoManager.Undo();
                Assert.Equal(before, project.Status);
            }
        }

        // Actions > Complete Task completes the selected task.
        [Fact]
        public void TaskList_CompleteTaskCompletesTheTask()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                Run(main, Commands.TaskActionsCompleteTask);
                Assert.Equal(TaskStatus.Completed, task.Status);
                Assert.True(task.IsClosed);
            }
        }

        // Actions > Change Project moves the selected task to the given project; Undo moves it back.
        [Fact]
        public void TaskList_ChangeProjectMovesTheTaskAndUndoMovesItBack()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                // other is passed as the command's argument and becomes the task's project.
                Run(main, Commands.TaskActionsChangeProject, other);
                Assert.Equal(other.ProjectId, task.ProjectId);
                model.UndoManager.Undo();
                Assert.Equal(project.ProjectId, task.ProjectId);
            }
        }

        // Actions > Convert to Project turns the task into a project with the task's fields.
        [Fact]
        public void TaskList_ConvertToProjectReplacesTheTaskWithAProject()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                Run(main, Commands.TaskActionsConvertToProject);
                // The new project is found by the task's name, and the task record itself is no
                // longer valid afterwards.
                ProjectEntity converted = null;
                foreach (ProjectEntity p in model.GetDatabase().Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (p.Name == "Buy wood")
                        converted = p;
                Assert.NotNull(converted);
                Assert.False(task.IsValid);
            }
        }

        // Record Work/Expenses in the chooser opens the work dialog; Mark Completed completes the task.
        [Fact]
        public void TaskChooser_RecordWorkWithMarkCompletedCompletesTheTask()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                // The chooser opens with no record id, and its first row, the only task, is made
                // active for the command.
                ChildViewBase view = OpenOn(main, Commands.ViewGotoTaskChooser, DocumentViewContainerId.TaskChooser, null);
                RecordGrid grid = Find<RecordGrid>(view);
                grid.ActiveRow = grid.Rows[0];
                bool shown = false;
                // The handler is declared before it is assigned so that its body can unsubscribe
                // itself by name.
                EventHandler answer = null;
                answer = delegate
                {
                    // On each idle, the handler scans the open forms for a visible EffortEditForm
                    // and answers the first one it finds.
                    foreach (Form form in Application.OpenForms)
                    {
                        EffortEditForm work = form as EffortEditForm;
                        if (work != null && work.Visible)
                        {
                            // shown records whether the dialog was opened for this task.
                            shown = work.TaskTitle == "Buy wood";
                            work.MarkCompleted = true;
                            // Setting DialogResult on the modal dialog closes it, and the command
                            // goes on with Mark Completed set.
                            work.DialogResult = DialogResult.OK;
                            // Unsubscribing at once keeps later idles from answering again.
                            Application.Idle -= answer;
                            return;
                        }
                    }
                };
                Application.Idle += answer;
                Run(main, Commands.TaskChooserRecordWorkExpenses);
                // Removing the handler again covers the case where the dialog never appeared and
                // the handler is still attached.
                Application.Idle -= answer;
                Assert.True(shown);
                Assert.Equal(TaskStatus.Completed, task.Status);
            }
        }
    }
}
