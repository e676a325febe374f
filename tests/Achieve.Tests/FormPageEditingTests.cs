using System;
using System.Data;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Common;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Editing on the pages of the information forms and wizards: Indent and Outdent in the
    /// contacts grids, Copy and Paste of strategies and environment rows.
    /// </summary>
    public class FormPageEditingTests
    {
        /// <summary>The form of the record opened from the view, on the page holding the named grid, its row at index selected.</summary>
        private static BaseDocumentForm OpenOnGrid(AchieveMainForm main, Commands view, DataRecord record, string gridName, out RecordGrid grid)
        {
            Run(main, view);
            BaseDocumentForm form = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(record, false);
            Application.DoEvents();
            grid = null;
            foreach (Control control in All(form))
            {
                ActiproSoftware.UIStudio.TabStrip.TabStrip strip = control as ActiproSoftware.UIStudio.TabStrip.TabStrip;
                for (int i = 0; strip != null && grid == null && i < strip.Pages.Count; i++)
                {
                    strip.SelectedIndex = i;
                    Application.DoEvents();
                    foreach (Control inner in All(strip.Pages[i]))
                        if (inner is RecordGrid && inner.Name == gridName)
                            grid = (RecordGrid)inner;
                }
            }
            Activate(form);
            grid.Focus();
            return form;
        }

        private static void SelectRow(RecordGrid grid, Guid id)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow row = grid.FindRowById(id, grid.Rows, true);
            grid.Selected.Rows.Clear();
            grid.ActiveRow = row;
            row.Selected = true;
            Application.DoEvents();
        }

        // On the task form's Contacts page, Structure > Indent puts a contact under the one
        // above it and Structure > Outdent takes it out again (the page listed the links in a plain
        // list, not the task contacts' own, so reading a link's parent threw).
        [Fact]
        public void TaskForm_ContactsIndentAndOutdent()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            TaskRecord task = new TaskRecord(db);
            task.Name = "Buy wood";
            TaskContactRecord ann = new TaskContactRecord(db);
            ann.TaskId = task.TaskId;
            ann.ContactId = new Contact(db).ContactId;
            TaskContactRecord bob = new TaskContactRecord(db);
            bob.TaskId = task.TaskId;
            bob.ContactId = new Contact(db).ContactId;
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenOnGrid(main, Commands.ViewGotoTasks, task, "mContactsGrid", out grid);
                TaskContact first = (TaskContact)grid.GetRecord(grid.Rows[0]);
                TaskContact second = (TaskContact)grid.GetRecord(grid.Rows[1]);
                SelectRow(grid, second.TaskContactId);
                ClickMenu(form, StandardCommands.ActionsIndent.ToString());
                Assert.Equal(first.TaskContactId, second.ParentTaskContactId);
                ClickMenu(form, StandardCommands.ActionsOutdent.ToString());
                Assert.Equal(Guid.Empty, second.ParentTaskContactId);
                form.Dispose();
            }
        }

        // On the project form's Contacts page, Structure > Indent puts a contact under the
        // one above it and Structure > Outdent takes it out again (the page listed the links in the
        // base ProjectContactView, not the project contacts' own, so reading a link's parent threw).
        [Fact]
        public void ProjectForm_ContactsIndentAndOutdent()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity project = new ProjectEntity(db);
            project.Name = "Kitchen";
            foreach (string name in new[] { "Ann", "Bob" })
            {
                ProjectContactRecord link = new ProjectContactRecord(db);
                link.ProjectId = project.ProjectId;
                link.ContactId = new Contact(db).ContactId;
            }
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenOnGrid(main, Commands.ViewGotoProjects, project, "_RecordGrid", out grid);
                ProjectContact first = (ProjectContact)grid.GetRecord(grid.Rows[0]);
                ProjectContact second = (ProjectContact)grid.GetRecord(grid.Rows[1]);
                SelectRow(grid, second.AssociationId);
                ClickMenu(form, StandardCommands.ActionsIndent.ToString());
                Assert.Equal(first.AssociationId, second.ParentProjectContactId);
                ClickMenu(form, StandardCommands.ActionsOutdent.ToString());
                Assert.Equal(Guid.Empty, second.ParentProjectContactId);
                form.Dispose();
            }
        }

        // On the weekly planning wizard's Focus Areas page, Edit > Copy and Edit > Paste on
        // a project with strategies copy it as one step that Edit > Undo takes back (a top-level
        // strategy's parent id is stored empty, which its getter could not read, so the copy threw
        // half way and left no undo step).
        [Fact]
        public void WeeklyPlanning_CopyPasteProjectCopiesItsStrategies()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ResultArea area = new ResultArea(db);
            area.Name = "Home";
            ProjectEntity project = new ProjectEntity(db);
            project.Name = "Kitchen";
            project.ResultAreaId = area.ResultAreaId;
            DataRow row = db.Strategies.Table.NewRow();
            row["StrategyId"] = Guid.NewGuid();
            row["ProjectId"] = project.ProjectId;
            db.Strategies.Table.Rows.Add(row);
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ToolsWeeklyPlanningWizard);
                WeekPlannerForm wizard = Opened<WeekPlannerForm>();
                ActiproSoftware.UIStudio.TabStrip.TabStrip strip = Find<ActiproSoftware.UIStudio.TabStrip.TabStrip>(wizard);
                strip.SelectedIndex = 1;
                Application.DoEvents();
                RecordGrid grid = null;
                foreach (Control control in All(strip.Pages[1]))
                    if (control is RecordGrid && ((RecordGrid)control).FindRowById(project.ProjectId, ((RecordGrid)control).Rows, true) != null)
                        grid = (RecordGrid)control;
                Activate(wizard);
                grid.Focus();
                SelectRow(grid, project.ProjectId);
                ClickMenu(wizard, StandardCommands.EditCopy.ToString());
                ClickMenu(wizard, StandardCommands.EditPaste.ToString());
                Assert.Equal(2, grid.Rows.Count);
                ClickMenu(wizard, StandardCommands.EditUndo.ToString());
                Assert.Equal(1, grid.Rows.Count);
                wizard.Dispose();
            }
        }

        // On the goal form's Resources/Environment page, Edit > Copy and Edit > Paste on an
        // environment change add a copy of it (the copy was the same record as the original, so
        // nothing was added).
        [Fact]
        public void GoalForm_EnvironmentCopyPasteAddsACopy()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity goal = new ProjectEntity(db);
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            StrategyRecord quiet = new StrategyRecord(db);
            quiet.GoalId = goal.GetOrCreateGoalRecord(true).GoalId;
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenOnGrid(main, Commands.ViewGotoGoals, goal, "mEnvironmentGrid", out grid);
                SelectRow(grid, quiet.EnvironmentId);
                ClickMenu(form, StandardCommands.EditCopy.ToString());
                ClickMenu(form, StandardCommands.EditPaste.ToString());
                Assert.Equal(2, grid.Rows.Count);
                form.Dispose();
            }
        }
    }
}
