using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;
using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// A key assigned in Tools > Customize Keyboard is kept across a restart.
    /// </summary>
    public class KeyboardSchemeTests
    {
        // Ctrl+Shift+F8 assigned to View > Go To Notes; the program's preferences are saved as at
        // its end, the router goes back to the built-in scheme, the preferences are read as at
        // the start, and the key opens the notes view in a new main window.
        [Fact]
        public void CustomizeKeyboard_AssignedKeyKeptAcrossRestart()
        {
            DocumentModel model = NewDocument();
            ModelApplication app = ModelApplication.Instance;
            ShortcutRouter router = ShortcutRouter.Instance;
            string scheme = router.ActiveScheme.Name;
            string prefs = System.IO.Path.GetTempFileName();
            app.LoadPreferences(prefs, true);
            try
            {
                using (AchieveMainForm main = Show(model))
                {
                    WhenShown(form => form is ShortcutEditorDialog, dialog =>
                    {
                        ListBox commands = Field<ListBox>(dialog, "commandList");
                        foreach (CommandInfo command in commands.Items)
                            if (command.GetId() == (long)Commands.ViewGotoNotes)
                                commands.SelectedItem = command;
                        Activate(dialog);
                        Field<Control>(dialog, "shortcutBox").Focus();
                        SendShortcut("^+{F8}");
                        Field<Button>(dialog, "assignButton").PerformClick();
                        dialog.Close();
                    });
                    ClickMenu(main, "ToolsCustomizeKeyboard");
                }
                Field<ModelApplication.ActionHandler>(app, "SaveAllFormSettings")();
                app.SavePreferences();
                string custom = router.ActiveScheme.Name;
                router.ActivateScheme(scheme);
                router.RemoveScheme(custom);

                app.LoadPreferences(prefs, false);
                Field<ModelApplication.ActionHandler>(app, "GetAllFormSettings")();
                using (AchieveMainForm main = Show(new DocumentModel()))
                {
                    Activate(main);
                    SendShortcut("^+{F8}");
                    Assert.NotNull(main.FindViewContainer((int)DocumentViewContainerId.Notes));
                }
            }
            finally
            {
                string custom = router.ActiveScheme.Name;
                router.ActivateScheme(scheme);
                if (custom != scheme)
                    router.RemoveScheme(custom);
                app.LoadPreferences(prefs, true);
                System.IO.File.Delete(prefs);
            }
        }
    }
}
