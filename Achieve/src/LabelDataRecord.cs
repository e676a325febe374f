using System; 
using System.Data; 
using System.Data.OleDb; 
using System.Reflection; 
using System.Collections; 
using Exception = System.Exception; 
using Enum = System.Enum; 
using Dalriza.Record; 

/// <summary>
/// A record type that represents data stored in the LabelData table in its associated database.
/// </summary>
public class LabelDataRecord : ScheduleRecordBase
{

	/// <summary>
	/// Initializes a new instance of this record type.
	/// </summary>
	/// <param name="database">The database containing the LabelData table that this record should treated as belonging to.</param>
	public LabelDataRecord(ProjectDataSet database)
	{
		// The table fills this record's fields first, so any identifier it supplies is kept; a new
		// Guid is assigned only when none was set.
		database.LabelData.InitializeRecord(this);
		if ( !DataRecord.IsValidId(LabelDataId) )
		{
			LabelDataId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Initializes a new instance of this record type as a copy of an existing record.
	/// </summary>
	/// <param name="record">The record to copy data from.</param>
	public LabelDataRecord(LabelDataRecord record)
	{
		// Database is only null if the record was created with the default constructor and
		// was never assigned one.
		ProjectDataSet database = record.Database;
		// Copying needs the source's table to initialise the new record, so a source without a
		// database cannot be copied.
		if ( database == null )
		{
			throw new System.ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
		database.LabelData.CopyRecord(record, this);
		// If the source had no identifier, the copy gets a fresh Guid rather than staying empty.
		if ( !DataRecord.IsValidId(LabelDataId) )
		{
			LabelDataId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Initializes a new instance of this record type from the specified DataRowView and record
	/// collection.
	/// </summary>
	/// <param name="dataRowView">The underlying DataRowView object for the new record being constructed.</param>
	/// <param name="collection">The collection that the new record is associated with.</param>
	public LabelDataRecord(System.Data.DataRowView dataRowView, DataViewRecordList collection)
		: base(dataRowView, collection)
	{
		// Rows loaded without a LabelDataId get a new Guid here, which writes into the row itself.
		if ( !DataRecord.IsValidId(LabelDataId) )
		{
			LabelDataId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Initializes a new instance of this record type from the specified database DataRow
	/// object and ignoring all relationships maintained by a DataSet.
	/// </summary>
	/// <param name="dataRow">The DataRow used to initialize the new record instance.</param>
	public LabelDataRecord(System.Data.DataRow dataRow)
		: base(dataRow)
	{
		// A bare DataRow without an identifier is given a new Guid as well.
		if ( !DataRecord.IsValidId(LabelDataId) )
		{
			LabelDataId = System.Guid.NewGuid();
		}
	}

	/// <summary>
	/// Creates a DataRow-free copy of a specified record.
	/// </summary>
	/// <returns>
	/// A DataRow-free copy of a specified record.
	/// </returns>
	public override DataRecord CopyShallow()
	{
		// The copy is built through the copy constructor, so it throws when this record has no
		// database.
		return new ColorRecord((ColorRecord)this);
	}

	/// <summary>
	/// Creates a DataRow-free copy of a specified record, together with appropriate 
	/// copies of all associated records.
	/// </summary>
	/// <returns>
	/// A completed copy of a specified record.
	/// </returns>
	public override DataRecord CopyDeep(System.Collections.Hashtable existingCopies)
	{
		// Callers may pass null to start a fresh copy map; passing the same map through nested
		// copies lets records already copied be reused.
		if ( existingCopies == null )
		{
			existingCopies = new System.Collections.Hashtable();
		}

		// Start with a shallow copy.
		DataRecord newRecord = CopyShallow();

		// Perform a deep copy.
		PopulateDeep((ColorRecord)newRecord, existingCopies);

		return newRecord;
	}

	/// <summary>
	/// Searches this record manually for a specified string.
	/// </summary>
	/// <remarks>
	/// A record can only participate in a deep search if one or more strings in one or more
	/// of its associated records contains the specified string.  As such, participation in
	/// the deep search depends on what types of join records this record type maintains, if
	/// any.
	/// <br/>
	/// All record types have some way of participating in a deep search, usually through an
	/// associated join record table, but may have other ways as well.
	/// </remarks>
	public override void PerformSearch(SearchContext searcher, System.Collections.ArrayList matches, string recordStringField, string recordTypeStringField, string parentStringField, object recordRowId, object parentRowId, object evaluation)
	{
		if ( recordStringField == null )
		{
			recordStringField = RecordDisplayName;
		}
		// The type name is always overwritten, while the record name and row identifiers are only
		// defaulted when the caller left them null.
		recordTypeStringField = RecordTypeDisplayName;
		if ( parentRowId == null )
		{
			// With no parent given, this record stands as its own parent in the search results.
			parentRowId = this;
		}
		if ( recordRowId == null )
		{
			recordRowId = this;
		}
		base.PerformSearch(searcher, matches, recordStringField, recordTypeStringField, parentStringField, recordRowId, parentRowId, evaluation);
	}

	/// <summary>
	/// Returns the LabelData record with the specified LabelDataId from a specified database.
	/// </summary>
	/// <param name="database">The database the record is to come from.</param>
	/// <param name="labelDataId">The LabelDataId of the desired record.</param>
	/// <returns>The LabelData record with the specified LabelDataId from the specified database.</returns>
	public static ColorRecord LoadById(ProjectDataSet database, System.Guid labelDataId)
	{
		return database.LabelData.FindById(labelDataId);
	}

	/// <summary>
	/// Returns a collection of LabelData records from a specified database that match
	/// a specified RecordSelectCriteria.
	/// </summary>
	/// <param name="database">The database the records are to come from.</param>
	/// <param name="criteria">The criteria the records must match.</param>
	/// <returns>A collection of LabelData records from the specified database that match a specified RecordSelectCriteria.</returns>
	public static System.Collections.ArrayList LoadByCriteria(ProjectDataSet database, Dalriza.Record.RecordSelectCriteria criteria)
	{
		return database.LabelData.SelectBase(criteria);
	}

	/// <summary>
	/// Returns the property of this record type with the specified name.
	/// </summary>
	public override System.Reflection.PropertyInfo GetProperty(string propertyName)
	{
		ProjectDataSet database = Database;
		// The lookup assumes Database is set; a record with no database makes this throw.
		return database.LabelData.GetPropertyInfo(propertyName);
	}

	/// <summary>
	/// Returns the properties of this record type with the specified names.
	/// </summary>
	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return Database.LabelData.GetPropertyInfos(propertyNames);
	}

	/// <summary>
	/// Returns a specific field value from a specified DataRow.  If the field is DBNull,
	/// null is returned instead.
	/// </summary>
	/// <returns>The specific field value from the DataRow.</returns>
	public static object ReadNullableValue(System.Data.DataRow dataRow)
	{
		object result = dataRow[StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ")];
		// DBNull is turned into null so callers can test the identifier with a plain null check.
		if ( result is System.DBNull )
		{
			return null;
		}
		else
		{
			return result;
		}
	}

	/// <summary>
	/// Returns a specific field value in a specified version from a specified DataRow.  If the
	/// field is DBNull, null is returned instead.
	/// </summary>
	/// <returns>The specific field value from the DataRow.</returns>
	public static object ReadNullableVersionedValue(System.Data.DataRow dataRow, System.Data.DataRowVersion version)
	{
		object result = dataRow[StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"), version];
		if ( result is System.DBNull )
		{
			return null;
		}
		else
		{
			return result;
		}
	}

	/// <summary>
	/// Returns an ArrayList of strings that should evaluate to unique key within the
	/// appropriate context.
	/// </summary>
	protected override System.Collections.ArrayList GetIDFieldNames()
	{
		// Label data is keyed by one field only.
		string[] fieldNames = new string[1];
		fieldNames[0] = StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ");
		return new System.Collections.ArrayList(fieldNames);
	}

	/// <summary>
	/// Performs checks for all consistency rules concerning this record.
	/// </summary>
	public override void PerformMergeConsistencyCheck()
	{
		base.PerformMergeConsistencyCheck();
	}

	/// <summary>
	/// Copies the associated records of this record into a specified record.  Label data has none.
	/// </summary>
	/// <param name="destinationRecord">The record to copy data to.</param>
	private void PopulateDeep(ColorRecord destinationRecord, System.Collections.Hashtable existingCopies)
	{
		// Label data has no associated records, so nothing is copied.
		ProjectDataSet database = Database;
	}

	/// <summary>
	/// Performs a recursive search on all records in the database which are associated with the current record.
	/// </summary>
	protected override  void DeepSearchHelper(SearchContext searcher, string parentStringField, object recordRowId, object parentRowId)
	{
		// Label data has no associated records, so a deep search finds nothing further here.
		ProjectDataSet database = Database;
	}

	/// <summary>
	/// Initializes the underlying DatabaseTable object for this record to a DatabaseTable
	/// from the Database on the underlying DataSet object for this record.
	/// </summary>
	protected override  void InitializeDatabaseTable()
	{
		System.Data.DataSet dataSet = DataSet;
		// A record not yet attached to a DataSet, or whose DataSet carries no database entry,
		// keeps its current table.
		if ( dataSet != null )
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if ( database != null )
			{
				SetDatabaseTable(database.LabelData);
			}
		}
	}

	/// <summary>
	/// Gets or sets the underlying RecordId property of the current Record instance.  When the RecordId
	/// property is set, the LabelDataId property is set.  When the
	/// RecordId property is got, the LabelDataId property is returned.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return LabelDataId;
		}
		set
		{
			LabelDataId = (System.Guid)value;
		}
	}

	/// <summary>
	/// Used to get and set the value of the LabelDataId property of this record.
	/// </summary>
	/// <remarks>
	/// The LabelDataId field contains data of type System.Guid.  Setting it to an
	/// unpopulated value stores DBNull.
	/// </remarks>
	[Column("LabelDataId")]
	[FieldName("LabelDataId")]
	public virtual System.Guid LabelDataId
	{
		get
		{
			// An empty column reads as Guid.Empty.
			return ScheduleRecordBase.ValueOrDefault(this[0], System.Guid.Empty);
		}
		set
		{
			// An unpopulated Guid is stored as DBNull, so reading it back gives Guid.Empty again.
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
	/// Used to get and set the value of the ColorName property of this record.
	/// </summary>
	/// <remarks>
	/// The ColorName field contains data of type System.String.
	/// </remarks>
	[Column("ColorName")]
	[FieldName("ColorName")]
	[SearchableField("ColorName", SearchableFieldType.String)]
	public virtual string ColorName
	{
		get
		{
			// A null column reads as an empty string; the setter stores whatever it is given, null
			// included.
			return ScheduleRecordBase.ValueOrDefault(this[1], string.Empty);
		}
		set
		{
			this[1] = value;
		}
	}

	/// <summary>
	/// Used to get and set the value of the IsHatch property of this record.
	/// </summary>
	/// <remarks>
	/// The IsHatch field contains data of type System.Boolean.
	/// </remarks>
	[Column("IsHatch")]
	[FieldName("IsHatch")]
	public virtual bool IsHatch
	{
		get
		{
			// A missing value reads as false, so a label without the field is drawn unhatched.
			return ScheduleRecordBase.ValueOrDefault(this[2], false);
		}
		set
		{
			this[2] = value;
		}
	}

	/// <summary>
	/// Used to get and set the value of the BackColorName property of this record.
	/// </summary>
	/// <remarks>
	/// The BackColorName field contains data of type System.String.
	/// </remarks>
	[Column("BackColorName")]
	[FieldName("BackColorName")]
	[SearchableField("BackColorName", SearchableFieldType.String)]
	public virtual string BackColorName
	{
		get
		{
			// A null column reads as an empty string.
			return ScheduleRecordBase.ValueOrDefault(this[3], string.Empty);
		}
		set
		{
			this[3] = value;
		}
	}

	/// <summary>
	/// Used to get and set the value of the HatchStyleText property of this record.
	/// </summary>
	/// <remarks>
	/// The HatchStyleText field contains data of type System.String.
	/// </remarks>
	[Column("HatchStyleText")]
	[FieldName("HatchStyleText")]
	[SearchableField("HatchStyleText", SearchableFieldType.String)]
	public virtual string HatchStyleText
	{
		get
		{
			// The hatch style is kept as text; a null column reads as an empty string.
			return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty);
		}
		set
		{
			this[4] = value;
		}
	}
	/// <summary>
	/// Gets the specific RecordType of this Record.  RecordType can be used to determine, at run-time,
	/// what type of record a Record instance is.
	/// </summary>
	public override int RecordType
	{
		get
		{
			// This number must match GetRecordType, which gives the same type code without an
			// instance.
			return 56;
		}
	}

	/// <summary>
	/// Gets the value for the RecordType property for all instances of this class.
	/// </summary>
	/// <returns>
	/// The value for the RecordType property for all instances of this class.
	/// </returns>
	[System.Runtime.CompilerServices.SpecialName]
	public static int GetRecordType()
	{
		// Kept equal to RecordType so the type can be recognised without creating a record.
		return 56;
	}

	/// <summary>
	/// Gets or sets the collection that this Record instance associated with.  Null means no collection.
	/// </summary>
	public virtual DataViewRecordList Collection
	{
		get
		{
			return (DataViewRecordList)ParentCollection;
		}
		set
		{
			ParentCollection = value;
		}
	}

	/// <summary>
	/// Gets the database associated with this Record instance.
	/// </summary>
	public virtual ProjectDataSet Database
	{
		get
		{
			return (ProjectDataSet)DatabaseBase;
		}
	}

	/// <summary>
	/// The text string representing this type of record that should be displayed
	/// by the user interface.
	/// </summary>
	public override string RecordTypeDisplayName
	{
		get
		{
			return StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊ");
		}
	}

	/// <summary>
	/// The text string representing this record that should be displayed
	/// by the user interface.
	/// </summary>
	public override string RecordDisplayName
	{
		get
		{
			// Label data shows no per-record name, so searches report it by type name only.
			return string.Empty;
		}
	}

	public class LabelDataRecordTag
	{
		public LabelDataRecordTag()
		{
		}
	}
}
