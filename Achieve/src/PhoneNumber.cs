/*
 * Wraps one row of the phone-number table as a typed record. PhoneNumberId, ContactId, Type and
 * Text are read and written by column position 0 to 3, and Contact resolves ContactId through the
 * owning ProjectDataSet. Three of the constructors, for a new record, a copy and a view row,
 * assign a fresh Guid when the id is not valid. The DataRow constructor keeps whatever the row
 * holds. Copying requires the source to belong to a database.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Achieve.CRM;
using Dalriza.Record;

/// <summary>
/// A phone number of a contact: the contact it belongs to through ContactId, its kind
/// (PhoneType) and the number as text.
/// </summary>
public class PhoneNumber : ScheduleRecordBase
{
	public PhoneNumber(ProjectDataSet database)
	{
		database.PhoneNumbers.InitializeRecord(this);
		if (!DataRecord.IsValidId(this.PhoneNumberId))
		{
			this.PhoneNumberId = Guid.NewGuid();
		}
	}

	public PhoneNumber(PhoneNumber original)
	{
		ProjectDataSet database = original.Database;
		if (database != null)
		{
			database.PhoneNumbers.CopyRecord(original, this);
			if (!DataRecord.IsValidId(this.PhoneNumberId))
			{
				this.PhoneNumberId = Guid.NewGuid();
			}
		}
		else
		{
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	public PhoneNumber(DataRowView dataRowView, DataViewRecordList collection)
		: base(dataRowView, collection)
	{
		if (!DataRecord.IsValidId(this.PhoneNumberId))
		{
			this.PhoneNumberId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// This constructor does no id check, so a row with an empty PhoneNumberId keeps it.
	/// </summary>
	public PhoneNumber(DataRow dataRow)
		: base(dataRow)
	{
	}

	public override DataRecord CopyShallow()
	{
		return new PhoneNumber(this);
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet ds = this.DataSet;
		if (ds != null)
		{
			// The owning database is stored in the DataSet's extended properties under a decoded
			// key. With no DataSet or no entry, no table is attached.
			ProjectDataSet database = (ProjectDataSet)ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
			{
				this.SetDatabaseTable(database.PhoneNumbers);
			}
		}
	}

	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList(new string[] { "PhoneNumberId", "ContactId" });
	}

	public override PropertyInfo GetProperty(string propertyName) { return Database.PhoneNumbers.GetPropertyInfo(propertyName); }
	public override PropertyInfo[] GetProperties(params string[] propertyNames) { return Database.PhoneNumbers.GetPropertyInfos(propertyNames); }

	[Label("RecordId")]
	public override object RecordId
	{
		get { return PhoneNumberId; }
		set { PhoneNumberId = (Guid)value; }
	}

	[Column("PhoneNumberId")]
	[FieldName("PhoneNumberId")]
	public virtual Guid PhoneNumberId
	{
		get { return ToGuid(this[0]); }
		// An id that DataRecord.IsValidId rejects is stored as DBNull. ContactId below follows the
		// same rule in column 1.
		set { this[0] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	[Column("ContactId")]
	[FieldName("ContactId")]
	public virtual Guid ContactId
	{
		get { return ToGuid(this[1]); }
		set { this[1] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	[Column("Type")]
	[FieldName("Type")]
	public virtual PhoneType Type
	{
		// A DBNull type reads as PhoneType.Office, and the enum is stored as its int value.
		get { return (PhoneType)ScheduleRecordBase.ValueOrDefault(this[2], (int)PhoneType.Office); }
		set { this[2] = (int)value; }
	}

	[Column("Text")]
	[SearchableField("Text", SearchableFieldType.Text)]
	[FieldName("Text")]
	public virtual string Text
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty); }
		set { this[3] = value; }
	}

	/// <summary>
	/// The contact the number belongs to.
	/// </summary>
	public virtual Contact Contact
	{
		get
		{
			ProjectDataSet database = this.Database;
			// Returns null when the record has no database. Otherwise the contacts table is
			// searched by the current ContactId on every read, with no caching.
			return database != null ? database.Contacts.FindById(this.ContactId) : null;
		}
	}

	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet)this.DatabaseBase; }
	}

	public override string RecordTypeDisplayName
	{
		get { return "Phone"; }
	}

	public override string RecordDisplayName
	{
		get { return Text; }
	}
}
