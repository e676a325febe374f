using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using Dalriza.Record;

/// <summary>
/// This is the base definition of a record collection used for indirect binding against a DataView.
/// </summary>
public abstract class DataViewRecordList : RecordListBase
{
	/// <summary>
	/// This is the data view for the query.
	/// </summary>
	protected DataView dataView;

	/// <summary>
	/// Indicates whether the list has been loaded.
	/// </summary>
	protected bool isLoaded;

	/// <summary>
	/// Indicates that a new record is being added through AddNewRecord.
	/// Change notification from the DataView is ignored meanwhile.
	/// </summary>
	protected bool addingNewRecord;

	/// <summary>
	/// Set while the row filter is being applied.
	/// </summary>
	protected bool settingRowFilter;

	/// <summary>
	/// Set while the list is being refreshed.
	/// </summary>
	protected bool refreshing;

	/// <summary>
	/// Set while the sort is being applied.
	/// </summary>
	protected bool settingSort;

	/// <summary>
	/// Indicates the maximum ordinal from all our nested records.
	/// </summary>
	protected int largestOrdinal;

	/// <summary>
	/// A primary key value derived from the DataTable passed into the set data view method.
	/// </summary>
	protected DataColumn[] primaryKeyColumns;

	/// <summary>
	/// Set while an added row of the data view is being handled.
	/// </summary>
	protected bool handlingItemAdded;

	/// <summary>
	/// Indicates that internal sorting is suspended.
	/// </summary>
	protected bool suspended;

	private string s_sort1Name;
	private bool b_sortAscending;
	private string s_sort2Name;
	private bool b_sort2Ascending;
	private string s_sort3Name;
	private bool b_sort3Ascending;
	private string s_sort4Name;
	private bool b_sort4Ascending;

	#region Base Definition for Creation of Managed Bindings

	/// <summary>
	/// Create a record instance associated with this table.
	/// </summary>
	/// <param name="DataView">The data view from which to generate.</param>
	/// <returns>A new record instance associated with this data view</returns>
	protected abstract DataRecord CreateRecord(DataRowView DataView);
	#endregion Base Definition for Creation of Managed Bindings

	/// <summary>
	/// This is the base record selection criteria, appended to every filter and sort.
	/// </summary>
	protected RecordSelectCriteria baseCriteria = new RecordSelectCriteria(true);

	/// <summary>
	/// This is the record selection and sorting criteria for each entity.
	/// </summary>
	protected RecordSelectCriteria sortCriteria = new RecordSelectCriteria(true);

	/// <summary>
	/// A hashtable containing records already found for any filtered order.
	/// </summary>
	protected Hashtable dataRowRecords = new Hashtable();

	public DataViewRecordList()
	{
	}

	#region Selection Control

	/// <summary>
	/// Select a collection of records given a data view, this is the gateway to populating
	/// one of these record collections.
	/// </summary>
	/// <param name="dataView">THe data view to use.</param>
	public virtual void SetDataView(DataView dataView)
	{
		// A null view is rejected here, so the else branch below that clears the caches is never
		// reached through this method.
		if(dataView == null) 
		{
			throw new ArgumentException("Cannot set a data view to a null value. Create an empty data view instead.", "dataView");
		}

		// The handler is detached from the old view before swapping; otherwise a replaced view
		// would keep calling into this list.
		if(this.dataView != null)
		{
			this.dataView.ListChanged -= new ListChangedEventHandler(DataViewChangedEventHandler);
		}

		this.dataView = dataView;

		if(this.dataView != null)
		{
			// The data view will contain our list of primary keys, we can use them to do row lookups.
			primaryKeyColumns = this.dataView.Table.PrimaryKey;

			// Order matters: filter and sort must be set on the view before InitializeFromDataView
			// reads its rows, and the handler is attached only afterwards so these setup changes
			// raise no events here.
			InitializeRowFilters();
			InitializeSort();
			InitializeFromDataView();

			// Hookup a handler so that we know if changes occurred outside of this object.
			this.dataView.ListChanged += new ListChangedEventHandler(DataViewChangedEventHandler);
		}
		else
		{
			InnerList.Clear();
			IndexHashtable.Clear();
			dataRowRecords.Clear();
		}
	}

	/// <summary>
	/// Create a sort criteria and add it to our sort criteria collection in the correct order.
	/// </summary>
	/// <param name="name">The sort column.</param>
	/// <param name="ascending">The ascension order.</param>
	public virtual void AddSort(string name, bool ascending)
	{
		sortCriteria.AddSort(new RecordSelectSort(name, ascending));
	}

	/// <summary>
	/// Remove a sort from the list of sorts.  For custom sorting only.
	/// </summary>
	/// <param name="Name">The name of the sorting.</param>
	public virtual void RemoveSort(string Name)
	{
		sortCriteria.RemoveSort(Name);
	}

	/// <summary>
	/// Create a select criteria and add it to our select criteria collection in the correct order.
	/// </summary>
	/// <param name="name">The condition.</param>
	public virtual void AddSelectCriteria(RecordSelectCriteria name)
	{
		sortCriteria.AddCriteria(name);
	}

