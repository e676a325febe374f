/*
 * Models a contact and a resource availability record on a shared record layer. Contact finds its
 * phone numbers, addresses and email addresses by filtering its child record lists on a type field
 * and taking the first match, and it writes phone numbers back through that same lookup.
 * AvailabilityRecord maps six positional row columns to typed properties, gives itself a new Guid
 * whenever a constructor finds its id not valid, and resolves its resource through a one-entry
 * cache. SortableAvailability orders records by start date, then end date: a missing start sorts
 * first and a missing end sorts last. Availability copies are always built as
 * SortableAvailability, so copying needs a SortableAvailability source.
 */
using System;
using System.Reflection;
using System.Collections;
using Dalriza.Record;
using Dalriza.Achieve.CRM;

[Caption("MiddleName")]
[Caption("FirstName")]
[Caption("LastName")]
public partial class Contact : ContactEntity, IInformationFormProvider
{
	#region Constructors and Destructors
	
	/// <summary>
	/// Creates a new instance and backing database object relative to a database object.
	/// </summary>
	public Contact(ProjectDataSet db) : base(db)
	{
		Initialize();
	}
	
	/// <summary>
	/// Creates a new instance by copying relative to a database object.
	/// </summary>
	public Contact(Contact orig) : base(orig)
	{
		Initialize();
	}
	
	/// <summary>
	/// Creates a new instance from a DataRowView and a collection.
	/// </summary>
	public Contact(System.Data.DataRowView view, DataViewRecordList list) : base(view, list)
	{
		Initialize();
	}
	
	/// <summary>
	/// Creates a new instance from a DataRow.
	/// </summary>
	public Contact(System.Data.DataRow dr) : base(dr)
	{
	}
	
	private void Initialize()
	{
	}
	#endregion
	
	#region IInformationFormProvider Implementation
	
	/// <summary>Whether to display an object in the main form tab group when processing a Main Form command.</summary>
	public bool CanDisplayInMainForm
	{
		get
		{
			return false;
		}
	}
	
	/// <summary>
	/// The Id of the view collecting payloads during the Find Display View routing command.
	/// </summary>
	public int FindDisplayViewContainerId
	{
		get
		{
			// The enum member is cast to int because the interface exposes the container id as a
			// plain integer.
			return (int)DocumentViewContainerId.Contacts;
		}
	}
	
	public bool CanOpenInformationForm
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>Gets details regarding how to invoke an information form for an object implementing this interface method.</summary>
	public void GetInformationFormDetails(out System.Object recordId, out int formId, out Type formClassType)
	{
		// The record id comes from RecordId, and the form id is fixed at 130 and paired with the
		// ContactForm type.
		recordId = RecordId;
		formId = 130;
		formClassType = typeof(ContactForm);
	}
	#endregion
	
