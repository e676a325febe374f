/*
 * Presents a DataTable as a table of DataRecord objects. Lookups, selects, imports and full
 * listings go through the RecordStrategy taken from the database, while an optional RowIndex and a
 * list of row selectors speed up lookups by key or by criteria. Row and column events from the
 * DataTable become RecordChanged, DataChanged and parent-change notifications; each one also
 * advances a revision counter, and record changes mark the database dirty. A bulk load detaches
 * the indexes and sets inTableOperation, which suppresses per-record notifications. Between
 * BeginAddingNewRecord and CompleteAddingNewRecord, data-view change notices are queued and then
 * replayed. Switching tables through SetTable keeps event handlers, indexes and column caches in
 * step with the new table.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Data;
using Dalriza.Record;

public partial class RecordTable : IRecordTable
{
	private EventHandler parentChildChanged;
	private RecordChangeHandler recordChanged;
		private EventHandler dataChanged;
		private RecordChangeHandler masterRecordChanged;
		private RecordChangeHandler detailRecordChanged;

	protected IDataTableSet database;		// Database property

	/// <summary>
	/// database table ID for this table
	/// </summary>
	protected Guid tableId;
	protected DataTable table;	// databsae table, subclass will establish this
		protected RecordStrategy strategy;	// record store

	/// <summary>
	/// Advanced by IncrementRevision on each change. It wraps from Int64.MaxValue to
	/// Int64.MinValue, so a later revision is not always numerically larger.
	/// </summary>
	protected long tableRevision = 0; // revision number of table
	protected Hashtable propertyCache;
	protected DataColumn ordinalColumn;
	/// <summary>
	/// Lazily filled cache from a caller ordinal to its DataColumn. It is reallocated by
	/// ResetColumnMappingTable whenever SetTable runs.
	/// </summary>
	protected DataColumn[] columnMappingTable;
	protected String recordKeyName;		// name of the key field
	/// <summary>
	/// Created only for a table with a single-column primary key, or by an explicit
	/// InitializePrimaryKeyIndex call. Single-value ids are looked up through it.
	/// </summary>
	private RowIndex rowIndex;
	private ArrayList indexes = new ArrayList();
	private Type recordClass;
	private RecordStrategy.RecordLink recordLink;
	private DataColumn parentColumn;
	private String parentColumnName;
	/// <summary>
	/// True between BeginLoadTableData and EndLoadTableData. While it is set, column changes
	/// produce no record or parent notifications.
	/// </summary>
	private bool loadingData = false;
		/// <summary>
		/// Parallel queues: entry i of delayedDataViews and entry i of delayedChanges together form
		/// one deferred notification.
		/// </summary>
		private ArrayList delayedDataViews = new ArrayList();
		private ArrayList delayedChanges = new ArrayList();
		private ArrayList searchProperties;

		private bool addingNewRecord = false;
	/// <summary>
	/// Set during a bulk load. Record events, parent notifications and field-change marking are
	/// skipped while it is set, but the revision and dirty flag still update.
	/// </summary>
	private bool inTableOperation = false;

	private bool inRecordChanged = false;

	public RecordTable(IDataTableSet database, DataTable full_table, Guid table_id, string name, string key_name,
		Type class_def)
	{
		this.database = database;
		this.strategy = database.Strategy;
		this.tableId = table_id;
		// SetTable raises DataChanged before recordKeyName and recordClass are assigned. The row
		// index is created only for a one-column key; e.g. a two-column key leaves rowIndex null,
		// so single-id lookups fall back to DataRowCollection.Find.
		this.SetTable(full_table);
		if (full_table.PrimaryKey.Length == 1)
		{
			this.InitializePrimaryKeyIndex(full_table);
		}
		this.recordKeyName = key_name;
		this.recordClass = class_def;
	}

	/// <summary>
	/// Returns the name of the table
	/// </summary>

	public virtual string Name
	{
		get
		{
			if (this.table == null)
			{
				return string.Empty;
			}
			return this.table.TableName;
		}
	}

	/// <summary>
	/// Returns this table's database ID
	/// </summary>

	public virtual Guid TableId
	{
		get
		{
			return this.tableId;
		}
	}


	/// <summary>
	/// Returns just the data record corresponding to the given id (no extension records,
	/// etc.)
	/// </summary>

	public DataRecord GetBaseRecordWithId(object id)
	{
		// Ids rejected by DataRecord.IdHasValue never reach the record store and yield null.
		if (!DataRecord.IdHasValue(id))
		{
			return null;
		}

		RecordStrategy store = strategy;

		if (store != null)
		{
			return store.GetRecordWithId(this, recordKeyName, id, recordClass, recordLink);
		}

		return null;
	}

	public ArrayList SelectBase(RecordSelectCriteria rsc)
	{
		RecordStrategy store = strategy;

		if (store != null)
		{
			return store.Select(this, rsc, recordClass, recordLink);
		}

		return new ArrayList(0);
	}

	/// <summary>
	/// Subclasses must implement this method to return a record collection
	/// </summary>

	public virtual RecordListBase GetRecordCollection(Dalriza.Record.RecordSelectCriteria rsc)
	{
		return null;
	}

	/// <summary>
	/// Notify listeners that a parent has changed.
	/// </summary>
	public void NotifyParentChanged(DataRecord parent)
	{
		this.OnParentChildChanged(System.EventArgs.Empty);
	}

	public DataRecord ImportRecord(DataRecord apply_record, bool signal_new_record)
	{
		return ImportRecordIndexed(apply_record, signal_new_record, false);
	}

	public DataRecord ImportRecordIndexed(DataRecord apply_record, bool signal_new_record, bool load_current_value)
	{
		RecordStrategy store = strategy;

		DataRecord ret = null;

		if (store != null)
		{
			ret = store.ImportRecord(apply_record, this, recordClass, recordLink,
				signal_new_record);
		}

		if (ret != null)
		{
			// When the row index is detached from its table, as during a load, the imported row is
			// indexed on its own so FindRowByPrimaryKey can still find it.
			if (load_current_value && rowIndex != null && rowIndex.HasTable == false)
			{
				DataRecord ir = ret;
				if (ir != null)
				{
					if (ir.DataRow != null)
					{
						rowIndex.IndexRow(ir.DataRow);
					}
				}
			}
		}

		return ret;
	}

	public event System.EventHandler ParentChildChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.parentChildChanged = (System.EventHandler)System.Delegate.Combine(this.parentChildChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.parentChildChanged = (System.EventHandler)System.Delegate.Remove(this.parentChildChanged, value);
		}
	}

	protected virtual void OnParentChildChanged(EventArgs e)
	{
		if (this.parentChildChanged != null)
			this.parentChildChanged(this, e);
	}

	#region internal records

	/// <summary>
	/// Returns the datatable for this table
	/// </summary>
	public DataTable Table
	{
		get
		{
			return table;
		}
	}

	/// <summary>
	/// Return the database object
	/// </summary>
	public IDataTableSet Database
	{
		get
		{
			return database;
		}
	}

	/// <summary>
	/// These methods are for internal use by the framework
	/// </summary>

	public virtual int TableVersion
	{
		get
		{
			return 0;
		}
	}


	public int Count
	{
		get
		{
			return table.Rows.Count;
		}
	}

	/// <summary>
	/// Notifies the parent that a record edit was cancelled
	/// </summary>

	public virtual void EditCancelled(DataRecord record)
	{
		if (rowIndex != null)
		{
			rowIndex.UpdateRecord(record);
		}

		// Every selector index restores the record too. Parent notifications happen only outside a
		// bulk operation.
		foreach (IRecordSelector index in indexes)
		{
			index.EditCancelled(record);
		}

		if (!inTableOperation)
		{
			record.RaiseParentChanged();
			this.OnParentChildChanged(System.EventArgs.Empty);
		}
	}

	// Recursive search, using cached tables as well

	public virtual void Search(ISearchTarget finder, object context)
	{
		Search(null, finder, null, null, null, context);
	}

	public virtual void Search(RecordSelectCriteria rsc, ISearchTarget finder, string search_id,
		object search_arg, object part_id, object context)
	{
		// The finder can stop the search before the select and before each record.
		if (finder.ContinueSearch == false)
		{
			return;
		}
		// Take a cached SELECT from the record store

		if (searchProperties == null)
		{
			// The searchable field list is computed once from recordClass and reused by later
			// searches.
			searchProperties = DataRecord.GetSearchableFields(recordClass);
		}

		ArrayList itbrs = SelectBase(rsc);

		foreach (DataRecord record in itbrs)
		{
			if (finder.ContinueSearch == false)
			{
				break;
			}

			if (record != null)
			{
				// The finder is cast to SearchContext, so any other ISearchTarget implementation
				// throws InvalidCastException here.
				record.PerformSearch((SearchContext)finder, searchProperties, null, null, search_id, search_arg,
					part_id, context);
			}
		}
	}

	public event RecordChangeHandler RecordChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.recordChanged = (RecordChangeHandler)Delegate.Combine(this.recordChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.recordChanged = (RecordChangeHandler)Delegate.Remove(this.recordChanged, value);
		}
	}

	protected void RaiseRecordChanged(DataRecord record, DataRowAction action)
	{
		// The revision and dirty flag update even during a bulk load; only the field-change hook
		// and the RecordChanged event are suppressed.
		this.IncrementRevision();
		database.SetDirty();

		if (!inTableOperation)
		{
			if (record != null && action == DataRowAction.Change)
			{
				// Only Change actions call OnFieldChanged; adds and deletes go straight to
				// listeners.
				record.OnFieldChanged();
			}

			if (this.recordChanged != null)
				this.recordChanged(this, new RecordChangeArgs(record, action));

		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddDataChangedHandler(EventHandler handler)
	{
		this.dataChanged = (EventHandler)
			System.Delegate.Combine(this.dataChanged, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveDataChangedHandler(EventHandler handler)
	{
		this.dataChanged = (EventHandler)
			System.Delegate.Remove(this.dataChanged, handler);
	}

	protected void RaiseDataChanged(EventArgs e)
	{
		// Unlike RecordChanged, DataChanged fires even during a table operation and does not mark
		// the database dirty.
		this.IncrementRevision();

		if (this.dataChanged != null)
			this.dataChanged(this, e);
	}

	public event RecordChangeHandler MasterRecordChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.masterRecordChanged = (RecordChangeHandler)
				System.Delegate.Combine(
				this.masterRecordChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.masterRecordChanged = (RecordChangeHandler)
				System.Delegate.Remove(
				this.masterRecordChanged, value);
		}
	}

	protected void RaiseMasterRecordChanged(DataRecord record, DataRowAction action, int org_id)
	{
		if (this.masterRecordChanged != null)
		{
			this.masterRecordChanged(this, new RecordChangeArgs(record, action, org_id));
		}
	}

	public event RecordChangeHandler DetailRecordChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.detailRecordChanged = (RecordChangeHandler)System.Delegate.Combine(this.detailRecordChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.detailRecordChanged = (RecordChangeHandler)System.Delegate.Remove(this.detailRecordChanged, value);
		}
	}

	protected void RaiseDetailRecordChanged(DataRecord record, DataRowAction action, object par_id, int org_id)
	{
		if (this.detailRecordChanged != null)
			this.detailRecordChanged(this, new RecordChangeArgs(record, action, par_id, org_id));

		// A changed detail record also marks its parent record through OnFieldChanged, except during a bulk
		// load.
		if ((!inTableOperation) && (action == DataRowAction.Change))
		{
			// A null par_id, or one without a value, yields no parent, so nothing is marked.
			DataRecord parent = GetBaseRecordWithId(par_id);

			if (parent != null)
			{
				parent.OnFieldChanged();
			}
		}
	}

	public virtual int RecordType
	{
		get
		{
			return 0;
		}
	}

	/// <summary>
	/// Get PropertyInfo reflection object for the given property name
	/// </summary>
	/// <param name="name">Name of the Persistence object property to retrieve</param>
	/// <returns></returns>
	public PropertyInfo GetPropertyInfo(string name)
	{
		if (propertyCache == null)
		{
			// The cache is filled once, on the first lookup, with the properties of recordClass.
			// An unknown name returns null because the Hashtable indexer gives null for a missing
			// key.
			propertyCache = new Hashtable();

			this.InitializePropertyCache();
		}

		return (PropertyInfo)propertyCache[name];
	}

	public PropertyInfo[] GetPropertyInfos(params string[] names)
	{
		int count = names.Length;
		PropertyInfo[] pi_list = new PropertyInfo[count];

		for (int i = 0; i < count; ++i)
		{
			pi_list[i] = GetPropertyInfo(names[i]);
		}

		return pi_list;
	}

	public int GetColumnIndex(int ordinal)
	{
		DataColumn column = GetDataColumn(ordinal);

		if (column != null)
		{
			return column.Ordinal;
		}

		return -1;
	}

	public DataColumn GetDataColumn(int ordinal)
	{
		// An ordinal outside the mapping array, or any exception while building a mapping, returns
		// null; GetColumnIndex turns that into -1. A null mapping is not cached, so it is rebuilt
		// on each call.
		try
		{
			DataColumn ret = columnMappingTable[ordinal];

			if (ret == null)
			{
				ret = BuildDataColumnMappingTable(table, ordinal);

				columnMappingTable[ordinal] = ret;
			}

			return ret;
		}
		catch (Exception ex)
		{
			return null;
		}
	}

	public DataColumn GetOrdinalColumn()
	{
		return ordinalColumn;
	}

	public virtual IRecordSelector GetMatchingIndex(RecordSelectCriteria rsc)
	{
		if (indexes.Count == 0)
		{
			return null;
		}

		// The first index whose CanSelect accepts the criteria wins, so the order of the indexes
		// list decides ties.
		foreach (IRecordSelector index in indexes)
		{
			if (index.CanSelect(rsc))
			{
				return index;
			}
		}

		return null;
	}

	public void UpdateIndexes(DataTable dbTable)
	{
		if (rowIndex != null)
		{
			rowIndex.SetTable(dbTable);
		}

		foreach (IRecordSelector index in indexes)
		{
			index.UpdateDataTable(dbTable);
		}
	}

	public void RebuildIndexes()
	{
		if (rowIndex != null)
		{
			rowIndex.Refresh();
		}

		foreach (IRecordSelector index in indexes)
		{
			index.Rebuild();
		}
	}

	public void InitializePrimaryKeyIndex(DataTable dtTable)
	{
		if (rowIndex == null)
		{
			rowIndex = new RowIndex(dtTable);
		}
		else
		{
			rowIndex.SetTable(dtTable);
		}
	}

	/// <summary>
	/// retrieves a data row with the given key.
	///
	/// <para>Contains special code to quickly locate a data record with the given
	/// id based on this particular table class.  Normally, the data table
	/// is just asked for a data row with the given key -- this causes a
	/// re-indexing of the table when there is more than one primary key.</para>
	/// </summary>
	/// <param name="dtTable"></param>
	/// <param name="id"></param>
	/// <returns></returns>

	public virtual DataRow FindRowByPrimaryKey(DataTable dtTable, object id)
	{
		// Array ids are treated as composite keys and cast to object[]; e.g. an int[] id throws
		// InvalidCastException.
		if (id is Array)
		{
			return dtTable.Rows.Find((object[])id);
		}
		else
		{
			// Single ids use the row index when one exists, otherwise DataRowCollection.Find.
			if (rowIndex != null)
			{
				return rowIndex.FindRow(id);
			}
			else
			{
				return dtTable.Rows.Find(id);
			}
		}
	}

	public void BeginLoadTableData()
	{
		loadingData = true;

		if (table != null)
		{
			table.BeginLoadData();
		}

		if (rowIndex != null)
		{
			// The indexes are detached by giving them a null table, so they do not track rows
			// while the data loads; EndLoadTableData reattaches them.
			rowIndex.SetTable(null);
		}

		foreach (DataRowSelector index in indexes)
		{
			index.UpdateDataTable(null);
		}
	}

	public void EndLoadTableData()
	{
		loadingData = false;

		if (table != null)
		{
			// EndLoadData re-enables constraints and can throw ConstraintException; the indexes
			// are then left detached.
			table.EndLoadData();

			if (rowIndex != null)
			{
				rowIndex.SetTable(table);
			}

			foreach (DataRowSelector index in indexes)
			{
				index.UpdateDataTable(table);
			}
		}
	}

	public void AddIndex(string name)
	{
		indexes.Add(new DataRowSelector(name, table));
	}

	/// <summary>
	/// Maps each row to its position in the table; e.g. the third row maps to 2. The parameter
	/// hides the field, hence this.table.
	/// </summary>
	public void MapRowIndexes(System.Collections.Hashtable table)
	{
		if (this.table != null)
		{
			DataRowCollection rows = this.table.Rows;

			int count = rows.Count;

			DataRow dr = null;

			for (int i = 0; i < count; ++i)
			{
				dr = rows[i];

				table[dr] = i;
			}
		}
	}

	public ArrayList GetAllRecords()
	{
		RecordStrategy store = strategy;

		if (store != null)
		{
			return store.GetAllTableRecords(this, recordClass, recordLink);
		}

		return new ArrayList(0);
	}

	public void BeginAddingNewRecord()
	{
		addingNewRecord = true;
	}

	public void CompleteAddingNewRecord()
	{
		// The flag is cleared first, so DelayDataViewChangedEventHandling reports false during the
		// replay. The queues are copied and cleared before replaying, so notices queued during the
		// replay land in fresh lists.
		addingNewRecord = false;

		ArrayList dataviews = new ArrayList(delayedDataViews);
		ArrayList changes = new ArrayList(delayedChanges);
		delayedDataViews.Clear();
		delayedChanges.Clear();

		int size = dataviews.Count;
		for (int i = 0; i < size; ++i)
		{
			DataViewRecordList view = (DataViewRecordList)dataviews[i];
			ListChangedEventArgs change = (ListChangedEventArgs)changes[i];

			view.DelayedDataViewChanged(change);
		}
	}

	public virtual void DelayedDataViewChangeNotification(DataViewRecordList dataview,
		ListChangedEventArgs changed)
	{
		delayedDataViews.Add(dataview);
		delayedChanges.Add(changed);
	}

	public void BeginBulkLoad()
	{
		BeginLoadTableData();

		// The flag is set after the load starts. EndBulkLoad clears it in a finally block, even if
		// EndLoadTableData throws.
		inTableOperation = true;
	}

	public void EndBulkLoad()
	{
		try
		{
			EndLoadTableData();
		}
		finally
		{
			inTableOperation = false;
		}
	}

	#endregion

	protected void UpdateRowIndex(DataRow row)
	{
		if (rowIndex != null)
		{
			rowIndex.IndexRow(row);
		}
	}

	/// <summary>
	/// Establishes the row and column change events for the
	/// associated data table
	/// </summary>
	protected void SubscribeTableEvents()
	{
		if (table != null)
		{
			table.RowChanged += new System.Data.DataRowChangeEventHandler(this.OnTableRowChanged);
			// RowDeleting shares the RowChanged handler, so a delete is reported with the Delete
			// action while the row is still attached.
			table.RowDeleting += new System.Data.DataRowChangeEventHandler(this.OnTableRowChanged);
			table.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.OnTableColumnChanged);
		}
	}

	protected void OnTableRowChanged(object sender, DataRowChangeEventArgs dre)
	{
		// Nothing and Commit actions are ignored entirely, with no revision change.
		if (dre.Action == DataRowAction.Nothing)
		{
			return;
		}

		if (dre.Action == DataRowAction.Commit)
		{
			return;
		}

		if (dre.Row.RowState != DataRowState.Detached)
		{
			// For Add and Rollback, a record missing from the strategy is created with preload
			// false; other actions create it with preload true.
			DataRecord record = GetBaseRecord(dre.Row,
				dre.Action == DataRowAction.Add ||
				dre.Action == DataRowAction.Rollback);

			RaiseRecordChanged(record, dre.Action);
		}
		else
		{
			// Detached rows have no record to report, so only the revision changes.
			this.IncrementRevision();
		}

		OnDataChanged();
	}

	protected virtual DataRecord GetBaseRecord(DataRow row, bool add_to_store)
	{
		DataRecord ret = strategy.GetRecord(row);

		if (ret == null)
		{
			ret = CreateRecordObject(row, !add_to_store);
		}

		return ret;
	}

	protected DataRecord CreateRecordForRow(DataRow row)
	{
		return strategy.CreateRecord(row, recordClass, recordLink, null, true);
	}

	protected virtual DataRecord CreateRecordObject(DataRow row, bool preload)
	{
		return strategy.CreateRecord(row, recordClass, recordLink, null, preload);
	}

	protected virtual void OnDataChanged()
	{
	}

	protected void SetTable(DataTable new_table)
	{
		if (table != null)
		{
			// Handlers are removed from the old table before switching. New delegate instances
			// still match, because delegates compare by target and method.
			table.RowChanged -= new System.Data.DataRowChangeEventHandler(this.OnTableRowChanged);
			table.RowDeleting -= new System.Data.DataRowChangeEventHandler(this.OnTableRowChanged);
			table.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.OnTableColumnChanged);
		}

		this.table = new_table;

		SubscribeTableEvents();
		// The indexes are pointed at the new table, the column map is resized, and the ordinal and
		// parent columns are re-resolved before listeners hear DataChanged.
		UpdateIndexes(table);
		ResetColumnMappingTable();
		InitializeOrdinalColumn();

		if (table != null && parentColumnName != null)
		{
			parentColumn = table.Columns[parentColumnName];
		}

		RaiseDataChanged(EventArgs.Empty);
	}

	protected void ResetColumnMappingTable()
	{
		// Sized to the table's column count, or 1 when there is no table.
		columnMappingTable = new DataColumn[(ColumnMappingTableSize)];
	}

	protected virtual DataColumn BuildDataColumnMappingTable(DataTable aks, int ordinal)
	{
		return null;
	}

	protected void IncrementRevision()
	{
		// At Int64.MaxValue the next value is Int64.MinValue instead of an overflow.
		if (tableRevision < Int64.MaxValue)
		{
			tableRevision++;
		}
		else
		{
			tableRevision = Int64.MinValue;
		}
	}

	protected void InitializeOrdinalColumn()
	{
		if (table != null)
		{
			// The DataColumnCollection indexer returns null for an absent name, leaving
			// ordinalColumn null.
			ordinalColumn = table.Columns[StringDecryptor.Decrypt("")];
		}
	}

	protected void InitializePropertyCache()
	{
		DataRecord.CollectProperties(propertyCache, recordClass);
	}

	/**
	 * <summary>
	 *Called by client records to inform tables they will need to signal
	 *change when the indicated column changes.
	 *</summary>
	 */
	protected void SetParentColumnName(string name)
	{
		// The name is kept so SetTable can resolve it against a later table. The column is looked
		// up now only if a table is present.
		parentColumnName = name;
		if (name != null && table != null)
		{
			parentColumn = table.Columns[parentColumnName];
		}
	}

	/// <summary>
	/// The column that holds the parent id of the table's records, once a record named it.
	/// </summary>
	public DataColumn GetParentColumn()
	{
		return parentColumn;
	}

	/// <returns> Returns the indexes. </returns>
	public ArrayList GetIndexes()
	{
		return indexes;
	}

	/// <param name="indexes"> The indexes to set. </param>
	public void SetIndexes(ArrayList indexes)
	{
		this.indexes = indexes;
	}

	/// <returns> Returns the table name. </returns>
	public string GetTableName()
	{
		return this.table.TableName;
	}

	public long TableRevision
	{
		get
		{
			return this.tableRevision;
		}
	}

	public bool HasDetailRecordChangedHandlers()
	{
		return (this.detailRecordChanged != null);
	}

	public RecordStrategy.RecordLink GetRecordLink()
	{
		return this.recordLink;
	}

	public void SetRecordLink(RecordStrategy.RecordLink link)
	{
		this.recordLink = link;
	}

	public bool DelayDataViewChangedEventHandling
	{
		get
		{
			// True only between BeginAddingNewRecord and CompleteAddingNewRecord.
			return addingNewRecord;
		}
	}

	protected virtual int ColumnMappingTableSize
	{
		get
		{
			if (this.table == null)
			{
				return 1;
			}
			return this.table.Columns.Count;
		}
	}

	public bool IsInTableOperation()
	{
		return inTableOperation;
	}

	#region Synthetic table processing code

	private void OnTableColumnChanged(object sender, DataColumnChangeEventArgs e)
	{
		// A parent-column change also reaches the block below. NotifyParentChanged fires even when
		// no record is found for the row.
		if (parentColumn != null && e.Column.Equals(parentColumn) && !loadingData)
		{
			if (this.inTableOperation == false)
			{
				DataRecord record = this.GetBaseRecord(e.Row, false);
				if (record != null)
				{
					record.RaiseParentChanged();
				}
				this.NotifyParentChanged(record);
			}
		}

		// Any other change of a stored row outside a data load is told to its record once; the
		// values the record writes in response are not reported again.
		if (!loadingData && !inRecordChanged && e.Row.RowState != DataRowState.Detached)
		{
			DataRecord changed = this.GetBaseRecord(e.Row, false);
			if (changed != null)
			{
				// The flag is cleared in finally, so an exception from the record does not leave
				// change reporting switched off.
				inRecordChanged = true;
				try
				{
					changed.RaiseRecordChanged();
				}
				finally
				{
					inRecordChanged = false;
				}
			}
		}
	}

	#endregion Synthetic table processing code
}
