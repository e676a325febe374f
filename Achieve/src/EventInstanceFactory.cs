/*
 * Builds display instances for appointments in a schedule list and caches them in a hashtable
 * keyed by composite key. GetEventsInRange wraps each one-off record from a fast select. It then
 * walks each recurring record's pattern and adds one instance per occurrence in the range. Cached
 * instances are reused until RefreshInstances runs, or until the list reports any change other
 * than a move.
 */
using System;
using System.Collections;

public partial class EventInstanceFactory
{
	private Hashtable appointments;
	private AppointmentList scheduleTable;
	public EventInstanceFactory(AppointmentList table)
	{
		appointments = new Hashtable();
		scheduleTable = table;
		scheduleTable.AddListChangedHandler(new System.ComponentModel.ListChangedEventHandler(OnListChanged));
	}
	public virtual EventInstance CreateNewEvent(DateTime start, DateTime end) {
		// Returns null if the table hands back no record. Otherwise the times are set, the record
		// is marked free all day, and its cached instance is returned.
		AppointmentRecord newEvent = (AppointmentRecord)scheduleTable.AddNewRecord(true);
		 if (newEvent != null)
         {
             newEvent.BeginEdit();
             newEvent.StartDateTime = start;
             newEvent.EndDateTime = end;
             newEvent.MarkAsFreeAllDay();
             newEvent.EndEdit();
             return GetCalendarEventInstance(newEvent);
		 }
		 return null;
	 }

	 /// <summary>
	 /// The instances of the all-day appointments on the days from start through end: each one-off
	 /// event once, and each occurrence of a recurring one in the range.
	 /// </summary>
	 public virtual ArrayList GetEventsInRange(DateTime start, DateTime end) {
		 // Widens the end to the last tick of its day. An end of day D at 14:30 becomes D at
		 // 23:59:59.9999999, so every appointment on the final day is included.
		 DateTime rangeEnd = end.Date.AddDays(1).AddTicks(-1);
		 ArrayList result = new ArrayList();
		 foreach (AppointmentRecord rec in scheduleTable.FastSelect(start, rangeEnd, true, false)) {
			 result.Add(GetCalendarEventInstance(rec));
		 }
		 ProcessRecurringAppointments(start, rangeEnd, scheduleTable.FastSelectRecurring(true), result);
		 return result;
	 }

	 public virtual void RefreshInstances() {
         appointments.Clear();
	 }

	 /// <summary>
	 /// For a recurring root, an instance is built only in two cases. The first is when the key has
	 /// a range start and SetStartTime returns false for it. The second is when the key has no
	 /// range start but the pattern has one. Every other recurring case yields null. Non-recurring
	 /// records are looked up by their own key.
	 /// </summary>
	 public virtual EventInstance GetCalendarEventInstance(AppointmentRecord rootEvent, Dalriza.WeekView.CompositeKey instanceKey) {
         if(rootEvent.IsRecurring) {
             RecurrenceOccurrence recurrenceInfo = rootEvent.RecurrenceRecord;
             if(recurrenceInfo != null)  {
                 if(instanceKey.HasRangeStart) {
                     if(!recurrenceInfo.SetStartTime(instanceKey.RangeStart)) {
                         return CreateRecurrenceInstance(rootEvent, recurrenceInfo, instanceKey.RangeStart);
                     }
                 } else if(recurrenceInfo.HasRangeStart) {
                     return CreateRecurrenceInstance(rootEvent, recurrenceInfo, recurrenceInfo.RangeStart);
                 }
             }
             return null;
         }
         return GetCalendarEventInstance(rootEvent);
	 }

	 /// <summary>
	 /// Looks up the record's own key in the cache and creates and stores a new instance on a miss.
	 /// </summary>
	 protected virtual EventInstance GetCalendarEventInstance(AppointmentRecord rootEvent) {
         Dalriza.WeekView.CompositeKey instanceKey = rootEvent.GetKey();
         EventInstance returnEvent = GetCalendarEventInstance(instanceKey);
         if(returnEvent == null) {
             returnEvent = CreateCalendarEventInstance(instanceKey, rootEvent);
         }
         return returnEvent;
	 }

	 protected virtual EventInstance GetCalendarEventInstance(Dalriza.WeekView.CompositeKey instanceKey) {
         return (EventInstance)appointments[instanceKey];
	 }

	 protected virtual EventInstance CreateCalendarEventInstance(Dalriza.WeekView.CompositeKey instanceKey, AppointmentRecord rootEvent) {
         EventInstance cal = new CalendarEventInstance(instanceKey, rootEvent);
         // Replaces any instance already stored under the same key.
         appointments[instanceKey] = cal;
         return cal;
	 }

	 protected virtual void ProcessRecurringAppointments(System.DateTime StartDate, System.DateTime EndDate, System.Collections.ArrayList recurringAppointments, System.Collections.ArrayList newAppointments)
     {
		 //now for any recurring appointments
         foreach(AppointmentRecord rec in recurringAppointments) {
             RecurrenceOccurrence recurrenceInfo = rec.GetRecurrencePattern();
             // loop to find events that fall within our range 
             ProcessRecurrence(StartDate, EndDate, rec, recurrenceInfo, newAppointments);
         }
	 }

     protected virtual void ProcessRecurrence(System.DateTime StartDate, System.DateTime EndDate, AppointmentRecord rec, RecurrenceOccurrence recurrenceInfo, System.Collections.ArrayList newAppointments) {


         // loop to find events that fall within our range 
         recurrenceInfo.StartCalculator();
         DateTime nextDay = System.DateTime.MinValue;
         // Finds the first occurrence in range from the record's start and duration. The loop then
         // asks for each next one until the search returns false.
         bool isNext = recurrenceInfo.TryFindOccurrence(rec.StartDateTime, rec.Duration, StartDate, EndDate, ref nextDay);
         while(isNext) {
             newAppointments.Add(CreateRecurrenceInstance(rec, recurrenceInfo, nextDay));
             isNext = recurrenceInfo.TryFindNextOccurrenceAfter(EndDate, ref nextDay);
         }
         recurrenceInfo.TypedInformationForm();
     }

	 protected virtual EventInstance CreateRecurrenceInstance(AppointmentRecord rec, RecurrenceOccurrence recurrenceInfo, DateTime start) {
             // The key combines the appointment id, the recurrence id and the occurrence start, so
             // each occurrence gets its own cached instance.
             Dalriza.WeekView.CompositeKey instanceKey = new Dalriza.WeekView.CompositeKey(rec.AppointmentId, recurrenceInfo.RecurrenceId, start);
             EventInstance cal = GetCalendarEventInstance(instanceKey);
             if(cal == null) {
                 cal = CreateCalendarEventInstance(instanceKey, rec);
             }
		 return cal;
	 }

	 private void OnListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) {
		 System.ComponentModel.ListChangedType t = e.ListChangedType;
		 // Adds, deletes, changes and resets clear the cache, so later lookups build fresh
		 // instances against the changed list.
		 if (t != System.ComponentModel.ListChangedType.ItemMoved) {
			 appointments.Clear();
		 }
	 }
}
