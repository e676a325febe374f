using System;
using System.Collections;
using System.ComponentModel;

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
		AddColumn(new OutlineColumn(1000, "Priority"));
		AddColumn(new OutlineColumn(1020, "Name"));
		AddColumn(new OutlineColumn(1060, "Deadline"));
		AddColumn(new OutlineColumn(1150, "Description"));
		Dalriza.Record.RecordSelectCriteria byPriority = new Dalriza.Record.RecordSelectCriteria();
		byPriority.AddSort("Priority", true);
		SetSorter(new RecordSorter(this, byPriority), false);
	}

	/// <summary>
	/// At the top of the outline a result area, a project or a task (types 0, 1, 2) may be made.
	/// </summary>
	public override int[] GetAvailableChildTypes(OutlineRecord record, bool forCopy)
	{
		return new int[] { 0, 1, 2 };
	}

	/// <summary>
	/// A new record of the given type (0 result area, 1 project, 2 task) as a row of the outline,
	/// under the parent row (null for the top): its own ids name the parent's record. Its row joins
	/// the document's table when the create command runs.
	/// </summary>
	public OutlineRecord CreateNewRecord(int type, OutlineRecord parent)
	{
		DataRecord record;
		ResultAreaOutlineRecord parentArea = parent as ResultAreaOutlineRecord;
		ListRecord parentProject = parent as ListRecord;
		TaskOutlineRecord parentTask = parent as TaskOutlineRecord;
		if (type == 0)
		{
			ResultArea area = new ResultArea(database);
			if (parentArea != null)
			{
				area.ParentResultAreaId = parentArea.GetResultArea().ResultAreaId;
			}
			record = area;
		}
		else if (type == 1)
		{
			ProjectEntity project = new ProjectEntity(database);
			if (parentArea != null)
			{
				project.ResultAreaId = parentArea.GetResultArea().ResultAreaId;
			}
			else if (parentProject != null)
			{
				project.ParentProjectId = parentProject.GetProject().ProjectId;
				project.ResultAreaId = parentProject.GetProject().ResultAreaId;
			}
			record = project;
		}
		else if (type == 2)
		{
			TaskRecord task = new TaskRecord(database);
			if (parentProject != null)
			{
				task.ProjectId = parentProject.GetProject().ProjectId;
			}
			else if (parentTask != null)
			{
				task.ProjectId = parentTask.Task.ProjectId;
				task.ParentTask = parentTask.Task;
			}
			record = task;
		}
		else
		{
			return null;
		}
		RecordNode node = (RecordNode) CreateRecordAddNodes(record, true)[0];
		return node.Record;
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
			node.Record = new TaskOutlineRecord(node, (TaskRecord)record);
		}
		else if (record is ProjectEntity)
		{
			node.Record = new ListRecord(node, (ProjectEntity)record);
		}
		else if (record is ResultArea)
		{
			node.Record = new ResultAreaOutlineRecord(node, (ResultArea)record);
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

/// <summary>
/// The rows the master outline grid shows: the outline's visible rows in outline order, read again
/// whenever the outline changes. Each row's parent is the row of its parent node.
/// </summary>
public class OutlineRecordList : RecordListBase
{
	private OutlineView outline;

	public OutlineRecordList(OutlineView outline)
	{
		this.outline = outline;
		outline.AddOutlineChangedHandler(new ObjectEventHandler(OnOutlineChanged));
		LoadRows();
	}

	private void OnOutlineChanged(object sender, OutlineChangedEventArgs e)
	{
		Refresh();
	}

	protected override void RefreshImpl()
	{
		LoadRows();
		base.RefreshImpl();
	}

	private void LoadRows()
	{
		InnerList.Clear();
		IndexHashtable.Clear();
		lookedAtHash.Clear();
		foreach (OutlineRecord record in outline.GetRecords())
		{
			InnerList.Add(record);
			IndexHashtable[record.RecordId] = record;
		}
	}

	protected override PropertyDescriptorCollection GetInitialItemProperties(PropertyDescriptor[] initial)
	{
		return outline.GetProperties(initial);
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(OutlineRecord);
	}

	public override bool SupportsParentChildRelationships
	{
		get { return true; }
	}

	/// <summary>
	/// The Name column holds each row's name with its expansion (OutlineItem), typed into through
	/// the grid's outline editor.
	/// </summary>
	public override string GetNameLevelExpansionColumn()
	{
		return "Name";
	}

	public override DataRecord GetParentRecord(DataRecord rec)
	{
		RecordNode node = ((OutlineRecord)rec).GetOutlineNode();
		return node != null && node.Parent != null ? node.Parent.Record : null;
	}

	public override bool HasChildrenInCollection(DataRecord rec)
	{
		RecordNode node = ((OutlineRecord)rec).GetOutlineNode();
		return node != null && node.GetChildCount() > 0;
	}
}
