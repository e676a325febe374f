using System;

/// <summary>
/// The record a grid edit is about, as RecordGrid hands it to its validating and validated
/// handlers: for an insert also the sibling it was placed by, the undoable insert action and the
/// column to edit first. A validating handler can cancel the edit or mark it completed.
/// </summary>
public class ContextArgs : EventArgs
{
	private DataRecord record;
	private DataRecord sibling;
	private IUndoableAction action;
	private string columnKey;
	private bool inserting;
	private bool cancelled;
	private bool completed;

	public ContextArgs(DataRecord record) : this(record, null, null)
	{
	}

	public ContextArgs(DataRecord record, DataRecord sibling, IUndoableAction action)
	{
		this.record = record;
		this.sibling = sibling;
		this.action = action;
	}

	public DataRecord GetRecord()
	{
		return record;
	}

	public DataRecord GetSibling()
	{
		return sibling;
	}

	public IUndoableAction GetAction()
	{
		return action;
	}

	public string GetColumnKey()
	{
		return columnKey;
	}

	public void SetColumnKey(string value)
	{
		columnKey = value;
	}

	public bool IsInserting()
	{
		return inserting;
	}

	public void SetInserting(bool value)
	{
		inserting = value;
	}

	public bool IsCancelled()
	{
		return cancelled;
	}

	public void SetCancelled(bool value)
	{
		cancelled = value;
	}

	public bool IsCompleted()
	{
		return completed;
	}

	public void SetCompleted(bool value)
	{
		completed = value;
	}
}
