/*
 * Wraps one row of the WebSites table holding an id, a contact id, a name, an address and notes,
 * each read and written by column index. Every constructor ends with a usable WebId, as in Belief.
 * The owning contact is fetched on demand and cached against the ContactId it was fetched with.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Dalriza.Record;

public class WebSite : ScheduleRecordBase
{
	/// <summary>
	/// The WebSites table fills in the field values; a fresh Guid is assigned only when the id is
	/// invalid.
	/// </summary>
	public WebSite(ProjectDataSet database)
		: base()
	{
		database.WebSites.InitializeRecord(this);
		if (!DataRecord.IsValidId(this.WebId))
		{
			this.WebId = Guid.NewGuid();
		}
	}
	public WebSite(WebSite original) : base()
	{
		// The original must have a database, because the copy goes through its table. Otherwise an
		// ArgumentException is thrown.
		ProjectDataSet database = original.Database;
		if (database != null)
		{
			database.WebSites.CopyRecord(original, this);
			if (!DataRecord.IsValidId(this.WebId))
			{
				this.WebId = Guid.NewGuid();
			}
		}
		else
		{
			throw new ArgumentException
			(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}
	/// <summary>
	/// Wraps an existing row. An invalid id is replaced through the WebId setter, which writes into
	/// column 0.
	/// </summary>
	public WebSite(DataRowView dataRowView, DataViewRecordList collection) 
		: base (dataRowView, collection)
	{
		if (!DataRecord.IsValidId(this.WebId))
		{
			this.WebId = Guid.NewGuid();
		}
	}
	public WebSite(DataRow dataRow)
		:
		base(dataRow)
	{
		if (!DataRecord.IsValidId(this.WebId))
		{
			this.WebId = Guid.NewGuid();
		}
	}
	public override DataRecord CopyShallow()
	{
		return new ResultRecord((ResultRecord) this);
	}

	public override DataRecord CopyDeep(System.Collections.Hashtable copyHash)
	{
		// A null map is replaced with a fresh Hashtable before the shallow copy is passed to
		// SafeDeepCopy.
		if (copyHash == null)
			copyHash = new Hashtable();
		
		DataRecord copy = this.CopyShallow();
		SafeDeepCopy((ResultRecord) copy, copyHash);
		
		return copy;
	}


	public override void PerformSearch(SearchContext searcher, ArrayList mruRecords, string title, string recordTypeTitle, string stringIdKey, object collection, object recordCopier, object saveManager)
	{
		// A null title falls back to RecordDisplayName, which is empty here. recordTypeTitle is
		// always overwritten, and null collection or copier fall back to this record.
		if (title == null)
		{
			title = this.RecordDisplayName;
		}

		recordTypeTitle = this.RecordTypeDisplayName;

		if (recordCopier == null)
		{
			recordCopier = this;
		}
		if (collection == null)
		{
			collection = this;
		}

		base.PerformSearch(searcher, mruRecords, title, recordTypeTitle, stringIdKey, collection, recordCopier, saveManager);
	}
	#region convenience database methods
	public static ResultRecord LoadById(ProjectDataSet database, Guid tableID)
	{ return database.WebSites.FindById(tableID); }

	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria criteria)
	{ return database.WebSites.SelectBase(criteria); }
	#endregion	// Convenience DB methods

	#region GetProperty[Info]

	public override PropertyInfo GetProperty(string propertyName) { return Database.WebSites.GetPropertyInfo(propertyName); }
	public override PropertyInfo[] GetProperties(params string[] propertyNames) { return Database.WebSites.GetPropertyInfos(propertyNames); }
	
	#endregion

	/// <summary>
	/// Reads the id column straight from a row, mapping DBNull to null. The versioned overload can
	/// read a chosen DataRowVersion.
	/// </summary>
	public static object ReadNullableValue(DataRow row)
	{
		object value = row[StringDecoder.Decode("ᓀᓎᓋᒲᓍ")];
		return (value is DBNull)? null : value;
	}
	public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
	{
		object value = row[StringDecoder.Decode("ᓀᓎᓋᒲᓍ"), version];
		return (value is DBNull)? null : value;
	}

	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		return new System.Collections.ArrayList(new string[] {StringDecoder.Decode("ᓀᓎᓋᒲᓍ"), StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ")});
	}

	private void SafeDeepCopy(ResultRecord dest, System.Collections.Hashtable copyHash)
	{
	}

	#region Initialize DatabaseTable
	protected override void InitializeDatabaseTable()
	{
		DataSet ds = this.DataSet;
		if (ds != null)
		{
			// The ProjectDataSet comes from the DataSet's extended properties. If either is
			// missing, the table stays unset.
			ProjectDataSet database = (ProjectDataSet) ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
			{
				this.SetDatabaseTable(database.WebSites);
			}
		}
	}
	#endregion

	#region Database fields expressed as properties

	[Label("RecordId")]
	public override object RecordId
	{
		get{return WebId;}
		// The setter unboxes to Guid, so a value of any other type throws InvalidCastException.
		set{WebId = (Guid) value;}
	}
	[Column("WebId")]
	[FieldName("WebId")]
	public virtual System.Guid WebId
	{
		get
		{
			object value = this[0];
			// DBNull reads as Guid.Empty. On write, any id that fails IsValidId is stored as
			// DBNull.
			return (value is DBNull) ? Guid.Empty : (Guid) value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = System.DBNull.Value;
		}
	}
	[Column("ContactId")]
	[FieldName("ContactId")]
	public virtual System.Guid ContactId
	{
		get
		{
			object value = this[1];
			return (value is DBNull) ? Guid.Empty : (Guid) value;
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[1] = value;
			else
				this[1] = System.DBNull.Value;
		}
	}
	[Column("Name")]
	[SearchableField("Name", SearchableFieldType.Text)]
	[FieldName("Name")]
	public virtual System.String Name
	{
		// The text columns read as an empty string when null.
		get{return ScheduleRecordBase.ValueOrDefault(this[2], System.String.Empty);}
		set{this[2] = value;}
	}
	[Column("Address")]
	[SearchableField("Address", SearchableFieldType.Text)]
	[FieldName("Address")]
	public virtual System.String Address
	{
		get{return ScheduleRecordBase.ValueOrDefault(this[3], System.String.Empty);}
		set{this[3] = value;}
	}
	[Column("Notes")]
	[SearchableField("Notes", SearchableFieldType.Text)]
	[FieldName("Notes")]
	public virtual System.String Notes
	{
		get{return ScheduleRecordBase.ValueOrDefault(this[4], System.String.Empty);}
		set{this[4] = value;}
	}

	/// <summary>
	/// The contact last fetched, and the ContactId it was fetched with.
	/// </summary>
	protected Contact _webContact;
	protected object _webContact_contactIdCache;

	/// <summary>
	/// The cached contact is returned only when one is held and the current ContactId equals the
	/// cached id. Otherwise it is looked up in Contacts and the id is recorded. A null result is
	/// never treated as a hit, so the next call looks it up again.
	/// </summary>
	protected Contact GetCachedContact()
	{
		object contactId = this.ContactId;
		if (_webContact != null)
		{
			if (contactId != null && contactId.Equals(_webContact_contactIdCache))
				return _webContact;
			_webContact = null;
			_webContact_contactIdCache = contactId;
		}
		ProjectDataSet database = this.Database;
		if (database != null)
		{
			_webContact = database.Contacts.FindById(contactId);
			_webContact_contactIdCache = contactId;
		}
		return _webContact;
	}

	public virtual Contact Contact
	{
		get
		{
			return GetCachedContact();
		}
	}
	#endregion


	// Standard stuff
	public override int RecordType
	{
		// This must stay equal to the number returned by the static GetRecordType.
		get { return 51; }
	}

	public static int GetRecordType()
	{ return 51; }

	public virtual WebSiteList Collection
	{
		// The cast throws if the parent collection is not a WebSiteList.
		get { return (WebSiteList) this.ParentCollection; }
		set { this.ParentCollection = value; }
	}

	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet) this.DatabaseBase; }
	}

	public override string RecordTypeDisplayName
	{
		get { return StringDecoder.Decode("ᓀᓎᓋ"); }
	}

	public override string RecordDisplayName
	{
		get { return string.Empty; }
	}


	#region Defaults
	/// <summary>
	/// Defaults of the web site row; record kinds based on it derive their defaults from this.
	/// </summary>
	public class ReservedMarker
	{
		public ReservedMarker()
		{
		}
	}
	#endregion
}
