/*
 * Presents project issues as a filtered list of records. Each filter call swaps one named select
 * criterion, stores the filter value as a default and refreshes the list. AdjustNewRecord then
 * stamps those defaults onto each new issue that passes DataRecord.IsValidId, so a list filtered
 * to a project and a parent issue creates issues already attached to them. FindRecordsByCriteria
 * queries the issue table directly and maps each row back onto a record this list already holds.
 */
using System;

public partial class IssueRecordView:DataViewRecordList
{
	private System.Object defaultProjectId;
	private System.Object defaultParentIssueId;
	private ProjectDataSet database;

	public IssueRecordView(ProjectDataSet databaseConnectionComponent, Dalriza.Record.RecordSelectCriteria selectCriteria)
	{
		// The issue table binds this list to the given criteria before Initialize runs.
		databaseConnectionComponent.ProjectIssues.InitializeCollection(this,selectCriteria);
		Initialize();
	}
	public virtual void FilterOnProjectId(System.Object projectId)
	{
		// The criterion is removed by name first, so repeated calls replace the project filter
		// instead of stacking it, and a null id just clears it.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
		
		if(projectId != null)
		{
			Dalriza.Record.RecordSelectCriteria criteria=new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"),true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"),Dalriza.Record.RecordFilterOperator.Equal,projectId);
			AddSelectCriteria(criteria);
		}
		// The id is stored even when null, so clearing the filter also clears the project that
		// AdjustNewRecord would assign.
		DefaultProjectId=projectId;
		base.Refresh();
	}
	
	public virtual void FilterOnParentIssueId(System.Object parentIssueId)
	{
		// Works like FilterOnProjectId but under its own criterion name, so the two filters can be
		// set and cleared separately.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"));
		
		if(parentIssueId != null)
		{
			Dalriza.Record.RecordSelectCriteria criteria=new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"),true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒲᓜᓜᓞᓎᒲᓍ"),Dalriza.Record.RecordFilterOperator.Equal,parentIssueId);
			AddSelectCriteria(criteria);
		}
		DefaultParentIssueId=parentIssueId;
		base.Refresh();
	}
	
	public override System.String GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒼᓞᓖᓖᓊᓛᓢ");
	}
	public System.Collections.ArrayList FindRecordsByCriteria(Dalriza.Record.RecordSelectCriteria criteria)
	{
		// Rows come from the issue table by the given criteria, not from this list's current view;
		// rows not held in the list get null from FindMatchingRecord and are dropped, so the
		// result may be shorter than found.
		System.Collections.ArrayList found= Database.ProjectIssues.SelectBase(criteria);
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
		// AdjustNewRecord casts new records to IssueRecord, so the type built here must be
		// assignable to it.
		return new IssueRecord2(rowView,this);
	}
	
	protected override System.Type GetRecordComponentType()
	{
		return typeof(IssueRecord2);
	}
	
	protected override void AdjustNewRecord(DataRecord newRecord)
	{
		IssueRecord issue=(IssueRecord)newRecord;
		
		// The cast to Guid happens only when DataRecord.IsValidId accepts the default, so a cleared default
		// leaves the field as created.
		if(DataRecord.IsValidId(DefaultProjectId))
		{
			issue.ProjectId=(System.Guid)DefaultProjectId;
		}
		
		if(DataRecord.IsValidId(DefaultParentIssueId))
		{
			issue.ParentIssueId=(System.Guid)DefaultParentIssueId;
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
	
	public virtual System.Object DefaultParentIssueId
	{
		get
		{return this.defaultParentIssueId;}
		set
		{this.defaultParentIssueId=value;}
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
			// This reads the field directly and so needs Database assigned first; the constructor
			// does not assign it.
			return database.ProjectIssues;
		}
	}
}
