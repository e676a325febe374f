/*
 * Holds one event entry and the entries tied to it: the current entry with its Updated time, the
 * previous entry kept by RetireCurrent, and per-date occurrence entries keyed by the date part of
 * their original start time. The occurrence dictionary is created lazily, and lookups and
 * HasOccurrences treat a missing dictionary as empty.
 */
using System;
using System.Collections.Generic;
using Google.GData.Calendar;
using Google.GData.Extensions;

internal partial class EventInstanceMap
{
	public EventInstanceMap(EventEntry entry)
	{
		current = entry;
		updated = entry.Updated;
	}
	/// <summary>
	/// An empty map reports DateTime.MinValue as its last update.
	/// </summary>
	public EventInstanceMap()
	{
		updated = DateTime.MinValue;
	}

	/// <summary>
	/// The date is cut to midnight to match the date-only keys; null comes back when no occurrence
	/// exists for that day.
	/// </summary>
	public EventEntry GetEntryForDate(DateTime date)
	{
		date = date.Date; 

		EventEntry er;
		if (occurrences != null && occurrences.TryGetValue(date, out er))
		{
			return er;
		}

		return null;
	}

	public void RemoveOccurrence(EventEntry entry)
	{
		if (entry.OriginalEvent != null && entry.OriginalEvent.OriginalStartTime != null)
		{
			if (occurrences != null)
			{
				occurrences.Remove(entry.OriginalEvent.OriginalStartTime.StartTime.Date);
			}

			AddOccurrence(entry);
		}
	}

	/// <summary>
	/// Current moves to previous, so HasCurrent turns false while Previous still gives the retired
	/// entry.
	/// </summary>
	public void RetireCurrent()
	{
		previous = current;
		current = null;
	}

	#region Properties
	public Boolean HasCurrent
	{
		get { return current != null; }
	}

	public DateTime LastUpdated
	{
		get { return updated; }
	}

	public EventEntry Current
	{
		get { return current; }
	}

	public Boolean HasOccurrences
	{
		get { return occurrences != null && occurrences.Count > 0; }
	}

	/// <summary>
	/// Reading this property creates the dictionary when it is absent.
	/// </summary>
	public Dictionary<DateTime, EventEntry>.ValueCollection Occurrences
	{
		get
		{
			if (occurrences == null)
			{
				occurrences = new Dictionary<DateTime, EventEntry>();
			}
			return occurrences.Values;
		}
	}

	public Boolean HasPrevious
	{
		get { return previous != null; }
	}

	public EventEntry Previous
	{
		get { return previous; }
	}
	#endregion

	#region Member Variables
	private EventEntry current;
	private DateTime updated;
	private Dictionary<DateTime, EventEntry> occurrences;
	private EventEntry previous;
	private When when;
	#endregion
}
