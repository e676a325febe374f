// Working replacement: the calendar service, answered from a store on this machine instead of a
// server. Each calendar is one XML file in the folder StoreFolder names (the appSettings key
// "Google.GData.Calendar.StoreFolder", else a folder under the user's local application data); a
// calendar is made on first use. The calendar id is the path segment after "feeds" in a feed
// address (…/feeds/<calendar id>/private/full); the host of the address is never called.
// Sign-in is a plain stand-in (see Service).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Google.GData.Client;
using Google.GData.Extensions;

namespace Google.GData.Calendar
{
	public class CalendarService : Service
	{
		private const string StoreFolderSetting = "Google.GData.Calendar.StoreFolder";
		private const string TimeFormat = "yyyy-MM-dd'T'HH:mm:ss";

		private static string storeFolder;
		private static readonly object storeLock = new object();

		public CalendarService(string applicationName)
			: base("cl", applicationName)
		{
		}

		/// <summary>The folder that holds the calendars.</summary>
		public static string StoreFolder
		{
			get
			{
				if (storeFolder == null)
				{
					string configured = ConfigurationManager.AppSettings[StoreFolderSetting];
					storeFolder = !string.IsNullOrEmpty(configured) ? configured
						: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Google.GData", "Calendar");
				}
				return storeFolder;
			}
			set { storeFolder = value; }
		}

		public EventFeed Query(EventQuery feedQuery)
		{
			return (EventFeed)QueryFeed(feedQuery);
		}

		public CalendarFeed Query(CalendarQuery feedQuery)
		{
			return (CalendarFeed)QueryFeed(feedQuery);
		}

		protected override AtomFeed QueryFeed(FeedQuery feedQuery)
		{
			if (feedQuery == null)
			{
				throw new ArgumentNullException("feedQuery");
			}
			if (feedQuery is CalendarQuery)
			{
				return QueryCalendars((CalendarQuery)feedQuery);
			}
			EventQuery query = feedQuery as EventQuery;
			if (query == null)
			{
				query = new EventQuery();
				query.Uri = feedQuery.Uri;
				query.NumberToRetrieve = feedQuery.NumberToRetrieve;
			}
			return QueryEvents(query);
		}

		protected override AtomEntry InsertEntry(Uri feedUri, AtomEntry entry)
		{
			EventEntry eventEntry = entry as EventEntry;
			if (eventEntry == null)
			{
				throw new GDataRequestException("Only events can be inserted.", "Bad Request");
			}
			string calendarId = GetCalendarId(feedUri);
			lock (storeLock)
			{
				XElement calendar = LoadCalendar(calendarId);
				string zone = (string)calendar.Attribute("timeZone");
				EventEntry stored = Clone(eventEntry, zone);
				stored.EventId = Guid.NewGuid().ToString("N");
				stored.SelfUri = new AtomUri(GetFeedBase(feedUri) + "/" + stored.EventId);
				stored.Updated = DateTime.Now;
				calendar.Add(ToXml(stored, zone));
				SaveCalendar(calendarId, calendar);
				return FromXml(FindEvent(calendar, stored.EventId), zone);
			}
		}

		protected override AtomEntry UpdateEntry(AtomEntry entry)
		{
			EventEntry eventEntry = entry as EventEntry;
			string calendarId;
			lock (storeLock)
			{
				XElement calendar = LoadStoredCalendar(eventEntry, out calendarId);
				XElement old = FindEvent(calendar, eventEntry.EventId);
				string zone = (string)calendar.Attribute("timeZone");
				EventEntry stored = Clone(eventEntry, zone);
				stored.Updated = DateTime.Now;
				// No concurrency check is made: the stored event is replaced whatever changed
				// since it was read. The Google Calendar server, by contrast, rejects an update
				// made from an out-of-date copy with a conflict.
				old.ReplaceWith(ToXml(stored, zone));
				SaveCalendar(calendarId, calendar);
				return FromXml(FindEvent(calendar, stored.EventId), zone);
			}
		}

