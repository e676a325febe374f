/// <summary>
/// The connection to the calendar service and the mapping between appointments and events.
/// </summary>
internal partial class GoogleCalendarSync
{
	private System.Collections.Generic.Dictionary<System.String, SyncRecord> syncRecordsByExternalId;

	private System.Collections.Generic.Dictionary<System.Object, SyncRecord> syncRecordsByInternalId;

	/// <summary>
	/// Creates the calendar service and signs in with the calendar user. The service keeps its
	/// calendars in the folder its StoreFolder setting names; sign-in is recorded, not checked.
	/// </summary>
	protected System.Boolean ConnectService()
	{
		try
		{
			calendarService = new Google.GData.Calendar.CalendarService("Achieve Planner");
			if (!System.String.IsNullOrEmpty(calendarUser))
			{
				calendarService.setUserCredentials(calendarUser, document.Settings.Sync.ClientSecret);
			}
			return true;
		}
		catch (System.Exception exception)
		{
			LogError("Connect", exception);
			return false;
		}
	}

	/// <summary>
	/// The private feed of the chosen calendar; the calendar id is the calendar name, else the
	/// calendar user.
	/// </summary>
	protected System.String GetFeedUrl()
	{
		System.String calendarId = CalendarName;
		if (System.String.IsNullOrEmpty(calendarId))
		{
			calendarId = calendarUser;
		}
		if (System.String.IsNullOrEmpty(calendarId))
		{
			calendarId = "default";
		}
		return "https://www.google.com/calendar/feeds/" + System.Uri.EscapeDataString(calendarId) + "/private/full";
	}

	/// <summary>
	/// The time of a single appointment. Whole-day events end at midnight after their last day,
	/// while the appointment keeps its last day as its end.
	/// </summary>
	protected Google.GData.Extensions.When CreateEventTime(AppointmentRecord appointment)
	{
		if (appointment.IsAllDayEvent)
		{
			return new Google.GData.Extensions.When(appointment.StartDateTime.Date, appointment.EndDateTime.Date.AddDays(1), true);
		}
		return new Google.GData.Extensions.When(appointment.StartDateTime, appointment.EndDateTime, false);
	}

	/// <summary>
	/// Writes the appointment's recurrence as iCalendar text; a single appointment has none.
	/// </summary>
	protected void ApplyRecurrence(AppointmentRecord appointment, Google.GData.Calendar.EventEntry entry)
	{
		RecurrenceOccurrence recurrence = appointment.IsRecurring ? appointment.GetRecurrencePattern() : null;
		if (recurrence == null)
		{
			entry.Recurrence = null;
			return;
		}
		entry.Times.Clear();
		entry.Recurrence = new Google.GData.Extensions.Recurrence(CalendarFormatter.FormatRecurrence(appointment.StartDateTime, appointment.EndDateTime, appointment.IsAllDayEvent, recurrence));
	}

	/// <summary>
	/// Copies the event into the appointment: subject, notes, place, reminder, times and, for a
	/// recurring event, its rule.
	/// </summary>
	protected void ApplyEventToRecord(AppointmentRecord appointment, Google.GData.Calendar.EventEntry entry)
	{
		appointment.Subject = entry.Title.Text;
		appointment.Notes = entry.Content.Content;
		appointment.Location = GetEventLocation(entry);
		appointment.IsPrivate = entry.EventVisibility != null && entry.EventVisibility.Value == Google.GData.Calendar.EventEntry.Visibility.PRIVATE.Value;
		System.Boolean hasAlert = false;
		System.Int32 minutes = GetReminderMinutes(entry, ref hasAlert);
		appointment.HasReminder = hasAlert;
		appointment.ReminderTime = minutes;
		Google.GData.Extensions.When time;
		if (entry.Recurrence != null)
		{
			time = CalendarFormatter.ParseICalWhen(entry.Recurrence.Value);
		}
		else if (entry.Times.Count > 0)
		{
			time = entry.Times[0];
		}
		else
		{
			time = null;
		}
		if (time != null)
		{
			appointment.IsAllDayEvent = time.AllDay;
			appointment.StartDateTime = time.StartTime;
			appointment.EndDateTime = time.AllDay && time.EndTime > time.StartTime ? time.EndTime.AddDays(-1) : time.EndTime;
		}
		if (entry.Recurrence != null && entry.OriginalEvent == null)
		{
			RecurrenceOccurrence recurrence = appointment.GetRecurrencePattern();
			if (recurrence == null)
			{
				recurrence = new RecurrenceOccurrence(document.Database);
				appointment.RecurrenceId = recurrence.RecurrenceId;
			}
			CalendarFormatter.ApplyRecurrenceRule(entry.Recurrence.Value, recurrence);
			appointment.IsRecurring = true;
			SyncRecurrenceExceptions(appointment, recurrence, entry);
		}
	}

