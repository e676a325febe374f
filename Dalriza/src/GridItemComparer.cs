/*
 * Orders DataRecord items for a grid in three tiers taken from the priority rules: first by
 * priority, then by ordinal, and last by ordinal index. Both arguments must be DataRecord, since
 * the casts throw otherwise.
 */
using System;
using System.Collections;

public class GridItemComparer : IComparer
{
	private ITaskPriorityRules relationships;

	public GridItemComparer (ITaskPriorityRules relationships)
	{
		this.relationships = relationships;
	}

	public int Compare(object x, object y)
	{
		DataRecord l = (DataRecord)x;
		DataRecord r = (DataRecord)y;

		int lchain = relationships.GetPriority (l);
		int rchain = relationships.GetPriority (r);

		// Ordinal and ordinal index are read only when priorities tie, so records of different
		// priorities never reach those lookups.
		if (lchain == rchain)
		{
			int lmatch = relationships.GetOrdinal (l);
			int rmatch = relationships.GetOrdinal (r);

			// Sort by ordinality
			if (lmatch == rmatch)
			{
				// Sort ordinal by their index #
				int ind = relationships.GetOrdinalIndex (l);
				int rnd = relationships.GetOrdinalIndex (r);

				return ind.CompareTo (rnd);
			}
			else
				return lmatch.CompareTo(rmatch);
		}
		else
			// Sort primary chain by their priority
			return lchain.CompareTo(rchain);
	}
}
