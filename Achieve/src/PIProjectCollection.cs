using System;
using System.Collections;
using System.ComponentModel;
using Dalriza.Record;

/// <summary>
/// The week planner's commitments of one resource: a ProjectScheduleEntry for each open project the
/// resource works on and for each project the resource already has a time commitment for in the
/// week (the ProjectTimeCommitments table). An entry sits under the entry of its nearest ancestor
/// project in the list. Changed fires when an entry's data changes.
/// </summary>
public class PIProjectCollection : RecordListBase
{
	private DocumentModel document;
	private ProjectCollection projects;
	private Resource resource;
	private DateTime weekStart;
	private ITimeCommitmentOwner owner;
	private CalendarSource source;
	private bool loading;

	public event EventHandler Changed;

	public PIProjectCollection(DocumentModel document, ProjectCollection projects, Resource resource, DateTime weekStart, ITimeCommitmentOwner owner)
	{
		this.document = document;
		this.projects = projects;
		this.resource = resource;
		this.weekStart = weekStart.Date;
		this.owner = owner;
		Initialize();
	}

	public Resource GetResource()
	{
		return resource;
	}

	/// <summary>
	/// Makes the entries: the resource's commitments of the week first looked up by project, then
	/// one entry per project of the project list that has one or that is open and the resource's.
	/// </summary>
	public void Load()
	{
		Clear();
		ProjectDataSet database = document.GetDatabase();
		if (database == null || resource == null)
		{
			return;
		}
		Hashtable commitments = new Hashtable();
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter("ResourceId", RecordFilterOperator.Equal, resource.ResourceId);
		foreach (ProjectTimeCommitment commitment in database.ProjectTimeCommitments.SelectBase(criteria))
		{
			if (commitment.WeekStart.Date == weekStart)
			{
				commitments[commitment.ProjectId] = commitment;
			}
		}

		loading = true;
		try
		{
			foreach (ProjectEntity project in projects)
			{
				ProjectTimeCommitment commitment = (ProjectTimeCommitment)commitments[project.ProjectId];
				if (commitment == null && (project.IsClosed || project.GetEffectiveResourceId() != resource.ResourceId))
				{
					continue;
				}
				ProjectScheduleEntry entry = (commitment != null)
					? new ProjectScheduleEntry(owner, commitment)
					: new ProjectScheduleEntry(owner, project, resource, weekStart);
				entry.ParentCollection = this;
			}
			foreach (ProjectScheduleEntry entry in InnerList)
			{
				entry.InitializeParentInfo();
				if (source != null)
				{
					entry.RefreshScheduledTime(source);
				}
			}
		}
		finally
		{
			loading = false;
		}
		OnListChanged(RefreshEvent);
	}

	/// <summary>
	/// Writes every entry that has committed time, or had a commitment, to the database.
	/// </summary>
	public void Save()
	{
		foreach (ProjectScheduleEntry entry in InnerList)
		{
			if (entry.HasCommittedTime || entry.GetTimeCommitment() != null)
			{
				entry.SaveToDatabase();
			}
		}
	}

	/// <summary>
	/// The calendar the week's blocks are placed in; the entries count their scheduled time from it.
	/// </summary>
	public void SetSource(CalendarSource source)
	{
		this.source = source;
		if (source != null)
		{
			foreach (ProjectScheduleEntry entry in InnerList)
			{
				entry.RefreshScheduledTime(source);
			}
		}
	}

	/// <summary>
	/// Adds an entry to the list (register) or takes it out; entries call it when their
	/// ParentCollection changes.
	/// </summary>
	public void RegisterEntry(ProjectScheduleEntry entry, bool register)
	{
		int index = InnerList.IndexOf(entry);
		if (register)
		{
			if (index >= 0)
			{
				return;
			}
			InnerList.Add(entry);
			IndexHashtable[entry.GetEntryId()] = entry;
			entry.DataChanged += new EventHandler(EntryDataChanged);
			if (!loading)
			{
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, InnerList.Count - 1));
			}
		}
		else if (index >= 0)
		{
			InnerList.RemoveAt(index);
			IndexHashtable.Remove(entry.GetEntryId());
			entry.DataChanged -= new EventHandler(EntryDataChanged);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}
	}

	/// <summary>
	/// The entry of the project with the given id, or null.
	/// </summary>
	public ProjectScheduleEntry GetPIProjectFromId(Guid projectId)
	{
		return FindRecordMatchingId(projectId) as ProjectScheduleEntry;
	}

	protected override void OnClear()
	{
		foreach (ProjectScheduleEntry entry in InnerList)
		{
			entry.DataChanged -= new EventHandler(EntryDataChanged);
		}
		base.OnClear();
	}

	private void EntryDataChanged(object sender, EventArgs e)
	{
		int index = InnerList.IndexOf(sender);
		if (index >= 0)
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
		}
		if (Changed != null)
		{
			Changed(this, EventArgs.Empty);
		}
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(ProjectScheduleEntry);
	}

	public override bool SupportsParentChildRelationships
	{
		get { return true; }
	}

	public override bool HasNameLevelExpansionColumn
	{
		get { return true; }
	}

	public override string GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒷᓊᓖᓎ");
	}

	public override DataRecord GetParentRecord(DataRecord rec)
	{
		ProjectScheduleEntry entry = rec as ProjectScheduleEntry;
		return (entry != null) ? entry.FindParentInCollection(this) : null;
	}

	public override ArrayList GetChildrenInCollection(DataRecord rec)
	{
		ArrayList children = new ArrayList();
		foreach (ProjectScheduleEntry entry in InnerList)
		{
			if (DataRecord.IsValidId(entry.GetParentId()) && entry.GetParentId().Equals(rec.RecordId))
			{
				children.Add(entry);
			}
		}
		return children;
	}

	public override bool HasChildrenInCollection(DataRecord rec)
	{
		return GetChildrenInCollection(rec).Count > 0;
	}

	public override bool AreAllParentsExpanded(DataRecord rec)
	{
		for (DataRecord current = GetParentRecord(rec); current != null; current = GetParentRecord(current))
		{
			if (!current.GetExpansionState())
			{
				return false;
			}
		}
		return true;
	}
}