	/// <summary>
	/// Returns the text of the first phone number whose type field equals the given PhoneType, or
	/// an empty string when none matches. If a contact holds several numbers of one type, the one
	/// SelectRecords returns first wins.
	/// </summary>
	public string GetPhoneNumber(PhoneType type)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		// The enum is compared as its int value against a decoded field name.
		// GetPhoneNumberRecord, GetAddress and GetEmailAddress use the same filter.
		criteria.AddFilter(StringDecoder.Decode("ᒽᓢᓙᓎ"), RecordFilterOperator.Equal, (int)type);
		ArrayList results = PhoneNumbers.SelectRecords(criteria);
		if (results.Count > 0)
			return ((PhoneNumber)results[0]).Text;
		return string.Empty;
	}
	
	/// <summary>
	/// Runs the same query as GetPhoneNumber but returns the record itself, or null, so that
	/// SetPhoneNumber can tell an existing number from a missing one.
	/// </summary>
	public PhoneNumber GetPhoneNumberRecord(PhoneType type)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒽᓢᓙᓎ"), RecordFilterOperator.Equal, (int)type);
		ArrayList results = PhoneNumbers.SelectRecords(criteria);
		if (results.Count > 0)
			return (PhoneNumber)results[0];
		return null;
	}
	
	/// <summary>
	/// Sets the text of the contact's phone number of the given type; a number of a type the
	/// contact does not have yet is added, unless the text is empty.
	/// </summary>
	public void SetPhoneNumber(PhoneType type, string text)
	{
		PhoneNumber number = GetPhoneNumberRecord(type);
		// No record yet: empty or null text means nothing is created. Any other text starts a new
		// PhoneNumber for this contact and type.
		if (number == null)
		{
			if (text == null || text.Length == 0)
				return;
			number = new PhoneNumber(Database);
			number.ContactId = ContactId;
			number.Type = type;
		}
		// An existing number is never removed. Setting empty text on it keeps the record and
		// blanks its text.
		number.Text = text;
	}
	
	/// <summary>
	/// Formats the first address of the given AddressType with FormatAddress, or returns an empty
	/// string when the contact has none.
	/// </summary>
	public string GetAddress(AddressType type)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒽᓢᓙᓎ"), RecordFilterOperator.Equal, (int)type);
		ArrayList results = Addresses.SelectRecords(criteria);
		if (results.Count > 0)
			return ((AddressRecord)results[0]).FormatAddress();
		return string.Empty;
	}
	
	/// <summary>
	/// Filters WebAddresses on a decoded field equal to name and returns the Address of the first
	/// match, or an empty string.
	/// </summary>
	public string ParseContactType(string name)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒷᓊᓖᓎ"), RecordFilterOperator.Equal, name);
		ArrayList results = WebAddresses.SelectRecords(criteria);
		if (results.Count > 0)
			return ((ResultRecord)results[0]).Address;
		return string.Empty;
	}
	
	/// <summary>
	/// Returns the first email record of the given type, or null. Callers must check for null
	/// before use.
	/// </summary>
	public EmailAddressRecord GetEmailAddress(EmailType type)
	{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒽᓢᓙᓎ"), RecordFilterOperator.Equal, (int)type);
		ArrayList results = EmailAddresses.SelectRecords(criteria);
		if (results.Count > 0)
			return (EmailAddressRecord)results[0];
		return null;
	}
	
	/// <summary>
	/// email must not be null. It is marked primary, and every other record in EmailAddresses whose
	/// id differs is cleared, leaving at most one primary. A record not in the list still ends up
	/// primary while all list members are cleared.
	/// </summary>
	public void SetPrimaryEmailAddress(EmailAddressRecord email)
	{
		if (!email.IsPrimary)
			email.IsPrimary = true;
		foreach (EmailAddressRecord other in EmailAddresses)
		{
			if (!other.EqualId(email))
				other.IsPrimary = false;
		}
	}
	
	public override void PerformSearch(SearchContext context, ArrayList results, string displayName, string typeName, string description, object target, object source, object tag)
	{
		// A null description becomes empty, so the format call always gets a string before
		// LastName is merged in through a decoded format string.
		if (description == null)
			description = string.Empty;
		description = string.Format(StringDecoder.Decode("ᓤᒙᓦᒘᓤᒚᓦ"), description, LastName);
		base.PerformSearch(context, results, displayName, typeName, description, target, source, tag);
	}
	
	protected override void OnRecordChanged()
	{
		// Each change stamps DateModified with local time, not UTC.
		DateModified = DateTime.Now;
	}
	
	public override string RecordDisplayName
	{
		get
		{
			return FullName;
		}
	}

	/// <summary>
	/// The first, middle and last names, each one given, separated by spaces.
	/// </summary>
	public virtual string FullName
	{
		get
		{
			// Joins only the non-empty parts, so there are no double or trailing spaces. For
			// example, first "Ana", middle "" and last "Ruiz" give "Ana Ruiz", and first "",
			// middle "B" and last "" give "B". MiddleName and LastName must not be null.
			string name = FirstName;
			foreach (string part in new string[] { MiddleName, LastName })
			{
				if (part.Length > 0)
				{
					name = (name.Length > 0) ? name + " " + part : part;
				}
			}
			return name;
		}
	}
	
	public override string Keywords
	{
		get
		{
			return base.Keywords;
		}
	}
	
	[Label("DiscussionItemCount")]
	public virtual int DiscussionItemCount
	{
		get
		{
			int count = 0;
			// Counts only items whose Resolved flag is false. Each read walks the whole
			// DiscussionItems list.
			foreach (DataRowRecordView item in DiscussionItems)
			{
				if (!item.Resolved)
					count++;
			}
			return count;
		}
	}
	
	/// <summary>
	/// This and each phone property below read through GetPhoneNumber and write through
	/// SetPhoneNumber with a fixed PhoneType. Every get runs a query, and a set may create a
	/// PhoneNumber record.
	/// </summary>
	[Label("OfficePhoneNumber")]
	public virtual string OfficePhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Office); }
		set { SetPhoneNumber(PhoneType.Office, value); }
	}
	
	[Label("HomePhoneNumber")]
	public virtual string HomePhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Home); }
		set { SetPhoneNumber(PhoneType.Home, value); }
	}
	
	[Label("BusinessPhoneNumber")]
	public virtual string BusinessPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Business); }
		set { SetPhoneNumber(PhoneType.Business, value); }
	}
	
	[Label("AssistantPhoneNumber")]
	public virtual string AssistantPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Assistant); }
		set { SetPhoneNumber(PhoneType.Assistant, value); }
	}
	
	[Label("BusinessFaxNumber")]
	public virtual string BusinessFaxNumber
	{
		get { return GetPhoneNumber(PhoneType.BusinessFax); }
		set { SetPhoneNumber(PhoneType.BusinessFax, value); }
	}
	
	[Label("CallbackPhoneNumber")]
	public virtual string CallbackPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Callback); }
		set { SetPhoneNumber(PhoneType.Callback, value); }
	}
	
	[Label("CompanyPhoneNumber")]
	public virtual string CompanyPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Company); }
		set { SetPhoneNumber(PhoneType.Company, value); }
	}
	
	[Label("HomeFaxNumber")]
	public virtual string HomeFaxNumber
	{
		get { return GetPhoneNumber(PhoneType.HomeFax); }
		set { SetPhoneNumber(PhoneType.HomeFax, value); }
	}
	
	[Label("CarPhoneNumber")]
	public virtual string CarPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Car); }
		set { SetPhoneNumber(PhoneType.Car, value); }
	}
	
	[Label("MobilePhoneNumber")]
	public virtual string MobilePhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Mobile); }
		set { SetPhoneNumber(PhoneType.Mobile, value); }
	}
	
	[Label("ISDNPhoneNumber")]
	public virtual string ISDNPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.ISDN); }
		set { SetPhoneNumber(PhoneType.ISDN, value); }
	}
	
	[Label("OtherPhoneNumber")]
	public virtual string OtherPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Other); }
		set { SetPhoneNumber(PhoneType.Other, value); }
	}
	
	[Label("PagerNumber")]
	public virtual string PagerNumber
	{
		get { return GetPhoneNumber(PhoneType.Pager); }
		set { SetPhoneNumber(PhoneType.Pager, value); }
	}
	
	[Label("PrimaryPhoneNumber")]
	public virtual string PrimaryPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Primary); }
		set { SetPhoneNumber(PhoneType.Primary, value); }
	}
	
	[Label("RadioPhoneNumber")]
	public virtual string RadioPhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Radio); }
		set { SetPhoneNumber(PhoneType.Radio, value); }
	}
	
	[Label("TelexNumber")]
	public virtual string TelexNumber
	{
		get { return GetPhoneNumber(PhoneType.Telex); }
		set { SetPhoneNumber(PhoneType.Telex, value); }
	}
	
	[Label("TTY_TDDNumber")]
	public virtual string TTY_TDDNumber
	{
		get { return GetPhoneNumber(PhoneType.TTY_TDD); }
		set { SetPhoneNumber(PhoneType.TTY_TDD, value); }
	}
	
	[Label("Business2PhoneNumber")]
	public virtual string Business2PhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Business2); }
		set { SetPhoneNumber(PhoneType.Business2, value); }
	}
	
	[Label("Home2PhoneNumber")]
	public virtual string Home2PhoneNumber
	{
		get { return GetPhoneNumber(PhoneType.Home2); }
		set { SetPhoneNumber(PhoneType.Home2, value); }
	}
	
	public class ContactFilter : ContactEntity.ContactPlaceholder
	{
		public ContactFilter()
		{
		}
	}
}

