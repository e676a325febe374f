/*
 * LabelledRecord is a row in the project's Labels table whose columns 0, 1 and 2 hold LabelId,
 * Name and LabelDataId. Every constructor leaves a valid LabelId, generating a new Guid when the
 * row has none. LabelDataId links to a ColorRecord in the LabelData table, looked up through a
 * one-entry cache; deep copies clone that colour record, and clearing the link deletes it.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Data;
using Dalriza.Record;

public class LabelledRecord : ScheduleRecordBase
{
	public class LabelledRecordState
	{
	}

	/// <summary>
	/// The last ColorRecord found and the LabelDataId it was found for; GetLabelDataRecordCached
	/// compares the current id against cachedLabelDataId before reusing the record.
	/// </summary>
	private ColorRecord cachedLabelDataRecord;

	private object cachedLabelDataId;

	/// <summary>
	/// Labels.InitializeRecord fills the fields first, so a valid id it supplies is kept and only a
	/// missing or invalid one is replaced.
	/// </summary>
	public LabelledRecord(ProjectDataSet database)
	{
		database.Labels.InitializeRecord(this);
		if (!DataRecord.IsValidId(LabelId))
		{
			LabelId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// The source must belong to a database because Labels.CopyRecord does the copying; a source
	/// with no database raises ArgumentException.
	/// </summary>
	public LabelledRecord(LabelledRecord record)
	{
		ProjectDataSet database = record.Database;
		if (database != null)
		{
			database.Labels.CopyRecord(record, this);
			if (!DataRecord.IsValidId(LabelId))
			{
				LabelId = Guid.NewGuid();
			}
			return;
		}
		throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
	}

	public LabelledRecord(DataRowView dataRowView, DataViewRecordList schemaProvider)
		: base(dataRowView, schemaProvider)
	{
		if (!DataRecord.IsValidId(LabelId))
		{
			LabelId = Guid.NewGuid();
		}
	}

	public LabelledRecord(DataRow dataRow)
		: base(dataRow)
	{
		if (!DataRecord.IsValidId(LabelId))
		{
			LabelId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// The copy goes through the ColoredLabelRecord copy constructor, so this instance must be a
	/// ColoredLabelRecord for the cast to succeed.
	/// </summary>
	public override DataRecord CopyShallow()
	{
		return new ColoredLabelRecord((ColoredLabelRecord)this);
	}

	/// <summary>
	/// A null table is replaced by a new Hashtable, which is then passed down so nested copies
	/// share one table of already-copied records.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable copiedRecordTable)
	{
		if (copiedRecordTable == null)
		{
			copiedRecordTable = new Hashtable();
		}
		DataRecord fqRecord = CopyShallow();
		CopyDeepRelatedRecords((ColoredLabelRecord)fqRecord, copiedRecordTable);
		return fqRecord;
	}

	/// <summary>
	/// This fills in defaults before searching. A missing display-name field becomes
	/// RecordDisplayName, which is empty for this class, and both icons default to this record. The
	/// related type name is always overwritten with RecordTypeDisplayName, whatever the caller
	/// passed.
	/// </summary>
	public override void PerformSearch(SearchContext searchContext, ArrayList viewRecordDataSetMapArrayList, string recordDisplayNameFieldName, string relatedRecordTypeDisplayName, string firstRelatedRecordDisplayNameFieldName, object relatedRecordIconObject, object recordIconObject, object relatedRecordTagObject)
	{
		if (recordDisplayNameFieldName == null)
		{
			recordDisplayNameFieldName = RecordDisplayName;
		}
		relatedRecordTypeDisplayName = RecordTypeDisplayName;
		if (recordIconObject == null)
		{
			recordIconObject = this;
		}
		if (relatedRecordIconObject == null)
		{
			relatedRecordIconObject = this;
		}
		base.PerformSearch(searchContext, viewRecordDataSetMapArrayList, recordDisplayNameFieldName, relatedRecordTypeDisplayName, firstRelatedRecordDisplayNameFieldName, relatedRecordIconObject, recordIconObject, relatedRecordTagObject);
	}

	public static ColoredLabelRecord LoadById(ProjectDataSet database, Guid labelId)
	{
		return database.Labels.FindById(labelId);
	}

	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria recordSelectCriteria)
	{
		return database.Labels.SelectBase(recordSelectCriteria);
	}

	public override PropertyInfo GetProperty(string propertyName)
	{
		return Database.Labels.GetPropertyInfo(propertyName);
	}

	public override PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return Database.Labels.GetPropertyInfos(propertyNames);
	}

	/// <summary>
	/// This reads one column, named by StringDecoder.Decode, and turns DBNull into null so callers
	/// can test it with a plain null check.
	/// </summary>
	public static object ReadNullableValue(DataRow dataRow)
	{
		object obj = dataRow[StringDecoder.Decode("ᒵᓊᓋᓎᓕᒲᓍ")];
		if (obj is DBNull)
		{
			return null;
		}
		return obj;
	}

	/// <summary>
	/// The same read as ReadNullableValue, but for a chosen row version; for example, Original
	/// gives the value as it was before the current edit.
	/// </summary>
	public static object ReadNullableVersionedValue(DataRow dataRow, DataRowVersion dataRowVersion)
	{
		object obj = dataRow[StringDecoder.Decode("ᒵᓊᓋᓎᓕᒲᓍ"), dataRowVersion];
		if (obj is DBNull)
		{
			return null;
		}
		return obj;
	}

	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList(new string[2]
		{
			StringDecoder.Decode("ᒵᓊᓋᓎᓕᒲᓍ"),
			StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ")
		});
	}

	/// <summary>
	/// The copy gets its own deep copy of the colour record, and its LabelDataId is pointed at that
	/// copy's id. Nothing is copied when there is no database or the link id is invalid.
	/// </summary>
	private void CopyDeepRelatedRecords(ColoredLabelRecord newRecord, Hashtable copiedRecordTable)
	{
		ProjectDataSet database = Database;
		if (database != null && DataRecord.IsValidId(LabelDataId))
		{
			DataRecord labelDataRecord = LabelDataRecord;
			DataRecord fqRecord = labelDataRecord.CopyDeep(copiedRecordTable);
			newRecord.LabelDataId = (Guid)fqRecord.RecordId;
		}
	}

	protected override void DeepSearchHelper(SearchContext searchContext, string parentRelatedRecordTypeDisplayName, object parentRelatedRecordName, object parentRelatedRecordTag)
	{
	}

	/// <summary>
	/// The owning ProjectDataSet is found in the DataSet's ExtendedProperties; with no DataSet or
	/// no entry, no table is bound.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (database != null)
			{
				SetDatabaseTable(database.Labels);
			}
		}
	}

	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return LabelId;
		}
		set
		{
			LabelId = (Guid)value;
		}
	}

	[Column("LabelId")]
	[FieldName("LabelId")]
	public virtual Guid LabelId
	{
		// Anything stored that is not a Guid, such as DBNull, reads back as Guid.Empty.
		get
		{
			object value = this[0];
			return value is Guid ? (Guid)value : Guid.Empty;
		}
		set
		{
			// Values that DataRecord.IsValidId rejects are stored as DBNull rather than as a Guid.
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

	[Column("Name")]
	[SearchableField("Name", SearchableFieldType.Text)]
	[FieldName("Name")]
	public virtual string Name
	{
		get
		{
			return ScheduleRecordBase.ValueOrDefault(this[1], string.Empty);
		}
		set
		{
			this[1] = value;
		}
	}

	[Column("LabelDataId")]
	[FieldName("LabelDataId")]
	public virtual Guid LabelDataId
	{
		get
		{
			object value = this[2];
			return value is Guid ? (Guid)value : Guid.Empty;
		}
		// An invalid value clears the column to DBNull and deletes the colour record that was
		// linked. That record is fetched before the column is cleared because afterwards the
		// cached lookup would read Guid.Empty and miss it.
		set
		{
			if (DataRecord.IsValidId(value))
			{
				this[2] = value;
				return;
			}
			DataRecord labelDataRecord = GetLabelDataRecordCached();
			this[2] = DBNull.Value;
			if (labelDataRecord != null)
			{
				labelDataRecord.DeleteRecord(false, true);
			}
		}
	}

	/// <summary>
	/// A hit needs both a cached record and an equal id. A null lookup result is never treated as a
	/// hit, so a missing record is looked up again on every call. With no database, a changed id
	/// returns null.
	/// </summary>
	protected ColorRecord GetLabelDataRecordCached()
	{
		object obj = LabelDataId;
		if (cachedLabelDataRecord != null)
		{
			if (obj != null && obj.Equals(cachedLabelDataId))
			{
				return cachedLabelDataRecord;
			}
			cachedLabelDataRecord = null;
			cachedLabelDataId = obj;
		}
		ProjectDataSet database = Database;
		if (database != null)
		{
			cachedLabelDataRecord = database.LabelData.FindById(obj);
			cachedLabelDataId = obj;
		}
		return cachedLabelDataRecord;
	}

	public virtual ColorRecord LabelDataRecord
	{
		get
		{
			return GetLabelDataRecordCached();
		}
		// A null value is ignored and leaves the current link untouched; otherwise the value's
		// RecordId must be a Guid for the cast.
		set
		{
			if (value != null)
			{
				LabelDataId = (Guid)value.RecordId;
			}
		}
	}

	/// <summary>
	/// RecordType and GetRecordType return the same constant, so the instance and static checks
	/// agree.
	/// </summary>
	public override int RecordType => 26;

	public static int GetRecordType()
	{
		return 26;
	}

	public virtual LabelDataListView Collection
	{
		get
		{
			return (LabelDataListView)(object)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}

	/// <summary>
	/// This is DatabaseBase cast to ProjectDataSet; the copy constructor and CopyDeepRelatedRecords
	/// test it for null before use.
	/// </summary>
	public virtual ProjectDataSet Database => (ProjectDataSet)(object)DatabaseBase;

	public override string RecordTypeDisplayName => StringDecoder.Decode("ᒵᓊᓋᓎᓕᒻᓎᓌᓘᓛᓍ");

	public override string RecordDisplayName => string.Empty;
}
