/*
 * Presents the contact discussions table of a project dataset as a record list that can be
 * narrowed by contact id and by parent discussion id. Each filter method swaps its own named
 * select criterion, stores the id as a default and then refreshes. AdjustNewRecord later stamps
 * those stored defaults onto records added through the list. SelectMatchingRecords runs a
 * selection against the whole table and maps the hits back onto this list's own records.
 */
using System;
using System.Data;
using System.Collections;
using Dalriza.Record;
using Infragistics.Win.UltraWinDataSource;

public class ContactDiscussionList : DataViewRecordList
{
	/// <summary>
	/// Holds the last id passed to FilterOnContactId, even when it is null; AdjustNewRecord reads
	/// it through DefaultContactId.
	/// </summary>
	protected object contactId = null;
	protected object parentContactDiscussionId = null;

	protected ProjectDataSet database = null;

	public ContactDiscussionList( ProjectDataSet record_database, RecordSelectCriteria criteria )
	{
		record_database.ContactDiscussions.InitializeCollection(this, criteria );

		Initialize();
	}

	public virtual void FilterOnContactId( object contact_id )
	{
		// The same criterion name is removed here and added below, so a second call replaces the
		// first filter instead of stacking, and a null id only clears it.
		RemoveSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ") );

		if ( contact_id != null )
		{
			RecordSelectCriteria select_criteria = new RecordSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true );
			select_criteria.AddRecordIdFilter( StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), RecordFilterOperator.Equals, contact_id );
			AddSelectCriteria( select_criteria );
		}		

		// This is set after the criteria change, so new rows get the contact the list is now
		// filtered on.
		DefaultContactId = contact_id;

		Refresh();
	}

	public virtual void FilterOnParentContactDiscussionId( object parent_contact_discussion_id )
	{
		RemoveSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒬᓘᓗᓝᓊᓌᓝᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒲᓍ") );

		if ( parent_contact_discussion_id != null )
		{
			RecordSelectCriteria select_criteria = new RecordSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒬᓘᓗᓝᓊᓌᓝᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒲᓍ"), true );
			select_criteria.AddRecordIdFilter( StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒬᓘᓗᓝᓊᓌᓝᒭᓒᓜᓌᓞᓜᓜᓒᓘᓗᒲᓍ"), RecordFilterOperator.Equals, parent_contact_discussion_id );
			AddSelectCriteria( select_criteria );
		}		

		DefaultParentContactDiscussionId = parent_contact_discussion_id;

		Refresh();
	}

	public override string GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
	}

	/// <summary>
	/// Rows selected from the full table are kept only when FindMatchingRecord finds them in this
	/// list, so the result can be shorter than the selection; the capacity is sized to the
	/// selection.
	/// </summary>
	public ArrayList SelectMatchingRecords( RecordSelectCriteria select_criteria )
	{
		ArrayList activity_records = Database.ContactDiscussions.SelectBase( select_criteria );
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
		return new DataRowRecordView( record_row, this );
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(DataRowRecordView);
	}

	/// <summary>
	/// Each default is applied only when IsValidId accepts it, and it is then cast to Guid; the
	/// base class finishes the new record last.
	/// </summary>
	protected override void AdjustNewRecord( DataRecord record )
	{
		ContactDiscussion activity = (ContactDiscussion) record;

		if ( DataRecord.IsValidId( DefaultContactId ) )
			activity.ContactId = (Guid) DefaultContactId;

		if ( DataRecord.IsValidId( DefaultParentContactDiscussionId ) )
			activity.ParentContactDiscussionId = (Guid) DefaultParentContactDiscussionId;

		base.AdjustNewRecord( record );
	}

	public override bool HasNameLevelExpansionColumn
	{
		get { return true; }
	}
	
	public override bool SupportsParentChildRelationships
	{
		get { return true; }
	}
	
	public virtual object DefaultContactId
	{
		get { return contactId; }
		set { contactId = value; }
	}
	
	public virtual object DefaultParentContactDiscussionId
	{
		get { return parentContactDiscussionId; }
		set { parentContactDiscussionId = value; }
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
			return database.ContactDiscussions;
		}
	}
}
