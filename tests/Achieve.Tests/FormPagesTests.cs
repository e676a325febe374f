/*
 * Checks that tabs of the goal, project and task forms list records belonging to their form's
 * record. The constructor seeds one row in every table that refers to the goal, the project or the
 * task. Each test opens the main window, goes to the matching view and opens the record form from
 * it. It then selects every tab so its pages fill, and fails on any named page whose grids show no
 * row. Finally blocks close the main window even when an assertion fails.
 */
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
    /// Form pages: each lists the document's records of its form's record.
    /// </summary>
    public class FormPagesTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts with its own model and
        /// freshly seeded rows.
        /// </summary>
        private DocumentModel model = new DocumentModel();
        private ProjectEntity goal, project;
        private TaskRecord task;

        /// <summary>A goal, a project with a task and a contact; each table owned by one of them gets a row of it.</summary>
        public FormPagesTests()
        {
            ProjectDataSet db = model.GetDatabase();
            goal = new ProjectEntity(db);
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            project = new ProjectEntity(db);
            project.Name = "Kitchen";
            task = new TaskRecord(db);
            task.Name = "Buy wood";
            task.ProjectId = project.ProjectId;
            Contact contact = new Contact(db);
            contact.LastName = "Ross";
            // Goal-owned tables refer to the goal record's GoalId, not to the project id, so the
            // goal record is created here to get that id.
            Fill(db, "GoalId", goal.GetOrCreateGoalRecord(true).GoalId, contact.ContactId);
            Fill(db, "ProjectId", project.ProjectId, contact.ContactId);
            Fill(db, "TaskId", task.TaskId, contact.ContactId);
        }

        /// <summary>
        /// Adds one row to every table with a Guid column named owner. The first column gets a new
        /// Guid, owner gets the given id, and any ContactId column gets the contact. Every string
        /// column is set to its table and column name, so the Obstacles table's Title reads
        /// Obstacles.Title and a test can tell which table a grid row came from. Other columns keep
        /// their defaults.
        /// </summary>
        private static void Fill(ProjectDataSet db, string owner, object id, object contactId)
        {
            foreach (DataTable table in db.GetDataSet().Tables)
            {
                // Skipping a first-column match keeps a table's own key, when it has the owner's
                // name, from being treated as a reference to the owner.
                if (!table.Columns.Contains(owner) || table.Columns[owner].Ordinal == 0 || table.Columns[owner].DataType != typeof(Guid))
                    continue;
                DataRow row = table.NewRow();
                row[0] = Guid.NewGuid();
                row[owner] = id;
                if (table.Columns.Contains("ContactId") && owner != "ContactId")
                    row["ContactId"] = contactId;
                foreach (DataColumn column in table.Columns)
                    if (column.DataType == typeof(string))
                        row[column] = table.TableName + "." + column.ColumnName;
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Opens the main window on this test's model, first creating an AchieveApplication only if
        /// ModelApplication.Instance is not already one.
        /// </summary>
        private AchieveMainForm OpenMain()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            AchieveMainForm main = new AchieveMainForm(model);
            main.Show();
            return main;
        }

        private static Form OpenFrom(AchieveMainForm main, Commands command, DataRecord record)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            // The command shows the view in the active MDI child, whose child view opens the
            // record form; DoEvents lets the form finish loading before its pages are read.
            Form form = (Form)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(record, false);
            Application.DoEvents();
            return form;
        }

        /// <summary>Selects each tab in turn; the grids of the given page types that list no row.</summary>
        private static List<string> EmptyPages(Form form, params string[] pageTypes)
        {
            // Keyed by page type name, so when several tabs hold the same type, the last one found
            // is the one checked.
            Dictionary<string, Control> pages = new Dictionary<string, Control>();
            foreach (Control control in All(form))
            {
                ActiproSoftware.UIStudio.TabStrip.TabStrip strip = control as ActiproSoftware.UIStudio.TabStrip.TabStrip;
                if (strip == null)
                    continue;
                for (int i = 0; i < strip.Pages.Count; i++)
                {
                    // Selecting each tab and pumping messages lets pages that fill only when shown
                    // load their grids before they are collected.
                    strip.SelectedIndex = i;
                    Application.DoEvents();
                    foreach (Control page in strip.Pages[i].Controls)
                        pages[page.GetType().Name] = page;
                }
            }
            List<string> empty = new List<string>();
            foreach (string type in pageTypes)
            {
                bool shows = false;
                // A page type that was never found also counts as empty, so a misspelled name
                // fails the test.
                if (pages.ContainsKey(type))
                    foreach (Control control in All(pages[type]))
                        if (control is RecordGrid && ((RecordGrid)control).Rows.Count > 0)
                            shows = true;
                if (!shows)
                    empty.Add(type);
            }
            return empty;
        }

        private static RecordGrid Grid(Form form, string name)
        {
            foreach (Control control in All(form))
                if (control is RecordGrid && control.Name == name)
                    return (RecordGrid)control;
            return null;
        }

        // The goal form's Obstacles tab lists the goal's obstacles, and a row opens the obstacle dialog.
        [Fact]
        public void GoalForm_ObstaclesPageListsTheGoalsObstaclesAndOpensTheirDialog()
        {
            AchieveMainForm main = OpenMain();
            try
            {
                Form form = OpenFrom(main, Commands.ViewGotoGoals, goal);
                Assert.Empty(EmptyPages(form, "BaselineRecordsPanel"));
                RecordGrid grid = Grid(form, "mObstaclesGrid");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Obstacles.Title", ((ObstacleRollup)grid.GetRecord(grid.Rows[0])).Title);
                string opened = null;
                // The row opens a modal dialog, so OpenSelectedRows does not return until that
                // dialog closes. Application.Idle still fires inside the dialog's message loop,
                // where this handler records the dialog's type and closes it.
                EventHandler idle = delegate
                {
                    // Walks a copy, because closing a form changes Application.OpenForms.
                    foreach (Form open in ToList(Application.OpenForms))
                        if (open.Modal && open != form)
                        {
                            opened = open.GetType().Name;
                            open.Close();
                        }
                };
                Application.Idle += idle;
                try
                {
                    grid.ActiveRow = grid.Rows[0];
                    grid.OpenSelectedRows();
                }
                finally
                {
                    // Detached even when opening throws, so the handler cannot close dialogs
                    // opened by later tests.
                    Application.Idle -= idle;
                }
                Assert.Equal("GoalEditDialog", opened);
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }

        /// <summary>
        /// Copies the live form collection so forms can be closed while the copy is walked.
        /// </summary>
        private static List<Form> ToList(FormCollection forms)
        {
            List<Form> list = new List<Form>();
            foreach (Form form in forms)
                list.Add(form);
            return list;
        }

        // The project form's contacts and attachments pages list the project's records.
        [Fact]
        public void ProjectForm_ContactsAndAttachmentsPagesListTheProjectsRecords()
        {
            AchieveMainForm main = OpenMain();
            try
            {
                Form form = OpenFrom(main, Commands.ViewGotoProjects, project);
                Assert.Empty(EmptyPages(form, "ItemGridForm", "AttachmentsView"));
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }

        // The task form's contacts and attachments pages list the task's records.
        [Fact]
        public void TaskForm_ContactsAndAttachmentsPagesListTheTasksRecords()
        {
            AchieveMainForm main = OpenMain();
            try
            {
                Form form = OpenFrom(main, Commands.ViewGotoTasks, task);
                Assert.Empty(EmptyPages(form, "ContactsPage", "AttachmentsView"));
                form.Close();
            }
            finally
            {
                main.Close();
            }
        }
    }
}
