/// <summary>
/// A typed record over one row of the data set's Users table, reading its columns by fixed index 0
/// through 9. It resolves its work-resource, personal-resource and contact ids to rows of the
/// Resources and Contacts tables. Each constructor assigns a new Guid when the user id it ends up
/// with fails IsValidId, so new and copied records get a key. Each of the three lookups caches the
/// row it found together with the id it was found for, and looks again when that id changes.
/// </summary>
public class UserRecord : ScheduleRecordBase
{
	/// <summary>
	/// Cached lookup result, used only while the paired cached id equals the current
	/// WorkResourceId; the personal-resource and contact pairs below work the same way.
	/// </summary>
	private Resource workResource;
	private object cachedWorkResourceId;
	private Resource personalResource;
	private object cachedPersonalResourceId;
	private Contact contact;
	private object cachedContactId;

	/// <summary>
	/// The Users table initializes this new record before the id check runs.
	/// </summary>
	public UserRecord(ProjectDataSet database)
	{
		database.Users.InitializeRecord(this);

		if (!DataRecord.IsValidId(this.UserId))
			this.UserId = System.Guid.NewGuid();
	}

	/// <summary>
	/// Copies through the source's own data set; a source attached to no data set throws
	/// ArgumentException.
	/// </summary>
	public UserRecord(UserRecord sourceRecord) 
	{
		ProjectDataSet database = sourceRecord.Database;
		if (database != null)
		{
			database.Users.CopyRecord(sourceRecord, this);

			if (!DataRecord.IsValidId(this.UserId))
				this.UserId = System.Guid.NewGuid();
		}
		else
		{
			throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	public UserRecord(global::System.Data.DataRowView rowView, DataViewRecordList selector) 
		: base(rowView, selector)
	{
		if (!DataRecord.IsValidId(this.UserId))
			this.UserId = System.Guid.NewGuid();
	}

	public UserRecord(global::System.Data.DataRow dataRow) 
		: base(dataRow)
	{
		if (!DataRecord.IsValidId(this.UserId))
			this.UserId = System.Guid.NewGuid();
	}


	#region Copy Members

	public override DataRecord CopyShallow()
	{
		return new UserResourceRecord((UserResourceRecord)this);
	}

	/// <summary>
	/// A null copy table is replaced by a new one. The shallow copy is made first, and member
	/// copying then runs on that copy.
	/// </summary>
	public override DataRecord CopyDeep(global::System.Collections.Hashtable copyTable)
	{
		// Make sure the copy table is ready.
		if (copyTable == null)
			copyTable = new System.Collections.Hashtable();

		// Copy this Record shallow.
		DataRecord newRecord = this.CopyShallow();

		// Copy the members deep.
		Copy((UserResourceRecord)newRecord, copyTable);

		return newRecord;
	}

	#endregion

	/// <summary>
	/// Fills defaults before the base search: this record's display name as the ordering, and this
	/// record as both relationship and table constructor object. recordTypeName is always replaced
	/// by this type's display name, whatever the caller passed.
	/// </summary>
	public override void PerformSearch(
		SearchContext searchTable, 
		System.Collections.ArrayList resultRecords,
		string orderExpression,
		string recordTypeName,
		string searchExpression,
		object relationshipRecord,
		object tableConstructorObject,
		object constructorObject)
	{
		if (orderExpression == null)
			orderExpression = RecordDisplayName;
		recordTypeName = RecordTypeDisplayName;
		if (tableConstructorObject == null)
			tableConstructorObject = this;
		if (relationshipRecord == null)
			relationshipRecord = this;

		base.PerformSearch(
			searchTable, 
			resultRecords, 
			orderExpression, 
			recordTypeName, 
			searchExpression, 
			relationshipRecord, 
			tableConstructorObject, 
			constructorObject);
	}

	public static UserResourceRecord LoadById(ProjectDataSet database, System.Guid userId) 
	{
		return database.Users.FindById(userId);
	}

	public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria selectCriteria) 
	{
		return database.Users.SelectBase(selectCriteria);
	}

	public override global::System.Reflection.PropertyInfo GetProperty(string Name)
	{
		return this.Database.Users.GetPropertyInfo(Name);
	}

	public override global::System.Reflection.PropertyInfo[] GetProperties(params string[] Name)
	{
		return this.Database.Users.GetPropertyInfos(Name);
	}

	/// <summary>
	/// Reads the user id column of a row and turns DBNull into null, so callers can test with a
	/// null check. The versioned form below does the same for a chosen DataRowVersion.
	/// </summary>
	public static object ReadNullableValue(System.Data.DataRow useDataRow) 
	{
		object userIdField = useDataRow[StringDecoder.Decode("ᒾᓜᓎᓛᒲᓍ")];
		if (userIdField is System.DBNull)
			return null;
		else
			return userIdField;
	}

	public static object ReadNullableVersionedValue(System.Data.DataRow useDataRow, System.Data.DataRowVersion version) 
	{
		object userIdField = useDataRow[StringDecoder.Decode("ᒾᓜᓎᓛᒲᓍ"), version];
		if (userIdField is System.DBNull)
			return null;
		else
			return userIdField;
	}

	/// <summary>
	/// Builds a new list of four id field names on each call, so a caller may change the returned
	/// list.
	/// </summary>
	protected override System.Collections.ArrayList GetIDFieldNames() 
	{
		return new System.Collections.ArrayList(new string[]{StringDecoder.Decode("ᒾᓜᓎᓛᒲᓍ"), StringDecoder.Decode("ᓀᓘᓛᓔᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᒲᓍ"), StringDecoder.Decode("ᒹᓎᓛᓜᓘᓗᓊᓕᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ")});
	}

	private void Copy(UserResourceRecord newUser, System.Collections.Hashtable copyTable)
	{
	}

	/// <summary>
	/// Initialize the database table.
	/// If this record is being instantiated in a DataSet, then set 
	/// the database table for this record based on the database table stored
	/// in the DataSet's <c>ExtendedProperties</c>.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		global::System.Data.DataSet dataSet = this.DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null) 
				this.SetDatabaseTable(database.Users);
		}
	}

	/// <summary>
	/// RecordId maps onto UserId. Setting anything but a Guid throws InvalidCastException at the
	/// unboxing cast.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId 
	{
		get 
		{
			return UserId;
		}
		set 
		{
			UserId = (System.Guid)value;
		}
	}

	[Column("UserId")]
	[FieldName("UserId")]
	public virtual System.Guid UserId 
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[0]);
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = System.DBNull.Value;
		}
	}

	[FieldName("Initialized")]
	[Column("Initialized")]
	public virtual bool Initialized
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[1], false);
		}
		set
		{
			this[1] = value;
		}
	}

	[SearchableField("FirstName", Dalriza.Record.SearchableFieldType.FromLeft)]
	[FieldName("FirstName")]
	[Column("FirstName")]
	public virtual string FirstName
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[2], string.Empty);
		}
		set
		{
			this[2] = value;
		}
	}

	[Column("LastName")]
	[SearchableField("LastName", Dalriza.Record.SearchableFieldType.FromLeft)]
	[FieldName("LastName")]
	public virtual string LastName
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
		}
		set
		{
			this[3] = value;
		}
	}

	[SearchableField("ResourceName", Dalriza.Record.SearchableFieldType.FromLeft)]
	[FieldName("ResourceName")]
	[Column("ResourceName")]
	public virtual string ResourceName
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty);
		}
		set
		{
			this[4] = value;
		}
	}

	[FieldName("WorkResourceId")]
	[Column("WorkResourceId")]
	public virtual System.Guid WorkResourceId
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[5]);
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[5] = value;
			else
				this[5] = System.DBNull.Value;
		}
	}

	[FieldName("ContactId")]
	[Column("ContactId")]
	public virtual System.Guid ContactId 
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[6]);
		}
		set 
		{
			if (DataRecord.IsValidId(value))
				this[6] = value;
			else
				this[6] = System.DBNull.Value;
		}
	}

	/// <summary>
	/// A DBNull column reads as a new empty array, and assigning null stores DBNull. So writing
	/// null and reading back gives an empty array, not null.
	/// </summary>
	[FieldName("Preferences")]
	[Column("Preferences")]
	public virtual byte[] Preferences 
	{
		get 
		{
			object backingFieldObject = this[7];
			if (backingFieldObject is System.DBNull)
				return new byte[0];
			else
				return (byte[])backingFieldObject;
		}
		set
		{
			if (value == null)
				this[7] = System.DBNull.Value;
			else
				this[7] = value;
		}
	}

	[FieldName("PersonalResourceId")]
	[Column("PersonalResourceId")]
	public virtual System.Guid PersonalResourceId 
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[8]);
		}
		set 
		{
			if (DataRecord.IsValidId(value))
				this[8] = value;
			else
				this[8] = System.DBNull.Value;
		}
	}

	/// <summary>
	/// Unlike the other id columns, only Guid.Empty becomes DBNull here; any other value is stored,
	/// whether or not IsValidId accepts it.
	/// </summary>
	[FieldName("RealUserId")]
	[Column("RealUserId")]
	public virtual System.Guid RealUserId
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[9]);
		}
		set
		{
			if (System.Guid.Empty.Equals(value))
				this[9] = System.DBNull.Value;
			else
				this[9] = value;
		}
	}

	/// <summary>
	/// Returns the cached resource only while WorkResourceId still equals the id it was fetched
	/// for. Otherwise it looks in the Resources table and caches both the result and the id. A
	/// lookup that finds nothing leaves the cache empty, so every later call repeats it. With no
	/// data set it returns null, after a stale entry has been cleared.
	/// </summary>
	protected Resource GetWorkResource() 
	{
		object foreignKeyValue = this.WorkResourceId;
		if (workResource != null)
		{
			if (foreignKeyValue != null && foreignKeyValue.Equals(cachedWorkResourceId))
				return workResource;

			workResource = null;
			this.cachedWorkResourceId = foreignKeyValue;
		}
		
		ProjectDataSet database = this.Database;
		if (database != null)
		{
			workResource = database.Resources.FindById(foreignKeyValue);
			cachedWorkResourceId = foreignKeyValue;
		}
		
		return workResource;
	}

	
	public virtual Resource WorkResource
	{
		get
		{
			return this.GetWorkResource();
		}
	}
	
	
	/// <summary>
	/// Same caching scheme as GetWorkResource, keyed on PersonalResourceId.
	/// </summary>
	protected Resource GetPersonalResource() 
	{
		object foreignKeyValue = this.PersonalResourceId;
		if (personalResource != null)
		{
			if (foreignKeyValue != null && foreignKeyValue.Equals(cachedPersonalResourceId))
				return personalResource;

			personalResource = null;
			this.cachedPersonalResourceId = foreignKeyValue;
		}
		
		ProjectDataSet database = this.Database;
		if (database != null)
		{
			personalResource = database.Resources.FindById(foreignKeyValue);
			cachedPersonalResourceId = foreignKeyValue;
		}
		
		return personalResource;
	}
	
	public virtual Resource PersonalResource
	{
		get
		{
			return this.GetPersonalResource();
		}
	}
	
	
	/// <summary>
	/// Same caching scheme, against the Contacts table and keyed on ContactId.
	/// </summary>
	protected Contact GetContact() 
	{
		object foreignKeyValue = this.ContactId;
		if (contact != null)
		{
			if (foreignKeyValue != null && foreignKeyValue.Equals(cachedContactId))
				return contact;

			contact = null;
			this.cachedContactId = foreignKeyValue;
		}
		
		ProjectDataSet database = this.Database;
		if (database != null)
		{
			contact = database.Contacts.FindById(foreignKeyValue);
			cachedContactId = foreignKeyValue;
		}
		
		return contact;
	}
	
	public virtual Contact Contact
	{
		get
		{
			return this.GetContact();
		}
	}

	

	/// <summary>
	/// The number returned here is the same one GetRecordType returns, so the two must be
	/// changed together.
	/// </summary>
	public override int RecordType 
	{
		get 
		{
			return 55;
		}
	}

	/// <summary>
	/// Static counterpart of RecordType, for use without an instance.
	/// </summary>
	public static int GetRecordType() 
	{
		return 55;
	}

	/// <summary>
	/// The getter's cast throws if the parent collection is anything other than a UserList.
	/// </summary>
	public virtual UserList Collection 
	{
		get
		{
			return (UserList)this.ParentCollection;
		}
		set
		{
			this.ParentCollection = value;
		}
	}

	public virtual ProjectDataSet Database 
	{
		get
		{
			return (ProjectDataSet) this.DatabaseBase;
		}
	}

	public override string RecordTypeDisplayName 
	{
		get
		{
			return StringDecoder.Decode("ᒾᓜᓎᓛ");
		}
	}

	/// <summary>
	/// Because this is empty, PerformSearch's default ordering expression for this type is an empty
	/// string.
	/// </summary>
	public override string RecordDisplayName 
	{
		get
		{
			return string.Empty;
		}
	}

	#region Nested Classes

	public class NoOpMarker
	{
		public NoOpMarker()
		{
		}
	}

	#endregion

}
