/*
 * Presents the project priorities table of a ProjectDataSet as a record list in which each row
 * becomes a PriorityRecordLite record. DatabaseTable always reads ProjectPriorities from the
 * current Database value, so assigning a new Database also changes the table.
 */
using System;
using System.Data;
using Dalriza.Record;

/// <summary>
/// Record list of the project priorities table (the list PriorityCollection extends).
/// </summary>
public class ProjectPriorityList : DataViewRecordList
{
	protected ProjectDataSet database = null;

	public ProjectPriorityList(ProjectDataSet record_database, RecordSelectCriteria criteria)
	{
		database = record_database;
		// The table fills this list from the criteria before Initialize runs, so Initialize works
		// on the selected rows.
		record_database.ProjectPriorities.InitializeCollection(this, criteria);

		Initialize();
	}

	protected override DataRecord CreateRecord(DataRowView record_row)
	{
		return new PriorityRecordLite(record_row, this);
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(PriorityRecordLite);
	}

	public virtual ProjectDataSet Database
	{
		get { return database; }
		set { database = value; }
	}

	public override IRecordTable DatabaseTable
	{
		get { return database.ProjectPriorities; }
	}
}
