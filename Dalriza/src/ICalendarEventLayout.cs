#region interface ICalendarEventLayout

/// <summary>
/// Gets selection, visibility, and drawing parameters for an ICalendarEvent
/// </summary>
public interface ICalendarEventLayout
{
	bool IsCalendarEventSelected(ICalendarEvent calendarEvent);
	int GetColumnCount();
	bool IsCalendarEventVisible(ICalendarEvent calendarEvent);
	/// <summary>
	/// clipTop is passed on each call, so the same event can yield different rectangles depending
	/// on the flag.
	/// </summary>
	System.Drawing.Rectangle GetCalendarEventRect(ICalendarEvent calendarEvent, bool clipTop);
	/// <summary>
	/// Start and end column indexes come from separate calls, each returning a plain int.
	/// </summary>
	int GetCalendarEventStartColIndex(ICalendarEvent calendarEvent);
	int GetCalendarEventEndColIndex(ICalendarEvent calendarEvent);
	int GetTimeBarWidth();
	System.Drawing.Brush GetCalendarEventBackgroundBrush(ICalendarEvent calendarEvent);
	System.Drawing.Pen GetCalendarEventPen(ICalendarEvent calendarEvent);
	System.Drawing.Font GetCalendarEventTextFont(ICalendarEvent calendarEvent);
	System.Drawing.Brush GetCalendarEventTextBrush(ICalendarEvent calendarEvent);
	/// <summary>
	/// Icons come as an untyped ArrayList, so callers cast each element to the type they expect.
	/// </summary>
	System.Collections.ArrayList GetCalendarEventIcons(ICalendarEvent calendarEvent);
}
#endregion // ICalendarEventLayout
