namespace Dalriza.Achieve.Sync
{
	/// <summary>
	/// The kind of item a sync record links. The value is stored in the SyncItemType column, and
	/// the Google Calendar records are selected by its number (6).
	/// </summary>
	public enum SyncItemType
	{
		None = 0,
		Task = 1,
		Project = 2,
		Appointment = 3,
		Contact = 4,
		Email = 5,
		GoogleCalendarEvent = 6
	}

	/// <summary>
	/// Which side an item came from when it was first linked: Import from the other program,
	/// Export from the planner. None stops a record from syncing.
	/// </summary>
	public enum SyncDirection
	{
		None = 0,
		Import = 1,
		Export = 2
	}

	/// <summary>
	/// What an import processor did with one item.
	/// </summary>
	public enum SyncItemResultStatus
	{
		Success,
		Skipped,
		Failed
	}

	/// <summary>
	/// What a selected mail is made into: a task, a task waiting for a reply, or a postponed task.
	/// </summary>
	public enum SyncMailItemType
	{
		Task,
		WaitingFor,
		Postponed
	}
}