		/// <summary>Deletes the event; deleting a recurring event deletes its exceptions too.</summary>
		protected override void DeleteEntry(AtomEntry entry)
		{
			EventEntry eventEntry = entry as EventEntry;
			string calendarId;
			lock (storeLock)
			{
				XElement calendar = LoadStoredCalendar(eventEntry, out calendarId);
				FindEvent(calendar, eventEntry.EventId).Remove();
				foreach (XElement exception in calendar.Elements("event").Where(e => e.Element("original") != null && (string)e.Element("original").Attribute("id") == eventEntry.EventId).ToList())
				{
					exception.Remove();
				}
				SaveCalendar(calendarId, calendar);
			}
		}

		private XElement LoadStoredCalendar(EventEntry entry, out string calendarId)
		{
			if (entry == null || entry.EventId == null || entry.SelfUri == null || string.IsNullOrEmpty(entry.SelfUri.Content))
			{
				throw new GDataRequestException("The event has not been stored.", "Not Found");
			}
			calendarId = GetCalendarId(new Uri(entry.SelfUri.Content));
			XElement calendar = LoadCalendar(calendarId);
			if (FindEvent(calendar, entry.EventId) == null)
			{
				throw new GDataRequestException("The event does not exist.", "Not Found: " + entry.EventId);
			}
			return calendar;
		}

