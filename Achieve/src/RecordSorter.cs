/// <summary>
/// Orders outline record nodes for sorting, implementing IComparer. The constructor and
/// RebuildSortKeys walk a selection criteria tree depth first and turn its sorts into a flat list
/// of SortKey objects, each pairing a column found by name with a cloned sort. Compare handles null
/// nodes and records first, then tries the primary keys, the record type sort value, the secondary
/// keys and the collected keys, and ends on stored position and index. RebuildSortKeys collects the
/// keys again only when MatchesSortKeys finds that the current list differs in property or
/// direction.
/// </summary>
public class RecordSorter : OutlineSorter, System.Collections.IComparer
{
	/// <summary>
	/// Binds one column of the view to a copy of a sort, so each comparison reads that column's
	/// value from both records.
	/// </summary>
	public class SortKey
	{
		private OutlineColumn column;
		private Dalriza.Record.RecordSelectSort sort;
		public SortKey(OutlineColumn column, Dalriza.Record.RecordSelectSort record)
		{
			this.column = column;
			// Cloned so that later edits to the caller's sort object leave this key unchanged.
			sort = record.Clone();
		}
		/// <summary>
		/// The sign of the result comes from the sort's own Compare on the two column values.
		/// </summary>
		public int CompareRecords(OutlineRecord field, OutlineRecord record)
		{
			object outlineFieldValue = field.GetOutlineFieldValue(column);
			return sort.Compare(outlineFieldValue, record.GetOutlineFieldValue(column));
		}
		/// <summary>
		/// Two sorts match when both property and direction agree; any other sort settings are
		/// ignored.
		/// </summary>
		public bool MatchesSort(Dalriza.Record.RecordSelectSort record)
		{
			return record.Property == sort.Property && record.Ascending == sort.Ascending;
		}
	}

	private System.Collections.ArrayList sortKeys = null;
	private System.Collections.ArrayList secondarySortKeys = null;
	private System.Collections.ArrayList primarySortKeys = null;

	public RecordSorter(OutlineView sf, Dalriza.Record.RecordSelectCriteria selectCriteria)
	{
		// With no criteria or no sort expression the key list stays null, and Compare skips it.
		if (selectCriteria != null && selectCriteria.HasSortExpression)
		{
			sortKeys = new System.Collections.ArrayList();
			this.CollectSortKeys(sf, selectCriteria, sortKeys);
		}
	}


	/// <summary>
	/// Returns true when the keys were rebuilt and false when the current list already matches. For
	/// example, with a list of [Name ascending] and criteria sorting Name descending, MatchesSort
	/// fails at index 0, so the list is cleared and filled again.
	/// </summary>
	public bool RebuildSortKeys(OutlineView sf, Dalriza.Record.RecordSelectCriteria selectCriteria)
	{
		int index = 0;
		bool result = this.MatchesSortKeys(selectCriteria, sortKeys, ref index);
		if (!result)
		{
			if (sortKeys == null)
			{
				sortKeys = new System.Collections.ArrayList(2);
			}
			else
			{
				sortKeys.Clear();
			}
			this.CollectSortKeys(sf, selectCriteria, sortKeys);
			return true;
		}
		return false;
	}


	/// <summary>
	/// Non-null nodes and records sort before null ones, and each key list stops at the first
	/// nonzero result.
	/// </summary>
	public int Compare(object x, object y)
	{
		RecordNode node1 = x as RecordNode;
		RecordNode node2 = y as RecordNode;
		int result;
		if (node1 != null && node2 != null)
		{
			if (node1 == node2)
			{
				result = 0;
			}
			else
			{
				OutlineRecord record1 = node1.Record;
				OutlineRecord record2 = node2.Record;
				if (record1 != null && record2 != null)
				{
					int num = 0;
					if (primarySortKeys != null)
					{
						foreach (RecordSorter.SortKey key in primarySortKeys)
						{
							num = key.CompareRecords(record1, record2);
							if (num != 0)
							{
								break;
							}
						}
					}
					if (num == 0)
					{
						// The record type value breaks ties left by the primary keys before the
						// secondary keys are applied.
						num = record1.OutlineRecordTypeSortValue.CompareTo(record2.OutlineRecordTypeSortValue);
					}
					if (num == 0)
					{
						if (secondarySortKeys != null)
						{
							foreach (RecordSorter.SortKey key2 in secondarySortKeys)
							{
								num = key2.CompareRecords(record1, record2);
								if (num != 0)
								{
									break;
								}
							}
						}
						if (num == 0)
						{
							if (sortKeys != null)
							{
								foreach (RecordSorter.SortKey key3 in sortKeys)
								{
									num = key3.CompareRecords(record1, record2);
									if (num != 0)
									{
										break;
									}
								}
							}
							if (num == 0)
							{
								// Final tie-break on stored position, then index, so rows with
								// equal keys keep their stored order; both records are assumed to
								// be DataRecord.
								num = record1.GetOrdinal().CompareTo(record2.GetOrdinal());
								if (num == 0)
								{
									num = record1.GetOrdinalIndex().CompareTo(record2.GetOrdinalIndex());
								}
							}
						}
					}
					result = num;
				}
				else if (record1 != null)
				{
					result = -1;
				}
				else
				{
					result = 1;
				}
			}
		}
		else if (node1 != null)
		{
			result = -1;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	protected void CollectSortKeys(OutlineView sf, Dalriza.Record.RecordSelectCriteria sc, System.Collections.ArrayList ss)
	{
		// Sorts whose property names no column are skipped, so the list can be shorter than the
		// sort count.
		if (sc.SortsCount > 0)
		{
			foreach (Dalriza.Record.RecordSelectSort recordSelectSort in sc.Sorts)
			{
				OutlineColumn outlineField = sf.GetColumnByName(recordSelectSort.Property);
				if (outlineField != null)
				{
					ss.Add(new RecordSorter.SortKey(outlineField, recordSelectSort));
				}
			}
		}
		if (sc.CriteriaCount > 0)
		{
			// Keys from child criteria are appended after the parent's own sorts, which gives
			// depth-first order.
			foreach (Dalriza.Record.RecordSelectCriteria selectCriteria in sc.Criteria)
			{
				this.CollectSortKeys(sf, selectCriteria, ss);
			}
		}
	}

	protected bool MatchesSortKeys(Dalriza.Record.RecordSelectCriteria sc, System.Collections.ArrayList ss, ref int @in)
	{
		bool result;
		if (sc.SortsCount > 0)
		{
			if (ss == null)
			{
				result = false;
				return result;
			}
			foreach (Dalriza.Record.RecordSelectSort record in sc.Sorts)
			{
				// Running past the end of the list means the criteria has more sorts than there
				// are keys.
				if (@in >= ss.Count)
				{
					result = false;
					return result;
				}
				RecordSorter.SortKey key = (RecordSorter.SortKey)ss[@in];
				if (!key.MatchesSort(record))
				{
					result = false;
					return result;
				}
				@in++;
			}
		}
		else if (ss != null && ss.Count > 0)
		{
			result = false;
			return result;
		}
		if (sc.CriteriaCount > 0)
		{
			foreach (Dalriza.Record.RecordSelectCriteria sc2 in sc.Criteria)
			{
				if (!this.MatchesSortKeys(sc2, ss, ref @in))
				{
					result = false;
					return result;
				}
			}
		}
		result = true;
		return result;
	}
}
