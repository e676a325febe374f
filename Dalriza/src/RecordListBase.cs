using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using Dalriza.Record;

/// <summary>
/// Base of the record lists that grids and views bind to: a list of DataRecords with an index by
/// record id, list change events, custom and group-by sorting, parent/child queries and a record
/// visibility filter with its cache.
/// </summary>
public abstract class RecordListBase : IBindingList, ITypedList
{
	/// <summary>
	/// The event sent for a full refresh of the list.
	/// </summary>
	protected static readonly ListChangedEventArgs RefreshEvent = new ListChangedEventArgs(ListChangedType.Reset, -1);

	private ArrayList innerList = new ArrayList();
	private Hashtable indexHashtable = new Hashtable();

	/// <summary>
	/// The visibility cache: record id to the record's visibility (bool).
	/// </summary>
	protected Hashtable lookedAtHash = new Hashtable();

	/// <summary>
	/// Set when a change arrived during an update; EndUpdate then rebuilds the list.
	/// </summary>
	protected bool awaitingResetCompletion;

	/// <summary>
	/// Set when a sort was asked for during an update; EndUpdate then sorts.
	/// </summary>
	protected bool m_Needs_Sort;

	private int updateLevel;
	private bool suppressListChangedEvents;
	private int largestOrdinalValue;
	private RecordSelectCriteria baseSelectCriteria = new RecordSelectCriteria(true);
	private IRecordVisibilityFilter filterObject;
	private ArrayList groupBySortKeys;
	private ArrayList ungroupedList;
	private Hashtable sortValueCache = new Hashtable();
	private PropertyDescriptorCollection itemProperties;
	private ListChangedEventHandler listChanged;

	public event EventHandler RecordVisibilityChanged;

	protected RecordListBase()
	{
	}

	#region Storage

	/// <summary>
	/// The records of the list, in list order.
	/// </summary>
	protected ArrayList InnerList
	{
		get { return innerList; }
	}

	/// <summary>
	/// The records of the list by record id.
	/// </summary>
	protected Hashtable IndexHashtable
	{
		get { return indexHashtable; }
	}

	public int Count
	{
		get { return innerList.Count; }
	}

	public object this[int index]
	{
		get { return innerList[index]; }
		set { throw new NotSupportedException(); }
	}

	public virtual DataRecord FindRecordMatchingId(object id)
	{
		if (!DataRecord.IsValidId(id))
		{
			return null;
		}
		return indexHashtable[id] as DataRecord;
	}

	public int IndexOf(object value)
	{
		return innerList.IndexOf(value);
	}

	public bool Contains(object value)
	{
		return innerList.Contains(value);
	}

	public void CopyTo(Array array, int index)
	{
		innerList.CopyTo(array, index);
	}

	public IEnumerator GetEnumerator()
	{
		return innerList.GetEnumerator();
	}

	int IList.Add(object value)
	{
		throw new NotSupportedException();
	}

	void IList.Insert(int index, object value)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Removes a record from the list: a record with a row has its row deleted, which the list
	/// then follows; any other record is taken out of the list here.
	/// </summary>
	public void Remove(object value)
	{
		DataRecord record = value as DataRecord;
		if (record == null || !innerList.Contains(record))
		{
			return;
		}
		if (record.DataRow != null && record.IsValid)
		{
			record.DataRow.Delete();
		}
		else
		{
			int index = innerList.IndexOf(record);
			innerList.RemoveAt(index);
			if (record.RecordId != null)
			{
				indexHashtable.Remove(record.RecordId);
			}
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}
	}

	public void RemoveAt(int index)
	{
		Remove(innerList[index]);
	}

	public void Clear()
	{
		OnClear();
	}

	/// <summary>
	/// Empties the list and its caches.
	/// </summary>
	protected virtual void OnClear()
	{
		innerList.Clear();
		indexHashtable.Clear();
		lookedAtHash.Clear();
		ungroupedList = null;
		OnListChanged(RefreshEvent);
	}

	public virtual bool IsReadOnly
	{
		get { return false; }
	}

	public bool IsFixedSize
	{
		get { return false; }
	}

	public bool IsSynchronized
	{
		get { return false; }
	}

	public object SyncRoot
	{
		get { return innerList.SyncRoot; }
	}

	#endregion Storage

	#region IBindingList Members

	public virtual bool AllowEdit
	{
		get { return true; }
	}

	public virtual bool AllowNew
	{
		get { return false; }
	}

	public virtual bool AllowRemove
	{
		get { return false; }
	}

	object IBindingList.AddNew()
	{
		return AddNew();
	}

	protected virtual object AddNew()
	{
		return AddNewRecord(true);
	}

