// Working replacement: one page of entries answered by a service, with the address of the next
// page when more remain.
using System.Collections.ObjectModel;

namespace Google.GData.Client
{
	public class AtomEntryCollection : Collection<AtomEntry>
	{
	}

	public class AtomFeed
	{
		private AtomEntryCollection entries = new AtomEntryCollection();
		private string nextChunk;
		private int totalResults;

		public AtomEntryCollection Entries
		{
			get { return entries; }
		}

		/// <summary>The address of the next page, or null on the last page.</summary>
		public string NextChunk
		{
			get { return nextChunk; }
			set { nextChunk = value; }
		}

		/// <summary>How many entries match the query over all pages.</summary>
		public int TotalResults
		{
			get { return totalResults; }
			set { totalResults = value; }
		}
	}
}
