using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Fill Down (Ctrl+Shift+D, which every information form binds to EditFillDown) in an
    /// information form's grid.
    /// </summary>
    public class FindFillLockTests
    {
        // In the project form's Risks grid, Ctrl+Shift+D on the second row's Title gives it the
        // title of the row above; Edit > Undo puts the old title back.
        [Fact]
        public void ProjectForm_CtrlShiftDOnRiskTitle_FillsDownTheTitleAbove()
        {
            AchieveApplication.InitializeEngine();
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            RiskRecord late = new RiskRecord(model.GetDatabase());
            late.ProjectId = project.ProjectId;
            late.Title = "Late delivery";
            RiskRecord rain = new RiskRecord(model.GetDatabase());
            rain.ProjectId = project.ProjectId;
            rain.Title = "Rain";
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenRisks(main, project, out grid);
                string above = grid.Rows[0].Cells["Title"].Text, own = grid.Rows[1].Cells["Title"].Text;
                grid.ActiveCell = grid.Rows[1].Cells["Title"];
                Application.DoEvents();
                SendShortcut("^+d");
                Assert.Equal(above, grid.Rows[1].Cells["Title"].Text);
                ClickMenu(form, "EditUndo");
                Assert.Equal(own, grid.Rows[1].Cells["Title"].Text);
                form.Dispose();
            }
        }
    }
}
