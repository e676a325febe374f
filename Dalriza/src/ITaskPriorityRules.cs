#region ITaskPriorityRules
/// <summary>
/// Priority and ordinal rules applied to the records of a table.
/// </summary>
public interface ITaskPriorityRules
{
	#region Public methods

	bool IsCompleted(DataRecord record);

	bool AreRelated(DataRecord recordA, DataRecord recordB);

	bool IsRankPrioritized(DataRecord record);
	System.Collections.ArrayList GetRelatedRecords(DataRecord record, System.Collections.ArrayList records);


	bool EqualRankedPriority(DataRecord recordA, DataRecord recordB);

	/// <summary>
	/// Shift and Set methods return an IUndoableAction rather than void, so each change comes back
	/// as an object the caller holds.
	/// </summary>
	IUndoableAction ShiftPriorityDown(DataRecord record, DataRecord limitRecord, int limit, bool relatedToLimitRecordOnly);

	/// <summary>
	/// ShiftOrdinalDown lacks the int limit that ShiftPriorityDown takes; both accept a limit
	/// record and a relatedToLimitRecordOnly flag.
	/// </summary>
	IUndoableAction ShiftOrdinalDown(DataRecord record, DataRecord limitRecord, bool relatedToLimitRecordOnly);

	int GetPriority(DataRecord record);
	int GetOrdinal(DataRecord record);
	int GetOrdinalIndex(DataRecord record);

	Dalriza.Record.RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord record, bool relatedToRecord);

	/// <summary>
	/// The two SetPriority overloads differ only by originalPriority, which this one takes from the
	/// caller.
	/// </summary>
	IUndoableAction SetPriority(DataRecord record, int newPriority, int originalPriority, bool relatedToRecord);
	IUndoableAction SetPriority(DataRecord record, int newPriority, bool relatedToRecord);

	IUndoableAction SetOrdinal(DataRecord record, int newOrdinal, bool relatedToRecord);
	#endregion
}
#endregion ITaskPriorityRules
