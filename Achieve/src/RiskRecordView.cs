/*
 * Presents project risks as a filtered list of records, shaped the same way as the issue list.
 * Each filter call replaces its own named criterion, keeps the value as a default for new records
 * and refreshes the list. AdjustNewRecord copies a default onto each new risk only when
 * DataRecord.IsValidId accepts it. FindRecordsByCriteria selects rows from the risk table and
 * returns only the records this list already contains.
 */
using System;

public partial class RiskRecordView:DataViewRecordList
{
	private System.Object defaultProjectId;
	private System.Object defaultParentRiskId;
	private ProjectDataSet database;

	public RiskRecordView(ProjectDataSet databaseConnectionComponent, Dalriza.Record.RecordSelectCriteria selectCriteria)
	{
		// The risk table binds this list to the given criteria before Initialize runs.
		databaseConnectionComponent.ProjectRisks.InitializeCollection(this,selectCriteria);
		Initialize();
	}
	public virtual void FilterOnProjectId(System.Object projectId)
	{
		// Dropping the criterion by name before adding it again keeps one project filter at most;
		// passing null leaves the list unfiltered by project.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
		
		if(projectId != null)
		{
			Dalriza.Record.RecordSelectCriteria criteria=new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"),true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"),Dalriza.Record.RecordFilterOperator.Equal,projectId);
			AddSelectCriteria(criteria);
		}
		// Kept even when null, so a cleared filter no longer sets ProjectId on new risks.
		DefaultProjectId=projectId;
		base.Refresh();
	}
	
	public virtual void FilterOnParentRiskId(System.Object parentRiskId)
	{
		// This criterion name differs from the project one, so the parent filter can change
		// without touching the project filter.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"));
		
		if(parentRiskId != null)
		{
			Dalriza.Record.RecordSelectCriteria criteria=new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"),true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒻᓒᓜᓔᒲᓍ"),Dalriza.Record.RecordFilterOperator.Equal,parentRiskId);
			AddSelectCriteria(criteria);
		}
		DefaultParentRiskId=parentRiskId;
		base.Refresh();
	}
	
	public override System.String GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
	}
	public System.Collections.ArrayList FindRecordsByCriteria(Dalriza.Record.RecordSelectCriteria criteria)
	{
		// Rows are selected from the risk table by the criteria, not from this list's view;
		// FindMatchingRecord returns null for rows the list does not hold, and those are skipped.
		System.Collections.ArrayList found= Database.ProjectRisks.SelectBase(criteria);
		System.Collections.ArrayList matches=new System.Collections.ArrayList(found.Count);
		DataRecord record;
		foreach(DataRecord item in found)
		{
			record=base.FindMatchingRecord(item.DataRow);
			if(record != null)
			{
				matches.Add(record);
			}
		}
		return matches;
	}
	
	protected override DataRecord CreateRecord(System.Data.DataRowView rowView)
	{
		// The record type built here must be assignable to RiskRecord, because AdjustNewRecord
		// casts to it.
		return new LimitedRiskRecord(rowView,this);
	}
	
	protected override System.Type GetRecordComponentType()
	{
		return typeof(LimitedRiskRecord);
	}
	
	protected override void AdjustNewRecord(DataRecord newRecord)
	{
		RiskRecord risk=(RiskRecord)newRecord;
		
		// The default id is cast to Guid only when the DataRecord.IsValidId check passes on it, so a cleared
		// default leaves the field untouched.
		if(DataRecord.IsValidId(DefaultProjectId))
		{
			risk.ProjectId=(System.Guid)DefaultProjectId;
		}
		
		if(DataRecord.IsValidId(DefaultParentRiskId))
		{
			risk.ParentRiskId=(System.Guid)DefaultParentRiskId;
		}
		base.AdjustNewRecord(newRecord);
	}
	
	public override System.Boolean HasNameLevelExpansionColumn
	{
		get
		{
			return true;
		}
	}
	
	public override System.Boolean SupportsParentChildRelationships
	{
		get
		{
			return true;
		}
	}
	
	public virtual System.Object DefaultProjectId
	{
		get
		{return defaultProjectId;}
		set
		{defaultProjectId=value;}
	}
	
	public virtual System.Object DefaultParentRiskId
	{
		get
		{return this.defaultParentRiskId;}
		set
		{this.defaultParentRiskId=value;}
	}
	
	public virtual ProjectDataSet Database
	{
		get
		{return database;}
		set
		{database=value;}
	}
	
	public override IRecordTable DatabaseTable
	{
		get
		{
			// This uses the field directly, so Database must be set beforehand; the constructor
			// leaves it unset.
			return database.ProjectRisks;
		}
	}
}
