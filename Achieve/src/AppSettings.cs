/// <summary>
/// The settings kept with a document. This part holds those of the Google Calendar
/// synchronisation.
/// </summary>
[System.Serializable]
public partial class AppSettings
{
	private SyncSettings sync = new SyncSettings();

	public SyncSettings Sync
	{
		get { return sync; }
	}

	private Dalriza.Achieve.Outlook.OutlookPreferences outlook = new Dalriza.Achieve.Outlook.OutlookPreferences();
	private int defaultReminderMinutes = 15;

	/// <summary>
	/// The Outlook synchronisation settings.
	/// </summary>
	public Dalriza.Achieve.Outlook.OutlookPreferences Outlook
	{
		get { return outlook; }
	}

	public int DefaultReminderMinutes
	{
		get { return defaultReminderMinutes; }
		set { defaultReminderMinutes = value; }
	}

	/// <summary>
	/// Set once the Outlook synchronisation's introduction page has been opened for this document.
	/// </summary>
	public bool OutlookIntroductionShown { get; set; }

	/// <summary>
	/// Set once the document's Outlook sync records have been checked for stale links.
	/// </summary>
	public bool OutlookSyncRecordsChecked { get; set; }

	/// <summary>
	/// The Google Calendar synchronisation settings, under the names the sync code reads them by:
	/// EnableSso imports, EnableOAuth exports, EnableAutoResolve propagates deletions,
	/// EnableConflictNotify asks before deleting, RedirectUri names the calendar.
	/// </summary>
	[System.Serializable]
	public class SyncSettings
	{
		/// <summary>
		/// Which side wins when an appointment and its event both changed.
		/// </summary>
		public enum ConflictResolution
		{
			UseLatestData,
			UseAchievePlannerData,
			UseGoogleData
		}

		private ConflictResolution conflictPolicy = ConflictResolution.UseLatestData;

		public string ClientId { get; set; }
		public string ClientSecret { get; set; }
		public string RedirectUri { get; set; }
		public bool EnableSso { get; set; }
		public bool EnableOAuth { get; set; }
		public bool EnableConflictChecks { get; set; }
		public bool EnableMerge { get; set; }
		public bool EnableAutoResolve { get; set; }
		public bool EnableConflictNotify { get; set; }
		public bool EnableVerbose { get; set; }
		public bool EnableDeltaSync { get; set; }
		public bool EnableSyncAll { get; set; }

		/// <summary>
		/// A task group (the calendar description) is named, so the task list can be synchronised.
		/// </summary>
		public bool HasTaskGroup
		{
			get { return !string.IsNullOrEmpty(ClientId); }
		}

		public ConflictResolution ConflictPolicy
		{
			get { return conflictPolicy; }
			set { conflictPolicy = value; }
		}
	}
}
