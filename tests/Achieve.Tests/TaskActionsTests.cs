/*
 * Tests for the task list's Actions menu. Each test builds a project with two tasks, opens the
 * list with both tasks selected, clicks a menu command and checks the records, then undoes the
 * change. NewShed fills the wood and nails fields that OpenList and the assertions use, so it must
 * run first in each test. xUnit makes a new class instance per test, so these fields are never
 * shared between tests.
 */
using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The task list's Actions menu groups the selected tasks and sets their context.
    /// </summary>
    public class TaskActionsTests
    {
        /// <summary>
        /// Set by NewShed; both tasks belong to the same project and have no parent task at the
        /// start.
        /// </summary>
        private TaskRecord wood;
        private TaskRecord nails;

        private DocumentModel NewShed()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity shed = new ProjectEntity(db);
            shed.Name = "Build shed";
            wood = new TaskRecord(db);
            wood.Name = "Buy wood";
            wood.ProjectId = shed.ProjectId;
            nails = new TaskRecord(db);
            nails.Name = "Buy nails";
            nails.ProjectId = shed.ProjectId;
            return model;
        }

        private static Form OpenList(AchieveMainForm main, TaskRecord first, TaskRecord second)
        {
            // Opens the task list at the first task through the Go to Tasks command and takes the
            // view's parent as the list form.
            Form list = (Form)OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, first.TaskId).Parent;
            RecordGrid grid = Find<RecordGrid>(list);
            // Adds the second task's row to the grid selection, so both tasks are selected when a
            // menu command runs.
            grid.FindRowById(second.TaskId, grid.Rows, true).Selected = true;
            return list;
        }

        // Actions > Group Tasks puts the selected tasks under a new task of their project and opens
        // its form; Undo takes them out again.
        [Fact]
        public void TaskList_GroupTasksPutsTheSelectedTasksUnderANewTask()
        {
            DocumentModel model = NewShed();
            using (AchieveMainForm main = Show(model))
            {
                Form list = OpenList(main, wood, nails);
                ClickMenu(list, Commands.TaskActionsGroup.ToString());
                // The new group task is reached through wood's parent. Nails must point at the
                // same task id, and the group must share the tasks' project.
                TaskRecord group = wood.ParentTask;
                Assert.NotNull(group);
                Assert.Equal(group.TaskId, nails.ParentTaskId);
                Assert.Equal(wood.ProjectId, group.ProjectId);
                TaskRecordForm form = Opened<TaskRecordForm>();
                Assert.NotNull(form);
                Assert.Equal(group.TaskId, form.RecordId);
                form.Dispose();
                // One Undo reverses the whole grouping, so both tasks lose their parent.
                model.UndoManager.Undo();
                Assert.Null(wood.ParentTask);
                Assert.Null(nails.ParentTask);
            }
        }

        // Actions > Set Context: the context picked in the keyword picker goes to every selected task.
        [Fact]
        public void TaskList_SetContextGivesTheSelectedTasksThePickedContext()
        {
            DocumentModel model = NewShed();
            // This keyword string supplies the contexts the picker lists. The handler below checks
            // Errands by its index in that list and confirms with OK.
            model.Options.Keywords = "Errands; Home";
            using (AchieveMainForm main = Show(model))
            {
                Form list = OpenList(main, wood, nails);
                // The answer is set up before the click because the picker opens while the command
                // runs.
                Answer<KeywordEditorDialog>(dialog =>
                {
                    CheckedListBox contexts = Find<CheckedListBox>(dialog);
                    contexts.SetItemChecked(contexts.Items.IndexOf("Errands"), true);
                    dialog.DialogResult = DialogResult.OK;
                });
                ClickMenu(list, Commands.ActionsSetContext.ToString());
                Assert.Equal("Errands", wood.Keywords);
                Assert.Equal("Errands", nails.Keywords);
                model.UndoManager.Undo();
                // After Undo the keyword may be null or empty, and either counts as no context.
                Assert.True(string.IsNullOrEmpty(wood.Keywords));
            }
        }
    }
}
