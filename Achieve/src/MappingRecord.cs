using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Dalriza;
using Dalriza.Record;

using Outlook = Microsoft.Office.Interop.Outlook;

public partial class MappingRecord : ScheduleRecordBase
{
	/// Public constructor
	public MappingRecord(DatabaseContext dal)
	{
		// Registers this record with the mapping table before any field is read, so the MappingID
		// check below sees the stored value.
		((ProjectDataSet)dal).Mappings.InitializeRecord( this );

		// A new record with no key gets a fresh Guid, so every mapping has a usable primary key
		// from construction onward.
		if ( !DataRecord.IsValidId( MappingID ) ) MappingID = Guid.NewGuid();
	}

	/// Public copy constructor
	public MappingRecord( MappingRecord recordToCopy )
	{
		// Copying needs the source record's database, because the mapping table does the field
		// copy; a record with no database cannot be copied and throws instead.
		ProjectDataSet db = recordToCopy.Database;
		if (db != null)
		{
			db.Mappings.CopyRecord( recordToCopy, this );

			// The copy keeps the source key if one was copied, and otherwise receives a new Guid.
			if ( !DataRecord.IsValidId( MappingID ) ) MappingID = Guid.NewGuid();
		}
		else
		{
			throw new ArgumentException( StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ") );
		}	
	}

	/// Construct an instance of this recordtype from an existing DataSet
	/// row and de-serializer collection
	public MappingRecord(DataRowView rowView, DataViewRecordList sc)
		: base(rowView, sc)
	{
		// Rows loaded without a key are given one at once, so RecordId never yields an empty Guid
		// for a loaded row.
		if ( !DataRecord.IsValidId( MappingID ) ) MappingID = Guid.NewGuid();
	}

	/// Construct a recordtype from an existing DataRow
	public MappingRecord(DataRow primaryRow)
		: base(primaryRow)
	{
		if ( !DataRecord.IsValidId( MappingID ) ) MappingID = Guid.NewGuid();
	}

	/// Returns a shallow copy of this record.
	public override DataRecord CopyShallow()
	{
		// The copy is built through the ActionPlanRecord copy constructor, so this cast succeeds
		// only when the runtime instance is of that type.
		return new ActionPlanRecord((ActionPlanRecord) this);
	}

	/// Returns a copy of this record. For documentation on the idTable
	/// parameter, see the documentation for the overriden method.
	public override DataRecord CopyDeep(Hashtable idTable)
	{
		// A null id table is replaced with an empty one so CopyFields can always record id
		// mappings.
		if (idTable == null) idTable = new Hashtable();

		DataRecord copy = this.CopyShallow();
		CopyFields((ActionPlanRecord) copy, idTable);

		return copy;
	}

	/// Customizes the search process.
	public override void PerformSearch(SearchContext recMgr,
		ArrayList results, string displayName, string typeDisplayName,
		string tooltip, object anchor, object definer, object searchInfo)
	{
		if (displayName == null) displayName = this.RecordDisplayName;
		// The type display name is always overwritten, while the other arguments keep any value
		// supplied by the caller.
		typeDisplayName = this.RecordTypeDisplayName;
		if (definer == null) definer = this;
		if (anchor == null) anchor = this;
		base.PerformSearch(recMgr, results, displayName, typeDisplayName,
			tooltip, anchor, definer, searchInfo);
	}

	/// Obtain a record instance based on its primary record Id.
	public static ActionPlanRecord LoadById(ProjectDataSet dal, Guid primaryRowId)
	{
		return dal.Mappings.FindById(primaryRowId);
	}

	/// Selects instances of this record based on the given criteria
	public static ArrayList LoadByCriteria(ProjectDataSet dal, RecordSelectCriteria criteria)
	{
		return dal.Mappings.SelectBase(criteria);
	}

	/// Returns the record property of the specified name.
	public override PropertyInfo GetProperty(string tableFieldName)
	{
		ProjectDataSet db = this.Database;
		// Property lookup is delegated to the mapping table, so this record must belong to a
		// database; with a null Database the cast result is null and the call throws.
		return db.Mappings.GetPropertyInfo(tableFieldName);
	}

	/// Returns record properties for each of the specified names.
	public override PropertyInfo[] GetProperties(params string[] tableFieldName)
	{
		return this.Database.Mappings.GetPropertyInfos(tableFieldName);
	}

	/// Obtains the MappingID of the record associated with the specified
	/// primary row.
	public static Object ReadNullableValue(DataRow row)
	{
		// A DBNull key is returned as null so callers can test it with a plain null check.
		Object result = row[StringDecoder.Decode("ᒶᓊᓙᓙᓒᓗᓐᒲᒭ")];
		if (result is DBNull) return null; else return result;
	}

	/// Obtains the MappingID of the record associated with the specified
	/// row and data version.
	public static Object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
	{
		Object result = row[StringDecoder.Decode("ᒶᓊᓙᓙᓒᓗᓐᒲᒭ"), version];
		if (result is DBNull) return null; else return result;
	}

	/// Returns an ArrayList containing the names of the ID fields for
	/// this record. In other words, the list returned by this method
	/// contains the names of all the fields that could be joined on to
	/// relate the rows of tables associated with this record with the
	/// primary table.
	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList(new string[] {StringDecoder.Decode("ᒶᓊᓙᓙᓒᓗᓐᒲᒭ")});
	}

