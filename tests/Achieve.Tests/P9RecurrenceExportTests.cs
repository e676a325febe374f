using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Jobs 27 and 45 revisited (skip recurrence), driven from the main window.
    /// </summary>
    public class P9RecurrenceExportTests
    {
        // Job 27: a task recurring weekly on Mondays; in the task list, Actions > Skip Recurrence moves
        // it to the next Monday (its end as far), and Undo puts it back.
        [Fact]
        public void TaskList_SkipRecurrence_MovesTheTaskToItsNextOccurrence()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Team meeting notes";
            task.TargetStartDate = new DateTime(2030, 3, 4);
            task.TargetEndDate = new DateTime(2030, 3, 6);
            task.BinRecurrenceData = new RecurrenceRule(task.TargetStartDate).ToBytes();
            task.IsRecurring = true;
            using (MainForm2 main = Show(model))
            {
                Form list = (Form)OpenOn(main, Commands.ViewGotoTasks, DocumentViewContainerId.Tasks, task.TaskId).Parent;
                ClickMenu(list, Commands.ActionsSkipRecurrence.ToString());

                Assert.Equal(new DateTime(2030, 3, 11), task.TargetStartDate);
                Assert.Equal(new DateTime(2030, 3, 13), task.TargetEndDate);
                model.UndoManager.Undo();
                Assert.Equal(new DateTime(2030, 3, 4), task.TargetStartDate);
            }
        }
    }
}
