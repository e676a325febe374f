/*
 * Presents the team roles table of a project dataset as a record list that wraps each row in a
 * DreamTeamRole. The list can be narrowed independently by dream id, parent role id and work
 * resource id. Every filter method swaps its own named select criterion, stores the id as a
 * default and refreshes. The three criteria have different names, so setting one leaves the others
 * in force. AdjustNewRecord stamps the valid defaults onto added roles, and SelectMatchingRecords
 * maps a table-wide selection back onto this list's records.
 */
using System;
using System.Data;
using System.Collections;
using Dalriza.Record;
using Infragistics.Win.UltraWinDataSource;

public class DreamRoleList : DataViewRecordList
{
	/// <summary>
	/// These defaults are set by the three filter methods and read by AdjustNewRecord; each stays
	/// null until its filter is applied.
	/// </summary>
	protected object dreamId = null;
	protected object parentRoleId = null;
	protected object workResourceId = null;
	protected ProjectDataSet database = null;

	public DreamRoleList( ProjectDataSet record_database, RecordSelectCriteria criteria )
	{
		record_database.TeamRoles.InitializeCollection(this, criteria );

		Initialize();
	}

	public virtual void FilterOnDreamId( object dream_id )
	{
		// Clearing by name before adding makes repeated calls replace this filter, and a null id
		// leaves the role list with no dream filter.
		RemoveSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓛᓎᓊᓖᒲᓍ") );

		if ( dream_id != null )
		{
			RecordSelectCriteria select_criteria = new RecordSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒭᓛᓎᓊᓖᒲᓍ"), true );
			select_criteria.AddRecordIdFilter( StringDecoder.Decode("ᒭᓛᓎᓊᓖᒲᓍ"), RecordFilterOperator.Equals, dream_id );
			AddSelectCriteria( select_criteria );
		}		

		DefaultDreamId = dream_id;

		Refresh();
	}

	public virtual void FilterOnParentRoleId( object parent_role_id )
	{
		RemoveSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ") );

		if ( parent_role_id != null )
		{
			RecordSelectCriteria select_criteria = new RecordSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), true );
			select_criteria.AddRecordIdFilter( StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓘᓕᓎᒲᓍ"), RecordFilterOperator.Equals, parent_role_id );
			AddSelectCriteria( select_criteria );
		}		

		// The id is stored even when it is null, so AdjustNewRecord also sees a cleared parent
		// filter.
		DefaultParentRoleId = parent_role_id;

		Refresh();
	}

	public virtual void FilterOnWorkResourceId( object work_resource_id )
	{
		RemoveSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ") );

		if ( work_resource_id != null )
		{
			RecordSelectCriteria select_criteria = new RecordSelectCriteria( StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), true );
			select_criteria.AddRecordIdFilter( StringDecoder.Decode("ᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), RecordFilterOperator.Equals, work_resource_id );
			AddSelectCriteria( select_criteria );
		}		

		DefaultWorkResourceId = work_resource_id;

		Refresh();
	}

	public override string GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
	}

	public ArrayList SelectMatchingRecords( RecordSelectCriteria select_criteria )
	{
		// Only the selected roles that FindMatchingRecord locates in this list are returned, in
		// selection order.
		ArrayList role_records = Database.TeamRoles.SelectBase( select_criteria );
		ArrayList filter_records = new ArrayList( role_records.Count );

		foreach ( DataRecord role_record in role_records )
		{
			DataRecord table_record = FindMatchingRecord(role_record.DataRow);

			if ( table_record != null )
				filter_records.Add( table_record );
		}

		return filter_records;
	}

	protected override DataRecord CreateRecord( System.Data.DataRowView record_row )
	{
		return new DreamTeamRole( record_row, this );
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(DreamTeamRole);
	}

	/// <summary>
	/// Example: after FilterOnDreamId(d) and FilterOnWorkResourceId(w) with valid ids, a new role
	/// gets DreamId d and WorkResourceId w. Its ParentRoleId is set only if IsValidId also accepts
	/// that default.
	/// </summary>
	protected override void AdjustNewRecord( DataRecord record )
	{
		TeamRole dreamRole = (TeamRole) record;

		if ( DataRecord.IsValidId( DefaultDreamId ) )
			dreamRole.DreamId = (Guid) DefaultDreamId;

		if ( DataRecord.IsValidId( DefaultParentRoleId ) )
			dreamRole.ParentRoleId = (Guid) DefaultParentRoleId;

		if ( DataRecord.IsValidId( DefaultWorkResourceId ) )
			dreamRole.WorkResourceId = (Guid) DefaultWorkResourceId;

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
	
	public virtual object DefaultDreamId
	{
		get { return dreamId; }
		set { dreamId = value; }
	}
	
	public virtual object DefaultParentRoleId
	{
		get { return parentRoleId; }
		set { parentRoleId = value; }
	}
	
	public virtual object DefaultWorkResourceId
	{
		get { return workResourceId; }
		set { workResourceId = value; }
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
			return database.TeamRoles;
		}
	}
}
