using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Dalriza.Achieve.PTA;
using Dalriza.Record;

/// <summary>
/// A task of the task table, with the schedule and display logic the views use (the task
/// counterpart of ProjectRecord3).
/// </summary>
[Caption("Name")]
public partial class TaskRecord : Task
{
	#region Construction

	public TaskRecord(ProjectDataSet database) : base(database)
	{
	}

	public TaskRecord(TaskRecord r) : base(r)
	{
	}

	public TaskRecord(DataRowView rv, DataViewRecordList a) : base(rv, a)
	{
	}

	public TaskRecord(DataRow dr) : base(dr)
	{
	}

	#endregion
}
