using System;
using System.Collections.Generic;
using Google.GData.Calendar;
using Google.GData.Extensions;

/// <summary>
/// The remote entry of an event and its exceptions (changed or cancelled occurrences), keyed by
/// the date the occurrence had in the series.
/// </summary>
internal partial class EventInstanceMap
{
	public EventEntry Entry
	{
		get { return current; }
		set
		{
			current = value;
			updated = value != null ? value.Updated : DateTime.MinValue;
			when = null;
		}
	}

	public Boolean HasEntry
	{
		get { return current != null; }
	}

	/// <summary>
	/// Takes the server's copy after an update; the copy it replaces stays in Previous.
	/// </summary>
	public void ReplaceEntry(EventEntry entry)
	{
		previous = current;
		Entry = entry;
	}

	public Boolean HasExceptions
	{
		get { return HasOccurrences; }
	}

	public Dictionary<DateTime, EventEntry>.ValueCollection Exceptions
	{
		get { return Occurrences; }
	}

	public void AddException(EventEntry entry)
	{
		AddOccurrence(entry);
	}

	public void ClearExceptions()
	{
		if (occurrences != null)
		{
			occurrences.Clear();
		}
	}

	protected void AddOccurrence(EventEntry entry)
	{
		if (occurrences == null)
		{
			occurrences = new Dictionary<DateTime, EventEntry>();
		}
		if (entry.OriginalEvent != null && entry.OriginalEvent.OriginalStartTime != null)
		{
			occurrences[entry.OriginalEvent.OriginalStartTime.StartTime.Date] = entry;
		}
		else if (entry.Times.Count > 0)
		{
			occurrences[entry.Times[0].StartTime.Date] = entry;
		}
	}

	/// <summary>
	/// Whether the appointment is the same as the event: same subject, start and end (for a
	/// recurring event, those of its first occurrence).
	/// </summary>
	public Boolean Matches(AppointmentRecord appointment)
	{
		if (current == null)
		{
			return false;
		}
		if (when == null)
		{
			if (current.Recurrence != null)
			{
				when = CalendarFormatter.ParseICalWhen(current.Recurrence.Value);
			}
			else if (current.Times.Count > 0)
			{
				when = current.Times[0];
			}
			else
			{
				return false;
			}
		}
		if (appointment.IsRecurring != (current.Recurrence != null) || appointment.Subject != current.Title.Text)
		{
			return false;
		}
		if (when.AllDay)
		{
			return appointment.IsAllDayEvent && appointment.StartDateTime.Date == when.StartTime.Date;
		}
		return appointment.StartDateTime == when.StartTime && appointment.EndDateTime == when.EndTime;
	}
}
