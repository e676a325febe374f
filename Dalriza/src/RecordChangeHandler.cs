/// <summary>
/// Event signature carrying the sender and a RecordChangeArgs, used by the record change events of
/// IRecordTable.
/// </summary>
public delegate void RecordChangeHandler(object sender, RecordChangeArgs args);
