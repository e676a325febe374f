using System;
using System.Data;

/// <summary>
/// Tells which record of a table changed and how; a detail record's change also carries its
/// parent id, and a master or detail change the origin of the change.
/// </summary>
public class RecordChangeArgs : EventArgs
{
	private DataRecord record;
	private DataRowAction action;
	private object parentId;
	private int originId;

	public RecordChangeArgs(DataRecord record, DataRowAction action)
		: this(record, action, null, 0)
	{
	}

	public RecordChangeArgs(DataRecord record, DataRowAction action, int originId)
		: this(record, action, null, originId)
	{
	}

	public RecordChangeArgs(DataRecord record, DataRowAction action, object parentId, int originId)
	{
		this.record = record;
		this.action = action;
		this.parentId = parentId;
		this.originId = originId;
	}

	public DataRecord GetRecord()
	{
		return record;
	}

	public DataRowAction GetAction()
	{
		return action;
	}

	public object GetParentId()
	{
		return parentId;
	}

	public int GetOriginId()
	{
		return originId;
	}
}
