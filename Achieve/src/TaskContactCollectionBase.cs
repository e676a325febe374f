/*
 * Keeps a filtered list of task-contact rows and stamps default ids onto new records. Each
 * FilterOn method removes its own named criteria set, adds a fresh id filter when the argument is
 * non-null, stores the argument as the matching default and refreshes the list. AdjustNewRecord
 * later copies the stored defaults onto each record the list creates, and those records are
 * TaskContactRecord instances built from row views.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

public class TaskContactCollectionBase : DataViewRecordList
{
	private object defaultTaskId;
	private object defaultContactId;
	private object defaultParentTaskContactId;
	private ProjectDataSet database;

	/// <summary>
	/// The TaskContacts table sets up the collection with the given criteria before Initialize
	/// runs.
	/// </summary>
	public TaskContactCollectionBase(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		database.TaskContacts.InitializeCollection(this, selectCriteria);
		Initialize();
	}

	/// <summary>
	/// Removing the named criteria first keeps repeated calls from stacking filters; a null taskId
	/// clears the filter and the default, then the list still refreshes.
	/// </summary>
	public virtual void FilterOnTaskId(object taskId)
	{
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒽᓊᓜᓔᒲᓍ"));
		if (taskId != null)
		{
			RecordSelectCriteria filterCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒽᓊᓜᓔᒲᓍ"), true);
			filterCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), RecordFilterOperator.Equal, taskId);
			AddSelectCriteria(filterCriteria);
		}
		DefaultTaskId = taskId;
		Refresh();
	}

	public virtual void FilterOnContactId(object contactId)
	{
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));
		if (contactId != null)
		{
			RecordSelectCriteria filterCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);
			filterCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), RecordFilterOperator.Equal, contactId);
			AddSelectCriteria(filterCriteria);
		}
		DefaultContactId = contactId;
		Refresh();
	}

	public virtual void FilterOnParentTaskContactId(object parentTaskContactId)
	{
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));
		if (parentTaskContactId != null)
		{
			RecordSelectCriteria filterCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);
			filterCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒽᓊᓜᓔᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), RecordFilterOperator.Equal, parentTaskContactId);
			AddSelectCriteria(filterCriteria);
		}
		DefaultParentTaskContactId = parentTaskContactId;
		Refresh();
	}

	public override string GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒷᓊᓖᓎ");
	}

	/// <summary>
	/// Queries the table directly, then maps each hit to the instance already in this list by its
	/// DataRow; hits not in the list are dropped, so the result can be shorter than the query.
	/// </summary>
	public ArrayList FindRecords(RecordSelectCriteria selectCriteria)
	{
		ArrayList foundViews = Database.TaskContacts.SelectBase(selectCriteria);
		ArrayList records = new ArrayList(foundViews.Count);
		foreach (DataRecord view in foundViews)
		{
			DataRecord record = FindMatchingRecord(view.DataRow);
			if (record != null)
			{
				records.Add(record);
			}
		}
		return records;
	}

	protected override DataRecord CreateRecord(DataRowView dataRowView)
	{
		// Records created here are TaskContactRecord, and AdjustNewRecord casts them to TaskContact.
		return new TaskContactRecord(dataRowView, this);
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(TaskContactRecord);
	}

	protected override void AdjustNewRecord(DataRecord record)
	{
		TaskContact taskContact = (TaskContact)record;
		// Each stored default is applied only when it passes the DataRecord.IsValidId check, and before the
		// base adjustment runs.
		if (DataRecord.IsValidId(DefaultTaskId))
		{
			taskContact.TaskId = (Guid)DefaultTaskId;
		}
		if (DataRecord.IsValidId(DefaultContactId))
		{
			taskContact.ContactId = (Guid)DefaultContactId;
		}
		if (DataRecord.IsValidId(DefaultParentTaskContactId))
		{
			taskContact.ParentTaskContactId = (Guid)DefaultParentTaskContactId;
		}
		base.AdjustNewRecord(record);
	}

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

	/// <summary>
	/// Defaults set by the FilterOn methods; AdjustNewRecord casts each to Guid only after it
	/// passes IsValidId.
	/// </summary>
	public virtual object DefaultTaskId
	{
		get
		{
			return defaultTaskId;
		}
		set
		{
			defaultTaskId = value;
		}
	}

	public virtual object DefaultContactId
	{
		get
		{
			return defaultContactId;
		}
		set
		{
			defaultContactId = value;
		}
	}

	public virtual object DefaultParentTaskContactId
	{
		get
		{
			return defaultParentTaskContactId;
		}
		set
		{
			defaultParentTaskContactId = value;
		}
	}

	public virtual ProjectDataSet Database
	{
		get
		{
			return database;
		}
		set
		{
			database = value;
		}
	}

	/// <summary>
	/// Reads the table through the database field that the Database setter assigns.
	/// </summary>
	public override IRecordTable DatabaseTable
	{
		get
		{
			return database.TaskContacts;
		}
	}
}
