/*
 * Maps an e-mail address row of a ProjectDataSet's EmailAddresses table onto typed properties that
 * read fixed column slots 0 to 4. Every constructor except the DataRow one makes sure EmailId is
 * valid and generates a new Guid when it is not. Id setters store an id that IsValidId rejects as
 * DBNull. Property metadata and the table binding both come from database.EmailAddresses, and
 * CopyShallow returns a new EmailAddressRecord.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Achieve.CRM;
using Dalriza.Record;

/// <summary>
/// An e-mail address of a contact (EmailAddressRecord is the concrete record): the contact it belongs
/// to through ContactId, its kind (EmailType), the address and whether it is the contact's primary
/// address.
/// </summary>
public class ContactBaseRecord : ScheduleRecordBase
{
	public ContactBaseRecord(ProjectDataSet database)
	{
		// InitializeRecord fills the row first; only when it leaves EmailId invalid does a fresh
		// Guid replace it.
		database.EmailAddresses.InitializeRecord(this);
		if (!DataRecord.IsValidId(this.EmailId))
		{
			this.EmailId = Guid.NewGuid();
		}
	}

	public ContactBaseRecord(ContactBaseRecord original)
	{
		// Without the original's database there is no table to copy through, so an
		// ArgumentException is thrown.
		ProjectDataSet database = original.Database;
		if (database != null)
		{
			// A valid EmailId copied from the original is kept; only an invalid one is replaced.
			database.EmailAddresses.CopyRecord(original, this);
			if (!DataRecord.IsValidId(this.EmailId))
			{
				this.EmailId = Guid.NewGuid();
			}
		}
		else
		{
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	public ContactBaseRecord(DataRowView dataRowView, DataViewRecordList collection)
		: base(dataRowView, collection)
	{
		if (!DataRecord.IsValidId(this.EmailId))
		{
			this.EmailId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Unlike the other constructors, this one does not check or generate EmailId.
	/// </summary>
	public ContactBaseRecord(DataRow dataRow)
		: base(dataRow)
	{
	}

	public override DataRecord CopyShallow()
	{
		// The cast throws unless this instance is an EmailAddressRecord.
		return new EmailAddressRecord((EmailAddressRecord)this);
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet ds = this.DataSet;
		if (ds != null)
		{
			// The database is looked up in the DataSet's extended properties; when it is absent,
			// no table is set.
			ProjectDataSet database = (ProjectDataSet)ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
			{
				this.SetDatabaseTable(database.EmailAddresses);
			}
		}
	}

	protected override ArrayList GetIDFieldNames()
	{
		// A new list is built on each call, with EmailId first and ContactId second.
		return new ArrayList(new string[] { "EmailId", "ContactId" });
	}

	public override PropertyInfo GetProperty(string propertyName) { return Database.EmailAddresses.GetPropertyInfo(propertyName); }
	public override PropertyInfo[] GetProperties(params string[] propertyNames) { return Database.EmailAddresses.GetPropertyInfos(propertyNames); }

	[Label("RecordId")]
	public override object RecordId
	{
		get { return EmailId; }
		// The setter unboxes, so value must be a Guid.
		set { EmailId = (Guid)value; }
	}

	[Column("EmailId")]
	[FieldName("EmailId")]
	public virtual Guid EmailId
	{
		get { return ToGuid(this[0]); }
		// An id that IsValidId rejects is written as DBNull, so the column holds null instead of
		// that value.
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
	public virtual EmailType Type
	{
		// When the slot has no value, ValueOrDefault is given EmailType.Business as the fallback.
		get { return (EmailType)ScheduleRecordBase.ValueOrDefault(this[2], (int)EmailType.Business); }
		set { this[2] = (int)value; }
	}

	[Column("Address")]
	[SearchableField("Address", SearchableFieldType.Text)]
	[FieldName("Address")]
	public virtual string Address
	{
		// An absent address reads as string.Empty, so RecordDisplayName never gets null from this
		// getter.
		get { return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty); }
		set { this[3] = value; }
	}

	[Column("IsPrimary")]
	[FieldName("IsPrimary")]
	public virtual bool IsPrimary
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[4], false); }
		set { this[4] = value; }
	}

	/// <summary>
	/// The contact the address belongs to.
	/// </summary>
	public virtual Contact Contact
	{
		get
		{
			ProjectDataSet database = this.Database;
			// Returns null when the record has no database; otherwise the result is whatever
			// FindById gives for ContactId.
			return database != null ? database.Contacts.FindById(this.ContactId) : null;
		}
	}

	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet)this.DatabaseBase; }
	}

	public override string RecordTypeDisplayName
	{
		get { return "E-mail"; }
	}

	public override string RecordDisplayName
	{
		get { return Address; }
	}

	/// <summary>
	/// Defaults of the e-mail address row; EmailAddressRecord derives its defaults from this.
	/// </summary>
	public class ContactBaseView
	{
		public ContactBaseView()
		{
		}
	}
}
