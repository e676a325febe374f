using System;

public partial class DataRecord
{
	/// <summary>
	/// Makes the data the records of this record's row share (see GetSharedRecordData); null
	/// when the record keeps none.
	/// </summary>
	public virtual object CreateSharedRecordData()
	{
		return null;
	}

	/// <summary>
	/// The data shared by every record of this row, kept by the database's record store.
	/// </summary>
	protected virtual object GetSharedRecordData()
	{
		DatabaseContext database = (recordTable == null) ? null : recordTable.Database as DatabaseContext;
		if (database == null)
		{
			return null;
		}
		return database.Strategy.GetRecordData(this);
	}

	/// <summary>
	/// Writes values the record keeps aside into its row; called for each record before the
	/// data set is written.
	/// </summary>
	public virtual void PrepareForSave()
	{
	}

	/// <summary>
	/// The record directly above this one in the outline, which may be of another table.
	/// </summary>
	public virtual DataRecord ImmediateAncestorRecord
	{
		get { return ParentRecord; }
	}

	/// <summary>
	/// Inside BeginRecordDataUpdate / EndRecordDataUpdate.
	/// </summary>
	public bool IsInRecordDataUpdate
	{
		get { return dataUpdateLevel > 0; }
	}
}
