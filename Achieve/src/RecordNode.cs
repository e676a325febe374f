using System.Collections;
using System.Text;
using System;

/// <summary>
/// A node of an outline view.
/// </summary>
public class RecordNode {
	// The view we're part of.
	private OutlineView outline;

	// Object identifier
	private System.Guid id = System.Guid.Empty;

	// The record we're representing
	private OutlineRecord record;

	// Parent node.
	private RecordNode parent;

	// Children; the ChildNodes of this node.
	private SortableItemCollection children;

	// IsSelected property value.
	private bool selected;

	// IsVisible property value.
	private bool visible;
	
	// IsRevealed property value.
	private bool revealed;
	
	// NeedsRefresh property value.
	private bool needsRefresh = false;

	/// <summary>
	/// Constructor.
	/// </summary>
	public RecordNode(OutlineView view) {
		// Visibility starts true so that with a null filter ApplyVisibility leaves the node shown.
		visible = true;
		outline = view;
		id = System.Guid.NewGuid();
		// Passing false keeps construction from walking up to a parent, since none is set yet.
		ApplyVisibility(view.Filter, false);
	}

	/// <summary>
	/// Removes all child nodes and clears the revealed state.
	/// </summary>
	public void ResetState() {
		if (children != null) {
			children.RemoveAll();
			// The revealed state is only cleared when a child collection exists; a node that never
			// had children keeps its current IsRevealed.
			this.IsRevealed = false;
		}
	}

	/// <summary>
	/// Determines whether this node passes the view's filtering.
	/// </summary>
	/// <param name="wantsVisibilityRecalculated">True if the node's own visibility should be taken into account.</param>
	/// <param name="includeMatchParentChildRelationship">False if revealed nodes should pass too.</param>
	/// <param name="incorporateCustomFilter">Passed on to the view's custom node filter.</param>
	/// <returns></returns>
	public bool PassesFilter(bool wantsVisibilityRecalculated, bool includeMatchParentChildRelationship, ref bool incorporateCustomFilter)
	{
		// With wantsVisibilityRecalculated false, any node with a record passes; revealed nodes
		// pass only when parent-child matching is not required.
		bool isVisible = ( ( this.record != null ) && 
			( !wantsVisibilityRecalculated || visible ||
				( !includeMatchParentChildRelationship && this.IsRevealed )));

		// The view gets the final word and may also set incorporateCustomFilter through the ref
		// argument.
		isVisible = (outline != null) ? outline.GetRecordsNodeFilter(this, isVisible, ref incorporateCustomFilter) : isVisible;

		return isVisible;
	}

	/// <summary>
	/// Recursively adds the records of this node and its descendants to a list.
	/// </summary>
	public void CollectVisible(int level, ArrayList aNodes, bool addThisNode, bool wantsVisibilityRecalculated, bool includeMatchParentChildRelationship, bool incorporateCustomFilter) {
		bool isVisible = ( ( this.record != null ) && 
			( !wantsVisibilityRecalculated || visible ||
				( !includeMatchParentChildRelationship && this.IsRevealed )));

		// A local copy is used so the view's answer for this node does not change the flag passed
		// down to the children.
		bool gotCustomFilteredIndexEntries = incorporateCustomFilter;
		isVisible = (outline != null) ? outline.GetRecordsNodeFilter(this, isVisible, ref gotCustomFilteredIndexEntries) : isVisible;
		
		if ( isVisible ) {
			if( addThisNode ) {
				// Level is incremented only when this node is added, so a skipped node's children
				// take its level instead of going one deeper.
				this.Record.Level = level++;
				aNodes.Add(this.Record);
			}

			// Recursively add child nodes too.
			if (children != null) {
				foreach( RecordNode child in children )
					child.CollectVisible(level, aNodes, true, 
						wantsVisibilityRecalculated, includeMatchParentChildRelationship, incorporateCustomFilter);
			}
		}
		else if (gotCustomFilteredIndexEntries && children != null) {
			// Recursively process child nodes even if this node is not added.
			foreach( RecordNode child in children )
				child.CollectVisible(level, aNodes, true,
					wantsVisibilityRecalculated, includeMatchParentChildRelationship, incorporateCustomFilter);
		}
	}

