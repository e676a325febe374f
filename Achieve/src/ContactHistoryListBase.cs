using System;
using System.Collections;
using System.Data;
using Dalriza.Record;


/// <summary>
/// A collection of contact history entries, along with supporting members for
/// Database access and RecordSelectCriteria that filter the entries on their
/// contact and on their parent history entry.
/// </summary>
public class ContactHistoryListBase
	: DataViewRecordList
{
#region Construction

	/// <summary>
	/// Construct from Database.
	/// </summary>
	/// <param name="database"></param>
	/// <param name="criteria"></param>
	public ContactHistoryListBase(
		ProjectDataSet database, RecordSelectCriteria criteria)
	{
		// The collection is attached to the history entries table with the given criteria;
		// criteria added later by the filters narrow this set further.
		database.ContactHistories.InitializeCollection(this, criteria);
		Initialize();
	}

#endregion


#region Properties

	/// <param name="contactId"></param>
	public virtual void FilterOnContactId(object contactId)
	{
		// The old criteria are removed by name first, so repeated calls replace the contact filter
		// instead of stacking it.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));
		// A null id clears the contact filter, so all entries show again, and it also clears the
		// default given to new records.
		if(contactId != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(
				StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"),
				RecordFilterOperator.Equals, contactId);
			AddSelectCriteria(criteria);
		}
		DefaultContactId = contactId;
		Refresh();
	}

	/// <param name="historyEntryId"></param>
	public virtual void FilterOnParentHistoryEntryId(object historyEntryId)
	{
		// The parent filter follows the same rule: replaced by name, and cleared when the id is
		// null.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"));
		if(historyEntryId != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(
				StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒱᓒᓜᓝᓘᓛᓢᒮᓗᓝᓛᓢᒲᓍ"),
				RecordFilterOperator.Equals, historyEntryId);
			AddSelectCriteria(criteria);
		}
		DefaultParentHistoryEntryId = historyEntryId;
		Refresh();
	}

	public override string GetNameLevelExpansionColumn()
	{
		return StringDecoder.Decode("ᒼᓞᓋᓓᓎᓌᓝ");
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
		get { return _defaultContactId; }
		set { _defaultContactId = value; }
	}

	public virtual object DefaultParentHistoryEntryId
	{
		get { return _defaultParentHistoryEntryId; }
		set { _defaultParentHistoryEntryId = value; }
	}

	public virtual ProjectDataSet Database
	{
		get { return _database; }
		set { _database = value; }
	}

	public override IRecordTable DatabaseTable
	{
		get { return _database.ContactHistories; }
	}
#endregion
	
#region Access

	/// <summary>
	/// Get the records of this collection that match the rows selected
	/// from the database with the given criteria.
	/// </summary>
	/// <param name="selectCriteria"></param>
	/// <returns></returns>
	public ArrayList FindRecords(RecordSelectCriteria selectCriteria)
	{
		// Only rows that already have a matching record in this collection are returned, so rows
		// filtered out here are dropped.
		ArrayList rows =
			Database.ContactHistories.SelectBase(selectCriteria);
		ArrayList newList = new ArrayList(rows.Count);
			
		foreach(DataRecord row in rows)
		{
			DataRecord entry = FindMatchingRecord(row.DataRow);
			if(entry != null)
				newList.Add(entry);
		}
		return newList;
	}
#endregion
		
#region Misc

	/// <summary>
	/// Creates the corresponding ContactHistoryEntry instance.
	/// </summary>
	/// <param name="dataRowView"></param>
	/// <returns></returns>
	protected override DataRecord CreateRecord(DataRowView dataRowView)
	{
		return new ContactHistoryEntry(dataRowView, this);
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(ContactHistoryEntry);
	}

	/// <summary>
	/// Give a new record the default contact and parent history entry.
	/// </summary>
	/// <param name="record"></param>
	protected override void AdjustNewRecord(DataRecord record)
	{
		// The default ids are copied only when they are valid ids, so an unset filter leaves the
		// new record's own values in place.
		ContactHistory history = (ContactHistory)record;
		if(DataRecord.IsValidId(DefaultContactId))
			history.ContactId = (Guid)DefaultContactId;
		if(DataRecord.IsValidId(DefaultParentHistoryEntryId))
			history.ParentHistoryEntryId = (Guid)DefaultParentHistoryEntryId;
		base.AdjustNewRecord(record);
	}
#endregion

// Fields.
	private ProjectDataSet _database;
	private object _defaultContactId;
	private object _defaultParentHistoryEntryId;
}
