using System;
using System.Drawing;

/// <summary>
/// Base of the all-day events the planner shows in the week view's event row; like
/// ScheduleWeekViewItem it shows no MVP mark until a subclass says otherwise.
/// </summary>
public abstract class EventInstance : WeekViewEvent
{
	public EventInstance(Dalriza.WeekView.CompositeKey eventKey) : base(eventKey)
	{
	}

	/// <summary>
	/// Reads the event's values again from the data behind it.
	/// </summary>
	public virtual void Update()
	{
	}

	/// <summary>
	/// Flag indicating whether the event is an MVP.
	/// </summary>
	public virtual bool IsMVP
	{
		get { return false; }
	}

	/// <summary>
	/// A new brush for the event's background; the caller disposes it.
	/// </summary>
	public virtual Brush CreateBackgroundBrush()
	{
		return (Brush)Brushes.White.Clone();
	}
}

/// <summary>
/// Week-view event that mirrors one stored all-day appointment (or one occurrence of a recurring
/// one, whose key carries the occurrence's date).
/// </summary>
public class CalendarEventInstance : EventInstance
{
	private AppointmentRecord appointment;

	public CalendarEventInstance(Dalriza.WeekView.CompositeKey eventKey, AppointmentRecord appointment) : base(eventKey)
	{
		this.appointment = appointment;
		Update();
	}

	/// <summary>
	/// The stored appointment behind the event.
	/// </summary>
	public AppointmentRecord GetAppointment()
	{
		return appointment;
	}

	/// <summary>
	/// Takes the days and subject of the appointment; an occurrence moves to its own date.
	/// </summary>
	public override void Update()
	{
		if (appointment.IsValid)
		{
			SetStartDate(appointment.StartDateTime, false);
			SetEndDate(appointment.EndDateTime, true);
			if (appointment.IsRecurring && GetEventId().HasRangeStart)
			{
				DateTime start = GetStartDate();
				MoveEvent(GetEventId().RangeStart.Date + start.TimeOfDay);
			}
			SetText(appointment.Subject);
		}
	}

	/// <summary>
	/// A new event whose creation the view cancels is removed again.
	/// </summary>
	public override void CancelCreate()
	{
		if (appointment.IsValid)
		{
			appointment.DeleteRecord(false, true);
		}
	}

	public override bool IsMVP
	{
		get { return appointment.IsValid && appointment.IsMVP; }
	}

	public override Brush CreateBackgroundBrush()
	{
		if (!appointment.IsValid)
		{
			return new SolidBrush(Color.White);
		}
		return appointment.CreateBackgroundBrush();
	}
}
