using Dalriza.Record;

/// <summary>
/// A record grid's request for a new record, handed to its owner before the record is inserted:
/// where it goes (the parent, the sibling it goes next to and the insert mode). The owner supplies
/// the new record, or cancels the insert.
/// </summary>
public class ItemView : System.EventArgs
{
	private DataRecord parent;
	private DataRecord sibling;
	private bool insertOption;
	private RecordGridInsertMode insertMode;
	private DataRecord newRecord;
	private bool hasNewParent;
	private bool cancel;

	public ItemView(DataRecord parent, DataRecord sibling, bool insertOption, RecordGridInsertMode insertMode)
	{
		this.parent = parent;
		this.sibling = sibling;
		this.insertOption = insertOption;
		this.insertMode = insertMode;
	}

	public DataRecord GetParent()
	{
		return parent;
	}

	/// <summary>Puts the new record under another parent than the one the grid chose.</summary>
	public void SetParent(DataRecord record)
	{
		parent = record;
		hasNewParent = true;
	}

	public bool HasNewParent()
	{
		return hasNewParent;
	}

	public DataRecord GetSibling()
	{
		return sibling;
	}

	public bool GetInsertOption()
	{
		return insertOption;
	}

	public RecordGridInsertMode GetInsertMode()
	{
		return insertMode;
	}

	public DataRecord GetNewRecord()
	{
		return newRecord;
	}

	public void SetNewRecord(DataRecord record)
	{
		newRecord = record;
	}

	public bool IsCancelled()
	{
		return cancel;
	}

	public void SetCancel(bool value)
	{
		cancel = value;
	}
}