		private AtomFeed QueryCalendars(CalendarQuery query)
		{
			CalendarFeed feed = new CalendarFeed();
			string owner = Credentials != null && !string.IsNullOrEmpty(Credentials.Username) ? Credentials.Username : "default";
			lock (storeLock)
			{
				// The signed-in user's own calendar is always in the list.
				LoadCalendar(owner);
				string feedsBase = query.Uri != null ? query.Uri.GetLeftPart(UriPartial.Authority) : "http://localhost";
				// Every calendar file in the store folder is listed, whoever is signed in. The
				// server's list holds only the calendars the user can see.
				foreach (string file in Directory.GetFiles(StoreFolder, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
				{
					XElement calendar = XElement.Load(file);
					string id = (string)calendar.Attribute("id");
					CalendarEntry entry = new CalendarEntry();
					entry.Title.Text = (string)calendar.Attribute("title");
					entry.TimeZone = new CalendarTimeZone((string)calendar.Attribute("timeZone"));
					entry.SelfUri = new AtomUri(feedsBase + "/calendar/feeds/default/allcalendars/full/" + Uri.EscapeDataString(id));
					entry.Service = this;
					feed.Entries.Add(entry);
				}
			}
			feed.TotalResults = feed.Entries.Count;
			return feed;
		}

		private AtomFeed QueryEvents(EventQuery query)
		{
			if (query.Uri == null)
			{
				throw new ArgumentException("The query has no feed address.");
			}
			if (query.SingleEvents)
			{
				// The Google Calendar server expands a recurring event into its occurrences when
				// singleevents is requested. This stub throws NotSupportedException instead.
				throw new NotSupportedException("This calendar store does not expand recurring events into single occurrences.");
			}
			string calendarId = GetCalendarId(query.Uri);
			XElement calendar;
			lock (storeLock)
			{
				calendar = LoadCalendar(calendarId);
			}
			string zone = (string)calendar.Attribute("timeZone");
			DateTime rangeStart = query.StartTime == DateTime.MinValue ? DateTime.MinValue : When.ConvertZone(query.StartTime, When.TZID, zone);
			DateTime rangeEnd = query.EndTime == DateTime.MaxValue ? DateTime.MaxValue : When.ConvertZone(query.EndTime, When.TZID, zone);

			List<KeyValuePair<DateTime, XElement>> matches = new List<KeyValuePair<DateTime, XElement>>();
			foreach (XElement item in calendar.Elements("event"))
			{
				DateTime sortKey;
				if (IsInRange(item, rangeStart, rangeEnd, out sortKey))
				{
					matches.Add(new KeyValuePair<DateTime, XElement>(sortKey, item));
				}
			}
			// A stable sort keeps events with the same start in the order they were stored.
			IEnumerable<KeyValuePair<DateTime, XElement>> sorted = query.SortOrder == CalendarSortOrder.descending
				? matches.OrderByDescending(m => m.Key) : matches.OrderBy(m => m.Key);
			List<XElement> ordered = sorted.Select(m => m.Value).ToList();

			int startIndex = GetStartIndex(query.Uri);
			int pageSize = query.NumberToRetrieve > 0 ? query.NumberToRetrieve : int.MaxValue;
			EventFeed feed = new EventFeed();
			feed.TimeZone = new CalendarTimeZone(zone);
			feed.TotalResults = ordered.Count;
			int first = startIndex - 1;
			int count = Math.Max(0, Math.Min(pageSize, ordered.Count - first));
			for (int i = first; i < first + count; i++)
			{
				EventEntry entry = FromXml(ordered[i], zone);
				entry.Service = this;
				feed.Entries.Add(entry);
			}
			if (first + count < ordered.Count)
			{
				feed.NextChunk = GetFeedBase(query.Uri) + "?start-index=" + (first + count + 1).ToString(CultureInfo.InvariantCulture);
			}
			return feed;
		}

		/// <summary>
		/// Whether a stored event takes place in the range, and the start it sorts by. A single
		/// event must overlap the range; a recurring event must start before the range ends and
		/// not end (UNTIL) before it starts; a cancelled occurrence without times counts at its
		/// original start.
		/// </summary>
		private static bool IsInRange(XElement item, DateTime rangeStart, DateTime rangeEnd, out DateTime sortKey)
		{
			sortKey = DateTime.MinValue;
			XElement recurrence = item.Element("recurrence");
			if (recurrence != null)
			{
				DateTime? seriesStart = ParseICalDate(recurrence.Value, @"DTSTART[^:\r\n]*:");
				DateTime? until = ParseICalDate(recurrence.Value, @"UNTIL=");
				sortKey = seriesStart ?? DateTime.MinValue;
				return (!seriesStart.HasValue || seriesStart.Value < rangeEnd) && (!until.HasValue || until.Value >= rangeStart);
			}
			List<XElement> times = item.Elements("when").ToList();
			if (times.Count > 0)
			{
				bool inRange = false;
				foreach (XElement when in times)
				{
					DateTime start = ParseTime((string)when.Attribute("start"));
					DateTime end = ParseTime((string)when.Attribute("end"));
					if (sortKey == DateTime.MinValue || start < sortKey)
					{
						sortKey = start;
					}
					if (start < rangeEnd && (end > rangeStart || start >= rangeStart))
					{
						inRange = true;
					}
				}
				return inRange;
			}
			XElement original = item.Element("original");
			if (original != null && original.Element("when") != null)
			{
				sortKey = ParseTime((string)original.Element("when").Attribute("start"));
				return sortKey >= rangeStart && sortKey < rangeEnd;
			}
			return true;
		}

		/// <summary>Reads the date (and time) that follows the pattern in iCalendar text.</summary>
		private static DateTime? ParseICalDate(string text, string prefix)
		{
			Match match = Regex.Match(text, prefix + @"(\d{8})(T(\d{6}))?(Z?)", RegexOptions.IgnoreCase);
			if (!match.Success)
			{
				return null;
			}
			string value = match.Groups[1].Value + (match.Groups[3].Success ? match.Groups[3].Value : "000000");
			DateTime result;
			if (!DateTime.TryParseExact(value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
			{
				return null;
			}
			if (match.Groups[4].Value.Length > 0)
			{
				result = DateTime.SpecifyKind(result, DateTimeKind.Utc).ToLocalTime();
			}
			return result;
		}

		private static int GetStartIndex(Uri uri)
		{
			Match match = Regex.Match(uri.Query, @"[?&]start-index=(\d+)");
			int index;
			if (match.Success && int.TryParse(match.Groups[1].Value, NumberStyles.None, CultureInfo.InvariantCulture, out index) && index > 0)
			{
				return index;
			}
			return 1;
		}

		private static string GetFeedBase(Uri uri)
		{
			return uri.GetLeftPart(UriPartial.Path).TrimEnd('/');
		}

		/// <summary>
		/// The calendar id is the segment after "feeds"; an address without one names the
		/// calendar by its first path segment, or "default".
		/// </summary>
		private static string GetCalendarId(Uri uri)
		{
			if (uri == null)
			{
				throw new ArgumentNullException("uri");
			}
			string[] segments = uri.AbsolutePath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < segments.Length - 1; i++)
			{
				if (string.Equals(segments[i], "feeds", StringComparison.OrdinalIgnoreCase))
				{
					return Uri.UnescapeDataString(segments[i + 1]);
				}
			}
			return segments.Length > 0 ? Uri.UnescapeDataString(segments[0]) : "default";
		}

		private static string GetCalendarPath(string calendarId)
		{
			string name = Uri.EscapeDataString(calendarId);
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				name = name.Replace(c, '_');
			}
			return Path.Combine(StoreFolder, name + ".xml");
		}

		private static XElement LoadCalendar(string calendarId)
		{
			string path = GetCalendarPath(calendarId);
			if (File.Exists(path))
			{
				return XElement.Load(path);
			}
			XElement calendar = new XElement("calendar",
				new XAttribute("id", calendarId),
				new XAttribute("title", calendarId),
				new XAttribute("timeZone", TimeZoneInfo.Local.Id));
			SaveCalendar(calendarId, calendar);
			return calendar;
		}

		private static void SaveCalendar(string calendarId, XElement calendar)
		{
			Directory.CreateDirectory(StoreFolder);
			string path = GetCalendarPath(calendarId);
			string temporary = path + ".tmp";
			calendar.Save(temporary);
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			File.Move(temporary, path);
		}

		private static XElement FindEvent(XElement calendar, string eventId)
		{
			return calendar.Elements("event").FirstOrDefault(e => (string)e.Attribute("id") == eventId);
		}

		private static EventEntry Clone(EventEntry entry, string zone)
		{
			return FromXml(ToXml(entry, zone), zone);
		}

		private static string FormatTime(DateTime time)
		{
			return time.ToString(TimeFormat, CultureInfo.InvariantCulture);
		}

		private static DateTime ParseTime(string text)
		{
			return DateTime.ParseExact(text, TimeFormat, CultureInfo.InvariantCulture);
		}

		/// <summary>Times are stored in the calendar's zone; whole days are not moved.</summary>
		private static XElement WhenToXml(When when, string zone)
		{
			DateTime start = when.AllDay ? when.StartTime : When.ConvertZone(when.StartTime, When.TZID, zone);
			DateTime end = when.AllDay ? when.EndTime : When.ConvertZone(when.EndTime, When.TZID, zone);
			return new XElement("when",
				new XAttribute("start", FormatTime(start)),
				new XAttribute("end", FormatTime(end)),
				new XAttribute("allDay", when.AllDay));
		}

		private static When WhenFromXml(XElement element, string zone)
		{
			bool allDay = (bool)element.Attribute("allDay");
			DateTime start = ParseTime((string)element.Attribute("start"));
			DateTime end = ParseTime((string)element.Attribute("end"));
			if (!allDay)
			{
				start = When.ConvertZone(start, zone, When.TZID);
				end = When.ConvertZone(end, zone, When.TZID);
			}
			return new When(start, end, allDay);
		}

		private static XElement ToXml(EventEntry entry, string zone)
		{
			XElement element = new XElement("event",
				new XAttribute("id", entry.EventId ?? string.Empty),
				new XAttribute("updated", FormatTime(entry.Updated)));
			if (entry.SelfUri != null && entry.SelfUri.Content != null)
			{
				element.Add(new XAttribute("self", entry.SelfUri.Content));
			}
			if (entry.Status != null && entry.Status.Value != null)
			{
				element.Add(new XAttribute("status", entry.Status.Value));
			}
			if (entry.EventVisibility != null && entry.EventVisibility.Value != null)
			{
				element.Add(new XAttribute("visibility", entry.EventVisibility.Value));
			}
			if (entry.Title.Text != null)
			{
				element.Add(new XElement("title", entry.Title.Text));
			}
			if (entry.Content.Content != null)
			{
				element.Add(new XElement("content", entry.Content.Content));
			}
			foreach (When when in entry.Times)
			{
				element.Add(WhenToXml(when, zone));
			}
			foreach (Where where in entry.Locations)
			{
				XElement place = new XElement("where", new XAttribute("value", where.ValueString ?? string.Empty));
				if (where.Label != where.ValueString && where.Label != null)
				{
					place.Add(new XAttribute("label", where.Label));
				}
				element.Add(place);
			}
			foreach (Reminder reminder in entry.Reminders)
			{
				element.Add(new XElement("reminder",
					new XAttribute("minutes", reminder.Minutes),
					new XAttribute("method", reminder.Method.ToString())));
			}
			if (entry.Recurrence != null && entry.Recurrence.Value != null)
			{
				element.Add(new XElement("recurrence", entry.Recurrence.Value));
			}
			if (entry.OriginalEvent != null)
			{
				XElement original = new XElement("original", new XAttribute("id", entry.OriginalEvent.IdOriginal ?? string.Empty));
				if (entry.OriginalEvent.Href != null)
				{
					original.Add(new XAttribute("href", entry.OriginalEvent.Href));
				}
				if (entry.OriginalEvent.OriginalStartTime != null)
				{
					original.Add(WhenToXml(entry.OriginalEvent.OriginalStartTime, zone));
				}
				element.Add(original);
			}
			return element;
		}

		private static EventEntry FromXml(XElement element, string zone)
		{
			EventEntry entry = new EventEntry();
			string id = (string)element.Attribute("id");
			entry.EventId = string.IsNullOrEmpty(id) ? null : id;
			entry.Updated = ParseTime((string)element.Attribute("updated"));
			string self = (string)element.Attribute("self");
			entry.SelfUri = self != null ? new AtomUri(self) : null;
			string status = (string)element.Attribute("status");
			entry.Status = status != null ? new EventEntry.EventStatus(status) : null;
			string visibility = (string)element.Attribute("visibility");
			entry.EventVisibility = visibility != null ? new EventEntry.Visibility(visibility) : null;
			entry.Title.Text = (string)element.Element("title");
			entry.Content.Content = (string)element.Element("content");
			foreach (XElement when in element.Elements("when"))
			{
				entry.Times.Add(WhenFromXml(when, zone));
			}
			foreach (XElement place in element.Elements("where"))
			{
				Where where = new Where((string)place.Attribute("value"));
				string label = (string)place.Attribute("label");
				if (label != null)
				{
					where.Label = label;
				}
				entry.Locations.Add(where);
			}
			foreach (XElement item in element.Elements("reminder"))
			{
				Reminder reminder = new Reminder();
				reminder.Minutes = (int)item.Attribute("minutes");
				reminder.Method = (Reminder.ReminderMethod)Enum.Parse(typeof(Reminder.ReminderMethod), (string)item.Attribute("method"));
				entry.Reminders.Add(reminder);
			}
			XElement recurrence = element.Element("recurrence");
			if (recurrence != null)
			{
				entry.Recurrence = new Recurrence(recurrence.Value);
			}
			XElement original = element.Element("original");
			if (original != null)
			{
				OriginalEvent originalEvent = new OriginalEvent();
				originalEvent.IdOriginal = (string)original.Attribute("id");
				originalEvent.Href = (string)original.Attribute("href");
				XElement when = original.Element("when");
				if (when != null)
				{
					originalEvent.OriginalStartTime = WhenFromXml(when, zone);
				}
				entry.OriginalEvent = originalEvent;
			}
			return entry;
		}
	}
}
