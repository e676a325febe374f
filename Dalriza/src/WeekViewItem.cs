using System;
using Dalriza.WeekView;

/// <summary>
/// What an appointment (WeekViewAppointment) and an all-day event (WeekViewEvent) of the week view
/// share: a key, a start and an end, a text and a completion state. The two stay apart, since the
/// view tells appointments and events by their interfaces.
/// </summary>
public abstract class WeekViewItem
{
	protected CompositeKey itemId;
	protected DateTime startDateTime;
	protected DateTime endDateTime;
	private string text = string.Empty;
	private CompletionState completionState = CompletionState.Unspecified;

	protected WeekViewItem(CompositeKey itemId, DateTime start, DateTime end, string text)
	{
		this.itemId = itemId;
		this.startDateTime = start;
		this.endDateTime = end;
		this.text = text == null ? string.Empty : text;
	}

	protected bool MatchesKey(CompositeKey key)
	{
		return itemId != null && itemId.Equals(key);
	}

	/// <summary>
	/// Earlier start first; of two with the same start the longer one first.
	/// </summary>
	protected int CompareSpan(DateTime start, DateTime end)
	{
		int result = startDateTime.CompareTo(start);
		if (result == 0)
		{
			result = end.CompareTo(endDateTime);
		}
		return result;
	}

	protected bool IntersectsSpan(DateTime start, DateTime end)
	{
		return startDateTime < end && start < endDateTime;
	}

	/// <summary>
	/// Sets the start. With adjustEnd a start past the end swaps the two (the old end becomes the
	/// start) and the call returns true.
	/// </summary>
	protected bool SetStart(DateTime dtmVal, bool bAdjustEnd)
	{
		if (bAdjustEnd && dtmVal > endDateTime)
		{
			startDateTime = endDateTime;
			endDateTime = dtmVal;
			return true;
		}
		startDateTime = dtmVal;
		return false;
	}

	/// <summary>
	/// Sets the end. With adjustStart an end before the start swaps the two (the old start becomes
	/// the end) and the call returns true.
	/// </summary>
	protected bool SetEnd(DateTime dtmVal, bool bAdjustStart)
	{
		if (bAdjustStart && dtmVal < startDateTime)
		{
			endDateTime = startDateTime;
			startDateTime = dtmVal;
			return true;
		}
		endDateTime = dtmVal;
		return false;
	}

	/// <summary>
	/// Moves the item to the new start, keeping its length.
	/// </summary>
	protected void MoveStart(DateTime startTime)
	{
		TimeSpan duration = GetDuration();
		startDateTime = startTime;
		endDateTime = startTime + duration;
	}

	public virtual TimeSpan GetDuration()
	{
		return endDateTime - startDateTime;
	}

	/// <summary>
	/// Whether any of the item falls on the given day (an item without length counts on the day it
	/// starts).
	/// </summary>
	public virtual bool IsInDate(DateTime targetDate)
	{
		DateTime day = targetDate.Date;
		return startDateTime < day.AddDays(1) && (endDateTime > day || startDateTime >= day);
	}

	/// <summary>
	/// Whether the item overlaps the timeExtent minutes from startTime.
	/// </summary>
	public virtual bool IsInContainer(DateTime startTime, int timeExtent)
	{
		DateTime endTime = startTime.AddMinutes(timeExtent);
		return startDateTime < endTime && (endDateTime > startTime || startDateTime >= startTime);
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
