/*
 * Checks the Dalriza.Record layer on one three-row task table: selecting with a filter and a sort,
 * and undoing and redoing an edit. MakeTable registers the RecordTable with a DatabaseContext and
 * returns that context through out, so each test also receives it.
 */
using System.Collections;
using System.Data;
using Dalriza.Record;
using Xunit;

namespace Achieve.Tests
{
    public class RecordTests
    {
        private class TaskItem : DataRecord
        {
            public TaskItem(DataRow row, IRecordTable table) : base(row, table) { }
            public string Name { get { return (string)DataRow["Name"]; } set { DataRow["Name"] = value; } }
        }

        private static RecordTable MakeTable(out DatabaseContext db)
        {
            db = new DatabaseContext();
            DataTable table = new DataTable("Tasks");
            DataColumn id = table.Columns.Add("Id", typeof(System.Guid));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Priority", typeof(int));
            table.PrimaryKey = new[] { id };
            table.Rows.Add(System.Guid.NewGuid(), "Plan week", 3);
            table.Rows.Add(System.Guid.NewGuid(), "Pay bills", 1);
            table.Rows.Add(System.Guid.NewGuid(), "Call O'Brien", 2);
            table.AcceptChanges();
            // The arguments name the context, the data, a fresh Guid, the table name, the key
            // column Id and TaskItem as the record type.
            RecordTable records = new RecordTable(db, table, System.Guid.NewGuid(), "Tasks", "Id", typeof(TaskItem));
            db.AddTable(records);
            return records;
        }

        [Fact]
        public void RecordSelectCriteriaSelectsAndSortsRecords()
        {
            DatabaseContext db;
            RecordTable table = MakeTable(out db);
            RecordSelectCriteria criteria = new RecordSelectCriteria(true);
            // Priority 3 and 2 pass the filter, and Pay bills, at 1, drops out. Sorting by Name
            // ascending then puts Call O'Brien before Plan week.
            criteria.AddFilter("Priority", RecordFilterOperator.GreaterThanOrEquals, 2);
            criteria.AddSort("Name", true);
            ArrayList found = table.SelectBase(criteria);
            Assert.Equal(2, found.Count);
            Assert.Equal("Call O'Brien", ((TaskItem)found[0]).Name);
            Assert.Equal("Plan week", ((TaskItem)found[1]).Name);

            RecordSelectCriteria byName = new RecordSelectCriteria(true);
            // The value holds an apostrophe, and exactly one match shows it is compared as the
            // whole name.
            byName.AddFilter("Name", RecordFilterOperator.Equals, "Call O'Brien");
            Assert.Single(table.SelectBase(byName));
        }

        [Fact]
        public void RecordEditIsUndoneAndRedone()
        {
            DatabaseContext db;
            RecordTable table = MakeTable(out db);
            RecordSelectCriteria criteria = new RecordSelectCriteria(true);
            criteria.AddFilter("Name", RecordFilterOperator.Equal, "Pay bills");
            TaskItem task = (TaskItem)table.SelectBase(criteria)[0];
            UndoManager manager = new UndoManager();

            task.BeginEdit();
            task.Name = "Pay all bills";
            task.EndEdit();
            // The action is recorded only after EndEdit. Undo must still bring back the pre-edit
            // name, and Redo the edited one.
            manager.RecordAction(new RecordEditAction("Edit task", task));

            manager.Undo();
            Assert.Equal("Pay bills", task.Name);
            manager.Redo();
            Assert.Equal("Pay all bills", task.Name);
        }
    }
}