	/// <summary>
	/// Adds a new record; with addToList an ItemAdded event is sent for it.
	/// </summary>
	public virtual DataRecord AddNewRecord(bool addToList)
	{
		throw new NotSupportedException();
	}

	public virtual void AddIndex(PropertyDescriptor property)
	{
	}

	public virtual void RemoveIndex(PropertyDescriptor property)
	{
	}

	public bool SupportsChangeNotification
	{
		get { return true; }
	}

	public bool SupportsSearching
	{
		get { return false; }
	}

	public bool SupportsSorting
	{
		get { return false; }
	}

	public bool IsSorted
	{
		get { return false; }
	}

	public PropertyDescriptor SortProperty
	{
		get { return null; }
	}

	public ListSortDirection SortDirection
	{
		get { return ListSortDirection.Ascending; }
	}

	public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
	{
		throw new NotSupportedException();
	}

	void IBindingList.RemoveSort()
	{
		throw new NotSupportedException();
	}

	public int Find(PropertyDescriptor property, object key)
	{
		throw new NotSupportedException();
	}

	public event ListChangedEventHandler ListChanged
	{
		add { listChanged += value; }
		remove { listChanged -= value; }
	}

	public void AddListChangedHandler(ListChangedEventHandler handler)
	{
		listChanged += handler;
	}

	public void RemoveListChangedHandler(ListChangedEventHandler handler)
	{
		listChanged -= handler;
	}

	protected virtual void OnListChanged(ListChangedEventArgs e)
	{
		ListChangedEventHandler handler = listChanged;
		if (handler != null)
		{
			handler(this, e);
		}
	}

	public void ForceListChanged(ListChangedEventArgs e)
	{
		OnListChanged(e);
	}

	protected void GenerateResetEvent()
	{
		OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
	}

	/// <summary>
	/// While set, item change events carry no index, so listeners need not look the record up.
	/// </summary>
	public bool SuppressListChangedEvents
	{
		get { return suppressListChangedEvents; }
		set { suppressListChangedEvents = value; }
	}

	#endregion IBindingList Members

	#region ITypedList Members

	public virtual string GetListName(PropertyDescriptor[] listAccessors)
	{
		return GetType().Name;
	}

	public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
	{
		if (listAccessors != null && listAccessors.Length > 0)
		{
			return GetInitialItemProperties(listAccessors);
		}
		if (itemProperties == null)
		{
			itemProperties = GetInitialItemProperties(listAccessors);
		}
		return itemProperties;
	}

	/// <summary>
	/// The properties the list's items show to bound controls.
	/// </summary>
	protected virtual PropertyDescriptorCollection GetInitialItemProperties(PropertyDescriptor[] initial)
	{
		return TypeDescriptor.GetProperties(GetRecordComponentType());
	}

	/// <summary>
	/// The class of the records in the list.
	/// </summary>
	protected virtual Type GetRecordComponentType()
	{
		return typeof(DataRecord);
	}

	#endregion ITypedList Members

	#region Loading and updates

	/// <summary>
	/// Called by a list once it is set up.
	/// </summary>
	protected virtual void Initialize()
	{
	}

	/// <summary>
	/// Gives a new record the list's defaults.
	/// </summary>
	protected virtual void AdjustNewRecord(DataRecord record)
	{
	}

	public void Refresh()
	{
		RefreshImpl();
	}

	protected virtual void RefreshImpl()
	{
		OnListChanged(RefreshEvent);
	}

	/// <summary>
	/// True between BeginUpdate and the matching EndUpdate.
	/// </summary>
	protected bool PerformingUpdate
	{
		get { return updateLevel > 0; }
	}

	public void BeginUpdate()
	{
		updateLevel++;
	}

	/// <summary>
	/// Ends an update; the outermost one rebuilds the list if a change came in meanwhile, or
	/// sorts it if a sort was asked for.
	/// </summary>
	public void EndUpdate()
	{
		if (updateLevel == 0 || --updateLevel > 0)
		{
			return;
		}
		if (awaitingResetCompletion)
		{
			awaitingResetCompletion = false;
			m_Needs_Sort = false;
			RefreshImpl();
		}
		else if (m_Needs_Sort)
		{
			m_Needs_Sort = false;
			PerformInternalSort(true);
		}
	}

	/// <summary>
	/// Ends the edits of the records that are being edited.
	/// </summary>
	public virtual void EndCurrentEdit()
	{
		foreach (DataRecord record in innerList)
		{
			while (record.IsEdit)
			{
				record.EndEdit();
			}
		}
	}

	public virtual void CommitChanges()
	{
		EndCurrentEdit();
	}

	public virtual RecordSelectCriteria BaseSelectCriteria
	{
		get { return baseSelectCriteria; }
		set
		{
			baseSelectCriteria = value != null ? value : new RecordSelectCriteria(true);
			Refresh();
		}
	}