	/// <summary>
	/// Updates this node's visibility based on a filter.
	/// </summary>
	/// <param name="treeFilter">The filter to apply, or null for visibility to be always true.</param>
	/// <param name="applyToChildren">True if this method should be applied to child nodes.</param>
	public void UpdateVisibility(INodeVisibilityFilter treeFilter, bool applyToChildren) {
		if( treeFilter == null ) {
			visible = true;

			if(applyToChildren && children != null)
				foreach( RecordNode child in children )
					child.UpdateVisibility(treeFilter, applyToChildren);
		}
		else {
			// The node starts hidden and only becomes visible if the filter accepts it.
			visible = false;

			if( treeFilter.IsNodeVisible(this) ) {
				visible = true;
				if(treeFilter.ShowParentsOfVisibleNodes && parent != null && parent.IsVisible == false) {
					parent.UpdateParentVisibility(this);
				}
			}

			if( applyToChildren ) {
				// Revealed state is cleared here and rebuilt from the children through
				// UpdateParentVisibility as they become visible.
				this.IsRevealed = false;

				if( children != null )
					if (visible || treeFilter.ShowChildrenOfHiddenParents) {
						foreach( RecordNode child in children )
							child.UpdateVisibility(treeFilter, applyToChildren);
					}
					else {
						// Under a hidden parent the children are hidden without asking the filter
						// unless ShowChildrenOfHiddenParents is set.
						foreach( RecordNode child in children )
							child.HideDescendants(true);
					}
			}
		}
	}

	/// <summary>
	/// Sorts the child nodes with the given sorter.
	/// </summary>
	/// <param name="sorter">The sorter to apply.</param>
	/// <param name="applyToChildren">True if descendants should be sorted too.</param>
	public void SortChildren(OutlineSorter sorter, bool applyToChildren) {
		if( sorter == null ) return;

		if( children != null ) {
			children.Sort(sorter);
			if( applyToChildren )
				foreach( RecordNode child in children )
					child.SortChildren(sorter, applyToChildren);
		}
	}

	/// <summary>
	/// Moves this node under the node matching its record's parent, if needed.
	/// </summary>
	/// <param name="recurse">True if descendants should be reparented too.</param>
	/// <returns>True if any node was moved.</returns>
	public bool Reparent(bool recurse) {
		bool moved = false;
		if( record != null && record.IsValid && outline != null && record.NeedToReparent ) {
			RecordNode newParent = record.CreateReferenceToLocalParent(outline);
			if( newParent != parent && outline.MoveNode(this, newParent, parent) )
				moved = true;
		}

		if( recurse ) {
			// CopyItems is iterated because Reparent can move a child out of this collection while
			// the loop runs.
			foreach( RecordNode child in this.Children.CopyItems() ) {
				if( child.Reparent(recurse) )
					moved = true;
			}
		}
		return moved;
	}

	/// <summary>
	/// Refreshes visibility, parenting, order and deferred state of this node.
	/// </summary>
	/// <param name="reparent">True if the node should be reparented.</param>
	/// <returns>True if anything changed.</returns>
	public bool RefreshNode(bool reparent) {
		// The ordinal cache is reset first so that the visibility filter and the sorter see
		// current indexes.
		record.ResetOrdinalIndexCache(null);
		bool visibilityChanged = ApplyVisibility(outline.Filter, true);
		bool reparented = false;
		if( reparent ) {
			reparented = this.Reparent(false);
		}
		bool reordered = this.CompareOrder(outline.Sorter);
		bool deferredChanged = false;
		if( outline.Document != null ) {
			if( !outline.AutoRefresh ) {
				// Without auto refresh, the node needs a refresh exactly when it or an ancestor is
				// deferred, so the result differs from NeedsRefresh only when that state flipped.
				bool deferred = this.IsDeferred2(outline.Document, true);
				deferredChanged = this.NeedsRefresh != deferred;
			}
			else {
				deferredChanged = this.NeedsRefresh;
			}
		}
		if( !reparented ) {
			// A successful MoveNode is expected to update priority, so it is only recalculated
			// here when the node stayed where it was.
			this.UpdatePriority(true);
		}
		if( !visibilityChanged && !reparented && !reordered ) {
			return deferredChanged;
		}
		return true;
	}
	
