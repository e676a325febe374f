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
    /// The project form's Team page lists the project's team roles.
    /// </summary>
    public class TeamTabTests
    {
        /// <summary>The project's form, opened from the project list, on its Team page; the page's grid.</summary>
        private static RecordGrid OpenTeam(ChildViewBase list, ProjectEntity project, out ProjectRecordForm form)
        {
            form = (ProjectRecordForm)list.OpenRecordForm(project, false);
            Application.DoEvents();
            ActiproSoftware.UIStudio.TabStrip.TabStrip strip = Find<ActiproSoftware.UIStudio.TabStrip.TabStrip>(form);
            for (int i = 0; i < strip.Pages.Count; i++)
                if (strip.Pages[i].Text == "Team")
                    strip.SelectedIndex = i;
            Application.DoEvents();
            return All(strip.SelectedPage).OfType<RecordGrid>().Single();
        }

        // A role typed as a new row of the Team grid is saved with the project by File > Save and
        // Close and is listed again when the form reopens.
        [Fact]
        public void ProjectForm_RoleTypedOnTheTeamPageIsKept()
        {
            DocumentModel model = NewDocument();
            ProjectEntity shed = new ProjectEntity(model.GetDatabase());
            shed.Name = "Build shed";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase list = OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, shed.ProjectId);
                ProjectRecordForm form;
                RecordGrid grid = OpenTeam(list, shed, out form);
                Activate(form);
                grid.Focus();
                Application.DoEvents();
                ClickMenu(form, StandardCommands.ActionsInsertTopLevel.ToString());
                grid.ActiveCell = grid.ActiveRow.Cells["Title"];
                grid.PerformAction(UltraGridAction.EnterEditMode);
                SendKeys.SendWait("Carpenter");
                Application.DoEvents();
                ClickMenu(form, "IFCommitAndClose");

                grid = OpenTeam(list, shed, out form);
                Assert.Equal(new[] { "Carpenter" }, grid.Rows.Cast<UltraGridRow>().Select(row => row.Cells["Title"].Text));
                form.Close();
            }
        }
    }
}
