/*
 * Drives the information forms through a live main window and checks that grid rows, menu picks
 * and save commands reach the document. Each test opens the main window on the class's model,
 * opens a record's form through the view a Commands value shows, works it with AddRow, ClickMenu
 * or Route, and then reads back the grid, the record or the dataset table. AddRow and
 * AssertRowKept pair up: text typed into a grid before IFCommitAndClose is looked for again in a
 * freshly opened form and in the table under the owner's id. Menus and grid pages are found by
 * walking the form's controls, and DoEvents after each step lets the UI settle before the next one
 * reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Dalriza.Common;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The information forms' page grids take new rows (Add Item tools), and the forms' menus, the
    /// note form's save and the grid actions of their menus reach the code that does the work.
    /// </summary>
    public class FormRowsTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets its own
        /// DocumentModel and the records it creates do not show up in another test's grids or
        /// tables.
        /// </summary>
        private readonly DocumentModel model = new DocumentModel();

        private AchieveMainForm OpenMain()
        {
            // An AchieveApplication is made only when ModelApplication.Instance is not one
            // already, so the tests of one run share the first one made; the new object is not
            // stored here, and only the check on Instance decides whether one is built.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            return MainWindowDriver.Show(model);
        }

        private static BaseDocumentForm OpenFrom(AchieveMainForm main, Commands command, DataRecord record)
        {
            // The view command must leave a ViewContainerForm as the active MDI child, because the
            // next line casts ActiveMdiChild to that type; its child view then opens the record's
            // form, and any form that is not a BaseDocumentForm makes the cast throw.
            MainWindowDriver.Run(main, command);
            BaseDocumentForm form = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(record, false);
            // DoEvents lets the new form finish showing before callers reach into its pages and
            // controls.
            Application.DoEvents();
            return form;
        }

        private static void Route(BaseDocumentForm form, StandardCommands command)
        {
            // Routes straight to the form, without a tool or key; the CommandInfo pairs the enum's
            // name with its numeric value, and the test fails if RouteCommand returns false.
            Assert.True(form.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            Application.DoEvents();
        }

        /// <summary>Selects the form's tabs in turn until the page holding the named grid shows.</summary>
        private static RecordGrid ShowGrid(Form form, string name)
        {
            foreach (Control control in All(form))
            {
                // Only TabStrip controls are searched page by page; a grid outside every strip is
                // never found, and null comes back when no page holds a grid of that exact name,
                // which the callers then use without checking.
                ActiproSoftware.UIStudio.TabStrip.TabStrip strip = control as ActiproSoftware.UIStudio.TabStrip.TabStrip;
                if (strip == null)
                    continue;
                for (int i = 0; i < strip.Pages.Count; i++)
                {
                    // Each page is selected and shown before its controls are searched, and the
                    // loop returns with the matching page still selected, so the caller goes on
                    // working on the visible page.
                    strip.SelectedIndex = i;
                    Application.DoEvents();
                    foreach (Control inner in All(strip.Pages[i]))
                        if (inner is RecordGrid && inner.Name == name)
                            return (RecordGrid)inner;
                }
            }
            return null;
        }

        private static ToolStripDropDownItem FindMenu(Control parent, string key)
        {
            // Menus are matched by the Infragistics tool key held in each item's Tag, not by
            // caption; only the top-level Items of each ToolStrip are searched, and the first
            // drop-down item whose key matches is returned, else null.
            foreach (Control control in All(parent))
                if (control is ToolStrip)
                    foreach (ToolStripItem item in ((ToolStrip)control).Items)
                        if (item is ToolStripDropDownItem && item.Tag is Infragistics.Win.UltraWinToolbars.ToolBase && ((Infragistics.Win.UltraWinToolbars.ToolBase)item.Tag).Key == key)
                            return (ToolStripDropDownItem)item;
            return null;
        }

        /// <summary>Clicks the item of the form's menu as the user picks it.</summary>
        private static void ClickMenu(Form form, string menuKey, StandardCommands command)
        {
            ToolStripDropDownItem menu = FindMenu(form, menuKey);
            Assert.True(menu != null, "no menu " + menuKey);
            // The menu is opened while its items are read and closed again before the click; the
            // last item whose tool key equals the command name is the one taken, and the failure
            // message gives how many items the menu held.
            menu.ShowDropDown();
            ToolStripItem found = null;
            foreach (ToolStripItem item in menu.DropDownItems)
                if (item.Tag is Infragistics.Win.UltraWinToolbars.ToolBase && ((Infragistics.Win.UltraWinToolbars.ToolBase)item.Tag).Key == command.ToString())
                    found = item;
            Assert.True(found != null, "no item " + command + " in " + menuKey + ": " + menu.DropDownItems.Count);
            menu.HideDropDown();
            // PerformClick raises the item's click as the user's pick would, and DoEvents lets the
            // command's work finish before the caller checks it.
            found.PerformClick();
            Application.DoEvents();
        }

        private static AddressForm OpenArea(BaseDocumentForm chartForm)
        {
            // The chart form must have an area selected in its list first; the command is routed
            // to it, and the first AddressForm among the application's open forms is returned, or
            // null when none is open.
            Assert.True(chartForm.RouteCommand(new CommandInfo("TMIOpenTimeChartArea", (long)Commands.TMIOpenTimeChartArea), CommandHandleCode.Execute, null));
            foreach (Form open in Application.OpenForms)
                if (open is AddressForm)
                    return (AddressForm)open;
            return null;
        }

        /// <summary>Add Item > Insert Top Level in the named grid, then types the text into the row's column.</summary>
        private static void AddRow(BaseDocumentForm form, string gridName, string column, string text)
        {
            RecordGrid grid = ShowGrid(form, gridName);
            // The insert is routed to the form, not to the grid, so the form is activated and the
            // grid focused first; the row count check then proves the new row went into this grid,
            // for example an empty Risks grid going from 0 rows to 1.
            Activate(form);
            grid.Focus();
            Application.DoEvents();
            int rows = grid.Rows.Count;
            Route(form, StandardCommands.ActionsInsertTopLevel);
            Assert.Equal(rows + 1, grid.Rows.Count);
            // The inserted row is the active row, so its named column becomes the active cell and
            // enters edit mode; SendKeys types into whatever has keyboard focus, which is why the
            // form and grid were made active above.
            grid.ActiveCell = grid.ActiveRow.Cells[column];
            grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
            SendKeys.SendWait(text);
            Application.DoEvents();
        }

        /// <summary>The form reopened on the record shows the text in the grid, and the table holds it under the owner's id.</summary>
        private void AssertRowKept(AchieveMainForm main, Commands view, DataRecord record, string gridName, string table, string ownerColumn, object ownerId, string column, string text)
        {
            // The earlier form was disposed by the commit, so this new form shows what was stored
            // rather than the edited grid.
            BaseDocumentForm form = OpenFrom(main, view, record);
            RecordGrid grid = ShowGrid(form, gridName);
            List<string> shown = new List<string>();
            // Every row's cell in the column is read, so the check passes wherever the new row
            // sorts among rows already there.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
                shown.Add(row.Cells[column].Text);
            Assert.Contains(text, shown);
            form.Close();
            // The stored row is found by a DataTable.Select filter that puts the text in single
            // quotes, so the texts passed here hold no quote; Assert.Single requires exactly one
            // row with that text in the whole table.
            DataRow[] stored = model.GetDatabase().GetDataSet().Tables[table].Select(column + " = '" + text + "'");
            Assert.Single(stored);
            // The owner column is compared with the given id through object equality, so an equal
            // key passes even when it is a different boxed object.
            Assert.Equal(ownerId, stored[0][ownerColumn]);
        }

        // Rows typed into the project form's Objectives, Risks and Issues grids are the project's after save and reopen.
        [Fact]
        public void ProjectForm_AddItemRowsInItsGrids_AreKeptForTheProject()
        {
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            AchieveMainForm main = OpenMain();
            try
            {
                // The three rows go into three grids on different tab pages; AddRow selects each
                // page in turn before typing.
                BaseDocumentForm form = OpenFrom(main, Commands.ViewGotoProjects, project);
                AddRow(form, "mObjectivesGrid", "Title", "New worktop");
                AddRow(form, "mRisksGrid", "Title", "Late delivery");
                AddRow(form, "mIssuesGrid", "Summary", "Permit missing");
                // One commit stores all three grids' new rows together, and the disposed form
                // shows it closed without staying open on a question.
                Route(form, StandardCommands.IFCommitAndClose);
                Assert.True(form.IsDisposed);

                // Each check opens the project's form afresh and closes it again, so a failure in
                // one grid does not hide the others behind a form left open.
                AssertRowKept(main, Commands.ViewGotoProjects, project, "mObjectivesGrid", "ProjectObjectives", "ProjectId", project.ProjectId, "Title", "New worktop");
                AssertRowKept(main, Commands.ViewGotoProjects, project, "mRisksGrid", "ProjectRisks", "ProjectId", project.ProjectId, "Title", "Late delivery");
                AssertRowKept(main, Commands.ViewGotoProjects, project, "mIssuesGrid", "ProjectIssues", "ProjectId", project.ProjectId, "Summary", "Permit missing");
            }
            finally
            {
                main.Close();
            }
        }

        // Rows typed into the goal form's Benefits, Rewards and Obstacles grids are the goal's after save and reopen.
        [Fact]
        public void GoalForm_AddItemRowsInItsGrids_AreKeptForTheGoal()
        {
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            // The project record is made a goal and opened through the goals view; its goal
            // record's GoalId, fetched before the form opens, is the owner the Benefits, Rewards
            // and Obstacles rows are checked against, not the ProjectId.
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            object goalId = goal.GetOrCreateGoalRecord(true).GoalId;
            AchieveMainForm main = OpenMain();
            try
            {
                BaseDocumentForm form = OpenFrom(main, Commands.ViewGotoGoals, goal);
                AddRow(form, "mBenefitsGrid", "Title", "More energy");
                AddRow(form, "mRewardsGrid", "Title", "New shoes");
                // This grid's name comes from StringDecoder.Decode at run time, and the check
                // below makes the same call, so both refer to one grid.
                AddRow(form, StringDecoder.Decode("ᓖᒸᓋᓜᓝᓊᓌᓕᓎᓜᒰᓛᓒᓍ"), "Title", "No time");
                Route(form, StandardCommands.IFCommitAndClose);
                Assert.True(form.IsDisposed);

                AssertRowKept(main, Commands.ViewGotoGoals, goal, "mBenefitsGrid", "Benefits", "GoalId", goalId, "Title", "More energy");
                AssertRowKept(main, Commands.ViewGotoGoals, goal, "mRewardsGrid", "Rewards", "GoalId", goalId, "Title", "New shoes");
                AssertRowKept(main, Commands.ViewGotoGoals, goal, StringDecoder.Decode("ᓖᒸᓋᓜᓝᓊᓌᓕᓎᓜᒰᓛᓒᓍ"), "Obstacles", "GoalId", goalId, "Title", "No time");
            }
            finally
            {
                main.Close();
            }
        }

        // An e-mail address typed into the contact form's e-mail grid is the contact's after save and reopen.
        [Fact]
        public void ContactForm_AddItemRowInTheEmailGrid_IsKeptForTheContact()
        {
            Contact contact = new Contact(model.GetDatabase());
            contact.LastName = "Ross";
            AchieveMainForm main = OpenMain();
            try
            {
                BaseDocumentForm form = OpenFrom(main, Commands.ViewGotoContacts, contact);
                // In this form the address rows live in the grid named MeetingGrid and are checked
                // in the EmailAddresses table under the contact's ContactId.
                AddRow(form, "MeetingGrid", "Address", "ross.example.org");
                Route(form, StandardCommands.IFCommitAndClose);
                Assert.True(form.IsDisposed);

                AssertRowKept(main, Commands.ViewGotoContacts, contact, "MeetingGrid", "EmailAddresses", "ContactId", contact.ContactId, "Address", "ross.example.org");
            }
            finally
            {
                main.Close();
            }
        }
        // In the note form a title, subject, flag and a body made bold from the
        // Format menu come back after File > Save and Close and reopening.
        [Fact]
        public void NoteForm_FormatAndSaveFromItsMenus_KeepsWhatWasTyped()
        {
            NoteItem note = new NoteItem(model.GetDatabase());
            note.Title = "Ideas";
            AchieveMainForm main = OpenMain();
            try
            {
                BaseDocumentForm form = OpenFrom(main, Commands.ViewGotoNotes, note);
                // The title, subject and flag are set on the page's controls directly; only the
                // body is typed, after the form is activated and the editor focused, so that the
                // keys reach the editor.
                NoteRecordPage page = Field<NoteRecordPage>(form, "detailPage");
                Field<TextBox>(page, "titleBox").Text = "Garden ideas";
                Field<AutoCompleteCombo>(page, "subjectCombo").Text = "Home";
                Field<AutoCompleteCombo>(page, "flagCombo").SetSelectedValue(Dalriza.Achieve.EFL.NoteFlag.Green);
                RichNotesEditor body = Field<RichNotesEditor>(page, "notesEditor");
                Activate(form);
                body.Focus();
                SendKeys.SendWait("Plant roses");
                Application.DoEvents();
                // The whole body is selected before Format > Bold so every character turns bold;
                // the reopened form checks this the same way, with SelectAll and Selection.Bold.
                body.SelectAll();
                ClickMenu(form, "FormatMenu", StandardCommands.FormatBold);
                // Saving through the File menu item, not Route, checks that the menu's tool
                // reaches the commit.
                ClickMenu(form, "IFFileMenu", StandardCommands.IFCommitAndClose);
                Assert.True(form.IsDisposed);

                form = OpenFrom(main, Commands.ViewGotoNotes, note);
                page = Field<NoteRecordPage>(form, "detailPage");
                Assert.Equal("Garden ideas", Field<TextBox>(page, "titleBox").Text);
                Assert.Equal("Home", Field<AutoCompleteCombo>(page, "subjectCombo").Text);
                Assert.Equal(Dalriza.Achieve.EFL.NoteFlag.Green, Field<AutoCompleteCombo>(page, "flagCombo").GetSelectedValue());
                body = Field<RichNotesEditor>(page, "notesEditor");
                // The body's text is compared after Trim, so whitespace around the stored text
                // does not count.
                Assert.Equal("Plant roses", body.Text.Trim());
                body.SelectAll();
                Assert.True(body.Selection.Bold);
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }

        // The file item, metric and time chart area forms keep an edited title
        // through File > Save and Close.
        [Fact]
        public void FileItemMetricAndAreaForms_SaveAndCloseFromTheFileMenu_KeepTheEditedText()
        {
            ProjectDataSet db = model.GetDatabase();
            // All four records are made in one database before the main window opens.
            FileItemRecordWithDefaults item = new FileItemRecordWithDefaults(db);
            item.Title = "Tax papers";
            MetricRecord metric = new MetricRecord(db);
            metric.Title = "Weight";
            TimeChart chart = new TimeChart(db);
            chart.Name = "Work week";
            ChartItem area = new ChartItem(db);
            // The area is tied to the chart by TimeChartId and is the chart's only area, so the
            // test expects it as item 0 of the chart form's areaList.
            area.TimeChartId = chart.TimeChartId;
            area.Weekday = DayOfWeek.Wednesday;
            area.StartTime = DateTime.Today.AddHours(9);
            area.Duration = TimeSpan.FromHours(2);
            area.Text = "Deep work";
            AchieveMainForm main = OpenMain();
            try
            {
                BaseDocumentForm form = OpenFrom(main, Commands.ViewGotoFileOrganizer, item);
                Field<TextBox>(Field<Control>(form, "detailPage"), "titleTextBox").Text = "Tax papers 2026";
                ClickMenu(form, "IFFileMenu", StandardCommands.IFCommitAndClose);
                Assert.True(form.IsDisposed);
                // The title is read back from the same record object that the form was opened on.
                Assert.Equal("Tax papers 2026", item.Title);

                form = OpenFrom(main, Commands.ViewGotoMetrics, metric);
                Field<Control>(Field<Control>(form, "generalPage"), "titleEditor").Text = "Body weight";
                ClickMenu(form, "IFFileMenu", StandardCommands.IFCommitAndClose);
                Assert.True(form.IsDisposed);
                Assert.Equal("Body weight", metric.Title);

                // The area form edits the time chart form's copy of the areas; reopened, it shows the saved text.
                BaseDocumentForm chartForm = OpenFrom(main, Commands.ViewGotoTimeCharts, chart);
                // Selecting the list item tells TMIOpenTimeChartArea which area to open.
                Field<ListView>(Field<Control>(chartForm, "detailForm"), "areaList").Items[0].Selected = true;
                AddressForm areaForm = OpenArea(chartForm);
                Field<TextBox>(Field<Control>(areaForm, "editorPanel"), "Street").Text = "Focus work";
                ClickMenu(areaForm, "IFFileMenu", StandardCommands.IFCommitAndClose);
                Assert.True(areaForm.IsDisposed);
                areaForm = OpenArea(chartForm);
                Assert.Equal("Focus work", Field<TextBox>(Field<Control>(areaForm, "editorPanel"), "Street").Text);
                areaForm.Close();
                // The chart form is committed last, after the area form has been checked and
                // closed.
                ClickMenu(chartForm, "IFFileMenu", StandardCommands.IFCommitAndClose);
            }
            finally
            {
                main.Close();
            }
        }
        /// <summary>
        /// Collects each row's Title cell text in grid order, for comparing the risks grid with an
        /// expected array.
        /// </summary>
        private static List<string> Titles(RecordGrid grid)
        {
            List<string> titles = new List<string>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
                titles.Add(row.Cells["Title"].Text);
            return titles;
        }

        /// <summary>The project form on the Risks page, its one risk row selected in the focused grid.</summary>
        private BaseDocumentForm OpenOnRisk(AchieveMainForm main, out RecordGrid grid)
        {
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            RiskRecord risk = new RiskRecord(model.GetDatabase());
            // The risk is linked to the project by ProjectId before the form opens, so the Risks
            // grid starts with this single row; it is made the active and selected row so that the
            // Edit, Actions and Structure commands act on it.
            risk.ProjectId = project.ProjectId;
            risk.Title = "Late delivery";
            BaseDocumentForm form = OpenFrom(main, Commands.ViewGotoProjects, project);
            grid = ShowGrid(form, "mRisksGrid");
            Activate(form);
            grid.Focus();
            grid.ActiveRow = grid.Rows[0];
            grid.ActiveRow.Selected = true;
            Application.DoEvents();
            return form;
        }

        // A risk row copied in the project form pastes into the same grid, and Edit > Undo takes the copy back.
        [Fact]
        public void ProjectForm_CopyAndPasteARiskRow_UndoTakesTheCopyBack()
        {
            AchieveMainForm main = OpenMain();
            try
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenOnRisk(main, out grid);
                // Copy and then Paste in the focused grid add a second row with the same title,
                // one row becoming two, and Undo removes only the pasted one, leaving one.
                ClickMenu(form, "EditMenu", StandardCommands.EditCopy);
                ClickMenu(form, "EditMenu", StandardCommands.EditPaste);
                Assert.Equal(new[] { "Late delivery", "Late delivery" }, Titles(grid));
                ClickMenu(form, "EditMenu", StandardCommands.EditUndo);
                Assert.Equal(new[] { "Late delivery" }, Titles(grid));
                form.Dispose();
            }
            finally
            {
                main.Close();
            }
        }

        // Actions > Open Selected Records opens the selected risk's dialog; Structure > Expand
        // To Level 1 collapses its row and Expand All Children expands it again.
        [Fact]
        public void ProjectForm_OpenSelectedRecordsAndExpandCommands_ActOnTheSelectedRow()
        {
            AchieveMainForm main = OpenMain();
            string opened = null;
            // Open Selected Records shows the details dialog modally, which would block the menu
            // click; this Idle handler runs while the modal loop waits, records the modal form's
            // type name and closes it so the click returns. The OpenForms list is copied first
            // because closing a form changes that collection while it is enumerated.
            EventHandler idle = delegate
            {
                foreach (Form open in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    if (open.Modal)
                    {
                        opened = open.GetType().Name;
                        open.Close();
                    }
            };
            Application.Idle += idle;
            try
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenOnRisk(main, out grid);
                ClickMenu(form, "IFActionsMenu", StandardCommands.IFOpenSelectedItems);
                Assert.Equal("RiskDetailsForm", opened);
                // The data record behind row 0 is fetched once, and the expansion state is read
                // from it after each Structure command.
                DataRecord record = grid.GetRecord(grid.Rows[0]);
                ClickMenu(form, "StructureActionsMenu", StandardCommands.ActionsExpandToLevel1);
                Assert.False(record.GetExpansionState());
                ClickMenu(form, "StructureActionsMenu", StandardCommands.ActionsExpandAllChildren);
                Assert.True(record.GetExpansionState());
                form.Dispose();
            }
            finally
            {
                // The handler is taken off in finally so it cannot close dialogs shown by later
                // tests.
                Application.Idle -= idle;
                main.Close();
            }
        }
    }
}