	/// <summary>
	/// Returns the matching records of the child nodes.
	/// </summary>
	/// <returns></returns>
	public ArrayList GetChildRecords() {
		if( children != null && children.Count > 0) {
			ArrayList vecRe = new ArrayList(children.Count);
			OutlineRecord rec = null;
			foreach( RecordNode child in children ) {
				rec = child.Record;
				if (rec != null && rec.IsMatch)
					vecRe.Add(rec);
			}
			return vecRe;
		}
		// Null, not an empty list, is returned when there are no children, even though the list
		// can still be empty when no child matches.
		return null;
	}

	/// <summary>
	/// Hides this node and, optionally, all of its descendants.
	/// </summary>
	/// <param name="recurse"></param>
	public void HideDescendants(bool recurse) {
		visible = false;
		if( recurse && children != null ) {
			foreach( RecordNode child in children )
				child.HideDescendants(recurse);
		}
	}

	/// <summary>
	///	Resets the cached ordinal indexes of our record.
	/// </summary>
	/// <param name="recurse">Reset the children too.</param>
	public void InvalidateCache(bool recurse) {
		if(record != null)
			record.ResetOrdinalIndexCache(outline);
		if( recurse && children != null ) {
			foreach( RecordNode child in children )
				child.InvalidateCache(recurse);
		}
	}

	/// <summary>
	/// Determines whether the given node is this node or one of its ancestors.
	/// </summary>
	/// <param name="candidate"></param>
	/// <returns></returns>
	public bool IsAncestorOrSelf(RecordNode candidate) {
		for(RecordNode trav = this; trav != null; trav = trav.Parent)
			if(candidate == trav)
				return true;

		return false;			
	}

	/// <summary>
	/// Finds the node matching the parent record of this node, or null 
	/// if there isn't such a node.
	/// </summary>
	/// <returns>The matching node.</returns>
	public virtual RecordNode FindNodeMatchingParentRecord(OutlineView view)
	{
		if(this.Record != null && view != null ) {
			bool broken;
			RecordNode match = this.Record.FindNodeMatchingParentRecord(view, out broken);
			
			if(match == null) {
				if(broken)
					view.AddParentingMismatchNode(this);
			}
			return match;
		}
		return null;
	}

	/// <summary>
	/// Sets the NeedsRefresh state of this node.
	/// </summary>
	/// <param name="value">The new state.</param>
	/// <param name="recurse">True if descendants should be set too.</param>
	public void MarkDirty(bool value, bool recurse) {
		this.NeedsRefresh = value;

		if(recurse)
			foreach(RecordNode child in this.Children)
				child.MarkDirty(value, recurse);
	}
	
	/// <summary>
	/// Returns true if the record of this node or an ancestor node is deferred.
	/// </summary>
	/// <param name="document"></param>
	/// <param name="includeSelf"></param>
	/// <returns></returns>
	public bool IsDeferred2(DocumentModel document, bool includeSelf) {
		RecordNode trav = includeSelf ? this : this.Parent;
		while(trav != null) {
			if(trav.Record != null && trav.Record.IsDeferred(document))
				return true;
			trav = trav.Parent;
		}
		return false;
	}

	internal void Attach(OutlineRecord newRecord) {
		if( record == null ) {
			record = newRecord;
			if(record != null)
				record.ResetOrdinalIndexCache(null);
		}
		
		// The node is registered even when a record was already attached; in that case newRecord
		// is ignored and the existing record is registered again.
		outline.RegisterRecordNode(this, record);
	}