	/// <summary>
	/// Settles a linked pair. Only a side changed since the last sync is copied; when both
	/// changed, the conflict policy decides. A missing appointment is left to the cleanup.
	/// </summary>
	protected void MergeRecord(AppointmentRecord appointment, Google.GData.Calendar.EventEntry entry, SyncRecord syncRecord)
	{
		if (appointment == null)
		{
			return;
		}
		System.Boolean remoteChanged = entry.Updated > syncRecord.LastExternalItemModificationDate;
		System.Boolean localChanged = appointment.DateModified > syncRecord.LastSyncDate;
		System.Boolean useRemote = remoteChanged;
		if (remoteChanged && localChanged)
		{
			switch (ConflictPolicy)
			{
				case AppSettings.SyncSettings.ConflictResolution.UseAchievePlannerData:
					useRemote = false;
					break;
				case AppSettings.SyncSettings.ConflictResolution.UseGoogleData:
					useRemote = true;
					break;
				default:
					useRemote = entry.Updated > appointment.DateModified;
					break;
			}
		}
		if (useRemote)
		{
			LogInfo("Google -> Achieve: " + entry.Title.Text);
			ApplyEventToRecord(appointment, entry);
		}
		else if (localChanged && IsUpdateAllowed)
		{
			LogInfo("Achieve -> Google: " + appointment.Subject);
			entry = UpdateEventFromRecord(appointment, entry, true);
			if (appointment.IsRecurring)
			{
				ExportRecurrenceExceptions(appointment, entry);
			}
		}
		syncRecord.LastExternalItemModificationDate = entry.Updated;
		syncRecord.ReadyForSyncCleanup = false;
	}

	/// <summary>
	/// Links the appointment to the event with a new sync record.
	/// </summary>
	protected SyncRecord CreateSyncRecord(Google.GData.Calendar.EventEntry entry, AppointmentRecord appointment)
	{
		SyncRecord syncRecord = new SyncRecord(document.Database);
		syncRecord.SyncItemType = Dalriza.Achieve.Sync.SyncItemType.GoogleCalendarEvent;
		syncRecord.SyncDirection = Dalriza.Achieve.Sync.SyncDirection.Import;
		syncRecord.InternalItemId = appointment.AppointmentId;
		syncRecord.ExternalItemId = entry.EventId;
		syncRecord.LastExternalItemModificationDate = entry.Updated;
		syncRecord.LastSyncDate = System.DateTime.Now;
		syncRecord.ReadyForSyncCleanup = false;
		if (syncRecordsByExternalId != null)
		{
			syncRecordsByExternalId[syncRecord.ExternalItemId] = syncRecord;
		}
		if (syncRecordsByInternalId != null)
		{
			syncRecordsByInternalId[syncRecord.InternalItemId] = syncRecord;
		}
		return syncRecord;
	}

