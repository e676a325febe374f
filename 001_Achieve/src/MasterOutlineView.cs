using System;
using System.Collections;

/// <summary>
/// The master outline of a document: one hierarchy of result areas, projects and tasks, built
/// from the document's tables and kept in step with them as their records change.
/// </summary>
public class MasterOutlineView : OutlineView
{
	private DocumentModel document;
	private ProjectDataSet database;

	public MasterOutlineView(DocumentModel document) : this(document.GetDatabase())
	{
		this.document = document;
	}

	public MasterOutlineView(ProjectDataSet database)
	{
		this.database = database;
		RecordChangeHandler handler = new RecordChangeHandler(OnTableRecordChanged);
		database.ResultAreas.RecordChanged += handler;
		database.Projects.RecordChanged += handler;
		database.Tasks.RecordChanged += handler;
	}

	/// <summary>
	/// Builds the outline again from all result areas, projects and tasks.
	/// </summary>
	public void Load()
	{
		ResetRootAndZoom();
		ArrayList nodes = new ArrayList();
		Locked = true;
		try
		{
			ArrayList records = new ArrayList();
			records.AddRange(database.ResultAreas.GetAllRecords());
			records.AddRange(database.Projects.GetAllRecords());
			records.AddRange(database.Tasks.GetAllRecords());
			foreach (DataRecord record in records)
			{
				ArrayList recordNodes = CreateRecordAddNodes(record, false);
				if (recordNodes != null)
				{
					foreach (RecordNode node in recordNodes)
					{
						node.Attach(node.Record);
						nodes.Add(node);
					}
				}
			}
			// Every node is registered before any is placed, so a child finds its parent whatever
			// the order of the tables.
			foreach (RecordNode node in nodes)
			{
				RecordNode parentNode = node.FindNodeMatchingParentRecord(this);
				if (parentNode != null)
				{
					parentNode.Children.AddItem(node, Sorter);
				}
				else
				{
					InsertNode(node, Sorter);
				}
			}
		}
		finally
		{
			Locked = false;
		}
		Rebuild(false, true, true);
	}

	protected override ArrayList CreateRecordAddNodes(DataRecord record, bool inserting)
	{
		RecordNode node = new RecordNode(this);
		if (record is TaskRecord)
		{
			node.Record = new TaskRecord3(node, (TaskRecord)record);
		}
		else if (record is ProjectRecord3)
		{
			node.Record = new ListRecord(node, (ProjectRecord3)record);
		}
		else if (record is ResultArea)
		{
			node.Record = new ResultAreaRecord2(node, (ResultArea)record);
		}
		else
		{
			return null;
		}
		ArrayList nodes = new ArrayList(1);
		nodes.Add(node);
		return nodes;
	}

	private void OnTableRecordChanged(object sender, RecordChangeArgs e)
	{
		OnRecordRowChanged(e);
	}

	public override DocumentModel Document
	{
		get { return document; }
	}
}
