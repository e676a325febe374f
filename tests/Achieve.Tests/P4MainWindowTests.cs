using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// P4: the main window on a document: its default layout of views, View > Go To with Back,
    /// the saved layouts and the tools it opens.
    /// </summary>
    public class P4MainWindowTests
    {
        /// <summary>
        /// A main window on the document with no saved layout, shown so its views open.
        /// </summary>
        static MainForm2 OpenMainWindow(DocumentModel model)
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            File.Delete(ModelApplication.Instance.GetLayoutFileName());
            return ShowMainWindow(model);
        }

        static MainForm2 ShowMainWindow(DocumentModel model)
        {
            MainForm2 form = new MainForm2(model);
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void CloseMainWindow(MainForm2 form)
        {
            form.Close(true);
            form.Dispose();
        }

        [Fact]
        public void DefaultLayout_OpensOutlineProjectsTasksAndWeekSchedule()
        {
            MainForm2 form = OpenMainWindow(new DocumentModel());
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

        [Fact]
        public void Layout_SavedOnCloseIsRestoredByTheNextWindow()
        {
            DocumentModel model = new DocumentModel();
            MainForm2 form = OpenMainWindow(model);
            form.FindViewContainer((int)DocumentViewContainerId.Projects).Close();
            form.DisplayViewContainer((int)DocumentViewContainerId.Notes);
            CloseMainWindow(form);
            Assert.True(File.Exists(ModelApplication.Instance.GetLayoutFileName()));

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
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }
    
        static void Execute(MainForm2 form, Dalriza.Achieve.Commands command)
        {
            form.RouteCommand(new CommandInfo(command.ToString(), (long)command),
                Dalriza.Command.CommandHandleCode.Execute, null);
            Application.DoEvents();
        }

        [Fact]
        public void GotoCommand_SwitchesTheActiveViewAndBackReturns()
        {
            MainForm2 form = OpenMainWindow(new DocumentModel());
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
}
}
