/*
 * Tests the record grid against a small data-table-backed record list. MakeTable builds a
 * three-row task table, and TaskList wraps its DataView so that each row becomes a TaskItem whose
 * properties read and write that row. The read-only and outline subclasses only change one flag
 * each, which selects the list behaviour a test needs. Each test binds a fresh list, either to a
 * new RecordGrid or directly, so no state is shared between tests.
 */
using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Achieve.Tests
{
    public class RecordGridTests
    {
        private class TaskItem : DataRecord
        {
            public TaskItem(DataRowView row, DataViewRecordList owner) : base(row, owner) { }
            /// <summary>
            /// Both properties go through the row, so a grid edit shows up here once it is
            /// committed; the casts assume non-null values, which every row from MakeTable has.
            /// </summary>
            public string Name { get { return (string)DataRow["Name"]; } set { DataRow["Name"] = value; } }
            public int Priority { get { return (int)DataRow["Priority"]; } set { DataRow["Priority"] = value; } }
        }

        private class TaskList : DataViewRecordList
        {
            public TaskList(DataTable table) { SetDataView(new DataView(table)); }
            /// <summary>
            /// Each row of the view is wrapped as a TaskItem, and the tests cast records from the
            /// grid and the list back to that type.
            /// </summary>
            protected override DataRecord CreateRecord(DataRowView row) { return new TaskItem(row, this); }
            protected override Type GetRecordComponentType() { return typeof(TaskItem); }
        }

        /// <summary>
        /// Overrides only IsReadOnly; the sorting test uses it to check ordering on a list that
        /// reports itself read-only.
        /// </summary>
        private class ReadOnlyTaskList : TaskList
        {
            public ReadOnlyTaskList(DataTable table) : base(table) { }
            public override bool IsReadOnly { get { return true; } }
        }

        /// <summary>
        /// Turning on SupportsParentChildRelationships is what lets the grid treat rows as an
        /// outline for indent and outdent.
        /// </summary>
        private class OutlineTaskList : TaskList
        {
            public OutlineTaskList(DataTable table) : base(table) { }
            public override bool SupportsParentChildRelationships { get { return true; } }
        }

        private static DataTable MakeTable()
        {
            DataSet data = new DataSet("Plan");
            DataTable table = data.Tables.Add("Tasks");
            DataColumn id = table.Columns.Add("Id", typeof(Guid));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Priority", typeof(int));
            // The primary key on Id lets the edit test find the edited row again with Rows.Find.
            table.PrimaryKey = new[] { id };
            table.Rows.Add(Guid.NewGuid(), "Plan week", 3);
            table.Rows.Add(Guid.NewGuid(), "Pay bills", 1);
            table.Rows.Add(Guid.NewGuid(), "Call the bank", 2);
            // Accepting the changes leaves the three rows unchanged before any list sees them, so
            // the only change later is the test's own edit.
            table.AcceptChanges();
            return table;
        }

        // The record grid shows a record list, one row per record, each row's cells
        // holding the record's values and the row giving back its record.
        [Fact]
        public void RecordGridShowsARecordList()
        {
            TaskList list = new TaskList(MakeTable());
            using (RecordGrid grid = new RecordGrid())
            {
                grid.SetDataSource(list);

                Assert.Equal(3, grid.Rows.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    UltraGridRow row = grid.Rows[i];
                    TaskItem record = (TaskItem)grid.GetRecord(row);
                    // The row must give back the very record the list holds, not an equal copy.
                    Assert.Same(list[i], record);
                    Assert.Equal(record.Name, row.Cells["Name"].Value);
                    Assert.Equal(record.Priority, row.Cells["Priority"].Value);
                }
            }
        }

        // A cell edited in the grid reaches the record and its data row.
        [Fact]
        public void EditedCellReachesTheRecord()
        {
            DataTable table = MakeTable();
            TaskList list = new TaskList(table);
            using (RecordGrid grid = new RecordGrid())
            {
                grid.SetDataSource(list);
                UltraGridRow row = grid.Rows[1];
                TaskItem record = (TaskItem)grid.GetRecord(row);

                row.Cells["Name"].Value = "Pay all bills";
                // Commits the pending cell value to the bound list; the checks below read the
                // record and the table, not the cell.
                grid.UpdateData();

                Assert.Equal("Pay all bills", record.Name);
                Assert.Equal("Pay all bills", table.Rows.Find(record.DataRow["Id"])["Name"]);
            }
        }

        // A read-only record list sorted by a column lists its records in that order.
        [Fact]
        public void ReadOnlyListSortsByColumn()
        {
            DataTable table = MakeTable();
            table.Columns.Add("RecordID", typeof(int));
            for (int i = 0; i < table.Rows.Count; i++)
                table.Rows[i]["RecordID"] = table.Rows.Count - i;
            table.AcceptChanges();
            ReadOnlyTaskList list = new ReadOnlyTaskList(table);

            list.SetCustomSorting("Name", true, null, false, null, false, null, false, new System.Collections.ArrayList());

            // The table holds Plan week, Pay bills, Call the bank; sorting by Name reverses that
            // into alphabetical order.
            Assert.Equal("Call the bank", ((TaskItem)list[0]).Name);
            Assert.Equal("Pay bills", ((TaskItem)list[1]).Name);
            Assert.Equal("Plan week", ((TaskItem)list[2]).Name);
        }

        // Page Up on the second row reaches the first row; Page Down on the second-last
        // row reaches the last.
        [Fact]
        public void PageKeysReachTheFirstAndLastRows()
        {
            TaskList list = new TaskList(MakeTable());
            // OnKeyDown is protected on Control, so it is called through reflection to feed keys
            // to the grid without focus or a shown window.
            System.Reflection.MethodInfo keyDown = typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            using (RecordGrid grid = new RecordGrid())
            {
                grid.SetDataSource(list);
                grid.ActiveRow = grid.Rows[1];
                // With three rows, Page Up from row 1 must stop at row 0 rather than run past the
                // top.
                keyDown.Invoke(grid, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.PageUp) });
                Assert.Same(grid.Rows[0], grid.ActiveRow);

                grid.ActiveRow = grid.Rows[1];
                keyDown.Invoke(grid, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.PageDown) });
                Assert.Same(grid.Rows[2], grid.ActiveRow);
            }
        }

        // A top-level row of an outline has no parent to move up to, so it cannot be
        // outdented, even with a row above it; that row above lets it be indented under it.
        [Fact]
        public void TopLevelRowCannotBeOutdentedButCanBeIndentedUnderTheRowAbove()
        {
            using (RecordGrid grid = new RecordGrid())
            {
                grid.SetDataSource(new OutlineTaskList(MakeTable()));
                // Row 1 is top level with row 0 above it, so outdenting has no parent to leave
                // while indenting has a row to go under.
                grid.ActiveRow = grid.Rows[1];
                Assert.False(grid.CanOutdentRow());
                Assert.True(grid.CanIndentRowStub());
            }
        }
    }
}
