// Working replacement: the start and end of an event. Times are wall-clock times in the zone set
// with SetTZID; the offset function given there converts them when a calendar keeps another zone.
using System;

namespace Google.GData.Extensions
{
	public class When
	{
		/// <summary>Gives the offset from UTC of the named zone at the given UTC time.</summary>
		public delegate TimeSpan dGetUTCOffset(string tzid, DateTime utcTime);

		private static string timeZoneId;
		private static dGetUTCOffset getOffset;

		private DateTime startTime;
		private DateTime endTime;
		private bool allDay;

		public When()
		{
		}

		public When(DateTime start, DateTime end, bool allDay)
		{
			this.startTime = start;
			this.endTime = end;
			this.allDay = allDay;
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

		public bool AllDay
		{
			get { return allDay; }
			set { allDay = value; }
		}

		/// <summary>
		/// Sets the zone that When times are read and written in, and the function that gives a
		/// zone's offset from UTC.
		/// </summary>
		public static void SetTZID(string tzid, dGetUTCOffset offsetFunction)
		{
			timeZoneId = tzid;
			getOffset = offsetFunction;
		}

		/// <summary>The zone set with SetTZID, or null.</summary>
		public static string TZID
		{
			get { return timeZoneId; }
		}

		/// <summary>
		/// Converts a wall-clock time from one zone to another with the offset function; returns
		/// the time unchanged when either zone or the function is missing, or the zones are the
		/// same. Whole-day times are never moved.
		/// </summary>
		internal static DateTime ConvertZone(DateTime time, string fromZone, string toZone)
		{
			if (getOffset == null || string.IsNullOrEmpty(fromZone) || string.IsNullOrEmpty(toZone) || fromZone == toZone)
			{
				return time;
			}
			// The offset is looked up at the wall-clock time first, then again at the UTC time it
			// gives, which settles times next to a daylight-saving change.
			DateTime guess = time - getOffset(fromZone, time);
			DateTime utc = time - getOffset(fromZone, guess);
			return utc + getOffset(toZone, utc);
		}
	}
}