	/// <summary>
	/// Matched method to Attach.
	/// </summary>
	internal void Detach() {
		outline.UnregisterRecordNode(this, record);
		record = null;
	}

	/// <summary>
	/// Sets our reference to our parent node.
	/// </summary>
	/// <param name="owner"></param>
	internal void SetParent(RecordNode newParent, SortableItemCollection owner) {
		// Backup references.
		RecordNode old = parent;
		SortableItemCollection oldOwner = ContainingParentsChildNodes;

		// The node is removed from the old sibling list before the parent changes, since
		// ContainingParentsChildNodes is read from the current parent.
		if( oldOwner != null && oldOwner != owner)
			oldOwner.RemoveItem(this, false);

		// Change our node reference.
		parent = newParent;

		// While the view is locked, revealed states of the old and new parent are left untouched.
		if(outline != null && outline.Locked == false) {
			if(parent != null)
				parent.UpdateParentVisibility(this);
			if(old != null)
				old.UpdateParentVisibility(null);
		}

		// Priority is always updated; children are only followed when the view is unlocked.
		UpdatePriority(!outline.Locked);
	}

	/// <summary>
	/// A node's priority is never lower than its parent's. For example, a record priority of 2
	/// under a parent at 5 becomes 5. Children are only revisited when this node's value changed.
	/// </summary>
	protected void UpdatePriority(bool recurseChildren) {
		if(record != null) {
			int currentLevel = record.Priority;
			int adjustedPriority = record.GetPriority();
			int piority = adjustedPriority;
			if(parent != null && parent.record != null) {
				int parentLevel = parent.record.Priority;
				piority = Math.Max(piority, parentLevel);
			}
			if(currentLevel != piority) {
				record.Priority = piority;
				if (recurseChildren) {
					foreach(RecordNode child in this.Children)
						child.UpdatePriority(recurseChildren);
				}
			}
		}
	}

	/// <summary>
	/// Updates this node's revealed state from the given child
	/// and recurses through all parents while the display state changes.
	/// </summary>
	protected internal void UpdateParentVisibility(RecordNode child) {
		// Remember if we were displayed
		bool beforeVisible = this.IsDisplayed;
		
		UpdateOwnVisibility(child);

		if(parent != null) {
			bool afterVisible = this.IsDisplayed;
			// If the display state changed, give the parent the chance to update itself.
			if(beforeVisible != afterVisible) {
				// The walk up stops at the first ancestor whose displayed state did not change.
				parent.UpdateParentVisibility(this);
			}
		}
	}

