// Working replacement: the feeds, queries and entries of calendars and their events.
using System;
using Google.GData.Client;
using Google.GData.Extensions;

namespace Google.GData.Calendar
{
	public enum CalendarSortOrder
	{
		ascending,
		descending
	}

	/// <summary>The time zone id a calendar keeps its times in.</summary>
	public class CalendarTimeZone : SimpleElement
	{
		public CalendarTimeZone(string value)
			: base(value)
		{
		}
	}

	/// <summary>One page of the events of a calendar.</summary>
	public class EventFeed : AtomFeed
	{
		private CalendarTimeZone timeZone;

		public CalendarTimeZone TimeZone
		{
			get { return timeZone; }
			set { timeZone = value; }
		}
	}

	/// <summary>
	/// Asks for the events of a calendar that take place between StartTime and EndTime (either may
	/// be left unset), sorted by start.
	/// </summary>
	public class EventQuery : FeedQuery
	{
		private DateTime startTime = DateTime.MinValue;
		private DateTime endTime = DateTime.MaxValue;
		private bool singleEvents;
		private CalendarSortOrder sortOrder = CalendarSortOrder.ascending;

		public EventQuery()
		{
		}

		public EventQuery(string baseUri)
			: base(baseUri)
		{
		}

		public DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}

		public DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}

		/// <summary>
		/// True asks for each occurrence of a recurring event as an entry of its own, which this
		/// store does not do: the query then fails. False gives a series as one entry carrying its
		/// recurrence, and its changed or cancelled occurrences as entries that point back to it.
		/// </summary>
		public bool SingleEvents
		{
			get { return singleEvents; }
			set { singleEvents = value; }
		}

		public CalendarSortOrder SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; }
		}
	}

	/// <summary>A calendar of the signed-in user.</summary>
	public class CalendarEntry : AtomEntry
	{
		private CalendarTimeZone timeZone;

		public CalendarTimeZone TimeZone
		{
			get { return timeZone; }
			set { timeZone = value; }
		}
	}

	public class CalendarFeed : AtomFeed
	{
	}

	/// <summary>Asks for the list of calendars.</summary>
	public class CalendarQuery : FeedQuery
	{
		public CalendarQuery()
		{
		}

		public CalendarQuery(string baseUri)
			: base(baseUri)
		{
		}
	}
}
