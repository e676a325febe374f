/*
 * Keeps a record list over the contact-dates table that can be narrowed to one contact and that
 * creates ContactRecordClone objects for its rows. FilterOnContactId swaps the contact-id criteria
 * set, stores the id as DefaultContactId and refreshes. AdjustNewRecord later copies that id onto
 * each new record when DataRecord.IsValidId accepts it. Filtering therefore also decides where new
 * records go.
 */
using System;
using System.Collections;
using Dalriza.Record;

/// <summary>
/// Record list of contact dates that can be narrowed by contact id; the filter also sets the default for
/// new records.
/// </summary>
public class ContactDateListBase : DataViewRecordList
{
	public ContactDateListBase(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		// The table binds this list to the starting criteria before Initialize runs.
		database.ContactDates.InitializeCollection(this, selectCriteria);
		Initialize();
	}

	#region Filtering

	public virtual void FilterOnContactId(Object id)
	{
		// The set is removed by its name before anything else, so repeated calls replace the
		// contact filter instead of stacking. With a null id the list is left unfiltered.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));

		if (id != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);

            selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), RecordFilterOperator.Equal, id);

			AddSelectCriteria(selectCriteria);
		}

		// This is stored even when null, so clearing the filter also clears the default for new
		// records.
		DefaultContactId = id;

		Refresh();
	}

	#endregion

	#region Base Override
	/// <summary>
	/// Retrieve a set of records
	/// </summary>
	public ArrayList GetContactRecords (RecordSelectCriteria selectCriteria)
	{
		ArrayList tables = Database.ContactDates.SelectBase(selectCriteria);

		// Only rows this list already holds a record for are returned. Rows that
		// FindMatchingRecord cannot match are dropped, so the result can be shorter than the
		// selection or empty.
		ArrayList records = new ArrayList(tables.Count);
		DataRecord rec;
		foreach(DataRecord dData in tables)
		{
			rec = FindMatchingRecord(dData.DataRow);
			if (rec != null)
			{
				records.Add(rec);
			}
		}
		return records;
	}

	/// <summary>
	/// Creates the record.
	/// </summary>
	/// <param name="rowView">The row view.</param>
	/// <returns></returns>
	protected override DataRecord CreateRecord (System.Data.DataRowView rowView)
	{
		return new ContactRecordClone (rowView, this);
	}


	protected override Type GetRecordComponentType()
	{
		return typeof (ContactRecordClone);
	}

	protected override void AdjustNewRecord (DataRecord rec)
	{
		ContactRecord irec = (ContactRecord) rec;

		// The default is an untyped Object, so IsValidId runs before the Guid cast. If it rejects
		// the value, ContactId is left as it was.
		if (DataRecord.IsValidId(DefaultContactId))
		{
			irec.ContactId = (Guid) DefaultContactId;
		}

		base.AdjustNewRecord (rec);
	}

	#endregion

	#region Properties
	#region Default Contact Id

	private object defaultContactId = null;

	public virtual Object DefaultContactId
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
	#endregion

	#region Database
	private ProjectDataSet database = null;
	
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
	#endregion


	public override IRecordTable DatabaseTable
	{
		get
		{
			return database.ContactDates;
		}
	}
	#endregion
}
