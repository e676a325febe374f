/*
 * Builds and caches the week-view items for an appointment list: one item for each one-off
 * appointment and one for each occurrence of a recurring appointment within a queried range. Every
 * item is stored in the instances table under a composite key, so repeated range queries and
 * lookups return the same item object until the cache is emptied. The cache is emptied when the
 * list reports any change other than a move, or when RefreshInstances is called. Recurring
 * appointments are expanded by stepping a recurrence calculator from the first occurrence in the
 * range to the last.
 */
using System;
using System.ComponentModel;
using System.Collections;

public class AppointmentInstanceManager
{
	/// <summary>
	/// Subscribing here ties cache invalidation to the list from construction on.
	/// </summary>
	public AppointmentInstanceManager(AppointmentList appointments)
	{
		this.appointments = appointments;
		appointments.ListChanged += new ListChangedEventHandler(OnListChanged);
	}

	public virtual ScheduleWeekViewItem CreateNewAppointment(DateTime startDateTime, DateTime endDateTime)
	{
		// AddNewRecord can return null, and then the method returns null without creating an item.
		AppointmentRecord appointment = (AppointmentRecord)appointments.AddNewRecord(true);

		if (appointment != null)
		{
			// The start and end are set between BeginEdit and EndEdit so both apply as one edit of
			// the record.
			appointment.BeginEdit();

			appointment.StartDateTime = startDateTime;
			appointment.EndDateTime = endDateTime;

			appointment.EndEdit();

			// The lookup runs after EndEdit, so the item is keyed and cached from the record as it
			// stands after the edit.
			ScheduleWeekViewItem newAppointment = GetAppointmentInstance(appointment);

			return newAppointment;
		}
		
		return null; 
	}

	public virtual void RefreshInstances()
	{
		instances.Clear();
	}

	/// <summary>
	/// The instances of the timed (not all-day) appointments on the days from start through end:
	/// each one-off appointment once, and each occurrence of a recurring one in the range.
	/// </summary>
	public virtual ArrayList GetAppointmentsInRange(DateTime start, DateTime end)
	{
		// Widens end to the last tick of its day so the range covers the whole end day; for
		// example an end at 09:30 becomes 23:59:59.9999999 of that day, while start is used as
		// given.
		DateTime rangeEnd = end.Date.AddDays(1).AddTicks(-1);
		ArrayList result = new ArrayList();

		foreach (AppointmentRecord appointment in appointments.FastSelect(start, rangeEnd, false, false))
		{
			result.Add(GetAppointmentInstance(appointment));
		}

		// Recurring appointments are fetched without a range and expanded separately, and their
		// occurrences are appended after the one-off items.
		ProcessRecurringAppointments(start, rangeEnd, appointments.FastSelectRecurring(false), result);

		return result;
	}

	public virtual ScheduleWeekViewItem GetAppointmentInstance(AppointmentRecord appointment, Dalriza.WeekView.CompositeKey key)
	{
		// A recurring record resolves to the occurrence at the key's range start if the key has
		// one, otherwise at the recurrence's own range start; it yields null if it has no
		// recurrence record or if SetStartTime returns true.
		if (appointment.IsRecurring)
		{
			RecurrenceOccurrence recurrence = appointment.RecurrenceRecord;

			if (recurrence != null)
			{
				if (key.HasRangeStart)
				{
					if (!recurrence.SetStartTime(key.RangeStart))
					{
						return CreateRecurrenceInstance(appointment, recurrence, key.RangeStart);
					}
				}
				else if (recurrence.HasRangeStart)
				{
					return CreateRecurrenceInstance(appointment, recurrence, recurrence.RangeStart);
				}
			}

			return null;
		}

		return GetAppointmentInstance(appointment);
	}

	protected virtual ScheduleWeekViewItem GetAppointmentInstance(AppointmentRecord record)
	{
		// The record's own key is used, so an item already cached for that key is reused;
		// otherwise one is created and cached.
		Dalriza.WeekView.CompositeKey key = record.GetKey();
		ScheduleWeekViewItem appointment = GetAppointmentInstance(key);

		if (appointment == null)
		{
			appointment = CreateAppointmentInstance(key, record);
		}

		return appointment;
	}

	protected virtual ScheduleWeekViewItem GetAppointmentInstance(Dalriza.WeekView.CompositeKey key)
	{
		// The Hashtable indexer returns null for a missing key, which callers treat as not cached
		// yet.
		return (ScheduleWeekViewItem)instances[key];
	}

	protected virtual ScheduleWeekViewItem CreateAppointmentInstance(Dalriza.WeekView.CompositeKey key, AppointmentRecord appointment)
	{
		ScheduleWeekViewItem instance = new AppointmentWeekViewItem(key, appointment);
		// Assigning through the indexer overwrites any item already stored under the same key.
		instances[key] = instance;
		return instance;
	}

	protected virtual void ProcessRecurringAppointments(DateTime rangeStartDate, DateTime rangeEndDate, ArrayList appointments, ArrayList targetAppointments)
	{
		RecurrenceOccurrence recurrence;

		foreach(AppointmentRecord appointment in appointments)
		{
			recurrence = appointment.GetRecurrencePattern();
			ProcessRecurrence(rangeStartDate, rangeEndDate, appointment, recurrence, targetAppointments);
		}
	}

	protected virtual void ProcessRecurrence(DateTime rangeStartDate, DateTime rangeEndDate, AppointmentRecord appointment, RecurrenceOccurrence recurrence, ArrayList targetAppointments)
	{
		// StartCalculator and TypedInformationForm bracket the search, and the occurrence calls
		// are made only between them.
		recurrence.StartCalculator();

		DateTime lastRecurrence = DateTime.MinValue;
		// lastRecurrence is passed by ref and receives each occurrence found; that date builds the
		// instance and seeds the search for the next one.
		bool fRecurs = recurrence.TryFindOccurrence(appointment.StartDateTime, appointment.Duration, rangeStartDate, rangeEndDate, ref lastRecurrence);

		while (fRecurs)
		{ 
			ScheduleWeekViewItem instance = CreateRecurrenceInstance(appointment, recurrence, lastRecurrence);
			
			// add each instance to the the supplied target collection
			targetAppointments.Add(instance);

			// The loop ends when no further occurrence is found, and if the first search fails no
			// instance is added.
			fRecurs = recurrence.TryFindNextOccurrenceAfter(rangeEndDate, ref lastRecurrence);
		}

		recurrence.TypedInformationForm();
	}

	protected virtual ScheduleWeekViewItem CreateRecurrenceInstance(AppointmentRecord appointment, RecurrenceOccurrence recurrence, DateTime recurrenceDate)
	{
		// The key combines the appointment id, the recurrence id and the occurrence date, so each
		// occurrence of one series gets its own cached item.
		Dalriza.WeekView.CompositeKey key = new Dalriza.WeekView.CompositeKey(appointment.AppointmentId, recurrence.RecurrenceId, recurrenceDate);
		ScheduleWeekViewItem instance = GetAppointmentInstance(key);
			
		if (instance == null)
		{
			// create a recurrence instance which will be part of the recurring appointment
			instance = CreateAppointmentInstance(key, appointment);
		}

		return instance;
	}


	private void OnListChanged(object source, ListChangedEventArgs args)
	{
		ListChangedType type = args.ListChangedType;
		
		// A move is the only change that keeps the cache; any add, delete or change makes items be
		// rebuilt on the next request.
		if (type != ListChangedType.ItemMoved)
		{
			instances.Clear();
		}
	}

	private Hashtable instances = new Hashtable();
	private AppointmentList appointments;
}
