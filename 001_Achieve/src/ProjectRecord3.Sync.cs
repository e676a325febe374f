using System;
using System.Collections;

/// <summary>
/// The project values the Outlook task synchronisation reads and writes (TaskItem).
/// </summary>
public partial class ProjectRecord3
{
	/// <summary>
	/// The keyword a record gets when a sync conflict was left unresolved.
	/// </summary>
	private const string SyncIssueKeyword = "Sync Issue";

	/// <summary>
	/// Marks the project for the user after a conflict the sync ignored: the project gets the
	/// sync-issue keyword (once).
	/// </summary>
	public void FlagForSyncIssue()
	{
		ArrayList keywords = new ArrayList();
		StringListUtil.SplitInto(GetKeywords(), keywords);
		if (!StringListUtil.ContainsMatch(keywords, SyncIssueKeyword, null, true))
		{
			keywords.Add(SyncIssueKeyword);
			SetKeywords(StringListUtil.JoinList(keywords));
		}
	}
}
