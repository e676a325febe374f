using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using Dalriza;
using Dalriza.Record;

/// <summary>
/// Address collection that can be filtered by contact and seeds new records with the contact filter.
/// </summary>
public class AddressListBase : DataViewRecordList
{
	private ProjectDataSet database;
	private object defaultContactId;


	public AddressListBase(ProjectDataSet database, RecordSelectCriteria criteria)
	{
		database.Addresses.InitializeCollection(this, criteria);
		Initialize();
	}


	/// <summary>
	/// The criteria key matches the one the association collection uses; the filter is on the ContactId column. Null clears
	/// the filter and the default.
	/// </summary>
	public virtual void FilterOnContactId(object contactId)
	{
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
		// Returns only those loaded rows that match a record already held by this collection. An
		// empty result means no overlap.
		ArrayList allRecords = Database.Addresses.SelectBase(selectCriteria);
		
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
		return new AddressRecord(row, this);
	}


	protected override Type GetRecordComponentType()
	{
		return typeof(AddressRecord);
	}


	/// <summary>
	/// New records must be Address instances for this cast to succeed. The contact default is
	/// applied only when it is non-empty.
	/// </summary>
	protected override void AdjustNewRecord(DataRecord record)
	{
		Address address = (Address) record;
		if (DataRecord.IsValidId(DefaultContactId))
			address.ContactId = (System.Guid) DefaultContactId;

		base.AdjustNewRecord(record);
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
			return Database.Addresses;
		}
	}
}
