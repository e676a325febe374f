/*
 * Orders data records by priority and by an ordinal within equal priority, and produces undoable
 * actions that change those values. A record is rank-prioritized when it is not completed and its
 * priority is not unranked. Related records are those from the owning table's query that share the
 * priority range, completed state and rank state. The shift methods move a record one step down,
 * by priority or ordinal, unless the preceding record shows it is outside the shifted block, and
 * return null when nothing changes.
 */
using System;
using System.Collections;

using Dalriza.Record;

public class RecordPriorityManager : ITaskPriorityRules
{
	/// <summary>
	/// Lazy cache of each record's ordinal index keyed by RecordId; entries are only ever added, so
	/// a cached index is returned even if the record's index later changes.
	/// </summary>
	private Hashtable _ordinalIndexes;

	public RecordPriorityManager()
	{
	}

	#region Prioritization Members

	/// <summary>
	/// Returns true if a BAM records are related, false otherwise.
	/// </summary>
	public virtual bool AreRelated(DataRecord bamRecord1, DataRecord bamRecord2)
	{
		// Each call runs a fresh related-record query for the first record and matches the second
		// by RecordId.
		ArrayList related = GetRelatedRecords(bamRecord1, null);
		foreach (DataRecord realatedRecord in related)
		{
			if (realatedRecord.RecordId.Equals(bamRecord2.RecordId))
				return true;
		}
		return false;
	}

	// Tests to see if an apptbl record is rank prioritized.
	public virtual bool IsRankPrioritized( DataRecord bamRecord)
	{
		// Completed records are never rank-prioritized, whatever their priority.
		if (IsCompleted(bamRecord))
			 return false;

		int priority= GetPriority(bamRecord);
		if (DataRecord.IsUnrankedPriority(priority))
			 return false;

		return true;
	}

	// Gets the related records to return a priority record
	public virtual ArrayList GetRelatedRecords(DataRecord bamRecord, ArrayList prevBamRecords)
	{
		IRecordTable dataOwner = bamRecord.DatabaseTable;
		// A record with no owning table has no related records.
		if (dataOwner == null)
			return new ArrayList();

		RecordSelectCriteria criteria = GetRelatedRecordCriteria(bamRecord);
		ArrayList allRecords = dataOwner.SelectBase(criteria);
		ArrayList result = new ArrayList((allRecords!= null)?allRecords.Count:0);

		bool isRankPrioritized = IsRankPrioritized(bamRecord);
		bool isCompleted = IsCompleted(bamRecord);
		PriorityRange bamRecordRange = DataRecord.GetPriorityRange(GetPriority(bamRecord));
		if (allRecords != null)
		{
			foreach (DataRecord priorityBamRecord in allRecords)
			{
				// A candidate must share all three classifications with bamRecord: priority range,
				// completed state and rank state.
				if (bamRecordRange == DataRecord.GetPriorityRange(GetPriority(priorityBamRecord)) &&
					IsCompleted(priorityBamRecord) == isCompleted &&
					IsRankPrioritized(priorityBamRecord) == isRankPrioritized)
				{
					bool _addRecord = true;
					// Records already in prevBamRecords are skipped by RecordId, so callers can
					// grow a set across calls without duplicates; this is a linear scan per
					// candidate.
					if (prevBamRecords != null)
					{
						foreach (DataRecord prevBamRecord in prevBamRecords)
						{
							if (prevBamRecord.RecordId.Equals(priorityBamRecord.RecordId))
							{
								_addRecord = false;
								break;
							}
						}
					}
					// bamRecord itself is excluded even though it matches its own criteria.
					if (priorityBamRecord.EqualId(bamRecord))
						_addRecord = false;
					if (_addRecord)
						result.Add(priorityBamRecord);
				}
			}
		}
		return result;
	}

	// Tests if two apptbl records have the same priority
	public virtual bool EqualRankedPriority(DataRecord bamRecord1, DataRecord bamRecord2)
	{
		// Both records must be rank-prioritized; two unranked records with the same priority value
		// still give false.
		if (!IsRankPrioritized(bamRecord1) ||
			!IsRankPrioritized(bamRecord2))
			return false;

		int p1 = GetPriority(bamRecord1);
		int p2 = GetPriority(bamRecord2);
		return (p1 == p2);
	}

