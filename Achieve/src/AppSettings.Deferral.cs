/// <summary>
/// Deferral options of the document's settings: which items the lists treat as deferred.
/// </summary>
public partial class AppSettings
{
	private DeferralSettings deferral = new DeferralSettings();

	public DeferralSettings Deferral
	{
		get { return deferral; }
	}

	/// <summary>
	/// An item is never deferred within ForDeadline days of its deadline; close-to-deadline and
	/// due-soon items are not deferred while ForCloseToDeadline / ForDueSoon reach the document's
	/// own thresholds. Otherwise a priority of ForPriority or lower, an enabled status, or a
	/// target start ForTargetStartPeriod or more days ahead (0 = off) defers it.
	/// </summary>
	[System.Serializable]
	public class DeferralSettings
	{
		private int forDeadline = 7;
		private int forCloseToDeadline = 3;
		private int forDueSoon = 7;
		private int forPriority = 200;
		private bool forDelegated = true;
		private bool forPostponed = true;
		private bool forProposed = true;
		private bool forWaiting = true;
		private int forTargetStartPeriod = 7;

		public int ForDeadline
		{
			get { return forDeadline; }
			set { forDeadline = value; }
		}

		public int ForCloseToDeadline
		{
			get { return forCloseToDeadline; }
			set { forCloseToDeadline = value; }
		}

		public int ForDueSoon
		{
			get { return forDueSoon; }
			set { forDueSoon = value; }
		}

		public int ForPriority
		{
			get { return forPriority; }
			set { forPriority = value; }
		}

		public bool ForDelegated
		{
			get { return forDelegated; }
			set { forDelegated = value; }
		}

		public bool ForPostponed
		{
			get { return forPostponed; }
			set { forPostponed = value; }
		}

		public bool ForProposed
		{
			get { return forProposed; }
			set { forProposed = value; }
		}

		public bool ForWaiting
		{
			get { return forWaiting; }
			set { forWaiting = value; }
		}

		public int ForTargetStartPeriod
		{
			get { return forTargetStartPeriod; }
			set { forTargetStartPeriod = value; }
		}
	}
}
