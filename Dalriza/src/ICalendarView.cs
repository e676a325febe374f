/*
 * Contract a calendar display uses to query and change its data. It maps between dates and record
 * indexes, returns appointments, events and time chart areas for a range, and keeps selection for
 * appointments and events with change events. It also offers create, complete and cancel calls,
 * plus begin and end calls that bracket compound edits.
 */
using System;
using System.Collections;
using System.Drawing;

public interface ICalendarView
{
	TextLabel GetColumnHeaderDisplayInfo(int columnIndex);
	ArrayList GetAppointmentsInRange(ArrayList range);
	ArrayList GetEventsInRange(ArrayList range);
	/// <summary>
	/// GetDateInfo and GetRecordIndexForDate convert between record index and date in opposite
	/// directions.
	/// </summary>
	DateTime GetDateInfo(int recordIndex);
	int GetRecordIndexForDate(DateTime date);
	ArrayList GetRecordIndexInfo(int startIndex, int endIndex, bool flag);
	bool IsSkipRecord(int recordIndex, bool flag);
	/// <summary>
	/// Both non-skip searches take a limit that bounds how far they look from recordIndex.
	/// </summary>
	int GetNextNonSkipRecord(int recordIndex, bool flag, int limit);
	int GetPreviousNonSkipRecord(int recordIndex, bool flag, int limit);

	bool IsAppointmentSelected(IAppointment appointment);
	bool HasSelection { get; }
	ArrayList GetSelectedAppointments();
	void SelectAppointment(IAppointment appointment, bool flag);
	void UnselectAppointment(IAppointment appointment);
	ItemList GetAppointmentIcons(IAppointment appointment);
	Brush GetAppointmentBackgroundBrush(IAppointment appointment);
	Brush GetAppointmentTimeBarBrush(IAppointment appointment);

	bool IsEventSelected(ICalendarEvent calendarEvent);
	ArrayList GetSelectedEvents();
	void SelectEvent(ICalendarEvent calendarEvent, bool flag);
	void UnselectEvent(ICalendarEvent calendarEvent);
	ItemList GetCalendarEventIcons(ICalendarEvent calendarEvent);
	Brush GetCalendarEventBackgroundBrush(ICalendarEvent calendarEvent);

	void ClearSelection();
	event EventHandler AppointmentSelectionChanged;
	event EventHandler EventSelectionChanged;

	/// <summary>
	/// Appointments and events have parallel method sets for change notice, creation, copying and
	/// completion toggling.
	/// </summary>
	void AppointmentChanged(IAppointment appointment);
	IAppointment CreateNewAppointment(DateTime start, DateTime end);
	void CompleteAppointmentCreate(IAppointment appointment, bool flag);
	void CancelAppointmentCreate(IAppointment appointment);

	void EventChanged(ICalendarEvent calendarEvent);
	ICalendarEvent CreateNewEvent(DateTime start, DateTime end);
	void CompleteEventCreate(ICalendarEvent calendarEvent, bool flag);
	void CancelEventCreate(ICalendarEvent calendarEvent);

	/// <summary>
	/// CreateCopy and ToggleCompletionState overloads are chosen by the argument's static type, so
	/// an object typed as both interfaces needs a cast to choose one.
	/// </summary>
	IAppointment CreateCopy(IAppointment appointment);
	ICalendarEvent CreateCopy(ICalendarEvent calendarEvent);

	ArrayList GetTimeChartAreasInRange(ArrayList range);
	Brush GetTimeChartAreaBrush(ITimeChartAppointment area);

	void UpdateAllViews();
	/// <summary>
	/// BeginCompoundAction and EndCompoundAction are paired calls placed around a group of edits.
	/// </summary>
	void BeginCompoundAction(string description);
	void EndCompoundAction();
	void ToggleCompletionState(IAppointment appointment);
	void ToggleCompletionState(ICalendarEvent calendarEvent);
}