	/// <summary>
	/// Completely remove a select criteria condition.
	/// </summary>
	/// <param name="name">The condition.</param>
	public virtual void RemoveSelectCriteria(string name)
	{
		sortCriteria.RemoveCriteria(name);
	}

	/// <summary>
	/// Clears the select criteria collection.
	/// </summary>
	public virtual void ClearSelectCriteria()
	{
		sortCriteria.ClearAll();
	}

	/// <summary>
	/// Find a select criteria for this expression.
	/// </summary>
	/// <param name="name">The name of the operation to search for.</param>
	/// <returns>A select criteria matching this name, or null if not found.</returns>
	public virtual RecordSelectCriteria GetSelectCriteria(string name)
	{
		foreach(RecordSelectCriteria criteria in sortCriteria.Criteria)
		{
			if(criteria.Name == name) 
			{
				return criteria;
			}
		}
		return null;
	}

	#endregion Selection Control
	#region IBindingList Members

	/// <summary>
	/// Gets the list name for this collection, which is the associated DataTable name.
	/// </summary>
	/// <param name="listAccessors">Contains a list of accessors for the child property.</param>
	/// <returns>
	/// The associated data table name.
	/// </returns>
	public override string GetListName(PropertyDescriptor[] listAccessors)
	{
		if (dataView != null) 
		{
			return dataView.Table.TableName;
		}

		return string.Empty;
	}

	/// <summary>
	/// Adds an index to a column in our data view
	/// </summary>
	/// <param name="property">The property to tag.</param>
	public override void AddIndex(PropertyDescriptor property)
	{
		if (dataView != null) 
		{
			((IBindingList)dataView).AddIndex(property);
		}
	}
	
	/// <summary>
	/// Remove an index to a column in our data view
	/// </summary>
	/// <param name="property">The property to untag.</param>
	public override void RemoveIndex(PropertyDescriptor property)
	{
		if (dataView != null) 
		{
			((IBindingList)dataView).RemoveIndex(property);
		}
	}

