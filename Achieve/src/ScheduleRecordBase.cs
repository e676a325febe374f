using System;
using System.Data;
using System.Collections;
using Dalriza.Common;
using Dalriza.Record;

#region Abstract classes

/// <summary>
/// Represents an Achieve record.
/// </summary>
public abstract class ScheduleRecordBase : DataRecord
{
	#region Constructors
	
	// New Record
	public ScheduleRecordBase() : base()
	{
	}

	// Saved Record
	public ScheduleRecordBase(DataRowView row, DataViewRecordList mode) : base(row.Row, mode == null ? null : mode.DatabaseTable)
	{
	}
	
	// Saved Record (by Id)
	public ScheduleRecordBase(DataRow row) : base(row, null)
	{
		// Only the row is known: the record finds its table through the row's data set.
		this.InitializeDatabaseTable();
	}
	
	#endregion

	#region Properties

    /// <summary>
    /// Does nothing here; derived records override to collect updates.
    /// </summary>
    public virtual void GetScheduleDataUpdateRoot(ArrayList scheduleDatas, Hashtable hashtable, bool add)
    {
        
    }

    public virtual void CheckScheduleDataUpdates(bool add, Hashtable hashtable)
    {
        
    }

	#endregion

    #region Methods


    /// <summary>
    /// Returns null when DatabaseBase is not a ProjectDataSet; otherwise the data set's shared
    /// Assistant model.
    /// </summary>
    public DocumentModel ResolveDatabaseRoot()
    {
        ProjectDataSet database = this.DatabaseBase as ProjectDataSet;
        if (database == null)
        {
            return null;
        }
        else
        {
            return database.Document;
        }
    }


    /// <summary>
    /// Copies only when the new owner's RecordId is a Guid, since that value becomes each copy's
    /// OwnerId; otherwise nothing is copied.
    /// </summary>
    protected void CopyOwnedRecords(ProjectDataSet database, DataRecord owner, Hashtable copies)
    {
        if (database != null && owner != null && owner.RecordId is Guid)
        {
            RecordSelectCriteria filter = new RecordSelectCriteria(true);
            // Matches entries owned by this record, not by the new owner.
            filter.AddRecordIdFilter("OwnerId", RecordFilterOperator.Equal, this.RecordId);

            foreach (ImageEntryRecord nv in database.Images.SelectBase(filter))
            {
                // The same copies table is passed to every CopyDeep call, so one table serves the
                // whole copy.
                ImageEntryRecord copy = (ImageEntryRecord)nv.CopyDeep(copies);
                copy.OwnerId = (Guid)owner.RecordId;
            }
        }

        
    }


    #endregion
	#region Columns

	/// <summary>
	/// The value of the column at the record's ordinal; the table maps each ordinal to its
	/// DataColumn. A null value is stored as DBNull.
	/// </summary>
	public object this[int ordinal]
	{
		get { return this.DataRow[this.DatabaseTable.GetDataColumn(ordinal)]; }
		set { this.DataRow[this.DatabaseTable.GetDataColumn(ordinal)] = (value == null) ? DBNull.Value : value; }
	}

	/// <summary>
	/// The value of the named column. A null value is stored as DBNull.
	/// </summary>
	public object this[string columnName]
	{
		get { return this.DataRow[columnName]; }
		set { this.DataRow[columnName] = (value == null) ? DBNull.Value : value; }
	}

	/// <summary>
	/// The data set of the record's row, or null for a record without a row.
	/// </summary>
	public DataSet DataSet
	{
		get
		{
			if (this.DataRow == null || this.DataRow.Table == null)
			{
				return null;
			}
			return this.DataRow.Table.DataSet;
		}
	}

	/// <summary>
	/// The database that holds the record's table.
	/// </summary>
	public IDataTableSet DatabaseBase
	{
		get { return (this.DatabaseTable == null) ? null : this.DatabaseTable.Database; }
	}

	/// <summary>
	/// Records override this to look their table up in the database of their row.
	/// </summary>
	protected virtual void InitializeDatabaseTable()
	{
	}

	protected void SetDatabaseTable(IRecordTable table)
	{
		this.recordTable = table;
	}

	/// <summary>
	/// Name of the record's kind as the user sees it (in search results, for one).
	/// </summary>
	public virtual string RecordTypeDisplayName
	{
		get { return String.Empty; }
	}

	/// <summary>
	/// Name of this record as the user sees it.
	/// </summary>
	public virtual string RecordDisplayName
	{
		get { return String.Empty; }
	}

	/// <summary>
	/// Names of the id columns of the record: its own key first, then the keys it refers to.
	/// </summary>
	protected virtual ArrayList GetIDFieldNames()
	{
		return new ArrayList();
	}

	/// <summary>
	/// The record's property bound to the given column or property name.
	/// </summary>
	public virtual System.Reflection.PropertyInfo GetProperty(string name)
	{
		return this.GetType().GetProperty(name);
	}

	public virtual System.Reflection.PropertyInfo[] GetProperties(params string[] names)
	{
		System.Reflection.PropertyInfo[] properties = new System.Reflection.PropertyInfo[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			properties[i] = this.GetProperty(names[i]);
		}
		return properties;
	}

