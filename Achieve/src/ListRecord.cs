using System;

/// <summary>
/// Outline row for one project (or goal): under its parent project, else under its result area.
/// </summary>
public class ListRecord : InformationRecord
{
	public ListRecord(RecordNode node, ProjectEntity project) : base(node, project)
	{
	}

	public ProjectEntity GetProject()
	{
		return (ProjectEntity)Record;
	}

	public override RecordNode FindNodeMatchingParentRecord(OutlineView view, out bool broken)
	{
		broken = false;
		ProjectEntity project = GetProject();
		Guid parentId = project.ParentProjectId;
		if (!DataRecord.IsValidId(parentId))
		{
			parentId = project.ResultAreaId;
		}
		if (DataRecord.IsValidId(parentId))
		{
			RecordNode parentNode = view.GetFirstNodeForRecord(parentId);
			broken = parentNode == null;
			return parentNode;
		}
		return null;
	}

	/// <summary>
	/// The project's fields under the same column ids as a task row's.
	/// </summary>
	public override object GetOutlineFieldValue(OutlineColumn field)
	{
		ProjectEntity project = GetProject();
		switch (field.Id)
		{
			case 1010:
				return project.GetPriority();
			case 1000:
				return project.PriorityText;
			case 1020:
				return new OutlineItem(project.Expanded, project.Name, this);
			case 1060:
				return project.Deadline;
			case 1150:
				return project.Description;
			default:
				return DBNull.Value;
		}
	}

	/// <summary>
	/// The project shows itself in the project list, its tasks in the task list, and its time in the
	/// week schedule.
	/// </summary>
	public override void ViewDetailItem(AchieveMainForm presenter)
	{
		presenter.SelectProjectById(GetProject().ProjectId);
	}

	public override void ViewTasks(AchieveMainForm presenter)
	{
		presenter.SelectTaskInView(GetProject());
	}

	public override void ScheduleBlock(AchieveMainForm presenter)
	{
		presenter.SetWeekScheduleItem(GetProject());
	}

	public override DocumentInformationForm CreateInformationForm(DocumentModel session, Guid recordId, bool isNew)
	{
		return new ProjectRecordForm(session, recordId, isNew);
	}

	/// <summary>
	/// Under a project a subproject or a task (types 1, 2) may be made, as CreateNewRecord makes them.
	/// </summary>
	public override int[] GetAvailableChildTypes(OutlineRecord record, bool forCopy)
	{
		return new int[] { 1, 2 };
	}

	public override bool CanConvertToTask
	{
		get { return true; }
	}

	public override bool CanScheduleBlock
	{
		get { return true; }
	}

	public override string Title
	{
		get { return GetProject().Name; }
	}

	public override int OutlineRecordTypeSortValue
	{
		get { return 10; }
	}

	public override int InformationFormId
	{
		get { return 20; }
	}

	public override bool IsCompleted
	{
		get { return GetProject().IsCompleted; }
	}

	public override bool IsCancelled
	{
		get { return GetProject().IsCanceled; }
	}
}
