/*
 * Wraps one row of the ProjectDataSet's PooledResources table, which pairs a pool id with a
 * resource id. The first constructor holds the two key values in columnsAndValues, has the table
 * initialize the record, then InitializeRowPk copies them into the row once. The second
 * constructor wraps an existing row. Static helpers and RecordId read the primary key as an object
 * array in key-column order. MasterResourcePool and MasterResource look up the related rows by id
 * and cache each result until the id changes.
 */
using System;
using System.Data;

public class PooledResourceRecord : ScheduleRecordBase
{
	public PooledResourceRecord(ProjectDataSet database, string poolIdColName, object poolIdValue, string resIdColName, object resIdValue) : base()
	{
		// Key values wait here until InitializeRowPk writes them into this.DataRow.
		columnsAndValues = new System.Collections.Hashtable();
		columnsAndValues[poolIdColName] = poolIdValue;
		columnsAndValues[resIdColName] = resIdValue;
		database.PooledResources.InitializeRecord(this);
		// InitializeRowPk sets the field to null afterwards, so any later call writes nothing.
		InitializeRowPk(this.DataRow);
	}
	/// <summary>
	/// Records built from an existing row keep this empty table until the first InitializeRowPk
	/// call, which then just clears it.
	/// </summary>
	private System.Collections.Hashtable columnsAndValues = new System.Collections.Hashtable();

	public PooledResourceRecord(DataRow row) : base(row)
	{
	}
	
	#region SharedResourcePool

	/// <summary>
	/// Walks table.PrimaryKey, so a two-column key gives a two-element array; a table with no key
	/// gives an empty array.
	/// </summary>
	public static object ReadNullableValue(DataRow row)
	{
		DataTable table = row.Table;
		object[] recordId = new Object[table.PrimaryKey.Length];
		for(int index=0; index < table.PrimaryKey.Length; index++)
			recordId[index] = row[table.PrimaryKey[index]];
		return recordId;
	}

	/// <summary>
	/// Same walk, reading the given version, e.g. Original to get key values as they were before an
	/// edit.
	/// </summary>
	public static object ReadNullableVersionedValue(DataRow row, DataRowVersion rowVersion)
	{
		DataTable table = row.Table;
		object[] recordId = new Object[table.PrimaryKey.Length];
		for(int index=0; index < table.PrimaryKey.Length; index++)
			recordId[index] = row[table.PrimaryKey[index], rowVersion];

		return recordId;
	}

	public virtual void InitializeRowPk(DataRow row)
	{
		if (columnsAndValues != null)
		{
			foreach (string columnName in columnsAndValues.Keys)
			{
				row[columnName] = columnsAndValues[columnName];
			}
		}
		columnsAndValues = null;
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			// The ProjectDataSet is kept in the DataSet's ExtendedProperties under a key produced
			// by StringDecoder; if the DataSet or the entry is missing, no table is bound.
			ProjectDataSet dataset = (ProjectDataSet)dataSet.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
			if (dataset != null)
			{
				this.SetDatabaseTable(dataset.PooledResources);
			}
		}
	}

	public virtual bool IsAssociative
	{
		get 
		{			
			return true;
		}
	}

	public override System.Object RecordId
	{
		get
		{
			// Same key walk as ReadNullableValue, applied to this record's own row.
			DataTable table = this.DataRow.Table;
			object[] recordId = new Object[table.PrimaryKey.Length];
			for (int index=0; index < table.PrimaryKey.Length; index++)
				recordId[index] = this.DataRow[table.PrimaryKey[index]];
			return recordId;
		}
		set 
		{
			// The key is written column by column, in key column order.
			object[] recordId = (object[])value;
			// The array must hold at least one value per key column; extra values are ignored.
			DataTable table = this.DataRow.Table;
			for (int index = 0; index < table.PrimaryKey.Length; index++)
				this.DataRow[table.PrimaryKey[index]] = recordId[index];
		}
	}

	[Column("PoolId")]
	[FieldName("PoolId")]
	public virtual System.Guid PoolId
	{
		get { return (System.Guid)this[0]; }
		// Ids that DataRecord.IsValidId rejects are stored as DBNull, not as the Guid.
		set { if (DataRecord.IsValidId(value)) this[0] = value; else this[0] = DBNull.Value; }
	}

	[FieldName("ResourceId")]
	[Column("ResourceId")]
	public virtual System.Guid ResourceId
	{
		get { return (System.Guid)this[1]; }
		set { if (DataRecord.IsValidId(value)) this[1] = value; else this[1] = DBNull.Value; }
	}

	/// <summary>
	/// Cache for MasterResourcePool: the pool row last found and the PoolId it was found for.
	/// </summary>
	object oldPoolId;
	AssignmentRecord masterResourcePoolRow;
	protected AssignmentRecord DetailSyncEnabled()
	{
		object newPoolId = this.PoolId;
		if (masterResourcePoolRow != null)
		{
			// The Guid is boxed, so Equals compares values. A null cached row is never reused, so
			// a failed lookup is repeated on every call.
			if (newPoolId != null && newPoolId.Equals(oldPoolId))
				return masterResourcePoolRow;
			else
			{
				masterResourcePoolRow = null;
				oldPoolId = newPoolId;
			}
		}
		ProjectDataSet database = this.Database;
		// With no Database, the result is the cleared or still-null cache, so null.
		if (database != null)
		{
			masterResourcePoolRow = database.ResourcePools.FindById(newPoolId);
			oldPoolId = newPoolId;
		}
		return masterResourcePoolRow;
	}

	public virtual AssignmentRecord MasterResourcePool
	{
		get { return DetailSyncEnabled(); }
	}

	object oldResourceId;
	Resource resourceRow = null;

	/// <summary>
	/// Same caching as DetailSyncEnabled, keyed on ResourceId and looked up in Resources.
	/// </summary>
	protected Resource GetResource()
	{
		object newResourceId = this.ResourceId;
		if (resourceRow != null)
		{
			if (newResourceId != null && newResourceId.Equals(oldResourceId))
				return resourceRow;
			else
			{
				resourceRow = null;
				oldResourceId = newResourceId;
			}
		}
		ProjectDataSet database = this.Database;
		if (database != null)
		{
			resourceRow = database.Resources.FindById(newResourceId);
			oldResourceId = newResourceId;
		}
		return resourceRow;
	}
	
	public virtual Resource MasterResource
	{
		get { return GetResource(); }
	}

	#endregion SharedResourcePool

	public override int RecordType
	{
		get
		{
			return 19;
		}
	}

	#region Database
	public virtual ProjectDataSet Database
	{
		get 
		{
			// Casts whatever the base class holds as DatabaseBase.
			return (ProjectDataSet) base.DatabaseBase;
		}
	}
	#endregion
}
