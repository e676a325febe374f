/*
 * Presents the attachments table of a project dataset as a record list of TaskAttachment items
 * with a single filter on task id. FilterOnTaskId swaps its named criterion, keeps the id as the
 * default and refreshes. AdjustNewRecord stamps that default onto added attachments, and
 * SelectMatchingRecords maps a table-wide selection back onto this list. Unlike the discussion and
 * role lists, it overrides neither the name-level expansion members nor the parent-child support
 * flag.
 */
using System;
using System.Data;
using System.Collections;
using Dalriza.Record;
using Infragistics.Win.UltraWinDataSource;

public class TaskAttachmentList : DataViewRecordList
{
	protected object taskId = null;

	protected ProjectDataSet database = null;

	public TaskAttachmentList( ProjectDataSet record_database, RecordSelectCriteria criteria )
	{
		record_database.Attachments.InitializeCollection(this, criteria );

		Initialize();
	}

	public virtual void FilterOnTaskId( object task_id )
	{
		// The criterion removed here has the same name as the one added below, so each call
		// replaces the task filter, and a null id just clears it.
		RemoveSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒽᓊᓜᓔᒲᓍ") );

		if ( task_id != null )
		{
			RecordSelectCriteria select_criteria = new RecordSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒽᓊᓜᓔᒲᓍ"), true );
			select_criteria.AddRecordIdFilter( StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equals, task_id );
			AddSelectCriteria( select_criteria );
		}		

		DefaultTaskId = task_id;

		Refresh();
	}

	public ArrayList SelectMatchingRecords( RecordSelectCriteria select_criteria )
	{
		ArrayList activity_records = Database.Attachments.SelectBase( select_criteria );
		ArrayList filter_records = new ArrayList( activity_records.Count );

		foreach ( DataRecord activity_record in activity_records )
		{
			DataRecord table_record = FindMatchingRecord(activity_record.DataRow);

			if ( table_record != null )
				filter_records.Add( table_record );
		}

		return filter_records;
	}

	protected override DataRecord CreateRecord( System.Data.DataRowView record_row )
	{
		return new TaskAttachment( record_row, this );
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(TaskAttachment);
	}

	protected override void AdjustNewRecord( DataRecord record )
	{
		TaskAttachment activity = (TaskAttachment) record;

		// The id is cast to Guid only after IsValidId accepts it.
		if ( DataRecord.IsValidId( DefaultTaskId ) )
			activity.TaskId = (Guid) DefaultTaskId;

		base.AdjustNewRecord( record );
	}

	public virtual object DefaultTaskId
	{
		get { return taskId; }
		set { taskId = value; }
	}
	
	public virtual ProjectDataSet Database
	{
		get { return database; }
		set { database = value; }
	}
	
	public override IRecordTable DatabaseTable
	{
		get
		{
			return database.Attachments;
		}
	}
}
