/*
 * Wraps one row of the ProjectWorkResources table as a typed record, reading and writing its
 * columns by position. Every constructor ends by giving the record a new Guid when AssociationId
 * holds no valid id, so a row always gets a key, even one loaded without it. Static helpers look
 * records up through the same table and read the key column straight from a DataRow. The master
 * project is found from ProjectId and cached together with the key it was found for.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using System.Data.SqlClient;
using Dalriza;
using Dalriza.Record;

public class AssociationRecord : ScheduleRecordBase
{
	/// <summary>
	/// The table fills the new record first; a new Guid is assigned only if that leaves
	/// AssociationId invalid.
	/// </summary>
	public AssociationRecord(ProjectDataSet database)
	{
		database.ProjectWorkResources.InitializeRecord(this);
		if (!DataRecord.IsValidId(AssociationId))
			AssociationId = Guid.NewGuid();
	}


	/// <summary>
	/// Copies through the source record's table, so a source without a database throws
	/// ArgumentException; a new Guid is assigned only if the copied values leave no valid id.
	/// </summary>
	public AssociationRecord(AssociationRecord record)
	{
		ProjectDataSet database = record.Database;
		if (database != null)
		{
			database.ProjectWorkResources.CopyRecord(record, this);
			if (!DataRecord.IsValidId(AssociationId))
				AssociationId = Guid.NewGuid();
		}
		else
		{
			throw new ArgumentException("Messages.CanNotCopyWithoutDatabase");
		}
	}


	/// <summary>
	/// Wrapping an existing row writes a new Guid into its first column when that column holds no
	/// valid id.
	/// </summary>
	public AssociationRecord(DataRowView view, DataViewRecordList recordCollection) : base(view, recordCollection)
	{
		if (!DataRecord.IsValidId(AssociationId))
			AssociationId = Guid.NewGuid();
	}

	public AssociationRecord(DataRow row) : base(row)
	{
		if (!DataRecord.IsValidId(AssociationId))
			AssociationId = Guid.NewGuid();
	}


	public override DataRecord CopyShallow()
	{
		return new SortableAssociationRecord((SortableAssociationRecord) this);
	}


	/// <summary>
	/// A null visitedRecords is replaced by a new Hashtable, so callers may pass null; the shallow
	/// copy is made first and then handed with that table to the private CopyDeep.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable visitedRecords)
	{
		if (visitedRecords == null)
			visitedRecords = new Hashtable();

		DataRecord newRecord = CopyShallow();
		CopyDeep((SortableAssociationRecord) newRecord, visitedRecords);
		return newRecord;
	}



	/// <summary>
	/// Null display name and null data slots default to RecordDisplayName and this record, but the
	/// type name is always replaced by RecordTypeDisplayName whatever the caller passed;
	/// defaultData3 goes through unchanged.
	/// </summary>
	public override void PerformSearch(SearchContext searchData, ArrayList displayData, string defaultDisplayName, string defaultTypeName, string defaultSubType, object defaultData, object defaultData2, object defaultData3)
	{
		if (defaultDisplayName == null)
			defaultDisplayName = RecordDisplayName;
		defaultTypeName = RecordTypeDisplayName;
		if (defaultData2 == null)
			defaultData2 = this;
		if (defaultData == null)
			defaultData = this;

		base.PerformSearch(searchData, displayData, defaultDisplayName, defaultTypeName, defaultSubType, defaultData, defaultData2, defaultData3);
	}


	public static SortableAssociationRecord LoadById(ProjectDataSet database, Guid recordId)
	{
		return database.ProjectWorkResources.FindById(recordId);
	}


	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		return database.ProjectWorkResources.SelectBase(selectCriteria);
	}


	/// <summary>
	/// Property metadata comes from the table, not from reflection on this type.
	/// </summary>
	public override System.Reflection.PropertyInfo GetProperty(string propertyName)
	{
		return Database.ProjectWorkResources.GetPropertyInfo(propertyName);
	}

	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return Database.ProjectWorkResources.GetPropertyInfos(propertyNames);
	}


	/// <summary>
	/// Reads the column that GetIDFieldNames lists first, turning DBNull into null.
	/// </summary>
	public static object ReadNullableValue(DataRow row)
	{
		object result = row[StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ")];
		if (result is DBNull)
			return null;
		return result;
	}


	/// <summary>
	/// Same read for a chosen DataRowVersion, for example Original to get the value from before an
	/// edit.
	/// </summary>
	public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
	{
		object result = row[StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ"), version];
		if (result is DBNull)
			return null;
		return result;
	}


	protected override ArrayList GetIDFieldNames()
	{
		string[] keyNames = {StringDecoder.Decode("ᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒲᓍ"), StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ")};
		return new ArrayList(keyNames);
	}


	private void CopyDeep(SortableAssociationRecord orig, Hashtable visitedRecords)
	{
	}


	/// <summary>
	/// The ProjectDataSet is found under the "Database" key of the DataSet's ExtendedProperties;
	/// with no DataSet or no entry, no table is set and nothing is reported.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet dbSet = DataSet;
		if (dbSet != null)
		{
			ProjectDataSet database = (ProjectDataSet) dbSet.ExtendedProperties["Database"];
			if (database != null)
			{
				SetDatabaseTable(database.ProjectWorkResources);
			}
		}
	}


	/// <summary>
	/// The setter unboxes to Guid, so any value that is not a boxed Guid throws.
	/// </summary>
	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return AssociationId;
		}
		set
		{
			AssociationId = (Guid) value;
		}
	}


	[FieldNameAttribute("AssociationId")]
	[ColumnAttribute("AssociationId")]
	public virtual Guid AssociationId
	{
		get
		{
			return ToGuid(this[0]);
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[0] = value;
			else
				this[0] = System.DBNull.Value;
		}
	}


	[FieldNameAttribute("ProjectId")]
	[ColumnAttribute("ProjectId")]
	public virtual Guid ProjectId
	{
		get
		{
			return ToGuid(this[1]);
		}
		set
		{
			if (DataRecord.IsValidId(value))
				this[1] = value;
			else
				this[1] = System.DBNull.Value;
		}
	}


	[ColumnAttribute("ResourceId")]
	[FieldNameAttribute("ResourceId")]
	public virtual Guid ResourceId
	{
		get
		{
			return ToGuid(this[2]);
		}
		set
		{
			// Only Guid.Empty is stored as DBNull here; any other Guid is written as given.
			if (Guid.Empty.Equals(value))
				this[2] = System.DBNull.Value;
			else
				this[2] = value;
		}
	}


	[FieldNameAttribute("Assignment")]
	[ColumnAttribute("Assignment")]
	public virtual int Assignment
	{
		get
		{
			// A DBNull column reads as 0.
			return ValueOrDefault(this[3], 0);
		}
		set
		{
			this[3] = value;
		}
	}


	[ColumnAttribute("Constrained")]
	[FieldNameAttribute("Constrained")]
	public virtual bool Constrained
	{
		get
		{
			return ValueOrDefault(this[4], false);
		}
		set
		{
			this[4] = value;
		}
	}


	[FieldNameAttribute("HasStartDate")]
	public virtual bool HasStartDate
	{
		get
		{
			// Tests the same column StartDate reads; StartDate and EndDate have no setters in this
			// class.
			return !(this[5] is DBNull);
		}
	}


	[SearchableField("StartDate", SearchableFieldType.Date)]
	[FieldNameAttribute("StartDate")]
	[ColumnAttribute("StartDate")]
	public virtual DateTime StartDate
	{
		get
		{
			return ToDateTime(this[5]);
		}
	}


	[FieldNameAttribute("HasEndDate")]
	public virtual bool HasEndDate
	{
		get
		{
			return !(this[6] is DBNull);
		}
	}


	[ColumnAttribute("EndDate")]
	[SearchableField("EndDate", SearchableFieldType.Date)]
	[FieldNameAttribute("EndDate")]
	public virtual DateTime EndDate
	{
		get
		{
			return ToDateTime(this[6]);
		}
	}


	[ColumnAttribute("AutoGenerated")]
	[FieldNameAttribute("AutoGenerated")]
	public virtual bool AutoGenerated
	{
		get
		{
			return ValueOrDefault(this[7], false);
		}
		set
		{
			this[7] = value;
		}
	}

	private ProjectEntity fCachedProject;
	private object fCachedProjectKey;
	/// <summary>
	/// Returns the cached project while ProjectId equals the cached key; otherwise it looks the
	/// project up again. A null result leaves the cache empty, so the next call searches again, and
	/// without a database the result is null.
	/// </summary>
	protected ProjectEntity LoadMasterProject()
	{
		object projectKey = ProjectId;
		if (fCachedProject != null)
		{
			if ((projectKey != null) && projectKey.Equals(fCachedProjectKey))
				return fCachedProject;
			else
			{
				fCachedProject = null;
				fCachedProjectKey = projectKey;
			}
		}

		ProjectDataSet database = Database;
		if (database != null)
		{
			fCachedProject = database.Projects.FindById(projectKey);
			fCachedProjectKey = projectKey;
		}
		return fCachedProject;
	}


	public virtual ProjectEntity MasterProject
	{
		get
		{
			return LoadMasterProject();
		}
	}


	public override int RecordType
	{
		get
		{
			// The same constant as GetRecordType, which gives it without an instance.
			return 7;
		}
	}


	public static int GetRecordType()
	{
		return 7;
	}


	public virtual ProjectWorkResourceList Collection
	{
		get
		{
			// A parent collection of any other type throws InvalidCastException here.
			return (ProjectWorkResourceList) ParentCollection;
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
			return (ProjectDataSet) DatabaseBase;
		}
	}


	public override string RecordTypeDisplayName
	{
		get
		{
			return "Records.TaskAssociation.RecordTypeDisplayName";
		}
	}


	public override string RecordDisplayName
	{
		get
		{
			return string.Empty;
		}
	}


	/// <summary>
	/// Empty; SortableAssociationRecord's marker class derives from it.
	/// </summary>
	public class AssociationRecordMarker
	{
	}


#region custom
#endregion
}
