using System;
using Dalriza.WeekView;

/// <summary>
/// An all-day event as the week view shows it in its event row: its key, its first and last day
/// and its text. The program's event items derive from it and fill it from their records.
/// </summary>
public class WeekViewEvent : WeekViewItem, ICalendarEvent
{
	public WeekViewEvent(CompositeKey eventId)
		: this(eventId, DateTime.MinValue, DateTime.MinValue, string.Empty)
	{
	}

	public WeekViewEvent(CompositeKey eventId, DateTime start, DateTime end, string text)
		: base(eventId, start, end, text)
	{
	}

	public virtual bool IsEvent
	{
		get { return true; }
	}

	public virtual bool MatchesId(ICalendarEvent appt)
	{
		return appt != null && MatchesKey(appt.GetEventId());
	}

	public virtual CompositeKey GetEventId()
	{
		return itemId;
	}

	public virtual int Compare(ICalendarEvent appt)
	{
		return CompareSpan(appt.GetStartDate(), appt.GetEndDate());
	}

	public int CompareTo(object obj)
	{
		ICalendarEvent other = obj as ICalendarEvent;
		return other == null ? -1 : Compare(other);
	}

	public virtual bool Intersects(ICalendarEvent appt)
	{
		return IntersectsSpan(appt.GetStartDate(), appt.GetEndDate());
	}

	public virtual DateTime GetStartDate()
	{
		return startDateTime;
	}

	public virtual bool SetStartDate(DateTime dtmVal, bool bAdjustEnd)
	{
		return SetStart(dtmVal, bAdjustEnd);
	}

	public virtual DateTime GetEndDate()
	{
		return endDateTime;
	}

	public virtual bool SetEndDate(DateTime dtmVal, bool bAdjustStart)
	{
		return SetEnd(dtmVal, bAdjustStart);
	}

	public virtual void MoveEvent(DateTime startTime)
	{
		MoveStart(startTime);
	}

	public virtual ICalendarEvent CloneCalendarEvent()
	{
		return (ICalendarEvent)MemberwiseClone();
	}
}