	public virtual int LargestOrdinal
	{
		get { return largestOrdinalValue; }
		set { largestOrdinalValue = value; }
	}

	#endregion Loading and updates

	#region Sorting and grouping

	public virtual bool SupportsCustomSorting
	{
		get { return false; }
	}

	public virtual string Sort1Name
	{
		get { return null; }
	}

	public virtual bool Sort1Ascending
	{
		get { return true; }
	}

	public virtual string Sort2Name
	{
		get { return null; }
	}

	public virtual bool Sort2Ascending
	{
		get { return true; }
	}

	public virtual string Sort3Name
	{
		get { return null; }
	}

	public virtual bool Sort3Ascending
	{
		get { return true; }
	}

	public virtual string Sort4Name
	{
		get { return null; }
	}

	public virtual bool Sort4Ascending
	{
		get { return true; }
	}

	/// <summary>
	/// Sorts the list by up to four columns within the group-by columns; a list without its own
	/// sorting only takes the group-by columns.
	/// </summary>
	public virtual void SetCustomSorting(string s_name1, bool b_asc1, string s_name2, bool b_asc2,
		string s_name3, bool b_asc3, string s_name4, bool b_asc4, ArrayList al_groupBy)
	{
		SetGroupBySortKeys(al_groupBy, true);
	}

	/// <summary>
	/// Sets the group-by columns (RecordSelectSort items; null or empty for none) and groups the
	/// list by them, sending a reset when fireListChanged is set and the order changed.
	/// </summary>
	public virtual void SetGroupBySortKeys(ArrayList keys, bool fireListChanged)
	{
		groupBySortKeys = (keys != null && keys.Count > 0) ? new ArrayList(keys) : null;
		ungroupedList = null;
		sortValueCache.Clear();
		if (PerformInternalGroupBySorting(innerList, false, true) && fireListChanged)
		{
			OnListChanged(RefreshEvent);
		}
	}

	/// <summary>
	/// Forgets the cached group-by values of the records; with resort the list is grouped again.
	/// </summary>
	public virtual void ResetSortCache(bool resort)
	{
		sortValueCache.Clear();
		if (resort)
		{
			PerformInternalSort(false);
		}
	}

