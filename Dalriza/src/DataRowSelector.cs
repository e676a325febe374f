using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

/// <summary>
/// An index of a table's rows by the value of one column. It answers a criteria that asks for
/// one value of that column (a single Equal filter) with the rows holding that value.
/// </summary>
public class DataRowSelector : IRecordSelector
{
	private string columnName;
	private DataTable table;
	private Hashtable rows = new Hashtable();

	public DataRowSelector(string columnName, DataTable table)
	{
		this.columnName = columnName;
		UpdateDataTable(table);
	}

	public bool CanSelect(RecordSelectCriteria recordCriteria)
	{
		if (recordCriteria == null || table == null || recordCriteria.FilterCount != 1 || recordCriteria.CriteriaCount != 0)
		{
			return false;
		}
		RecordSelectFilter filter = recordCriteria.GetFilter(0);
		return filter.Operator == RecordFilterOperator.Equal && filter.Value != null
			&& string.Compare(filter.Property, columnName, true) == 0;
	}

	public ICollection Select(RecordSelectCriteria recordCriteria)
	{
		ArrayList found = (ArrayList)rows[recordCriteria.GetFilter(0).Value];
		return found == null ? new ArrayList() : (ArrayList)found.Clone();
	}

	public void UpdateDataTable(DataTable dataTable)
	{
		table = dataTable;
		Rebuild();
	}

	public void Rebuild()
	{
		rows.Clear();
		if (table == null || !table.Columns.Contains(columnName))
		{
			return;
		}
		DataColumn column = table.Columns[columnName];
		foreach (DataRow row in table.Rows)
		{
			if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
			{
				continue;
			}
			object key = row[column];
			ArrayList list = (ArrayList)rows[key];
			if (list == null)
			{
				list = new ArrayList();
				rows[key] = list;
			}
			list.Add(row);
		}
	}

	/// <summary>
	/// A cancelled edit may have put the row's old value back, so the index is built again.
	/// </summary>
	public void EditCancelled(DataRecord record)
	{
		Rebuild();
	}
}
