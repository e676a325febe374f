namespace Dalriza.Record
{
	/// <summary>Where a record grid puts a new record relative to the active record.</summary>
	public enum RecordGridInsertMode
	{
		InsertBefore,
		InsertAfter,
		InsertAsChild,
		InsertAtEnd,
		MakeLast,
		NewItem
	}
}
