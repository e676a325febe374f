internal partial class GoogleCalendarSync
{
	/// <summary>
	/// Service object behind every query, insert and update in this class. FetchEvents,
	/// InsertRemoteEvent and UpdateRemoteEvent call it directly, so it must be usable before
	/// Synchronize gets past ConnectService.
	/// </summary>
	private Google.GData.Calendar.CalendarService calendarService;

	private DocumentModel document;

	/// <summary>
	/// Copied from the settings during Synchronize. When true, FindMatchingRecord tries to pair an
	/// unlinked remote event with an existing local appointment before a new appointment is
	/// created.
	/// </summary>
	private bool matchExistingAppointments;

	/// <summary>
	/// Start of the sync window. The constructor sets it to today minus daysBack, and Synchronize
	/// may replace it. On a day D the default window runs from D-15 to D+1825.
	/// </summary>
	private System.DateTime syncStartDate;

	/// <summary>
	/// End of the sync window. It is inclusive for IsInWindow but exclusive for IsUpcoming, and it
	/// is also the query end time used by FetchEvents.
	/// </summary>
	private System.DateTime syncEndDate;

	private SyncSettings syncSettings;

	private System.String calendarUser;

	/// <summary>
	/// Filled by FetchEvents and read by ProcessFetchedEvents. Import therefore needs a fetch
	/// first, which Synchronize ensures because importEnabled also triggers the fetch.
	/// </summary>
	private System.Collections.Generic.List<Google.GData.Calendar.EventEntry> fetchedEvents;

	/// <summary>
	/// Keyed by event id. Each map holds the latest entry seen for that id and the exception
	/// entries attached to it. GetOrCreateEventGroup adds a map lazily, so having a map does not
	/// mean an entry was fetched.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.String, EventInstanceMap> eventGroups = new System.Collections.Generic.Dictionary<System.String, EventInstanceMap>();

	/// <summary>
	/// Built on the first FindMatchingRecord call while matching is on, then loaded once for the
	/// window and reused for the rest of the run.
	/// </summary>
	private AppointmentMatcher appointmentMatcher;

	private SyncLogger logger;

	private System.String timeZoneId;

	/// <summary>
	/// Read only in the constructor. Field initializers run before the constructor body, so both
	/// values are in place there, but changing them later does not move the window.
	/// </summary>
	private System.Int32 daysAhead = 1825;

	private System.Int32 daysBack = 15;

	/// <summary>
	/// Only document is used without a null check. syncSettings and logger may be null, and every
	/// member that reads them falls back to permissive defaults or skips logging.
	/// </summary>
	public GoogleCalendarSync(DocumentModel document, SyncSettings settings, System.String calendarUser, SyncLogger logger)
	{
		this.document = document;
		this.syncSettings = settings;
		this.calendarUser = calendarUser;
		this.logger = logger;
		this.syncStartDate = System.DateTime.Today.AddDays(-daysBack);
		this.syncEndDate = System.DateTime.Today.AddDays(daysAhead);
	}

	/// <summary>
	/// Runs the whole sync in a fixed order: connect, flag existing links for cleanup, fetch,
	/// import, export, cleanup of unmatched links, save. It returns false as soon as ReportStep
	/// asks to stop or a phase fails. Export saves before cleanup, so a stop after export still
	/// leaves the exported changes committed.
	/// </summary>
	public System.Boolean Synchronize(System.Boolean overrideStartDate, System.DateTime startDate)
	{
		// The start override applies only when the flag is set and startDate counts as a date per
		// ScheduleRecordBase.HasDate. Otherwise the default of today minus daysBack stays.
		if (overrideStartDate && ScheduleRecordBase.HasDate(startDate))
		{
			syncStartDate = startDate;
		}
		// The dialog's Synchronize Until date, when checked, ends the window in place of the look-ahead.
		if (syncSettings != null && ScheduleRecordBase.HasDate(syncSettings.SyncUntilDate))
		{
			syncEndDate = syncSettings.SyncUntilDate;
		}
		if (!ReportStep(StringDecoder.Decode("ᒬᓘᓗᓗᓎᓌᓝᓒᓗᓐᒉᒽᓘᒉᒰᓘᓘᓐᓕᓎᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᒼᓎᓛᓟᓒᓌᓎ")))
		{
			return false;
		}
		// A failed connection returns before any record is flagged or changed.
		if (!ConnectService())
		{
			return false;
		}
		if (!ReportStep(StringDecoder.Decode("ᒬᓘᓗᓗᓎᓌᓝᓎᓍᒉᓝᓘᒉᒰᓘᓘᓐᓕᓎᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᒼᓎᓛᓟᓒᓌᓎ")))
		{
			return false;
		}
		// Must run before import and export. Records still flagged when SynchronizeAll runs are
		// the ones it examines as possibly gone remotely, and CreateRecordForEvent and the error
		// paths clear the flag. Flagging later would put every link up for cleanup.
		FlagExistingForCleanup();
		if (syncSettings != null)
		{
			matchExistingAppointments = syncSettings.MatchExistingAppointments;
		}
		// Import is gated by EnableSso and export by EnableOAuth. Either one triggers the fetch,
		// because export also reads the event groups that FetchEvents builds, through
		// FindEventGroupEntry.
		System.Boolean importEnabled = document.Settings.Sync.EnableSso;
		System.Boolean exportEnabled = document.Settings.Sync.EnableOAuth;
		if (importEnabled || exportEnabled)
		{
			if (!ReportStep(StringDecoder.Decode("ᒺᓞᓎᓛᓢᓒᓗᓐᒉᒰᓘᓘᓐᓕᓎᒉᒬᓊᓕᓎᓗᓍᓊᓛᒗᒗᒗ")))
			{
				return false;
			}
			if (!FetchEvents())
			{
				return false;
			}
			if (!ReportStep(StringDecoder.Decode("ᒬᓊᓕᓎᓗᓍᓊᓛᒉᒺᓞᓎᓛᓢᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍ")))
			{
				return false;
			}
		}
		if (importEnabled)
		{
			if (!ReportStep(StringDecoder.Decode("ᒲᓖᓙᓘᓛᓝᓒᓗᓐᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᒭᓊᓝᓊᒉᒯᓛᓘᓖᒉᒰᓘᓘᓐᓕᓎ")))
			{
				return false;
			}
			if (!ProcessFetchedEvents())
			{
				return false;
			}
			if (!ReportStep(StringDecoder.Decode("ᒬᓊᓕᓎᓗᓍᓊᓛᒉᒭᓊᓝᓊᒉᒲᓖᓙᓘᓛᓝᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍ")))
			{
				return false;
			}
		}
		if (exportEnabled)
		{
			if (!ReportStep(StringDecoder.Decode("ᒮᓡᓙᓘᓛᓝᓒᓗᓐᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᒭᓊᓝᓊᒉᒽᓘᒉᒰᓘᓘᓐᓕᓎ")))
			{
				return false;
			}
			if (!ProcessPendingRecords())
			{
				return false;
			}
			// Saves the export results before SynchronizeAll starts deleting anything.
			CommitChanges();
			if (!ReportStep(StringDecoder.Decode("ᒬᓊᓕᓎᓗᓍᓊᓛᒉᒭᓊᓝᓊᒉᒮᓡᓙᓘᓛᓝᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍ")))
			{
				return false;
			}
		}
		// A cleanup failure is only logged. The final save and the true result still follow.
		try
		{
			SynchronizeAll();
		}
		catch (System.Exception exception)
		{
			LogError(StringDecoder.Decode("ᒹᓎᓛᓏᓘᓛᓖᒉᒬᓕᓎᓊᓗᓞᓙᒣ"), exception);
		}
		CommitChanges();
		if (!ReportStep(StringDecoder.Decode("ᒼᓢᓗᓌᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍ")))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Saves the document. It is called after import, after export and at the end of Synchronize.
	/// </summary>
	public void CommitChanges()
	{
		this.document.SaveChanges();
	}

	/// <summary>
	/// Removes every sync record of the calendar-event item type in the database, with no window
	/// limit. Appointments and remote events are left in place.
	/// </summary>
	public static void DeleteSyncedEvents(DocumentModel document)
	{
		System.Collections.ArrayList records = document.Database.SyncRecords.SelectBase(null);
		foreach (SyncRecord record in records)
		{
			if (record.SyncItemType == Dalriza.Achieve.Sync.SyncItemType.GoogleCalendarEvent)
			{
				record.DeleteRecord(false, true);
			}
		}
	}

	/// <summary>
	/// Logs the step, publishes it to the settings as CurrentStep and returns ContinueSync, which
	/// is how a caller learns to stop. With no settings it always returns true.
	/// </summary>
	protected System.Boolean ReportStep(System.String step)
	{
		LogInfo(StringDecoder.Decode("ᒼᓝᓊᓝᓞᓜᒣ") + step);
		if (syncSettings != null)
		{
			syncSettings.CurrentStep = step;
			return syncSettings.ContinueSync;
		}
		return true;
	}

	/// <summary>
	/// Feed address used as the insert target by InsertRemoteEvent.
	/// </summary>
	protected System.Uri BuildFeedUri()
	{
		return new System.Uri(GetFeedUrl());
	}

	/// <summary>
	/// Shows the prompt form modally and returns its Password text. The using block disposes the
	/// form after that value has been read.
	/// </summary>
	protected System.String PromptForText(System.String prompt)
	{
		using (PasswordPromptForm form = new PasswordPromptForm())
		{
			form.SetMessage(prompt);
			AppInfo.ShowDialog(form, null);
			return form.Password;
		}
	}

	/// <summary>
	/// Marks each selected link as ready for cleanup. Later phases clear the mark on links they
	/// handle, and SynchronizeAll acts on those still marked.
	/// </summary>
	protected void FlagExistingForCleanup()
	{
		LogInfo(StringDecoder.Decode("ᒹᓛᓎᓙᓊᓛᓒᓗᓐᒉᓜᓢᓗᓌᒉᓒᓝᓎᓖᓜ"));
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		// Same field and value 6 as the filter in FindLinkedRecord, so both work on one set of
		// sync records.
		criteria.AddFilter(StringDecoder.Decode("ᒼᓢᓗᓌᒲᓝᓎᓖᒽᓢᓙᓎ"), Dalriza.Record.RecordFilterOperator.Equal, 6);
		System.Collections.ArrayList records = document.Database.SyncRecords.SelectBase(criteria);
		foreach (SyncRecord record in records)
		{
			record.ReadyForSyncCleanup = true;
		}
	}

	/// <summary>
	/// When.SetTZID is a static call, so the zone id and the TimeZoneCatalog.GetOffset callback
	/// apply to all When values, not only this instance.
	/// </summary>
	protected void SetTimeZone(System.String zoneId)
	{
		timeZoneId = zoneId;
		Google.GData.Extensions.When.SetTZID(zoneId, new Google.GData.Extensions.When.dGetUTCOffset(TimeZoneCatalog.GetOffset));
	}

	/// <summary>
	/// Returns the last path segment of the calendar's self URI, unescaped, so a segment "a%20b"
	/// becomes "a b". The result stays empty only when Segments is empty.
	/// </summary>
	protected System.String GetEntryId(Google.GData.Calendar.CalendarEntry calendar)
	{
		System.String entryId = string.Empty;
		System.String[] segments = new System.Uri(calendar.SelfUri.Content).Segments;
		if (segments.Length > 0)
		{
			entryId = System.Uri.UnescapeDataString(segments[segments.Length - 1]);
		}
		return entryId;
	}

	/// <summary>
	/// Pulls every event in the window in pages of up to 500, with SingleEvents off so a recurring
	/// event arrives as one entry plus separate exception entries. It then registers all entries in
	/// eventGroups. Returns false only when ReportStep asks to stop.
	/// </summary>
	protected System.Boolean FetchEvents()
	{
		Google.GData.Calendar.EventQuery query = new Google.GData.Calendar.EventQuery();
		query.Uri = new System.Uri(GetFeedUrl());
		query.StartTime = SyncStartDate;
		query.EndTime = SyncEndDate;
		query.NumberToRetrieve = 500;
		query.SingleEvents = false;
		query.SortOrder = Google.GData.Calendar.CalendarSortOrder.ascending;
		LogInfo(StringDecoder.Decode("ᒼᓎᓗᓍᓒᓗᓐᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᒲᓖᓙᓘᓛᓝᒉᒺᓞᓎᓛᓢ"));
		Google.GData.Calendar.EventFeed feed = calendarService.Query(query);
		// The time zone is taken from the first page only, before paging starts.
		SetTimeZone(feed.TimeZone.Value);
		fetchedEvents = new System.Collections.Generic.List<Google.GData.Calendar.EventEntry>();
		System.Int32 retrieved = 0;
		// Paging ends on a null feed or on a page with no entries, even if that page still carries
		// a NextChunk.
		while (feed != null && feed.Entries.Count > 0)
		{
			// Reports a 1-based range for each page. Pages of 500 and 120 entries pass (1, 500),
			// then (501, 620).
			if (!ReportStep(System.String.Format(StringDecoder.Decode("ᒻᓎᓝᓛᓒᓎᓟᓒᓗᓐᒉᓌᓊᓕᓎᓗᓍᓊᓛᒉᓒᓝᓎᓖᓜᒉᓤᒙᓦᒉᓝᓑᓛᓘᓞᓐᓑᒉᓤᒚᓦ"), retrieved + 1, retrieved + feed.Entries.Count)))
			{
				return false;
			}
			foreach (Google.GData.Calendar.EventEntry entry in feed.Entries)
			{
				fetchedEvents.Add(entry);
			}
			retrieved += feed.Entries.Count;
			if (feed.NextChunk != null)
			{
				// Only the URI changes. The window, page size and sort order of the first query
				// carry over to the next chunk.
				query.Uri = new System.Uri(feed.NextChunk);
				feed = calendarService.Query(query);
			}
			else
			{
				feed = null;
			}
		}
		if (!ReportStep(System.String.Format(StringDecoder.Decode("ᒼᓝᓘᓛᓒᓗᓐᒉᓤᒙᓦᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒉᓒᓝᓎᓖᓜ"), retrieved)))
		{
			return false;
		}
		// Registration runs over the full list. Because groups are created lazily, an exception
		// entry attaches to its parent's group whichever page either one came from.
		foreach (Google.GData.Calendar.EventEntry fetched in fetchedEvents)
		{
			RegisterEvent(fetched);
		}
		return true;
	}

	/// <summary>
	/// Imports each fetched entry through SyncEvent. A failure on one entry is logged and the loop
	/// goes on. A stop returns before CommitChanges, so this phase's changes are then not saved
	/// here.
	/// </summary>
	protected System.Boolean ProcessFetchedEvents()
	{
		if (!ReportStep(StringDecoder.Decode("ᒹᓛᓘᓌᓎᓜᓜᓒᓗᓐᒉᒲᓖᓙᓘᓛᓝᒉᒲᓝᓎᓖᓜ")))
		{
			return false;
		}
		// fetchedEvents is assumed non-null. Synchronize only reaches this method after
		// FetchEvents has filled it.
		System.Int32 total = fetchedEvents.Count;
		System.Int32 processed = 0;
		foreach (Google.GData.Calendar.EventEntry entry in fetchedEvents)
		{
			try
			{
				SyncEvent(entry);
			}
			catch (System.Exception exception)
			{
				LogError(StringDecoder.Decode("ᒹᓛᓘᓌᓎᓜᓜᒉᒲᓖᓙᓘᓛᓝᒉᒮᓗᓝᓛᓢ"), exception);
			}
			processed++;
			// The stop request is checked only every fifth entry. With 12 entries progress is
			// reported after 5 and 10, and not after 12.
			if (processed % 5 == 0 && !ReportStep(System.String.Format(StringDecoder.Decode("ᒹᓛᓘᓌᓎᓜᓜᓒᓗᓐᒉᓒᓖᓙᓘᓛᓝᒉᓎᓗᓝᓛᓢᒉᓤᒙᓦᒉᓘᓏᒉᓤᒚᓦ"), processed, total)))
			{
				return false;
			}
		}
		CommitChanges();
		if (!ReportStep(StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓎᓍᒉᒹᓛᓘᓌᓎᓜᓜᓒᓗᓐᒉᒰᓘᓘᓐᓕᓎᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᒮᓟᓎᓗᓝᒉᒲᓝᓎᓖᓜ")))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Never returns null. A missing id gets a fresh empty map stored under it, so even read-only
	/// callers add groups.
	/// </summary>
	protected EventInstanceMap GetOrCreateEventGroup(System.String eventId)
	{
		EventInstanceMap group;
		if (!eventGroups.TryGetValue(eventId, out group))
		{
			group = new EventInstanceMap();
			eventGroups[eventId] = group;
		}
		return group;
	}

	/// <summary>
	/// Unlike GetOrCreateEventGroup, this adds nothing and returns null for an id that was never
	/// registered.
	/// </summary>
	protected Google.GData.Calendar.EventEntry FindEventGroupEntry(System.String eventId)
	{
		if (eventGroups.TryGetValue(eventId, out EventInstanceMap group))
		{
			return group.Entry;
		}
		return null;
	}

	/// <summary>
	/// The entry becomes its own group's Entry, replacing any earlier one with the same id. An
	/// exception entry is also added to its parent's group. The result is always true, since
	/// RegisterExceptionEvent returns true.
	/// </summary>
	protected System.Boolean RegisterEvent(Google.GData.Calendar.EventEntry entry)
	{
		EventInstanceMap group = GetOrCreateEventGroup(entry.EventId);
		group.Entry = entry;
		return entry.OriginalEvent == null || RegisterExceptionEvent(entry);
	}

	protected System.Boolean RegisterExceptionEvent(Google.GData.Calendar.EventEntry entry)
	{
		LogInfo(System.String.Format(StringDecoder.Decode("ᒼᓝᓘᓛᓒᓗᓐᒉᓛᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓎᓡᓌᓎᓙᓝᓒᓘᓗᒉᓎᓗᓝᓛᓢᒉᓤᒙᓦᒣᓤᒚᓦ"), entry.Title.Text, entry.EventId));
		if (entry.OriginalEvent != null)
		{
			// The parent group is keyed by OriginalEvent.IdOriginal and is created here if the
			// parent has not been registered yet.
			GetOrCreateEventGroup(entry.OriginalEvent.IdOriginal).AddException(entry);
		}
		return true;
	}

	/// <summary>
	/// Imports one remote entry. Exception entries are skipped because their parent handles them
	/// through the groups. A linked entry is merged into its appointment; an unlinked one goes to
	/// CreateRecordForEvent. ProcessFetchedEvents ignores the result.
	/// </summary>
	protected System.Boolean SyncEvent(Google.GData.Calendar.EventEntry entry)
	{
		if (entry.OriginalEvent != null)
		{
			return true;
		}
		SyncRecord syncRecord = null;
		try
		{
			syncRecord = FindLinkedRecord(entry);
		}
		catch (System.Exception lookupException)
		{
			LogError(StringDecoder.Decode("ᒮᓗᓝᓛᓢᒗᒲᒭᒉᒮᓡᓌᓎᓙᓝᓒᓘᓗ"), lookupException);
			// Returns false on a lookup failure without touching any cleanup flag.
			return false;
		}
		AppointmentRecord appointment;
		try
		{
			if (syncRecord != null)
			{
				LogInfo(System.String.Format(StringDecoder.Decode("ᒹᓛᓘᓌᓎᓜᓜᓒᓗᓐᒲᓖᓙᓘᓛᓝᒉᒰᒬᒪᓕᒮᓟᓎᓗᓝᒉᒐᓤᒙᓦᒐᒉᓠᓒᓝᓑᒉᓜᓢᓗᓌᒲᓝᓎᓖᒣᒉᓤᒚᓦ"), entry.Title.Text, syncRecord.ExternalItemId));
				appointment = document.Database.Appointments.FindById(syncRecord.InternalItemId);
				if (!syncRecord.SkipSynchronization)
				{
					// LastSyncDate advances only when the record is still valid after the merge.
					MergeRecord(appointment, entry, syncRecord);
					if (syncRecord.IsValid)
					{
						syncRecord.LastSyncDate = System.DateTime.Now;
					}
				}
				else
				{
					LogInfo(StringDecoder.Decode("ᒼᓢᓗᓌᒉᒷᓘᓝᒉᒹᓎᓛᓏᓘᓛᓖᓎᓍᒣᒉᒼᓢᓗᓌᒲᓝᓎᓖᒉᒼᓔᓒᓙᒼᓢᓗᓌᓑᓛᓘᓗᓒᓣᓊᓝᓒᓘᓗᒉᓏᓕᓊᓐᒉᓜᓎᓝ"));
				}
				return true;
			}
			LogInfo(System.String.Format(StringDecoder.Decode("ᒷᓘᒉᒼᓢᓗᓌᒉᒻᓎᓌᓘᓛᓍᒉᓏᓘᓛᒉᒰᒬᓊᓕᒮᓟᓎᓗᓝᒉᒐᓤᒙᓦᒐ"), entry.Title.Text));
			CreateRecordForEvent(entry);
			return true;
		}
		catch (System.Exception importException)
		{
			LogError(StringDecoder.Decode("ᒰᒬᓊᓕᒉᒮᓟᓎᓗᓝᒉᒲᓖᓙᓘᓛᓝ"), importException);
			if (syncRecord != null)
			{
				// Clearing the flag keeps SynchronizeAll from treating this link as gone remotely
				// just because its import failed.
				syncRecord.ReadyForSyncCleanup = false;
			}
		}
		return true;
	}

	/// <summary>
	/// Builds on the first call a cache of the filtered sync records keyed by ExternalItemId, and
	/// reuses it for the rest of the run. When two records share an id the later one wins.
	/// LinkRecordToEvent keeps the cache current when it relinks.
	/// </summary>
	protected SyncRecord FindLinkedRecord(Google.GData.Calendar.EventEntry entry)
	{
		if (syncRecordsByExternalId == null)
		{
			syncRecordsByExternalId = new System.Collections.Generic.Dictionary<System.String, SyncRecord>();
			Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
			criteria.AddFilter(StringDecoder.Decode("ᒼᓢᓗᓌᒲᓝᓎᓖᒽᓢᓙᓎ"), Dalriza.Record.RecordFilterOperator.Equal, 6);
			System.Collections.ArrayList records = document.Database.SyncRecords.SelectBase(criteria);
			foreach (SyncRecord record in records)
			{
				syncRecordsByExternalId[record.ExternalItemId] = record;
			}
		}
		if (syncRecordsByExternalId.TryGetValue(entry.EventId, out SyncRecord found))
		{
			return found;
		}
		return null;
	}

	/// <summary>
	/// If matching finds an existing appointment, FindMatchingRecord has already linked it, and it
	/// is returned without applying the event's data. Otherwise a new appointment and a new link
	/// are made, stamped now and not flagged for cleanup.
	/// </summary>
	protected AppointmentRecord CreateRecordForEvent(Google.GData.Calendar.EventEntry entry)
	{
		AppointmentRecord appointment = FindMatchingRecord(entry);
		if (appointment == null)
		{
			appointment = new AppointmentRecord(document.Database);
			ApplyEventToRecord(appointment, entry);
			SyncRecord syncRecord = CreateSyncRecord(entry, appointment);
			syncRecord.LastSyncDate = System.DateTime.Now;
			syncRecord.ReadyForSyncCleanup = false;
		}
		return appointment;
	}

	protected void LogInfo(System.String message)
	{
		if (logger != null)
		{
			logger.Info(message);
		}
	}

	/// <summary>
	/// For GData request failures the server's response text is appended to the message, so the log
	/// holds what the service returned. Nothing is logged without a logger.
	/// </summary>
	protected void LogError(System.String message, System.Exception exception)
	{
		if (logger != null)
		{
			if (exception is Google.GData.Client.GDataRequestException requestException)
			{
				message = message + StringDecoder.Decode("ᒉᒻᒼᒣ") + requestException.ResponseString;
			}
			logger.Error(message, exception);
		}
	}

	/// <summary>
	/// Start of the first When, or DateTime.MinValue when the entry has no times.
	/// </summary>
	protected System.DateTime GetEventStart(Google.GData.Calendar.EventEntry entry)
	{
		Google.GData.Extensions.When time = null;
		if (entry.Times.Count > 0)
		{
			time = entry.Times[0];
		}
		if (time != null)
		{
			return time.StartTime;
		}
		return System.DateTime.MinValue;
	}

	/// <summary>
	/// Mirrors remote exceptions onto the local recurrence. Canceled instances delete the
	/// occurrence at its original start; others create a moved exception record filled from the
	/// entry. Then upcoming local exceptions and deletions with no remote counterpart on the same
	/// date are removed. Dates compare by calendar day only.
	/// </summary>
	protected void SyncRecurrenceExceptions(AppointmentRecord appointment, RecurrenceOccurrence recurrence, Google.GData.Calendar.EventEntry entry)
	{
		EventInstanceMap group = GetOrCreateEventGroup(entry.EventId);
		System.Collections.Hashtable deletedDates = new System.Collections.Hashtable();
		System.Collections.Hashtable changedDates = new System.Collections.Hashtable();
		if (group != null && group.HasExceptions)
		{
			foreach (Google.GData.Calendar.EventEntry exceptionEntry in group.Exceptions)
			{
				System.DateTime originalStart = GetOriginalStartTime(exceptionEntry);
				if (exceptionEntry.Status.Value == Google.GData.Calendar.EventEntry.EventStatus.CANCELED.Value)
				{
					appointment.DeleteAppointmentOccurrence(originalStart, false);
					deletedDates[originalStart.Date] = true;
					continue;
				}
				System.DateTime newStart = GetEventStart(exceptionEntry);
				ApplyEventToRecord(appointment.CreateRecurrenceExceptionRecord(originalStart, newStart), exceptionEntry);
				changedDates[originalStart.Date] = true;
			}
		}
		// Example: if the remote side cancels the 10th and a local deletion exists for the 17th,
		// both upcoming, the 17th's deletion is removed, so that occurrence comes back. Past items
		// and items at or after SyncEndDate are kept.
		System.Collections.ArrayList obsolete = new System.Collections.ArrayList();
		foreach (AppointmentRecord occurrence in recurrence.Appointments)
		{
			if (occurrence.BreaksRecurrence && !changedDates.ContainsKey(occurrence.RecurrenceDate.Date) && IsUpcoming(occurrence.RecurrenceDate))
			{
				obsolete.Add(occurrence);
			}
		}
		foreach (DataRecord record in obsolete)
		{
			record.DeleteRecord(false, true);
		}
		// The same list is reused for the deletion scan, so it is cleared after the first batch is
		// deleted.
		obsolete.Clear();
		foreach (DeletionRecord deletion in recurrence.RecurrenceDeletions)
		{
			if (!deletedDates.ContainsKey(deletion.Date.Date) && IsUpcoming(deletion.Date))
			{
				obsolete.Add(deletion);
			}
		}
		foreach (DataRecord record in obsolete)
		{
			record.DeleteRecord(false, true);
		}
	}

	/// <summary>
	/// Copies the appointment onto the entry. Times are set only for non-recurring appointments,
	/// since ApplyRecurrence covers recurring ones. Reminders are written only when creation is
	/// allowed. With update true the entry is sent and the server's copy returned; with false any
	/// error is swallowed and the entry returned as far as it was filled.
	/// </summary>
	protected Google.GData.Calendar.EventEntry UpdateEventFromRecord(AppointmentRecord appointment, Google.GData.Calendar.EventEntry entry, System.Boolean update)
	{
		System.Boolean hadRecurrence = false;
		System.Boolean isRecurring = appointment.IsRecurring;
		try
		{
			_ = appointment.TypedInformationForm;
			if (!isRecurring)
			{
				Google.GData.Extensions.When time = CreateEventTime(appointment);
				if (entry.Times.Count > 0)
				{
					entry.Times[0] = time;
				}
				else
				{
					entry.Times.Add(time);
				}
			}
			entry.Title.Text = appointment.Subject;
			entry.Content.Content = appointment.Notes;
			if (entry.Locations.Count > 0)
			{
				entry.Locations[0] = ApplyLocation(appointment, entry.Locations[0]);
			}
			else
			{
				entry.Locations.Add(ApplyLocation(appointment, null));
			}
			if (appointment.IsPrivate)
			{
				entry.EventVisibility = Google.GData.Calendar.EventEntry.Visibility.PRIVATE;
			}
			else if (entry.EventVisibility != null && entry.EventVisibility.Value == StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓜᓌᓑᓎᓖᓊᓜᒗᓐᓘᓘᓐᓕᓎᒗᓌᓘᓖᒘᓐᒘᒛᒙᒙᒞᒌᓎᓟᓎᓗᓝᒗᓙᓛᓒᓟᓊᓝᓎ"))
			{
				entry.EventVisibility.Value = StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓜᓌᓑᓎᓖᓊᓜᒗᓐᓘᓘᓐᓕᓎᒗᓌᓘᓖᒘᓐᒘᒛᒙᒙᒞᒌᓎᓟᓎᓗᓝᒗᓍᓎᓏᓊᓞᓕᓝ");
			}
			// Read before ApplyRecurrence, because that call can change the recurrence this flag
			// records.
			hadRecurrence = entry.Recurrence != null;
			ApplyRecurrence(appointment, entry);
			if (IsCreateAllowed)
			{
				Google.GData.Extensions.Reminder reminder = entry.Reminder;
				if (reminder == null)
				{
					reminder = new Google.GData.Extensions.Reminder();
				}
				if (appointment.HasReminder)
				{
					reminder = ApplyReminder(appointment, reminder);
				}
				else
				{
					reminder.Method = Google.GData.Extensions.Reminder.ReminderMethod.none;
				}
				entry.Reminder = reminder;
			}
			try
			{
				if (update)
				{
					return UpdateRemoteEvent(entry);
				}
			}
			catch (System.Exception updateException)
			{
				// A retry happens only when a formerly recurring entry becomes a single event.
				// Every other update failure is rethrown to the outer handler, which rethrows it
				// again because update is true.
				if (!isRecurring && hadRecurrence)
				{
					return UpdateRemoteEvent(entry);
				}
				throw updateException;
			}
			return entry;
		}
		catch (System.Exception)
		{
			if (update)
			{
				throw;
			}
			return entry;
		}
	}

	/// <summary>
	/// Sends the entry and stores the server's copy as the group's entry. An updated exception
	/// instance is also removed as an occurrence from its parent's group. When the service returns
	/// null, the unchanged input comes back.
	/// </summary>
	protected Google.GData.Calendar.EventEntry UpdateRemoteEvent(Google.GData.Calendar.EventEntry entry)
	{
		EventInstanceMap group = GetOrCreateEventGroup(entry.EventId);
		Google.GData.Calendar.EventEntry updated = calendarService.Update<Google.GData.Calendar.EventEntry>(entry);
		if (updated != null)
		{
			group.ReplaceEntry(updated);
			if (updated.OriginalEvent != null && updated.OriginalEvent.OriginalStartTime != null)
			{
				GetOrCreateEventGroup(updated.OriginalEvent.IdOriginal).RemoveOccurrence(updated);
			}
			return updated;
		}
		return entry;
	}

	protected void DeleteRemoteEvent(Google.GData.Calendar.EventEntry entry)
	{
		// The id is read before Delete so the group can still be found afterwards.
		System.String eventId = entry.EventId;
		entry.Delete();
		GetOrCreateEventGroup(eventId).RetireCurrent();
	}

	/// <summary>
	/// Returns the first candidate on the event's date that the event's group accepts, and links it
	/// before returning. Returns null when matching is off or nothing matches.
	/// </summary>
	protected AppointmentRecord FindMatchingRecord(Google.GData.Calendar.EventEntry entry)
	{
		System.DateTime eventDate;
		if (matchExistingAppointments)
		{
			if (appointmentMatcher == null)
			{
				appointmentMatcher = new AppointmentMatcher(document);
				appointmentMatcher.LoadRange(SyncStartDate, SyncEndDate);
			}
			eventDate = GetEventDate(entry);
			System.Collections.Generic.List<AppointmentRecord> candidates = appointmentMatcher.FindByDate(eventDate);
			if (candidates != null)
			{
				foreach (AppointmentRecord candidate in candidates)
				{
					if (MatchesRecord(candidate, entry))
					{
						LinkRecordToEvent(candidate, entry);
						return candidate;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Single events use their first When start. Recurring ones parse the start from the recurrence
	/// text. An entry with neither gives DateTime.MinValue, which is unlikely to match any
	/// candidate date.
	/// </summary>
	protected System.DateTime GetEventDate(Google.GData.Calendar.EventEntry entry)
	{
		if (entry.Recurrence == null)
		{
			if (entry.Times.Count > 0)
			{
				return entry.Times[0].StartTime;
			}
		}
		else if (entry.Recurrence != null)
		{
			return CalendarFormatter.ParseICalStart(entry.Recurrence.Value);
		}
		return System.DateTime.MinValue;
	}

	/// <summary>
	/// Starts from the document's default minutes and resets hasAlert. The first alert reminder
	/// wins, so reminders [email 30, alert 10, alert 5] give 10 with hasAlert true. With no alert
	/// the default comes back and hasAlert stays false.
	/// </summary>
	protected System.Int32 GetReminderMinutes(Google.GData.Calendar.EventEntry entry, ref System.Boolean hasAlert)
	{
		System.Int32 minutes = document.DefaultReminderMinutes;
		hasAlert = false;
		if (entry.Reminders.Count > 0)
		{
			foreach (Google.GData.Extensions.Reminder reminder in entry.Reminders)
			{
				if (reminder.Method == Google.GData.Extensions.Reminder.ReminderMethod.alert)
				{
					hasAlert = true;
					minutes = reminder.Minutes;
					break;
				}
			}
		}
		return minutes;
	}

	protected System.String GetEventLocation(Google.GData.Calendar.EventEntry entry)
	{
		if (entry.Locations.Count > 0)
		{
			return entry.Locations[0].Label;
		}
		return null;
	}

	/// <summary>
	/// Only exception entries have an original start. Every other entry gives DateTime.MinValue.
	/// </summary>
	protected System.DateTime GetOriginalStartTime(Google.GData.Calendar.EventEntry entry)
	{
		if (entry.OriginalEvent != null)
		{
			return entry.OriginalEvent.OriginalStartTime.StartTime;
		}
		return System.DateTime.MinValue;
	}

	/// <summary>
	/// Inclusive at both ends of the window.
	/// </summary>
	protected System.Boolean IsInWindow(System.DateTime date)
	{
		return date >= SyncStartDate && date <= SyncEndDate;
	}

	/// <summary>
	/// Uses today rather than SyncStartDate, so the past part of the window never counts. On day D,
	/// D-1 is false, D is true and SyncEndDate itself is false.
	/// </summary>
	protected System.Boolean IsUpcoming(System.DateTime date)
	{
		System.DateTime today = System.DateTime.Today;
		if (date < today)
		{
			return false;
		}
		if (date >= SyncEndDate)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Exports each appointment from GetAppointmentsToExport. A null list means nothing to do.
	/// Single failures are logged, and the stop request is checked every fifth appointment as in
	/// the import loop.
	/// </summary>
	protected System.Boolean ProcessPendingRecords()
	{
		System.Collections.Generic.List<AppointmentRecord> appointments = GetAppointmentsToExport();
		if (appointments != null)
		{
			System.Int32 total = appointments.Count;
			System.Int32 processed = 0;
			foreach (AppointmentRecord appointment in appointments)
			{
				try
				{
					SyncRecord(appointment);
				}
				catch (System.Exception exception)
				{
					LogError(StringDecoder.Decode("ᒮᓡᓙᓘᓛᓝᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒻᓎᓌᓘᓛᓍ"), exception);
				}
				processed++;
				if (processed % 5 == 0 && !ReportStep(System.String.Format(StringDecoder.Decode("ᒮᓡᓙᓘᓛᓝᓒᓗᓐᒉᓊᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᓤᒙᓦᒉᓘᓏᒉᓤᒚᓦ"), processed, total)))
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Exports one appointment. With no link, a remote event is created. A link set to skip is left
	/// alone. A link still flagged for cleanup is merged when its remote entry was fetched. A link
	/// whose flag was cleared during import needs nothing more.
	/// </summary>
	protected void SyncRecord(AppointmentRecord appointment)
	{
		LogInfo(System.String.Format(StringDecoder.Decode("ᒮᓡᓙᓘᓛᓝᓒᓗᓐᒉᒪᒹᒉᓊᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒐᓤᒙᓦᒐᒉᓛᓎᓌᓘᓛᓍᒉᓝᓘᒉᒰᓘᓘᓐᓕᓎᒉᒣᒉᓤᒚᓦ"), appointment.Subject, appointment.RecordId.ToString()));
		System.Boolean createRemote = false;
		SyncRecord syncRecord = FindSyncRecord(appointment.RecordId, Dalriza.Achieve.Sync.SyncItemType.GoogleCalendarEvent);
		if (syncRecord != null)
		{
			LogInfo(StringDecoder.Decode("ᒯᓘᓞᓗᓍᒉᓖᓊᓝᓌᓑᓒᓗᓐᒉᓜᓢᓗᓌᒉᓒᓝᓎᓖ"));
			if (!syncRecord.SkipSynchronization)
			{
				if (syncRecord.ReadyForSyncCleanup)
				{
					LogInfo(StringDecoder.Decode("ᒼᓢᓗᓌᒲᓝᓎᓖᒉᓗᓘᓝᒉᓑᓊᓗᓍᓕᓎᓍᒉᓍᓞᓛᓒᓗᓐᒉᓒᓖᓙᓘᓛᓝᒉᓙᓛᓘᓌᓎᓜᓜᓒᓗᓐ"));
					try
					{
						Google.GData.Calendar.EventEntry entry = FindEventGroupEntry(syncRecord.ExternalItemId);
						if (entry != null)
						{
							LogInfo(StringDecoder.Decode("ᒯᓘᓞᓗᓍᒉᓊᓜᓜᓘᓌᓒᓊᓝᓎᓍᒉᒰᒬᓊᓕᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒗᒗᒗᒉᓙᓛᓘᓙᓊᓐᓊᓝᓎᒉᓌᓑᓊᓗᓐᓎᓜ"));
							try
							{
								MergeRecord(appointment, entry, syncRecord);
								// A failed update leaves LastSyncDate as it was, so the change is sent again.
								if (syncRecord.IsValid)
								{
									syncRecord.LastSyncDate = System.DateTime.Now;
								}
							}
							catch (System.Exception mergeException)
							{
								LogError(StringDecoder.Decode("ᒼᓢᓗᓌᒉᒮᓡᓙᓘᓛᓝᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᒬᓑᓊᓗᓐᓎᓜ"), mergeException);
							}
						}
						else
						{
							LogInfo(StringDecoder.Decode("ᒷᓘᒉᓖᓊᓝᓌᓑᓒᓗᓐᒉᒰᒬᓊᓕᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒉᒗᒗᒗᒷᒸᒽᒉᓛᓎᒖᓎᓡᓙᓘᓛᓝᓒᓗᓐ"));
							// With no fetched entry the link stays flagged, so SynchronizeAll
							// decides whether the remote side is gone.
							createRemote = false;
							if (IsSyncActive)
							{
								syncRecord.ReadyForSyncCleanup = true;
							}
						}
					}
					catch (System.Exception searchException)
					{
						LogError(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᓜᓎᓊᓛᓌᓑ"), searchException);
						if (syncRecord != null)
						{
							syncRecord.ReadyForSyncCleanup = false;
						}
					}
				}
				else
				{
					LogInfo(StringDecoder.Decode("ᒼᓢᓗᓌᒲᓝᓎᓖᒉᓊᓕᓛᓎᓊᓍᓢᒉᓑᓊᓗᓍᓕᓎᓍᒉᓍᓞᓛᓒᓗᓐᒉᓒᓖᓙᓘᓛᓝ"));
				}
			}
			else
			{
				LogInfo(StringDecoder.Decode("ᒼᓢᓗᓌᒉᒷᓘᓝᒉᒹᓎᓛᓏᓘᓛᓖᓎᓍᒣᒉᒼᓢᓗᓌᒲᓝᓎᓖᒉᒼᓔᓒᓙᒼᓢᓗᓌᓑᓛᓘᓗᓒᓣᓊᓝᓒᓘᓗᒉᓏᓕᓊᓐᒉᓜᓎᓝ"));
			}
		}
		else
		{
			LogInfo(StringDecoder.Decode("ᒷᓘᒉᓖᓊᓝᓌᓑᓒᓗᓐᒉᓜᓢᓗᓌᒉᓒᓝᓎᓖᒗᒗᒗᓎᓡᓙᓘᓛᓝᓒᓗᓐᒉᓝᓘᒉᒰᒬᓊᓕ"));
			createRemote = true;
		}
		// createRemote is true only on the no-link path, so a missing remote entry for an existing
		// link never causes a re-export.
		if (createRemote)
		{
			try
			{
				Google.GData.Calendar.EventEntry newEntry = CreateRemoteEntry(appointment);
				if (newEntry != null)
				{
					LogInfo(StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᓍᒉᓗᓎᓠᒉᒰᒬᓊᓕᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒗᒗᒗᓎᓡᓙᓘᓛᓝᓒᓗᓐᒉᓍᓊᓝᓊ"));
					// Fills the blank entry locally without a server call; InsertRemoteEvent then
					// posts it and returns the server's copy, whose id the new link uses.
					UpdateEventFromRecord(appointment, newEntry, false);
					newEntry = InsertRemoteEvent(newEntry);
					try
					{
						if (appointment.IsRecurring)
						{
							ExportRecurrenceExceptions(appointment, newEntry);
						}
					}
					catch (System.Exception recurrenceException)
					{
						// A failure on the exceptions is logged and the link is still created, so
						// the base event is not exported twice.
						LogError(StringDecoder.Decode("ᒮᓡᓙᓘᓛᓝᓒᓗᓐᒉᓛᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓎᓡᓌᓎᓙᓝᓒᓘᓗᓜ"), recurrenceException);
					}
					if (syncRecord == null)
					{
						syncRecord = CreateSyncRecord(newEntry, appointment);
						syncRecord.SyncDirection = Dalriza.Achieve.Sync.SyncDirection.Export;
						syncRecord.LastSyncDate = System.DateTime.Now;
						syncRecord.ReadyForSyncCleanup = false;
					}
				}
			}
			catch (System.Exception createException)
			{
				LogError(StringDecoder.Decode("ᒬᓛᓎᓊᓝᓒᓗᓐᒉᒰᒬᓊᓕᒉᒮᓟᓎᓗᓝᒉᒮᓗᓝᓛᓢᒉᒯᓘᓛᒉᒮᓡᓙᓘᓛᓝ"), createException);
				if (syncRecord != null)
				{
					syncRecord.ReadyForSyncCleanup = false;
				}
			}
		}
	}

	/// <summary>
	/// Caches links by InternalItemId on the first call, filtered by that call's item type. Later
	/// calls reuse this cache whatever type they pass.
	/// </summary>
	protected SyncRecord FindSyncRecord(System.Object internalId, Dalriza.Achieve.Sync.SyncItemType itemType)
	{
		if (syncRecordsByInternalId == null)
		{
			syncRecordsByInternalId = new System.Collections.Generic.Dictionary<System.Object, SyncRecord>();
			Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
			criteria.AddFilter(StringDecoder.Decode("ᒼᓢᓗᓌᒲᓝᓎᓖᒽᓢᓙᓎ"), Dalriza.Record.RecordFilterOperator.Equal, (System.Int32)itemType);
			System.Collections.ArrayList records = document.Database.SyncRecords.SelectBase(criteria);
			foreach (SyncRecord record in records)
			{
				syncRecordsByInternalId[record.InternalItemId] = record;
			}
		}
		if (syncRecordsByInternalId.TryGetValue(internalId, out SyncRecord found))
		{
			return found;
		}
		return null;
	}

	protected Google.GData.Calendar.EventEntry CreateRemoteEntry(AppointmentRecord appointment)
	{
		// Returns a blank entry for UpdateEventFromRecord to fill.
		return new Google.GData.Calendar.EventEntry();
	}

	protected Google.GData.Calendar.EventEntry InsertRemoteEvent(Google.GData.Calendar.EventEntry entry)
	{
		Google.GData.Calendar.EventEntry inserted = calendarService.Insert<Google.GData.Calendar.EventEntry>(BuildFeedUri(), entry);
		// Registering the server's copy puts the new id into eventGroups, so later lookups by that
		// id in this run find it.
		RegisterEvent(inserted);
		return inserted;
	}

	/// <summary>
	/// Resolves links still flagged for cleanup. When IsSyncActive is on, it queues local
	/// appointments, remote events and link records for deletion and may confirm with the user
	/// before deleting. When it is off, it only marks stale, orphaned links as skipped.
	/// </summary>
	protected void SynchronizeAll()
	{
		System.Collections.ArrayList records = document.Database.SyncRecords.SelectBase(null);
		if (IsSyncActive)
		{
			System.Collections.Generic.List<AppointmentRecord> appointmentsToDelete = new System.Collections.Generic.List<AppointmentRecord>();
			System.Collections.Generic.List<EventInstanceMap> eventsToDelete = new System.Collections.Generic.List<EventInstanceMap>();
			System.Collections.Generic.List<SyncRecord> syncRecordsToDelete = new System.Collections.Generic.List<SyncRecord>();
			foreach (SyncRecord record in records)
			{
				if (record.SyncItemType == Dalriza.Achieve.Sync.SyncItemType.GoogleCalendarEvent)
				{
					if (record.SkipSynchronization)
					{
						LogInfo(StringDecoder.Decode("ᒰᒬᒪᒵᒉᓜᓢᓗᓌᒉᓒᓝᓎᓖᒉᒼᓔᓒᓙᒼᓢᓗᓌᓑᓛᓘᓗᓒᓣᓊᓝᓒᓘᓗᒉᓏᓕᓊᓐᒉᓜᓎᓝᒉ") + record.ExternalItemId);
					}
					else if (record.ReadyForSyncCleanup)
					{
						LogInfo(StringDecoder.Decode("ᒰᒬᒪᒵᒉᓜᓢᓗᓌᒉᓒᓝᓎᓖᒉᓛᓎᓊᓍᓢᒉᓏᓘᓛᒉᓌᓕᓎᓊᓗᓞᓙᒉ") + record.ExternalItemId);
						System.Boolean inScope = true;
						AppointmentRecord appointment = document.Database.Appointments.FindById(record.InternalItemId);
						// A non-recurring appointment outside the window is not judged, because
						// its event could not have been fetched.
						if (appointment != null && !appointment.IsRecurring && !IsInWindow(appointment.StartDateTime))
						{
							inScope = false;
						}
						if (inScope)
						{
							// This creates an empty group for an id that was not fetched, so
							// HasEntry false means the remote event was not in this run's results.
							EventInstanceMap group = GetOrCreateEventGroup(record.ExternalItemId);
							if (!group.HasEntry)
							{
								LogInfo(StringDecoder.Decode("ᒰᒬᒪᒵᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒉᒷᒸᒽᒉᓏᓘᓞᓗᓍ"));
								System.Boolean deleteLocal = true;
								if (appointment != null && appointment.IsRecurring)
								{
									LogInfo(StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓒᓗᓐᒉᒪᒹᒉᓛᓎᓌᓘᓛᓍᒉᒷᒸᒽᒉᓍᓎᓕᓎᓝᓎᓍᒗᒗᒗᒉ") + appointment.Subject);
									deleteLocal = false;
									RecurrenceOccurrence recurrence = appointment.GetRecurrencePattern();
									if (recurrence != null)
									{
										// If the local recurrence still has an occurrence after
										// the window end, the link is set to skip instead of
										// deleting anything. In both cases the cleanup flag is
										// cleared.
										System.DateTime nextDate = SyncStartDate;
										if (!recurrence.TryFindNextOccurrenceAfter(SyncEndDate, ref nextDate))
										{
											LogInfo(StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒉᓗᓘᓝᒉᓝᓘᒉᓏᓒᓗᓍᒉᓊᒉᓖᓊᓝᓌᓑᓒᓗᓐᒉᓛᓎᓌᓞᓛᓛᓒᓗᓐᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒉᓒᓗᓜᓝᓊᓗᓌᓎᒕᒉᓗᓘᒉᓊᓌᓝᓒᓘᓗᒉᓝᓊᓔᓎᓗ"));
										}
										else
										{
											LogInfo(StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒉᓝᓘᒉᓏᓒᓗᓍᒉᓊᒉᓖᓊᓝᓌᓑᓒᓗᓐᒉᓛᓎᓌᓞᓛᓛᓒᓗᓐᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒉᓒᓗᓜᓝᓊᓗᓌᓎᒕᒉᓜᓔᓒᓙᓙᓒᓗᓐᒉᓏᓞᓝᓞᓛᓎᒉᓜᓢᓗᓌᓜᒉᓘᓏᒉᓝᓑᓒᓜᒉᓛᓎᓌᓘᓛᓍ"));
											record.SkipSynchronization = true;
										}
									}
									record.ReadyForSyncCleanup = false;
								}
								if (deleteLocal)
								{
									// The appointment is queued only when the internal id is valid
									// and the appointment exists. The link record is queued in
									// either case.
									if (DataRecord.IsValidId(record.InternalItemId))
									{
										if (appointment != null)
										{
											LogInfo(StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓗᓐᒉᒪᒹᒉᓊᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᓛᓎᓌᓘᓛᓍᒉ") + appointment.Subject);
											appointmentsToDelete.Add(appointment);
										}
										else
										{
											LogInfo(StringDecoder.Decode("ᒪᒹᒉᓛᓎᓌᓘᓛᓍᒉᓠᓊᓜᒉᒷᒸᒽᒉᓏᓘᓞᓗᓍᒉᒑᓊᓕᓛᓎᓊᓍᓢᒉᓍᓎᓕᓎᓝᓎᓍᒉᓊᓜᒉᓠᓎᓕᓕᒒ"));
										}
									}
									syncRecordsToDelete.Add(record);
								}
							}
							else
							{
								LogInfo(StringDecoder.Decode("ᒰᒬᒪᒵᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒉᓏᓘᓞᓗᓍ"));
								if (appointment == null)
								{
									LogInfo(StringDecoder.Decode("ᒪᒹᒉᓊᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᓛᓎᓌᓘᓛᓍᒉᒷᒸᒽᒉᓏᓘᓞᓗᓍ"));
									// A recurring remote event with no local appointment is kept
									// and its link skipped. A single one is queued for remote
									// deletion together with its link.
									if (group.Entry != null && group.Entry.Recurrence != null)
									{
										LogInfo(StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓒᓗᓐᒉᒰᒬᒪᒵᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒉᒷᒸᒽᒉᓍᓎᓕᓎᓝᓎᓍᒗᒗᒗᒉᓜᓔᓒᓙᓙᓒᓗᓐᒉᓜᓢᓗᓌᒉᓘᓏᒉᓝᓑᓒᓜᒉᓒᓝᓎᓖᒉ") + group.Entry.Title.Text);
										record.SkipSynchronization = true;
										record.ReadyForSyncCleanup = false;
									}
									else
									{
										LogInfo(StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓗᓐᒉᒰᒬᓊᓕᒉᒮᓟᓎᓗᓝᒮᓗᓝᓛᓢᒣᒉ") + group.Entry.Title.Text);
										eventsToDelete.Add(group);
										syncRecordsToDelete.Add(record);
									}
								}
								else
								{
									LogInfo(StringDecoder.Decode("ᒪᒹᒉᓊᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒉᓛᓎᓌᓘᓛᓍᒉᓜᓝᓒᓕᓕᒉᓙᓛᓎᓜᓎᓗᓝ"));
								}
							}
						}
						else if (record.IsStale() && appointment == null)
						{
							LogInfo(StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓗᓐᒉᓎᓡᓙᓒᓛᓎᓍᒉᓜᓢᓗᓌᒉᓒᓝᓎᓖᒉ") + record.ExternalItemId);
							record.SkipSynchronization = true;
						}
					}
				}
			}
			System.Boolean proceed = true;
			// The prompt appears only when appointments or remote events would be deleted and
			// EnableConflictNotify is set. Cancel skips every deletion, including the link
			// records.
			if (appointmentsToDelete.Count > 0 || eventsToDelete.Count > 0)
			{
				if (document.Settings.Sync.EnableConflictNotify)
				{
					System.Windows.Forms.DialogResult answer = AppInfo.ShowMessage(System.String.Format(StringDecoder.Decode("ᒹᓛᓎᓙᓊᓛᓒᓗᓐᒉᓝᓘᒉᓍᓎᓕᓎᓝᓎᒉᓤᒙᓦᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᓊᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᓜᒉᓊᓗᓍᒉᓤᒚᓦᒉᒰᓘᓘᓐᓕᓎᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᓎᓗᓝᓛᓒᓎᓜᒗᒉᒶᓊᓔᓎᒉᓜᓞᓛᓎᒉᓝᓑᓒᓜᒉᓒᓜᒉᓎᓡᓙᓎᓌᓝᓎᓍᒉᓊᓗᓍᒉᓙᓛᓎᓜᓜᒉᒸᒴᒉᓝᓘᒉᒭᓎᓕᓎᓝᓎᒉᓝᓑᓎᓖᒕᒉᓘᓛᒉᒬᓊᓗᓌᓎᓕᒉᓝᓘᒉᓌᓘᓗᓝᓒᓗᓞᓎᒉᓠᓒᓝᓑᓘᓞᓝᒉᓍᓎᓕᓎᓝᓒᓗᓐᒉᓝᓑᓎᓖᒗ"), appointmentsToDelete.Count, eventsToDelete.Count), StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓗᓐᒉᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᓜᒉᒏᒉᒮᓗᓝᓛᓒᓎᓜ"), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2);
					if (answer == System.Windows.Forms.DialogResult.Cancel)
					{
						proceed = false;
					}
				}
			}
			if (proceed)
			{
				foreach (AppointmentRecord appointment in appointmentsToDelete)
				{
					try
					{
						appointment.DeleteRecord(false, true);
					}
					catch (System.Exception exception)
					{
						LogError(StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓌᓘᓛᓍᒉᓍᓎᓕᓎᓝᓎ"), exception);
					}
				}
				System.Int32 total = eventsToDelete.Count;
				System.Int32 deleted = 0;
				foreach (EventInstanceMap group in eventsToDelete)
				{
					try
					{
						DeleteRemoteEvent(group.Entry);
					}
					catch (System.Exception exception)
					{
						LogError(StringDecoder.Decode("ᒮᓟᓎᓗᓝᒉᓎᓗᓝᓛᓢᒉᓍᓎᓕᓎᓝᓎ"), exception);
					}
					deleted++;
					// Stopping here returns before the link records are deleted, so they stay in
					// place for a later run.
					if (deleted % 5 == 0 && !ReportStep(System.String.Format(StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓗᓐᒉᒬᓊᓕᓎᓗᓍᓊᓛᒉᒮᓗᓝᓛᓢᒉᓤᒙᓦᒉᓘᓏᒉᓤᒚᓦ"), deleted, total)))
					{
						return;
					}
				}
				foreach (SyncRecord record in syncRecordsToDelete)
				{
					try
					{
						record.DeleteRecord(false, true);
					}
					catch (System.Exception exception)
					{
						LogError(StringDecoder.Decode("ᒼᓢᓗᓌᒲᓝᓎᓖᒉᓍᓎᓕᓎᓝᓎ"), exception);
					}
				}
			}
		}
		else
		{
			foreach (SyncRecord record in records)
			{
				// Without active resolution nothing is deleted. A stale, still-flagged,
				// non-skipped link whose appointment is gone is only marked as skipped.
				if (record.SyncItemType == Dalriza.Achieve.Sync.SyncItemType.GoogleCalendarEvent && record.ReadyForSyncCleanup && !record.SkipSynchronization && record.IsStale())
				{
					LogInfo(StringDecoder.Decode("ᒰᒬᒪᒵᒉᓜᓢᓗᓌᒉᓒᓝᓎᓖᒉᓛᓎᓊᓍᓢᒉᓏᓘᓛᒉᓗᓘᓗᒖᓍᓎᓕᓎᓝᓒᓘᓗᒉᓌᓕᓎᓊᓗᓞᓙᒉ") + record.ExternalItemId);
					AppointmentRecord appointment = document.Database.Appointments.FindById(record.InternalItemId);
					if (appointment == null)
					{
						LogInfo(StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓗᓐᒉᓎᓡᓙᓒᓛᓎᓍᒉᓜᓢᓗᓌᒉᓒᓝᓎᓖᒉ") + record.ExternalItemId);
						record.SkipSynchronization = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// The decision rests with the group's Matches. A group is created for the event id if none
	/// exists.
	/// </summary>
	protected System.Boolean MatchesRecord(AppointmentRecord appointment, Google.GData.Calendar.EventEntry entry)
	{
		return GetOrCreateEventGroup(entry.EventId).Matches(appointment);
	}

	protected void LinkRecordToEvent(AppointmentRecord appointment, Google.GData.Calendar.EventEntry entry)
	{
		// Selects this appointment's links by its AppointmentId. The loop below keeps only those
		// of the calendar-event type.
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒲᓗᓝᓎᓛᓗᓊᓕᒲᓝᓎᓖᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, appointment.AppointmentId);
		System.Collections.ArrayList records = document.Database.SyncRecords.SelectBase(criteria);
		// Every calendar-event record of this appointment is relinked to the entry. A new record
		// is made only when the appointment has no calendar-event sync record.
		System.Boolean linked = false;
		if (records.Count > 0)
		{
			foreach (SyncRecord record in records)
			{
				if (record.SyncItemType == Dalriza.Achieve.Sync.SyncItemType.GoogleCalendarEvent)
				{
					linked = true;
					record.ExternalItemId = entry.EventId;
					// Updates the cache too, so FindLinkedRecord finds this link by the new id
					// during the same run.
					if (syncRecordsByExternalId != null)
					{
						syncRecordsByExternalId[entry.EventId] = record;
					}
					// One timestamp is used, so both dates on the link are equal after relinking.
					System.DateTime now = System.DateTime.Now;
					record.LastExternalItemModificationDate = now;
					record.LastSyncDate = now;
				}
			}
		}
		if (!linked)
		{
			CreateSyncRecord(entry, appointment);
		}
	}

	/// <summary>
	/// Falls back from the settings' calendar name to the document's RedirectUri setting, then to
	/// an empty string.
	/// </summary>
	public System.String CalendarName
	{
		get
		{
			if (syncSettings != null)
			{
				return syncSettings.CalendarName;
			}
			if (document != null)
			{
				return document.Settings.Sync.RedirectUri;
			}
			return System.String.Empty;
		}
	}

	/// <summary>
	/// Beginning date for the synchronization date range
	/// </summary>
	public System.DateTime SyncStartDate
	{
		get
		{
			return syncStartDate;
		}
	}

	/// <summary>
	/// End date for the synchronization date range
	/// </summary>
	public System.DateTime SyncEndDate
	{
		get
		{
			return syncEndDate;
		}
	}

	public System.Boolean IsUpdateAllowed
	{
		get
		{
			// With no settings, updates are allowed.
			return syncSettings == null || syncSettings.AllowUpdates;
		}
	}

	public System.Boolean IsDeleteAllowed
	{
		get
		{
			// With no settings, deletes are allowed.
			return syncSettings == null || syncSettings.AllowDeletes;
		}
	}

	public System.Boolean IsCreateAllowed
	{
		get
		{
			// With no settings, creates are allowed. UpdateEventFromRecord writes reminders only
			// when this is true.
			return syncSettings == null || syncSettings.AllowCreates;
		}
	}

	/// <summary>
	/// Conflict resolution strategy to use for merging conflicting data
	/// </summary>
	public AppSettings.SyncSettings.ConflictResolution ConflictPolicy
	{
		get
		{
			// With no settings the policy is UseLatestData.
			if (syncSettings != null)
			{
				return syncSettings.ConflictPolicy;
			}
			return AppSettings.SyncSettings.ConflictResolution.UseLatestData;
		}
	}

	public System.Boolean IsSyncEnabled
	{
		get
		{
			// With no settings, sync counts as enabled.
			return syncSettings == null || syncSettings.SyncEnabled;
		}
	}

	/// <summary>
	/// Edits and returns the same reminder object. A reminder whose method is none is switched to
	/// unspecified so it becomes active again. An appointment without a reminder sets the method to
	/// none.
	/// </summary>
	protected Google.GData.Extensions.Reminder ApplyReminder(AppointmentRecord appointment, Google.GData.Extensions.Reminder reminder)
	{
		if (appointment.HasReminder)
		{
			if (reminder.Minutes != appointment.ReminderTime)
			{
				reminder.Minutes = appointment.ReminderTime;
			}
			if (reminder.Method == Google.GData.Extensions.Reminder.ReminderMethod.none)
			{
				reminder.Method = Google.GData.Extensions.Reminder.ReminderMethod.unspecified;
			}
		}
		else
		{
			reminder.Method = Google.GData.Extensions.Reminder.ReminderMethod.none;
		}
		return reminder;
	}

	/// <summary>
	/// Creates a Where when none is given and always overwrites its value with the appointment's
	/// location, including a null location.
	/// </summary>
	protected Google.GData.Extensions.Where ApplyLocation(AppointmentRecord appointment, Google.GData.Extensions.Where location)
	{
		if (location == null)
		{
			location = new Google.GData.Extensions.Where();
		}
		location.ValueString = appointment.Location;
		return location;
	}

	/// <summary>
	/// Read from the EnableAutoResolve setting. It decides whether SynchronizeAll deletes unmatched
	/// items or only marks orphaned links. SyncRecord also checks it before flagging a link.
	/// </summary>
	public System.Boolean IsSyncActive
	{
		get
		{
			return document.Settings.Sync.EnableAutoResolve;
		}
	}
}
