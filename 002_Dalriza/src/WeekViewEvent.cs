using System;
using Dalriza.WeekView;

/// <summary>
/// An all-day event as the week view shows it in its event row: its key, its first and last day
/// and its text. The program's event items derive from it and fill it from their records.
/// </summary>
public class WeekViewEvent : ICalendarEvent
{
	private CompositeKey eventId;
	private DateTime startDate;
	private DateTime endDate;
	private string text = string.Empty;
	private CompletionState completionState = CompletionState.Unspecified;

	public WeekViewEvent(CompositeKey eventId)
		: this(eventId, DateTime.MinValue, DateTime.MinValue, string.Empty)
	{
	}

	public WeekViewEvent(CompositeKey eventId, DateTime start, DateTime end, string text)
	{
		this.eventId = eventId;
		this.startDate = start;
		this.endDate = end;
		this.text = text == null ? string.Empty : text;
	}

	public virtual bool IsEvent
	{
		get { return true; }
	}

	public virtual bool MatchesId(ICalendarEvent appt)
	{
		return appt != null && eventId != null && eventId.Equals(appt.GetEventId());
	}

	public virtual CompositeKey GetEventId()
	{
		return eventId;
	}

	/// <summary>
	/// Earlier start first; of two with the same start the longer one first.
	/// </summary>
	public virtual int Compare(ICalendarEvent appt)
	{
		int result = startDate.CompareTo(appt.GetStartDate());
		if (result == 0)
		{
			result = appt.GetEndDate().CompareTo(endDate);
		}
		return result;
	}

	public int CompareTo(object obj)
	{
		ICalendarEvent other = obj as ICalendarEvent;
		return other == null ? -1 : Compare(other);
	}

	public virtual bool Intersects(ICalendarEvent appt)
	{
		return startDate < appt.GetEndDate() && appt.GetStartDate() < endDate;
	}

	public virtual DateTime GetStartDate()
	{
		return startDate;
	}

	/// <summary>
	/// Sets the start. With adjustEnd a start past the end swaps the two and the call returns true.
	/// </summary>
	public virtual bool SetStartDate(DateTime dtmVal, bool bAdjustEnd)
	{
		if (bAdjustEnd && dtmVal > endDate)
		{
			startDate = endDate;
			endDate = dtmVal;
			return true;
		}
		startDate = dtmVal;
		return false;
	}

	public virtual DateTime GetEndDate()
	{
		return endDate;
	}

	/// <summary>
	/// Sets the end. With adjustStart an end before the start swaps the two and the call returns true.
	/// </summary>
	public virtual bool SetEndDate(DateTime dtmVal, bool bAdjustStart)
	{
		if (bAdjustStart && dtmVal < startDate)
		{
			endDate = startDate;
			startDate = dtmVal;
			return true;
		}
		endDate = dtmVal;
		return false;
	}

	/// <summary>
	/// Moves the event to the new start, keeping its length.
	/// </summary>
	public virtual void MoveEvent(DateTime startTime)
	{
		TimeSpan duration = GetDuration();
		startDate = startTime;
		endDate = startTime + duration;
	}

	public virtual TimeSpan GetDuration()
	{
		return endDate - startDate;
	}

	/// <summary>
	/// Whether the event covers the given day.
	/// </summary>
	public virtual bool IsInDate(DateTime targetDate)
	{
		DateTime day = targetDate.Date;
		return startDate < day.AddDays(1) && (endDate > day || startDate >= day);
	}

	/// <summary>
	/// Whether the event overlaps the timeExtent minutes from startTime.
	/// </summary>
	public virtual bool IsInContainer(DateTime startTime, int timeExtent)
	{
		DateTime endTime = startTime.AddMinutes(timeExtent);
		return startDate < endTime && (endDate > startTime || startDate >= startTime);
	}

	public virtual string GetText()
	{
		return text;
	}

	public virtual void SetText(string sText)
	{
		text = sText == null ? string.Empty : sText;
	}

	public virtual string DisplayText
	{
		get { return GetText(); }
	}

	public virtual ICalendarEvent CloneCalendarEvent()
	{
		return (ICalendarEvent)MemberwiseClone();
	}

	/// <summary>
	/// The undo action of a change made in the view; none unless a derived item records one.
	/// </summary>
	public virtual IUndoableAction CreateAction()
	{
		return null;
	}

	public virtual void CancelCreate()
	{
	}

	public virtual CompletionState CompletionState
	{
		get { return completionState; }
		set { completionState = value; }
	}

	public virtual bool HasCompletionState
	{
		get { return false; }
	}
}
