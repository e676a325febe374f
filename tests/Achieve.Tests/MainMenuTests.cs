/*
 * Tests main-window menu commands: the filter shortcut, view customizing and filter row on the
 * contact grid, and the keyboard customization dialog. Both tests act through menu clicks and
 * keystrokes and pump messages so that grid and window state can be read after each action. The
 * keyboard test changes the process-wide ShortcutRouter scheme. It restores the scheme name it saw
 * at the start in a finally block, so later tests do not run with the extra shortcut.
 */
using System.Collections;
using System.Windows.Forms;
using Dalriza.Achieve;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The View menu's filter commands and Tools > Customize Keyboard, from the main window's menus.
    /// </summary>
    public class MainMenuTests
    {
        /// <summary>
        /// Counts only the rows a user actually sees, those neither filtered out by column filters
        /// nor hidden.
        /// </summary>
        private static int VisibleRows(RecordGrid grid)
        {
            int count = 0;
            foreach (UltraGridRow row in grid.Rows)
                if (!row.IsFilteredOut && !row.Hidden)
                    count++;
            return count;
        }

        // In the contact list, View > Filter Shortcut 1 applies the saved filter bound to
        // it, View > Customize Current View keeps the grid's changed filters in that filter and
        // View > Toggle Filter Row shows the grid's filter row.
        [Fact]
        public void ViewMenu_FilterShortcutCustomizeAndFilterRow()
        {
            DocumentModel model = NewDocument();
            new Contact(model.GetDatabase()).LastName = "Miller";
            new Contact(model.GetDatabase()).LastName = "Smith";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoContacts, DocumentViewContainerId.Contacts, null);
                RecordGrid grid = Find<RecordGrid>(view);
                ColumnFiltersCollection filters = grid.DisplayLayout.Bands[0].ColumnFilters;
                IRecordViewSelector selector = view;
                // A saved filter is made from the selector's first record view; the snapshot two
                // lines down stores the LastName = Miller condition added in between.
                GridFilterState millers = selector.CreateNewRecordViewFilter((CustomRecordView)selector.GetRecordViewList()[0]);
                filters["LastName"].FilterConditions.Add(FilterComparisionOperator.Equals, "Miller");
                selector.SaveRecordViewFilterSnapshot(millers);
                // Binds that filter to shortcut 1, which the ViewFilterShortcut1 menu item
                // applies.
                selector.SetRecordViewFilterShortcut(millers, 1);
                // Clearing the filters and pumping events lets the grid refilter, giving a
                // baseline of both contacts visible.
                filters.ClearAllFilters();
                Application.DoEvents();
                Assert.Equal(2, VisibleRows(grid));

                ClickMenu(main, "ViewFilterShortcut1");
                Assert.Equal(1, VisibleRows(grid));
                // With the condition cleared, Customize Current View stores the unfiltered state
                // in the shortcut's filter, so applying the shortcut again shows 2 rows; without
                // that step it would show 1.
                filters["LastName"].FilterConditions.Clear();
                ClickMenu(main, "ViewCustomizeCurrentView");
                ClickMenu(main, "ViewFilterShortcut1");
                Assert.Equal(2, VisibleRows(grid));

                Assert.False(grid.IsFilterUiTypeCustom());
                ClickMenu(main, "ViewToggleFilterRow");
                Assert.True(grid.IsFilterUiTypeCustom());
            }
        }

        // Tools > Customize Keyboard opens the editor; Ctrl+Shift+F8 assigned there to
        // View > Go To Notes then opens the notes view when pressed in the main window.
        [Fact]
        public void ToolsCustomizeKeyboard_AssignedKeyRunsTheCommand()
        {
            DocumentModel model = NewDocument();
            // The scheme name is remembered before anything changes so the finally block can
            // reactivate it.
            string scheme = ShortcutRouter.Instance.ActiveScheme.Name;
            using (AchieveMainForm main = Show(model))
            {
                try
                {
                    // These stay -1 if the editor never appears, and then the check before + 1 ==
                    // after compares 0 with -1 and fails.
                    int before = -1, after = -1;
                    // The handler is registered before the menu click that opens the editor; it
                    // does its work inside the dialog and closes it at the end.
                    WhenShown(form => form is ShortcutEditorDialog, dialog =>
                    {
                        ListBox commands = Field<ListBox>(dialog, "commandList");
                        // ViewGotoNotes is selected by its command id so that the shortcut
                        // assigned below goes to that command.
                        foreach (CommandInfo command in commands.Items)
                            if (command.GetId() == (long)Commands.ViewGotoNotes)
                                commands.SelectedItem = command;
                        ListBox shortcuts = Field<ListBox>(dialog, "shortcutList");
                        before = shortcuts.Items.Count;
                        Activate(dialog);
                        // The shortcut box gets the focus so that the keystroke is captured as the
                        // key combination; ^+{F8} is SendKeys notation for Ctrl+Shift+F8.
                        Field<Control>(dialog, "shortcutBox").Focus();
                        SendShortcut("^+{F8}");
                        Field<Button>(dialog, "assignButton").PerformClick();
                        after = shortcuts.Items.Count;
                        dialog.Close();
                    });
                    ClickMenu(main, "ToolsCustomizeKeyboard");
                    Assert.Equal(before + 1, after);
                    // The notes view is not open yet, so its opening after the keystroke can only
                    // come from the new shortcut.
                    Assert.Null(main.FindViewContainer((int)DocumentViewContainerId.Notes));

                    Activate(main);
                    SendShortcut("^+{F8}");
                    Assert.NotNull(main.FindViewContainer((int)DocumentViewContainerId.Notes));
                }
                finally
                {
                    ShortcutRouter.Instance.ActivateScheme(scheme);
                }
            }
        }
    }
}
