using System;
using System.Drawing;

/// <summary>
/// The week view as the calendar-event drag handlers see it: it lays out the all-day events
/// (ICalendarEventLayout), maps a point to its date and repaints itself. A control that implements
/// it gets Invalidate(bool) from Control.
/// </summary>
public interface SchedulerControl : ICalendarEventLayout
{
	Point ConvertClientToLogical(Point clientPoint);
	DateTime GetDateTimeAt(Point logicalPoint);
	void Invalidate(bool invalidateChildren);
}

/// <summary>
/// Where a calendar-event drag starts: the event block pressed and the part of it hit.
/// </summary>
public interface DragContext
{
	CalendarEventBlock GetEventBlock();
	CalendarEventBlock.HitTestResult GetHitTestResult();
}
