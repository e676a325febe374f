// Working replacement: an event of a calendar: its times, places, reminders, recurrence, the
// series it is an exception to, its status and visibility.
using Google.GData.Client;
using Google.GData.Extensions;

namespace Google.GData.Calendar
{
	public class EventEntry : AtomEntry
	{
		/// <summary>Who may see an event. The shared values are copied when set on an entry.</summary>
		public class Visibility : SimpleElement
		{
			public static readonly Visibility DEFAULT = new Visibility("http://schemas.google.com/g/2005#event.default");
			public static readonly Visibility PUBLIC = new Visibility("http://schemas.google.com/g/2005#event.public");
			public static readonly Visibility PRIVATE = new Visibility("http://schemas.google.com/g/2005#event.private");
			public static readonly Visibility CONFIDENTIAL = new Visibility("http://schemas.google.com/g/2005#event.confidential");

			public Visibility(string value)
				: base(value)
			{
			}
		}

		/// <summary>Whether an event takes place. The shared values are copied when set on an entry.</summary>
		public class EventStatus : SimpleElement
		{
			public static readonly EventStatus CONFIRMED = new EventStatus("http://schemas.google.com/g/2005#event.confirmed");
			public static readonly EventStatus TENTATIVE = new EventStatus("http://schemas.google.com/g/2005#event.tentative");
			public static readonly EventStatus CANCELED = new EventStatus("http://schemas.google.com/g/2005#event.canceled");

			public EventStatus(string value)
				: base(value)
			{
			}
		}

		private string eventId;
		private ExtensionCollection<When> times = new ExtensionCollection<When>();
		private ExtensionCollection<Where> locations = new ExtensionCollection<Where>();
		private ExtensionCollection<Reminder> reminders = new ExtensionCollection<Reminder>();
		private Recurrence recurrence;
		private OriginalEvent originalEvent;
		private EventStatus status = new EventStatus(EventStatus.CONFIRMED.Value);
		private Visibility visibility = new Visibility(Visibility.DEFAULT.Value);

		/// <summary>The id the store gave the event; null until it is inserted.</summary>
		public string EventId
		{
			get { return eventId; }
			set { eventId = value; }
		}

		public ExtensionCollection<When> Times
		{
			get { return times; }
		}

		public ExtensionCollection<Where> Locations
		{
			get { return locations; }
		}

		public ExtensionCollection<Reminder> Reminders
		{
			get { return reminders; }
		}

		/// <summary>The first reminder, or null; setting it replaces all reminders.</summary>
		public Reminder Reminder
		{
			get { return reminders.Count > 0 ? reminders[0] : null; }
			set
			{
				reminders.Clear();
				if (value != null)
				{
					reminders.Add(value);
				}
			}
		}

		/// <summary>The recurrence of a recurring event; null for a single event.</summary>
		public Recurrence Recurrence
		{
			get { return recurrence; }
			set { recurrence = value; }
		}

		/// <summary>For an exception to a recurring event, the series and original start; otherwise null.</summary>
		public OriginalEvent OriginalEvent
		{
			get { return originalEvent; }
			set { originalEvent = value; }
		}

		public EventStatus Status
		{
			get { return status; }
			set { status = value == null ? null : new EventStatus(value.Value); }
		}

		public Visibility EventVisibility
		{
			get { return visibility; }
			set { visibility = value == null ? null : new Visibility(value.Value); }
		}
	}
}