	/// <summary>
	/// Sends the changed and deleted occurrences of a recurring appointment that lie in the window
	/// as exceptions of its event, replacing those the event had.
	/// </summary>
	protected void ExportRecurrenceExceptions(AppointmentRecord appointment, Google.GData.Calendar.EventEntry entry)
	{
		RecurrenceOccurrence recurrence = appointment.GetRecurrencePattern();
		if (recurrence == null)
		{
			return;
		}
		EventInstanceMap group = GetOrCreateEventGroup(entry.EventId);
		System.Collections.Generic.List<Google.GData.Calendar.EventEntry> previous = new System.Collections.Generic.List<Google.GData.Calendar.EventEntry>(group.Exceptions);
		foreach (Google.GData.Calendar.EventEntry old in previous)
		{
			old.Delete();
		}
		group.ClearExceptions();
		foreach (AppointmentRecord occurrence in recurrence.Appointments)
		{
			if (occurrence.BreaksRecurrence && IsInWindow(occurrence.RecurrenceDate))
			{
				Google.GData.Calendar.EventEntry exception = CreateExceptionEntry(entry, occurrence.RecurrenceDate, appointment);
				exception.Title.Text = occurrence.Subject;
				exception.Content.Content = occurrence.Notes;
				exception.Times.Add(CreateEventTime(occurrence));
				exception.Locations.Add(ApplyLocation(occurrence, null));
				InsertRemoteEvent(exception);
			}
		}
		foreach (DeletionRecord deletion in recurrence.RecurrenceDeletions)
		{
			if (IsInWindow(deletion.Date))
			{
				Google.GData.Calendar.EventEntry exception = CreateExceptionEntry(entry, deletion.Date, appointment);
				exception.Title.Text = appointment.Subject;
				exception.Status = Google.GData.Calendar.EventEntry.EventStatus.CANCELED;
				InsertRemoteEvent(exception);
			}
		}
	}

	/// <summary>
	/// An exception entry for the occurrence of the series that was due on the given date.
	/// </summary>
	protected Google.GData.Calendar.EventEntry CreateExceptionEntry(Google.GData.Calendar.EventEntry series, System.DateTime occurrenceDate, AppointmentRecord appointment)
	{
		Google.GData.Calendar.EventEntry exception = new Google.GData.Calendar.EventEntry();
		Google.GData.Extensions.OriginalEvent original = new Google.GData.Extensions.OriginalEvent();
		original.IdOriginal = series.EventId;
		original.Href = series.SelfUri == null ? null : series.SelfUri.Content;
		System.DateTime originalStart = occurrenceDate.Date + appointment.StartDateTime.TimeOfDay;
		original.OriginalStartTime = new Google.GData.Extensions.When(originalStart, originalStart + (appointment.EndDateTime - appointment.StartDateTime), appointment.IsAllDayEvent);
		exception.OriginalEvent = original;
		return exception;
	}

	/// <summary>
	/// The appointments to send: single ones that start in the window and recurring series, but
	/// not the changed occurrences of a series, which go as its exceptions.
	/// </summary>
	protected System.Collections.Generic.List<AppointmentRecord> GetAppointmentsToExport()
	{
		System.Collections.Generic.List<AppointmentRecord> result = new System.Collections.Generic.List<AppointmentRecord>();
		System.Collections.ArrayList appointments = document.Database.Appointments.SelectBase(null);
		foreach (AppointmentRecord appointment in appointments)
		{
			if (appointment.BreaksRecurrence)
			{
				continue;
			}
			if (appointment.IsRecurring)
			{
				RecurrenceOccurrence recurrence = appointment.GetRecurrencePattern();
				if (recurrence != null && recurrence.IsWithinRecurrenceRange(SyncStartDate, SyncEndDate))
				{
					result.Add(appointment);
				}
			}
			else if (IsInWindow(appointment.StartDateTime))
			{
				result.Add(appointment);
			}
		}
		return result;
	}
}

/// <summary>
/// Offsets of named time zones, for converting event times between a calendar's zone and this
/// machine's.
/// </summary>
internal static class TimeZoneCatalog
{
	/// <summary>
	/// The offset from UTC of the zone at the given UTC time; an unknown zone counts as this
	/// machine's zone.
	/// </summary>
	public static System.TimeSpan GetOffset(System.String tzid, System.DateTime utcTime)
	{
		System.TimeZoneInfo zone = System.TimeZoneInfo.Local;
		if (!System.String.IsNullOrEmpty(tzid))
		{
			try
			{
				zone = System.TimeZoneInfo.FindSystemTimeZoneById(tzid);
			}
			catch (System.Exception)
			{
			}
		}
		return zone.GetUtcOffset(System.DateTime.SpecifyKind(utcTime, System.DateTimeKind.Utc));
	}
}
