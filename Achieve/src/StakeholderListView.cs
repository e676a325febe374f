/*
 * A record list of project stakeholders that supports parent-child nesting and a name-level
 * expansion column. Two independently named criteria, one on project and one on parent
 * stakeholder, can each be replaced or cleared without touching the other. Each filter call also
 * records its id as a default that AdjustNewRecord applies to new stakeholders. SelectRecords maps
 * query results back to this list's own instances.
 */
using Dalriza.Record;
using System;
using System.Collections;
using System.Data;

// A collection of project stakeholder records
public partial class
StakeholderListView
: DataViewRecordList
{
	private Object defaultProjectValue;
	private Object defaultParentStakeholderValue;
	private ProjectDataSet databaseHost;

	// Constructors
	public StakeholderListView(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		database.ProjectStakeholders.InitializeCollection(this, selectCriteria);
		Initialize();
	}
	public virtual void FilterOnProjectId(object projectId)
	{
		// Only the project criterion is removed and replaced, so any parent-stakeholder filter
		// stays active. Passing null removes the project filter.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"));
		if (projectId != null)
		{
			RecordSelectCriteria sc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, projectId);
			AddSelectCriteria(sc);
		}
		DefaultProjectId = projectId;
		Refresh();
	}
	public virtual void FilterOnParentStakeholderId(object parentStakeholderId)
	{
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᒲᓍ"));
		if (parentStakeholderId != null)
		{
			RecordSelectCriteria sc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᒲᓍ"), true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᒲᓍ"), RecordFilterOperator.Equal, parentStakeholderId);
			AddSelectCriteria(sc);
		}
		DefaultParentStakeholderId = parentStakeholderId;
		Refresh();
	}
	public override string GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒽᓒᓝᓕᓎ");
	}
	public ArrayList SelectRecords(RecordSelectCriteria sc)
	{
		// As in the label list, results whose rows are not in this list are omitted.
		ArrayList selResults = Database.ProjectStakeholders.SelectBase(sc);
		ArrayList records = new ArrayList(selResults.Count);
		foreach (DataRecord res in selResults)
		{
			DataRecord rec = FindMatchingRecord(res.DataRow);
			if (rec != null)
			{
				records.Add(rec);
			}
		}
		return records;
	}
	protected override DataRecord CreateRecord(DataRowView dataRowView)
	{
		return new ProjectStakeholder(dataRowView, this);
	}
	protected override Type GetRecordComponentType()
	{
		return typeof(ProjectStakeholder);
	}
	protected override void AdjustNewRecord(DataRecord record)
	{
		Stakeholder stakeholder = (Stakeholder)record;
		// Each default is applied only if it is a valid id, so one filter can be set without the
		// other being forced on new records.
		if (DataRecord.IsValidId(DefaultProjectId))
		{
			stakeholder.ProjectId = (Guid)DefaultProjectId;
		}
		if (DataRecord.IsValidId(DefaultParentStakeholderId))
		{
			stakeholder.ParentStakeholderId = (Guid)DefaultParentStakeholderId;
		}
		base.AdjustNewRecord(record);
	}
	// Properties
	public override bool HasNameLevelExpansionColumn
	{
		get
		{
			return true;
		}
	}
	public override bool SupportsParentChildRelationships
	{
		get
		{
			return true;
		}
	}
	public virtual Object DefaultProjectId
	{
		get
		{
			return this.defaultProjectValue;
		}
		set
		{
			this.defaultProjectValue = value;
		}
	}
	public virtual Object DefaultParentStakeholderId
	{
		get
		{
			return this.defaultParentStakeholderValue;
		}
		set
		{
			this.defaultParentStakeholderValue = value;
		}
	}
	public virtual ProjectDataSet Database
	{
		get
		{
			return this.databaseHost;
		}
		set
		{
			this.databaseHost = value;
		}
	}
	public override IRecordTable DatabaseTable
	{
		get
		{
			return (databaseHost.ProjectStakeholders);
		}
	}
}
