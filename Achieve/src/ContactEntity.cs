/*
 * Wraps one contact row as a typed record whose properties read and write fixed column slots, from
 * slot 0 for ContactId to slot 28 for Group. Guid keys that IsValidId rejects are stored as DBNull
 * and read back as Guid.Empty. Contacts form a tree through ParentContactId, and other tables
 * point at a contact through ContactId; deep copy, deep search, the parent lookups and the nested
 * collection classes all follow these two links. Each nested RecordCollection subclass filters one
 * related table by the owner's RecordId and stamps the owner's ContactId onto any record
 * associated with it. Those collections are created on first access and then cached per instance.
 */
using System;
using System.Data;
using System.Collections;
using Dalriza.Record;
using Dalriza.Achieve.CRM;

public partial class ContactEntity : ScheduleRecordBase
{
	/// <summary>
	/// Lets the Contacts table set the record up first, then makes sure the record ends up with a
	/// usable key: a fresh row whose slot 0 is DBNull reads as Guid.Empty, and it is given a new
	/// Guid if IsValidId rejects that.
	/// </summary>
	public ContactEntity(ProjectDataSet database)
	{
		database.Contacts.InitializeRecord(this);
		if (!DataRecord.IsValidId(ContactId))
		{
			ContactId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Builds a copy through the source's own Contacts table, so the source must belong to a
	/// database; otherwise it throws ArgumentException with a decoded message. A new Guid is drawn
	/// only when the copied key fails IsValidId.
	/// </summary>
	public ContactEntity(ContactEntity item)
	{
		ProjectDataSet db = item.Database;
		if (db != null)
		{
			db.Contacts.CopyRecord(item, this);
			if (!DataRecord.IsValidId(ContactId))
			{
				ContactId = Guid.NewGuid();
			}
		}
		else
		{
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	/// <summary>
	/// Wraps a row seen through a view. The base constructor binds the row first, so the ContactId
	/// check reads the row's stored key, and a new Guid is written through the setter if that key
	/// is not valid.
	/// </summary>
	public ContactEntity(DataRowView row, DataViewRecordList collection) : base(row, collection)
	{
		if (!DataRecord.IsValidId(ContactId))
		{
			ContactId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Same key rule as the view-based constructor, for a bare DataRow.
	/// </summary>
	public ContactEntity(DataRow row) : base(row)
	{
		if (!DataRecord.IsValidId(ContactId))
		{
			ContactId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// The cast to Contact means this only succeeds when the runtime instance is a Contact;
	/// otherwise an InvalidCastException is thrown.
	/// </summary>
	public override DataRecord CopyShallow()
	{
		return new Contact((Contact)this);
	}

	/// <summary>
	/// A null map is replaced by a new Hashtable so that every CopyRelatedRecord call in
	/// RemapParentReferences shares one map for the whole copy. The shallow copy is made first
	/// because the related copies need its ContactId as their new foreign key.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable table)
	{
		if (table == null)
		{
		    table = new Hashtable();
		}
		DataRecord copy = CopyShallow();
		RemapParentReferences((Contact)copy, table);
		return copy;
	}

	/// <summary>
	/// Fills in defaults before handing off to the base search. The display field falls back to
	/// RecordDisplayName only when null, while typeFieldName is always replaced by
	/// RecordTypeDisplayName, so any value passed for it is ignored. Both containers default to
	/// this record.
	/// </summary>
	public override void PerformSearch(SearchContext search, ArrayList list, string displayFieldName, string typeFieldName, string fieldName, object displayFieldContainer, object fieldContainer, object ids)
	{
		if (displayFieldName == null) displayFieldName = RecordDisplayName;
		typeFieldName = RecordTypeDisplayName;

		if (fieldContainer == null) fieldContainer = this;
		if (displayFieldContainer == null) displayFieldContainer = this;

		base.PerformSearch(search, list, displayFieldName, typeFieldName, fieldName, displayFieldContainer, fieldContainer, ids);
	}



	/// <summary>
	/// Looks the id up in the database's Contacts table.
	/// </summary>
	public static Contact LoadById(ProjectDataSet database, Guid id)
	{
	    return database.Contacts.FindById(id);
	}

	/// <summary>
	/// Returns whatever the Contacts table selects for the given criteria, as an untyped ArrayList.
	/// </summary>
	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selection)
	{
	    return database.Contacts.SelectBase(selection);
	}

	/// <summary>
	/// Resolves the property through the Contacts table of this record's own Database rather than
	/// by reflecting on this type.
	/// </summary>
	public override System.Reflection.PropertyInfo GetProperty(string name)
	{
		return Database.Contacts.GetPropertyInfo(name);
	}

	public override System.Reflection.PropertyInfo[] GetProperties(params string[] names)
	{
	    return Database.Contacts.GetPropertyInfos(names);
	}

	/// <summary>
	/// Reads the key straight from a raw row by column name and maps DBNull to null, so a caller
	/// can test for a missing key without wrapping the row.
	/// </summary>
	public static object ReadNullableValue(DataRow row)
	{
		object retValue = row["ContactId"];
		if (retValue == System.DBNull.Value) return null;
		return retValue;
	}

	/// <summary>
	/// Same as ReadNullableValue, but for a chosen row version; for example,
	/// DataRowVersion.Original gives the key as it was before the current edit.
	/// </summary>
	public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version) 
	{
		  object retValue = row[ "ContactId", version ];
		  if (retValue == System.DBNull.Value) return null;
		  return retValue;
	}

	/// <summary>
	/// A parent is looked for only when the parent link passes IsValidId; ParentContact returns
	/// null without any lookup otherwise.
	/// </summary>
	public override bool HasPotentialParentInCollection()
	{
		return DataRecord.IsValidId(ParentContactId);
	}

    /// <summary>
    /// Names both Guid key columns of a contact: its own key and the link to its parent contact.
    /// </summary>
    protected override ArrayList GetIDFieldNames()
    {
    	return new ArrayList(new string[] {"ContactId", "ParentContactId", });
    }



	/// <summary>
	/// Runs on the source record during CopyDeep, with thisItem being the new copy. Each block
	/// selects rows whose link column equals the source's RecordId, copies them with the shared
	/// map, and points each copy at the copy's ContactId. For example, with source id A and copy id
	/// B, an address with ContactId A is copied and its copy gets ContactId B. Nothing is copied
	/// when the record has no Database.
	/// </summary>
	private void RemapParentReferences(Contact thisItem, Hashtable table)
	{
		ProjectDataSet db = Database;

		if (db != null)
		{
		    {
		        // Resources linked to this contact through ContactId.
		        RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
		
		        searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
		
		        foreach (Resource item in db.Resources.SelectBase(searchCriteria))
		        {
		            // A null result is skipped, so a row that CopyRelatedRecord does not copy
		            // keeps no new link.
		            Resource newItem = (Resource) base.CopyRelatedRecord(item, "ContactId", table);
		            if (newItem != null)
		            {
		                newItem.ContactId = thisItem.ContactId;
		            }
		        }
		    }
		
		    {
		        // Child contacts are matched through ParentContactId rather than ContactId, so the
		        // copied subtree hangs under the new copy.
		        RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
		 
		        searchCriteria.AddRecordIdFilter("ParentContactId", RecordFilterOperator.Equal, RecordId);
		
		        foreach (Contact item in db.Contacts.SelectBase(searchCriteria))
		        {
		            Contact newItem = (Contact) base.CopyRelatedRecord(item, "ParentContactId", table);
		            if (newItem != null)
		            {
		                // Only the copy's parent link is changed; the copied child keeps whatever
		                // key CopyRelatedRecord gave it.
		                newItem.ParentContactId = thisItem.ContactId;
		            }
		        }
		    }

		    {
		        // Addresses of this contact.
		        RecordSelectCriteria searchCriteria = new RecordSelectCriteria( true );

		        searchCriteria.AddRecordIdFilter( "ContactId", RecordFilterOperator.Equal, RecordId );

		        foreach ( AddressRecord item in db.Addresses.SelectBase( searchCriteria ) )
		        {
		            AddressRecord newItem = (AddressRecord)base.CopyRelatedRecord( item, "ContactId", table );
		            if ( newItem != null )
		            {
		                newItem.ContactId = thisItem.ContactId;
		            }
		        }
		    }
		
		    {
		        // Email addresses of this contact.
		        RecordSelectCriteria searchCriteria = new RecordSelectCriteria( true );
		
		        searchCriteria.AddRecordIdFilter( "ContactId", RecordFilterOperator.Equal, RecordId );
		
		        foreach ( EmailAddressRecord item in db.EmailAddresses.SelectBase( searchCriteria ) )
		        {
		            EmailAddressRecord newItem = (EmailAddressRecord)base.CopyRelatedRecord( item, "ContactId", table );
		            if ( newItem != null )
		            {
		                newItem.ContactId = thisItem.ContactId;
		            }
		        }
		    }
		
		    {
		        // Phone numbers of this contact.
		        RecordSelectCriteria searchCriteria2 = new RecordSelectCriteria( true );
		
		        searchCriteria2.AddRecordIdFilter( "ContactId", RecordFilterOperator.Equal, RecordId );
		
		        foreach ( PhoneNumber item in db.PhoneNumbers.SelectBase( searchCriteria2 ) )
		        {
		            PhoneNumber newItem = (PhoneNumber)base.CopyRelatedRecord( item, "ContactId", table );
		            if ( newItem != null )
		            {
		                newItem.ContactId = thisItem.ContactId;
		            }
		        }
		    }
		
		    {
		        // Rows of the WebSites table, typed as ResultRecord, that point at this contact.
		        RecordSelectCriteria searchCriteria3 = new RecordSelectCriteria( true );
		
		        searchCriteria3.AddRecordIdFilter( "ContactId", RecordFilterOperator.Equal, RecordId );
		
		        foreach ( ResultRecord item in db.WebSites.SelectBase( searchCriteria3 ) )
		        {
		            ResultRecord newItem = (ResultRecord)base.CopyRelatedRecord( item, "ContactId", table );
		            if ( newItem != null )
		            {
		                newItem.ContactId = thisItem.ContactId;
		            }
		        }
		    }
		
		    {
		        // Rows of the ContactDates table, typed as ContactRecordClone.
		        RecordSelectCriteria searchCriteria4 = new RecordSelectCriteria( true );
		
		        searchCriteria4.AddRecordIdFilter( "ContactId", RecordFilterOperator.Equal, RecordId );
		
		        foreach ( ContactRecordClone item in db.ContactDates.SelectBase( searchCriteria4 ) )
		        {
		            ContactRecordClone newItem = (ContactRecordClone)base.CopyRelatedRecord( item, "ContactId", table );
		            if ( newItem != null )
		            {
		                newItem.ContactId = thisItem.ContactId;
		            }
		        }
		    }
		
		    {
		        // Rows of the ContactDiscussions table, typed as DataRowRecordView.
		        RecordSelectCriteria searchCriteria5 = new RecordSelectCriteria( true );
		
		        searchCriteria5.AddRecordIdFilter( "ContactId", RecordFilterOperator.Equal, RecordId );
		
		        foreach ( DataRowRecordView item in db.ContactDiscussions.SelectBase( searchCriteria5 ) )
		        {
		            DataRowRecordView newItem = (DataRowRecordView)base.CopyRelatedRecord( item, "ContactId", table );
		            if ( newItem != null )
		            {
		                newItem.ContactId = thisItem.ContactId;
		            }
		        }
		    }
		
		    {
		        // History entries of this contact, the last related table copied.
		        RecordSelectCriteria searchCriteria6 = new RecordSelectCriteria( true );
		
		        searchCriteria6.AddRecordIdFilter( "ContactId", RecordFilterOperator.Equal, RecordId );
		
		        foreach ( ContactHistoryEntry item in db.ContactHistories.SelectBase( searchCriteria6 ) )
		        {
		            ContactHistoryEntry newItem = (ContactHistoryEntry)base.CopyRelatedRecord( item, "ContactId", table );
		            if ( newItem != null )
		            {
		                newItem.ContactId = thisItem.ContactId;
		            }
		        }
		    }
		}
	}

	/// <summary>
	/// Extends a search into every table linked to this contact, in the same order
	/// RemapParentReferences copies them. Before each table it checks search.ContinueSearch, so
	/// once the context stops the search, the remaining tables are not queried. A table for which
	/// IsNotTopSearchableTable returns false is also skipped. This record is passed as the display
	/// container, so a hit is shown against the contact.
	/// </summary>
	protected override void DeepSearchHelper(SearchContext search, string fieldName, object fieldContainer, object ids)
	{
		ProjectDataSet db = Database;

		if (db != null)
		{
			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.Resources))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
				db.Resources.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}

			// Child contacts are found by ParentContactId, which lets the search walk down the
			// contact tree.
			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.Contacts))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ParentContactId", RecordFilterOperator.Equal, RecordId);
				db.Contacts.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}

			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.Addresses))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
				db.Addresses.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}

			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.EmailAddresses))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
				db.EmailAddresses.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}

			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.PhoneNumbers))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
				db.PhoneNumbers.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}

			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.WebSites))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
				db.WebSites.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}

			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.ContactDates))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
				db.ContactDates.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}


			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.ContactDiscussions))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
				db.ContactDiscussions.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}

			if (search.ContinueSearch && db.IsNotTopSearchableTable(db.ContactHistories))
			{
				RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
				searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, RecordId);
				db.ContactHistories.Search(searchCriteria, search, fieldName, this, fieldContainer, ids);
			}
		}
	}

	/// <summary>
	/// Expansion state is stored in the IsExpanded column (slot 25), so it travels with the row.
	/// </summary>
	public override void SetExpansionState(bool IsExpanded)
	{
		this.IsExpanded = IsExpanded;
	}

	public override bool GetExpansionState()
	{
		return IsExpanded;
	}

    public override void PropagateValues(DataRecord target)
    {
        ContactEntity typedTarget = target as ContactEntity; 
    }

	/// <summary>
	/// When the record is bound to a table, children are the rows of that table whose
	/// ParentContactId equals this ContactId; an unbound record falls back to the base
	/// implementation.
	/// </summary>
	public override ArrayList GetChildRecords()
	{
		if (DatabaseTable != null)
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ParentContactId", RecordFilterOperator.Equal, ContactId);
			return DatabaseTable.SelectBase(searchCriteria);
		}
		else
		{
			return base.GetChildRecords();
		}
	}



	/// <summary>
	/// The dataset carries its owning database in an extended property under "Database"; the
	/// table is only bound when that property is present.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet ds = DataSet;
		if (ds != null)
		{
			// The cast requires the extended property, when present, to hold a ProjectDataSet; any
			// other type throws an InvalidCastException.
			ProjectDataSet database = (ProjectDataSet)ds.ExtendedProperties[DatabaseConstants.DATABASE_FIELD];
			if (database != null)
			{
				SetDatabaseTable(database.Contacts);
			}
		}
	}




	/// <summary>
	/// The record key is ContactId itself. The setter unboxes to Guid, so assigning a value that is
	/// not a boxed Guid throws an InvalidCastException.
	/// </summary>
	[Label("RecordId")]
    public override object RecordId
    {
		get
		{
			return ContactId;
		}
		set
		{
			ContactId = (Guid)value;
		}
	}



	/// <summary>
	/// Looks in the containing collection first and falls back to a FindById on the Contacts table
	/// using ParentId. It yields null when the parent link is not valid, or when neither source
	/// finds the record.
	/// </summary>
	public virtual Contact ParentContact
	{
		get
		{
			DataRecord thisRecord = null;

			if (HasPotentialParentInCollection())
			{
		        if (Collection != null)
		        {
		            thisRecord = Collection.GetParentRecord(this);
		        }

		        ProjectDataSet db = Database;
		        if (thisRecord == null && db != null)
		        {
		            thisRecord = db.Contacts.FindById(ParentId);
		        }
		    }
		    return (Contact)thisRecord;
		}
		// Relinking goes through SetParent rather than writing ParentContactId directly.
		set
		{
			SetParent(value);
		}
	}


	/// <summary>
	/// Exposes the typed parent through the untyped base member.
	/// </summary>
	public override DataRecord ParentRecord
	{
		get
		{
			return ParentContact;
		}
	}


	/// <summary>
	/// The parent link is returned as a boxed Guid, and it is Guid.Empty when slot 24 holds no
	/// Guid.
	/// </summary>
	public override object ParentId
	{
		get
		{
			return ParentContactId;
		}
	}



	/// <summary>
	/// Slot 0. Any non-Guid content, such as DBNull, reads as Guid.Empty, and any id that IsValidId
	/// rejects is written as DBNull. Storing DBNull rather than Guid.Empty keeps a missing key
	/// distinguishable in the row.
	/// </summary>
	[FieldName("ContactId")]
	[Column("ContactId")]
	public virtual Guid ContactId
	{
		get
		{
			object value = this[0];
			return value is Guid ? (Guid)value : Guid.Empty;
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[0] = value;
			}
			else
			{
				this[0] = System.DBNull.Value;
			}
		}
	}



	/// <summary>
	/// Stored in slot 1 as an int. An empty slot reads as ContactType.Person, because that value is
	/// passed as the fallback to ValueOrDefault.
	/// </summary>
	[FieldName("Type")]
	public virtual Dalriza.Achieve.CRM.ContactType Type
	{
		get
		{
		    return (Dalriza.Achieve.CRM.ContactType)ScheduleRecordBase.ValueOrDefault(this[1], (int)Dalriza.Achieve.CRM.ContactType.Person);
		}
		set
		{
			this[1] = (int)value;
		}
	}

	/// <summary>
	/// Column-bound int view of Type, for binding code that needs the raw number; both directions
	/// go through the enum property.
	/// </summary>
	[Column("Type")]
	public virtual int TypeAsint
	{
		get
		{
		    return (int)Type;
		}
		set
		{
			Type = (Dalriza.Achieve.CRM.ContactType)value;
		}
	}

	/// <summary>
	/// Uses the enum's description name, so TypeText shows that name rather than the enum
	/// identifier.
	/// </summary>
	public static string ContactTypeToText(Dalriza.Achieve.CRM.ContactType value)
	{
	    return EnumDescription.GetName(value);
	}

	/// <summary>
	/// Reverse of ContactTypeToText; the result is cast straight back to ContactType.
	/// </summary>
	public static Dalriza.Achieve.CRM.ContactType ParseContactType(string value)
	{
	    return (Dalriza.Achieve.CRM.ContactType) EnumDescription.GetValue(typeof(Dalriza.Achieve.CRM.ContactType), value);
	}

	/// <summary>
	/// Text view of Type that is not a column; writing it parses the text and stores the resulting
	/// int in slot 1.
	/// </summary>
	[Label("TypeText")]
	[FieldName("TypeText")]
	public virtual string TypeText
	{
		get
		{
			return ContactTypeToText(Type);
		}
		set
		{
			Type = ParseContactType(value);
		}
	}



	/// <summary>
	/// Slot 2. Like the other string fields here, it passes "" as the fallback, so callers get an
	/// empty string instead of DBNull. The setter stores the value as given.
	/// </summary>
	[FieldName("FirstName")]
	[Column("FirstName")]
	[SearchableField("FirstName", SearchableFieldType.String)]
	public virtual string FirstName
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[2], "" );
		}
		set
		{
			this[2] = value;
		}
	}



	/// <summary>
	/// Slot 3.
	/// </summary>
	[FieldName("MiddleName")]
	[SearchableField("MiddleName", SearchableFieldType.String)]
	[Column("MiddleName")]
	public virtual string MiddleName
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[3], "" );
		}
		set
		{
			this[3] = value;
		}
	}



	/// <summary>
	/// Slot 4. This slot is also the Column of NameLevelExpansionCombo, so the combo setter writes
	/// here.
	/// </summary>
	[FieldName("LastName")]
	[Column("LastName")]
	[SearchableField("LastName", SearchableFieldType.String)]
	public virtual string LastName
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[4], "" );
		}
		set
		{
			this[4] = value;
		}
	}



	/// <summary>
	/// Slot 5.
	/// </summary>
	[FieldName("Title")]
	[Column("Title")]
	[SearchableField("Title", SearchableFieldType.String)]
	public virtual string Title
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[5], "" );
		}
		set
		{
			this[5] = value;
		}
	}



	/// <summary>
	/// Slot 6.
	/// </summary>
	[FieldName("Suffix")]
	[Column("Suffix")]
	[SearchableField("Suffix", SearchableFieldType.String)]
	public virtual string Suffix
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[6], "" );
		}
		set
		{
			this[6] = value;
		}
	}



	/// <summary>
	/// Slot 7.
	/// </summary>
	[FieldName("Initials")]
	[Column("Initials")]
	[SearchableField("Initials", SearchableFieldType.String)]
	public virtual string Initials
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[7], "" );
		}
		set
		{
			this[7] = value;
		}
	}



	/// <summary>
	/// Slot 8.
	/// </summary>
	[FieldName("Nickname")]
	[Column("Nickname")]
	[SearchableField("Nickname", SearchableFieldType.String)]
	public virtual string Nickname
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[8], "" );
		}
		set
		{
			this[8] = value;
		}
	}



	/// <summary>
	/// Slot 9.
	/// </summary>
	[FieldName("JobTitle")]
	[Column("JobTitle")]
	[SearchableField("JobTitle", SearchableFieldType.String)]
	public virtual string JobTitle
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[9], "" );
		}
		set
		{
			this[9] = value;
		}
	}



	/// <summary>
	/// Slot 10.
	/// </summary>
	[FieldName("Company")]
	[Column("Company")]
	[SearchableField("Company", SearchableFieldType.String)]
	public virtual string Company
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[10], "" );
		}
		set
		{
			this[10] = value;
		}
	}



	/// <summary>
	/// Slot 11, stored as a single string.
	/// </summary>
	[FieldName("Children")]
	[Column("Children")]
	[SearchableField("Children", SearchableFieldType.String)]
	public virtual string Children
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[11], "" );
		}
		set
		{
			this[11] = value;
		}
	}



	/// <summary>
	/// Slot 12, held as a string rather than as a Guid key.
	/// </summary>
	[FieldName("CustomerId")]
	[Column("CustomerId")]
	[SearchableField("CustomerId", SearchableFieldType.String)]
	public virtual string CustomerId
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[12], "" );
		}
		set
		{
			this[12] = value;
		}
	}



	/// <summary>
	/// Slot 13.
	/// </summary>
	[FieldName("Department")]
	[Column("Department")]
	[SearchableField("Department", SearchableFieldType.String)]
	public virtual string Department
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[13], "" );
		}
		set
		{
			this[13] = value;
		}
	}



	/// <summary>
	/// Slot 14.
	/// </summary>
	[FieldName("Hobbies")]
	[Column("Hobbies")]
	[SearchableField("Hobbies", SearchableFieldType.String)]
	public virtual string Hobbies
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[14], "" );
		}
		set
		{
			this[14] = value;
		}
	}



	/// <summary>
	/// Slot 15.
	/// </summary>
	[FieldName("Language")]
	[Column("Language")]
	[SearchableField("Language", SearchableFieldType.String)]
	public virtual string Language
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[15], "" );
		}
		set
		{
			this[15] = value;
		}
	}



	/// <summary>
	/// Slot 16.
	/// </summary>
	[FieldName("ManagerName")]
	[Column("ManagerName")]
	[SearchableField("ManagerName", SearchableFieldType.String)]
	public virtual string ManagerName
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[16], "" );
		}
		set
		{
			this[16] = value;
		}
	}



	/// <summary>
	/// Slot 17.
	/// </summary>
	[FieldName("AssistantName")]
	[Column("AssistantName")]
	[SearchableField("AssistantName", SearchableFieldType.String)]
	public virtual string AssistantName
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[17], "" );
		}
		set
		{
			this[17] = value;
		}
	}



	/// <summary>
	/// Slot 18; an empty slot reads as false.
	/// </summary>
	[FieldName("Private")]
	[Column("Private")]
	public virtual bool Private
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[18], false );
		}
		set
		{
			this[18] = value;
		}
	}



	/// <summary>
	/// Slot 19.
	/// </summary>
	[FieldName("Profession")]
	[Column("Profession")]
	[SearchableField("Profession", SearchableFieldType.String)]
	public virtual string Profession
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[19], "" );
		}
		set
		{
			this[19] = value;
		}
	}



	/// <summary>
	/// Slot 20.
	/// </summary>
	[FieldName("ReferredBy")]
	[Column("ReferredBy")]
	[SearchableField("ReferredBy", SearchableFieldType.String)]
	public virtual string ReferredBy
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[20], "" );
		}
		set
		{
			this[20] = value;
		}
	}



	/// <summary>
	/// Slot 21.
	/// </summary>
	[FieldName("Spouse")]
	[Column("Spouse")]
	[SearchableField("Spouse", SearchableFieldType.String)]
	public virtual string Spouse
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[21], "" );
		}
		set
		{
			this[21] = value;
		}
	}



	/// <summary>
	/// Slot 22.
	/// </summary>
	[FieldName("Subject")]
	[Column("Subject")]
	[SearchableField("Subject", SearchableFieldType.String)]
	public virtual string Subject
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[22], "" );
		}
		set
		{
			this[22] = value;
		}
	}



	/// <summary>
	/// Slot 23; registered with SearchableFieldType.Text, unlike the String type used by the other
	/// text fields.
	/// </summary>
	[FieldName("Notes")]
	[Column("Notes")]
	[SearchableField("Notes", SearchableFieldType.Text)]
	public virtual string Notes
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[23], "" );
		}
		set
		{
			this[23] = value;
		}
	}



	/// <summary>
	/// Slot 24, with the same DBNull and Guid.Empty rules as ContactId; this is the link that
	/// ParentContact, GetChildRecords and ChildContactCollection follow.
	/// </summary>
	[FieldName("ParentContactId")]
	[Column("ParentContactId")]
	public virtual Guid ParentContactId
	{
		get
		{
			object value = this[24];
			return value is Guid ? (Guid)value : Guid.Empty;
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[24] = value;
			}
			else
			{
				this[24] = System.DBNull.Value;
			}
		}
	}



	/// <summary>
	/// Slot 25; an empty slot reads as true, so a new contact starts expanded.
	/// </summary>
	[FieldName("IsExpanded")]
	[Column("IsExpanded")]
	public virtual bool IsExpanded
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[25], true );
		}
		set
		{
			this[25] = value;
		}
	}



	/// <summary>
	/// Slot 26.
	/// </summary>
	[FieldName("Keywords")]
	[Column("Keywords")]
	[SearchableField("Keywords", SearchableFieldType.String)]
	public virtual string Keywords
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[26], "" );
		}
		set
		{
			this[26] = value;
		}
	}



	/// <summary>
	/// Test this before reading DateModified, because the column may hold a database null.
	/// </summary>
	[FieldName("HasDateModified")]
	public virtual bool HasDateModified
	{
		get
		{
			return !(this[27] is System.DBNull);
		}
	}


	/// <summary>
	/// Slot 27, converted through ToDateTime on each read.
	/// </summary>
	[FieldName("DateModified")]
	[Column("DateModified")]
	[SearchableField("DateModified", SearchableFieldType.DateTime)]
	public virtual DateTime DateModified
	{
		get
		{
			return ToDateTime( this[27] );
		}
		set
		{
			this[27] = value;
		}
	}



	/// <summary>
	/// Slot 28, the highest column slot used.
	/// </summary>
	[FieldName("Group")]
	[Column("Group")]
	[SearchableField("Group", SearchableFieldType.String)]
	public virtual string Group
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault( this[28], "" );
		}
		set
		{
			this[28] = value;
		}
	}






    /// <summary>
    /// Cache for MasterParentContact, holding the contact found last and the parent id it was found
    /// for.
    /// </summary>
    protected Contact _master;
    protected object _masterId = null;
	/// <summary>
	/// Returns the cached contact while ParentContactId still equals the id it was loaded for;
	/// otherwise it clears the cache and looks the id up again. For example, after the parent link
	/// changes from A to B, the Equals test fails and B is fetched. If FindById returns null,
	/// nothing is cached and the next call looks it up again. Without a Database, the result is
	/// null.
	/// </summary>
	protected Contact LoadMasterParentContact()
	{
	    object id = ParentContactId;
        if (_master != null)
        {
            if (id != null && id.Equals(_masterId)) return _master;
            _master = null;
			_masterId = id;
        }
        ProjectDataSet db = Database;
		if (db != null)
		{
			_master = db.Contacts.FindById(id);
			_masterId = id;
    	}
		return _master;
	}


	public virtual Contact MasterParentContact
	{
	    get
		{
			return LoadMasterParentContact();
		}
	}



	/// <summary>
	/// Created on first access through an overridable factory, so a subclass can substitute its own
	/// collection type; the same instance is then returned for the life of this record.
	/// </summary>
	protected ProjectContactCollection _projectContacts;
	public virtual ProjectContactCollection ProjectContacts
	{
	    get
		{
			if (_projectContacts == null)
			{
				_projectContacts = CreateProjectContactsCollection();
			}
			return _projectContacts;
		}
	}


    /// <summary>
    /// The collection keeps the Database that the owner has when this runs.
    /// </summary>
    protected virtual ProjectContactCollection CreateProjectContactsCollection()
    {
        return new ProjectContactCollection(this);
    }



	/// <summary>
	/// Lazily created view of the Resources rows that point at this contact.
	/// </summary>
	protected WorkResourceCollection _workResources;
	public virtual WorkResourceCollection WorkResources
	{
	    get
		{
			if (_workResources == null)
			{
				_workResources = CreateWorkResourcesCollection();
			}
			return _workResources;
		}
	}


    protected virtual WorkResourceCollection CreateWorkResourcesCollection()
    {
        return new WorkResourceCollection(this);
    }



	/// <summary>
	/// Lazily created view of the TaskContacts rows that point at this contact.
	/// </summary>
	protected TaskContactCollection _taskContacts;
	public virtual TaskContactCollection TaskContacts
	{
	    get
		{
			if (_taskContacts == null)
			{
				_taskContacts = CreateTaskContactsCollection();
			}
			return _taskContacts;
		}
	}


    protected virtual TaskContactCollection CreateTaskContactsCollection()
    {
        return new TaskContactCollection(this);
    }



	/// <summary>
	/// Lazily created view of the contacts whose parent is this contact.
	/// </summary>
	protected ChildContactCollection _childContacts;
	public virtual ChildContactCollection ChildContacts
	{
	    get
		{
			if (_childContacts == null)
			{
				_childContacts = CreateChildContactsCollection();
			}
			return _childContacts;
		}
	}


    protected virtual ChildContactCollection CreateChildContactsCollection()
    {
        return new ChildContactCollection(this);
    }



	/// <summary>
	/// Lazily created view of this contact's Addresses rows.
	/// </summary>
	protected AddressCollection _addresses;
	public virtual AddressCollection Addresses
	{
	    get
		{
			if (_addresses == null)
			{
				_addresses = CreateAddressesCollection();
			}
			return _addresses;
		}
	}


    protected virtual AddressCollection CreateAddressesCollection()
    {
        return new AddressCollection(this);
    }



	/// <summary>
	/// Lazily created view of this contact's EmailAddresses rows.
	/// </summary>
	protected EmailAddressCollection _emailAddresses;
	public virtual EmailAddressCollection EmailAddresses
	{
	    get
		{
			if (_emailAddresses == null)
			{
				_emailAddresses = CreateEmailAddressesCollection();
			}
			return _emailAddresses;
		}
	}


    protected virtual EmailAddressCollection CreateEmailAddressesCollection()
    {
        return new EmailAddressCollection(this);
    }



	/// <summary>
	/// Lazily created view of this contact's PhoneNumbers rows.
	/// </summary>
	protected PhoneNumberCollection _phoneNumbers;
	public virtual PhoneNumberCollection PhoneNumbers
	{
	    get
		{
			if (_phoneNumbers == null)
			{
				_phoneNumbers = CreatePhoneNumbersCollection();
			}
			return _phoneNumbers;
		}
	}


    protected virtual PhoneNumberCollection CreatePhoneNumbersCollection()
    {
        return new PhoneNumberCollection(this);
    }



	/// <summary>
	/// Lazily created view of this contact's WebSites rows.
	/// </summary>
	protected WebAddressCollection _webAddresses;
	public virtual WebAddressCollection WebAddresses
	{
	    get
		{
			if (_webAddresses == null)
			{
				_webAddresses = CreateWebAddressesCollection();
			}
			return _webAddresses;
		}
	}


    protected virtual WebAddressCollection CreateWebAddressesCollection()
    {
        return new WebAddressCollection(this);
    }



	/// <summary>
	/// Lazily created view of this contact's ContactDates rows.
	/// </summary>
	protected ImportantDateCollection _importantDates;
	public virtual ImportantDateCollection ImportantDates
	{
	    get
		{
			if (_importantDates == null)
			{
				_importantDates = CreateImportantDatesCollection();
			}
			return _importantDates;
		}
	}


    protected virtual ImportantDateCollection CreateImportantDatesCollection()
    {
        return new ImportantDateCollection(this);
    }



	/// <summary>
	/// Lazily created view of this contact's ContactDiscussions rows.
	/// </summary>
	protected DiscussionItemCollection _discussionItems;
	public virtual DiscussionItemCollection DiscussionItems
	{
	    get
		{
			if (_discussionItems == null)
			{
				_discussionItems = CreateDiscussionItemsCollection();
			}
			return _discussionItems;
		}
	}


    protected virtual DiscussionItemCollection CreateDiscussionItemsCollection()
    {
        return new DiscussionItemCollection(this);
    }



	/// <summary>
	/// Lazily created view of this contact's ContactHistories rows.
	/// </summary>
	protected ContactHistoryEntryCollection _contactHistoryEntries;
	public virtual ContactHistoryEntryCollection ContactHistoryEntries
	{
	    get
		{
			if (_contactHistoryEntries == null)
			{
				_contactHistoryEntries = CreateContactHistoryEntriesCollection();
			}
			return _contactHistoryEntries;
		}
	}


    protected virtual ContactHistoryEntryCollection CreateContactHistoryEntriesCollection()
    {
        return new ContactHistoryEntryCollection(this);
    }

		

	/// <summary>
	/// Pairs the last name with the expansion flag for grid display and is bound to the LastName
	/// column. Each read builds a new object, so changing it has no effect unless it is assigned
	/// back. Assigning null resets the name to empty and the node to expanded.
	/// </summary>
	[Column("LastName")]
	public virtual NameLevelExpansion NameLevelExpansionCombo {
		get {
			return new NameLevelExpansion(this);		
		}
		set {
			if (value != null) {
				LastName = value.Name;
				IsExpanded = value.IsExpanded;
			} else {
				LastName = string.Empty;
				IsExpanded = true;
			}
		}
	}


	/// <summary>
	/// GetRecordType returns the same number; change both together.
	/// </summary>
	public override int RecordType
	{
		get
		{
			return 47;
		}
	}

	public static int GetRecordType()
	{
		return 47;
	}

	/// <summary>
	/// The setter accepts any collection, but the getter casts ParentCollection to ContactList, so
	/// a parent collection of another type makes reads throw an InvalidCastException.
	/// </summary>
	public virtual ContactList Collection
	{
		get
		{
			return (ContactList)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}

	/// <summary>
	/// Typed view of DatabaseBase; it is null for a record not bound to a database, which is the
	/// case that RemapParentReferences, DeepSearchHelper and the parent lookups test for.
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)DatabaseBase;
		}
	}

	/// <summary>
	/// Decoded again on every read.
	/// </summary>
	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝ");
		}
	}

	/// <summary>
	/// Derived from a fresh NameLevelExpansion, so it follows the stored last name.
	/// </summary>
	public override string RecordDisplayName
	{
		get
		{
			return NameLevelExpansionCombo.Name;
		}
	}


	public class ContactPlaceholder
	{
	}

	/// <summary>
	/// Hands the expansion flag, the last name and the record itself to GridRecord at construction,
	/// so the object reflects the contact only as it was when created.
	/// </summary>
	public class NameLevelExpansion : DataRecord.GridRecord { 
		public NameLevelExpansion(ContactEntity item) : base(item.IsExpanded, item.LastName, item) {
			
		}
	}


	/// <summary>
	/// Binds the ProjectContacts table to one owning contact. Selection filters on ContactId
	/// against the owner's RecordId, and association stamps the owner's ContactId onto the child.
	/// </summary>
	public class ProjectContactCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public ProjectContactCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.ProjectContacts;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			ProjectContactRecord child = (ProjectContactRecord)item;
			child.ContactId = m_owner.ContactId;
			// The cache is cleared after the child's link is set, so the next read re-selects and
			// includes the newly associated record.
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the Resources table to the owner by ContactId, the same link RemapParentReferences and
	/// DeepSearchHelper follow.
	/// </summary>
	public class WorkResourceCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public WorkResourceCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.Resources;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			Resource child = (Resource)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the TaskContacts table to the owner by ContactId; this table is not covered by the
	/// deep copy or the deep search.
	/// </summary>
	public class TaskContactCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public TaskContactCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.TaskContacts;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			TaskContactRecord child = (TaskContactRecord)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// The only collection keyed on ParentContactId. It lists the owner's child contacts, and
	/// associating a contact makes it a child of the owner.
	/// </summary>
	public class ChildContactCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public ChildContactCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ParentContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.Contacts;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			Contact child = (Contact)item;
			// Only the parent link is changed here; the child keeps its own ContactId.
			child.ParentContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the Addresses table to the owner by ContactId.
	/// </summary>
	public class AddressCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public AddressCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.Addresses;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			AddressRecord child = (AddressRecord)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the EmailAddresses table to the owner by ContactId.
	/// </summary>
	public class EmailAddressCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public EmailAddressCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.EmailAddresses;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			EmailAddressRecord child = (EmailAddressRecord)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the PhoneNumbers table to the owner by ContactId.
	/// </summary>
	public class PhoneNumberCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public PhoneNumberCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.PhoneNumbers;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			PhoneNumber child = (PhoneNumber)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the WebSites table to the owner; its records are cast to ResultRecord when associated,
	/// so any other record type throws an InvalidCastException.
	/// </summary>
	public class WebAddressCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public WebAddressCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.WebSites;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			ResultRecord child = (ResultRecord)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the ContactDates table to the owner; records are cast to ContactRecordClone when
	/// associated.
	/// </summary>
	public class ImportantDateCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public ImportantDateCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.ContactDates;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			ContactRecordClone child = (ContactRecordClone)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the ContactDiscussions table to the owner; records are cast to DataRowRecordView when
	/// associated.
	/// </summary>
	public class DiscussionItemCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public DiscussionItemCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.ContactDiscussions;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			DataRowRecordView child = (DataRowRecordView)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}


	/// <summary>
	/// Binds the ContactHistories table to the owner by ContactId, matching the last block of the
	/// deep copy and the deep search.
	/// </summary>
	public class ContactHistoryEntryCollection : RecordCollection
	{
		private ProjectDataSet m_database;
		private ContactEntity m_owner;

		public ContactHistoryEntryCollection(ContactEntity owner)
		{
			m_database = owner.Database;
			m_owner = owner;
		}

		public override RecordSelectCriteria GetSelectCriteria()
		{
			RecordSelectCriteria searchCriteria = new RecordSelectCriteria(true);
			searchCriteria.AddRecordIdFilter("ContactId", RecordFilterOperator.Equal, m_owner.RecordId);
			return searchCriteria;
		}

		public override IRecordTable GetTable()
		{
			return m_database.ContactHistories;
		}

		protected override void AssociateRecord(DataRecord item)
		{
			ContactHistoryEntry child = (ContactHistoryEntry)item;
			child.ContactId = m_owner.ContactId;
			InvalidateCache();
		}
	}
}
