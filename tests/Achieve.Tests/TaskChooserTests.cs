/*
 * Checks that TaskChooserState lists only open tasks, ranked by priority weight. The tasks are
 * added with priorities 205, 5 and 110, in that order, plus one completed task. The chooser must
 * return A (5), B (110) and C (205) and leave out the completed task. The first entry must also
 * score higher than the second.
 */
using Dalriza.Achieve.PTA;
using Xunit;

namespace Achieve.Tests
{
    public class TaskChooserTests
    {
        private static TaskRecord AddTask(ProjectDataSet database, string name, int priority, TaskStatus status)
        {
            TaskRecord task = new TaskRecord(database);
            task.Name = name;
            task.Priority = priority;
            task.Status = status;
            return task;
        }

        [Fact]
        public void ChooserRanksOpenTasksByTheirPriorityWeight()
        {
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            AddTask(database, "C task", 205, TaskStatus.NotStarted);
            AddTask(database, "A task", 5, TaskStatus.NotStarted);
            AddTask(database, "B task", 110, TaskStatus.NotStarted);
            AddTask(database, "Done task", 1, TaskStatus.Completed);

            TaskChooserState chooser = new TaskChooserState(document, new TaskChooserOptions());

            // The completed task is dropped, which leaves 3 of the 4 tasks.
            Assert.Equal(3, chooser.Count);
            // Entries come back untyped and are cast to TaskChooserEntry to read Name and
            // EntryScore.
            Assert.Equal("A task", ((TaskChooserEntry)chooser[0]).Name);
            Assert.Equal("B task", ((TaskChooserEntry)chooser[1]).Name);
            Assert.Equal("C task", ((TaskChooserEntry)chooser[2]).Name);
            Assert.True(((TaskChooserEntry)chooser[0]).EntryScore > ((TaskChooserEntry)chooser[1]).EntryScore);
        }
    }
}
