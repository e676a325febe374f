using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The document's appointments of a date range, grouped by the date they start on, so that an
/// event from another calendar can be matched with an appointment that already exists.
/// </summary>
internal class AppointmentMatcher
{
	private DocumentModel document;
	private Dictionary<DateTime, List<AppointmentRecord>> appointmentsByDate = new Dictionary<DateTime, List<AppointmentRecord>>();

	public AppointmentMatcher(DocumentModel document)
	{
		this.document = document;
	}

	/// <summary>
	/// Reads the appointments that start in the range (both ends included); a recurring
	/// appointment is filed under the date of its first start.
	/// </summary>
	public void LoadRange(DateTime rangeStart, DateTime rangeEnd)
	{
		appointmentsByDate.Clear();
		ArrayList appointments = document.Database.Appointments.SelectBase(null);
		foreach (AppointmentRecord appointment in appointments)
		{
			DateTime start = appointment.StartDateTime;
			if (start >= rangeStart && start <= rangeEnd)
			{
				List<AppointmentRecord> list;
				if (!appointmentsByDate.TryGetValue(start.Date, out list))
				{
					list = new List<AppointmentRecord>();
					appointmentsByDate[start.Date] = list;
				}
				list.Add(appointment);
			}
		}
	}

	/// <summary>
	/// The appointments starting on the date, or null when there are none.
	/// </summary>
	public List<AppointmentRecord> FindByDate(DateTime date)
	{
		List<AppointmentRecord> list;
		if (appointmentsByDate.TryGetValue(date.Date, out list))
		{
			return list;
		}
		return null;
	}
}
