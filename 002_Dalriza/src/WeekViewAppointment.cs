using System;
using Dalriza.WeekView;

/// <summary>
/// An appointment as the week view shows it: its key, its start and end and its text. The program's
/// appointment and time chart items derive from it and fill it from their records.
/// </summary>
public class WeekViewAppointment : ITimeChartAppointment
{
	private CompositeKey appointmentId;
	private DateTime startDateTime;
	private DateTime endDateTime;
	private string text = string.Empty;
	private CompletionState completionState = CompletionState.Unspecified;

	public WeekViewAppointment(CompositeKey appointmentId)
		: this(appointmentId, DateTime.MinValue, DateTime.MinValue, string.Empty)
	{
	}

	public WeekViewAppointment(CompositeKey appointmentId, DateTime start, DateTime end, string text)
	{
		this.appointmentId = appointmentId;
		this.startDateTime = start;
		this.endDateTime = end;
		this.text = text == null ? string.Empty : text;
	}

	public virtual bool MatchesId(IAppointment appt)
	{
		return appt != null && appointmentId != null && appointmentId.Equals(appt.GetAppointmentId());
	}

	public virtual CompositeKey GetAppointmentId()
	{
		return appointmentId;
	}

	/// <summary>
	/// Earlier start first; of two with the same start the longer one first.
	/// </summary>
	public virtual int Compare(IAppointment appt)
	{
		int result = startDateTime.CompareTo(appt.GetStartDateTime());
		if (result == 0)
		{
			result = appt.GetEndDateTime().CompareTo(endDateTime);
		}
		return result;
	}

	public int CompareTo(object obj)
	{
		IAppointment appt = obj as IAppointment;
		return appt == null ? -1 : Compare(appt);
	}

	public virtual bool Intersects(IAppointment appt)
	{
		return startDateTime < appt.GetEndDateTime() && appt.GetStartDateTime() < endDateTime;
	}

	public virtual DateTime GetStartDateTime()
	{
		return startDateTime;
	}

	/// <summary>
	/// Sets the start. With adjustEnd a start past the end swaps the two (the old end becomes the
	/// start) and the call returns true.
	/// </summary>
	public virtual bool SetStartDateTime(DateTime dtmVal, bool bAdjustEnd)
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

	public virtual DateTime GetEndDateTime()
	{
		return endDateTime;
	}

	/// <summary>
	/// Sets the end. With adjustStart an end before the start swaps the two (the old start becomes
	/// the end) and the call returns true.
	/// </summary>
	public virtual bool SetEndDateTime(DateTime dtmVal, bool bAdjustStart)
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
	/// Moves the appointment to the new start, keeping its length.
	/// </summary>
	public virtual void Move(DateTime startTime)
	{
		TimeSpan duration = GetDuration();
		startDateTime = startTime;
		endDateTime = startTime + duration;
	}

	/// <summary>
	/// The part of the appointment shown on the given day starts no earlier than iMinTime minutes
	/// after the day's midnight.
	/// </summary>
	public virtual DateTime GetStartTime(DateTime targetDate, int iMinTime)
	{
		DateTime dayStart = targetDate.Date.AddMinutes(iMinTime);
		return startDateTime > dayStart ? startDateTime : dayStart;
	}

	/// <summary>
	/// The part of the appointment shown on the given day ends no later than iMaxTime minutes after
	/// the day's midnight.
	/// </summary>
	public virtual DateTime GetEndTime(DateTime targetDate, int iMaxTime)
	{
		DateTime dayEnd = targetDate.Date.AddMinutes(iMaxTime);
		return endDateTime < dayEnd ? endDateTime : dayEnd;
	}

	public virtual TimeSpan GetDuration()
	{
		return endDateTime - startDateTime;
	}

	/// <summary>
	/// Whether any of the appointment falls on the given day (an appointment without length counts
	/// on the day it starts).
	/// </summary>
	public virtual bool IsInDate(DateTime targetDate)
	{
		DateTime day = targetDate.Date;
		return startDateTime < day.AddDays(1) && (endDateTime > day || startDateTime >= day);
	}

	/// <summary>
	/// Whether the appointment overlaps the timeExtent minutes from startTime.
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

	public virtual string GetRangeText()
	{
		return startDateTime.ToShortTimeString() + " - " + endDateTime.ToShortTimeString();
	}

	public virtual IAppointment CloneAppointment()
	{
		return CloneTimeChartArea();
	}

	public virtual ITimeChartAppointment CloneTimeChartArea()
	{
		return (ITimeChartAppointment)MemberwiseClone();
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

	public virtual bool IsDropModeBlock
	{
		get { return false; }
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

	public virtual bool IsTentative
	{
		get { return false; }
	}
}
