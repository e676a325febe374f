using System;

/// <summary>
/// The record tables of synchronisation: the links between records and the items of
/// Outlook or Google Calendar, and the mapping records.
/// </summary>
public partial class ProjectDataSet
{
	public ProjectDataSetTable<SyncRecord> SyncRecords
	{
		get { return GetRecordTable<SyncRecord>("SyncRecords"); }
	}

	public ProjectDataSetTable<ActionPlanRecord> Mappings
	{
		get { return GetRecordTable<ActionPlanRecord>("Mappings"); }
	}
}
