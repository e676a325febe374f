using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Dalriza;
using Dalriza.Record;

using Outlook = Microsoft.Office.Interop.Outlook;

public partial class DeletionRecordBase : ScheduleRecordBase
{
	/// Public constructor
	public DeletionRecordBase(ProjectDataSet dal)
	{
		// Registers this record with the deletion table before its key is checked.
		dal.Deletions.InitializeRecord( this );

		// Each deletion is given a Guid key if it has none, so RecordId is usable from
		// construction onward.
		if ( !DataRecord.IsValidId(DeletionId ) ) DeletionId = Guid.NewGuid();
	}

	/// Public copy constructor
	public DeletionRecordBase( DeletionRecordBase recordToCopy )
	{
		// Copying needs the source's database, because the deletion table performs the copy; a
		// source with no database throws.
		ProjectDataSet db = recordToCopy.Database;
		if (db != null)
		{
			db.Deletions.CopyRecord(recordToCopy, this);

			if ( !DataRecord.IsValidId(DeletionId ) ) DeletionId = Guid.NewGuid();
		}
		else
		{
			throw new ArgumentException( StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ") );
		}	
	}

	/// Construct an instance of this recordtype from an existing DataSet
	/// row and de-serializer collection
	public DeletionRecordBase(DataRowView rowView, DataViewRecordList sc)
		: base(rowView, sc)
	{
		if ( !DataRecord.IsValidId(DeletionId ) ) DeletionId = Guid.NewGuid();
	}

	/// Construct a recordtype from an existing DataRow
	public DeletionRecordBase(DataRow primaryRow)
		: base(primaryRow)
	{
		if ( !DataRecord.IsValidId(DeletionId ) ) DeletionId = Guid.NewGuid();
	}

	/// Returns a shallow copy of this record.
	public override DataRecord CopyShallow()
	{
		// The shallow copy goes through the DeletionRecord copy constructor, so the instance must
		// be a DeletionRecord.
		return new DeletionRecord((DeletionRecord) this);
	}

	/// Returns a copy of this record. For documentation on the idTable
	/// parameter, see the documentation for the overriden method.
	public override DataRecord CopyDeep(Hashtable idTable)
	{
		if (idTable == null) idTable = new Hashtable();

		DataRecord copy = this.CopyShallow();
		CopyFields((DeletionRecord) copy, idTable);

		return copy;
	}

	/// Customizes the search process.
	public override void PerformSearch(SearchContext recMgr,
		ArrayList results, string displayName, string typeDisplayName,
		string tooltip, object anchor, object definer, object searchInfo)
	{
		if (displayName == null) displayName = this.RecordDisplayName;
		typeDisplayName = this.RecordTypeDisplayName;
		if (definer == null) definer = this;
		if (anchor == null) anchor = this;
		base.PerformSearch(recMgr, results, displayName, typeDisplayName,
			tooltip, anchor, definer, searchInfo);
	}

	/// Obtain a record instance based on its primary record Id.
	public static DeletionRecord LoadById(ProjectDataSet dal, Guid primaryRowId)
	{
		return dal.Deletions.FindById(primaryRowId);
	}

	/// Selects instances of this record based on the given criteria
	public static ArrayList LoadByCriteria(ProjectDataSet dal, RecordSelectCriteria criteria)
	{
		return dal.Deletions.SelectBase(criteria);
	}

	/// Returns the record property of the specified name.
	public override PropertyInfo GetProperty(string tableFieldName)
	{
		return this.Database.Deletions.GetPropertyInfo(tableFieldName);
	}

	/// Returns record properties for each of the specified names.
	public override PropertyInfo[] GetProperties(params string[] tableFieldName)
	{
		return this.Database.Deletions.GetPropertyInfos(tableFieldName);
	}

	/// Obtains the DeletionId of the record associated with the specified
	/// primary row.
	public static Object ReadNullableValue(DataRow row)
	{
		// A DBNull DeletionId is returned as null.
		Object result = row[StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓘᓗᒲᓍ")];
		if (result is DBNull) return null; else return result;
	}

	/// Obtains the DeletionId of the record associated with the specified
	/// row and data version.
	public static Object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
	{
		Object result = row[StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓘᓗᒲᓍ"), version];
		if (result is DBNull) return null; else return result;
	}

	/// Returns an ArrayList containing the names of the ID fields for
	/// this record. In other words, the list returned by this method
	/// contains the names of all the fields that could be joined on to
	/// relate the rows of tables associated with this record with the
	/// primary table.
	protected override ArrayList GetIDFieldNames()
	{
		// Rows relate to this record through either of the two id fields listed here.
		return new ArrayList(new string[] {StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓘᓗᒲᓍ"), StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒲᓍ")});
	}
}


public partial class DeletionRecordBase
{
	// Copies the fields of this object to the specified other object
	private void CopyFields(DeletionRecord copy, Hashtable idTable)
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
				this.SetDatabaseTable(dal.Deletions);
			}
		}
	}

	#region Properties

	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return this.DeletionId;
		}
		set
		{
			this.DeletionId = (Guid) value;
		}
	}

	[Column("DeletionId")]
	[FieldName("DeletionId")]
	public virtual Guid DeletionId
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[0]);
		}
		set
		{
			// Invalid ids are stored as DBNull rather than as a value.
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

	[Column("RecurrenceId")]
	[FieldName("RecurrenceId")]
	public virtual Guid RecurrenceId
	{
		get
		{
			return ScheduleRecordBase.ToGuid(this[1]);
		}
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[1] = value;
			}
			else
			{
				this[1] = DBNull.Value;
			}
		}
	}

	[FieldName("HasDate")]
	public virtual bool HasDate
	{
		get
		{
			// A DBNull date reads as false, so Date should be read only when HasDate is true.
			return !(this[2] is DBNull);
		}
	}

	[FieldName("Date")]
	[Column("Date")]
	[SearchableField("Date", SearchableFieldType.Display)]
	public virtual DateTime Date
	{
		get
		{
			return ScheduleRecordBase.ToDateTime(this[2]);
		}
		set
		{
			this[2] = value;
		}
	}

	#region RecurrenceRecord
	/// Retrieve recurrence record referenced by this record. Returns null by
	/// default.
	protected RecurrenceOccurrence _recurrenceRecordRef = null;
	protected object _recurrenceRecordRefId = null;

	protected RecurrenceOccurrence LoadRecurrenceRecord()
	{
		object id = this.RecurrenceId;
		// The cached occurrence is reused only while RecurrenceId still equals the id it was
		// loaded for. Otherwise the cache is dropped and the record is looked up again.
		if (_recurrenceRecordRef != null)
		{
			if ( (id != null) && id.Equals(_recurrenceRecordRefId) )
			{
				return _recurrenceRecordRef;
			}
			else
			{
				_recurrenceRecordRef = null;
				_recurrenceRecordRefId = id;
			}
		}

		ProjectDataSet pdb = this.Database;
		// Without a database the lookup is skipped and any earlier cached reference is returned as
		// it stands, which may be null.
		if (pdb != null)
		{
			_recurrenceRecordRef = pdb.Recurrences.FindById(id);
			_recurrenceRecordRefId = id;
		}

		return _recurrenceRecordRef;
	}

	/// <summary>
	/// Recurrence record that this deletion refers to; may be null
	/// </summary>
	public virtual RecurrenceOccurrence RecurrenceRecord
	{
		get
		{
			return LoadRecurrenceRecord();
		}
	}
	#endregion

	public override int RecordType
	{
		get { return DeletionRecordBase.StaticRecordType; }
	}

	/// Uniquely integer-identifies records of this type. Found as the
	/// RecordType property value on record instances.
	public static int StaticRecordType
	{
		// Type code 2 identifies deletion records wherever RecordType is compared.
		get { return 2; }
	}

	public virtual DeletionCollection Collection
	{
		get { return (DeletionCollection) this.ParentCollection; }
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
		get { return StringDecoder.Decode("ᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒭᓎᓕᓎᓝᓒᓘᓗᒻᓎᓌᓘᓛᓍ"); }
	}

	/// Returns the display name for this record.
	public override string RecordDisplayName
	{
		get { return String.Empty; }
	}

	public class DeletionTag
	{
		public DeletionTag()
		{
		}
	}

	#endregion
}
