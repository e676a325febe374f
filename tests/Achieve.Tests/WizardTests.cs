/*
 * Opens the Tools menu's wizards from a shown main window and drives them as a user would, through
 * their own File and Wizard menus. Click finds a menu tool by key and clicks the matching item,
 * StepTo presses Next until a page type is active and records the pages passed, and AddRow inserts
 * a grid row and types into it. Pages are found through the non-public ActiveFormPage property and
 * their controls by field name. Each test builds a new document, runs one wizard, reads back what
 * it stored, and closes the main window in finally.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Command;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The wizards the Tools menu opens step through their pages and items from their Wizard menu,
    /// and save what was entered from their File menu.
    /// </summary>
    public class WizardTests
    {
        private static AchieveMainForm OpenMain(DocumentModel model)
        {
            // A new AchieveApplication is constructed when the instance is missing or of another
            // type; the tests rely on that making it the instance the main window uses.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            AchieveMainForm main = new AchieveMainForm(model);
            main.Show();
            // One pass of the message loop lets the window finish showing before a command is run.
            Application.DoEvents();
            return main;
        }

        /// <summary>Runs Tools > (wizard) in the main window and hands back the wizard it opened.</summary>
        private static T OpenWizard<T>(AchieveMainForm main, Commands command) where T : WizardForm
        {
            MainWindowDriver.Run(main, command);
            // The wizard is found among the open forms by type; the first match is returned.
            foreach (Form form in Application.OpenForms)
                if (form is T) return (T)form;
            throw new InvalidOperationException(typeof(T).Name + " did not open");
        }

        /// <summary>Clicks the tool in the form's menu (File or Wizard) as the user does.</summary>
        private static void Click(Form form, string menuKey, string toolKey)
        {
            ToolStripDropDownItem menu = FindTool(form, menuKey) as ToolStripDropDownItem;
            Assert.True(menu != null, menuKey + " is on no toolbar of " + form.GetType().Name);
            // The drop-down is opened before its items are read, as a user opens the menu, and
            // closed again before the click.
            menu.ShowDropDown();
            ToolStripItem item = null;
            foreach (ToolStripItem candidate in menu.DropDownItems)
                if (candidate.Tag is ToolBase && ((ToolBase)candidate.Tag).Key == toolKey)
                    item = candidate;
            menu.HideDropDown();
            Assert.True(item != null, toolKey + " is not in " + menuKey);
            item.PerformClick();
            // A pass of the message loop lets the command's effect settle before the test reads
            // it.
            Application.DoEvents();
        }

        private static void Wizard(Form form, Commands command)
        {
            Click(form, "WizardMenu", command.ToString());
        }

        private static Control Page(WizardForm wizard)
        {
            // ActiveFormPage is a non-public property declared on BaseDocumentForm, read by
            // reflection.
            return (Control)typeof(BaseDocumentForm).GetProperty("ActiveFormPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);
        }

        private static string ActivePage(WizardForm wizard)
        {
            return Page(wizard).GetType().Name;
        }

        /// <summary>Clicks Wizard > Next (item) until the page of the given type is shown; the pages passed on the way.</summary>
        private static string StepTo(WizardForm wizard, string page)
        {
            // The starting page is always the first name in the list, even when it is already the
            // page asked for.
            string seen = ActivePage(wizard);
            // At most 12 clicks of Next, so a page that never comes ends the loop; the caller's
            // assertion on the returned list then fails.
            for (int i = 0; i < 12 && ActivePage(wizard) != page; i++)
            {
                Wizard(wizard, Commands.WizardInformationNextItem);
                // Next may step through items without changing the page; a name already at the end
                // of the list is not added again, so "A,B" stays "A,B" after a second B.
                if (!seen.EndsWith(ActivePage(wizard)))
                    seen += "," + ActivePage(wizard);
            }
            return seen;
        }

        private static ProjectEntity Goal(DocumentModel model, string name)
        {
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = name;
            goal.ProjectType = ProjectGoalType.Goal;
            // Priority 10 and NotStarted give the goal the planning tests expect their wizards to
            // list.
            goal.Priority = 10;
            goal.Status = ProjectStatus.NotStarted;
            return goal;
        }

        // Weekly planning lists the goal, steps through its pages, and closing it after a
        // commitment is typed stores the commitment and marks the week planned.
        [Fact]
        public void WeeklyPlanning_StepsThroughItsPagesStoresTheCommitmentAndPlansTheWeek()
        {
            DocumentModel model = new DocumentModel();
            Goal(model, "Get fit");
            // IssueResourceCheck runs before the user's resources are read into the list; the
            // first is taken as the user's own and made the project's default resource, so Garden
            // has a row on the resources page.
            model.IssueResourceCheck();
            ArrayList resources = new ArrayList();
            model.GetUserResources().AddResources(resources);
            Resource me = (Resource)resources[0];
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Garden";
            project.Status = ProjectStatus.NotStarted;
            project.DefaultResourceId = me.ResourceId;
            AchieveMainForm main = OpenMain(model);
            try
            {
                WeekPlannerForm wizard = OpenWizard<WeekPlannerForm>(main, Commands.ToolsWeeklyPlanningWizard);
                Assert.Equal("Get fit", Field<Control>(Page(wizard), "goalNameBox").Text);
                // The pages the weekly wizard passes on its way to the resources page, in order.
                Assert.Equal("DreamGoalNavigator,ResultAreaEditor,TimeChartPlannerEditor,ProjectCommitmentPanel,TaskResourceForm", StepTo(wizard, "TaskResourceForm"));

                RecordGrid grid = Field<RecordGrid>(Page(wizard), "browserGridItems");
                Infragistics.Win.UltraWinGrid.UltraGridRow garden = null;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
                    if (((ProjectScheduleEntry)grid.GetRecord(row)).Name == "Garden")
                        garden = row;
                // The commitment is typed as text into the Garden row's TimeCommitmentText cell;
                // 10h is read back below as 600 minutes.
                garden.Cells["TimeCommitmentText"].Value = "10h";
                // File > Close is expected to store the commitment and dispose the wizard.
                Click(wizard, "IFFileMenu", "IFClose");
                Assert.True(wizard.IsDisposed);

                // The week start comes from the wizard after it is disposed; the stored plan and
                // commitment are read for that week.
                DateTime weekStart = wizard.GetWeekStartDate();
                // Planned until the week's seventh day: week start plus 6.
                Assert.Equal(weekStart.AddDays(6), model.GetPlannedUntil());
                // A fresh collection for the same user and week reads the stored commitment;
                // NoFocus marks no result area as a focus area.
                PIProjectCollection stored = new PIProjectCollection(model, new ProjectCollection(model.GetDatabase(), null), me, weekStart, new NoFocus());
                stored.Load();
                // 10 hours times 60 is 600 minutes.
                Assert.Equal(10 * 60, stored.GetPIProjectFromId(project.ProjectId).GetCommittedTime().TotalMinutes);
            }
            finally
            {
                main.Close();
            }
        }

        // On the weekly planning's dreams and goals page, Previous from a dream's first goal
        // goes back to the dream before, and Next from there comes back to that goal.
        [Fact]
        public void WeeklyPlanning_NextAfterPreviousComesBackToTheGoal()
        {
            DocumentModel model = new DocumentModel();
            foreach (string name in new[] { "Health", "Wealth" })
            {
                ProjectEntity dream = Goal(model, name);
                dream.ProjectType = ProjectGoalType.Dream;
                // Each dream gets one goal: Health has Get fit, Wealth has Save money.
                Goal(model, name == "Health" ? "Get fit" : "Save money").ParentProjectId = dream.ProjectId;
            }
            AchieveMainForm main = OpenMain(model);
            try
            {
                WeekPlannerForm wizard = OpenWizard<WeekPlannerForm>(main, Commands.ToolsWeeklyPlanningWizard);
                Control goalName = Field<Control>(Page(wizard), "goalNameBox");
                string first = goalName.Text;
                Wizard(wizard, Commands.WizardInformationNextItem);
                string second = goalName.Text;
                // The order of the two goals is not fixed, so the names are sorted before
                // comparing.
                Assert.Equal("Get fit;Save money", string.Join(";", new[] { first, second }.OrderBy(n => n)));
                Wizard(wizard, Commands.WizardInformationPreviousItem);
                Wizard(wizard, Commands.WizardInformationNextItem);
                // After Previous went back to the dream before, Next must return to the goal shown
                // before Previous.
                Assert.Equal(second, goalName.Text);
                wizard.Close();
            }
            finally
            {
                main.Close();
            }
        }

        private class NoFocus : ITimeCommitmentOwner
        {
            /// <summary>
            /// No result area is a focus area.
            /// </summary>
            public bool IsFocusArea(ResultArea resultArea) { return false; }
        }

        private static string GridNames(RecordGrid grid)
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
                if (!row.Hidden)
                    names.Add(((TaskRecord)grid.GetRecord(row)).Name);
            return string.Join(";", names);
        }

        private static ProjectEntity ProjectWithTask(DocumentModel model, string name, string taskName)
        {
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = name;
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = taskName;
            task.ProjectId = project.ProjectId;
            return project;
        }

        // The next action capture wizard steps through the projects, its grid showing each
        // project's tasks.
        [Fact]
        public void NextActionCapture_StepsThroughTheProjects()
        {
            DocumentModel model = new DocumentModel();
            ProjectWithTask(model, "Build shed", "Buy wood");
            ProjectWithTask(model, "Paint fence", "Buy paint");
            AchieveMainForm main = OpenMain(model);
            try
            {
                WizardMainForm wizard = OpenWizard<WizardMainForm>(main, Commands.ToolsNextActionCaptureWizard);
                // The page's project grid is read again after each step, as it shows the current
                // project's tasks.
                RecordGrid grid = Field<RecordGrid>(Page(wizard), "projectGrid");
                string first = GridNames(grid);
                Wizard(wizard, Commands.WizardInformationNextItem);
                string second = GridNames(grid);
                // The project order is not fixed; sorting the two listings checks each project was
                // shown once.
                Assert.Equal("Buy paint;Buy wood", string.Join(";", new[] { first, second }.OrderBy(n => n)));
                Wizard(wizard, Commands.WizardInformationPreviousItem);
                // Previous brings back the first project's tasks.
                Assert.Equal(first, GridNames(grid));
                wizard.Close();
            }
            finally
            {
                main.Close();
            }
        }

        // The wish brainstorming wizard goes through the pages of one result area, back to the
        // first page for another area, and Finish stores the wishes typed under each area.
        [Fact]
        public void WishBrainstorming_StepsThroughTwoAreasAndStoresTheirTypedWishes()
        {
            DocumentModel model = new DocumentModel();
            ResultArea health = new ResultArea(model.GetDatabase());
            health.Name = "Health";
            ResultArea wealth = new ResultArea(model.GetDatabase());
            wealth.Name = "Wealth";
            AchieveMainForm main = OpenMain(model);
            try
            {
                ResultAreaForm wizard = OpenWizard<ResultAreaForm>(main, Commands.ToolsWishBrainstormingWizard);
                Assert.Equal("ResultAreaDetailForm", ActivePage(wizard));
                // Health, created first, is the area selected when the wizard opens.
                Assert.Same(health, wizard.SelectedResultArea);
                Wizard(wizard, Commands.WizardInformationNextPage);
                Assert.Equal("WishCollectionView", ActivePage(wizard));
                // The wish is typed on the first area's wish page.
                AddRow(wizard, Field<RecordGrid>(Page(wizard), "wishesGrid"), "Title", "Run a marathon");
                // StepTo starts from WishCollectionView, so the first page is put in front to
                // compare the whole sequence.
                Assert.Equal("ResultAreaDetailForm,WishCollectionView,CandidateWishList,PriorityWishList,AlternateWishesPage,ResultAreaSummaryPage,AppointmentWizardStep", "ResultAreaDetailForm," + StepTo(wizard, "AppointmentWizardStep"));
                // Cancel on the last page returns to the first page to start on another area,
                // without closing the wizard.
                Field<Button>(Page(wizard), "cancelButton").PerformClick();
                Assert.Equal("ResultAreaDetailForm", ActivePage(wizard));
                // Selecting Wealth by id in the area combo makes it the wizard's selected area.
                Field<AutoCompleteCombo>(Page(wizard), "comboResultArea").SelectMatchingItem(wealth.ResultAreaId, 0);
                Assert.Same(wealth, wizard.SelectedResultArea);
                Wizard(wizard, Commands.WizardInformationNextPage);
                // The wish page's area combo follows the area chosen on the first page.
                Assert.Equal("Wealth", Field<AutoCompleteCombo>(Page(wizard), "wResultAreaCombo").Text);
                AddRow(wizard, Field<RecordGrid>(Page(wizard), "wishesGrid"), "Title", "Save money");
                StepTo(wizard, "AppointmentWizardStep");
                // Next on the last page, the second time round, finishes the wizard and disposes
                // it.
                Field<Button>(Page(wizard), "nextButton").PerformClick();
                Assert.True(wizard.IsDisposed);

                Assert.Equal(health.ResultAreaId, StoredWish(model, "Run a marathon").ResultAreaId);
                Assert.Equal(wealth.ResultAreaId, StoredWish(model, "Save money").ResultAreaId);
                // A wish saved this way has the WantAndDontHave type.
                Assert.Equal(Dalriza.Achieve.DGP.MotivationType.WantAndDontHave, StoredWish(model, "Save money").Type);
            }
            finally
            {
                main.Close();
            }
        }

        private static MotivationWish StoredWish(DocumentModel model, string title)
        {
            // The null criteria is cast to pick SelectBase's overload; the results are scanned by
            // title, and a missing title throws.
            foreach (MotivationWish wish in model.GetDatabase().Wishes.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                if (wish.Title == title)
                    return wish;
            throw new InvalidOperationException(title + " was not stored");
        }

        // The project capture wizard opens on the project selected in the main window, steps
        // through the projects, and the tasks typed for each are the project's after Save and Close.
        [Fact]
        public void ProjectCapture_StepsThroughTheProjectsAndStoresTheirTypedTasks()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity shed = ProjectWithTask(model, "Build shed", "Buy wood");
            ProjectEntity fence = ProjectWithTask(model, "Paint fence", "Buy paint");
            AchieveMainForm main = OpenMain(model);
            // A message the wizard shows is closed and reported.
            string modal = "";
            // Each idle pass closes the first modal form and adds its caption to modal, so the
            // test does not block on a message and the assertion below shows its text.
            EventHandler idle = delegate { foreach (Form f in Application.OpenForms) if (f.Modal) { modal += f.Text; f.Close(); break; } };
            Application.Idle += idle;
            try
            {
                // The shed is selected in the projects view first, so the wizard opens on it.
                MainWindowDriver.OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, shed.ProjectId);
                ProjectForm wizard = OpenWizard<ProjectForm>(main, Commands.ToolsProjectCaptureWizard);
                RecordGrid grid = Field<RecordGrid>(Page(wizard), "tasksGrid");
                // Only the shed's task is listed at first.
                Assert.Equal("Buy wood", GridNames(grid));
                AddRow(wizard, grid, "Name", "Cut boards");
                // The projects come in the table's order: the selected one may be the last.
                Wizard(wizard, Commands.WizardInformationNextItem);
                // If the shed is still shown, now listing Buy wood and Cut boards, it was the last
                // project and Previous goes to the fence.
                if (GridNames(grid).StartsWith("Buy wood"))
                    Wizard(wizard, Commands.WizardInformationPreviousItem);
                Assert.Equal("Buy paint", GridNames(grid));
                AddRow(wizard, grid, "Name", "Sand fence");
                // File > Commit and Close saves the typed tasks and must raise no message.
                Click(wizard, "IFFileMenu", "IFCommitAndClose");
                Assert.Equal("", modal);
                Assert.True(wizard.IsDisposed);

                // Each typed task belongs to the project it was typed under.
                Assert.Equal(shed.ProjectId, StoredTask(model, "Cut boards").ProjectId);
                Assert.Equal(fence.ProjectId, StoredTask(model, "Sand fence").ProjectId);
            }
            finally
            {
                // The idle handler is removed even on failure, so it cannot close forms in later
                // tests.
                Application.Idle -= idle;
                main.Close();
            }
        }

        private static TaskRecord StoredTask(DocumentModel model, string name)
        {
            foreach (TaskRecord task in model.GetDatabase().Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                if (task.Name == name)
                    return task;
            throw new InvalidOperationException(name + " was not stored");
        }

        /// <summary>
        /// Insert Top Level in the grid (the Add Item command the form routes), then types the text
        /// into the new row's column. Xvfb runs no window manager, so the form gets the input focus
        /// as a window manager gives it.
        /// </summary>
        private static void AddRow(BaseDocumentForm form, RecordGrid grid, string column, string text)
        {
            // The form and the grid get the focus first, because the typed keys go to the focused
            // control.
            Activate(form);
            grid.Focus();
            Application.DoEvents();
            // The row count before the insert; the insert must add exactly one.
            int rows = grid.Rows.Count;
            // The user is in the grid's column, as after a click in a row's cell.
            if (rows > 0)
                grid.ActiveCell = grid.Rows[0].Cells[column];
            // ActionsInsertTopLevel is routed to the form the way the Add Item command reaches it.
            Assert.True(form.RouteCommand(new CommandInfo("ActionsInsertTopLevel", (long)Dalriza.Common.StandardCommands.ActionsInsertTopLevel), CommandHandleCode.Execute, null));
            Application.DoEvents();
            Assert.Equal(rows + 1, grid.Rows.Count);
            // The new, empty row is the active one, ready for typing.
            Assert.Equal("", grid.ActiveRow.Cells[column].Text);
            grid.ActiveCell = grid.ActiveRow.Cells[column];
            // Edit mode in the active cell makes the keys go into the cell; SendWait waits until
            // they are processed.
            grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
            SendKeys.SendWait(text);
            Application.DoEvents();
        }

        // Daily planning steps through its pages, and its Goals page lists the goal of
        // priority A not yet started.
        [Fact]
        public void DailyPlanning_StepsThroughItsPagesAndListsTheGoal()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity goal = Goal(model, "Get fit");
            AchieveMainForm main = OpenMain(model);
            try
            {
                DateRangeForm wizard = OpenWizard<DateRangeForm>(main, Commands.ToolsDailyPlanningWizard);
                Assert.Equal("GoalsControl", ActivePage(wizard));
                // m_scedOutcomes is the page's list of goals; it must hold the goal record itself.
                ArrayList goals = Field<ArrayList>(Page(wizard), "m_scedOutcomes");
                Assert.True(goals.Contains(goal));
                // The only goal fills the m_tbTodaysGoal box.
                Assert.Equal("Get fit", Field<Control>(Page(wizard), "m_tbTodaysGoal").Text);
                Wizard(wizard, Commands.WizardInformationNextItem);
                Assert.Equal("TimeChartPickerControl", ActivePage(wizard));
                // Previous returns from the calendar page to the goals page.
                Wizard(wizard, Commands.WizardInformationPreviousItem);
                Assert.Equal("GoalsControl", ActivePage(wizard));
                wizard.Close();
            }
            finally
            {
                main.Close();
            }
        }
    }
}
