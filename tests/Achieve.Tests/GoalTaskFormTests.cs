using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Common.Recurrence;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Set Recurrence on the task form and in the task views, the goal form's Project Form tool, and
    /// the goal form's pages.
    /// </summary>
    public class GoalTaskFormTests
    {
        private readonly DocumentModel model;
        private readonly TaskRecord task;
        private static readonly DateTime Start = new DateTime(2027, 3, 1);

        public GoalTaskFormTests()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            model = new DocumentModel();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Build shed";
            task = new TaskRecord(model.GetDatabase());
            task.Name = "Water plants";
            task.ProjectId = project.ProjectId;
            task.TargetStartDate = Start;
        }

        // On the task form: Actions > Set Recurrence, weekly in the dialog, is stored with the
        // form, and the task's next dates fall a week apart from its start.
        [Fact]
        public void TaskForm_SetRecurrenceStoresAWeeklyRule()
        {
            using (AchieveMainForm main = Show(model))
            {
                TaskRecordForm form = (TaskRecordForm)ViewFactory.OpenInformationForm(model, 120, task.TaskId, typeof(TaskRecordForm), false);
                ToolStripItem tool = FindTool(form, Commands.ActionsSetRecurrence.ToString());
                Assert.NotNull(tool);
                AnswerWeekly(() => tool.PerformClick());
                Assert.True(form.Save());
                form.Close();
            }
            AssertWeeklyFromStart(task);
        }

        // On the project form: the same tool stores a weekly rule from the project's planned start.
        [Fact]
        public void ProjectForm_SetRecurrenceStoresAWeeklyRule()
        {
            ProjectEntity project = task.Project;
            project.PlannedStartDate = Start;
            using (AchieveMainForm main = Show(model))
            {
                ProjectRecordForm form = (ProjectRecordForm)ViewFactory.OpenInformationForm(model, 20, project.ProjectId, typeof(ProjectRecordForm), false);
                AnswerWeekly(() => FindTool(form, Commands.ActionsSetRecurrence.ToString()).PerformClick());
                Assert.True(form.Save());
                form.Close();
            }
            Assert.True(project.IsRecurring);
            RecurrenceRule rule = RecurrenceRule.FromBytes(project.BinRecurrenceData);
            Assert.Equal(RecurrencePattern.Weekly, rule.Pattern);
            Assert.Equal(Start, rule.StartDate);
        }

        // In the task list: Set Recurrence on the selected task stores the rule; Undo takes it back.
        [Fact]
        public void TaskList_SetRecurrenceStoresTheRuleAndUndoClearsIt()
        {
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                AnswerWeekly(() => Run(main, Commands.ActionsSetRecurrence));
                AssertWeeklyFromStart(task);
                model.UndoManager.Undo();
                Assert.False(task.IsRecurring);
            }
        }

        // In the master outline: Set Recurrence on the selected task row stores the rule.
        [Fact]
        public void MasterOutline_SetRecurrenceOnATaskRowStoresTheRule()
        {
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, task.TaskId);
                AnswerWeekly(() => Run(main, Commands.ActionsSetRecurrence));
                AssertWeeklyFromStart(task);
            }
        }

        // The dream form's Project Form tool turns the dream into a project and opens it
        // in the project form.
        [Fact]
        public void DreamForm_ProjectFormToolTurnsItIntoAProject()
        {
            ProjectEntity dream = new ProjectEntity(model.GetDatabase());
            dream.Name = "Sail round Skye";
            dream.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Dream;
            using (AchieveMainForm main = Show(model))
            {
                GoalMainForm form = (GoalMainForm)ViewFactory.OpenInformationForm(model, 80, dream.ProjectId, typeof(GoalMainForm), false);
                ToolStripItem tool = FindTool(form, Commands.GIFSwitchToProjectForm.ToString());
                Assert.NotNull(tool);
                tool.PerformClick();

                Assert.True(form.IsDisposed);
                Assert.Equal(Dalriza.Achieve.PTA.ProjectGoalType.Project, dream.ProjectType);
                ProjectRecordForm project = Assert.IsType<ProjectRecordForm>(model.GetInformationForm(20, dream.ProjectId));
                Assert.Equal("Sail round Skye", project.DocumentCaption);
                project.Close();
            }
        }

        // The goal's dates, set on its goal record, are read back from it as set (they are
        // kept on the goal's project).
        [Fact]
        public void GoalRecord_DatesSetAreReadBack()
        {
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Run a marathon";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            ProjectRecord record = goal.GetOrCreateGoalRecord(true);
            record.Deadline = Start.AddDays(30);
            record.TargetStartDate = Start;
            record.ActualStartDate = Start.AddDays(1);
            record.DateCompleted = Start.AddDays(20);
            Assert.True(record.HasDeadline);
            Assert.Equal(Start.AddDays(30), record.Deadline);
            Assert.Equal(Start, record.TargetStartDate);
            Assert.Equal(Start.AddDays(1), record.ActualStartDate);
            Assert.Equal(Start.AddDays(20), record.DateCompleted);
        }

        // An obstacle added as a new row of the goal form's Obstacles grid belongs to the goal and
        // is listed again after save and reopen.
        [Fact]
        public void GoalForm_NewObstacleRowShowsAfterReopening()
        {
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            using (AchieveMainForm main = Show(model))
            {
                GoalMainForm form = (GoalMainForm)ViewFactory.OpenInformationForm(model, 80, goal.ProjectId, typeof(GoalMainForm), false);
                RecordGrid grid = Field<RecordGrid>(Field<BaselineRecordsPanel>(form, "baselineRecordsPanel1"), "actionPlanGrid");
                ObstacleRollup added = (ObstacleRollup)((DataViewRecordList)grid.DataSource).AddNewRecord(true);
                added.Title = "No time";
                Assert.True(form.Save());
                form.Close();

                form = (GoalMainForm)ViewFactory.OpenInformationForm(model, 80, goal.ProjectId, typeof(GoalMainForm), false);
                grid = Field<RecordGrid>(Field<BaselineRecordsPanel>(form, "baselineRecordsPanel1"), "actionPlanGrid");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("No time", ((ObstacleRollup)grid.GetRecord(grid.Rows[0])).Title);
                form.Close();
            }
        }

        // An open obstacle put under B, in A > B with both completed, reopens both B and A.
        [Fact]
        public void OpenObstacleReopensEveryCompletedAncestor()
        {
            ObstacleRollup a = new ObstacleRollup(model.GetDatabase());
            ObstacleRollup b = new ObstacleRollup(model.GetDatabase());
            b.ParentObstacle = a;
            a.IsCompleted = true;
            b.IsCompleted = true;
            ObstacleRollup c = new ObstacleRollup(model.GetDatabase());
            c.ParentObstacle = b;
            c.RaiseParentChanged();
            Assert.False(b.IsCompleted);
            Assert.False(a.IsCompleted);
        }

        /// <summary>Runs the action; the recurrence dialog it opens is set to weekly and OK is clicked.</summary>
        private static void AnswerWeekly(Action action)
        {
            bool answered = false;
            EventHandler answer = null;
            answer = delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    RecurrenceDialog dialog = open as RecurrenceDialog;
                    if (dialog != null && dialog.Visible)
                    {
                        Application.Idle -= answer;
                        Field<RadioButton>(dialog, "WeeklyRadioButton").PerformClick();
                        Field<Button>(dialog, "OkButton").PerformClick();
                        answered = true;
                        return;
                    }
                }
            };
            Application.Idle += answer;
            try
            {
                action();
            }
            finally
            {
                Application.Idle -= answer;
            }
            Assert.True(answered);
        }

        private static void AssertWeeklyFromStart(TaskRecord task)
        {
            Assert.True(task.IsRecurring);
            RecurrenceRule rule = RecurrenceRule.FromBytes(task.BinRecurrenceData);
            Assert.Equal(RecurrencePattern.Weekly, rule.Pattern);
            DateTime next = DateTime.MinValue, after = DateTime.MinValue;
            Assert.True(rule.TryGetNthOccurrence(1, ref next) && rule.TryGetNthOccurrence(2, ref after));
            Assert.Equal(Start.AddDays(7), next.Date);
            Assert.Equal(Start.AddDays(14), after.Date);
        }
    }
}
