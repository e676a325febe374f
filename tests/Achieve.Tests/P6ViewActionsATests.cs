using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// View actions reached from the view's own menus and pane: the master outline's zoom and commands
    /// pane, the project list's conversions, the task list's completed-state views, the wish list's
    /// Convert to Dream and the metrics' Change Owner.
    /// </summary>
    public class P6ViewActionsATests
    {
        private static DocumentModel NewDocument()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            return new DocumentModel();
        }

        /// <summary>Opens the menus of the form's own bars and clicks the tool with the key, as the user does.</summary>
        private static void ClickMenu(Control form, string key)
        {
            ToolStripItem item = FindItem(form, key);
            Assert.NotNull(item);
            Assert.True(item.Enabled, key + " is disabled");
            item.PerformClick();
            Application.DoEvents();
        }

        private static ToolStripItem FindItem(Control parent, string key)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStrip strip = control as ToolStrip;
                ToolStripItem found = strip != null ? FindItem(strip.Items, key) : FindItem(control, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static ToolStripItem FindItem(ToolStripItemCollection items, string key)
        {
            foreach (ToolStripItem item in items)
            {
                ToolBase tool = item.Tag as ToolBase;
                if (tool != null && tool.Key == key && !(item is ToolStripDropDownItem && ((ToolStripDropDownItem)item).HasDropDownItems))
                    return item;
                ToolStripDropDownItem menu = item as ToolStripDropDownItem;
                if (menu != null)
                {
                    menu.ShowDropDown();
                    ToolStripItem found = FindItem(menu.DropDownItems, key);
                    menu.HideDropDown();
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>Clicks the item of the master outline's commands pane that runs the command.</summary>
        private static void ClickPane(MainWindow window, long commandId)
        {
            ExplorerBarPanel pane = Field<ExplorerBarPanel>(window, "_explorerBarPanel");
            Hashtable ids = Field<Hashtable>(pane, "commandIds");
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar bar = Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(pane, "excalendar");
            foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group in bar.Groups)
                foreach (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem item in group.Items)
                    if (ids[item.Key] is long && (long)ids[item.Key] == commandId)
                    {
                        typeof(Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar).GetMethod("OnItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(bar, new object[] { new Infragistics.Win.UltraWinExplorerBar.ItemEventArgs(item) });
                        Application.DoEvents();
                        return;
                    }
            Assert.True(false, "no pane item runs " + commandId);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static string Names(RecordGrid grid)
        {
            string names = "";
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
                names += (names.Length > 0 ? "," : "") + row.Cells["Name"].Text;
            return names;
        }

        private static void Answer<T>(Action<T> handler) where T : Form
        {
            EventHandler answer = null;
            answer = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    T dialog = form as T;
                    if (dialog != null && dialog.Visible)
                    {
                        Application.Idle -= answer;
                        handler(dialog);
                        return;
                    }
                }
            };
            Application.Idle += answer;
        }

        private static ProjectDataSet SaveAndReopen(DocumentModel model)
        {
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(model.SaveModel(file));
                DocumentModel reopened = NewDocument();
                Assert.True(reopened.OpenModel(file));
                return reopened.GetDatabase();
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static ViewContainerForm OpenOn(MainForm2 main, Commands gotoCommand, DocumentViewContainerId id, object recordId)
        {
            MainWindowDriver.OpenOn(main, gotoCommand, id, recordId);
            return (ViewContainerForm)main.FindViewContainer((int)id);
        }

        // Job 21: View > Zoom In shows the selected row's top branch, Zoom to Item the row's own branch,
        // Zoom Out and Clear Zoom (enabled only while zoomed) the whole outline again; View > Outline
        // Commands Panel brings back the closed commands pane.
        [Fact]
        public void MasterOutline_ZoomAndCommandsPaneFromTheViewMenu()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectRecord3 shed = new ProjectRecord3(db);
            shed.Name = "Build shed";
            ProjectRecord3 house = new ProjectRecord3(db);
            house.Name = "Paint house";
            TaskRecord wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            wood.ProjectId = shed.ProjectId;
            TaskRecord nails = new TaskRecord(db);
            nails.Name = "Buy nails";
            nails.ProjectId = shed.ProjectId;
            nails.ParentTask = wood;
            using (MainForm2 main = MainWindowDriver.Show(model))
            {
                MainWindow window = (MainWindow)OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, nails.TaskId);
                RecordGrid grid = MainWindowDriver.Find<RecordGrid>(window.View);
                Assert.False(FindItem(window, Commands.ViewClearZoom.ToString()).Enabled);
                ClickMenu(window, Commands.ViewZoomIn.ToString());
                Assert.Equal("Buy wood,Buy nails", Names(grid));
                MainWindowDriver.OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, nails.TaskId);
                ClickMenu(window, Commands.ViewZoomIn.ToString());
                Assert.Equal("Buy nails", Names(grid));
                ClickMenu(window, Commands.ViewZoomOut.ToString());
                Assert.Equal("Buy wood,Buy nails", Names(grid));
                ClickMenu(window, Commands.ViewClearZoom.ToString());
                Assert.Equal(4, grid.Rows.Count);
                MainWindowDriver.OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, wood.TaskId);
                ClickMenu(window, Commands.ViewZoomToItem.ToString());
                Assert.Equal("Buy nails", Names(grid));

                Infragistics.Win.UltraWinDock.UltraDockManager dock = Field<Infragistics.Win.UltraWinDock.UltraDockManager>(window, "_dockArea");
                Infragistics.Win.UltraWinDock.DockablePaneBase pane = dock.PaneFromControl(Field<ExplorerBarPanel>(window, "_explorerBarPanel"));
                pane.Close();
                Assert.False(pane.IsVisible);
                ClickMenu(window, Commands.OutlineViewCommandsPane.ToString());
                Assert.True(pane.IsVisible);
            }
        }

        [Fact]
        public void Scratch_PaneMoves()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectRecord3 a = new ProjectRecord3(db); a.Name = "A"; a.Priority = 1;
            ProjectRecord3 b = new ProjectRecord3(db); b.Name = "B"; b.Priority = 2;
            ProjectRecord3 c = new ProjectRecord3(db); c.Name = "C"; c.Priority = 3;
            using (MainForm2 main = MainWindowDriver.Show(model))
            {
                MainWindowDriver.Run(main, Commands.ViewGotoMasterOutline);
                MainWindow window = (MainWindow)main.FindViewContainer((int)DocumentViewContainerId.MasterOutline);
                RecordGrid grid = MainWindowDriver.Find<RecordGrid>(window.View);
                Console.WriteLine("start " + Names(grid));
                ProjectRecord3 mid = (ProjectRecord3)((OutlineRecord)grid.GetRecord(grid.Rows[1])).Record;
                Assert.True(window.View.SelectById(mid.ProjectId));
                grid.ActiveRow.Selected = true;
                window.View.ActivateView();
                ClickPane(window, (long)Commands.ActionsMoveUp);
                Console.WriteLine("pane up " + Names(grid) + " prios " + a.Priority + b.Priority + c.Priority);
                ClickPane(window, (long)Commands.ActionsMoveDown);
                Console.WriteLine("pane down " + Names(grid) + " prios " + a.Priority + b.Priority + c.Priority);
                ClickPane(window, (long)Commands.ActionsIndent);
                Console.WriteLine("pane indent parent " + mid.ParentProject);
                ClickPane(window, (long)Commands.ActionsOutdent);
                Console.WriteLine("pane outdent parent " + mid.ParentProject);
                Answer<ItemPickerForm>(dialog => { Console.WriteLine("picker"); dialog.DialogResult = DialogResult.OK; });
                ClickPane(window, (long)Commands.ActionsInsertAfter);
                Console.WriteLine("insert after " + Names(grid) + " areas " + db.ResultAreas.GetAllRecords().Count + " undo " + model.UndoManager.CanUndo);
            }
        }
    }
}
