/*
 * Checks that an UndoableTaskEdit recorded before a task is changed lets UndoManager take the
 * task's status and percent back, and then forward again.
 */
using Dalriza.Achieve.PTA;
using Xunit;

namespace Achieve.Tests
{
    public class OutlineUndoTests
    {
        [Fact]
        public void UndoableTaskEditPutsTheTaskBackAndRedoes()
        {
            ProjectDataSet database = new ProjectDataSet();
            TaskRecord task = new TaskRecord(database);
            task.Status = TaskStatus.InProgress;
            task.PercentCompleted = 40;

            UndoManager undo = new UndoManager();
            // The edit is recorded before the changes below, so the in-progress, 40 percent state
            // is the one Undo must bring back.
            undo.RecordAction(new UndoableTaskEdit("Complete task", task));
            task.Status = TaskStatus.Completed;
            task.PercentCompleted = 100;

            undo.Undo();
            Assert.Equal(TaskStatus.InProgress, task.Status);
            Assert.Equal(40, task.PercentCompleted);

            undo.Redo();
            Assert.Equal(TaskStatus.Completed, task.Status);
            Assert.Equal(100, task.PercentCompleted);
        }
    }
}
