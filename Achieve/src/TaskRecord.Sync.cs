using System;
using System.Collections;
using System.Text;

/// <summary>
/// The task values the Outlook task synchronisation reads and writes (TaskItem).
/// </summary>
public partial class TaskRecord : IKeywordsAccessor
{
	/// <summary>
	/// The keyword a record gets when a sync conflict was left unresolved.
	/// </summary>
	private const string SyncIssueKeyword = "Sync Issue";

	/// <summary>
	/// Any change to the task stamps its modification time, which the sync compares with its last run.
	/// </summary>
	protected override void OnRecordChanged()
	{
		DateModified = DateTime.Now;
	}

	/// <summary>
	/// Marks the task for the user after a conflict the sync ignored: the task gets the sync-issue
	/// keyword (once).
	/// </summary>
	public void FlagForSyncIssue()
	{
		FlagForSyncIssue(this);
	}

	/// <summary>
	/// Gives the record (a task or a project) the sync-issue keyword unless it has it already.
	/// </summary>
	internal static void FlagForSyncIssue(IKeywordsAccessor record)
	{
		ArrayList keywords = new ArrayList();
		StringListUtil.SplitInto(record.GetKeywords(), keywords);
		if (!StringListUtil.ContainsMatch(keywords, SyncIssueKeyword, null, true))
		{
			keywords.Add(SyncIssueKeyword);
			record.SetKeywords(StringListUtil.JoinList(keywords));
		}
	}

	/// <summary>
	/// The path of the task's project (its parent projects and its own name), empty for a task
	/// without one.
	/// </summary>
	public virtual string FullProjectName
	{
		get
		{
			ProjectEntity project = Project;
			if (project != null)
				return project.LAP;
			return string.Empty;
		}
	}

	/// <summary>
	/// The work of the task: the effort spent and the effort left.
	/// </summary>
	public virtual TimeDuration TotalEffort
	{
		get
		{
			TimeDuration total = ActualEffort;
			total.Add(EffortLeft);
			return total;
		}
	}

	public virtual string ResultAreaCategoryName
	{
		get
		{
			ResultArea ra = DirectResultArea;
			if (ra != null)
				return ra.CategoryName;
			return StringDecoder.Decode("ᒥᒷᓘᓗᓎᒧ");
		}
	}

	/// <summary>
	/// The task's resource assignments as a list: each resource with its assignment when one is set.
	/// </summary>
	public virtual string TaskResourceAssignmentText
	{
		get
		{
			ArrayList texts = new ArrayList();
			foreach (TaskResource assignment in TaskWorkResources)
			{
				string text = assignment.GetDisplayText();
				if (text.Length > 0)
					texts.Add(text);
			}
			return StringListUtil.JoinList(texts);
		}
		// The list replaces the task's assignments; every entry is read (and a bad one throws)
		// before any is changed.
		set
		{
			ArrayList texts = new ArrayList();
			StringListUtil.SplitInto(value, texts);
			ArrayList keys = new ArrayList();
			foreach (string text in texts)
				keys.Add(TaskResource.ParseAssignment(text, Database));
			foreach (TaskResource assignment in new ArrayList(TaskWorkResources))
				assignment.DeleteRecord(false, false);
			foreach (EntityKey key in keys)
			{
				TaskResource assignment = new TaskResource(Database);
				assignment.TaskId = TaskId;
				assignment.ResourceId = key.RecordId;
				assignment.Assignment = key.Sequence;
			}
		}
	}

	/// <summary>
	/// The name of the task's first assigned resource, empty without one. With the contact lookup,
	/// a resource linked to a contact is named by that contact (its full name for a match, else the
	/// resource name). Resources have no inactive state, so none is left out.
	/// </summary>
	public string GetPrimaryResourceText(bool _ignoreInactiveInNaturalLanguge, bool _useContactLookup, bool _useFullNameForMatch)
	{
		foreach (TaskResource assignment in TaskWorkResources)
		{
			Resource resource = assignment.MasterResource;
			if (resource == null)
				continue;
			if (_useContactLookup && _useFullNameForMatch)
			{
				Contact contact = resource.Contact;
				if (contact != null && contact.FullName.Length > 0)
					return contact.FullName;
			}
			return resource.ResourceName;
		}
		return string.Empty;
	}
}
