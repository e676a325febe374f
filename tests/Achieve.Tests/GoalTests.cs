/*
 * Drives the main window through the shared driver helpers to test goals: each test builds a fresh
 * document, adds a goal project, shows the window and then acts only through commands, menus, key
 * presses and grid edits before checking the database. Route sends a command straight to a form,
 * and AddRow builds on it to make a new grid row and type its title. Application.DoEvents follows
 * each action so queued window messages are handled before anything is asserted.
 */
using System.Linq;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Dalriza.Common;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Goals: the rewards of goal progress, Delete in the goal tree and the goal form's metric rows.
    /// </summary>
    public class GoalTests
    {
        private static void Route(BaseDocumentForm form, StandardCommands command)
        {
            // The command's name is its enum name and its id its enum value; RouteCommand must
            // return true, meaning a handler took the command, or the test fails here.
            Assert.True(form.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            Application.DoEvents();
        }

        /// <summary>Shows the form's tab holding the grid, then Add Item > Insert Top Level there and types the title.</summary>
        private static void AddRow(BaseDocumentForm form, RecordGrid grid, string text)
        {
            // ToList takes the tab strips before any page changes; each strip whose page contains
            // the grid is switched to that page, so a grid under nested strips is brought into
            // view at every level.
            foreach (ActiproSoftware.UIStudio.TabStrip.TabStrip strip in All(form).OfType<ActiproSoftware.UIStudio.TabStrip.TabStrip>().ToList())
                for (int i = 0; i < strip.Pages.Count; i++)
                    if (All(strip.Pages[i]).Contains(grid))
                        strip.SelectedIndex = i;
            Activate(form);
            // The grid is focused and messages are handled before Insert Top Level, so the command
            // is routed with the grid active.
            grid.Focus();
            Application.DoEvents();
            Route(form, StandardCommands.ActionsInsertTopLevel);
            // The active row after the insert is taken as the new row; its Title cell is made
            // active and put in edit mode so the keys sent next land in it.
            grid.ActiveCell = grid.ActiveRow.Cells["Title"];
            grid.PerformAction(UltraGridAction.EnterEditMode);
            // SendWait returns only after the keys are processed.
            SendKeys.SendWait(text);
            Application.DoEvents();
        }

        // A reward typed into the goal form's Rewards grid is listed by Tools > Goal Progress >
        // Export (the open rewards), and Award marks it awarded on Yes, not on No.
        [Fact]
        public void GoalProgress_RewardsListsTheGoalsOpenRewardAndAwardsIt()
        {
            DocumentModel model = NewDocument();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            goal.Priority = 10;
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoGoals);
                BaseDocumentForm form = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(goal, false);
                AddRow(form, All(form).OfType<RecordGrid>().First(grid => grid.Name == "mRewardsGrid"), "New shoes");
                Route(form, StandardCommands.IFCommitAndClose);

                ClickMenu(main, Commands.ToolsGoalProgress.ToString());
                ProgressChartForm chart = Opened<ProgressChartForm>();
                // awardedAfterNo starts true so that, if the dialog callback never runs, the later
                // assertion fails.
                string listed = null;
                bool awardedAfterNo = true;
                // The callback is registered here but works on the reward list opened by the
                // Export click further down.
                Answer<RewardListForm>(dialog =>
                {
                    Infragistics.Win.UltraWinListView.UltraListView rewards = Field<Infragistics.Win.UltraWinListView.UltraListView>(dialog, "rewardListView");
                    // Item values are joined with commas; the one reward here gives "New shoes".
                    listed = string.Join(",", rewards.Items.Cast<Infragistics.Win.UltraWinListView.UltraListViewItem>().Select(item => item.Value));
                    if (rewards.Items.Count > 0)
                        rewards.SelectedItems.Add(rewards.Items[0]);
                    // The first Award is answered No and the reward read; the second is answered
                    // Yes.
                    WhenShown(box => box.GetType().Name == "MessageBoxForm", box => box.DialogResult = DialogResult.No);
                    Field<Infragistics.Win.Misc.UltraButton>(dialog, "awardButton").PerformClick();
                    // Single also checks that the goal holds exactly one reward.
                    awardedAfterNo = goal.GetOrCreateGoalRecord(false).Rewards.Cast<MetricTrackingGroup>().Single().Awarded;
                    WhenShown(box => box.GetType().Name == "MessageBoxForm", box => box.DialogResult = DialogResult.Yes);
                    Field<Infragistics.Win.Misc.UltraButton>(dialog, "awardButton").PerformClick();
                    dialog.Close();
                });
                Field<Infragistics.Win.Misc.UltraButton>(chart, "ExportProjects").PerformClick();
                chart.Close();
                Assert.Equal("New shoes", listed);
                Assert.False(awardedAfterNo);
                Assert.True(goal.GetOrCreateGoalRecord(false).Rewards.Cast<MetricTrackingGroup>().Single().Awarded);
            }
        }

        // Delete on the selected row of the goal tree deletes the goal, and Edit > Undo
        // brings it back.
        [Fact]
        public void GoalTree_DeleteKeyDeletesTheSelectedGoalAndUndoBringsItBack()
        {
            DocumentModel model = NewDocument();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            // The id is kept because the goal is deleted, and lookups after the delete and the
            // undo go by id.
            System.Guid goalId = goal.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid = Find<RecordGrid>(OpenOn(main, Commands.ViewGotoGoals, DocumentViewContainerId.Goals, goalId));
                Activate(main);
                grid.Focus();
                // With no active cell, Delete acts on the selected row instead of editing a cell.
                grid.ActiveCell = null;
                // OnKeyDown is protected, so it is called through reflection to feed the grid a
                // Delete key as if pressed.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
                Application.DoEvents();
                Assert.Null(model.GetDatabase().Projects.FindById(goalId));
                Assert.Equal(0, grid.Rows.Count);
                ClickMenu(main, "EditUndo");
                Assert.Equal("Get fit", model.GetDatabase().Projects.FindById(goalId).Name);
            }
        }

        // A metric of the goal, opened (Ctrl+Enter) on the goal form's Metrics page, opens in
        // the metric form.
        [Fact]
        public void GoalForm_OpeningAMetricRowOpensTheMetricForm()
        {
            DocumentModel model = NewDocument();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            MetricRecord metric = new MetricRecord(model.GetDatabase());
            metric.Title = "Weight";
            // OwnerId ties the metric to the goal, which puts it in the goal form's grid as its
            // only row.
            metric.OwnerId = goal.ProjectId;
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoGoals);
                BaseDocumentForm form = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(goal, false);
                RecordGrid grid = Field<RecordGrid>(Field<Control>(form, "projectGridView1"), "projectGrid");
                grid.ActiveRow = grid.Rows[0];
                grid.ActiveRow.Selected = true;
                // Opening the selected first row should open the metric in the form registered
                // under id 250.
                grid.OpenSelectedRows();
                Application.DoEvents();
                AppointmentInfoForm metricForm = Assert.IsType<AppointmentInfoForm>(model.GetInformationForm(250, metric.MetricId));
                Assert.Equal("Weight", metricForm.Text);
                metricForm.Close();
                form.Close();
            }
        }
    }
}