public class AvailabilityRecord : ScheduleRecordBase
{
	/// <summary>
	/// One-entry cache for LoadMasterResource: the Resource last loaded and the ResourceId it was
	/// loaded for.
	/// </summary>
	private Resource cachedResource;
	private object cachedResourceId;
	
	public AvailabilityRecord(ProjectDataSet db)
	{
		// The record is first initialized against the ResourceAvailabilities table, and then any
		// id that is not valid is replaced with a fresh Guid.
		db.ResourceAvailabilities.InitializeRecord(this);
		if (!DataRecord.IsValidId(AvailabilityId))
			AvailabilityId = Guid.NewGuid();
	}
	
	public AvailabilityRecord(AvailabilityRecord orig)
	{
		// The copy source must belong to a database. Otherwise an ArgumentException is thrown and
		// nothing is copied.
		ProjectDataSet db = orig.Database;
		if (db != null)
		{
			db.ResourceAvailabilities.CopyRecord(orig, this);
			if (!DataRecord.IsValidId(AvailabilityId))
				AvailabilityId = Guid.NewGuid();
		}
		else
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
	}
	
	public AvailabilityRecord(System.Data.DataRowView view, DataViewRecordList list) : base(view, list)
	{
		if (!DataRecord.IsValidId(AvailabilityId))
			AvailabilityId = Guid.NewGuid();
	}
	
