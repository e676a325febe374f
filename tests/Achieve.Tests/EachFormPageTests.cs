using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Each information form, wizard and the dialogs their pages open, opened as the program does on
    /// a document holding a record of each kind; every tab page is selected and must show its record's
    /// data, and every grid row a page lists must open the dialog or form that edits it.
    /// </summary>
    public class EachFormPageTests
    {
        private sealed class Doc
        {
            public DocumentModel Model = new DocumentModel();
            public ProjectEntity Goal, Project;
            public TaskRecord Task;
            public ResultArea Area;
            public Contact Contact;
            public Resource Resource;
            public MotivationWish Wish;
        }

        /// <summary>
        /// A goal, a project with a task, a result area with a wish, a contact and a resource; every
        /// table with a goal, project, task, contact or area column gets a row of that record, linked to
        /// the contact and resource; every empty text field reads "Table.Column".
        /// </summary>
        private static Doc NewDocument()
        {
            Doc doc = new Doc();
            ProjectDataSet db = doc.Model.GetDatabase();
            doc.Goal = new ProjectEntity(db);
            doc.Goal.Name = "Get fit";
            doc.Goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            doc.Project = new ProjectEntity(db);
            doc.Project.Name = "Kitchen";
            doc.Task = new TaskRecord(db);
            doc.Task.Name = "Buy wood";
            doc.Task.ProjectId = doc.Project.ProjectId;
            doc.Area = new ResultArea(db);
            doc.Area.Name = "Health";
            MotivationWish wish = doc.Wish = new MotivationWish(db);
            wish.Title = "Run";
            wish.ResultAreaId = doc.Area.ResultAreaId;
            wish.Type = Dalriza.Achieve.DGP.MotivationType.WantAndDontHave;
            doc.Contact = new Contact(db);
            doc.Contact.LastName = "Ross";
            doc.Resource = new Resource(db);
            doc.Resource.ResourceName = "Anna";
            Dictionary<string, object> links = new Dictionary<string, object>();
            links["ContactId"] = doc.Contact.ContactId;
            links["ResourceId"] = doc.Resource.ResourceId;
            Fill(db, "GoalId", doc.Goal.GetOrCreateGoalRecord(true).GoalId, links);
            Fill(db, "ProjectId", doc.Project.ProjectId, links);
            Fill(db, "TaskId", doc.Task.TaskId, links);
            Fill(db, "ContactId", doc.Contact.ContactId, links);
            Fill(db, "ResultAreaId", doc.Area.ResultAreaId, links);
            foreach (DataTable table in db.GetDataSet().Tables)
                foreach (DataRow row in table.Rows)
                    foreach (DataColumn column in table.Columns)
                        if (column.DataType == typeof(string) && row.IsNull(column))
                            row[column] = table.TableName + "." + column.ColumnName;
            db.GetDataSet().Tables["ProgressEntries"].Rows[0]["Score"] = (byte)1;
            return doc;
        }

        private static void Fill(ProjectDataSet db, string owner, object id, Dictionary<string, object> links)
        {
            foreach (DataTable table in db.GetDataSet().Tables)
            {
                if (!table.Columns.Contains(owner) || table.Columns[owner].Ordinal == 0 || table.Columns[owner].DataType != typeof(Guid))
                    continue;
                DataRow row = table.NewRow();
                row[0] = Guid.NewGuid();
                row[owner] = id;
                foreach (KeyValuePair<string, object> link in links)
                    if (link.Key != owner && table.Columns.Contains(link.Key) && table.Columns[link.Key].Ordinal != 0)
                        row[link.Key] = link.Value;
                table.Rows.Add(row);
            }
        }

        private static AchieveMainForm OpenMain(DocumentModel model)
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            AchieveMainForm main = new AchieveMainForm(model);
            main.Show();
            return main;
        }

        /// <summary>The record's form, opened from the view the command goes to.</summary>
        private static Form OpenFrom(AchieveMainForm main, Commands command, DataRecord record)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            Form form = (Form)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(record, false);
            Application.DoEvents();
            return form;
        }

        /// <summary>Selects each tab of the form in turn; the pages, by their type's name.</summary>
        private static Dictionary<string, Control> Pages(Form form)
        {
            Dictionary<string, Control> pages = new Dictionary<string, Control>();
            foreach (Control control in All(form))
            {
                ActiproSoftware.UIStudio.TabStrip.TabStrip strip = control as ActiproSoftware.UIStudio.TabStrip.TabStrip;
                if (strip == null)
                    continue;
                for (int i = 0; i < strip.Pages.Count; i++)
                {
                    strip.SelectedIndex = i;
                    Application.DoEvents();
                    foreach (Control page in strip.Pages[i].Controls)
                        pages[page.GetType().Name] = page;
                }
            }
            return pages;
        }

        /// <summary>A page shows its record when a grid of it lists rows or a field shows the record's text.</summary>
        private static bool Shows(Control page, string[] texts)
        {
            foreach (Control control in All(page))
            {
                RecordGrid grid = control as RecordGrid;
                if (grid != null && grid.Rows.Count > 0)
                    return true;
                foreach (string text in texts)
                    if (grid == null && !(control is Label) && control.Text.Contains(text))
                        return true;
            }
            return false;
        }

        private static void AssertPagesShow(Form form, string[] texts, params string[] pageTypes)
        {
            Dictionary<string, Control> pages = Pages(form);
            List<string> blank = new List<string>();
            foreach (string type in pageTypes)
                if (!pages.ContainsKey(type) || !Shows(pages[type], texts))
                    blank.Add(type);
            Assert.Empty(blank);
        }

        private static List<Form> Forms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form open in Application.OpenForms)
                forms.Add(open);
            return forms;
        }

        /// <summary>
        /// Opens the first row of each grid of the pages as the user does (Ctrl+Enter); the forms each
        /// row opens, by their type's name. A modal dialog is closed once it shows.
        /// </summary>
        private static List<string> OpenRows(Form form, params string[] skipped)
        {
            List<string> opened = new List<string>();
            List<Control> controls = new List<Control>();
            foreach (Control page in Pages(form).Values)
                controls.AddRange(All(page));
            foreach (Control control in controls)
                {
                    RecordGrid grid = control as RecordGrid;
                    if (grid == null || grid.Rows.Count == 0 || Array.IndexOf(skipped, grid.Name) >= 0)
                        continue;
                    List<Form> before = Forms();
                    EventHandler idle = delegate
                    {
                        foreach (Form open in new List<Form>(Forms()))
                            if (open.Modal && !before.Contains(open))
                            {
                                opened.Add(open.GetType().Name);
                                open.Close();
                            }
                    };
                    Application.Idle += idle;
                    try
                    {
                        grid.ActiveRow = grid.Rows[0];
                        grid.OpenSelectedRows();
                        Application.DoEvents();
                    }
                    catch (Exception e)
                    {
                        opened.Add(grid.Name + " " + e.GetType().Name);
                    }
                    finally
                    {
                        Application.Idle -= idle;
                    }
                    foreach (Form open in Forms())
                        if (!before.Contains(open) && !open.Modal)
                        {
                            opened.Add(open.GetType().Name);
                            open.Close();
                        }
                }
            return opened;
        }

        // The project form opened from the project list.
        [Fact]
        public void ProjectForm_EachPageShowsTheProjectsRecordsAndOpensThem()
        {
            Doc doc = NewDocument();
            AchieveMainForm main = OpenMain(doc.Model);
            try
            {
                Form form = OpenFrom(main, Commands.ViewGotoProjects, doc.Project);
                AssertPagesShow(form, new[] { "Projects.", "Kitchen" }, "ProjectGeneralPage", "ProjectObjectivesPage", "ProjectVisionPage", "StakeholderGridForm",
                    "ObjectiveListControl", "ProjectStrategyPage", "SharesTabControl", "ProjectItemsPage", "WorkOrderDetailPanel");
                Assert.Equal("ScopeDetailsForm,StakeholderDialog,RiskDetailsForm,RecordMainForm,ItemPropertiesDialog,ItemEditorForm", string.Join(",", OpenRows(form, "attachmentsGrid")));
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }

        // The task form opened from the task list.
        [Fact]
        public void TaskForm_EachPageShowsTheTasksRecordsAndOpensThem()
        {
            Doc doc = NewDocument();
            AchieveMainForm main = OpenMain(doc.Model);
            try
            {
                Form form = OpenFrom(main, Commands.ViewGotoTasks, doc.Task);
                AssertPagesShow(form, new[] { "Tasks.", "Buy wood" }, "TaskGeneralPage", "TaskSchedulePage");
                Assert.Equal("ResourceSelectionDialog", string.Join(",", OpenRows(form, "attachmentsGrid")));
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }

        // The result area form opened from the result area list.
        [Fact]
        public void ResultAreaForm_EachPageShowsTheAreasRecordsAndOpensThem()
        {
            Doc doc = NewDocument();
            AchieveMainForm main = OpenMain(doc.Model);
            try
            {
                Form form = OpenFrom(main, Commands.ViewGotoResultAreas, doc.Area);
                AssertPagesShow(form, new[] { "ResultAreas.", "Health" }, "ResultAreaInformationPage", "MissionStatementEditor", "ExperienceView", "MotivationGridForm", "SwotForm", "NotesForm");
                Assert.Equal("ItemEditDialog", string.Join(",", OpenRows(form)));
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }

        // The contact form opened from the contact list.
        [Fact]
        public void ContactForm_EachPageShowsTheContactsRecordsAndOpensThem()
        {
            Doc doc = NewDocument();
            AchieveMainForm main = OpenMain(doc.Model);
            try
            {
                Form form = OpenFrom(main, Commands.ViewGotoContacts, doc.Contact);
                AssertPagesShow(form, new[] { "Contacts.", "Ross" }, "ContactMainPage", "ContactRecordsForm", "ContactDetailForm", "ContactGridForm", "ContactHistoryPage");
                Assert.Equal("RecordViewDialog,ContactHistoryEntryForm", string.Join(",", OpenRows(form)));
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }

        // The one-page forms of a wish, a note, a file item and a metric, each
        // opened from its list.
        [Fact]
        public void OnePageForms_ShowTheirRecords()
        {
            Doc doc = NewDocument();
            ProjectDataSet db = doc.Model.GetDatabase();
            NoteItem note = new NoteItem(db);
            note.Title = "Ideas";
            FileItemRecordWithDefaults item = new FileItemRecordWithDefaults(db);
            item.Title = "Tax papers";
            MetricRecord metric = new MetricRecord(db);
            metric.Title = "Weight";
            AchieveMainForm main = OpenMain(doc.Model);
            try
            {
                AssertPagesShow(OpenFrom(main, Commands.ViewGotoWishList, doc.Wish), new[] { "Run" }, "MotivationDetailPanel");
                AssertPagesShow(OpenFrom(main, Commands.ViewGotoNotes, note), new[] { "Ideas" }, "NoteRecordPage");
                AssertPagesShow(OpenFrom(main, Commands.ViewGotoFileOrganizer, item), new[] { "Tax papers" }, "FileItemPage");
                AssertPagesShow(OpenFrom(main, Commands.ViewGotoMetrics, metric), new[] { "Weight" }, "MetricGeneralPage");
            }
            finally
            {
                main.Close();
            }
        }

        // The wizards the Tools menu opens; each page shows the document's records.
        [Fact]
        public void Wizards_EachPageShowsTheDocumentsRecords()
        {
            Doc doc = NewDocument();
            DocumentModel model = doc.Model;
            // The wizards' pages read the running application (the program always has one).
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            using (Form form = new WeekPlannerForm(model))
            {
                form.Show();
                AssertPagesShow(form, new[] { "Health", "Get fit", "Kitchen", "Anna" }, "ResultAreaEditor");
            }
            using (Form form = new ResultAreaForm(model))
            {
                form.Show();
                AssertPagesShow(form, new[] { "Health" }, "ResultAreaDetailForm", "WishCollectionView", "CandidateWishList", "PriorityWishList", "AlternateWishesPage", "ResultAreaSummaryPage");
            }
            using (Form form = new WizardMainForm(model, null))
            {
                form.Show();
                // The page starts on the first open project in the table's (id) order: the goal, the
                // project or the result area's filled-in project.
                AssertPagesShow(form, new[] { "Get fit", "Kitchen", "Projects.Name" }, "ProjectItemEditor");
            }
        }

        // The goal form opened from the goal tree; each page shows the goal's records,
        // and each listed record opens its dialog.
        [Fact]
        public void GoalForm_EachPageShowsTheGoalsRecordsAndOpensThem()
        {
            Doc doc = NewDocument();
            AchieveMainForm main = OpenMain(doc.Model);
            try
            {
                Form form = OpenFrom(main, Commands.ViewGotoGoals, doc.Goal);
                AssertPagesShow(form, new[] { "Goals.", "Projects.", "Get fit" }, "ProjectDetailsForm", "BenefitGridForm", "ProjectDetailForm", "BaselineRecordsPanel",
                    "StrategyControl", "RecordGridForm", "ProjectGoalsForm", "GoalGridView", "GoalReviewForm", "NotesPage");
                Assert.Equal("TaskDetailsDialog,GTETaskEditDlg,IssueEditForm,ReasonEditForm,GoalResourceEditDialog,ItemEditForm", string.Join(",", OpenRows(form, "mObstaclesGrid")));
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }
    }
}
