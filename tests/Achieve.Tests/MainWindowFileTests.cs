/*
 * Tests the Edit, File and View menus of the main window: Undo and Redo, command state of the view
 * in front, recent files, saving the right document, menu captions, and exiting with unsaved
 * changes. Menu items are found in the ToolStrip drop-downs by the key of the tool in their Tag,
 * through this class's MenuItem and ClickMenu, which take a menu key and a tool key. NewDocument
 * replaces the application and its form manager each time, and it resets the task fields, so a
 * test using two documents keeps its own reference to the first one's task. The exit test runs the
 * whole program and drives it from a timer inside its message loop, with further timers clicking
 * the message-box answers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Edit > Undo / Redo, the recent files, the question on closing a changed document, file commands
    /// on the window whose menu was used, the view in front keeping its command state, the menu
    /// captions; driven from the main window's menus.
    /// </summary>
    public class MainWindowFileTests
    {
        /// <summary>
        /// Set by the most recent NewDocument call; FileSave copies the first document's task
        /// before the second call replaces it.
        /// </summary>
        private TaskRecord task;
        private TaskRecord other;

        private DocumentModel NewDocument()
        {
            // A new application: no default file of earlier tests to ask about.
            new AchieveApplication();
            // The window manager the running program starts with.
            typeof(ModelApplication).GetField("formManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            DocumentModel model = new DocumentModel();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity project = new ProjectEntity(db);
            project.Name = "Build shed";
            task = new TaskRecord(db);
            task.Name = "Buy wood";
            task.ProjectId = project.ProjectId;
            other = new TaskRecord(db);
            other.Name = "Paint door";
            other.ProjectId = project.ProjectId;
            return model;
        }

        // Complete Task, a task renamed in the outline and an appointment dragged in the week
        // are each undone and redone from the Edit menu, whose items name the action.
        [Fact]
        public void EditMenu_UndoesAndRedoesCompleteTaskOutlineRenameAndAppointmentDrag()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                Run(main, Commands.TaskActionsCompleteTask);
                // The & mnemonic markers are stripped before comparing, because the Undo caption
                // names the last action.
                Assert.Equal("Undo Complete Task", MenuItem(main, "EditMenu", "EditUndo").Text.Replace("&", ""));
                ClickMenu(main, "EditMenu", "EditUndo");
                Assert.False(task.IsClosed);
                Assert.Equal("Redo Complete Task", MenuItem(main, "EditMenu", "EditRedo").Text.Replace("&", ""));
                ClickMenu(main, "EditMenu", "EditRedo");
                Assert.True(task.IsClosed);

                ChildViewBase outline = OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, null);
                RecordGrid grid = Find<RecordGrid>(outline);
                UltraGridRow row = grid.FindRowById(other.TaskId, grid.Rows, true);
                grid.ActiveCell = row.Cells["Name"];
                // The rename goes through the grid's editor TextBox, and ExitEditMode commits it,
                // so the change passes through the same path as typing.
                grid.PerformAction(UltraGridAction.EnterEditMode);
                Find<TextBox>(grid).Text = "Paint gate";
                grid.PerformAction(UltraGridAction.ExitEditMode);
                Assert.Equal("Paint gate", other.Name);
                ClickMenu(main, "EditMenu", "EditUndo");
                Assert.Equal("Paint door", other.Name);
                ClickMenu(main, "EditMenu", "EditRedo");
                Assert.Equal("Paint gate", other.Name);

                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView week = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                // Field reads the view's private ScheduleArea member by that name.
                WeekViewControl area = Field<WeekViewControl>(week, "ScheduleArea");
                DateTime day = area.GetColumnDate(0);
                AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
                appointment.Subject = "Review";
                appointment.StartDateTime = day.AddHours(9);
                appointment.EndDateTime = day.AddHours(10);
                // The display is refreshed so the new appointment is drawn before its rectangle is
                // requested.
                area.RefreshDisplay(true);
                // Assert.Single also checks that exactly one appointment falls on that day.
                IAppointment item = (IAppointment)Assert.Single(Field<SchedulerView>(week, "calendar").GetAppointmentsInRange(day, day));
                Rectangle rect = area.GetAppointmentRectInColumn(item, 0, false);
                Point grab = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                // The drop point lies one hour's pixel distance below the grab point, measured
                // between the 9:00 and 10:00 lines, so the drag moves the start from 9:00 to
                // 10:00.
                Drag(area, grab, new Point(grab.X, grab.Y + area.ComputeTimeYCoord(day.AddHours(10)) - area.ComputeTimeYCoord(day.AddHours(9))));
                Assert.Equal(day.AddHours(10), appointment.StartDateTime);
                ClickMenu(main, "EditMenu", "EditUndo");
                // Undo restores both ends, 9:00 to 10:00, which shows the drag was recorded as a
                // single action.
                Assert.Equal(day.AddHours(9), appointment.StartDateTime);
                Assert.Equal(day.AddHours(10), appointment.EndDateTime);
                ClickMenu(main, "EditMenu", "EditRedo");
                Assert.Equal(day.AddHours(10), appointment.StartDateTime);

                // Ctrl+Z and Ctrl+Y in the main window do the same.
                Activate(main);
                MainWindowDriver.SendShortcut("^z");
                // The key messages are pumped before the appointment is read, so the shortcut has
                // been handled.
                Application.DoEvents();
                Assert.Equal(day.AddHours(9), appointment.StartDateTime);
                MainWindowDriver.SendShortcut("^y");
                Application.DoEvents();
                Assert.Equal(day.AddHours(10), appointment.StartDateTime);
            }
        }

        // The view in front keeps its commands when the main window's own tab strip takes the focus.
        [Fact]
        public void ViewInFront_KeepsItsCommandsWhenTheMainWindowTakesTheFocus()
        {
            DocumentModel model = NewDocument();
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId);
                // The focus moves to the main window's own TabControl; the active view and the
                // TaskView command context must stay, so Complete Task still reaches the task.
                Find<TabControl>(main).Focus();
                Application.DoEvents();
                Assert.Same(view, main.ActiveView);
                Assert.Equal((long)CommandContexts.TaskView, main.GetCommandContextId());
                Run(main, Commands.TaskActionsCompleteTask);
                Assert.True(task.IsClosed);
            }
        }

        // File > the recent files list shows the files last opened and opens the one chosen in a
        // main window of its own.
        [Fact]
        public void FileMenu_RecentFilesListOpensTheChosenFile()
        {
            // A GUID in the name keeps parallel or repeated runs from sharing the file.
            string file = Path.Combine(Path.GetTempPath(), "Recent" + Guid.NewGuid().ToString("N") + ".dat");
            Assert.True(NewDocument().SaveModel(file));
            // The saved file is added to the recent list under the caption "Shed", which the list
            // must show as its first entry.
            AchieveApplication.GetApplication().RecentFiles.Insert("Shed", file, null, false);
            try
            {
                // An empty document is shown, so the recent file has to open in a main window of
                // its own.
                using (AchieveMainForm main = Show(new DocumentModel()))
                {
                    ToolStripDropDownItem menu = (ToolStripDropDownItem)FindTool(main, "FileMenu");
                    menu.ShowDropDown();
                    ToolStripMenuItem list = null;
                    foreach (ToolStripItem item in menu.DropDownItems)
                        if (item.Tag is ToolBase && ((ToolBase)item.Tag).Key == "FileRecentFileList")
                            list = (ToolStripMenuItem)item;
                    Assert.True(list.Enabled);
                    list.ShowDropDown();
                    Assert.Equal("Shed", list.DropDownItems[0].Text);
                    list.DropDownItems[0].PerformClick();
                    menu.HideDropDown();
                    AchieveMainForm opened = null;
                    // The new window is found among the open forms by its model's FileName.
                    foreach (Form form in Application.OpenForms)
                        if (form is AchieveMainForm && ((DocumentModel)((AchieveMainForm)form).GetModel()).FileName == file)
                            opened = (AchieveMainForm)form;
                    Assert.NotNull(opened);
                    Assert.Equal("Buy wood", ((DocumentModel)opened.GetModel()).GetDatabase().Tasks.FindById(task.TaskId).Name);
                    opened.Close(true);
                }
            }
            finally
            {
                // The temporary file is deleted in finally, even when an assertion fails.
                File.Delete(file);
            }
        }

        // File > Save with two documents open saves the one whose window's menu was used, not the
        // window in front.
        [Fact]
        public void FileSave_SavesTheDocumentOfTheWindowWhoseMenuWasUsed()
        {
            string fileA = Path.Combine(Path.GetTempPath(), "SaveA" + Guid.NewGuid().ToString("N") + ".dat");
            string fileB = Path.Combine(Path.GetTempPath(), "SaveB" + Guid.NewGuid().ToString("N") + ".dat");
            DocumentModel first = NewDocument();
            // The first document's task is kept here, because the second NewDocument call
            // overwrites the task field.
            TaskRecord firstTask = task;
            DocumentModel second = NewDocument();
            try
            {
                Assert.True(first.SaveModel(fileA));
                Assert.True(second.SaveModel(fileB));
                // Both documents are changed, so both count as modified before the save.
                firstTask.Name = "Buy nails";
                task.Name = "Buy screws";
                using (AchieveMainForm a = Show(first))
                using (AchieveMainForm b = Show(second))
                {
                    // Window a is in front, but the menu of b is used, so only the second document
                    // may be saved and lose its modified state.
                    Activate(a);
                    ClickMenu(b, "FileMenu", "FileSave");
                    Assert.False(second.IsModified);
                    Assert.True(first.IsModified);
                    DocumentModel reread = new DocumentModel();
                    // Reading fileB from disk confirms that "Buy screws" was actually written
                    // there.
                    Assert.True(reread.OpenModel(fileB));
                    Assert.Equal("Buy screws", reread.GetDatabase().Tasks.FindById(task.TaskId).Name);
                }
            }
            finally
            {
                File.Delete(fileA);
                File.Delete(fileB);
            }
        }

        // The menu captions keep runs of capitals and of digits as one word.
        [Fact]
        public void MenuCaptions_KeepCapitalsAndDigitsTogether()
        {
            using (AchieveMainForm main = Show(NewDocument()))
            {
                // Captions come from the tool keys split into words, with a run of capitals or of
                // digits kept together: FileXMLDump gives "XML Dump" and WindowLayout2 gives
                // "Layout 2".
                Assert.Equal("XML Dump", MenuItem(main, "FileMenu", "FileXMLDump").Text);
                Assert.Equal("Open From XML", MenuItem(main, "FileMenu", "FileOpenFromXML").Text);
                Assert.Equal("Layout 2", MenuItem(main, "WindowMenu", "WindowLayout2").Text);
                Assert.Equal("Master Outline", MenuItem(main, "ViewMenu", "ViewGotoMasterOutline").Text);
            }
        }

        // File > Exit with unsaved changes asks: Cancel keeps the window and the changes, Yes
        // saves the document and closes it; run as the program starts.
        [Fact]
        public void FileExit_WithUnsavedChangesAsksAndYesSaves()
        {
            // The folder is unique to this run, is set as XDG_CONFIG_HOME for the program, and is
            // deleted at the end.
            string home = Path.Combine(Path.GetTempPath(), "exit-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(home, "Plan.dat");
            Directory.CreateDirectory(home);
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            // Forms from earlier tests are disposed so the scan below finds only the program's
            // window; the list is copied first because disposing changes Application.OpenForms.
            foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                open.Dispose();
            // step is 0 while waiting for the main window and 1 once the script has begun, so the
            // script runs only once.
            int step = 0;
            bool keptOnCancel = false;
            Exception failure = null;
            System.Collections.ArrayList answers = new System.Collections.ArrayList();
            DateTime deadline = DateTime.Now.AddSeconds(60);
            // A Windows Forms timer ticks on the UI thread inside the message loop that Run starts
            // below, so the script can act on the program's window every 200 ms.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // A failure ends the run from the next tick: an exit asked right after a message box is lost under Mono.
                if (step > 0)
                {
                    if (failure != null)
                        Application.ExitThread();
                    return;
                }
                // step is set before the work starts, because ticks also fire during the modal
                // exit question and must return at once.
                step = 1;
                try
                {
                    AchieveMainForm main = null;
                    foreach (Form form in Application.OpenForms)
                        if (form is AchieveMainForm && form.Visible)
                            main = (AchieveMainForm)form;
                    // Polling goes on until a visible main window appears or the 60 seconds run
                    // out; after that, main stays null and the next line throws, which is caught
                    // as the failure.
                    if (main == null && DateTime.Now < deadline)
                    {
                        step = 0;
                        return;
                    }
                    DocumentModel model = (DocumentModel)main.GetModel();
                    // Saving first gives the document a file name, and the two new tasks then make
                    // it modified.
                    Assert.True(model.SaveModel(file));
                    new TaskRecord(model.GetDatabase()).Name = "Fix sink";
                    new TaskRecord(model.GetDatabase()).Name = "Order tiles";
                    // The answering timer starts before the click, because the modal question
                    // blocks ClickMenu until a button is pressed.
                    answers.Add(AnswerNextMessage(DialogResult.Cancel));
                    ClickMenu(main, "FileMenu", "FileExit");
                    // After Cancel, the window must still be open and undisposed with its changes
                    // unsaved.
                    keptOnCancel = main.Visible && !main.IsDisposed && model.IsModified;
                    answers.Add(AnswerNextMessage(DialogResult.Yes));
                    ClickMenu(main, "FileMenu", "FileExit");
                }
                catch (Exception e)
                {
                    // The exception is kept and all forms are disposed, so nothing waits on a
                    // dialog; the next tick ends the message loop.
                    failure = e;
                    foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                        form.Dispose();
                }
            };
            timer.Start();
            try
            {
                // The program runs with no arguments and blocks until its message loop ends,
                // either after the Yes exit or through ExitThread.
                PlaceholderMarker.Run(new string[0]);
                Assert.Null(failure);
                Assert.True(keptOnCancel);
                DocumentModel reread = new DocumentModel();
                Assert.True(reread.OpenModel(file));
                // The sorted names of the reread file must be exactly the two tasks added before
                // the Yes exit.
                Assert.Equal(new string[] { "Fix sink", "Order tiles" }, (string[])Names(reread).ToArray(typeof(string)));
            }
            finally
            {
                timer.Dispose();
                // Any answer timer that never found a message box is disposed here.
                foreach (Timer answer in answers)
                    answer.Dispose();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                // An IOException during cleanup is ignored so it cannot hide the test's own
                // result.
                try { Directory.Delete(home, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Returns the names of all tasks, since the criteria is null, in sorted order.
        /// </summary>
        private static System.Collections.ArrayList Names(DocumentModel model)
        {
            System.Collections.ArrayList names = new System.Collections.ArrayList();
            foreach (TaskRecord t in model.GetDatabase().Tasks.SelectBase(null))
                names.Add(t.Name);
            names.Sort();
            return names;
        }

        // Clicks the answer's button of the next message box, as the user does.
        private static Timer AnswerNextMessage(DialogResult answer)
        {
            // Polls every 100 ms; on the first visible, unanswered modal form it stops itself and
            // clicks the button whose text is the enum name, so DialogResult.Yes clicks "Yes". If
            // no button matches, the timer is still stopped and nothing is clicked.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // DialogResult None leaves out modal forms that already have an answer.
                    if (open.Visible && open.Modal && open.DialogResult == DialogResult.None)
                    {
                        timer.Stop();
                        timer.Dispose();
                        foreach (Control button in open.Controls)
                            if (button is Button && button.Text == answer.ToString())
                                ((Button)button).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        // Opens the menu of the main window and returns its item of the tool, as the menu shows it.
        private static ToolStripItem MenuItem(AchieveMainForm main, string menuKey, string toolKey)
        {
            // The drop-down is opened so its items are present, searched by tool key, with the
            // last match winning, and closed again before the assertion.
            ToolStripDropDownItem menu = (ToolStripDropDownItem)FindTool(main, menuKey);
            menu.ShowDropDown();
            ToolStripItem found = null;
            foreach (ToolStripItem candidate in menu.DropDownItems)
            {
                ToolBase tool = candidate.Tag as ToolBase;
                if (tool != null && tool.Key == toolKey)
                    found = candidate;
            }
            menu.HideDropDown();
            Assert.NotNull(found);
            return found;
        }

        private static void ClickMenu(AchieveMainForm main, string menuKey, string toolKey)
        {
            ToolStripItem item = MenuItem(main, menuKey, toolKey);
            // ToolStripItem.PerformClick does nothing on a disabled item, so enablement is
            // asserted first; the following DoEvents lets the command's work finish before the
            // caller checks the result.
            Assert.True(item.Enabled);
            item.PerformClick();
            Application.DoEvents();
        }
    }
}