	public AvailabilityRecord(System.Data.DataRow dr) : base(dr)
	{
		if (!DataRecord.IsValidId(AvailabilityId))
			AvailabilityId = Guid.NewGuid();
	}
	
	/// <summary>
	/// The cast requires this instance to be a SortableAvailability. The copy goes through the
	/// SortableAvailability copy constructor and so gets a new id only if the copied one is not
	/// valid.
	/// </summary>
	public override DataRecord CopyShallow()
	{
		return new SortableAvailability((SortableAvailability)this);
	}
	
	/// <summary>
	/// A missing copies table is created here so that CopyDeepMembers always receives a non-null
	/// map.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable copies)
	{
		if (copies == null)
			copies = new Hashtable();
		DataRecord copy = CopyShallow();
		CopyDeepMembers((SortableAvailability)copy, copies);
		return copy;
	}
	
	public override void PerformSearch(SearchContext context, ArrayList results, string displayName, string typeName, string description, object target, object source, object tag)
	{
		// A null displayName falls back to RecordDisplayName, which is empty for this type.
		// typeName is always replaced with the record's own type name, and a null source or target
		// defaults to this record.
		if (displayName == null)
			displayName = RecordDisplayName;
		typeName = RecordTypeDisplayName;
		if (source == null)
			source = this;
		if (target == null)
			target = this;
		base.PerformSearch(context, results, displayName, typeName, description, target, source, tag);
	}
	
	/// <summary>
	/// Both lookups delegate to the ResourceAvailabilities table of the given database, which must
	/// not be null.
	/// </summary>
	public static SortableAvailability LoadById(ProjectDataSet db, Guid availabilityId)
	{
		return db.ResourceAvailabilities.FindById(availabilityId);
	}
	
	public static ArrayList LoadByCriteria(ProjectDataSet db, RecordSelectCriteria criteria)
	{
		return db.ResourceAvailabilities.SelectBase(criteria);
	}
	
	/// <summary>
	/// Property metadata comes from this record's database table, so Database must be set before
	/// either method is called.
	/// </summary>
	public override System.Reflection.PropertyInfo GetProperty(string fieldName)
	{
		return Database.ResourceAvailabilities.GetPropertyInfo(fieldName);
	}
	
	public override System.Reflection.PropertyInfo[] GetProperties(params string[] fieldNames)
	{
		return Database.ResourceAvailabilities.GetPropertyInfos(fieldNames);
	}
	