	/// <summary>
	/// Puts the list in order; returns true if it sent a list changed event.
	/// </summary>
	protected virtual bool PerformInternalSort(bool generateEvent)
	{
		if (PerformInternalGroupBySorting(innerList, true, true) && generateEvent)
		{
			OnListChanged(RefreshEvent);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The list to put the records in their ungrouped order: the inner list itself without
	/// group-by columns, else a separate list (listOrderModified is set when it was made anew).
	/// </summary>
	protected ArrayList GetUngroupedList(ref bool listOrderModified)
	{
		if (groupBySortKeys == null)
		{
			ungroupedList = null;
			return innerList;
		}
		if (ungroupedList == null || ungroupedList.Count != innerList.Count)
		{
			ungroupedList = new ArrayList(innerList);
			listOrderModified = true;
		}
		return ungroupedList;
	}

	/// <summary>
	/// Orders the list by the group-by columns, keeping the list's order within a group;
	/// returns true if the order changed. With setCollectionIndexes every record is told its
	/// new position. (listOrderUnchanged is the caller's note that its order is the same as
	/// before; the grouping is checked either way.)
	/// </summary>
	protected bool PerformInternalGroupBySorting(ArrayList list, bool listOrderUnchanged, bool setCollectionIndexes)
	{
		if (groupBySortKeys == null || list.Count < 2)
		{
			return false;
		}

		int count = list.Count;
		object[] records = list.ToArray();
		int[] order = new int[count];
		for (int i = 0; i < count; i++)
		{
			order[i] = i;
		}
		Array.Sort(order, new GroupOrderComparer(this, records));

		bool changed = false;
		for (int i = 0; i < count; i++)
		{
			if (order[i] != i)
			{
				changed = true;
			}
			list[i] = records[order[i]];
			if (setCollectionIndexes && list[i] is DataRecord)
			{
				((DataRecord)list[i]).SetCollectionIndex(i);
			}
		}
		return changed;
	}

	private object[] GetSortValues(DataRecord record)
	{
		object[] values = (object[])sortValueCache[record];
		if (values == null)
		{
			values = new object[groupBySortKeys.Count];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = GetSortValue(record, ((RecordSelectSort)groupBySortKeys[i]).Property);
			}
			sortValueCache[record] = values;
		}
		return values;
	}

	/// <summary>
	/// A record's value for a sort column: the row's column of that name, else the record's
	/// property of that name.
	/// </summary>
	private static object GetSortValue(DataRecord record, string name)
	{
		DataRow row = record.DataRow;
		if (row != null && row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached && row.Table.Columns.Contains(name))
		{
			return row[name];
		}
		PropertyDescriptor property = TypeDescriptor.GetProperties(record)[name];
		return property != null ? property.GetValue(record) : null;
	}

	private static int CompareSortValues(object x, object y)
	{
		bool xEmpty = x == null || x is DBNull;
		bool yEmpty = y == null || y is DBNull;
		if (xEmpty || yEmpty)
		{
			return xEmpty == yEmpty ? 0 : (xEmpty ? -1 : 1);
		}
		if (x.GetType() == y.GetType() && x is IComparable)
		{
			return ((IComparable)x).CompareTo(y);
		}
		return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
	}

	/// <summary>
	/// Orders positions of the list by the group-by values of their records, then by position.
	/// </summary>
	private class GroupOrderComparer : IComparer
	{
		private RecordListBase owner;
		private object[] records;

		public GroupOrderComparer(RecordListBase owner, object[] records)
		{
			this.owner = owner;
			this.records = records;
		}

		public int Compare(object x, object y)
		{
			int ix = (int)x;
			int iy = (int)y;
			DataRecord rx = records[ix] as DataRecord;
			DataRecord ry = records[iy] as DataRecord;
			if (rx != null && ry != null)
			{
				object[] vx = owner.GetSortValues(rx);
				object[] vy = owner.GetSortValues(ry);
				for (int i = 0; i < vx.Length; i++)
				{
					int result = CompareSortValues(vx[i], vy[i]);
					if (result != 0)
					{
						return ((RecordSelectSort)owner.groupBySortKeys[i]).Ascending ? result : -result;
					}
				}
			}
			return ix.CompareTo(iy);
		}
	}

	#endregion Sorting and grouping

	#region Parent and child records

	public virtual bool SupportsParentChildRelationships
	{
		get { return false; }
	}

	public virtual bool HasNameLevelExpansionColumn
	{
		get { return false; }
	}

	/// <summary>
	/// The column that shows the outline level and expansion of each record, or null.
	/// </summary>
	public virtual string GetNameLevelExpansionColumn()
	{
		return null;
	}

	/// <summary>
	/// Called when a parent changed in the list's table.
	/// </summary>
	public virtual void ParentChildChange()
	{
	}

	public virtual DataRecord GetParentRecord(DataRecord rec)
	{
		return null;
	}

	public virtual bool HasChildrenInCollection(DataRecord rec)
	{
		return false;
	}

	public virtual ArrayList GetChildrenInCollection(DataRecord rec)
	{
		return null;
	}

	public virtual bool AreAllParentsExpanded(DataRecord rec)
	{
		return true;
	}

	#endregion Parent and child records

	#region Visibility

	/// <summary>
	/// The filter that decides which records are shown; null shows all.
	/// </summary>
	public IRecordVisibilityFilter FilterObject
	{
		get { return filterObject; }
		set
		{
			filterObject = value;
			ClearVisibilityCache();
			OnRecordVisibilityChanged(EventArgs.Empty);
		}
	}

	public bool HasVisibilityFilter()
	{
		return filterObject != null;
	}

	protected bool IsUsingFilters()
	{
		return filterObject != null;
	}

	/// <summary>
	/// Whether the record is shown, from the cache or else from CheckRecordVisibility.
	/// </summary>
	public bool IsRecordVisible(DataRecord rec)
	{
		if (!IsUsingFilters() || rec == null)
		{
			return true;
		}
		object id = rec.RecordId;
		if (id == null)
		{
			return CheckRecordVisibility(rec);
		}
		object cached = lookedAtHash[id];
		if (cached != null)
		{
			return (bool)cached;
		}
		bool visible = CheckRecordVisibility(rec);
		lookedAtHash[id] = visible;
		return visible;
	}

	protected virtual bool CheckRecordVisibility(DataRecord rec)
	{
		return filterObject == null || filterObject.IsRecordVisible(rec);
	}

	protected bool IsVisibilityCacheActive()
	{
		return filterObject != null && lookedAtHash.Count > 0;
	}

	public void ClearVisibilityCache()
	{
		lookedAtHash.Clear();
		foreach (DataRecord record in innerList)
		{
			record.ClearVisibilityCache();
		}
	}

	/// <summary>
	/// Forgets the cached visibility of one record; returns true if the visibility of other
	/// records may have changed with it.
	/// </summary>
	protected virtual bool ClearVisibilityCache(DataRecord rec)
	{
		if (rec != null && rec.RecordId != null)
		{
			lookedAtHash.Remove(rec.RecordId);
		}
		return false;
	}

	protected virtual void OnRecordVisibilityChanged(EventArgs e)
	{
		EventHandler handler = RecordVisibilityChanged;
		if (handler != null)
		{
			handler(this, e);
		}
	}

	#endregion Visibility
}
