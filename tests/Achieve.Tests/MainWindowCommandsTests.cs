/*
 * Tests Actions, File, View, Tools and Window commands, each run through the main window with Run
 * on a document built by this class's own NewDocument. That fixture holds a result area "Home"
 * with two projects, the task "Buy wood" in "Build shed", and the subtask "Measure" under that
 * task in the same project. xUnit makes a new instance of the class for every test, so the fields
 * always refer to the records of that test's document. The tests check record state after each
 * command, and Answer handlers fill in the dialogs a command opens.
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
    /// Actions, File, View, Tools and Window commands run through the main window on a document
    /// holding records.
    /// </summary>
    public class MainWindowCommandsTests
    {
        /// <summary>
        /// Set by NewDocument, which every test calls first, and read afterwards to check how
        /// commands changed these records.
        /// </summary>
        private ResultArea area;
        private ProjectEntity project;
        private ProjectEntity other;
        private TaskRecord task;
        private TaskRecord subtask;

        /// <summary>
        /// As an instance method of this class it takes precedence over the statically imported
        /// driver NewDocument in every test here.
        /// </summary>
        private DocumentModel NewDocument()
        {
            // An AchieveApplication is created only when ModelApplication.Instance is not one
            // already.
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
            subtask = new TaskRecord(db);
            subtask.Name = "Measure";
            subtask.ProjectId = project.ProjectId;
            // Measure shares the project of Buy wood and sits under it, so the conversion tests
            // can follow where subtasks go.
            subtask.ParentTaskId = task.TaskId;
            return model;
        }

        /// <summary>
        /// Scans every project, since the criteria is null, and returns the first one with that
        /// name, or null if there is none.
        /// </summary>
        private ProjectEntity FindProject(DocumentModel model, string name)
        {
            foreach (ProjectEntity p in model.GetDatabase().Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                if (p.Name == name)
                    return p;
            return null;
        }

        // With the main window open, Convert to Project keeps the new project under
        // the task's project and moves the subtasks into the new project.
        [Fact]
        public void TaskList_ConvertToProjectKeepsParentAndSubtasksWithWindowOpen()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                Run(main, Commands.TaskActionsConvertToProject);
                ProjectEntity converted = FindProject(model, "Buy wood");
                Assert.NotNull(converted);
                // The new project hangs under the task's former project, and the subtask has moved
                // from that project into the new one.
                Assert.Equal(project.ProjectId, converted.ParentProjectId);
                Assert.Equal(converted.ProjectId, subtask.ProjectId);
            }
        }
        // Actions > Convert to Task turns the project into a task; its tasks become subtasks.
        [Fact]
        public void ProjectList_ConvertToTaskReplacesTheProjectWithATask()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                Run(main, Commands.ProjectActionsConvertToTask);
                TaskRecord converted = null;
                foreach (TaskRecord t in model.GetDatabase().Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (t.Name == "Build shed")
                        converted = t;
                Assert.NotNull(converted);
                // The converted project record is no longer valid; Buy wood now sits under the new
                // task and still holds Measure as its subtask.
                Assert.False(project.IsValid);
                Assert.Equal(converted.TaskId, task.ParentTaskId);
                Assert.Equal(task.TaskId, subtask.ParentTaskId);
            }
        }

        // Actions > View E-mail shows the mail a task was made from.
        [Fact]
        public void TaskList_ViewEmailShowsTheLinkedMail()
        {
            DocumentModel model = NewDocument();
            Microsoft.Office.Interop.Outlook.Application.StoreFile = null;
            // The link record ties the task's id, as the internal item, to the external mail id
            // "mail-1" with the Email item type.
            Dalriza.Achieve.Sync.SyncRecordBase link = new SyncRecord(model.GetDatabase());
            link.SyncItemType = Dalriza.Achieve.Sync.SyncItemType.Email;
            link.InternalItemId = task.TaskId;
            link.ExternalItemId = "mail-1";
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                Run(main, Commands.TaskActionsViewEmail);
                // ViewEmail finds a mail for the linked task but not for the subtask, which has no
                // link record.
                Assert.True(GridTaskView.ViewEmail(model.GetDatabase(), task.TaskId));
                Assert.False(GridTaskView.ViewEmail(model.GetDatabase(), subtask.TaskId));
            }
        }

        // View > Project Explorer hides and shows the week schedule's project tree.
        [Fact]
        public void WeekSchedule_ProjectExplorerTogglesTheProjectTree()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView schedule = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                ProjectTreePanel tree = Find<ProjectTreePanel>(schedule);
                // The starting visibility is saved so the test holds whether the tree starts shown
                // or hidden; two toggles must return to it.
                bool shown = tree.Visible;
                Run(main, Commands.ViewProjectExplorer);
                Assert.NotEqual(shown, tree.Visible);
                Run(main, Commands.ViewProjectExplorer);
                Assert.Equal(shown, tree.Visible);
            }
        }

        // Tools > Change Working Time edits the document's base calendar.
        [Fact]
        public void Tools_ChangeWorkingTimeEditsTheBaseCalendar()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                bool shown = false;
                // The handler marks that the working-time dialog appeared and accepts it with OK.
                Answer<SpecialDatesForm>(dialog => { shown = true; dialog.DialogResult = DialogResult.OK; });
                Run(main, Commands.ToolsChangeWorkingTime);
                Assert.True(shown);
                CalendarRecord calendar = CalendarRecord.GetBaseCalendar(model.GetDatabase());
                Assert.NotNull(calendar);
                Assert.True(calendar.IsBaseCalendar);
            }
        }

        // Window > Next Pane moves the notes view's focus between its list and its editor.
        [Fact]
        public void Notes_NextPaneMovesTheFocus()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoNotes);
                ViewContainerForm container = main.FindViewContainer((int)DocumentViewContainerId.Notes) as ViewContainerForm;
                RecordGrid grid = Find<RecordGrid>(container.ChildView);
                // Starting with the list focused, the first Next Pane must move the focus out of
                // it and the second must bring it back.
                grid.Focus();
                Run(main, Commands.WindowNextPane);
                Assert.False(grid.ContainsFocus);
                Run(main, Commands.WindowNextPane);
                Assert.True(grid.ContainsFocus);
            }
        }
        // Actions > Estimation takes the three effort estimates into the task; Undo puts them back.
        [Fact]
        public void TaskList_EstimationSetsTheEffortEstimates()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                string title = null;
                Answer<EffortEstimateForm>(form =>
                {
                    title = form.Title;
                    // The form takes hours: 2, 3 and 5 become 120, 180 and 300 minutes in the
                    // task's low, best and high estimates.
                    form.SetMinimumEffort(2);
                    form.SetLikelyEffort(3);
                    form.SetMaximumEffort(5);
                    form.DialogResult = DialogResult.OK;
                });
                Run(main, Commands.TaskActionsEstimation);
                // The dialog's title is the selected task's name.
                Assert.Equal("Buy wood", title);
                Assert.Equal(120, task.ExpectedEffortLow.TotalMinutes);
                Assert.Equal(180, task.ExpectedEffortBest.TotalMinutes);
                Assert.Equal(300, task.ExpectedEffortHigh.TotalMinutes);
                // A single Undo reverts the whole estimate, so the high estimate falls back to 0
                // minutes.
                model.UndoManager.Undo();
                Assert.Equal(0, task.ExpectedEffortHigh.TotalMinutes);
            }
        }
        // File > New Dream makes a dream record through the goals view.
        [Fact]
        public void File_NewDreamCreatesADream()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.FileNewDream);
                int dreams = 0;
                // The fixture has no dreams, so exactly one dream-type project must exist after
                // the command.
                foreach (ProjectEntity p in model.GetDatabase().Projects.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    if (p.ProjectType == ProjectGoalType.Dream)
                        dreams++;
                Assert.Equal(1, dreams);
            }
        }
    }
}