	public static object ReadNullableValue(System.Data.DataRow dr)
	{
		// Reads a decoded column straight from the row and turns DBNull into null, so callers can
		// test the result with a plain null check.
		object value = dr[StringDecoder.Decode("ᒪᓟᓊᓒᓕᓊᓋᓒᓕᓒᓝᓢᒲᓍ")];
		if (value is DBNull)
			return null;
		return value;
	}
	
	public static object ReadNullableVersionedValue(System.Data.DataRow dr, System.Data.DataRowVersion version)
	{
		// Same as ReadNullableValue, but it reads the requested DataRowVersion, such as the
		// original value before an edit.
		object value = dr[StringDecoder.Decode("ᒪᓟᓊᓒᓕᓊᓋᓒᓕᓒᓝᓢᒲᓍ"), version];
		if (value is DBNull)
			return null;
		return value;
	}
	
	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		// The identifying fields are two decoded column names, in this order.
		return new System.Collections.ArrayList(new string[] {StringDecoder.Decode("ᒪᓟᓊᓒᓕᓊᓋᓒᓕᓒᓝᓢᒲᓍ"), StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ")});
	}
	
	private void CopyDeepMembers(SortableAvailability copy, Hashtable copies)
	{
	}
	
	protected override void InitializeDatabaseTable()
	{
		// The ProjectDataSet is found in the DataSet's ExtendedProperties under a decoded key. The
		// table is bound only when both the DataSet and that entry exist.
		System.Data.DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
				SetDatabaseTable(database.ResourceAvailabilities);
		}
	}
	
	[Label("RecordId")]
	public override object RecordId
	{
		// RecordId is the AvailabilityId boxed as object. The setter requires a boxed Guid, or the
		// cast throws.
		get
		{
			return AvailabilityId;
		}
		set
		{
			AvailabilityId = (Guid)value;
		}
	}
	
	[FieldName("AvailabilityId")]
	[Column("AvailabilityId")]
	public virtual Guid AvailabilityId
	{
		get
		{
			// Column 0 holds the id. Anything that is not a Guid, DBNull included, reads as
			// Guid.Empty, and an id that is not valid is stored as DBNull.
			object value = this[0];
			return value is Guid ? (Guid)value : Guid.Empty;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = DBNull.Value;
		}
	}
	
	[Column("ResourceId")]
	[FieldName("ResourceId")]
	public virtual Guid ResourceId
	{
		get
		{
			// Column 1 holds the resource id and follows the same Guid and DBNull rules as
			// AvailabilityId.
			object value = this[1];
			return value is Guid ? (Guid)value : Guid.Empty;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[1] = value;
			else
				this[1] = DBNull.Value;
		}
	}
	
	[FieldName("HasStartDate")]
	public virtual bool HasStartDate
	{
		get
		{
			// Column 2 is DBNull when the record has no start date. Check HasStartDate before
			// trusting StartDate.
			return !(this[2] is DBNull);
		}
	}
	
	[FieldName("StartDate")]
	[Column("StartDate")]
	[SearchableField("StartDate", SearchableFieldType.Date)]
	public virtual DateTime StartDate
	{
		get
		{
			// StartDate and EndDate have no setters, so these columns change only through the row
			// itself.
			return ScheduleRecordBase.ToDateTime(this[2]);
		}
	}
	
	[FieldName("HasEndDate")]
	public virtual bool HasEndDate
	{
		get
		{
			// Column 3 is DBNull when the record has no end date, which CompareTo treats as
			// open-ended.
			return !(this[3] is DBNull);
		}
	}
	
