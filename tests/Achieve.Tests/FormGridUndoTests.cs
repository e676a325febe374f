using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Cell edits and row deletes in an information form's grid are undone and redone from the
    /// form's Edit menu.
    /// </summary>
    public class FormGridUndoTests
    {
        /// <summary>The project form on its Risks page, the risk's row active and selected in the focused grid.</summary>
        private static RecordGrid OpenOnRisks(AchieveMainForm main, ProjectEntity project, out BaseDocumentForm form)
        {
            RecordGrid grid;
            form = OpenRisks(main, project, out grid);
            grid.ActiveRow = grid.Rows[0];
            grid.ActiveRow.Selected = true;
            Application.DoEvents();
            return grid;
        }

        /// <summary>A project of a new document with one risk, Late delivery.</summary>
        private static ProjectEntity ProjectWithRisk(DocumentModel model)
        {
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            RiskRecord risk = new RiskRecord(model.GetDatabase());
            risk.ProjectId = project.ProjectId;
            risk.Title = "Late delivery";
            return project;
        }

        // A risk title typed into the project form's Risks grid is put back by Edit > Undo and made
        // again by Edit > Redo.
        [Fact]
        public void ProjectForm_RiskTitleTyped_UndoPutsItBackAndRedoMakesItAgain()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = ProjectWithRisk(model);
            using (AchieveMainForm main = Show(model))
            {
                BaseDocumentForm form;
                RecordGrid grid = OpenOnRisks(main, project, out form);
                grid.ActiveCell = grid.ActiveRow.Cells["Title"];
                grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
                SendKeys.SendWait("Early delivery");
                Application.DoEvents();
                grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
                Assert.Equal("Early delivery", grid.Rows[0].Cells["Title"].Text);

                ClickMenu(form, "EditUndo");
                Assert.Equal("Late delivery", grid.Rows[0].Cells["Title"].Text);
                ClickMenu(form, "EditRedo");
                Assert.Equal("Early delivery", grid.Rows[0].Cells["Title"].Text);
                form.Dispose();
            }
        }

        // Edit > Delete of a risk row in the project form, then Edit > Undo, brings the row back.
        [Fact]
        public void ProjectForm_RiskRowDeleted_UndoBringsItBack()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = ProjectWithRisk(model);
            using (AchieveMainForm main = Show(model))
            {
                BaseDocumentForm form;
                RecordGrid grid = OpenOnRisks(main, project, out form);
                ClickMenu(form, "EditDelete");
                Assert.Equal(0, grid.Rows.Count);

                ClickMenu(form, "EditUndo");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Late delivery", grid.Rows[0].Cells["Title"].Text);
                form.Dispose();
            }
        }
    }
}
