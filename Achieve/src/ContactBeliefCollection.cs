/*
 * Lists email address records from the EmailAddresses table, optionally narrowed to one contact.
 * The contact filter is a named criterion, so changing the contact replaces it rather than adding
 * another. New records take the current contact id.
 */
using System;
using System.Collections;
using System.Data;
using Dalriza.Record;

#region ContactBeliefCollection
public class ContactBeliefCollection : DataViewRecordList
{
	public ContactBeliefCollection(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		// The field is set before initialization because DatabaseTable reads it.
		this.database = database;
		database.EmailAddresses.InitializeCollection(this, selectCriteria);
		this.Initialize();
	}

	public virtual void FilterOnContactId(object contactId)
	{
		// The named criterion is removed first, so repeated calls replace the filter instead of
		// stacking. A null contactId leaves the list unfiltered. The list is refreshed in both
		// cases.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"));
		if (contactId != null)
		{
			RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), true);
			criteria.AddRecordIdFilter(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), RecordFilterOperator.EqualTo, contactId);
			AddSelectCriteria(criteria);
		}
		DefaultContactId = contactId;
		this.Refresh();
	}

    /// <summary>
    /// The table is queried, but only records this list already holds for the same data row are
    /// returned. The result is therefore a subset of the current view.
    /// </summary>
    public ArrayList SelectRecords(RecordSelectCriteria selectCriteria)
    {
        ArrayList dbRecords = this.Database.EmailAddresses.SelectBase(selectCriteria);
        ArrayList records = new ArrayList(dbRecords.Count);
        DataRecord record;
        foreach (DataRecord recordDbType in dbRecords)
        {
            record = this.FindMatchingRecord(recordDbType.DataRow);
            if (record != null)
            {
                records.Add(record);
            }
        }
        return records;
    }

    protected override DataRecord CreateRecord(DataRowView dataRowView)
    {
        return new EmailAddressRecord(dataRowView, this);
    }

    protected override System.Type GetRecordComponentType()
    {
        return typeof(EmailAddressRecord);
    }

    protected override void AdjustNewRecord(DataRecord newRecord)
    {
        // The cast requires a ContactBaseRecord. The default contact is applied only when it is a
        // valid id, before the base adjustment runs.
        ContactBaseRecord newContactRecord = (ContactBaseRecord)newRecord;
        if (DataRecord.IsValidId(this.DefaultContactId))
        {
            newContactRecord.ContactId = (System.Guid)this.DefaultContactId;
        }

        base.AdjustNewRecord(newRecord);
    }

    public virtual object DefaultContactId
    {
        get { return this.defaultContactId; }
        set { this.defaultContactId = value; }
    }

    public virtual ProjectDataSet Database
    {
        get { return this.database; }
        set { this.database = value;}
    }

    public override IRecordTable DatabaseTable
    {
        get { return this.database.EmailAddresses; }
    }

    private object defaultContactId;
    private ProjectDataSet database;
}
#endregion
