/*
 * Unit tests for single dialogs and settings pages, run without the main window. Each test fills a
 * record or settings object, loads it into the dialog and locates a control. It finds a text box
 * or numeric box by the value it shows, or a private field by name through reflection. Then it
 * edits that control, calls the dialog's save method and asserts the edited field changed while
 * the untouched ones kept their values. The settings tests save through one DocumentModel and read
 * through a fresh one, which shows the values outlive the model instance. Tests that need an
 * application instance create one only when none exists yet.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Dialogs and pages opened on a record of a document's data set; each checks what the dialog
    /// shows and what it saves back into the record.
    /// </summary>
    public class RecordDialogsTests
    {
        [Fact]
        public void ReasonEditForm_ShowsAndSavesTheStrategy()
        {
            ProjectDataSet document = new ProjectDataSet();
            StrategyRecord strategy = new StrategyRecord(document);
            strategy.Title = "Learn Spanish";
            strategy.Description = "Evening classes";
            strategy.Reason = "Travel";
            using (ReasonEditForm dialog = new ReasonEditForm())
            {
                dialog.LoadItem(strategy);
                // The title box is found by the title it shows after LoadItem; this assumes no
                // earlier box in the search order shows the same text.
                TextBox title = FindTextBox(dialog, strategy.Title);
                Assert.NotNull(title);
                title.Text = "Learn Italian";
                dialog.SaveItem(strategy);
            }
            // The reads happen after the dialog is disposed, so they prove SaveItem wrote into the
            // record itself. Description and Reason, which are never edited, must come back as
            // loaded.
            Assert.Equal("Learn Italian", strategy.Title);
            Assert.Equal("Evening classes", strategy.Description);
            Assert.Equal("Travel", strategy.Reason);
        }

        [Fact]
        public void PoolNameDialog_ReturnsTheTypedName()
        {
            using (PoolNameDialog dialog = new PoolNameDialog())
            {
                // The box is found by the dialog's starting PoolName, and no save call follows the
                // edit, so PoolName must read the box's current text.
                TextBox box = FindTextBox(dialog, dialog.PoolName);
                box.Text = "Shared pool";
                Assert.Equal("Shared pool", dialog.PoolName);
            }
        }

        [Fact]
        public void ProjectReport_TakesItsTemplatesFromTheProgramFolderAndKeepsTheProject()
        {
            ProjectDataSet document = new ProjectDataSet();
            ProjectEntity project = new ProjectEntity(document);
            ProjectReport report = new ProjectReport();
            string template = report.GetTemplate(report.GetTemplateName());
            // Only the folder of the returned template path is checked, and it must equal
            // Application.StartupPath.
            Assert.Equal(Application.StartupPath, Path.GetDirectoryName(template));
            report.MainObject = project;
            Assert.Same(project, report.MainObject);
        }

        [Fact]
        public void StakeholderDialog_ShowsAndSavesTheStakeholder()
        {
            ProjectDataSet document = new ProjectDataSet();
            // The stakeholder wraps a row made by NewRow on the data set's "ProjectStakeholders"
            // table.
            ProjectStakeholder stakeholder = new ProjectStakeholder(document.GetDataSet().Tables["ProjectStakeholders"].NewRow());
            stakeholder.Title = "Sponsor";
            stakeholder.Stake = "Budget";
            using (StakeholderDialog dialog = new StakeholderDialog())
            {
                dialog.LoadItem(stakeholder);
                // Both boxes are located by the loaded values, which also proves LoadItem filled
                // them; only the title box is edited.
                Assert.NotNull(FindTextBox(dialog, "Budget"));
                FindTextBox(dialog, "Sponsor").Text = "Steering board";
                dialog.SaveItem(stakeholder);
            }
            Assert.Equal("Steering board", stakeholder.Title);
            Assert.Equal("Budget", stakeholder.Stake);
        }

        [Fact]
        public void GTETaskEditDlg_ShowsAndSavesTheGoalAction()
        {
            ProjectDataSet document = new ProjectDataSet();
            GoalActionRecord action = new GoalActionRecord(document);
            action.Title = "Run every day";
            action.Purpose = "Fitness";
            using (GTETaskEditDlg dialog = new GTETaskEditDlg())
            {
                // This dialog loads and saves through LoadFromTaskWrapper and UpdateToTaskWrapper.
                // Only Purpose is edited, so Title must survive the round trip.
                dialog.LoadFromTaskWrapper(action);
                FindTextBox(dialog, "Fitness").Text = "Health";
                dialog.UpdateToTaskWrapper(action);
            }
            Assert.Equal("Run every day", action.Title);
            Assert.Equal("Health", action.Purpose);
        }

        [Fact]
        public void RiskDetailsForm_ShowsAndSavesTheRisk()
        {
            ProjectDataSet document = new ProjectDataSet();
            // Severity 40 and probability 30 differ on purpose, so FindRating(40) can only land on
            // the severity control.
            LimitedRiskRecord risk = new LimitedRiskRecord(document.GetDataSet().Tables["ProjectRisks"].NewRow());
            risk.Title = "Supplier late";
            risk.Severity = 40;
            risk.Probability = 30;
            using (RiskDetailsForm dialog = new RiskDetailsForm())
            {
                dialog.LoadRisk(risk);
                FindTextBox(dialog, "Supplier late").Text = "Supplier very late";
                // The first NumericUpDown showing 40 is taken as the severity box; raising it to
                // 80 must leave the probability at 30.
                NumericUpDown severity = FindRating(dialog, 40);
                Assert.NotNull(severity);
                severity.Value = 80;
                dialog.SaveRisk(risk);
            }
            Assert.Equal("Supplier very late", risk.Title);
            Assert.Equal(80, risk.Severity);
            Assert.Equal(30, risk.Probability);
        }

        [Fact]
        public void ThemeStyler_FollowsTheDocumentsThemeSettings()
        {
            // Constructs a ModelApplication only when no instance exists, so tests sharing a
            // process reuse whichever instance came first.
            if (ModelApplication.Instance == null)
                new ModelApplication();
            DocumentModel model = new DocumentModel();
            // The styler is fetched once before the theme changes. The later assertions show that
            // the same object follows each SetThemeSettings call: all false gives Default, and all
            // true gives Office2003 with the OfficeXP toolbar style.
            ThemeStyler styler = model.GetSettings();
            model.SetThemeSettings(false, false, false);
            Assert.Equal(Dalriza.Achieve.Model.AchieveVisualStyles.Default, styler.GetVisualStyle());
            model.SetThemeSettings(true, true, true);
            Assert.Equal(Dalriza.Achieve.Model.AchieveVisualStyles.Office2003, styler.GetVisualStyle());
            Assert.Equal(Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP, styler.GetToolbarStyle());
        }

        [Fact]
        public void TaskChooserForm_ShowsAndSavesTheOptions()
        {
            TaskChooserOptions options = new TaskChooserOptions();
            options.IncludeArchived = false;
            options.TimeWindowLimit = 120;
            options.PriorityMultiplierA = 2;
            TaskChooserOptions saved = new TaskChooserOptions();
            using (TaskChooserForm dialog = new TaskChooserForm())
            {
                // After loading, viewHoursEditor must show TimeWindowLimit (120) and
                // criticalBonusEditor must show PriorityMultiplierA (2).
                dialog.LoadSettings(1, null, options, true);
                Assert.Equal(120m, Field<NumericUpDown>(dialog, "viewHoursEditor").Value);
                Assert.Equal(2m, Field<NumericUpDown>(dialog, "criticalBonusEditor").Value);
                Field<CheckBox>(dialog, "includeArchivedCheckBox").Checked = true;
                // A window of 0 is entered, and the assertion below expects 1 to be saved, not 0.
                Field<NumericUpDown>(dialog, "viewHoursEditor").Value = 0;
                // Saving goes into a separate, fresh options object, so the assertion on options
                // afterwards proves the loaded object is left unchanged.
                dialog.SaveSettings(saved);
            }
            Assert.True(saved.IncludeArchived);
            Assert.Equal(1, saved.TimeWindowLimit);
            Assert.Equal(2, saved.PriorityMultiplierA);
            Assert.False(options.IncludeArchived);
        }

        [Fact]
        public void SettingsDialog_ChangedOptionsAreReadBackByTheProgram()
        {
            if (ModelApplication.Instance == null)
                new ModelApplication();
            DocumentModel model = new DocumentModel();
            // HotKey starts at 0 so the saved shortcut cannot come from an earlier value.
            model.SyncPeriod = 45;
            model.HotKey = 0;
            using (SettingsDialog dialog = new SettingsDialog())
            {
                dialog.LoadSettings(model);
                NumericUpDown period = Field<NumericUpDown>(dialog, "syncPeriodEdit");
                Assert.Equal(45m, period.Value);
                period.Value = 60;
                Field<TextBox>(dialog, "hotKeyBox").Text = "Ctrl+F";
                // The key text "Ctrl+F" must come back from a fresh model as the F key code plus
                // the control modifier.
                dialog.SaveSettings();
            }
            // A new DocumentModel reads the values, so they must have been written where every
            // model instance reads them, not only into the model the dialog was given.
            DocumentModel reader = new DocumentModel();
            Assert.Equal(60, reader.SyncPeriod);
            Assert.Equal((int)Keys.F, reader.GetHotKeyCode());
            Assert.Equal((int)HotKey.HotKeyModifiers.MOD_CONTROL, reader.GetHotKeyModifiers());
        }

        [Fact]
        public void ScheduleSettingsDialog_SavesTheFirstDayOfTheWorkWeek()
        {
            if (ModelApplication.Instance == null)
                new ModelApplication();
            DocumentModel model = new DocumentModel();
            model.CalendarViewSettings.FirstDayOfWeek = DayOfWeek.Monday;
            using (ScheduleSettingsDialog dialog = new ScheduleSettingsDialog(model))
            {
                // The dialog reads the first day of the week in its constructor, so Monday must
                // already be checked without a load call.
                Assert.True(Field<RadioButton>(dialog, "m_optWorkMonday").Checked);
                Field<RadioButton>(dialog, "m_optWorkSunday").Checked = true;
                // SaveSettings is non-public on this dialog, so reflection calls it on the
                // instance with no arguments.
                typeof(ScheduleSettingsDialog).GetMethod("SaveSettings", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dialog, null);
            }
            Assert.Equal(DayOfWeek.Sunday, new DocumentModel().CalendarViewSettings.FirstDayOfWeek);
        }

        [Fact]
        public void WeekPlannerSummaryFilters_AreKeptInTheUsersPreferences()
        {
            if (ModelApplication.Instance == null)
                new ModelApplication();
            DocumentModel model = new DocumentModel();
            // Three planner list flags are written through one model and read through a fresh one;
            // the mixed false, true, true values catch a swapped or unsaved flag.
            model.GetUserSettings().GetPreferences().SetResourceList(false);
            model.GetUserSettings().GetPreferences().SetTaskList(true);
            model.GetUserSettings().GetPreferences().SetCalendarList(true);
            DocumentModel.PlannerListPreferences read = new DocumentModel().GetUserSettings().GetPreferences();
            Assert.False(read.GetResourceList());
            Assert.True(read.GetTaskList());
            Assert.True(read.GetCalendarList());
        }

        [Fact]
        public void SettingsForm_ShowsAndSavesTheSearchCriteria()
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.SearchFor = "budget";
            criteria.Keywords = "work";
            criteria.KeywordsMatchAll = true;
            using (SettingsForm dialog = new SettingsForm())
            {
                dialog.LoadSettings(criteria);
                // KeywordsMatchAll true must select the all-words radio button on load.
                Assert.True(Field<RadioButton>(dialog, "field3AllWordsRadioButton").Checked);
                FindTextBox(dialog, "work").Text = "home; garden";
                Field<RadioButton>(dialog, "field3AnyWordRadioButton").Checked = true;
                // Saving writes back into the same criteria object. SearchFor, never edited, must
                // stay "budget", and the any-word choice must clear KeywordsMatchAll.
                dialog.SaveSettings(criteria);
            }
            Assert.Equal("budget", criteria.SearchFor);
            Assert.Equal("home; garden", criteria.Keywords);
            Assert.False(criteria.KeywordsMatchAll);
        }

        [Fact]
        public void TaskResourceForm_LaysOutTheCommitmentColumnsWithTwoHidden()
        {
            using (TaskResourceForm page = new TaskResourceForm())
            {
                // The page builds its grid layout on construction. There are 11 columns, each with
                // a non-empty Guid id and a tooltip, exactly 2 of them hidden. Column index 2 has
                // width and min width 25 and a max width of -1.
                GridLayout layout = Field<GridLayout>(page, "m_gridLayout");
                Assert.Equal(11, layout.GetColumns().Count);
                int hidden = 0;
                foreach (ColumnSettings column in layout.GetColumns())
                {
                    Assert.NotEqual(Guid.Empty, column.GetId());
                    Assert.False(string.IsNullOrEmpty(column.GetToolTipText()));
                    if (!column.IsVisible())
                        hidden++;
                }
                Assert.Equal(2, hidden);
                Assert.Equal(Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti, layout.HeaderClickAction);
                Assert.True(layout.ShowGroupByBox());
                ColumnSettings name = (ColumnSettings)layout.GetColumns()[2];
                Assert.Equal(25.0, name.GetWidth());
                Assert.Equal(25.0, name.GetMinWidth());
                Assert.Equal(-1.0, name.GetMaxWidth());
            }
        }

        /// <summary>
        /// Reads a non-public instance field by name from the owner's runtime type. Private fields
        /// declared on a base class are not found, and a missing name makes GetValue throw
        /// NullReferenceException. A field of another type yields null through the as cast.
        /// </summary>
        private static T Field<T>(object owner, string name) where T : class
        {
            return owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner) as T;
        }

        /// <summary>
        /// Depth-first search that tests each child before descending into it and returns the first
        /// NumericUpDown whose decimal Value equals the int given, or null when none matches.
        /// </summary>
        private static NumericUpDown FindRating(Control parent, int value)
        {
            foreach (Control child in parent.Controls)
            {
                NumericUpDown box = child as NumericUpDown;
                if (box != null && box.Value == value)
                    return box;
                NumericUpDown inner = FindRating(child, value);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Same depth-first order as FindRating, returning the first TextBox whose text equals the
        /// given string exactly, or null.
        /// </summary>
        private static TextBox FindTextBox(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                TextBox box = child as TextBox;
                if (box != null && box.Text == text)
                    return box;
                TextBox inner = FindTextBox(child, text);
                if (inner != null)
                    return inner;
            }
            return null;
        }
    }
}
