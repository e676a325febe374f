using System;
using Microsoft.Office.Interop.Outlook;
using Dalriza.Common.Recurrence;
using Dalriza.Achieve.Outlook;
using Dalriza.Achieve.EventManagement;
using OutlookAppointmentItem = Microsoft.Office.Interop.Outlook.AppointmentItem;

/// <summary>
/// Copies the fields of an appointment between the planner and Outlook. The overloads taking a
/// ref flag copy Outlook into the planner; the others copy the planner into Outlook.
/// </summary>
public partial class AppointmentItem
{
	/// <summary>
	/// Outlook into the planner. Outlook ends an all-day item at midnight after its last day; the
	/// planner keeps the last day as its end.
	/// </summary>
	protected void MapAppointment(OutlookPreferences outlookPreferences, AppointmentRecord appointment, OutlookAppointmentItem outlookItem, ref bool skipNextAppCreated)
	{
		appointment.Subject = outlookItem.Subject;
		appointment.Location = outlookItem.Location;
		appointment.Notes = outlookItem.Body;
		appointment.IsPrivate = outlookItem.Sensitivity == OlSensitivity.olPrivate;
		appointment.IsAllDayEvent = outlookItem.AllDayEvent;
		appointment.StartDateTime = outlookItem.Start;
		appointment.EndDateTime = outlookItem.AllDayEvent ? GetPreviousDay(outlookItem.End) : outlookItem.End;
		appointment.HasReminder = outlookItem.ReminderSet;
		appointment.ReminderTime = outlookItem.ReminderMinutesBeforeStart;

		if (outlookItem.IsRecurring)
		{
			Microsoft.Office.Interop.Outlook.RecurrencePattern pattern = outlookItem.GetRecurrencePattern();
			try
			{
				RecurrenceOccurrence recurrence = appointment.GetRecurrencePattern();
				if (recurrence == null)
				{
					recurrence = new RecurrenceOccurrence(appointment.Database);
					appointment.RecurrenceId = recurrence.RecurrenceId;
				}
				recurrence.RecurrencePattern = OutlookRecurrence.ToRecurrencePattern(pattern.RecurrenceType);
				if (pattern.RecurrenceType == OlRecurrenceType.olRecursWeekly)
				{
					// The Outlook weekday mask and the planner's weekday bitmap share their bits.
					recurrence.Data1 = (int)pattern.DayOfWeekMask;
				}
				recurrence.Period = Math.Max(1, pattern.Interval);
				recurrence["RangeStart"] = pattern.PatternStartDate;
				if (pattern.NoEndDate)
				{
					recurrence.RangeType = RecurrenceRange.NoEnd;
				}
				else
				{
					recurrence.RangeType = RecurrenceRange.AfterDate;
					recurrence["RangeEnd"] = pattern.PatternEndDate;
				}
				appointment.IsRecurring = true;
			}
			finally
			{
				SyncEngine.ReleaseComObject(pattern);
			}
		}
	}

	/// <summary>
	/// The planner into Outlook.
	/// </summary>
	protected void MapAppointment(OutlookPreferences outlookPreferences, AppointmentRecord appointment, OutlookAppointmentItem outlookItem, bool isNewItem)
	{
		outlookItem.Subject = appointment.Subject;
		outlookItem.Location = appointment.Location;
		outlookItem.Body = appointment.Notes;
		outlookItem.Sensitivity = appointment.IsPrivate ? OlSensitivity.olPrivate : OlSensitivity.olNormal;
		outlookItem.AllDayEvent = appointment.IsAllDayEvent;
		if (appointment.IsAllDayEvent)
		{
			outlookItem.Start = appointment.StartDateTime.Date;
			outlookItem.End = appointment.EndDateTime.Date.AddDays(1);
		}
		else
		{
			outlookItem.Start = appointment.StartDateTime;
			outlookItem.End = appointment.EndDateTime;
		}
		outlookItem.ReminderSet = appointment.HasReminder;
		if (appointment.HasReminder)
		{
			outlookItem.ReminderMinutesBeforeStart = appointment.ReminderTime;
		}

		RecurrenceOccurrence recurrence = appointment.IsRecurring ? appointment.GetRecurrencePattern() : null;
		if (recurrence != null)
		{
			Microsoft.Office.Interop.Outlook.RecurrencePattern pattern = outlookItem.GetRecurrencePattern();
			try
			{
				pattern.RecurrenceType = OutlookRecurrence.ToOlRecurrenceType(recurrence.RecurrencePattern);
				if (pattern.RecurrenceType == OlRecurrenceType.olRecursWeekly && recurrence.Data1 != 0)
				{
					pattern.DayOfWeekMask = (OlDaysOfWeek)recurrence.Data1;
				}
				pattern.Interval = Math.Max(1, recurrence.Period);
				pattern.PatternStartDate = appointment.StartDateTime.Date;
				if (recurrence.RangeType == RecurrenceRange.AfterDate)
				{
					pattern.PatternEndDate = recurrence.RangeEnd;
				}
				else if (recurrence.RangeType == RecurrenceRange.AfterOccurrences)
				{
					pattern.Occurrences = recurrence.RangePeriod;
				}
				else
				{
					pattern.NoEndDate = true;
				}
			}
			finally
			{
				SyncEngine.ReleaseComObject(pattern);
			}
		}
		else if (outlookItem.IsRecurring)
		{
			outlookItem.ClearRecurrencePattern();
		}
	}

	/// <summary>
	/// Outlook into the planner: the planner record an item was made from is known by its
	/// AchieveAppointmentId tag, which only the planner writes, so nothing comes back.
	/// </summary>
	protected void MapUserProperties(OutlookPreferences outlookPreferences, AppointmentRecord appointment, OutlookAppointmentItem outlookItem, ref bool skipNextAppCreated)
	{
	}

	/// <summary>
	/// The planner into Outlook: tags the item with the id of its planner appointment.
	/// </summary>
	protected void MapUserProperties(OutlookPreferences outlookPreferences, AppointmentRecord appointment, OutlookAppointmentItem outlookItem)
	{
		this.SetUserProperty(outlookItem, "AchieveAppointmentId", appointment.AppointmentId.ToString());
	}
}

public partial class AppointmentItem
{
	/// <summary>
	/// Takes the Outlook item into a new planner appointment.
	/// </summary>
	public void ImportAppointment(OutlookPreferences outlookPreferences, AppointmentRecord appointment, ref bool skipNextAppCreated)
	{
		this.MapAppointment(outlookPreferences, appointment, this.m_appointment, ref skipNextAppCreated);
		this.MapUserProperties(outlookPreferences, appointment, this.m_appointment, ref skipNextAppCreated);
	}
}
