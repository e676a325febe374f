using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The main window's Window menu and tray icon.
    /// </summary>
    public class TrayTests
    {
        // A layout window the user closes goes to the tray; Window > Layout of that layout,
        // chosen in the first window, brings it back from the tray.
        [Fact]
        public void WindowLayout_BringsBackItsWindowClosedToTheTray()
        {
            DocumentModel model = NewDocument();
            typeof(ModelApplication).GetField("formManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            AchieveMainForm first = Show(model);
            AchieveMainForm second = null;
            try
            {
                ClickMenu(first, "WindowLayout2");
                foreach (Form open in Application.OpenForms)
                    if (open is AchieveMainForm && open != first)
                        second = (AchieveMainForm)open;
                second.Close();
                Application.DoEvents();
                Assert.False(second.Visible);
                ClickMenu(first, "WindowLayout2");
                Assert.True(second.Visible);
                Assert.False(Field<NotifyIcon>(second, "trayIcon").Visible);
            }
            finally
            {
                if (second != null)
                    second.Close(true);
                first.Close(true);
                System.IO.File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }

        // A main window the user closes goes to the tray, whose icon shows (a notify icon
        // without an icon stays out of the tray); its double-click brings the window back.
        [Fact]
        public void ClosedMainWindow_ShowsATrayIconWhoseDoubleClickBringsItBack()
        {
            AchieveMainForm main = Show(NewDocument());
            try
            {
                main.Close();
                Application.DoEvents();
                NotifyIcon tray = Field<NotifyIcon>(main, "trayIcon");
                Assert.False(main.Visible);
                Assert.True(tray.Visible);
                Assert.NotNull(tray.Icon);
                typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tray, new object[] { System.EventArgs.Empty });
                Assert.True(main.Visible);
            }
            finally
            {
                main.Close(true);
            }
        }
    }
}
