/*
 * Presents the goal action entries of a project data set as a filtered record list.
 * FilterOnActionId replaces the criterion added by any earlier call with a filter on one action
 * id, stores that id as the default and refreshes. AdjustNewRecord then writes the stored id into
 * each new record. Records are built as LinkedActionRecord, and SelectMatchingRecords maps rows
 * from the table's own query back to this list's records.
 */
using System.Collections;
using System.Data;

using Dalriza.Record;

public partial class GoalActionEntryListBase : DataViewRecordList
{
	private object defaultActionId;
	private ProjectDataSet database;

	///
	/// Constructors

	public GoalActionEntryListBase(ProjectDataSet pjDatabase, Dalriza.Record.RecordSelectCriteria selectCriteria) : base()
	{	pjDatabase.GoalActionEntries.InitializeCollection(this, selectCriteria);
		Initialize();
	}

	///
	/// Filter on Action

	public virtual void FilterOnActionId(object actionId)
	{	RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒪᓌᓝᓒᓘᓗᒲᓍ"));

		// A null id only removes the old criterion, so the list shows every entry the remaining
		// criteria allow, and the default becomes null as well.
		if (actionId != null)
		{	Dalriza.Record.RecordSelectCriteria actionIdSelectCriteria = new Dalriza.Record.RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒪᓌᓝᓒᓘᓗᒲᓍ"), true);
			actionIdSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᒲᓍ"), RecordFilterOperator.Equal, actionId);
	
			// The criterion is built under the same name string that RemoveSelectCriteria uses
			// above, so repeated calls replace it and do not stack filters.
			AddSelectCriteria(actionIdSelectCriteria);
		}

		// Remembered so that records created later get this action.
		DefaultActionId = actionId;

		// Refresh runs last so the list reloads under the new criteria.
		Refresh();
	}

	///
	/// Get records

	public ArrayList SelectMatchingRecords(Dalriza.Record.RecordSelectCriteria selectCriteria)
	{	ArrayList records = Database.GoalActionEntries.SelectBase(selectCriteria);

		// Rows the table returns but this list does not hold (FindMatchingRecord gives null) are
		// dropped, so the result can be shorter than the query's.
		ArrayList pjRecords = new ArrayList(records.Count);
		DataRecord pjRecord;
		foreach (DataRecord record in records)
		{	pjRecord = FindMatchingRecord(record.DataRow);
			if (pjRecord != null)
			{	pjRecords.Add(pjRecord);
			}
		}

		return (pjRecords);
	}

	///
	/// Create record method

	protected override DataRecord CreateRecord(DataRowView dataRowView)
	{	return new LinkedActionRecord(dataRowView, this);
	}

	///
	/// Record type

	protected override System.Type GetRecordComponentType()
	{	return typeof(LinkedActionRecord);
	}

	///
	/// Adjust record default method

	protected override void AdjustNewRecord(DataRecord pjRecord)
	{	ActionRecord issueRecord = (ActionRecord)pjRecord;
		// An empty or unset default action leaves the new record's ActionId as it is.
		if (DataRecord.IsValidId(DefaultActionId))
		{	issueRecord.ActionId = (System.Guid)DefaultActionId;
		}

		base.AdjustNewRecord(pjRecord);
	}

	///
	/// Default filter

	public virtual object DefaultActionId
	{	set
			{	defaultActionId = value;
			}
		get
			{	return defaultActionId;
			}
	}

	///
	/// Database

	public virtual ProjectDataSet Database
	{	set
			{	database = value;
			}
		get
			{	return database;
			}
	}

	public override IRecordTable DatabaseTable
	{	get
		{	return database.GoalActionEntries;
		}
	}
}