	public override void PerformMergeConsistencyCheck()
	{
		base.PerformMergeConsistencyCheck();
	}
}


public partial class MappingRecord
{
	// Copies the fields of this object to the specified other object
	private void CopyFields(ActionPlanRecord copy, Hashtable idTable)
	{
	}


	/// Initializes the database table of this object from data in the
	/// dataset.
	protected override void InitializeDatabaseTable()
	{
		DataSet ds = this.DataSet;
		if (ds != null)
		{
			ProjectDataSet dal = (ProjectDataSet)ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (dal != null)
			{
				this.SetDatabaseTable(dal.Mappings);
			}
		}
	}

	#region Properties

	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return this.MappingID;
		}
		set
		{
			this.MappingID = (Guid) value;
		}
	}

	[FieldName("MappingID")]
	[Column("MappingID")]
	public virtual Guid MappingID
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[0]);
		}
		set
		{
			// Invalid ids are stored as DBNull rather than kept as values, which keeps the key
			// column null instead of holding a placeholder.
			if (DataRecord.IsValidId(value))
			{
				this[0] = value;
			}
			else
			{
				this[0] = DBNull.Value;
			}
		}
	}

	[FieldName("PIProject")]
	[Column("PIProject")]
	public virtual bool PIProject
	{
		get
		{
			// A null column reads as false.
			return ScheduleRecordBase.ValueOrDefault(this[1], false);
		}
		set
		{
			this[1] = value;
		}
	}

	[Column("ActiveSyncID")]
	[FieldName("ActiveSyncID")]
	public virtual Guid ActiveSyncID
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[2]);
		}
		set
		{
			// Guid.Empty is stored as DBNull so an unset link is a real null in the row, and the
			// getter reads it back through ScheduleRecordBase.ToGuid.
			Guid emptyId = Guid.Empty;
			if (emptyId.Equals(value))
			{
				this[2] = DBNull.Value;
			}
			else
			{
				this[2] = value;
			}
		}
	}

	[FieldName("APId")]
	[Column("APId")]
	public virtual Guid APId
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[3]);
		}
		set
		{
			Guid emptyId = Guid.Empty;
			if (emptyId.Equals(value))
			{
				this[3] = DBNull.Value;
			}
			else
			{
				this[3] = value;
			}
		}
	}

	[FieldName("DeletedInPI")]
	[Column("DeletedInPI")]
	public virtual bool DeletedInPI
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[4], false);
		}
		set
		{
			this[4] = value;
		}
	}

	public override int RecordType
	{
		// Type code 69 identifies mapping records wherever RecordType is compared.
		get { return MappingRecord.StaticRecordType; }
	}

	/// Uniquely integer-identifies records of this type. Found as the
	/// RecordType property value on record instances.
	public static int StaticRecordType
	{
		get { return 69; }
	}

	public virtual MappingCollection Collection
	{
		get { return (MappingCollection) this.ParentCollection; }
		set { this.ParentCollection = value; }
	}

	/// Return database containing this record.
	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet) this.DatabaseBase; }
	}

	/// Returns the display name for this record type.
	public override string RecordTypeDisplayName
	{
		get { return StringDecoder.Decode("ᒪᓌᓝᓒᓟᓎᒼᓢᓗᓌᒲᒭᒶᓊᓙᒮᓗᓝᓛᓢ"); }
	}

	/// Returns the display name for this record.
	public override string RecordDisplayName
	{
		// Mapping records have no display name of their own; searches that supply no name show an
		// empty string.
		get { return String.Empty; }
	}

	public class MappingTag
	{
		public MappingTag()
		{
		}
	}

	#endregion
}
