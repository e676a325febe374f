/*
 * Lists records of the Resources table under optional contact and calendar filters. Each FilterOn
 * method replaces its named criteria, remembers the id as a default and refreshes the list.
 * AdjustNewRecord then copies those defaults into records the list creates. QueryRecords maps
 * table query results onto this list's own record objects.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using Dalriza;
using Dalriza.Record;

/// <summary>
/// Collection of resource records that can be filtered by contact and by calendar, and that
/// seeds new records with the current filter values.
/// </summary>
public class ResourceCollectionBase : DataViewRecordList
{
	private ProjectDataSet database;
	private object defaultContactId;
	private object defaultCalendarId;


	public ResourceCollectionBase(ProjectDataSet database, RecordSelectCriteria criteria)
	{
		// The field is set before the table initialises the collection with the passed criteria.
		this.database = database;
		database.Resources.InitializeCollection(this, criteria);
		Initialize();
	}


	public virtual void FilterOnCalendarId(object calendarId)
	{
		// Removing the criteria by key first means repeated calls replace the filter rather than
		// stack; null clears both the filter and the default.
		RemoveSelectCriteria("TASK_ASSOCIATIONS.CALENDAR_ID");
		if (calendarId != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria("TASK_ASSOCIATIONS.CALENDAR_ID", true);
			selectCriteria.AddRecordIdFilter("CalendarId", RecordFilterOperator.Equal, calendarId);
			AddSelectCriteria(selectCriteria);
		}

		DefaultCalendarId = calendarId;
		Refresh();
	}


	public virtual void FilterOnContactId(object contactId)
	{
		// Same replace-then-add pattern, keyed by contact.
		RemoveSelectCriteria("TASK_ASSOCIATIONS.CONTACT_ID");
		if (contactId != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria("TASK_ASSOCIATIONS.CONTACT_ID", true);
			selectCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, contactId);
			AddSelectCriteria(selectCriteria);
		}


		DefaultContactId = contactId;
		Refresh();
	}


	/// <summary>
	/// Returns the records of this collection that match the passed criteria.
	/// </summary>
	public ArrayList QueryRecords(RecordSelectCriteria selectCriteria)
	{
		// The query runs against the whole table; FindMatchingRecord then keeps only rows this
		// list holds, returning its record objects and dropping rows outside the current filters.
		ArrayList allRecords = Database.Resources.SelectBase(selectCriteria);
		
		ArrayList records = new ArrayList(allRecords.Count);
		foreach (DataRecord row in allRecords)
		{
			DataRecord record = FindMatchingRecord(row.DataRow);
			if (record != null)
				records.Add(record);
		}
		
		return records;
	}


	protected override DataRecord CreateRecord(DataRowView row)
	{
		return new Resource(row, this);
	}


	protected override Type GetRecordComponentType()
	{
		return typeof(Resource);
	}


	protected override void AdjustNewRecord(DataRecord record)
	{
		// Each default is copied only when IsValidId accepts it, before the base adjustments run.
		ResourceRecordBase resourceRecord = (ResourceRecordBase) record;
		if (DataRecord.IsValidId(DefaultContactId))
			resourceRecord.ContactId = (System.Guid) DefaultContactId;
		if (DataRecord.IsValidId(DefaultCalendarId))
			resourceRecord.CalendarId = (System.Guid) DefaultCalendarId;

		base.AdjustNewRecord(record);
	}


	public virtual object DefaultCalendarId
	{
		get
		{
			return defaultCalendarId;
		}
		set
		{
			defaultCalendarId = value;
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


	public override IRecordTable DatabaseTable
	{
		get
		{
			return Database.Resources;
		}
	}
}
