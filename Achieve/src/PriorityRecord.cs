/*
 * Wraps one row of the ProjectPriorities table as a typed record with columns addressed by
 * position. Constructors assign a new Guid whenever PriorityId is invalid, and the static helpers
 * look records up through the same table. Priority reads are capped, and PriorityText converts
 * through PriorityToText and PriorityFromText. The master project is cached against ProjectId the
 * same way as in AssociationRecord.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using System.Data.SqlClient;
using Dalriza;
using Dalriza.Record;

public class PriorityRecord : ScheduleRecordBase
{
	public PriorityRecord(ProjectDataSet database)
	{
		database.ProjectPriorities.InitializeRecord(this);
		if (!DataRecord.IsValidId(PriorityId))
			PriorityId = Guid.NewGuid();
	}


	/// <summary>
	/// Copying needs the source's database, otherwise it throws ArgumentException; a new Guid is
	/// assigned only if the copy has no valid id.
	/// </summary>
	public PriorityRecord(PriorityRecord record)
	{
		ProjectDataSet database = record.Database;
		if (database != null)
		{
			database.ProjectPriorities.CopyRecord(record, this);
			if (!DataRecord.IsValidId(PriorityId))
				PriorityId = Guid.NewGuid();
		}
		else
		{
			throw new ArgumentException("Messages.CanNotCopyWithoutDatabase");
		}
	}


	/// <summary>
	/// Wrapping an existing row writes a new Guid into column 0 when it holds no valid id.
	/// </summary>
	public PriorityRecord(DataRowView view, DataViewRecordList recordCollection) : base(view, recordCollection)
	{
		if (!DataRecord.IsValidId(PriorityId))
			PriorityId = Guid.NewGuid();
	}

	public PriorityRecord(DataRow row) : base(row)
	{
		if (!DataRecord.IsValidId(PriorityId))
			PriorityId = Guid.NewGuid();
	}


	/// <summary>
	/// The copy is built through PriorityRecordLite's copy constructor, which leads to the
	/// constructor above.
	/// </summary>
	public override DataRecord CopyShallow()
	{
		return new PriorityRecordLite((PriorityRecordLite) this);
	}


	/// <summary>
	/// A null visitedRecords becomes a new Hashtable before the shallow copy is passed to the
	/// private CopyDeep.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable visitedRecords)
	{
		if (visitedRecords == null)
			visitedRecords = new Hashtable();

		DataRecord newRecord = CopyShallow();
		CopyDeep((PriorityRecordLite) newRecord, visitedRecords);
		return newRecord;
	}



	/// <summary>
	/// The type name is always replaced by RecordTypeDisplayName, while null display name and data
	/// slots default to RecordDisplayName and this record.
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


	public static PriorityRecordLite LoadById(ProjectDataSet database, Guid recordId)
	{
		return database.ProjectPriorities.FindById(recordId);
	}


	public static ArrayList LoadByCriteria(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		return database.ProjectPriorities.SelectBase(selectCriteria);
	}


	public override System.Reflection.PropertyInfo GetProperty(string propertyName)
	{
		return Database.ProjectPriorities.GetPropertyInfo(propertyName);
	}

	public override System.Reflection.PropertyInfo[] GetProperties(params string[] propertyNames)
	{
		return Database.ProjectPriorities.GetPropertyInfos(propertyNames);
	}


	/// <summary>
	/// DBNull in PRIORITY_ID comes back as null.
	/// </summary>
	public static object ReadNullableValue(DataRow row)
	{
		object result = row["PRIORITY_ID"];
		if (result is DBNull)
			return null;
		return result;
	}


	public static object ReadNullableVersionedValue(DataRow row, DataRowVersion version)
	{
		object result = row["PRIORITY_ID", version];
		if (result is DBNull)
			return null;
		return result;
	}


	/// <summary>
	/// The two key columns: PRIORITY_ID, then CURRENT_VERSION_ID.
	/// </summary>
	protected override ArrayList GetIDFieldNames()
	{
		string[] keyNames = {"PRIORITY_ID", "CURRENT_VERSION_ID"};
		return new ArrayList(keyNames);
	}


	private void CopyDeep(PriorityRecordLite orig, Hashtable visitedRecords)
	{
	}


	/// <summary>
	/// Without a DataSet or a "Database" entry in its ExtendedProperties, no table is set.
	/// </summary>
	protected override void InitializeDatabaseTable()
	{
		DataSet dbSet = DataSet;
		if (dbSet != null)
		{
			ProjectDataSet database = (ProjectDataSet) dbSet.ExtendedProperties["Database"];
			if (database != null)
			{
				SetDatabaseTable(database.ProjectPriorities);
			}
		}
	}


	[Label("RecordId")]
	public override object RecordId
	{
		get
		{
			return PriorityId;
		}
		set
		{
			// The value is unboxed to Guid, so any value that is not a Guid throws.
			PriorityId = (Guid) value;
		}
	}


	/// <summary>
	/// Index map: 0 PriorityId, 1 ProjectId, 2 Title, 3 Description, 4 Priority; invalid ids are
	/// stored as DBNull.
	/// </summary>
	[FieldNameAttribute("PriorityId")]
	[ColumnAttribute("PriorityId")]
	public virtual Guid PriorityId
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


	[ColumnAttribute("Title")]
	[SearchableField("Title", SearchableFieldType.String)]
	[FieldNameAttribute("Title")]
	public virtual string Title
	{
		get
		{
			// A DBNull title reads as an empty string, as does Description.
			return ValueOrDefault(this[2], string.Empty);
		}
		set
		{
			this[2] = value;
		}
	}


	[ColumnAttribute("Description")]
	[SearchableField("Description", SearchableFieldType.String)]
	[FieldNameAttribute("Description")]
	public virtual string Description
	{
		get
		{
			return ValueOrDefault(this[3], string.Empty);
		}
		set
		{
			this[3] = value;
		}
	}


	[FieldNameAttribute("Priority")]
	[ColumnAttribute("Priority")]
	public virtual int Priority
	{
		get
		{
			// DBNull reads as 100000 and larger stored values are capped there: stored 250000
			// reads 100000, stored 42 reads 42. The setter stores values uncapped, so a read can
			// differ from what was set.
			object priorityObject = this[4];
			if (priorityObject is DBNull)
				return 100000;
			return Math.Min((int)priorityObject, 100000);
		}
		set
		{
			this[4] = value;
		}
	}


	[Label("PriorityText")]
	[FieldNameAttribute("PriorityText")]
	public virtual string PriorityText
	{
		get
		{
			// Works on the capped Priority value, so text made from a stored 250000 reflects
			// 100000.
			return PriorityToText(Priority);
		}
		set
		{
			Priority = PriorityFromText(value);
		}
	}

	private ProjectEntity fCachedProject;
	private object fCachedProjectKey;
	/// <summary>
	/// Returns the cached project while ProjectId matches the cached key, otherwise searches
	/// Projects again; a null result is not kept, so the next call repeats the search.
	/// </summary>
	protected ProjectEntity LoadMasterProject2()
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
			return LoadMasterProject2();
		}
	}


	public override int RecordType
	{
		get
		{
			// Matches GetRecordType, which gives the same value without an instance.
			return 5;
		}
	}


	public static int GetRecordType()
	{
		return 5;
	}


	public virtual PriorityCollection Collection
	{
		get
		{
			// A parent that is not a PriorityCollection throws InvalidCastException.
			return (PriorityCollection) ParentCollection;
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
			return "Records.Priority.RecordTypeDisplayName";
		}
	}


	public override string RecordDisplayName
	{
		get
		{
			return string.Empty;
		}
	}


	public class PriorityRecordMarker
	{
	}


#region custom
#endregion
}
