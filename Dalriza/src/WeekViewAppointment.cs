using System;
using Dalriza.WeekView;

/// <summary>
/// An appointment as the week view shows it: its key, its start and end and its text. The program's
/// appointment and time chart items derive from it and fill it from their records.
/// </summary>
public class WeekViewAppointment : WeekViewItem, ITimeChartAppointment
{
	public WeekViewAppointment(CompositeKey appointmentId)
		: this(appointmentId, DateTime.MinValue, DateTime.MinValue, string.Empty)
	{
	}

	public WeekViewAppointment(CompositeKey appointmentId, DateTime start, DateTime end, string text)
		: base(appointmentId, start, end, text)
	{
	}

	public virtual bool MatchesId(IAppointment appt)
	{
		return appt != null && MatchesKey(appt.GetAppointmentId());
	}

	public virtual CompositeKey GetAppointmentId()
	{
		return itemId;
	}

	public virtual int Compare(IAppointment appt)
	{
		return CompareSpan(appt.GetStartDateTime(), appt.GetEndDateTime());
	}

	public int CompareTo(object obj)
	{
		IAppointment appt = obj as IAppointment;
		return appt == null ? -1 : Compare(appt);
	}

	public virtual bool Intersects(IAppointment appt)
	{
		return IntersectsSpan(appt.GetStartDateTime(), appt.GetEndDateTime());
	}

	public virtual DateTime GetStartDateTime()
	{
		return startDateTime;
	}

	public virtual bool SetStartDateTime(DateTime dtmVal, bool bAdjustEnd)
	{
		return SetStart(dtmVal, bAdjustEnd);
	}

	public virtual DateTime GetEndDateTime()
	{
		return endDateTime;
	}

	public virtual bool SetEndDateTime(DateTime dtmVal, bool bAdjustStart)
	{
		return SetEnd(dtmVal, bAdjustStart);
	}

	public virtual void Move(DateTime startTime)
	{
		MoveStart(startTime);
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

	public virtual bool IsDropModeBlock
	{
		get { return false; }
	}

	public virtual bool IsTentative
	{
		get { return false; }
	}
}
