/// <summary>
/// The project values the Outlook task synchronisation reads and writes (TaskItem).
/// </summary>
public partial class ProjectEntity
{
	/// <summary>
	/// Marks the project for the user after a conflict the sync ignored: the project gets the
	/// sync-issue keyword (once), as a task does.
	/// </summary>
	public void FlagForSyncIssue()
	{
		TaskRecord.FlagForSyncIssue(this);
	}
}
