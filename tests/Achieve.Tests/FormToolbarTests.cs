/*
 * Checks that the project form's own toolbar tool, its Ctrl+W shortcut and the main window's File
 * menu item reach their commands. Tools are looked up by key with FindTool and clicked with
 * PerformClick; a drop-down menu is opened to read its items and closed before the click. The
 * outcome is read back through model.GetInformationForm with a form number and the record's id,
 * which returns the open form or null.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// On the information forms, a click on a tool of the form's own toolbar and a shortcut key
    /// pressed in the active form reach the form's commands.
    /// </summary>
    public class FormToolbarTests
    {
        [Fact]
        public void ToolClickOnTheProjectForm_SwitchesItToTheGoalForm()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Run a marathon";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                ProjectRecordForm form = (ProjectRecordForm)ViewFactory.OpenInformationForm(model, 20, project.ProjectId, typeof(ProjectRecordForm), false);
                ToolStripItem tool = FindTool(form, Dalriza.Achieve.Commands.PISwitchToGoalForm.ToString());
                Assert.NotNull(tool);
                // Clicking the tool disposes the project form, and the document then returns a
                // GoalMainForm for the same project id.
                tool.PerformClick();

                Assert.True(form.IsDisposed);
                GoalMainForm goal = Assert.IsType<GoalMainForm>(model.GetInformationForm(80, project.ProjectId));
                goal.Close();
            }
        }

        [Fact]
        public void CloseShortcutInTheActiveProjectForm_ClosesIt()
        {
            AchieveApplication.InitializeEngine();
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Run a marathon";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                ProjectRecordForm form = (ProjectRecordForm)ViewFactory.OpenInformationForm(model, 20, project.ProjectId, typeof(ProjectRecordForm), false);
                // The shortcut is sent to the active window, so the form is activated and
                // Assert.Same checks it is Form.ActiveForm before ^w, SendKeys notation for
                // Ctrl+W, is sent.
                Activate(form);
                Assert.Same(form, Form.ActiveForm);
                MainWindowDriver.SendShortcut("^w");
                Application.DoEvents();

                // After the close the document returns no form for the project's id.
                Assert.True(form.IsDisposed);
                Assert.Null(model.GetInformationForm(20, project.ProjectId));
            }
        }

        // File > Open Selected Items in the main menu opens the form of the row selected in the view.
        [Fact]
        public void OpenSelectedItemsInTheFileMenu_OpensTheSelectedProjectsForm()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Build shed";
            // File.Delete does nothing when the file is absent, so this works on a first run too;
            // it runs before the main window is built.
            System.IO.File.Delete(ModelApplication.Instance.GetLayoutFileName());
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                // Showing the projects view and selecting the project's row gives Open Selected
                // Items its selection; SelectById returns false when the id is not listed, which
                // fails the test.
                Assert.True(main.RouteCommand(new CommandInfo("ViewGotoProjects", (long)Dalriza.Achieve.Commands.ViewGotoProjects), Dalriza.Command.CommandHandleCode.Execute, null));
                ChildViewBase view = ((ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.Projects)).ChildView;
                view.ActivateView();
                Assert.True(view.SelectById(project.ProjectId));

                ToolStripDropDownItem menu = (ToolStripDropDownItem)FindTool(main, "FileMenu");
                menu.ShowDropDown();
                ToolStripItem item = null;
                // As in the other menu tests, the last item whose tool key equals the command name
                // is taken.
                foreach (ToolStripItem candidate in menu.DropDownItems)
                    if (candidate.Tag is Infragistics.Win.UltraWinToolbars.ToolBase && ((Infragistics.Win.UltraWinToolbars.ToolBase)candidate.Tag).Key == Dalriza.Achieve.Commands.FileOpenSelectedItems.ToString())
                        item = candidate;
                menu.HideDropDown();
                Assert.NotNull(item);
                item.PerformClick();

                ProjectRecordForm form = Assert.IsType<ProjectRecordForm>(model.GetInformationForm(20, project.ProjectId));
                form.Close();
            }
        }
    }
}
