using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Command;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Opening what is there: an existing record's form from its view, the goal review from the
    /// planning wizards, and the main window's start (active tab, command states).
    /// </summary>
    public class OpenExistingTests
    {
        private static AchieveMainForm OpenMain(DocumentModel model)
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            File.Delete(ModelApplication.Instance.GetLayoutFileName());
            AchieveMainForm main = new AchieveMainForm(model);
            main.Show();
            Application.DoEvents();
            return main;
        }

        private static void Run(AchieveMainForm main, Commands command)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            Application.DoEvents();
        }

        private static ChildViewBase Open(AchieveMainForm main, Commands command, DocumentViewContainerId id)
        {
            Run(main, command);
            return ((ViewContainerForm)main.FindViewContainer((int)id)).ChildView;
        }

        /// <summary>
        /// Selects the record's row in the view and opens it as the user does (the open command
        /// raises the grid's row-open event, as a double click or Ctrl+Enter on the row does).
        /// </summary>
        private static DocumentInformationForm OpenRow(AchieveMainForm main, ChildViewBase view, DocumentModel model, int formId, Guid id)
        {
            view.ActivateView();
            Assert.True(view.SelectById(id));
            Run(main, Commands.FileOpenSelectedItems);
            DocumentInformationForm form = model.GetInformationForm(formId, id);
            Assert.NotNull(form);
            Assert.True(form.Visible);
            return form;
        }

        // A goal, project or task row opens its information form on it.
        [Fact]
        public void ExistingRow_OpensItsInformationFormInGoalProjectAndTaskViews()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = ProjectGoalType.Goal;
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Build shed";
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Buy wood";
            task.ProjectId = project.ProjectId;
            AchieveMainForm main = OpenMain(model);
            try
            {
                Assert.IsType<GoalMainForm>(OpenRow(main, Open(main, Commands.ViewGotoGoals, DocumentViewContainerId.Goals), model, 80, goal.ProjectId));
                Assert.IsType<ProjectRecordForm>(OpenRow(main, Open(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects), model, 20, project.ProjectId));
                Assert.IsType<TaskRecordForm>(OpenRow(main, Open(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks), model, 120, task.TaskId));
            }
            finally
            {
                main.Close(true);
            }
        }

        /// <summary>
        /// Goal Progress in the planning wizard the main window opens: the goal the review dialog
        /// shows first, or null when it has none.
        /// </summary>
        private static string ReviewFromWizard(AchieveMainForm main, Commands wizardCommand, Type wizardType)
        {
            Run(main, wizardCommand);
            Form wizard = null;
            foreach (Form form in Application.OpenForms)
                if (form.GetType() == wizardType)
                    wizard = form;
            string shown = null;
            EventHandler idle = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is ReviewScheduleDialog && form.Visible)
                    {
                        shown = ((Control)typeof(ReviewScheduleDialog).GetField("projectText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text;
                        form.Close();
                        break;
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                Assert.True(((ICommandRouter)wizard).RouteCommand(new CommandInfo("ToolsGoalProgress", (long)Commands.ToolsGoalProgress), CommandHandleCode.Execute, null));
            }
            finally
            {
                Application.Idle -= idle;
                wizard.Close();
            }
            return shown;
        }

        // A goal on a weekly progress review is reviewed from the weekly planning wizard, not
        // from the daily one.
        [Fact]
        public void PlanningWizards_GoalProgressReviewsTheGoalsDue()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = ProjectGoalType.Goal;
            goal.Priority = 10;
            goal.Status = ProjectStatus.InProgress;
            goal.GetOrCreateGoalRecord(true).ProgressReviewSchedule = Dalriza.Achieve.DGP.GoalReviewSchedule.Weekly;
            AchieveMainForm main = OpenMain(model);
            try
            {
                Assert.Contains("Get fit", ReviewFromWizard(main, Commands.ToolsWeeklyPlanningWizard, typeof(WeekPlannerForm)));
                Assert.DoesNotContain("Get fit", ReviewFromWizard(main, Commands.ToolsDailyPlanningWizard, typeof(DateRangeForm)));
            }
            finally
            {
                main.Close(true);
            }
        }

        // The master outline is the active tab once the main window is shown.
        [Fact]
        public void Start_MasterOutlineIsTheActiveTab()
        {
            AchieveMainForm main = OpenMain(new DocumentModel());
            try
            {
                Assert.Same(main.FindViewContainer((int)DocumentViewContainerId.MasterOutline), main.ActiveMdiChild);
            }
            finally
            {
                main.Close(true);
            }
        }

        // A purchased registration of no task edition disables the task commands from the
        // start, not only after the registration changes.
        [Fact]
        public void Start_CommandStatesFollowTheEdition()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            PreferenceSet saved = ModelApplication.Instance.Settings;
            LicenseToken token = new LicenseToken();
            token.LicenseType = 1;
            ModelApplication.Instance.SetRegistration(new PreferenceSet(token));
            AchieveMainForm main = null;
            try
            {
                main = OpenMain(new DocumentModel());
                UltraToolbarsManager tools = (UltraToolbarsManager)typeof(AchieveMainForm)
                    .GetField("toolbarsManager2", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                Assert.False(tools.Tools["FileNewTask"].SharedProps.Enabled);
                Assert.True(tools.Tools["FileNewGoal"].SharedProps.Enabled);
            }
            finally
            {
                if (main != null)
                    main.Close(true);
                // The layout saved under the restricted edition lacks the task views.
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
                ModelApplication.Instance.SetRegistration(saved);
            }
        }
    }
}
