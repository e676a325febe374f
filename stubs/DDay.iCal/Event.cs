// Working replacement: an iCalendar VEVENT as read by EventSerializer (start, end and whether it is
// an all-day event).
using System;

namespace DDay.iCal
{
	/// <summary>
	/// A date or date-time value of an iCalendar property. Value is the wall-clock time the text
	/// gives; a UTC value (ending in Z) is turned into this machine's local time.
	/// </summary>
	public class iCalDateTime
	{
		private DateTime value;
		private bool hasTime;
		private string tzid;

		public iCalDateTime(DateTime value, bool hasTime, string tzid)
		{
			this.value = value;
			this.hasTime = hasTime;
			this.tzid = tzid;
		}

		public DateTime Value
		{
			get { return value; }
		}

		/// <summary>False for a DATE value (a whole day).</summary>
		public bool HasTime
		{
			get { return hasTime; }
		}

		public string TZID
		{
			get { return tzid; }
		}
	}

	public class Event
	{
		private iCalDateTime start;
		private iCalDateTime end;

		public iCalDateTime Start
		{
			get { return start; }
			set { start = value; }
		}

		/// <summary>
		/// DTEND, or the start plus DURATION; with neither, the end of the start day for an all-day
		/// event and the start itself otherwise.
		/// </summary>
		public iCalDateTime End
		{
			get { return end; }
			set { end = value; }
		}

		/// <summary>An event whose start is a DATE value, not a date-time, lasts whole days.</summary>
		public bool IsAllDay
		{
			get { return start != null && !start.HasTime; }
		}
	}
}
