using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Dalriza.Common;
using Infragistics.Win.UltraWinEditors;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Views' saved state: record views and filters per view (job 47), checkbox state with the
    /// window layout, and the project form's Team page rows (job 16).
    /// </summary>
    public class P9ViewStateTests
    {
        // Job 47: a filter saved in the result area list under View > Views and Filters is not
        // listed among the resource list's filters.
        [Fact]
        public void ResultAreaFilterIsNotAResourceFilter()
        {
            DocumentModel model = NewDocument();
            using (MainForm2 main = Show(model))
            {
                ChildViewBase areas = OpenOn(main, Commands.ViewGotoResultAreas, DocumentViewContainerId.ResultAreas, null);
                Run(main, Commands.ViewViewsAndFilters, "Mine");
                ChildViewBase resources = OpenOn(main, Commands.ViewGotoResources, DocumentViewContainerId.Resources, null);
                IRecordViewSelector selector = resources;
                Assert.Empty(selector.GetRecordViewFilters((CustomRecordView)selector.GetRecordViewList()[0]));
            }
        }

        // The task list's Unfinished box unticked; the main window closed and opened again shows
        // the task list with the box unticked, and the outline with no hide filter turned on.
        [Fact]
        public void TaskListCheckboxComesBackWithTheWindowLayout()
        {
            DocumentModel model = NewDocument();
            typeof(ModelApplication).GetField("formManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(MainForm2)));
            File.Delete(ModelApplication.Instance.GetLayoutFileName());
            MainForm2 main = Show(model);
            try
            {
                ChildViewBase tasks = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                UltraCheckEditor box = Field<UltraCheckEditor>(tasks, "firstCheckBox");
                bool ticked = !box.Checked;
                box.Checked = ticked;
                main.Close(true);
                main.Dispose();

                main = Show(model);
                tasks = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                Assert.Equal(ticked, Field<UltraCheckEditor>(tasks, "firstCheckBox").Checked);
                ChildViewBase outline = OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, null);
                Assert.False(Field<UltraCheckEditor>(outline, "gcCanceledCheckBox").Checked);
            }
            finally
            {
                main.Close(true);
                main.Dispose();
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }

        // Job 16: a role on the project form's Team page opens its role form with Open.
        [Fact]
        public void ProjectTeamRoleOpensItsForm()
        {
            DocumentModel model = NewDocument();
            ProjectRecord3 shed = new ProjectRecord3(model.GetDatabase());
            shed.Name = "Build shed";
            TeamRoleRecord role = new TeamRoleRecord(model.GetDatabase());
            role.ProjectId = shed.ProjectId;
            role.Title = "Carpenter";
            using (MainForm2 main = Show(model))
            {
                ChildViewBase list = OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, shed.ProjectId);
                RecordDetailForm4 form = (RecordDetailForm4)list.OpenRecordForm(shed, false);
                Application.DoEvents();
                ActiproSoftware.UIStudio.TabStrip.TabStrip strip = Find<ActiproSoftware.UIStudio.TabStrip.TabStrip>(form);
                for (int i = 0; i < strip.Pages.Count; i++)
                    if (strip.Pages[i].Text == "Team")
                        strip.SelectedIndex = i;
                Application.DoEvents();
                RecordGrid grid = All(strip.SelectedPage).OfType<RecordGrid>().Single();
                Activate(form);
                grid.Focus();
                grid.Rows[0].Selected = true;
                Application.DoEvents();
                ClickMenu(form, StandardCommands.IFOpenSelectedItems.ToString());
                RecordMainForm opened = Opened<RecordMainForm>();
                Assert.NotNull(opened);
                opened.Close();
                form.Close();
            }
        }
    }
}
