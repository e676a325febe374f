/*
 * Keeps a tree of record nodes under a fixed root, with an optional zoom root that limits what
 * GetRecords returns. A table maps each record id to one node, or to a list when a record appears
 * in several places. A visibility filter and a sorter are applied across the tree. Row-change
 * events go to add, insert, change and delete handlers that update the tree and the table and then
 * raise OutlineChanged. Reparenting requests are queued and carried out only when Rebuild is asked
 * to reparent. Columns are exposed as property descriptors for data binding.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;

using Dalriza.Achieve.Outline;

#region class OutlineView

/// <summary>
/// Holds the record nodes of a visual outline below a single root node, and keeps them
/// filtered, sorted and zoomed as the underlying records change.
/// </summary>
public class OutlineView
{
	#region Constructors

	public OutlineView()
	{
		// The root receives this view, so nodes can reach it.
		_root = new RecordNode(this);
	}

	#endregion

	#region Methods

	public void ReloadRoot()
	{
		// Resets only the root; the zoom and the record lookup table are kept.
		_root.ResetState();
	}

	public void ResetRootAndZoom()
	{
		_root.ResetState();
		// Dropping the zoom and clearing the table means nodes are found again only after they
		// register anew or a special-id lookup rescans the tree.
		_zoomRoot = null;
		_nodesByRecordId.Clear();
	}

	public virtual ArrayList GetRecords()
	{
		ArrayList records = new ArrayList();
		// With no filter set, both flags are false.
		bool hideParentsOfVisibleNodes = _filter != null && !_filter.ShowParentsOfVisibleNodes;
		bool showChildrenOfHiddenParents = _filter != null && _filter.ShowChildrenOfHiddenParents;

		// Unzoomed, the root itself is not collected, only its top-level children; zoomed,
		// collection starts at the zoom root and passes false instead of true as the third flag.
		if (_zoomRoot == null)
		{
			foreach (RecordNode node in _root.Children)
			{
				node.CollectVisible(0, records, true, true, hideParentsOfVisibleNodes, showChildrenOfHiddenParents);
			}
		}
		else
		{
			_zoomRoot.CollectVisible(0, records, false, true, hideParentsOfVisibleNodes, showChildrenOfHiddenParents);
		}
		return records;
	}

	public PropertyDescriptorCollection GetProperties(PropertyDescriptor[] listAccessors)
	{
		// One descriptor per column, in the order the columns were added.
		PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
		foreach (OutlineColumn column in _columns)
		{
			properties.Add(new OutlineColumnDescriptor(column));
		}
		return properties;
	}

	public void AddColumn(OutlineColumn column)
	{
		// A column already present is ignored; a different column with the same name takes over
		// the name lookup.
		if (!_columns.Contains(column))
		{
			_columns.Add(column);
			_columnsByName[column.Name] = column;
		}
	}

	public void RemoveColumn(OutlineColumn column)
	{
		_columns.Remove(column);
		_columnsByName.Remove(column.Name);
	}

	public OutlineColumn GetColumnByName(string name)
	{
		// The Hashtable indexer gives null for an unknown name.
		return (OutlineColumn) _columnsByName[name];
	}

	public OutlineColumn GetColumnAt(int index)
	{
		// An index outside the list makes ArrayList throw ArgumentOutOfRangeException.
		return (OutlineColumn) _columns[index];
	}

	public void AddChildNode(RecordNode node)
	{
		// Adds at the top level with the view's current sorter.
		_root.Children.AddItem(node, this.Sorter);
	}

	public void InsertNode(RecordNode node, OutlineSorter sorter)
	{
		_root.Children.AddItem(node, sorter);
	}

	public void SetFilter(INodeVisibilityFilter filter, bool notify)
	{
		_filter = filter;
		// Null refilters every top-level child.
		ApplyFilterToNode(null);
		if (notify)
		{
			// With notify false, listeners are not told, so the caller must raise a change itself.
			OnOutlineChanged(ResetArgs);
		}
	}

	public void SetSorter(OutlineSorter sorter, bool notify)
	{
		_sorter = sorter;
		ApplySorterToNode(null);
		if (notify)
		{
			OnOutlineChanged(ResetArgs);
		}
	}

	/// <summary>
	/// Reparenting runs first so that filtering and sorting work on the final parents. Listeners
	/// always get a reset, even when all three flags are false.
	/// </summary>
	public void Rebuild(bool reparent, bool filter, bool sort)
	{
		if (reparent)
		{
			ApplyParentingMismatches();
		}
		if (filter)
		{
			ApplyFilterToNode(null);
		}
		if (sort)
		{
			ApplySorterToNode(null);
		}
		OnOutlineChanged(ResetArgs);
	}

	/// <summary>
	/// Returns all nodes showing the record, or null when there are none.
	/// </summary>
	public ArrayList GetNodesForRecord(Guid recordId)
	{
		// Two passes at most: when a special id is missing, the tree is scanned, matches are
		// registered, and the table is read once more. A stored list is returned as the table's
		// own list, while a single node is wrapped in a new list.
		for (int attempt = 0; attempt < 2; attempt++)
		{
			object found = _nodesByRecordId[recordId];
			if (found is ArrayList)
			{
				return (ArrayList) found;
			}
			if (found != null)
			{
				ArrayList nodes = new ArrayList(1);
				nodes.Add(found);
				return nodes;
			}
			if (!DataRecord.IsSpecialRecordId(recordId))
			{
				break;
			}
			// it may be there, register it and try again..
			if (!UpdateNodesForRecord(recordId, null))
			{
				return null;
			}
		}
		return null;
	}

	public RecordNode GetFirstNodeForRecord(Guid recordId)
	{
		for (int attempt = 0; attempt < 2; attempt++)
		{
			object found = _nodesByRecordId[recordId];
			RecordNode node = found as RecordNode;
			if (node != null)
			{
				return node;
			}
			if (found != null)
			{
				ArrayList nodes = (ArrayList) found;
				if (nodes.Count > 0)
				{
					return (RecordNode) nodes[0];	// if there are multiple nodes, returns just first node
				}
				// An empty stored list gives null at once, with no rescan.
				return null;
			}
			if (!DataRecord.IsSpecialRecordId(recordId))
			{
				break;
			}
			if (!UpdateNodesForRecord(recordId, null))
			{
				return null;
			}
		}
		return null;
	}

	public bool MoveNode(RecordNode node, RecordNode newParent, RecordNode oldParent)
	{
		// A null new parent means the top level.
		if (newParent == null)
		{
			newParent = _root;
		}
		if (newParent == oldParent)
		{
			// Nothing is done when the parent is unchanged, and false tells the caller so.
			return false;
		}
		newParent.Children.AddItem(node, _sorter);
		return true;
	}

	public void RemoveNode(RecordNode node)
	{
		// Listeners are notified and the node is dropped from the pending reparent list before its
		// cached data is invalidated.
		node.NotifyChanged();
		if (_parentingMismatchNodes != null)
		{
			_parentingMismatchNodes.Remove(node);
		}
		node.InvalidateCache(true);
	}

	public virtual void Zoom(RecordNode node)
	{
		_zoomRoot = node;
		OnOutlineChanged(ResetArgs);
	}

	/// <summary>
	/// Moves up one level; when the zoom root sits directly below the root or has no parent, the
	/// zoom is removed. Nothing happens, and no event is raised, when the view is not zoomed.
	/// </summary>
	public virtual void ZoomOut()
	{
		if (_zoomRoot != null)
		{
			RecordNode parent = _zoomRoot.Parent;
			if (parent == null || parent == _root)
			{
				Zoom(null);
				return;
			}
			Zoom(parent);
		}
	}

	public virtual void AddParentingMismatchNode(RecordNode node)
	{
		// While ApplyParentingMismatches runs, new requests are ignored, so a reparent that
		// reports again cannot change the list while it is being enumerated.
		if (!_applyingParentingMismatches)
		{
			_parentingMismatchNodes.Add(node);
		}
	}

	public virtual bool GetRecordsNodeFilter(RecordNode node, bool visible, ref bool includeChildren)
	{
		// The default keeps the given visibility and leaves includeChildren as it is.
		return visible;
	}

	/// <summary>
	/// Child types offered at the top of the outline; null when none may be made there.
	/// </summary>
	public virtual int[] GetAvailableChildTypes(OutlineRecord record, bool forCopy)
	{
		return null;
	}

	public bool HideCanceled() { return _hideCanceled; }
	public void SetHideCanceled(bool value) { _hideCanceled = value; }
	public bool HideInactive() { return _hideInactive; }
	public void SetHideInactive(bool value) { _hideInactive = value; }
	public bool HideNotActive() { return _hideNotActive; }
	public void SetHideNotActive(bool value) { _hideNotActive = value; }
	public bool FilterCurrent() { return _filterCurrent; }
	public void SetFilterCurrent(bool value) { _filterCurrent = value; }

	/// <summary>
	/// Filters the outline by the status switches: hides cancelled rows, rows deferred themselves or
	/// under a deferred row (inactive), tasks not started yet (not active), and with FilterCurrent
	/// every task that is not in progress. A hidden row hides its children.
	/// </summary>
	public void ApplyFilters()
	{
		// A new filter object is created on each call, but it reads the switches through the view,
		// so later switch changes apply at the next refilter.
		SetFilter(new StatusFilter(this), true);
	}

	private class StatusFilter : INodeVisibilityFilter
	{
		private OutlineView _view;

		public StatusFilter(OutlineView view)
		{
			_view = view;
		}

		public bool IsNodeVisible(RecordNode node)
		{
			InformationRecord info = node.Record as InformationRecord;
			if (info == null)
			{
				// Rows whose record is not an InformationRecord are always shown.
				return true;
			}
			if ((_view._hideCanceled && info.IsCancelled) || (_view._hideInactive && node.IsDeferred2(_view.Document, true)))
			{
				return false;
			}
			TaskOutlineRecord task = info as TaskOutlineRecord;
			if (task != null)
			{
				// A task that has not started is hidden unless it is already closed.
				if (_view._hideNotActive && !task.Task.TaskStarted && !task.Task.IsClosed)
				{
					return false;
				}
				if (_view._filterCurrent && !task.Task.IsInProgress())
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Both flags are false, so GetRecords omits parents of shown rows and omits children of
		/// hidden rows.
		/// </summary>
		public bool ShowParentsOfVisibleNodes
		{
			get { return false; }
		}

		public bool ShowChildrenOfHiddenParents
		{
			get { return false; }
		}
	}

	#endregion

	#region Events

	/// <summary>
	/// Synchronized locks on this instance, so adding and removing handlers do not interleave.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddOutlineChangedHandler(ObjectEventHandler handler)
	{
		_outlineChanged += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveOutlineChangedHandler(ObjectEventHandler handler)
	{
		_outlineChanged -= handler;
	}

	protected virtual void OnOutlineChanged(OutlineChangedEventArgs e)
	{
		if (_outlineChanged != null)
		{
			_outlineChanged(this, e);
		}
	}

	#endregion

	#region Functions

	/// <summary>
	/// The first node for an id is stored alone. A second, different node turns the entry into a
	/// two-item list, and later nodes are appended unless already present. Registering the same
	/// node again changes nothing.
	/// </summary>
	internal void RegisterRecordNode(RecordNode node, OutlineRecord record)
	{
		object existing = _nodesByRecordId[record.Record.RecordId];
		if (existing == null)
		{
			_nodesByRecordId[record.Record.RecordId] = node;
			return;
		}
		if (existing is RecordNode)
		{
			if (!existing.Equals(node))
			{
				ArrayList nodes = new ArrayList(2);
				_nodesByRecordId[record.Record.RecordId] = nodes;
				nodes.Add(existing);
				nodes.Add(node);
			}
		}
		else
		{
			ArrayList nodes = (ArrayList) existing;
			if (!nodes.Contains(node))
			{
				nodes.Add(node);
			}
		}
	}

	/// <summary>
	/// A null record does nothing. A single-node entry is removed outright; from a list only this
	/// node is removed, and the key goes once the list is empty.
	/// </summary>
	internal void UnregisterRecordNode(RecordNode node, OutlineRecord record)
	{
		if (record != null)
		{
			object recordId = record.Record.RecordId;
			object existing = _nodesByRecordId[recordId];
			if (existing is RecordNode)
			{
				_nodesByRecordId.Remove(recordId);
				return;
			}
			if (existing != null)
			{
				ArrayList nodes = existing as ArrayList;
				if (nodes != null)
				{
					nodes.Remove(node);
					if (nodes.Count == 0)
					{
						_nodesByRecordId.Remove(recordId);
					}
				}
			}
		}
	}

	/// <summary>
	/// Invalidates every registered node, whether it is stored alone or in a list.
	/// </summary>
	protected void InvalidateAllNodes()
	{
		foreach (DictionaryEntry entry in _nodesByRecordId)
		{
			RecordNode node = entry.Value as RecordNode;
			if (node != null)
			{
				node.InvalidateCache(true);
			}
			else
			{
				ArrayList nodes = entry.Value as ArrayList;
				if (nodes != null)
				{
					foreach (RecordNode listedNode in nodes)
					{
						listedNode.InvalidateCache(true);
					}
				}
			}
		}
	}

	protected void PruneEmptyRecordEntries()
	{
		// Keys are collected first and removed after the loop, because a Hashtable cannot be
		// changed while it is enumerated.
		ArrayList entriesToRemove = new ArrayList();

		foreach (DictionaryEntry entry in _nodesByRecordId)
		{
			RecordNode node = entry.Value as RecordNode;
			if (node != null)
			{
				if (node.Record == null)
				{
					entriesToRemove.Add(entry);
				}
			}
			else
			{
				ArrayList nodes = entry.Value as ArrayList;
				if (nodes != null)
				{
					ArrayList detachedNodes = new ArrayList();
					foreach (RecordNode listedNode in nodes)
					{
						if (listedNode.Record == null)
						{
							detachedNodes.Add(listedNode);
						}
					}
					// When every listed node is detached, the whole key goes; an empty list counts
					// as fully detached, since 0 equals 0.
					if (detachedNodes.Count == nodes.Count)
					{
						entriesToRemove.Add(entry);
					}
					else
					{
						foreach (RecordNode detachedNode in detachedNodes)
						{
							nodes.Remove(detachedNode);
						}
					}
				}
			}
		}

		foreach (DictionaryEntry entry in entriesToRemove)
		{
			_nodesByRecordId.Remove(entry.Key);
		}
	}

	/// <summary>
	/// Each queued node is reparented, then the queue is cleared. The guard flag is reset in
	/// finally, but an exception leaves the queue uncleared.
	/// </summary>
	protected void ApplyParentingMismatches()
	{
		if (_parentingMismatchNodes.Count > 0)
		{
			_applyingParentingMismatches = true;
			try
			{
				foreach (RecordNode node in _parentingMismatchNodes)
				{
					node.Reparent(false);
				}
				_parentingMismatchNodes.Clear();
			}
			finally
			{
				_applyingParentingMismatches = false;
			}
		}
	}

	protected void ApplyFilterToNode(RecordNode node)
	{
		// Null means every top-level child; the root itself is not passed to the filter.
		if (node == null)
		{
			foreach (RecordNode child in _root.Children)
			{
				child.UpdateVisibility(_filter, true);
			}
		}
		else
		{
			node.UpdateVisibility(_filter, true);
		}
	}

	protected void ApplySorterToNode(RecordNode node)
	{
		if (node == null)
		{
			// Null means the whole tree, sorted from the root.
			node = _root;
		}
		node.SortChildren(_sorter, true);
	}

	protected void OnRecordRowChanged(RecordChangeArgs e)
	{
		// A rollback is handled as an insert. Any other action is ignored.
		switch (e.GetAction())
		{
			case DataRowAction.Add:
				OnRecordAdded(e.GetRecord());
				return;
			case DataRowAction.Change:
				OnRecordChanged(e.GetRecord());
				return;
			case DataRowAction.Rollback:
				OnRecordInserted(e.GetRecord());
				return;
			case DataRowAction.Delete:
				OnRecordDeleted(e.GetRecord());
				return;
		}
	}

	protected void OnRecordAdded(DataRecord record)
	{
		// The base CreateRecordAddNodes returns null, so additions do nothing unless a subclass
		// supplies nodes.
		ArrayList newNodes = CreateRecordAddNodes(record, false);
		if (newNodes != null)
		{
			foreach (RecordNode node in newNodes)
			{
				// Nodes without a record are skipped.
				if (node.Record != null)
				{
					node.Attach(node.Record);
					// The node goes under the node that holds its parent record, or at the top
					// level when there is none.
					RecordNode parentNode = node.FindNodeMatchingParentRecord(this);
					if (parentNode != null)
					{
						parentNode.Children.AddItem(node, this.Sorter);
					}
					else
					{
						InsertNode(node, this.Sorter);
					}
					node.UpdateVisibility(this.Filter, false);
					if (node.IsDisplayed)
					{
						// While zoomed, listeners hear of the node only when it passes the
						// IsAncestorOrSelf check against the zoom root.
						if (_zoomRoot == null || node.IsAncestorOrSelf(_zoomRoot))
						{
							OnOutlineChanged(new OutlineChangedEventArgs(OutlineChangeType.NodeAdded, node));
						}
					}
				}
			}
		}
	}

	protected void OnRecordInserted(DataRecord record)
	{
		ArrayList newNodes = CreateRecordAddNodes(record, true);
		if (newNodes != null)
		{
			foreach (RecordNode node in newNodes)
			{
				if (node.Record != null)
				{
					node.Attach(node.Record);
					RecordNode parentNode = node.FindNodeMatchingParentRecord(this);
					if (parentNode != null)
					{
						// Unlike an add, the node is left where it is when it already sits under
						// the right parent, and NodeAdded is raised without a zoom check.
						if (node.Parent != parentNode)
						{
							parentNode.Children.AddItem(node, this.Sorter);
						}
					}
					else if (node.Parent != _root)
					{
						InsertNode(node, this.Sorter);
					}
					node.UpdateVisibility(this.Filter, false);
					if (node.IsDisplayed)
					{
						OnOutlineChanged(new OutlineChangedEventArgs(OutlineChangeType.NodeAdded, node));
					}
				}
			}
		}
		// Runs even when no nodes were created.
		ResetOrdinalIndexCache();
	}

	protected virtual ArrayList CreateRecordAddNodes(DataRecord record, bool inserting)
	{
		return null;
	}

	protected void OnRecordChanged(DataRecord record)
	{
		ArrayList nodes = GetNodesForRecord((Guid) record.RecordId);
		if (nodes != null)
		{
			bool refreshed = false;
			foreach (RecordNode node in nodes)
			{
				// Every node is refreshed. The single filter-only rebuild runs only when at least
				// one node reports a change.
				if (node.RefreshNode(true))
				{
					refreshed = true;
				}
			}
			if (refreshed)
			{
				Rebuild(false, true, false);
			}
		}
		else
		{
			// A record with no node goes to an overridable hook, which does nothing by default.
			HandleMissingRecordNode(record);
		}
	}

	protected virtual void HandleMissingRecordNode(DataRecord record)
	{
	}

	protected void OnRecordDeleted(DataRecord record)
	{
		ArrayList nodes = GetNodesForRecord((Guid) record.RecordId);
		if (nodes != null)
		{
			foreach (RecordNode node in nodes)
			{
				node.Detach();
				RemoveNode(node);
			}
			// One full rebuild, reparenting included, follows the removal of all the record's
			// nodes.
			Rebuild(true, true, true);
		}
		ResetOrdinalIndexCache();
	}

	protected virtual void ResetOrdinalIndexCache()
	{
		_root.InvalidateCache(true);
	}

	/// <summary>
	/// Recursive depth-first search from the root's children; it does not stop at the first match,
	/// so every node showing the record is registered. The root itself is never checked.
	/// </summary>
	protected bool UpdateNodesForRecord(Guid recordId, RecordNode node)
	{
		bool found = false;
		if (node == null)
		{
			foreach (RecordNode child in _root.Children)
			{
				if (UpdateNodesForRecord(recordId, child))
				{
					found = true;
				}
			}
		}
		else
		{
			// Nodes without a record, or whose record has no inner record, cannot match.
			if (node.Record != null && node.Record.Record != null && recordId.Equals(node.Record.Record.RecordId))
			{
				RegisterRecordNode(node, node.Record);
				found = true;
			}
			foreach (RecordNode child in node.Children)
			{
				if (UpdateNodesForRecord(recordId, child))
				{
					found = true;
				}
			}
		}
		return found;
	}

	#endregion

	#region Properties

	public virtual DocumentModel Document
	{
		get
		{
			return null;
		}
	}

	public int StartLevel
	{
		get
		{
			// One less than the level of the zoom root, or of the root when not zoomed.
			if (_zoomRoot == null)
			{
				return _root.Level - 1;
			}
			return _zoomRoot.Level - 1;
		}
	}

	public RecordNode ZoomRoot
	{
		get
		{
			return _zoomRoot;
		}
	}

	public RecordNode Root
	{
		get
		{
			return _root;
		}
	}

	public INodeVisibilityFilter Filter
	{
		get
		{
			return _filter;
		}
	}

	public OutlineSorter Sorter
	{
		get
		{
			return _sorter;
		}
	}

	public virtual bool IsZoomed
	{
		get
		{
			return _zoomRoot != null;
		}
	}

	public virtual string ZoomRootTitle
	{
		get
		{
			if (_zoomRoot != null)
			{
				return _zoomRoot.RecordTitle;
			}
			// Not zoomed gives an empty title, never null.
			return string.Empty;
		}
	}

	public bool Locked
	{
		get
		{
			return _locked;
		}
		set
		{
			_locked = value;
		}
	}

	public bool AutoRefresh
	{
		get
		{
			return _autoRefresh;
		}
		set
		{
			_autoRefresh = value;
		}
	}

	#endregion

	#region Data members	

	/// <summary>
	/// A single shared instance is raised for every reset notice.
	/// </summary>
	public static readonly OutlineChangedEventArgs ResetArgs = new OutlineChangedEventArgs(OutlineChangeType.Reset, null);

	private ObjectEventHandler _outlineChanged;
	private RecordNode _root;
	private RecordNode _zoomRoot;
	private INodeVisibilityFilter _filter;
	private OutlineSorter _sorter;
	private bool _locked;
	private bool _applyingParentingMismatches;
	private ArrayList _columns = new ArrayList(10);
	private Hashtable _columnsByName = new Hashtable(10);

	/// <summary> 
	/// This hashtable stores key value pairs, mapping the Record ID to a RecordNode
	/// or an ArrayList of zero or more RecordNodes.
	/// </summary>
	private Hashtable _nodesByRecordId = new Hashtable();

	/// <summary>
	/// Nodes waiting for Reparent; filled by AddParentingMismatchNode and emptied by
	/// ApplyParentingMismatches.
	/// </summary>
	private ArrayList _parentingMismatchNodes = new ArrayList();
	/// <summary>
	/// Defaults to true; no other member of this class reads it.
	/// </summary>
	private bool _autoRefresh = true;
	private bool _hideCanceled;
	private bool _hideInactive;
	private bool _hideNotActive;
	private bool _filterCurrent;

	#endregion	
}
#endregion
