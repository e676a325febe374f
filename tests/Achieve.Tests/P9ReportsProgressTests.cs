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
    /// P9 reports and goal progress (jobs 44, 12): the report window's Save As writes each offered
    /// file type in its format, and the goal progress chart's Close button closes it.
    /// </summary>
    public class P9ReportsProgressTests
    {
        // Job 44: Save As with the types HTML, Word, PDF and text writes an HTML page, a Word
        // compound file, a PDF and the plain text.
        [Fact]
        public void ReportSaveAs_WritesEachOfferedTypeInItsFormat()
        {
            DocumentModel model = NewDocument();
            ProjectRecord3 project = new ProjectRecord3(model.GetDatabase());
            project.Name = "Kitchen";
            using (MainForm2 main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                Run(main, Commands.FileViewReport);
                ReportEditorForm window = Opened<ReportEditorForm>();
                string text = Field<TXTextControl.TextControl>(window, "text").Text;
                string[] files = new string[5];
                for (int type = 1; type < 5; type++)
                {
                    files[type] = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + new[] { "", ".htm", ".doc", ".pdf", ".txt" }[type]);
                    int index = type;
                    WhenShown(dialog => dialog.Modal, dialog =>
                    {
                        ComboBox[] combos = All(dialog).OfType<ComboBox>().Where(combo => combo.GetType() == typeof(ComboBox)).ToArray();
                        combos[0].SelectedIndex = index;
                        combos[1].Text = files[index];
                        ((Button)dialog.AcceptButton).PerformClick();
                    });
                    Assert.True(window.RouteCommand(new CommandInfo("FileSaveAs", 0x100011170L), CommandHandleCode.Execute, null));
                }
                window.Close();
                Assert.StartsWith("<html>", File.ReadAllText(files[1]));
                Assert.Contains("<p>Name: Kitchen</p>", File.ReadAllText(files[1]));
                byte[] word = File.ReadAllBytes(files[2]);
                Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }, word.Take(8));
                Assert.Contains(text.Replace("\n", "\r"), Encoding.Unicode.GetString(word));
                Assert.StartsWith("%PDF-", File.ReadAllText(files[3]));
                Assert.Contains("(Name: Kitchen) Tj", File.ReadAllText(files[3]));
                Assert.Equal(text, File.ReadAllText(files[4]));
                foreach (string file in files.Skip(1))
                    File.Delete(file);
            }
        }

        // Job 12: Tools > Goal Progress, the button captioned Print opens the page setup for the chart,
        // and the one captioned Close closes the chart.
        [Fact]
        public void GoalProgress_PrintButtonPrintsAndCloseButtonClosesTheChart()
        {
            DocumentModel model = NewDocument();
            ProjectRecord3 goal = new ProjectRecord3(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            goal.GetOrCreateGoalRecord(true).ProgressReviewSchedule = Dalriza.Achieve.DGP.GoalReviewSchedule.Weekly;
            for (int day = 0; day < 2; day++)
                new ScoredRecord(model.GetDatabase()) { GoalId = goal.GetOrCreateGoalRecord(false).GoalId, Date = DateTime.Today.AddDays(-day), Score = 5 };
            using (MainForm2 main = Show(model))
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
