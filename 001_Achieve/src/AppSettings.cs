/// <summary>
/// The settings kept with a document. This part holds those of the Google Calendar
/// synchronisation.
/// </summary>
public partial class AppSettings
{
	private SyncSettings sync = new SyncSettings();

	public SyncSettings Sync
	{
		get { return sync; }
	}

	/// <summary>
	/// The Google Calendar synchronisation settings, under the names the sync code reads them by:
	/// EnableSso imports, EnableOAuth exports, EnableAutoResolve propagates deletions,
	/// EnableConflictNotify asks before deleting, RedirectUri names the calendar.
	/// </summary>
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

		public ConflictResolution ConflictPolicy
		{
			get { return conflictPolicy; }
			set { conflictPolicy = value; }
		}
	}
}