	/// <summary>
	/// Called when we need to add a new record.
	/// </summary>
	/// <param name="AddToList">Indicates whether or not a list changed event is generated for the new record.</param>
	/// <returns>The new record.</returns>
	public override DataRecord AddNewRecord(bool AddToList)
	{
		// The record is unlinked from every cache when it cannot be rebound, so a failed add
		// leaves InnerList, IndexHashtable and dataRowRecords as they were before.
		DataRecord newRecord = null;
		DataRowView NewDataView = null;
		bool recordAdded = false;
		// Must be set before dataView.AddNew, because AddNew and EndEdit raise ListChanged events
		// that would otherwise add a second record for the same row.
		addingNewRecord = true;

		try 
		{
			NewDataView = dataView.AddNew();
			newRecord = InitializeRecordFromRow(NewDataView, true);
			if (newRecord != null)
			{
				this.InnerList.Add(newRecord);
				this.AdjustNewRecord(newRecord);

				if (NewDataView != null)
				{
					IRecordTable tableRecord = DatabaseTable;
					if (tableRecord != null)
					{
						// BeginAddingNewRecord and CompleteAddingNewRecord bracket EndEdit; the
						// finally block ensures the table leaves that state even if EndEdit
						// throws.
						tableRecord.BeginAddingNewRecord();
					}
					try
					{
						NewDataView.EndEdit();
					}
					finally
					{
						if (tableRecord != null)
						{
							tableRecord.CompleteAddingNewRecord();
						}
					}
				}

				newRecord.PerformConsistencyCheck();
				if ( newRecord.RebindToDataView(dataView) )
				{
					recordAdded = true;
				}
				else
				{
					this.InnerList.Remove(newRecord);
					IndexHashtable.Remove(newRecord.RecordId);
					this.dataRowRecords.Remove(newRecord.DataRow);
				}
			}
			else
			{
				// When no record could be built for the new row, the pending row is cancelled so
				// the data view does not keep an orphan row.
				NewDataView.CancelEdit();
			}
		}
		finally
		{
			// Reset in finally so a throwing AddNew or EndEdit does not leave change notification
			// permanently ignored.
			addingNewRecord = false;
		}

		// The ItemAdded event is raised only when sorting raised no event of its own, so listeners
		// never get both a refresh and an add for one record.
		if(recordAdded && this.PerformInternalSort(AddToList) == false)
		{
			if(AddToList == true)
			{
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, InnerList.IndexOf(newRecord), -1));
			}
		}

		return newRecord;
	}

	public virtual void DelayedDataViewChanged(ListChangedEventArgs e)
	{
		DataViewChangedEventHandler(this, e);
	}

	/// <summary>
	/// Sets custom sorting columns.
	/// </summary>
	/// <param name="s_name1">First sort column.</param>
	/// <param name="b_asc1">First sort ascending.</param>
	/// <param name="s_name2">Second sort column.</param>
	/// <param name="b_asc2">Second sort ascending.</param>
	/// <param name="s_name3">Third sort column.</param>
	/// <param name="b_asc3">Third sort ascending.</param>
	/// <param name="s_name4">Fourth sort column.</param>
	/// <param name="b_asc4">Fourth sort ascending.</param>
	/// <param name="al_groupBy">Column groupBy.</param>
	public override void SetCustomSorting(string s_name1, bool b_asc1, string s_name2, bool b_asc2, 
		string s_name3, bool b_asc3, string s_name4, bool b_asc4, ArrayList al_groupBy)
	{
		this.s_sort1Name = s_name1;
		this.b_sortAscending = b_asc1;
		this.s_sort2Name = s_name2;
		this.b_sort2Ascending = b_asc2;
		this.s_sort3Name = s_name3;
		this.b_sort3Ascending = b_asc3;
		this.s_sort4Name = s_name4;
		this.b_sort4Ascending = b_asc4;

		// Group-by keys and the four custom columns are stored first, because InitializeSort
		// builds the sort string from them through AddCustomSortString.
		this.SetGroupBySortKeys(al_groupBy,false);
		this.InitializeSort();
		this.PerformInternalSort(false);
		// A reset event is always raised, since PerformInternalSort was told not to raise one.
		GenerateResetEvent();
	}
	#endregion IBindingList Members
	#region Protected Methods

	protected int GetRecordIndex(DataRecord Record)
	{
		return this.InnerList.IndexOf(Record);
	}
	#endregion Protected Methods
	#region Accessory Code (Mutation Methods, etc..)

	/// <summary>
	/// Add a new record, required override to implement.
	/// </summary>
	/// <returns>An empty record.</returns>
	protected override object AddNew()
	{
		throw new NotSupportedException("AddNew can only be called when AllowNew is true. Also, the object must be associated with a valid DB table");
	}

	/// <summary>
	/// This method is called from our metadata to specify data sources. 
	/// The properties are built from the columns of the underlying table.
	/// </summary>
	/// <param name="initial">Required to implement.</param>
	/// <returns>A list of properties.</returns>
	protected override PropertyDescriptorCollection GetInitialItemProperties(PropertyDescriptor[] initial) 
	{
		if(dataView != null) 
		{
			// Copy the schema from the column collection within the table.
			DataTable data = dataView.Table;
			int columnCount = data.Columns.Count;

			PropertyDescriptor[] result = new PropertyDescriptor[columnCount];
			Type RowType = GetRecordComponentType();
			for(int index = 0; index < columnCount; index++)
			{
				result[index] = new DataRecord.ColumnPropertyDescriptor(RowType, data.Columns[index]);
			}
			return new PropertyDescriptorCollection(result);
		}

		return new PropertyDescriptorCollection(null);
	}

	/// <summary>
	/// This method is called when a refresh property needs to be returned to the last 
	/// known state.
	/// </summary>
	protected override void RefreshImpl()
	{
		// The flag is cleared before SetDataView runs, so the reload below is not suppressed by
		// it.
		refreshing = true;
		try
		{
		}
		finally
		{
			refreshing = false;
		}

		// SetDataView will generate our reset event.
		SetDataView(dataView);
	}

	/// <summary>
	/// Set up our filtering criteria.
	/// </summary>
	protected virtual void InitializeRowFilters()
	{
		SetRowFilter(sortCriteria.GetFilterExpression(), false);
	}

	/// <summary>
	/// Set up our sorting criteria.
	/// </summary>
	protected virtual void InitializeSort()
	{
		SetSort(sortCriteria.GetSortExpression(), false);
	}

	/// <summary>
	/// Make a final update to the row filter, which specificies the nested criteria
	/// that we will use.
	/// </summary>
	/// <param name="filter">The filter to set.</param>
	/// <param name="userFilter">If this was set by the user, the list is reinitialized.</param>
	protected virtual void SetRowFilter(string filter, bool userFilter)
	{
		// Guards against re-entry, since assigning RowFilter raises ListChanged on the view, which
		// can lead back here.
		if(settingRowFilter == true)
		{
			return;
		}

		if(filter == null)
		{
			filter = string.Empty;
		}

		// The base criteria will be appended after any custom user criteria.
		string baseSelectCriteria = this.baseCriteria.GetFilterExpression();
		if(baseSelectCriteria.Length > 0)
		{
			if(filter.Length > 0)
			{
				// Example: user filter "A > 1" with base filter "B = 2" gives "(A > 1) AND (B =
				// 2)"; the parentheses keep an OR inside either part from binding across the AND.
				filter = string.Format("({0}) AND ({1})", filter, baseSelectCriteria);
			}
			else
			{
				filter = baseSelectCriteria;
			}
		}

		this.settingRowFilter = true;

		try
		{
			// Check to avoid recusive notification.
			if(dataView.RowFilter != filter)
			{
				dataView.RowFilter = filter;

				if(userFilter)
				{
					InitializeFromDataView();
				}
			}
		}
		finally
		{
			this.settingRowFilter = false;
		}

	}

	/// <summary>
	/// Make a final update to the sort of the data view.
	/// </summary>
	/// <param name="filter">The sort expression to set.</param>
	/// <param name="userSort">If this was set by the user, the list is reinitialized.</param>
	protected virtual void SetSort(string filter, bool userSort)
	{
		if(settingSort)
		{
			return;
		}

		if(filter == null)
		{
			filter = string.Empty;
		}

		string baseSort = this.baseCriteria.GetSortExpression();
		if(baseSort != null && baseSort.Length > 0)
		{
			if(filter.Length > 0)
			{
				// The base sort always comes first. Example: base "Name" and filter "Date DESC"
				// give "Name, Date DESC", and the custom columns are then put in front of that.
				filter = baseSort + ", " + filter;
			}
			else
			{
				filter = baseSort;
			}
		}

		filter = AddCustomSortString(filter);


		if(this.IsReadOnly)
		{
			// Read-only lists get an additional sort key appended.
			if(filter.Length > 0)
			{
				// RecordID is appended as the last key: filter "Name ASC" becomes
				// "Name ASC,RecordID DESC".
				filter = string.Format("{0},{1} DESC", filter, "RecordID");
			}
			else
			{
				filter = string.Format("{0} DESC", "RecordID");
			}
		}

		settingSort = true;

		try
		{
			if(dataView.Sort != filter)
			{
				try
				{
					dataView.Sort = filter;
				}
				catch(IndexOutOfRangeException e)
				{
					ArgumentException boo = new ArgumentException(string.Format("Could not set the sort filter ({0}) on the class ({1}) and table ({2})", 
						filter, this.GetType().Name, dataView.Table.TableName), "PerformInternalSort", e);
					ErrorReporter.LogException(boo, false);
				}
				// If this is changed as a result of a user call, we want to reinit.
				if(userSort)
				{
					InitializeFromDataView();
				}
			}
		}
		finally
		{
			this.settingSort = false;
		}
	}

	/// <summary>
	/// This method does the actual work the determine what
	/// the new sort order is supposed to be after any sorting occurs.
	/// </summary>
	/// <param name="GenerateEvent">Indicates an external event that caused this sorting,
	/// and that a list changed event should be generated at the end of sorting process.</param>
	protected override bool PerformInternalSort(bool GenerateEvent)
	{
		// Returns false without raising any event, so callers that rely on the return value raise
		// their own event.
		if (this.IsSuspended)
		{
			return false;
		}
		else if (InnerList.Count != dataView.Count) 
		{
			// Inside an update, a size mismatch is deferred by marking a pending reset instead of
			// being reconciled here.
			if(PerformingUpdate)
			{
				awaitingResetCompletion = true;
				return false;
			}

			// If the lists are out of sync by the number of elements, lets bail
			// because the DataView is in an unsupported state.
			return false;
		}

		int DataViewCount = dataView.Count;
		int a;
		bool SortChanged		= false;
		bool OrderSlotsAssigned = false;
		int NextDataViewIndex	= 0;

		// Since the data view is supposing to be in a pristine order, we must
		// be proactive about setting ordinals in the collections.
		// We use a separate list, so as to limit the number of list changed 
		// events that we must process (ie, batch sort comparisons.)
		ArrayList workspace = GetUngroupedList(ref OrderSlotsAssigned);
		DataRecord matchingRecord;
		for(a = 0; a < DataViewCount; a++)
		{
			matchingRecord = FindMatchingRecord(dataView[a], true);
			if (matchingRecord != null)
			{
				if(workspace[NextDataViewIndex] != matchingRecord)
				{
					// Generate a list changed event after the update has been completed.
					workspace[NextDataViewIndex] = matchingRecord;
					SortChanged = true;
				}
				matchingRecord.SetCollectionIndex(NextDataViewIndex);
			
				++NextDataViewIndex;
			}
		}

		if (SortChanged)
		{
			OrderSlotsAssigned = true;

			// When the workspace is a separate list, the new order is copied back into InnerList.
			// Only the first DataViewCount slots are written, which matches InnerList because the
			// counts were checked equal above.
			if(workspace != InnerList)
			{
				for (int j=0;j < DataViewCount;j++) 
				{
					InnerList[j] = workspace[j];
				}			
			}
		}

		// Group-by sorting is asked to assign ordinals only when the loop above left the order
		// unchanged.
		if (this.PerformInternalGroupBySorting(InnerList, !OrderSlotsAssigned, true))
		{
			SortChanged = true;
		}

		if(SortChanged)
		{
			if(GenerateEvent)
			{
				OnListChanged(RefreshEvent);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Initialize the managed list from the data view.
	/// </summary>
	protected virtual void InitializeFromDataView()
	{
		if(dataView == null)
		{
			return;
		}
		int nextOrdinal;
		ArrayList cacheList = new ArrayList();
		DataRecord matchingRecord;

		// Every record's row-view index is cleared first, so records that the rebuilt view no
		// longer contains keep no stale position.
		foreach(DataRecord record in this.InnerList)
		{
			record.ClearDataRowViewIndex();
		}

		largestOrdinal = 0;
		bool EncounteredException = false;

		this.ClearVisibilityCache();
		foreach(DataRowView dataRow in this.dataView)
		{
			try
			{
				matchingRecord = InitializeRecordFromRow(dataRow, false);
				// InitializeRecordFromRow may return null, just skip this.
				if (matchingRecord != null)
				{
					cacheList.Add(matchingRecord);

					nextOrdinal = matchingRecord.GetOrdinal();
					largestOrdinal = Math.Max(largestOrdinal,nextOrdinal);
				}
			}
			catch (ArgumentException ae)
			{
				// Only the first bad row is logged, so a view full of bad rows produces one
				// report. The rest are skipped silently and do not appear in the list.
				if (!EncounteredException)
				{
					ErrorReporter.LogException(ae, false);
					EncounteredException = true;
				}
			}
		}

		bool Cleanup = false;

		// Entries are dropped from the caches as the old list is walked. Once an invalid record is
		// found the walk stops, and the whole row cache is rebuilt below instead.
		foreach(DataRecord cacheItem in InnerList)
		{
			if (cacheItem.IsValid == false)
			{
				Cleanup = true;
				break;
			}
			else if (cacheItem.CacheExpired() == false)
			{
				this.IndexHashtable.Remove(cacheItem.RecordId);
				DataRow recordRow = cacheItem.DataRow;
				if(recordRow != null)
				{
					this.dataRowRecords.Remove(recordRow);
				}
			}
		}
		this.InnerList.Clear();
		this.InnerList.AddRange(cacheList);

		// We removed an entry from our list prematurely 
		// cleanup the hold-over entries.
		if(Cleanup == true)
		{
			this.dataRowRecords.Clear();
			this.CleanUpOldDataViewRows();
		}

		PerformInternalSort(false);
		// A refresh event is always raised here, because the sort call above was told not to raise
		// one.
		OnListChanged(RefreshEvent);
	}

	/// <summary>
	/// Called when the list is being cleared. It forwards the clear for all 
	/// the records and our internal data view.
	/// </summary>
	protected override void OnClear()
	{
		base.OnClear();

		if(dataView != null)
		{
			// When we clear this, the data view event will be thrown.
			((IList)dataView).Clear();
		}
	}
	#endregion Accessory Code (Mutation Methods, etc..)
	#region Data View Event Handler (Masks commonly occurring events)
	/// <summary>
	/// This handler controls everything that happens to the underlying data view. This
	/// ensures that we generate the correct events on all list changes.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The event arguments.</param>
	protected virtual void DataViewChangedEventHandler(object sender, ListChangedEventArgs e)
	{
		// Changes caused by this class itself (applying the filter, adding a record, refreshing)
		// are ignored, because the caller already keeps the list in step.
		if (this.settingRowFilter || this.addingNewRecord || this.refreshing)
		{
			return;
		}
		
		IRecordTable tableRecord = this.DatabaseTable;
		// The table may ask for notifications to be queued. It replays them later through
		// DelayedDataViewChanged, which calls back into this handler.
		if(tableRecord != null && tableRecord.DelayDataViewChangedEventHandling)
		{
			tableRecord.DelayedDataViewChangeNotification(this, e);
			return;
		}

		if(PerformingUpdate)
		{
			switch(e.ListChangedType)
			{
				case ListChangedType.Reset:
				case ListChangedType.ItemAdded:
				case ListChangedType.ItemDeleted:
				case ListChangedType.ItemMoved:
					this.awaitingResetCompletion = true;
					break;
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorDeleted:
				case ListChangedType.PropertyDescriptorChanged:
					this.awaitingResetCompletion = true;
					break;
			}

			// During an update every structural change just marks a pending reset. A count
			// mismatch also stops processing until the update completes.
			if(dataView.Count != InnerList.Count)
			{
				this.awaitingResetCompletion = true;
				return;
			}
		}
		else
		{
			// If the counts are out of sync but the event didnt reflect 
			// that an insertion or deletion occurred, signal a reset.
			if(dataView.Count != InnerList.Count)
			{
				// A size change that the event type does not account for means the list cannot be
				// patched in place, so it is rebuilt in full.
				bool ResetList = true;
				switch(e.ListChangedType)
				{
					case ListChangedType.Reset:
					case ListChangedType.ItemAdded:
					case ListChangedType.ItemDeleted:
						ResetList = false;
						break;
					default:
						// If we are handling an inserted row of the data view, no reset is needed.
						if(this.handlingItemAdded)
						{
							ResetList = false;
						}
						break;
				}

				if(ResetList == true)
				{
					RefreshImpl();
					return;
				}
			}

			switch(e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					this.handlingItemAdded = true;
					try
					{
						// A row already known to the list is re-attached rather than announced, so
						// it does not raise a second ItemAdded.
						bool recordExisted = false;
						DataRowView RowView = dataView[e.NewIndex];
						if(RowView != null)
						{
							DataRecord pair = FindMatchingRecord(RowView, false);
							if(pair != null)
							{
								recordExisted = true;
							}

							pair = InitializeRecordFromRow(RowView, false);
							// A row whose record could not be created is not added. GetRecordIndex
							// then gives -1 for that event.
							if(pair != null)
							{
								InnerList.Add(pair);
							}

							// Generate the event. If sort changed, the event will be generated already.
							if(PerformInternalSort(true) == false && !recordExisted)
							{
								OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, GetRecordIndex(pair), -1));
							}
						}
					}
					finally
					{
						handlingItemAdded = false;
					}
					break;
				case ListChangedType.ItemChanged:
					if(this.IsVisibilityCacheActive())
					{
						DataRecord dR = FindMatchingRecord(dataView[e.NewIndex], true);
						if (dR != null)
						{
							if(this.ClearVisibilityCache(dR))
							{
								this.OnRecordVisibilityChanged(EventArgs.Empty);
							}
						}
					}

					if(!handlingItemAdded)
					{
						// When list events are suppressed, an index of -1 is reported so the
						// lookup by row is skipped.
						if(this.SuppressListChangedEvents == true)
						{
							OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, -1, -1));
						}
						else
						{
							int index = FindMatchingRecordIndex(dataView[e.NewIndex]);
							OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index, -1));
						}
					}
					break;
				case ListChangedType.ItemDeleted:
					// Deletion and reset rebuild the whole list through SetDataView, which also
					// re-applies the filter and sort.
					this.ClearVisibilityCache();
					SetDataView(dataView);
					break;
				case ListChangedType.ItemMoved:
					if(!handlingItemAdded)
					{
						UpdateRecordsForChange(e.ListChangedType, e.NewIndex, e.OldIndex);
						PerformInternalSort(true);
					}
					break;
				case ListChangedType.PropertyDescriptorAdded:
					if(!handlingItemAdded)
					{
						OnListChanged(e);
					}
					break;
				case ListChangedType.PropertyDescriptorChanged:
					if(!handlingItemAdded)
					{
						OnListChanged(e);
					}
					break;
				case ListChangedType.PropertyDescriptorDeleted:
					if(!handlingItemAdded)
					{
						OnListChanged(e);
					}
					break;
				case ListChangedType.Reset:
					this.ClearVisibilityCache();
					SetDataView(dataView);
					break;
			}
			// A final safety net: any remaining mismatch between view and list forces a full
			// rebuild, except while an inserted row is still being handled.
			if(dataView.Count != Count)
			{
				if(!handlingItemAdded)
				{
					SetDataView(dataView);
				}
			}
		}
	}
	#endregion Data View Event Handler (Masks commonly occurring events)
	#region Record Location Caching

	/// <summary>
	/// Treats a DataRowView as a a data record, and sets internal
	/// members appropriately.
	/// </summary>
	/// <param name="dataRow">The DataRowView.</param>
	/// <param name="assumeNew">True if we should not lookup in the hashtable 
	/// defined in the base class.</param>
	protected virtual DataRecord InitializeRecordFromRow(DataRowView dataRow, bool assumeNew)
	{
		DataRecord pair = null;
		if(assumeNew == false)
		{
			// Reuses an existing wrapper when possible, so records bound to controls keep their
			// identity across reloads.
			pair = FindMatchingRecord(dataRow, true);
		}

		if(pair != null)
		{
			pair.ParentCollection = this;
			pair.ResetDataRowView(dataRow);
			IndexHashtable[pair.RecordId] = pair;
		}
		else
		{
			// Not a matching record, create one.
			if (dataRow.Row != null && dataRow.Row.Table != null && dataRow.Row.Table.DataSet != null) 
			{
				pair = CreateRecord(dataRow, assumeNew);
			}
			else 
			{
				if (dataRow.Row == null) 
				{
					// The extra format arguments have no placeholders and are ignored; only the
					// fixed message text appears.
					throw new ArgumentException(String.Format("Cannot initialize Record object from row containing a null row: can log", true, false, false, GetType().ToString()));
				}
				else if (dataRow.Row.Table == null) 
				{
					throw new ArgumentException(String.Format("Cannot initialize Record object from row containing a null table", false, true, false, GetType().ToString()));
				}
				else if (dataRow.Row.Table.DataSet == null) 
				{
					throw new ArgumentException(String.Format("Cannot initialize Record object from row containing a null dataset", false, false, true, GetType().ToString()));
				}
			}
		}

		if(pair != null)
		{
			// Every record returned is cached under its DataRow, so the next lookup for that row
			// skips the key search.
			this.dataRowRecords[dataRow.Row] = pair;
		}
		return pair;
	}

	/// <summary>
	/// An actual creation is occuring, put it in the cache list.
	/// </summary>
	/// <param name="dataRow">The associated data row view.</param>
	/// <param name="assumeNew">A value indicating whether this record is known to be new.</param>
	/// <returns>A DataRecord object.</returns>
	protected virtual DataRecord CreateRecord(DataRowView dataRow, bool assumeNew)
	{
		DataRecord dR = CreateRecord(dataRow);
		IndexHashtable[dR.RecordId] = dR;
		return dR;
	}


	protected virtual object GetRecordId(DataRowView dataRow)
	{
		try
		{
			// Only the first primary-key column is used as the record id. Any error, including a
			// table with no primary key, gives null, as does DBNull.
			object rVal = dataRow.Row[primaryKeyColumns[0]];
			if (rVal is System.DBNull)
			{
				return null;
			}
			return rVal;
		}
		catch {}

		return null;
	}

	protected virtual object GetRecordId(DataRow dataRow)
	{
		try
		{
			object rVal = dataRow[primaryKeyColumns[0]];
			if (rVal is System.DBNull)
			{
				return null;
			}
			return rVal;
		}
		catch {}

		return null;
	}

	/// <summary>
	/// Scan our list for a record already associated with this dataRow. If we already 
	/// referenced the row, it will make a last minute check to make sure the row is still
	/// valid and has the same record id.
	/// </summary>
	/// <param name="DataRow">The row to search for.</param>
	/// <param name="scanList">If true and fails in the first checks, a scan will be
	/// performed in the list which is O(n).</param>
	/// <returns>A managed object wrapper on this row, or null if it is not in 
	/// our list.</returns>
	protected virtual DataRecord FindMatchingRecord(DataRowView DataRow, bool scanList)
	{
		if(DataRow == null || DataRow.Row == null)
		{
			return null;
		}

		DataRecord rV = (DataRecord)dataRowRecords[DataRow.Row];
		if(rV == null)
		{
			// Try the lookup by primary key first.
			object recordId = GetRecordId(DataRow);
			if(recordId != null)
			{
				rV = (DataRecord)IndexHashtable[recordId];
			}

			// A key hit is trusted only if the record still matches the row and has the same id,
			// because row contents can change under a cached key.
			if (rV != null && rV.Matches(DataRow) && rV.RecordId.Equals(recordId))
			{
				dataRowRecords[DataRow.Row] = rV;
				return rV;
			}

			// The linear scan runs when asked for, or when a key hit failed validation; otherwise
			// a cache miss returns null straight away.
			if(scanList || rV != null)
			{
				// Linear search through our list.
				foreach(DataRecord record in InnerList)
				{
					if(record.Matches(DataRow))
					{
						// A matching record found by scanning means the row cache was stale, so
						// old entries are purged before the new mapping is stored.
						this.CleanUpOldDataViewRows();
						dataRowRecords[DataRow.Row] = record;
						return record;
					}
				}
			}
		}

		// Otherwise it returns null if not found.
		return rV;
	}

	/// <summary>
	/// Simluate a find method like the DataView, however this one uses data records.
	/// </summary>
	/// <param name="dataRow">The row we are finding</param>
	/// <returns>The record associated with a match.</returns>
	protected virtual DataRecord FindMatchingRecord(DataRow dataRow)
	{
		DataRecord rV = (DataRecord)dataRowRecords[dataRow];
		if(rV == null)
		{
			// Try the lookup by primary key first.
			object recordId = GetRecordId(dataRow);
			if(DataRecord.s_ObjectHasValue(recordId))
			{
				rV = (DataRecord)IndexHashtable[recordId];
			}

			if (rV != null && rV.Matches(dataRow) && rV.RecordId.Equals(recordId))
			{
				dataRowRecords[dataRow] = rV;
				return rV;
			}
				
			// Unlike the overload for DataRowView, this one always falls back to a full scan of
			// the list when the key lookup fails.
			foreach(DataRecord record in InnerList)
			{
				if(record.Matches(dataRow))
				{
					this.CleanUpOldDataViewRows();
					dataRowRecords[dataRow] = record;		
					return record;
				}
			}
		}

		// Otherwise it returns null if not found.
		return rV;
	}

	/// <summary>
	/// Find a matching record and return its ordinal position.
	/// </summary>
	/// <param name="DataRow">The row to match.</param>
	/// <returns>An ordinal position, or -1 if undetected.</returns>
	protected virtual int FindMatchingRecordIndex(DataRowView DataRow)
	{
		DataRecord rM = FindMatchingRecord(DataRow, true);

		if(rM != null)
		{
			return GetRecordIndex(rM);

		}
		return -1;
	}

	/// <summary>
	/// This method scans through our record collection and notifies the records of
	/// changes in the underlying row view.
	/// </summary>
	/// <param name="type">The type of list update.</param>
	/// <param name="index">The new index from the DataView event.</param>
	/// <param name="reindex">The old index from the DataView event.</param>
	protected void UpdateRecordsForChange(ListChangedType type, int index, int reindex)
	{
		// Scan the entire list and notify every record.
		bool SetAllDirty = false;

		// Structural changes can shift every row, so all records are told. A move notifies only
		// the records at the new and old positions.
		switch(type)
		{
			case ListChangedType.Reset:
			case ListChangedType.ItemAdded:
			case ListChangedType.ItemDeleted:
				SetAllDirty = true;
				break;
		}

		if(SetAllDirty)
		{
			foreach(DataRecord record in InnerList)
			{
				record.DataViewChanged(dataView);
			}
		}
		else
		{
			// Notify the records associated with the indexes.
			if(index >= 0 && index < dataView.Count)
			{
				DataRecord ls1 = FindMatchingRecord(dataView[index], false);
				if(ls1 != null)
				{
					ls1.DataViewChanged(dataView);
				}
			}

			if(reindex >= 0 && reindex < dataView.Count)
			{
				DataRecord ls1 = FindMatchingRecord(dataView[reindex], false);
				if(ls1 != null)
				{
					ls1.DataViewChanged(dataView);
				}
			}
		}
	}

	/// <summary>
	/// Drops the cache entries of records that no longer stand for a row of the table.
	/// </summary>
	protected void CleanUpOldDataViewRows()
	{
		foreach (DataRow row in new ArrayList(dataRowRecords.Keys))
		{
			DataRecord record = (DataRecord)dataRowRecords[row];
			if (!record.IsValid || !record.Matches(row))
			{
				dataRowRecords.Remove(row);
			}
		}
		foreach (object id in new ArrayList(IndexHashtable.Keys))
		{
			if (!((DataRecord)IndexHashtable[id]).IsValid)
			{
				IndexHashtable.Remove(id);
			}
		}
	}

	/// <summary>
	/// Hook for clearing cached data in derived classes.
	/// </summary>
	protected virtual void InvalidateCache()
	{
	}

	/// <summary>
	/// Add a custom list of sorts appended by their sort directions.
	/// </summary>
	/// <param name="originalStr">The original input string.</param>
	/// <returns>A string with the updated sort directions.</returns>
	protected virtual string AddCustomSortString(string originalStr)
	{
		// The custom columns are chained only in order. A blank second name drops the third and
		// fourth even if they are set. Example: ("Name", asc, "Date", desc) gives "Name ASC, Date
		// DESC" followed by the base sort and filter sort.
		if (!StringUtil.IsBlank(s_sort1Name))
		{
			StringBuilder sortString = new StringBuilder();
			sortString.Append(s_sort1Name);

			if (this.b_sortAscending == true)
			{
				sortString.Append(" ASC");
			}
			else
			{
				sortString.Append(" DESC");
			}

			if (!StringUtil.IsBlank(this.s_sort2Name))
			{
				sortString.Append(", ");
				sortString.Append(this.s_sort2Name);
				if (this.b_sort2Ascending == true)
				{
					sortString.Append(" ASC");
				}
				else
				{
					sortString.Append(" DESC");
				}

				if (!StringUtil.IsBlank(this.s_sort3Name))
				{
					sortString.Append(", ");
					sortString.Append(this.s_sort3Name);
					if (this.b_sort3Ascending == true)
					{
						sortString.Append(" ASC");
					}
					else
					{
						sortString.Append(" DESC");
					}

					if (!StringUtil.IsBlank(this.s_sort4Name))
					{
						sortString.Append(", ");
						sortString.Append(this.s_sort4Name);
						if (this.b_sort4Ascending == true)
						{
							sortString.Append(" ASC");
						}
						else
						{
							sortString.Append(" DESC");
						}
					}
				}
			}

			// Append remaining sorts either specified in the SortBy clause or in Select().
			if (!StringUtil.IsBlank(originalStr))
			{
				sortString.Append(", ");
				sortString.Append(originalStr);
			}

			return sortString.ToString();
		}
		else
		{
			return originalStr;
		}
	}

	#endregion Record Location Caching
	#region IBindingList Too Permissinve but doesnt conform to semantics
	/// <summary>
	/// Allows editing of records when the DataView allows it.
	/// </summary>
	public override bool AllowEdit
	{
		get
		{
			return dataView.AllowEdit;
		}
	}

	public override bool AllowNew
	{
		get
		{
			// Always false, so bound controls never call AddNew, which throws. New records go
			// through AddNewRecord instead.
			return false;
		}
	}

	/// <summary>
	/// Allows the removal of records on bindings that are invoked using the DataView.
	/// </summary>
	public override bool AllowRemove
	{
		get
		{
			return dataView.AllowDelete;
		}
	}

	/// <summary>
	/// Returns the base selection criteria for the associated data view.
	/// </summary>
	public override RecordSelectCriteria BaseSelectCriteria
	{
		get
		{
			return baseCriteria;
		}
		set
		{
			// Assigning null installs an empty criteria object, so filter and sort building never
			// meet a null base.
			if(value != null)
			{
				baseCriteria = value;
			}
			else
			{
				baseCriteria = new RecordSelectCriteria(true);
			}

			Refresh();
		}
	}

	/// <summary>
	/// The database associated with this managed object.
	/// </summary>
	public virtual IDataTableSet DatabaseBase
	{
		get
		{
			return null;
		}
	}

	/// <summary>
	/// The database table associated with this managed object.
	/// </summary>
	public virtual IRecordTable DatabaseTable
	{
		get
		{
			return null;
		}
	}

	public override int LargestOrdinal
	{
		get { return largestOrdinal; }
		set { largestOrdinal = value; }
	}

	public override bool SupportsCustomSorting
	{
		get { return true; }
	}

	/// <summary>
	/// Gets or sets whether internal sorting is suspended.
	/// </summary>
	public bool IsSuspended
	{
		get
		{
			return suspended;
		}
		set
		{
			suspended = value;
		}
	}

	#endregion IBindingList Too Permissinve but doesnt conform to semantics
	#region Properties
	/// <summary>
	/// Gets the reference to the underlying DataView data-structure. Internal access only.
	/// </summary>
	internal DataView DataView
	{
		get
		{
			return dataView;
		}
	}

	public override string Sort1Name
	{
		get
		{
			return s_sort1Name;
		}
	}

	public override bool Sort1Ascending
	{
		get
		{
			return this.b_sortAscending;
		}
	}

	public override string Sort2Name
	{
		get
		{
			return s_sort2Name;
		}
	}

	public override bool Sort2Ascending
	{
		get
		{
			return b_sort2Ascending;
		}
	}

	public override string Sort3Name
	{
		get
		{
			return s_sort3Name;
		}
	}

	public override bool Sort3Ascending
	{
		get
		{
			return b_sort3Ascending;
		}
	}

	public override string Sort4Name
	{
		get
		{
			return s_sort4Name;
		}
	}

	public override bool Sort4Ascending
	{
		get
		{
			return b_sort4Ascending;
		}
	}
	#endregion Properties

}