	/// <summary>
	/// Sets this node's IsRevealed property based on whether the given
	/// child or any of its child nodes is displayed.
	/// </summary>
	/// <param name="child"></param>
	protected void UpdateOwnVisibility(RecordNode child) {
		if(child != null && child.IsDisplayed) {
			this.IsRevealed = true;
			return;
		}

		// With no displayed child given, every child is checked, because another child may still
		// reveal this node.
		this.IsRevealed = false;
		if(children != null) {
			foreach(RecordNode cn in children) {
				if(cn.IsDisplayed) {
					this.IsRevealed = true;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Sets the IsVisible state of this node from the given filter.
	/// </summary>
	protected bool ApplyVisibility(INodeVisibilityFilter filter, bool wantsVisibilityRecalculated) {
		// Remember if we were displayed
		bool beforeVisible = this.IsDisplayed;
		
		bool adjusted = false;

		if(filter == null) {
			visible = true;
		}
		else {
			visible = filter.IsNodeVisible(this);
		}

		if( wantsVisibilityRecalculated && parent != null && 
			filter != null && filter.ShowParentsOfVisibleNodes && 
			(beforeVisible != this.IsDisplayed)) {
			adjusted = true;
			parent.UpdateParentVisibility(this);
		}
		// The return value is true when the displayed state changed, or when the parent was told
		// to update.
		return adjusted || (this.IsDisplayed != beforeVisible);
	}

	/// <summary>
	/// Reorders this node among its siblings.
	/// </summary>
	/// <param name="sorter"></param>
	/// <returns></returns>
	protected bool CompareOrder(OutlineSorter sorter) {
		// A root node has no siblings to reorder and always reports no change.
		return parent != null && parent.Children.ReorderItem(this, sorter);
	}

	protected internal void NotifyChanged() {
		if(record != null)
			record.ResetOrdinalIndexCache(null);
		if(parent != null)
			parent.Children.RemoveItem(this, true);
	}

	#region General Properties
	/// <summary>
	/// The unique identifier for this value.
	/// </summary>
	public System.Guid Id {
		get { return id; }
		set { id = value; }
	}
	
	/// <summary>
	/// The record represented by this node.
	/// </summary>
	public OutlineRecord Record {
		get { return record; }
		set { record = value; }
	}

	/// <summary>
	/// Parent node.
	/// </summary>
	public RecordNode Parent {
		get { return parent; }
	}

	/// <summary>
	/// The child nodes for this node.
	/// </summary>
	public SortableItemCollection Children {
		get {
			// The collection is created lazily, so reading Children on a leaf allocates an empty
			// one.
			if(children == null)
				children = new SortableItemCollection(this);
			return children;
		}
	}

	/// <summary>
	/// The view this node is part of.
	/// </summary>
	public OutlineView Document {
		get {return outline;}
	}

	/// <summary>
	/// The number of nodes in the sub-tree.
	/// </summary>
	public int RecursiveSubTreeNodeCount {
		get {
			// This node and any child nodes.
			int i = 1; 
			if(children != null && children.Count > 0)
				foreach( RecordNode child in children )
					i += child.RecursiveSubTreeNodeCount;

			return i;
		}
	}

	public SortableItemCollection ContainingParentsChildNodes {
		get {
			if(parent != null)
				return parent.Children;
			return null;
		}
	}

	/// <summary>
	/// True if the node is selected.
	/// </summary>
	public bool IsSelected {
		get { return selected; }
		set { selected = value; }
	}

	internal bool IsVisible {
		get { return visible; }
		set { visible = value; }
	}

	internal bool IsRevealed {
		get { return revealed; }
		set { revealed = value; }
	}

	/// <summary>
	/// True if the node is visible or revealed.
	/// </summary>
	public bool IsDisplayed {
		// A node is displayed when the filter accepts it or when it is revealed by a displayed
		// descendant.
		get { return visible || revealed; }
	}

	/// <summary>
	/// Returns true if the record of one of the child nodes matches.
	/// </summary>
	public bool HasMatchingChild {
		get {
			if(children != null)
				foreach(RecordNode dd in children) {
					if(dd.Record != null && dd.Record.IsMatch)
						return true;
				}
			return false;
		}
	}
	
	/// <summary>
	/// Returns the fully qualified title built from the ancestor records.
	/// </summary>
	/// <returns></returns>
	public string RecordTitle {
		get {
			if(record != null && record.IsValid) {
				StringBuilder title = new StringBuilder();
				// Ancestor titles are inserted at the front, so the result reads from the root
				// down to this record.
				title.Append(record.ZoomRootTitle);
		
				for(RecordNode trav = Parent; trav != null; trav = trav.Parent)
					if(trav.Record != null) {
						title.Insert(0, StringDecoder.Decode("ᒘ"));
						title.Insert(0, trav.Record.Title);
					}

				return title.ToString();
			}
			return string.Empty;
		}
	}

	public bool NeedsRefresh {
		get { return needsRefresh; }
		set { needsRefresh = value; }
	}

	/// <summary>
	/// The number of nodes above this one.
	/// </summary>
	public int Level {
		get {
			int level = 0;
			for(RecordNode trav = parent; trav != null; trav = trav.Parent)
				level++;
			return level;
		}
	}

	/// <summary>
	/// True while the view is being loaded (it is locked meanwhile).
	/// </summary>
	public bool IsLoadingData() {
		return outline != null && outline.Locked;
	}

	public int GetChildCount() {
		return children != null ? children.Count : 0;
	}
	#endregion
}
