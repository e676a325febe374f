using System;
using System.Data;
using Dalriza.Record;

/// <summary>
/// Record list of the contacts table (the list ContactList extends); contacts nest
/// under their parent contact and show their last name in the name/expansion column.
/// </summary>
public class ContactListBase : DataViewRecordList
{
	protected ProjectDataSet database = null;

	public ContactListBase(ProjectDataSet record_database, RecordSelectCriteria criteria)
	{
		database = record_database;
		record_database.Contacts.InitializeCollection(this, criteria);

		Initialize();
	}

	public override string GetNameLevelExpansionColumn()
	{
		return "LastName";
	}

	protected override DataRecord CreateRecord(DataRowView record_row)
	{
		return new Contact(record_row, this);
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(Contact);
	}

	public override bool HasNameLevelExpansionColumn
	{
		get { return true; }
	}

	public override bool SupportsParentChildRelationships
	{
		get { return true; }
	}

	public virtual ProjectDataSet Database
	{
		get { return database; }
		set { database = value; }
	}

	public override IRecordTable DatabaseTable
	{
		get { return database.Contacts; }
	}
}
