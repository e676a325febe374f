using System;
using System.Collections;
using System.Data;

/// <summary>
/// Base of a document's database: holds its DataSet, the record tables over its DataTables and
/// the record store, and loads a DataSet with the file's format version.
/// </summary>
public partial class DatabaseContext : IDataTableSet
{
	/// <summary>
	/// The format version written by this program.
	/// </summary>
	public const int FileVersionMajor = 14;
	public const int FileVersionMinor = 0;

	private const string VersionMajorKey = "FileVersionMajor";
	private const string VersionMinorKey = "FileVersionMinor";

	protected DataSet dataSet;
	private ArrayList tables = new ArrayList();
	private RecordStrategy strategy = new RecordStrategy();
	private bool dirty;

	public DataSet GetDataSet()
	{
		if (dataSet != null)
		{
			dataSet.ExtendedProperties[VersionMajorKey] = FileVersionMajor;
			dataSet.ExtendedProperties[VersionMinorKey] = FileVersionMinor;
		}
		return dataSet;
	}

	public bool IsDirty
	{
		get { return dirty; }
	}

	public void SetDirty()
	{
		dirty = true;
	}

	public void ClearDirty()
	{
		dirty = false;
	}

	public RecordStrategy Strategy
	{
		get { return strategy; }
	}

	/// <summary>
	/// Lets the records write the values they keep aside into their rows; call before the data
	/// set is written.
	/// </summary>
	public void PrepareForSave()
	{
		strategy.PrepareForSave();
	}

	public int TableCount
	{
		get { return tables.Count; }
	}

	public IRecordTable GetTable(int index)
	{
		return (IRecordTable)tables[index];
	}

	public IRecordTable GetTable(string name)
	{
		foreach (IRecordTable table in tables)
		{
			if (table.Name == name)
			{
				return table;
			}
		}
		return null;
	}

	public void AddTable(IRecordTable table)
	{
		tables.Add(table);
	}

	/// <summary>
	/// Takes the DataSet of an opened file: the version it was written with is read from its
	/// extended properties (a value of -1 or none counts as the oldest version).
	/// </summary>
	public void LoadDataSet(DataSet ds)
	{
		int previousMajor = ReadVersion(ds, VersionMajorKey);
		int previousMinor = ReadVersion(ds, VersionMinorKey);
		PreDataSetLoad(ds, previousMajor, previousMinor, FileVersionMajor, FileVersionMinor);
		SetDataSet(ds);
		PostDataSetLoad(FileVersionMajor, previousMajor, FileVersionMinor, previousMinor);
		dirty = false;
	}

	private static int ReadVersion(DataSet ds, string key)
	{
		object value = ds.ExtendedProperties[key];
		if (value == null)
		{
			return 0;
		}
		int version = Convert.ToInt32(value);
		return version < 0 ? 0 : version;
	}

	protected virtual void SetDataSet(DataSet value)
	{
		dataSet = value;
		ResetTableCache();
	}

	/// <summary>
	/// Drops the records kept for the rows of the old data.
	/// </summary>
	protected void ResetTableCache()
	{
		strategy.Clear();
	}

	protected virtual void PreDataSetLoad(DataSet ds, int previousFileVersionMajor, int previousFileVersionMinor, int fileVersionMajor, int fileVersionMinor)
	{
	}

	protected virtual void PostDataSetLoad(int fileVersionMajor, int previousFileVersionMajor, int fileVersionMinor, int previousFileVersionMinor)
	{
	}
}