	[Column("EndDate")]
	[SearchableField("EndDate", SearchableFieldType.Date)]
	[FieldName("EndDate")]
	public virtual DateTime EndDate
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[3]);
		}
	}
	
	[Column("Availability")]
	[FieldName("Availability")]
	public virtual int Availability
	{
		get
		{
			// Column 4 reads as 0 when empty, and column 5 reads as false when empty.
			return ScheduleRecordBase.ValueOrDefault(this[4], 0);
		}
		set
		{
			this[4] = value;
		}
	}
	
	[FieldName("AsPercentage")]
	[Column("AsPercentage")]
	public virtual bool AsPercentage
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[5], false);
		}
		set
		{
			this[5] = value;
		}
	}
	
	protected Resource LoadMasterResource()
	{
		// The cache is reused only when it holds a resource and the current ResourceId equals the
		// cached id. Otherwise the resource is looked up again. A null result stays uncached, so a
		// missing resource is looked up again on every call.
		object resourceId = ResourceId;
		if (cachedResource != null)
		{
			if (resourceId != null && resourceId.Equals(cachedResourceId))
				return cachedResource;
			cachedResource = null;
			cachedResourceId = resourceId;
		}
		ProjectDataSet db = Database;
		if (db != null)
		{
			// Without a database the previous cached value, possibly null, is returned unchanged.
			cachedResource = db.Resources.FindById(resourceId);
			cachedResourceId = resourceId;
		}
		return cachedResource;
	}
	
	public virtual Resource MasterResource
	{
		get
		{
			return LoadMasterResource();
		}
	}
	
	public override int RecordType
	{
		get
		{
			// Must stay equal to GetRecordType, which returns the same 18 for static callers.
			return 18;
		}
	}
	
	public static int GetRecordType()
	{
		return 18;
	}
	
	public virtual RecordListBase Collection
	{
		get
		{
			// The double cast through object lets the base collection type be converted to
			// RecordListBase, and the getter throws if ParentCollection is another type.
			return (RecordListBase)(object)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}
	
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)(object)DatabaseBase;
		}
	}
	
	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒪᓟᓊᓒᓕᓊᓋᓒᓕᓒᓝᓢ");
		}
	}
	
	public override string RecordDisplayName
	{
		get
		{
			return string.Empty;
		}
	}
	
	public class AvailabilityFilter
	{
		public AvailabilityFilter()
		{
		}
	}
}

public class SortableAvailability : AvailabilityRecord, IComparable
{
	public SortableAvailability(System.Data.DataRow dr) : base(dr)
	{
	}
	public SortableAvailability(SortableAvailability orig) : base(orig)
	{
	}
	public SortableAvailability(System.Data.DataRowView view, DataViewRecordList list) : base(view, list)
	{
	}
	/// <summary>
	/// A missing start date counts as earlier than any start date. Ties on start are broken by end
	/// date, where a missing end counts as later than any end date. For example, start 5 with no
	/// end sorts after start 5 with end 9, and no start sorts before start 1. A null or
	/// non-SortableAvailability argument gives -1.
	/// </summary>
	public int CompareTo(object obj)
	{
		SortableAvailability ra = obj as SortableAvailability;
		if (ra != null)
		{
			int ret = 0;
			if (HasStartDate == true)
			{
				if (ra.HasStartDate == true)
				{
					ret = StartDate.CompareTo(ra.StartDate);
				}
				else
					return 1;
			}
			else if (ra.HasStartDate == true)
				ret = -1;
			else
				ret = 0;
			if (ret == 0)
			{
				if (HasEndDate == true)
				{
					if (ra.HasEndDate == true)
						ret = EndDate.CompareTo(ra.EndDate);
					else
						ret = -1;
				}
				else if (ra.HasEndDate == true)
					ret = 1;
				else
					ret = 0;
			}
			return ret;
		}
		else
			return -1;
	}
	/// <summary>
	/// Returns 0 when dt lies inside the range, with missing bounds treated as open. For dt outside
	/// the range, contained=false gives the record's position relative to dt, and contained=true
	/// flips the sign. For example, with start day 10 and dt day 5, it returns 1 when contained is
	/// false and -1 when contained is true.
	/// </summary>
	public int CompareToDate(DateTime dt, bool contained) 
	{
		if ((this.HasStartDate == true) && (dt < this.StartDate))
		{
			if (contained == false)
				return 1;
			return -1;
		}
		else if (this.HasEndDate == true && dt > this.EndDate)
		{
			if (contained == false)
				return -1;
			return 1;
		}
		return 0;
	}
	public virtual bool IsConstrained
	{
		get
		{
			// Only the end date decides this. A record with a start date but no end date is not
			// constrained.
			return HasEndDate;
		}
	}
}
