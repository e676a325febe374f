using System;
using System.Windows.Forms;
using Dalriza.Common;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Menu items of the information forms that nothing handled.
    /// </summary>
    public class FormMenusTests
    {
        /// <summary>The priorities the form's grid shows for the risks.</summary>
        private static int[] Priorities(RecordGrid grid, RiskRecord[] risks)
        {
            return Array.ConvertAll(risks, risk => grid.GetRecord(grid.FindRowById(risk.RiskId, grid.Rows, true)).GetPriority());
        }

        // Information forms: in the project form Structure > Remove Gaps in Priority Sequence renumbers the risks
        // 2, 5, 5, 9 to 2, 3, 3, 4; Reprioritize Unique then gives each its own (2, 3, 4, 5); Edit > Undo takes
        // that back (the two menu items had no handler).
        [Fact]
        public void ProjectForm_RemovePriorityGapsAndReprioritizeUnique_RenumberTheRisks()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            RiskRecord[] risks = new RiskRecord[4];
            int[] priorities = { 2, 5, 5, 9 };
            for (int i = 0; i < risks.Length; i++)
            {
                risks[i] = new RiskRecord(model.GetDatabase());
                risks[i].ProjectId = project.ProjectId;
                risks[i].Title = "Risk " + i;
                risks[i].Priority = priorities[i];
            }
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenRisks(main, project, out grid);
                grid.ActiveRow = grid.FindRowById(risks[1].RiskId, grid.Rows, true);
                Application.DoEvents();
                ClickMenu(form, StandardCommands.ActionsRemovePriorityGaps.ToString());
                Assert.Equal(new[] { 2, 3, 3, 4 }, Priorities(grid, risks));
                ClickMenu(form, StandardCommands.ActionsReprioritizeUnique.ToString());
                int[] unique = Priorities(grid, risks);
                Array.Sort(unique);
                Assert.Equal(new[] { 2, 3, 4, 5 }, unique);
                ClickMenu(form, StandardCommands.EditUndo.ToString());
                Assert.Equal(new[] { 2, 3, 3, 4 }, Priorities(grid, risks));
                form.Dispose();
            }
        }
    }
}
