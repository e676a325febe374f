/*
 * Checks that closing the week schedule's project tree survives a restart of the main window. The
 * test installs a fresh form manager on the application and deletes any saved layout file. It then
 * hides the panel by command in one main window, closes and disposes that window, and opens a
 * second window on the same model to see the panel still hidden. The layout file is deleted again
 * at the end, so later tests start from no saved layout.
 */
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>The week schedule's dock layout.</summary>
    public class WeekDockLayoutTests
    {
        // The week schedule's project tree closed with View > Project Explorer stays closed
        // when the window layout is opened again by the next main window.
        [Fact]
        public void WeekSchedule_ProjectTreeClosed_StaysClosedInTheRestoredLayout()
        {
            DocumentModel model = NewDocument();
            // The application's private formManager field is replaced by reflection with a new
            // manager for this document and main form type, so both windows opened here work with
            // a manager this test creates.
            typeof(ModelApplication).GetField("formManager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            // Deleting any saved layout first means the first window cannot inherit a hidden tree
            // from an earlier run.
            File.Delete(ModelApplication.Instance.GetLayoutFileName());
            AchieveMainForm main = Show(model);
            try
            {
                Application.DoEvents();
                Run(main, Commands.ViewGotoWeeklySchedule);
                Assert.True(Find<ProjectTreePanel>((Control)main.ActiveMdiChild).Visible);
                Run(main, Commands.ViewProjectExplorer);
                Assert.False(Find<ProjectTreePanel>((Control)main.ActiveMdiChild).Visible);
                // The second window's layout depends on this window being closed; main is
                // reassigned below so the finally block closes whichever window is open then.
                main.Close(true);
                main.Dispose();

                main = Show(model);
                Application.DoEvents();
                // The week schedule is looked up by its container id, then activated and given a
                // pass of the message loop before its project tree is checked.
                Form week = main.FindViewContainer((int)DocumentViewContainerId.WeekSchedule);
                Assert.IsType<ScheduleView>(week);
                week.Activate();
                Application.DoEvents();
                Assert.False(Find<ProjectTreePanel>(week).Visible);
            }
            finally
            {
                main.Close(true);
                main.Dispose();
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }
    }
}
