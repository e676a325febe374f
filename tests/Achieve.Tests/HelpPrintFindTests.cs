using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.Model;
using Xunit;
using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Help, automatic backup, print, find's Go To and Open, and the options' table font and
    /// month-view calendar, each from the main window.
    /// </summary>
    public class HelpPrintFindTests
    {
        // Edit > Advanced Find, a hit in a task, a project and a contact: Go To selects the record in
        // its view, Open opens its form.
        [Fact]
        public void Find_GoToAndOpenReachTheRecordOfEachHit()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Zebra task";
            new TaskRecord(model.GetDatabase()).Name = "Other task";
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Zebra project";
            new ProjectEntity(model.GetDatabase()).Name = "Other project";
            Contact contact = new Contact(model.GetDatabase());
            contact.LastName = "Zebra";
            new Contact(model.GetDatabase()).LastName = "Other";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.EditAdvancedFind);
                FindForm find = null;
                foreach (Form open in Application.OpenForms)
                    find = find ?? open as FindForm;
                Field<Control>(find, "txtSearchText").Text = "Zebra";
                Invoke(find, "StartSearch");
                ListView matches = Field<ListView>(find, "lvMatches");
                // Go To selects the task and the project in the master outline (a contact has no main-window
                // view: its Go To stays off); Open opens each record's own form.
                Hashtable forms = new Hashtable();
                forms[task] = 120;
                forms[project] = 20;
                forms[contact] = 130;
                Hashtable seen = new Hashtable();
                foreach (ListViewItem item in matches.Items)
                {
                    DataRecord record = (DataRecord)((PatternMatchInfo)item.Tag).Data;
                    if (seen.Contains(record.GetType()))
                        continue;
                    seen[record.GetType()] = true;
                    matches.SelectedItems.Clear();
                    item.Selected = true;
                    Application.DoEvents();
                    Assert.Equal(!(record is Contact), Field<Control>(find, "cmdGoto").Enabled);
                    Invoke(find, "cmdGoto_Click", find, EventArgs.Empty);
                    Application.DoEvents();
                    if (!(record is Contact))
                    {
                        ArrayList selected = ((ViewContainerForm)main.ActiveMdiChild).ChildView.GetSelectedRecords();
                        Assert.Single(selected);
                        Assert.Equal(record.RecordId, ((DataRecord)selected[0]).RecordId);
                    }
                    Invoke(find, "cmdOpen_Click", find, EventArgs.Empty);
                    Form form = model.GetInformationForm((int)forms[record], record.RecordId);
                    Assert.NotNull(form);
                    form.Close();
                }
                Assert.Equal(3, seen.Count);
                find.Close();
            }
        }

        // Tools > Options, a table font and the month view off: the open task grid takes the font, the
        // week view hides its month calendars, and after a restart (preferences written and read again) the
        // week view opens without them.
        [Fact]
        public void Options_TableFontReachesOpenGridsAndMonthViewStaysOff()
        {
            DocumentModel model = NewDocument();
            new TaskRecord(model.GetDatabase()).Name = "First";
            new TaskRecord(model.GetDatabase()).Name = "Second";
            string prefs = System.IO.Path.GetTempFileName();
            ModelApplication.Instance.LoadPreferences(prefs, true);
            try
            {
                using (AchieveMainForm main = Show(model))
                {
                    ChildViewBase tasks = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                    Run(main, Commands.ViewGotoWeeklySchedule);
                    ScheduleView week = (ScheduleView)main.FindViewContainer((int)DocumentViewContainerId.WeekSchedule);
                    Assert.True(week.CurrentDocument());
                    WhenShown(open => open is SettingsDialog, open =>
                    {
                        Field<Control>(open, "tableFontEditor").Text = "Courier New";
                        Field<Control>(open, "tableFontSizeCombo").Text = "12";
                        Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(open, "showMonthViewCheck").Checked = false;
                        open.DialogResult = DialogResult.OK;
                    });
                    Run(main, Commands.ToolsOptions);
                    RecordGrid grid = Find<RecordGrid>(tasks);
                    Assert.Equal("Courier New", grid.DisplayLayout.Appearance.FontData.Name);
                    Assert.Equal(12f, grid.DisplayLayout.Appearance.FontData.SizeInPoints);
                    Assert.False(week.CurrentDocument());
                }
                ModelApplication.Instance.SavePreferences();
                ModelApplication.Instance.LoadPreferences(prefs, false);
                using (AchieveMainForm main = Show(new DocumentModel()))
                {
                    Run(main, Commands.ViewGotoWeeklySchedule);
                    ScheduleView week = (ScheduleView)main.FindViewContainer((int)DocumentViewContainerId.WeekSchedule);
                    Assert.False(week.CurrentDocument());
                    Run(main, Commands.ViewMonthCalendars);
                    Assert.True(week.CurrentDocument());
                    Assert.Equal(15, model.ViewFlags);
                }
            }
            finally
            {
                ModelApplication.Instance.LoadPreferences(prefs, true);
                System.IO.File.Delete(prefs);
            }
        }

        // The Help menu holds Contents, the guide (the manual) and the training center (the support
        // site); Contents reaches the application's help, F1's command the help topics, and with no browser
        // here the pages fail quietly. The first open of the Outlook and Google Calendar synchronization
        // shows its form although its introduction page cannot be opened.
        [Fact]
        public void Help_MenuItemsReachTheirHelpAndSyncFormsOpenWithoutABrowser()
        {
            DocumentModel model = NewDocument();
            new TaskRecord(model.GetDatabase()).Name = "First";
            new TaskRecord(model.GetDatabase()).Name = "Second";
            model.Settings.OutlookIntroductionShown = false;
            model.Settings.Sync.EnableDeltaSync = false;
            int helps = 0;
            ModelApplication.ActionHandler counter = delegate { helps++; };
            ModelApplication.Instance.HelpRequested += counter;
            try
            {
                using (AchieveMainForm main = OpenInProgram(model))
                {
                    foreach (string key in new string[] { "HelpContents", "HelpGettingStartedGuide", "HelpTrainingCenter" })
                        Assert.True(Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(main, "toolbarsManager2").Tools.Exists(key), key);
                    Run(main, Commands.HelpContents);
                    Assert.Equal(1, helps);
                    Run(main, Commands.HelpHelp);
                    Run(main, Commands.HelpGettingStartedGuide);
                    Run(main, Commands.HelpTrainingCenter);

                    Form shown = null;
                    WhenShown(open => open is OutlookSyncForm, open => { shown = open; open.Close(); });
                    Run(main, Commands.ToolsOutlookSynchronization);
                    Assert.IsType<OutlookSyncForm>(shown);
                    Assert.True(model.Settings.OutlookIntroductionShown);
                    shown = null;
                    WhenShown(open => open is SyncSettings, open => { shown = open; open.Close(); });
                    Run(main, Commands.ToolsGoogleCalendarSync);
                    Assert.IsType<SyncSettings>(shown);
                    Assert.True(model.Settings.Sync.EnableDeltaSync);
                }
            }
            finally
            {
                ModelApplication.Instance.HelpRequested -= counter;
            }
        }

        // File > Print Preview shows the task grid's rows as they print; File > Print reaches the print
        // dialog (cancelled: no printer here); File > Page Setup of the week view opens on its page settings.
        [Fact]
        public void Print_PreviewShowsTheGridRowsAndPrintReachesThePrintDialog()
        {
            DocumentModel model = NewDocument();
            new TaskRecord(model.GetDatabase()).Name = "Paint the fence";
            new TaskRecord(model.GetDatabase()).Name = "Call the plumber";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase tasks = OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, null);
                int printRows = 0;
                Find<RecordGrid>(tasks).InitializePrintPreview += delegate(object sender, Infragistics.Win.UltraWinGrid.CancelablePrintPreviewEventArgs e) { printRows = e.PrintLayout.Rows.Count; };
                int lines = 0;
                WhenShown(open => open.Text == "Print Preview", open =>
                {
                    lines = TextLines((System.Drawing.Bitmap)Find<PictureBox>(open).Image);
                    open.Close();
                });
                Run(main, Commands.FilePrintPreview);
                Assert.Equal(2, printRows);
                Assert.Equal(3, lines);

                bool printDialog = false;
                WhenShown(open => open.Modal && !(open is AchieveMainForm), open => { printDialog = true; open.Close(); });
                Run(main, Commands.FilePrint);
                Assert.True(printDialog);

                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView week = (ScheduleView)main.FindViewContainer((int)DocumentViewContainerId.WeekSchedule);
                week.ActivateView();
                // With no printer the page setup dialog can only say so; it is reached from the week view.
                bool pageSetup = false;
                WhenShown(open => open.Modal && !(open is AchieveMainForm), open => { pageSetup = true; open.Close(); });
                Run(main, Commands.FilePageSetup);
                Assert.True(pageSetup);
            }
        }

        /// <summary>The bands of rows of the page that hold dark pixels: one a printed line.</summary>
        private static int TextLines(System.Drawing.Bitmap page)
        {
            int lines = 0;
            bool inLine = false;
            for (int y = 0; y < page.Height; y++)
            {
                bool dark = false;
                for (int x = 0; x < page.Width && !dark; x++)
                    dark = page.GetPixel(x, y).GetBrightness() < 0.5f;
                if (dark && !inLine)
                    lines++;
                inLine = dark;
            }
            return lines;
        }

        // File > Save with automatic backup on copies the data file into the backup folder once a day,
        // keeps the set number of daily copies and warns when the folder holds more files than allowed.
        [Fact]
        public void Save_BacksUpTheFileOnceADayKeepingTheRotation()
        {
            DocumentModel model = NewDocument();
            new TaskRecord(model.GetDatabase()).Name = "First";
            new TaskRecord(model.GetDatabase()).Name = "Second";
            string folder = Path.Combine(Path.GetTempPath(), "Backup_" + Guid.NewGuid().ToString("N"));
            string backups = Path.Combine(folder, "Backups");
            Directory.CreateDirectory(backups);
            string file = Path.Combine(folder, "Plan.ach");
            AutomatedBackupSettings settings = model.AutomatedBackupSettings;
            try
            {
                Assert.True(model.SaveModel(file));
                Assert.Empty(Directory.GetFiles(backups));
                settings.Enabled = true;
                settings.BackupPath = backups;
                settings.DailyBackupRotation = 2;
                settings.BackupFileCountWarning = 3;
                model.AutomatedBackupSettings = settings;
                File.WriteAllText(Path.Combine(backups, "Plan_2020-01-01.ach"), "old");
                File.WriteAllText(Path.Combine(backups, "Plan_2020-01-02.ach"), "old");
                File.WriteAllText(Path.Combine(backups, "notes.txt"), "other");
                File.WriteAllText(Path.Combine(backups, "list.txt"), "other");
                string warning = null;
                using (AchieveMainForm main = OpenInProgram(model))
                {
                    new TaskRecord(model.GetDatabase()).Name = "Third";
                    WhenShown(open => open.GetType().Name == "MessageBoxForm", open => { warning = open.Text; open.Close(); });
                    Run(main, Commands.FileSave);
                    string today = Path.Combine(backups, "Plan_" + DateTime.Today.ToString("yyyy-MM-dd") + ".ach");
                    Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(today));
                    Assert.False(File.Exists(Path.Combine(backups, "Plan_2020-01-01.ach")));
                    Assert.True(File.Exists(Path.Combine(backups, "Plan_2020-01-02.ach")));
                    Assert.NotNull(warning);

                    File.WriteAllText(today, "kept");
                    Run(main, Commands.FileSave);
                    Assert.Equal("kept", File.ReadAllText(today));
                    Assert.Equal(4, Directory.GetFiles(backups).Length);
                    main.Close(true);
                }
            }
            finally
            {
                model.AutomatedBackupSettings = new AutomatedBackupSettings();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The document's main window as the program opens it, under a window manager of its own (the
        /// application's commands, File > Save and Help > Contents, act on the manager's documents).
        /// </summary>
        private static AchieveMainForm OpenInProgram(DocumentModel model)
        {
            typeof(ModelApplication).GetField("formManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            return (AchieveMainForm)ModelApplication.Instance.OpenMainForm(model, null, 0);
        }

        private static object Invoke(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args.Length == 0 ? null : args);
        }
    }
}
