/*
 * Stores a FilterShortcutSet in a ShortcutRecord, reads it back through the record collection and
 * copies it into a new set. Slots 1 and 9 keep their Guids, and an unused slot reads back as
 * Guid.Empty both on the record and in the restored set.
 */
using System;
using System.Collections;
using Xunit;

namespace Achieve.Tests
{
    public class FilterShortcutTests
    {
        [Fact]
        public void FilterShortcutsAreStoredAndReadBack()
        {
            ProjectDataSet database = new ProjectDataSet();
            Guid first = Guid.NewGuid();
            Guid ninth = Guid.NewGuid();
            FilterShortcutSet shortcuts = new FilterShortcutSet();
            shortcuts.Set(first, 1);
            shortcuts.Set(ninth, 9);

            ShortcutRecord record = new ShortcutRecord(database);
            record.LoadShortcuts(shortcuts);

            ShortcutRecordCollection list = new ShortcutRecordCollection(database, null);
            // The whole set is held in one record, not one record per slot.
            ArrayList stored = list.SelectRecords(null);
            Assert.Single(stored);
            ShortcutRecord read = (ShortcutRecord)stored[0];
            Assert.Equal(first, read.FilterShortcut1);
            Assert.Equal(Guid.Empty, read.FilterShortcut5);
            Assert.Equal(ninth, read.FilterShortcut9);

            FilterShortcutSet restored = new FilterShortcutSet();
            read.SaveShortcuts(restored);
            Assert.Equal(first, restored.Get(1));
            Assert.Equal(Guid.Empty, restored.Get(2));
            Assert.Equal(ninth, restored.Get(9));
        }
    }
}
