using System;
using System.Collections;

/// <summary>
/// The task chooser's entries: one TaskChooserEntry for each open task of the document, scored by
/// the chooser options and kept best first. The chooser grid shows this list; Refresh scores the
/// tasks again after the document changed.
/// </summary>
public class TaskChooserState : RecordListBase
{
	private DocumentModel document;
	private TaskChooserOptions options;

	public TaskChooserState(DocumentModel document, TaskChooserOptions options)
	{
		this.document = document;
		this.options = options;
		BuildEntries();
		Initialize();
	}

	public DocumentModel GetDocument()
	{
		return document;
	}

	public TaskChooserOptions GetOptions()
	{
		return options;
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(TaskChooserEntry);
	}

	protected override void RefreshImpl()
	{
		BuildEntries();
		base.RefreshImpl();
	}

	/// <summary>
	/// Makes an entry for every selectable task, scores it, and sorts the entries with the
	/// options' sorter; each entry's sort ordinal is its place in the list.
	/// </summary>
	private void BuildEntries()
	{
		InnerList.Clear();
		IndexHashtable.Clear();
		lookedAtHash.Clear();

		ProjectDataSet database = document.GetDatabase();
		if (database == null)
		{
			return;
		}
		foreach (TaskRecord task in database.Tasks.SelectBase(null))
		{
			TaskChooserTaskEntry entry = new TaskChooserTaskEntry(this, task);
			if (!entry.IsSelectable(options, document) || !entry.MatchesDateFilter(options, document))
			{
				continue;
			}
			entry.ParentCollection = this;
			entry.RefreshScore();
			InnerList.Add(entry);
			IndexHashtable[entry.Id] = entry;
		}

		InnerList.Sort(new TaskChooserEntry.TaskChooserSorter(options));
		for (int i = 0; i < InnerList.Count; i++)
		{
			((TaskChooserEntry)InnerList[i]).SetSortOrdinal(i);
		}
	}

	public override DataRecord GetParentRecord(DataRecord rec)
	{
		return FindRecordMatchingId(rec.ParentId);
	}

	/// <summary>
	/// The entry's branch for the project tree: its ancestor entries from the topmost down, then
	/// the entry itself.
	/// </summary>
	public ArrayList GetEntryHierarchy(TaskChooserEntry entry)
	{
		ArrayList entries = new ArrayList();
		for (TaskChooserEntry current = entry; current != null && !entries.Contains(current); current = GetParentRecord(current) as TaskChooserEntry)
		{
			entries.Insert(0, current);
		}
		return entries;
	}
}