	public virtual IUndoableAction ShiftPriorityDown( DataRecord bamRecord,  DataRecord prevBamRecord, int offset, bool doUpdate)
	{
		if (IsRankPrioritized(bamRecord))
		{
			int priority = GetPriority(bamRecord);
			bool shift= true;
			// Without a previous record the shift always happens.
			if (prevBamRecord != null)
			{
				int prevPriority = GetPriority(prevBamRecord);
				// No shift when the previous record is in another priority range, when this
				// priority is below the previous one, or when it exceeds offset. Example: priority
				// 3, previous 2, offset 5 moves to 4; priority 6 with offset 5 stays.
				if (DataRecord.GetPriorityRange(priority) !=
					DataRecord.GetPriorityRange(prevPriority) ||
					priority < prevPriority || priority > offset)
				{
					shift= false;
				}
			}

			if (shift)
			{
				// This overload also resets the ordinal to 0.
				return SetPriority(bamRecord, priority+1, doUpdate);
			}
		} 
		else
		{
			// Records that are not rank-prioritized keep their priority and move down by ordinal
			// instead, only while they share the previous record's priority.
			int priority= GetPriority(bamRecord);
			int ordinal= bamRecord.GetOrdinal();
			bool shift= true;
			if (prevBamRecord != null)
			{
				int prevOrdinal= prevBamRecord.GetOrdinal();
				int prevPriority= GetPriority(prevBamRecord);
				if (priority != prevPriority ||
					ordinal < prevOrdinal )
				{
					shift= false;
				}
			}

			if (shift)
			{
				return SetOrdinal(bamRecord, ordinal+1, doUpdate);
			}
		}
		return null;
	}

	/// <summary>
	/// Same ordinal rule as the unranked branch of ShiftPriorityDown, applied whatever the record's
	/// rank state.
	/// </summary>
	public virtual IUndoableAction ShiftOrdinalDown(DataRecord bamRecord,  DataRecord prevBamRecord, bool doUpdate)
	{
		int priority= GetPriority(bamRecord);
		int ordinal= bamRecord.GetOrdinal();
		bool shift= true;
		if (prevBamRecord != null)
		{
			int prevPriority= GetPriority(prevBamRecord);
			int prevOrdinal= prevBamRecord.GetOrdinal();
			if (priority != prevPriority ||
				ordinal < prevOrdinal )
			{
				shift= false;
			}
		}

		if (shift)
		{
			return SetOrdinal(bamRecord, ordinal+1, doUpdate);
		}
		return null;
	}

	public virtual int GetPriority(DataRecord bamRecord)
	{
		return bamRecord.GetPriority();
	}

	public virtual int GetOrdinal(DataRecord bamRecord)
	{
		return bamRecord.GetOrdinal();
	}

	public virtual int GetOrdinalIndex(DataRecord bamRecord)
	{
		int ordinalIndex= 0;
		if (_ordinalIndexes != null)
		{
			if (_ordinalIndexes.ContainsKey(bamRecord.RecordId))
			{
				ordinalIndex= (int)_ordinalIndexes[bamRecord.RecordId];
			} 
			else
			{
				ordinalIndex= bamRecord.GetOrdinalIndex();
				_ordinalIndexes[bamRecord.RecordId]= ordinalIndex;
			}
		}
		else
		{
			_ordinalIndexes= new Hashtable();
			ordinalIndex= bamRecord.GetOrdinalIndex();
			_ordinalIndexes[bamRecord.RecordId]= ordinalIndex;
		}
		return ordinalIndex;
	}

	public virtual RecordSelectCriteria GetPrioritizationSelectCriteria(DataRecord bamRecord, bool ascending)
	{
		// The base rules supply no prioritization criteria.
		return null;
	}
	#endregion

	#region Set Methods

	public IUndoableAction SetPriority(DataRecord bamRecord, int priority, bool doUpdate )
	{
		// Passes ordinal 0, so setting a priority this way always resets the record's ordinal.
		return SetPriority(bamRecord, priority, 0, doUpdate);
	}

	public virtual IUndoableAction SetPriority(DataRecord bamRecord, int priority, int ordinal, bool doUpdate )
	{
		// Both setters run with the caller's doUpdate; only when it is true are the two actions
		// wrapped in one CompositeAction so they undo together, otherwise null is returned.
		IUndoableAction action1 = bamRecord.SetPriority(priority, doUpdate);
		IUndoableAction action2 = bamRecord.SetOrdinal(ordinal, doUpdate);
		if (doUpdate)
		{
			CompositeAction group = new CompositeAction(StringDecryptor.Decrypt("ᒼᓎᓝᒉᒹᓛᓒᓘᓛᓒᓝᓢ"));
			group.AddAction(action1);
			group.AddAction(action2);
			return group;
		}
		return null;
	}

	public virtual IUndoableAction SetOrdinal(DataRecord bamRecord, int ordinal, bool doUpdate )
	{
		return bamRecord.SetOrdinal(ordinal, doUpdate);
	}

	public virtual bool IsCompleted(DataRecord bamRecord)
	{
		return bamRecord.GetPriorityCompleted();
	}

	#endregion

	#region Member Methods
	/// <summary>
	/// Override if you are extending or have different priorities that should not be
	/// considered when looking for related records.
	/// </summary>
	protected virtual RecordSelectCriteria GetRelatedRecordCriteria(DataRecord bamRecord)
	{
		// Its result is passed unchanged to SelectBase in GetRelatedRecords.
		return null;
	}
	#endregion
}
