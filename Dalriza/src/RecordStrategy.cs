using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

/// <summary>
/// The record store of a database: makes one record object per data row, keeps it for the
/// row, and answers lookups and selects of a RecordTable with those records.
/// </summary>
public class RecordStrategy
{
	/// <summary>
	/// Makes the record object for a row of a table.
	/// </summary>
	public delegate DataRecord RecordLink(DataRow row, IRecordTable table);

	private Hashtable records = new Hashtable();
	private Hashtable sharedData = new Hashtable();
	private Hashtable sharedDataRecords = new Hashtable();

	public DataRecord GetRecord(DataRow row)
	{
		return (DataRecord)records[row];
	}

	/// <summary>
	/// Makes a record for the row through the link, or else through the record class's
	/// (DataRow, IRecordTable) constructor; with store the record is kept for the row.
	/// </summary>
	public DataRecord CreateRecord(DataRow row, Type recordClass, RecordLink link, IRecordTable table, bool store)
	{
		DataRecord record = null;
		if (link != null)
		{
			record = link(row, table);
		}
		else if (recordClass != null)
		{
			ConstructorInfo ctor = recordClass.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
				null, new Type[] { typeof(DataRow), typeof(IRecordTable) }, null);
			if (ctor != null)
			{
				record = (DataRecord)ctor.Invoke(new object[] { row, table });
			}
			else
			{
				record = (DataRecord)Activator.CreateInstance(recordClass, true);
			}
		}
		if (record == null)
		{
			record = new DataRecord(row, table);
		}
		if (record.DataRow == null)
		{
			record.Attach(row, table);
		}
		if (store)
		{
			records[row] = record;
		}
		return record;
	}

	private DataRecord RecordFor(DataRow row, IRecordTable table, Type recordClass, RecordLink link)
	{
		DataRecord record = GetRecord(row);
		if (record == null)
		{
			record = CreateRecord(row, recordClass, link, table, true);
		}
		return record;
	}

	public DataRecord GetRecordWithId(IRecordTable table, string keyName, object id, Type recordClass, RecordLink link)
	{
		DataRow row = table.FindRowByPrimaryKey(table.Table, id);
		if (row == null)
		{
			return null;
		}
		return RecordFor(row, table, recordClass, link);
	}

	/// <summary>
	/// The records of the table's rows that the criteria selects, in its sort order; a null
	/// criteria selects all rows.
	/// </summary>
	public ArrayList Select(IRecordTable table, RecordSelectCriteria rsc, Type recordClass, RecordLink link)
	{
		DataRow[] rows = rsc == null ? table.Table.Select() : table.Table.Select(rsc.GetFilterExpression(), rsc.GetSortExpression());
		ArrayList list = new ArrayList(rows.Length);
		foreach (DataRow row in rows)
		{
			list.Add(RecordFor(row, table, recordClass, link));
		}
		return list;
	}

	public ArrayList GetAllTableRecords(IRecordTable table, Type recordClass, RecordLink link)
	{
		return Select(table, null, recordClass, link);
	}

	/// <summary>
	/// Copies a record from another table into this one as a new row and gives its record.
	/// </summary>
	public DataRecord ImportRecord(DataRecord source, IRecordTable table, Type recordClass, RecordLink link, bool signalNewRecord)
	{
		if (source == null || source.DataRow == null)
		{
			return null;
		}
		DataRow row = table.Table.NewRow();
		foreach (DataColumn column in table.Table.Columns)
		{
			if (source.DataRow.Table.Columns.Contains(column.ColumnName))
			{
				row[column] = source.DataRow[column.ColumnName];
			}
		}
		if (signalNewRecord)
		{
			table.BeginAddingNewRecord();
		}
		try
		{
			table.Table.Rows.Add(row);
		}
		finally
		{
			if (signalNewRecord)
			{
				table.CompleteAddingNewRecord();
			}
		}
		return RecordFor(row, table, recordClass, link);
	}

	/// <summary>
	/// The data the records of one row share, whichever list made them: made on the first call
	/// by the record's CreateSharedRecordData and kept for the row. Null for a record without a
	/// row or one that keeps no shared data.
	/// </summary>
	public object GetRecordData(DataRecord record)
	{
		if (record == null || record.DataRow == null)
		{
			return null;
		}
		object data = sharedData[record.DataRow];
		if (data == null)
		{
			data = record.CreateSharedRecordData();
			if (data != null)
			{
				sharedData[record.DataRow] = data;
				sharedDataRecords[record.DataRow] = record;
			}
		}
		return data;
	}

	/// <summary>
	/// Lets one record of every row with a kept record or shared data write its pending values
	/// into the row, before the data set is written.
	/// </summary>
	public void PrepareForSave()
	{
		Hashtable rows = new Hashtable(sharedDataRecords);
		foreach (DictionaryEntry entry in records)
		{
			rows[entry.Key] = entry.Value;
		}
		foreach (DictionaryEntry entry in rows)
		{
			DataRow row = (DataRow)entry.Key;
			if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
			{
				((DataRecord)entry.Value).PrepareForSave();
			}
		}
	}

	/// <summary>
	/// Forgets every kept record and shared data, as when the data set is replaced.
	/// </summary>
	public void Clear()
	{
		records.Clear();
		sharedData.Clear();
		sharedDataRecords.Clear();
	}
}
