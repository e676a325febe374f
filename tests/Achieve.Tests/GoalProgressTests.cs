using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dalriza.Command;
using Xunit;
using Commands = Dalriza.Achieve.Commands;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Goal progress: the chart's Print button prints and its Close button closes it.
    /// </summary>
    public class GoalProgressTests
    {
        // Tools > Goal Progress, the button captioned Print opens the page setup for the chart,
        // and the one captioned Close closes the chart.
        [Fact]
        public void GoalProgress_PrintButtonPrintsAndCloseButtonClosesTheChart()
        {
            DocumentModel model = NewDocument();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            goal.GetOrCreateGoalRecord(true).ProgressReviewSchedule = Dalriza.Achieve.DGP.GoalReviewSchedule.Weekly;
            for (int day = 0; day < 2; day++)
                new ScoredRecord(model.GetDatabase()) { GoalId = goal.GetOrCreateGoalRecord(false).GoalId, Date = DateTime.Today.AddDays(-day), Score = 5 };
            using (AchieveMainForm main = Show(model))
            {
                ClickMenu(main, Commands.ToolsGoalProgress.ToString());
                ProgressChartForm chart = Opened<ProgressChartForm>();
                System.Collections.Generic.List<string> dialogs = new System.Collections.Generic.List<string>();
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        if (open.Visible && open.Modal)
                        {
                            dialogs.Add(open.Text);
                            open.Close();
                        }
                };
                answer.Start();
                try
                {
                    All(chart).OfType<Infragistics.Win.Misc.UltraButton>().Single(button => button.Text == "&Print...").PerformClick();
                    // The page setup, or where no printer is installed Mono's message from it.
                    Assert.Contains(Assert.Single(dialogs), new[] { "Page Setup", "Error" });
                    All(chart).OfType<Infragistics.Win.Misc.UltraButton>().Single(button => button.Text == "&Close").PerformClick();
                    Application.DoEvents();
                }
                finally
                {
                    answer.Dispose();
                }
                Assert.False(chart.Visible);
                chart.Dispose();
            }
        }
    }
}
