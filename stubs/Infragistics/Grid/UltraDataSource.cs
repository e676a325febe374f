// Working replacement written from this project's callers: an in-memory data source of named columns
// and rows that a grid or drop-down binds to through its DataTable.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>A column of the data source.</summary>
	public class UltraDataColumn
	{
		public UltraDataColumn(string key) { Key = key; DataType = typeof(string); }
		public string Key { get; set; }
		public Type DataType { get; set; }
		/// <summary>The value a new row starts with in this column.</summary>
		public object DefaultValue { get; set; }
		public Infragistics.Win.DefaultableBoolean ReadOnly { get; set; }
	}

	/// <summary>A row of the data source, made from key and value pairs.</summary>
	public class UltraDataRow
	{
		private object[] keysAndValues;
		public UltraDataRow(object[] keysAndValues) { this.keysAndValues = keysAndValues == null ? new object[0] : keysAndValues; }
		internal object[] KeysAndValues { get { return keysAndValues; } }
	}

	/// <summary>The columns of the data source's band.</summary>
	public class UltraDataColumnsCollection : IEnumerable
	{
		private UltraDataSource owner;
		private ArrayList columns = new ArrayList();
		internal UltraDataColumnsCollection(UltraDataSource owner) { this.owner = owner; }
		public int Count { get { return columns.Count; } }
		public UltraDataColumn this[int index] { get { return (UltraDataColumn)columns[index]; } }
		public UltraDataColumn Add(string key)
		{
			UltraDataColumn column = new UltraDataColumn(key);
			Add(column);
			return column;
		}
		internal void Add(UltraDataColumn column)
		{
			columns.Add(column);
			owner.ColumnAdded(column);
		}
		public void AddRange(object[] newColumns)
		{
			foreach (UltraDataColumn column in newColumns)
				Add(column);
		}
		public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }
	}

	/// <summary>The band of the data source: its columns.</summary>
	public class UltraDataBand
	{
		private UltraDataColumnsCollection columns;
		internal UltraDataBand(UltraDataSource owner) { columns = new UltraDataColumnsCollection(owner); }
		public string Key { get; set; }
		public UltraDataColumnsCollection Columns { get { return columns; } }
	}

	/// <summary>The rows of the data source.</summary>
	public class UltraDataRowsCollection : IEnumerable
	{
		private UltraDataSource owner;
		private ArrayList rows = new ArrayList();
		internal UltraDataRowsCollection(UltraDataSource owner) { this.owner = owner; }
		public int Count { get { return rows.Count; } }
		public UltraDataRow this[int index] { get { return (UltraDataRow)rows[index]; } }
		public void Add(UltraDataRow row)
		{
			rows.Add(row);
			owner.RowAdded(row);
		}
		public void AddRange(object[] newRows)
		{
			foreach (UltraDataRow row in newRows)
				Add(row);
		}
		public IEnumerator GetEnumerator() { return rows.GetEnumerator(); }
	}

	/// <summary>A data source kept in memory; it lists its rows through a DataTable.</summary>
	public class UltraDataSource : Component, IListSource, ISupportInitialize
	{
		private DataTable table = new DataTable("Band 0");
		private UltraDataBand band;
		private UltraDataRowsCollection rows;

		public UltraDataSource()
		{
			band = new UltraDataBand(this);
			rows = new UltraDataRowsCollection(this);
		}

		public UltraDataSource(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public UltraDataBand Band { get { return band; } }
		public UltraDataRowsCollection Rows { get { return rows; } }

		internal void ColumnAdded(UltraDataColumn column)
		{
			if (!table.Columns.Contains(column.Key))
			{
				System.Data.DataColumn dataColumn = table.Columns.Add(column.Key, column.DataType);
				if (column.DefaultValue != null)
					dataColumn.DefaultValue = column.DefaultValue;
				dataColumn.ReadOnly = column.ReadOnly == Infragistics.Win.DefaultableBoolean.True;
			}
		}

		/// <summary>Adds the row's values to the columns its keys name; keys that name no column are skipped.</summary>
		internal void RowAdded(UltraDataRow row)
		{
			DataRow dataRow = table.NewRow();
			object[] pairs = row.KeysAndValues;
			for (int i = 0; i + 1 < pairs.Length; i += 2)
			{
				string key = pairs[i] as string;
				if (key != null && table.Columns.Contains(key))
					dataRow[key] = pairs[i + 1] == null ? DBNull.Value : pairs[i + 1];
			}
			table.Rows.Add(dataRow);
		}

		bool IListSource.ContainsListCollection { get { return false; } }
		IList IListSource.GetList() { return table.DefaultView; }

		public void BeginInit() { }
		public void EndInit() { }
	}
}