	/// <summary>
	/// Deep-copies a record that belongs to this one (keyName is its column that points here; the
	/// caller points the copy at this record's copy). A record already copied in this copy
	/// operation is not copied again and gives null.
	/// </summary>
	protected DataRecord CopyRelatedRecord(DataRecord record, string keyName, Hashtable copiedRecords)
	{
		if (copiedRecords.ContainsKey(record))
		{
			return null;
		}
		DataRecord copy = record.CopyDeep(copiedRecords);
		copiedRecords[record] = copy;
		return copy;
	}

	/// <summary>
	/// Searches the records that belong to this one; records with child tables override it.
	/// </summary>
	protected virtual void DeepSearchHelper(SearchContext context, string path, object owner, object state)
	{
	}

	/// <summary>
	/// Searches the record's fields and, with the Subrecords option, the records that belong to it.
	/// </summary>
	public override void PerformSearch(SearchContext search, ArrayList searchProperties, string recordName,
		string recordType, string searchId, object searchArg, object partId, object context)
	{
		base.PerformSearch(search, searchProperties, recordName, recordType, searchId, searchArg, partId, context);
		if (search.SearchSubrecords && search.ContinueSearch)
			DeepSearchHelper(search, searchId, partId != null ? partId : this, context);
	}

	/// <summary>
	/// The records directly below this one.
	/// </summary>
	public virtual ArrayList GetChildRecords()
	{
		return new ArrayList();
	}

	/// <summary>
	/// Takes over from the given record (a new parent or sibling) the values a child shares with it.
	/// </summary>
	public virtual void PropagateValues(DataRecord record)
	{
	}

	/// <summary>
	/// Repairs the record's links after records were merged in from another data set.
	/// </summary>
	public virtual void PerformMergeConsistencyCheck()
	{
	}

	#endregion

	#region Row values

	/// <summary>
	/// The column value, or defaultValue where the row holds DBNull or null. A value stored as
	/// another type is converted to the default's type (an int column read with a byte default).
	/// </summary>
	public static T ValueOrDefault<T>(object value, T defaultValue)
	{
		if (value == null || value is DBNull)
		{
			return defaultValue;
		}
		if (value is T)
		{
			return (T)value;
		}
		return (T)Convert.ChangeType(value, typeof(T));
	}

	/// <summary>
	/// A date column; DBNull reads as DataRecord.MinDateTime.
	/// </summary>
	public static DateTime ToDateTime(object value)
	{
		return ValueOrDefault(value, DataRecord.MinDateTime);
	}

	/// <summary>
	/// An id column; DBNull reads as Guid.Empty.
	/// </summary>
	public static Guid ToGuid(object value)
	{
		return ValueOrDefault(value, Guid.Empty);
	}

	/// <summary>
	/// True for a date that is set, that is not DataRecord.MinDateTime.
	/// </summary>
	public static bool HasDate(DateTime value)
	{
		return value != DataRecord.MinDateTime;
	}

	/// <summary>
	/// A priority as its band letter and its place in the band: 1 is "A1", 105 is "B5", 300 is
	/// "D0"; an unranked priority is empty.
	/// </summary>
	public static string PriorityToText(int priority)
	{
		PriorityRange range = DataRecord.GetPriorityRange(priority);
		if (range == PriorityRange.None)
		{
			return String.Empty;
		}
		int band = (int)range - (int)PriorityRange.A;
		return range.ToString() + (priority - band * 100).ToString();
	}

	/// <summary>
	/// An amount of money as the user reads it, in the current culture's currency format.
	/// </summary>
	public static string CostToText(decimal cost)
	{
		return cost.ToString("C");
	}

	/// <summary>
	/// The reverse of CostToText; empty text is no cost. Text that is no amount throws a
	/// DataFormatException.
	/// </summary>
	public static decimal CostFromText(string text)
	{
		if (text == null || text.Trim().Length == 0)
		{
			return 0m;
		}
		decimal cost;
		if (!Decimal.TryParse(text.Trim(), System.Globalization.NumberStyles.Currency, null, out cost))
		{
			throw new DataFormatException(text);
		}
		return cost;
	}

	/// <summary>
	/// The reverse of PriorityToText. Empty or unreadable text gives the unranked priority; a
	/// letter alone gives the top of its band.
	/// </summary>
	public static int PriorityFromText(string text)
	{
		if (text == null || text.Trim().Length == 0)
		{
			return DataRecord.UnrankedPriority;
		}
		text = text.Trim().ToUpper();
		int band = text[0] - 'A';
		if (band < 0 || band > (int)PriorityRange.D - (int)PriorityRange.A)
		{
			return DataRecord.UnrankedPriority;
		}
		int place = 0;
		if (text.Length > 1 && !Int32.TryParse(text.Substring(1), out place))
		{
			return DataRecord.UnrankedPriority;
		}
		place = Math.Max(0, Math.Min(place, 99));
		int priority = band * 100 + place;
		return priority == DataRecord.UnrankedPriority ? 1 : priority;
	}

	#endregion

	#region Database

	#region Database (Instance)
	
	/// <summary>
	/// Gives the same result as ResolveDatabaseRoot.
	/// </summary>
	public DocumentModel TypedInformationForm
	{
		get
		{
			ProjectDataSet database = DatabaseBase as ProjectDataSet;
			
			if (database != null)
			{
				return database.Document;
			}
			else
			{
				return null;
			}
		}
	}

	#endregion

	#endregion
}
	
#endregion
