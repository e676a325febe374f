/*
 * Exercises DataRecord's outline operations on a small in-memory table, with no window involved.
 * MakeTable builds a three-row DataTable with id, parent and priority columns, wraps it in
 * OutlineTable and registers it with a DatabaseContext. OutlineItem reports a DBNull parent as
 * DataRecord.Id_Null, so top-level rows read as having no parent. Each test performs one move into
 * a CompositeAction and checks that Undo and Redo restore and reapply both the parent and the
 * priorities.
 */
using System;
using System.Data;
using Xunit;

namespace Achieve.Tests
{
    public class OutlineRecordTests
    {
        private class OutlineItem : DataRecord
        {
            public OutlineItem(DataRow row, IRecordTable table) : base(row, table) { }

            /// <summary>
            /// Top-level rows hold DBNull in ParentId; they report DataRecord.Id_Null instead,
            /// which is what the assertions compare against.
            /// </summary>
            public override object ParentId
            {
                get
                {
                    object value = DataRow["ParentId"];
                    return value is DBNull ? (object)DataRecord.Id_Null : value;
                }
            }
        }

        private class OutlineTable : RecordTable
        {
            public OutlineTable(IDataTableSet database, DataTable table)
                : base(database, table, Guid.NewGuid(), table.TableName, "Id", typeof(OutlineItem))
            {
                // The base constructor takes Id as the key column and OutlineItem as the record
                // type, and ParentId is named here as the parent column.
                SetParentColumnName("ParentId");
            }
        }

        /// <summary>
        /// New ids are made for each run; the tests reach rows only through these fields.
        /// </summary>
        private static readonly Guid PlanId = Guid.NewGuid();
        private static readonly Guid BudgetId = Guid.NewGuid();
        private static readonly Guid CostsId = Guid.NewGuid();

        private static OutlineTable MakeTable()
        {
            DatabaseContext db = new DatabaseContext();
            DataTable table = new DataTable("Outline");
            DataColumn id = table.Columns.Add("Id", typeof(Guid));
            table.Columns.Add("ParentId", typeof(Guid));
            table.Columns.Add("Priority", typeof(int));
            table.PrimaryKey = new[] { id };
            // Plan (priority 1) and Budget (2) are top-level; Costs is Plan's only child, with
            // priority 1 under it.
            table.Rows.Add(PlanId, DBNull.Value, 1);
            table.Rows.Add(BudgetId, DBNull.Value, 2);
            table.Rows.Add(CostsId, PlanId, 1);
            // AcceptChanges marks the seeded rows unchanged before the records wrap them.
            table.AcceptChanges();
            OutlineTable records = new OutlineTable(db, table);
            db.AddTable(records);
            return records;
        }

        [Fact]
        public void OutdentedRecordFollowsItsOldParentAndIsUndone()
        {
            OutlineTable table = MakeTable();
            DataRecord plan = table.GetBaseRecordWithId(PlanId);
            DataRecord budget = table.GetBaseRecordWithId(BudgetId);
            DataRecord costs = table.GetBaseRecordWithId(CostsId);
            Assert.True(costs.CanOutdent);
            Assert.Equal(1, costs.GetOutlineLevel(false));

            CompositeAction action = new CompositeAction("Outdent");
            costs.Outdent(action);

            Assert.Equal(DataRecord.Id_Null, costs.ParentId);
            Assert.False(costs.CanOutdent);
            Assert.Equal(0, costs.GetOutlineLevel(false));
            // Costs moves out to sit right after its old parent: Plan stays 1, Costs becomes 2,
            // and Budget is pushed from 2 to 3.
            Assert.Equal(1, plan.GetPriority());
            Assert.Equal(2, costs.GetPriority());
            Assert.Equal(3, budget.GetPriority());

            action.Undo();
            Assert.Equal(PlanId, costs.ParentId);
            Assert.True(plan.EqualId(costs.ParentRecord));
            // Undo puts Costs back under Plan at priority 1 and returns Budget to 2.
            Assert.Equal(1, costs.GetPriority());
            Assert.Equal(2, budget.GetPriority());

            action.Redo();
            Assert.Equal(DataRecord.Id_Null, costs.ParentId);
            Assert.Equal(2, costs.GetPriority());
            Assert.Equal(3, budget.GetPriority());
        }

        [Fact]
        public void MovedUpRecordSwapsPlacesAndIsUndone()
        {
            OutlineTable table = MakeTable();
            DataRecord plan = table.GetBaseRecordWithId(PlanId);
            DataRecord budget = table.GetBaseRecordWithId(BudgetId);

            CompositeAction action = new CompositeAction("Move up");
            // MoveUp takes the record to swap with: Budget goes from 2 to 1 and Plan from 1 to 2.
            budget.MoveUp(plan, action);
            Assert.Equal(1, budget.GetPriority());
            Assert.Equal(2, plan.GetPriority());

            action.Undo();
            Assert.Equal(2, budget.GetPriority());
            Assert.Equal(1, plan.GetPriority());
        }
    }
}
