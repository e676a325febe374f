using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// What is typed in the next action capture and weekly planning wizards is kept.
    /// </summary>
    public class WizardTypedTextTests
    {
        // The purpose typed for the project the next action capture wizard shows is stored
        // by File > Commit and Close, and shown again when the wizard is opened next.
        [Fact]
        public void NextActionCapture_CommitStoresThePurposeTypedForTheShownProject()
        {
            DocumentModel model = NewDocument();
            ProjectEntity shed = new ProjectEntity(model.GetDatabase());
            shed.Name = "Build shed";
            AchieveMainForm main = Show(model);
            try
            {
                Run(main, Commands.ToolsNextActionCaptureWizard);
                WizardMainForm wizard = Opened<WizardMainForm>();
                Field<Control>(Find<ProjectItemEditor>(wizard), "purposeEditor").Text = "Keep the bikes dry";
                ClickMenu(wizard, Dalriza.Common.StandardCommands.IFCommitAndClose.ToString());
                Assert.True(wizard.IsDisposed);
                Assert.Equal("Keep the bikes dry", shed.Purpose);

                Run(main, Commands.ToolsNextActionCaptureWizard);
                wizard = Opened<WizardMainForm>();
                Assert.Equal("Keep the bikes dry", Field<Control>(Find<ProjectItemEditor>(wizard), "purposeEditor").Text);
                wizard.Close();
            }
            finally
            {
                main.Close();
            }
        }
            // The mission statement typed for a focus area on the weekly planning wizard's
        // Focus Areas page is kept for that area when Wizard > Next Item goes on to the next one.
        [Fact]
        public void WeeklyPlanning_NextItemKeepsTheMissionStatementTypedForTheArea()
        {
            DocumentModel model = NewDocument();
            new ResultArea(model.GetDatabase()).Name = "Home";
            new ResultArea(model.GetDatabase()).Name = "Work";
            AchieveMainForm main = Show(model);
            try
            {
                Run(main, Commands.ToolsWeeklyPlanningWizard);
                WeekPlannerForm wizard = Opened<WeekPlannerForm>();
                Find<ActiproSoftware.UIStudio.TabStrip.TabStrip>(wizard).SelectedIndex = 1;
                Application.DoEvents();
                ResultAreaEditor page = Find<ResultAreaEditor>(wizard);
                ResultArea first = Field<ResultArea>(page, "m_currentResultArea");
                Activate(wizard);
                Control mission = Field<Control>(page, "editMissionStatement");
                mission.Focus();
                mission.Text = "Calm";
                ClickMenu(wizard, Commands.WizardInformationNextItem.ToString());
                Assert.NotSame(first, Field<ResultArea>(page, "m_currentResultArea"));
                Assert.Equal("Calm", first.MissionStatement);
                wizard.Close();
            }
            finally
            {
                main.Close();
            }
        }
    }
}
