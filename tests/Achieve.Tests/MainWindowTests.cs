/*
 * Tests that drive the program's main window on an in-memory document. OpenMainWindow makes sure
 * one AchieveApplication is running, installs a fresh form manager by reflection and deletes the
 * saved layout file, so every window it returns starts from the default layout. ShowMainWindow
 * does neither, which is how the layout test reopens on a saved layout. Commands go through
 * RouteCommand via Execute, and Application.DoEvents runs after each step so that views and
 * dialogs exist before the assertions. Each test closes its windows in a finally block, and tests
 * that save a layout delete the layout file again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// The main window on a document: its default layout of views, View > Go To with Back, the saved
    /// layouts and the tools it opens.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// A main window on the document with no saved layout, shown so its views open.
        /// </summary>
        static AchieveMainForm OpenMainWindow(DocumentModel model)
        {
            // The new AchieveApplication is not kept, yet the next lines use
            // ModelApplication.Instance, so its constructor must become the instance; the check
            // means it is created only once per test run.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            // The window manager the running program starts with, so a layout's window can open.
            typeof(ModelApplication).GetField("formManager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            // File.Delete does nothing when the file is missing, so the first run needs no layout
            // file.
            File.Delete(ModelApplication.Instance.GetLayoutFileName());
            return ShowMainWindow(model);
        }

        /// <summary>
        /// Unlike OpenMainWindow, this keeps the current form manager and any saved layout file, so
        /// the window opens on whatever layout was last saved.
        /// </summary>
        static AchieveMainForm ShowMainWindow(DocumentModel model)
        {
            AchieveMainForm form = new AchieveMainForm(model);
            form.Show();
            // Runs the pending messages from Show, so the views of the layout are created before
            // the caller looks for them.
            Application.DoEvents();
            return form;
        }

        static void CloseMainWindow(AchieveMainForm form)
        {
            form.Close(true);
            // Disposed after closing, so the window no longer counts in Application.OpenForms for
            // later tests.
            form.Dispose();
        }

        [Fact]
        public void DefaultLayout_OpensOutlineProjectsTasksAndWeekSchedule()
        {
            AchieveMainForm form = OpenMainWindow(new DocumentModel());
            try
            {
                Assert.NotNull(form.FindViewContainer((int)DocumentViewContainerId.MasterOutline));
                Assert.NotNull(form.FindViewContainer((int)DocumentViewContainerId.Projects));
                Assert.NotNull(form.FindViewContainer((int)DocumentViewContainerId.Tasks));
                Assert.NotNull(form.FindViewContainer((int)DocumentViewContainerId.WeekSchedule));
            }
            finally
            {
                CloseMainWindow(form);
            }
        }

        /// <summary>
        /// Closing the Projects view and opening Notes changes the layout. Closing the window must
        /// write the layout file, and a second window on the same model must then open without
        /// Projects, with Notes, and still with the default Tasks view.
        /// </summary>
        [Fact]
        public void Layout_SavedOnCloseIsRestoredByTheNextWindow()
        {
            DocumentModel model = new DocumentModel();
            AchieveMainForm form = OpenMainWindow(model);
            form.FindViewContainer((int)DocumentViewContainerId.Projects).Close();
            form.DisplayViewContainer((int)DocumentViewContainerId.Notes);
            CloseMainWindow(form);
            Assert.True(File.Exists(ModelApplication.Instance.GetLayoutFileName()));

            // ShowMainWindow is used instead of OpenMainWindow, because the latter would delete
            // the file being tested.
            form = ShowMainWindow(model);
            try
            {
                Assert.Null(form.FindViewContainer((int)DocumentViewContainerId.Projects));
                Assert.NotNull(form.FindViewContainer((int)DocumentViewContainerId.Notes));
                Assert.NotNull(form.FindViewContainer((int)DocumentViewContainerId.Tasks));
            }
            finally
            {
                CloseMainWindow(form);
                // Removes the saved layout so later tests start from the default one.
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }
    
        /// <summary>
        /// Builds the CommandInfo from the enum name and its numeric value and routes it with the
        /// Execute code and no parameter. DoEvents then lets any window activation finish before
        /// the caller reads ActiveMdiChild.
        /// </summary>
        static void Execute(AchieveMainForm form, Dalriza.Achieve.Commands command)
        {
            form.RouteCommand(new CommandInfo(command.ToString(), (long)command),
                Dalriza.Command.CommandHandleCode.Execute, null);
            Application.DoEvents();
        }

        /// <summary>
        /// Trace: Go To Tasks makes Tasks active, Go To Goals makes Goals active, Back returns to
        /// the same Tasks form object, and Forward returns to Goals. This checks that navigation
        /// history records each Go To in order.
        /// </summary>
        [Fact]
        public void GotoCommand_SwitchesTheActiveViewAndBackReturns()
        {
            AchieveMainForm form = OpenMainWindow(new DocumentModel());
            try
            {
                Execute(form, Dalriza.Achieve.Commands.ViewGotoTasks);
                Form tasks = form.ActiveMdiChild;
                Assert.Same(form.FindViewContainer((int)DocumentViewContainerId.Tasks), tasks);
                Execute(form, Dalriza.Achieve.Commands.ViewGotoGoals);
                Assert.Same(form.FindViewContainer((int)DocumentViewContainerId.Goals), form.ActiveMdiChild);
                Execute(form, Dalriza.Achieve.Commands.ViewNavigateBackward);
                Assert.Same(tasks, form.ActiveMdiChild);
                Execute(form, Dalriza.Achieve.Commands.ViewNavigateForward);
                Assert.Same(form.FindViewContainer((int)DocumentViewContainerId.Goals), form.ActiveMdiChild);
            }
            finally
            {
                CloseMainWindow(form);
            }
        }

        [Fact]
        public void ToolsAndNewGoalCommands_OpenTheWizardsGoalBrowserAndGoalForm()
        {
            DocumentModel model = new DocumentModel();
            new ResultArea(model.GetDatabase()).Name = "Health";
            AchieveMainForm form = OpenMainWindow(model);
            try
            {
                // Each command is checked in turn, and AssertOpens closes the form it found before
                // the next command runs, so a later command cannot be satisfied by an earlier
                // form.
                AssertOpens(form, Dalriza.Achieve.Commands.ToolsWishBrainstormingWizard, typeof(ResultAreaForm));
                AssertOpens(form, Dalriza.Achieve.Commands.ToolsProjectCaptureWizard, typeof(ProjectForm));
                AssertOpens(form, Dalriza.Achieve.Commands.ToolsNextActionCaptureWizard, typeof(WizardMainForm));
                AssertOpens(form, Dalriza.Achieve.Commands.ToolsThoughtMaster, typeof(ItemBrowserForm));
                AssertOpens(form, Dalriza.Achieve.Commands.FileNewGoal, typeof(GoalMainForm));
            }
            finally
            {
                CloseMainWindow(form);
            }
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass of formType does not count. If several forms
        /// match, the last one in OpenForms is kept. It fails when none is open, and it closes and
        /// disposes the match.
        /// </summary>
        static void AssertOpens(AchieveMainForm form, Dalriza.Achieve.Commands command, Type formType)
        {
            Execute(form, command);
            Form opened = null;
            foreach (Form open in Application.OpenForms)
            {
                if (open.GetType() == formType)
                    opened = open;
            }
            Assert.NotNull(opened);
            opened.Close();
            opened.Dispose();
        }

        [Fact]
        public void MotivationImagesCommand_ShowsTheDocumentsImageChoices()
        {
            DocumentModel model = new DocumentModel();
            AchieveMainForm form = OpenMainWindow(model);
            // The folder path is set after the window opens; the command must read it from the
            // model when it runs.
            model.MotivationImagesFolderPath = "/tmp/images";
            bool shown = false, showsFolder = false;
            // If the import options form is shown modally, Execute does not return until the form
            // closes. This handler is therefore run from Application.Idle, which fires inside the
            // dialog's message loop. It records whether a visible ImportOptionsForm appeared and
            // whether one of its text boxes shows the folder, then closes it.
            EventHandler close = delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is ImportOptionsForm && open.Visible)
                    {
                        shown = true;
                        showsFolder = FindText(open, "/tmp/images") != null;
                        open.Close();
                        return;
                    }
                }
            };
            Application.Idle += close;
            try
            {
                Execute(form, Dalriza.Achieve.Commands.ToolsMotivationImages);
            }
            finally
            {
                // Detached in finally, so the handler never fires during later tests even when
                // Execute throws.
                Application.Idle -= close;
                CloseMainWindow(form);
            }
            Assert.True(shown);
            Assert.True(showsFolder);
        }

        /// <summary>
        /// A depth-first search of every nested control for a TextBox whose text equals the given
        /// string exactly. It returns the first match, or null when none matches, including for a
        /// parent with no children.
        /// </summary>
        static Control FindText(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is TextBox && child.Text == text)
                    return child;
                Control found = FindText(child, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void WindowLayoutCommands_OpenAWindowPerLayoutAndGoBackToTheFirst()
        {
            DocumentModel model = new DocumentModel();
            AchieveMainForm first = OpenMainWindow(model);
            AchieveMainForm second = null;
            try
            {
                // Layout 2 opens a second main window. Any AchieveMainForm other than the first is
                // taken as that window.
                Execute(first, Dalriza.Achieve.Commands.WindowLayout2);
                foreach (Form open in Application.OpenForms)
                {
                    if (open is AchieveMainForm && open != first)
                        second = (AchieveMainForm)open;
                }
                Assert.NotNull(second);
                // Main windows are counted: other windows of earlier tests may open or close meanwhile.
                int count = MainWindowCount();
                // Asking each window for the other one's layout must switch to the existing
                // windows rather than open new ones, so the number of main windows stays the same.
                Execute(second, Dalriza.Achieve.Commands.WindowLayout1);
                Execute(first, Dalriza.Achieve.Commands.WindowLayout2);
                Assert.Equal(count, MainWindowCount());
            }
            finally
            {
                if (second != null)
                    CloseMainWindow(second);
                CloseMainWindow(first);
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }

        /// <summary>
        /// Counts every open AchieveMainForm, including those left by other tests. That is why the
        /// test compares counts instead of expecting a fixed number.
        /// </summary>
        private static int MainWindowCount()
        {
            int count = 0;
            foreach (Form open in Application.OpenForms)
            {
                if (open is AchieveMainForm)
                    count++;
            }
            return count;
        }

        [Fact]
        public void RegistrationChange_ReappliesTheEditionToTheMenusAndKeepsAllowedViews()
        {
            AchieveMainForm form = OpenMainWindow(new DocumentModel());
            try
            {
                // The toolbar manager is a private field reached by reflection. Disabling the Go
                // To Projects tool by hand gives the registration change something to restore.
                Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbars = (Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)
                    typeof(AchieveMainForm).GetField("toolbarsManager2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                toolbars.Tools["ViewGotoProjects"].SharedProps.Enabled = false;
                int views = form.MdiChildren.Length;
                // Setting the registration to null must re-enable the tool, proving the menus were
                // updated again. The MDI child count taken beforehand must stay the same, so no
                // open view is closed.
                ModelApplication.Instance.SetRegistration(null);
                Assert.True(toolbars.Tools["ViewGotoProjects"].SharedProps.Enabled);
                Assert.Equal(views, form.MdiChildren.Length);
            }
            finally
            {
                CloseMainWindow(form);
            }
        }
}
}
