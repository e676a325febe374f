// Working replacement: the address of a feed and how many entries one page may hold. A
// "start-index" in the address (as NextChunk gives it) picks the page.
using System;

namespace Google.GData.Client
{
	public class FeedQuery
	{
		private Uri uri;
		private int numberToRetrieve;

		public FeedQuery()
		{
		}

		public FeedQuery(string baseUri)
		{
			this.uri = new Uri(baseUri);
		}

		public Uri Uri
		{
			get { return uri; }
			set { uri = value; }
		}

		/// <summary>The most entries one page holds; 0 or less means no limit.</summary>
		public int NumberToRetrieve
		{
			get { return numberToRetrieve; }
			set { numberToRetrieve = value; }
		}
	}
}
