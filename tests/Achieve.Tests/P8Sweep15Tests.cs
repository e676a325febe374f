using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// New-user sweep 15 of jobs 23, 30 and 31: the capture wizards and the weekly and daily
    /// planning wizards.
    /// </summary>
    public class P8Sweep15Tests
    {
        // Job 23: the purpose typed for the project the next action capture wizard shows is stored
        // by File > Commit and Close, and shown again when the wizard is opened next.
        [Fact]
        public void NextActionCapture_CommitStoresThePurposeTypedForTheShownProject()
        {
            DocumentModel model = NewDocument();
            ProjectRecord3 shed = new ProjectRecord3(model.GetDatabase());
            shed.Name = "Build shed";
            MainForm2 main = Show(model);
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
    }
}
