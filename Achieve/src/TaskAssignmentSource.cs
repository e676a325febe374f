using System;
using System.Data;
using Dalriza.Record;

/// <summary>
/// Record list of a task's resource assignments (TaskResources), filtered by task id; new rows
/// take the filtered task's id. The task information form's schedule page shows it.
/// </summary>
public class TaskAssignmentSource : DataViewRecordList
{
	public TaskAssignmentSource(ProjectDataSet database, RecordSelectCriteria criteria)
	{
		database.TaskResources.InitializeCollection(this, criteria);
		Initialize();
	}

	public virtual void FilterOnTaskId(object taskId)
	{
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒽᓊᓜᓔᒲᓍ"));
		if (taskId != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒽᓊᓜᓔᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equals, taskId);
			AddSelectCriteria(criteria);
		}
		defaultTaskId = taskId;
		Refresh();
	}

	protected override DataRecord CreateRecord(DataRowView dataRowView)
	{
		return new TaskResource(dataRowView, this);
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(TaskResource);
	}

	protected override void AdjustNewRecord(DataRecord record)
	{
		if (DataRecord.IsValidId(defaultTaskId))
		{
			((TaskResource)record).TaskId = (Guid)defaultTaskId;
		}
		base.AdjustNewRecord(record);
	}

	public virtual ProjectDataSet Database { get { return database; } set { database = value; } }

	public override IRecordTable DatabaseTable { get { return database.TaskResources; } }

	private object defaultTaskId;
	private ProjectDataSet database;
}
