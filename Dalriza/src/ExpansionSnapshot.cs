using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

/// <summary>
/// The expansion state of a grid's rows, kept across a regroup or rebuild of the rows. Group-by
/// rows are known by the path of their group values, record rows by their record id; Apply
/// expands or collapses the rows it finds again and leaves new rows as they are.
/// </summary>
public class ExpansionSnapshot
{
	private Hashtable expandedRows = new Hashtable();

	public void Capture(RowsCollection rows)
	{
		expandedRows.Clear();
		Capture(rows, string.Empty);
	}

	public void Apply(RowsCollection rows)
	{
		Apply(rows, string.Empty);
	}

	private void Capture(RowsCollection rows, string path)
	{
		if (rows == null)
			return;
		foreach (UltraGridRow row in rows)
		{
			object key = GetKey(row, path);
			if (key == null)
				continue;
			expandedRows[key] = row.Expanded;
			RowsCollection children = GetChildRows(row);
			if (children != null)
				Capture(children, key.ToString());
		}
	}

	private void Apply(RowsCollection rows, string path)
	{
		if (rows == null)
			return;
		foreach (UltraGridRow row in rows)
		{
			object key = GetKey(row, path);
			if (key == null)
				continue;
			if (expandedRows.ContainsKey(key))
				row.Expanded = (bool)expandedRows[key];
			RowsCollection children = GetChildRows(row);
			if (children != null)
				Apply(children, key.ToString());
		}
	}

	private static object GetKey(UltraGridRow row, string path)
	{
		UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
		if (groupByRow != null)
		{
			string column = groupByRow.Column != null ? groupByRow.Column.Key : string.Empty;
			return path + "/" + column + "=" + Convert.ToString(groupByRow.Value);
		}
		DataRecord record = row.ListObject as DataRecord;
		if (record != null && DataRecord.IsValidId(record.RecordId))
			return record.RecordId;
		return null;
	}

	private static RowsCollection GetChildRows(UltraGridRow row)
	{
		UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
		return groupByRow != null ? groupByRow.Rows : null;
	}
}
