/*
 * Runs the whole program from its entry point and steers it with a WinForms timer through saving,
 * a second window, reopening the file and exit. It then checks the saved data, window titles,
 * preferences file and recent files. Each test sets XDG_CONFIG_HOME to a new temporary folder and
 * restores the old value on Dispose. Two smaller tests check which view gives the main window its
 * command context, and that a text file is refused by OpenModel without touching the open
 * document.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Common;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    public class StartTests : IDisposable
    {
        private readonly string home;
        private readonly string oldConfig;

        // The program keeps its preferences and registration under the user's application data
        // folder; each test gets an empty one.
        public StartTests()
        {
            // A GUID keeps each test's folder apart. The old value is kept, null included, so
            // Dispose can put it back.
            home = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            // An IOException while deleting is ignored so the cleanup never fails the test.
            try { Directory.Delete(home, true); } catch (IOException) { }
        }

        // Opens the File menu of the main window and clicks the command's item, as the user does.
        private static void ClickMenu(AchieveMainForm form, string key)
        {
            // Only the File menu is searched. Items are matched by the Key of the toolbar tool in
            // their Tag, the last match wins, and the assert fails before any click if none
            // matches.
            ToolStripDropDownItem menu = FindTool(form, "FileMenu") as ToolStripDropDownItem;
            Assert.NotNull(menu);
            menu.ShowDropDown();
            ToolStripItem item = null;
            foreach (ToolStripItem candidate in menu.DropDownItems)
            {
                Infragistics.Win.UltraWinToolbars.ToolBase tool = candidate.Tag as Infragistics.Win.UltraWinToolbars.ToolBase;
                if (tool != null && tool.Key == key)
                    item = candidate;
            }
            // The drop-down is hidden again before the item is clicked.
            menu.HideDropDown();
            Assert.NotNull(item);
            item.PerformClick();
        }

        private static ArrayList MainForms()
        {
            ArrayList forms = new ArrayList();
            foreach (Form form in Application.OpenForms)
            {
                // Hidden or disposed main windows are left out, so a window being closed drops out
                // of the counts the steps wait on.
                if (form is AchieveMainForm && form.Visible && !form.IsDisposed)
                    forms.Add(form);
            }
            return forms;
        }

        private static ArrayList TaskNames(DocumentModel model)
        {
            ArrayList names = new ArrayList();
            foreach (TaskRecord task in model.GetDatabase().Tasks.SelectBase(null))
                names.Add(task.Name);
            // Sorted, so the names compare in a fixed order whatever the order of the records.
            names.Sort();
            return names;
        }

        private static void AddTask(DocumentModel model, string name)
        {
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = name;
        }

        // The program starts through the registration check and the splash on a new
        // document; File > Save writes it, File > New opens another, the saved file opens back
        // with its data, and File > Exit ends the program, whose preferences are then saved.
        [Fact]
        public void StartOpensNewDocumentThatIsSavedAndOpenedBack()
        {
            string file = Path.Combine(home, "Plan.dat");
            // Windows another test left open are not this start's.
            foreach (Form open in new ArrayList(Application.OpenForms))
                open.Dispose();
            // step is the run's state: 0 waits for the first window, 1 for the new document, 2 for
            // the reopened file. 3 means Exit was clicked, and -1 marks a failure.
            int step = 0;
            bool busy = false;
            Exception failure = null;
            DateTime deadline = DateTime.Now.AddSeconds(120);
            AchieveMainForm first = null;
            AchieveMainForm second = null;
            ArrayList reopened = null;
            string firstTitle = null, reopenedTitle = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // busy skips a tick that arrives while the previous one is still running, in case
                // the clicks and the opening process messages inside the handler.
                if (busy)
                    return;
                busy = true;
                try
                {
                    ArrayList forms = MainForms();
                    // After 120 seconds the run fails with the step it had reached.
                    if (DateTime.Now > deadline)
                        throw new TimeoutException("Start stopped at step " + step);
                    if (step == 0 && forms.Count == 1)
                    {
                        first = (AchieveMainForm)forms[0];
                        DocumentModel model = (DocumentModel)first.GetModel();
                        firstTitle = first.Text;
                        // The file is first saved holding one task. The second task is added
                        // afterwards, so only File > Save can put both into it, which the reopen
                        // checks.
                        AddTask(model, "Plan the week");
                        Assert.True(((IDocumentFile)model).SaveModel(file));
                        AddTask(model, "Review goals");
                        ClickMenu(first, "FileSave");
                        ClickMenu(first, "FileNew");
                        step = 1;
                    }
                    else if (step == 1 && forms.Count == 2)
                    {
                        // The new window is whichever of the two is not first.
                        second = (AchieveMainForm)(forms[0] == first ? forms[1] : forms[0]);
                        Assert.Empty(TaskNames((DocumentModel)second.GetModel()));
                        first.Close(true);
                        // The first window is closed before the file opens, so the count stays at
                        // two: second and the reopened window.
                        Assert.True(ModelApplication.Instance.OpenDocument(file, null, null));
                        step = 2;
                    }
                    else if (step == 2 && forms.Count == 2)
                    {
                        AchieveMainForm third = (AchieveMainForm)(forms[0] == second ? forms[1] : forms[0]);
                        reopened = TaskNames((DocumentModel)third.GetModel());
                        reopenedTitle = third.Text;
                        // step is set before Exit is clicked, because the click ends the program
                        // and the handler may not run again.
                        step = 3;
                        ClickMenu(third, "FileExit");
                    }
                }
                catch (Exception e)
                {
                    // On any failure the exception is kept for the assert and every form is
                    // disposed. ExitThread then ends the message loop so the run below returns.
                    failure = e;
                    step = -1;
                    foreach (Form form in new ArrayList(Application.OpenForms))
                        form.Dispose();
                    Application.ExitThread();
                }
                finally
                {
                    busy = false;
                }
            };
            timer.Start();
            try
            {
                // Blocks while the program runs, and the timer's ticks on this thread's message
                // loop carry out the steps.
                PlaceholderMarker.Run(new string[0]);
            }
            finally
            {
                timer.Dispose();
            }

            Assert.Null(failure);
            Assert.Equal(3, step);
            Assert.Empty(MainForms());
            Assert.Equal(new string[] { "Plan the week", "Review goals" }, (string[])reopened.ToArray(typeof(string)));
            // The new document's title begins with the product title, and the reopened file's
            // title begins with its file name.
            Assert.StartsWith(AchieveApplication.GetApplication().ProductTitle, firstTitle);
            Assert.StartsWith("Plan - ", reopenedTitle);
            // After exit there is exactly one .prefs file in the data folder, and the saved file
            // is the only recent file.
            Assert.Single(Directory.GetFiles(ModelApplication.GetDataFolder(), "*.prefs"));
            MRUItemList recent = AchieveApplication.GetApplication().RecentFiles;
            Assert.Equal(1, recent.Count);
            Assert.Equal(file, recent[0].Value);
        }

        // The view whose tab is in front is the main window's active view, so commands
        // go to it first, and its command context is one the shortcut router knows, under the
        // main window's.
        [Fact]
        public void ViewInFrontGivesTheMainWindowItsCommandContext()
        {
            // Constructed only to create the application instance; the object is not kept.
            new AchieveApplication();
            AchieveMainForm main = new AchieveMainForm(new DocumentModel());
            try
            {
                main.Show();
                ViewContainerForm tasks = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Tasks);
                // DoEvents lets the view's activation run before ActiveView is read.
                Application.DoEvents();
                Assert.Same(tasks.ChildView, main.ActiveView);
                Assert.Equal((long)CommandContexts.TaskView, main.GetCommandContextId());
                HierarchyNode context = ShortcutRouter.GetInstance().GetContext(main.GetCommandContextId());
                Assert.NotNull(context);
                // The task view's context sits directly under the main window's context in the
                // shortcut router.
                Assert.Equal((long)CommandContexts.Main, context.Parent.Id);

                ViewContainerForm notes = (ViewContainerForm)main.DisplayViewContainer((int)DocumentViewContainerId.Notes);
                Application.DoEvents();
                Assert.Same(notes.ChildView, main.ActiveView);
                Assert.Equal((long)CommandContexts.NotesView, main.GetCommandContextId());
                Assert.NotNull(ShortcutRouter.GetInstance().GetContext(main.GetCommandContextId()));
            }
            finally
            {
                // The main window is closed and disposed even when an assert fails.
                main.Close(true);
                main.Dispose();
            }
        }

        // A file that is not a data file is refused, and the open document keeps its
        // data and its file.
        [Fact]
        public void FileThatIsNotADataFileIsRefused()
        {
            string notes = Path.Combine(home, "notes.txt");
            File.WriteAllText(notes, "Shopping list: bread, milk, eggs\r\n");
            DocumentModel model = new DocumentModel();
            AddTask(model, "Plan the week");

            // The text file gives false. FileName stays null, since this model was never opened or
            // saved, and its one task remains.
            Assert.False(model.OpenModel(notes));
            Assert.Null(model.FileName);
            Assert.Equal(new string[] { "Plan the week" }, (string[])TaskNames(model).ToArray(typeof(string)));
        }
    }
}
