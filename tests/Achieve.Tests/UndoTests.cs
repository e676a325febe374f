/*
 * Records one property edit with UndoManager through a PropertyUndoAction, then checks that Undo
 * brings back the old value and Redo the new one.
 */
using System.Reflection;
using Xunit;

namespace Achieve.Tests
{
    public class UndoTests
    {
        private class Item
        {
            public string Title { get; set; }
        }

        [Fact]
        public void UndoManagerUndoesAndRedoesAPropertyEdit()
        {
            Item item = new Item { Title = "before" };
            PropertyInfo property = typeof(Item).GetProperty("Title");
            UndoManager manager = new UndoManager();

            // The action is recorded before the assignment, so the value it has to restore is
            // "before".
            manager.RecordAction(new PropertyUndoAction("Edit title", item, property));
            item.Title = "after";

            Assert.True(manager.CanUndo);
            manager.Undo();
            Assert.Equal("before", item.Title);
            Assert.True(manager.CanRedo);
            manager.Redo();
            Assert.Equal("after", item.Title);
        }
    }
}
