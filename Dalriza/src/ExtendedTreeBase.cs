/*
 * Extends the UltraTree control with drag-and-drop of selected nodes, an on-screen drop marker,
 * check box handling, focus-dependent selection colors and saved expansion state. Loading, node
 * keys, opening a node and the actual drop are left to subclasses through empty virtual hooks. The
 * nested DropLineDrawFilter is installed as the tree's DrawFilter and holds the shared drop target
 * and position. OnDragOver and OnDragDrop hand it the node under the cursor, it asks the tree
 * which positions are allowed and picks one from the cursor height, and each change makes the tree
 * invalidate and repaint with a highlight or insertion line. A drag starts in OnSelectionDragStart
 * with the selected nodes packed in an ArrayList, and OnDragDrop passes that list and the chosen
 * position to PerformNodeDrop.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

//NOTE: The DragDrop events for UltraTree do not use native Windows DragDrop support so we have do all the work.

public class ExtendedTreeBase : UltraTree
{
	/// <summary>
	/// Flag values so a set of allowed positions can be combined and tested with bitwise AND; All
	/// (7) is OnNode | AboveNode | BelowNode.
	/// </summary>
	[Flags]
	public enum DropLinePosition
	{
		None = 0,
		OnNode = 1,
		AboveNode = 2,
		BelowNode = 4,
		All = 7
	}

	#region QueryStateAllowedHandler Delegates and Event Args

	//-----------------------------------------------------------------------

	public delegate void QueryStateAllowedHandler(object sender, QueryStateAllowedEventArgs e);

	//-----------------------------------------------------------------------

	public class QueryStateAllowedEventArgs : EventArgs
	{
		/// <summary>
		/// The node under the cursor; may be null, in which case OnQueryStateAllowedForNode allows
		/// no position unless a handler has decided.
		/// </summary>
		UltraTreeNode item;
		/// <summary>
		/// Position the drop filter held before this query, not the one being computed;
		/// UpdateDropTarget passes its current pos.
		/// </summary>
		DropLinePosition pos;
		/// <summary>
		/// Starts as All; handlers narrow it, and UpdateDropTarget reads it one flag at a time.
		/// </summary>
		DropLinePosition allowedPos;
		/// <summary>
		/// Set by a handler that wants its allowed positions kept; while false,
		/// OnQueryStateAllowedForNode overwrites them with the default.
		/// </summary>
		bool overridePos;

		//-------------------------------------------------------------------

		public QueryStateAllowedEventArgs(UltraTreeNode item, DropLinePosition pos, DropLinePosition allowedPos)
		{
			this.item = item;
			this.pos = pos;
			this.allowedPos = allowedPos;
		}

		//-------------------------------------------------------------------

		public UltraTreeNode Item()
		{
			return item;
		}

		//-------------------------------------------------------------------

		public DropLinePosition Position()
		{
			return pos;
		}

		//-------------------------------------------------------------------

		public DropLinePosition AllowedPositions()
		{
			return allowedPos;
		}

		//-------------------------------------------------------------------

		public void SetAllowedPositions(DropLinePosition value)
		{
			allowedPos = value;
		}

		//-------------------------------------------------------------------

		public bool IsDecided()
		{
			return overridePos;
		}

		//-------------------------------------------------------------------

		public void SetIsDecided(bool value)
		{
			overridePos = value;
		}
	}
    //-----------------------------------------------------------------------

    #endregion

	#region DropLineDrawFilter

	protected class DropLineDrawFilter : IUIElementDrawFilter
	{
		#region Member Variables

		/// <summary>
		/// Raised on each change of target or position; the tree subscribes with
		/// DrawFilterInvalidateEH so the change is repainted.
		/// </summary>
		private EventHandler invalidateEH;
		/// <summary>
		/// Asked once per UpdateDropTarget call which positions the target node allows; the tree
		/// subscribes with DrawFilterQueryStateAllowedEH.
		/// </summary>
		private QueryStateAllowedHandler queryStateAllowedEH;
		private UltraTreeNode node;
		private ExtendedTreeBase.DropLinePosition pos;
		private int lineWidth;
		private Color lineColor;
		private Color dropColor;
		private Color textColor;
		/// <summary>
		/// Height in pixels of the above and below bands at a node's top and bottom edges; 0 means
		/// a third of the node height is used.
		/// </summary>
		private int markerOffset;
		private ExtendedTreeBase tree;

		#endregion

		#region QueryStateAllowedEvent

		//-------------------------------------------------------------------

		public void AddChanged(EventHandler handler)
		{
			// Handlers are combined into one multicast delegate; removing one that was never added
			// leaves the list unchanged.
			invalidateEH = (EventHandler) System.Delegate.Combine(invalidateEH, handler);
		}

		//-------------------------------------------------------------------

		public void RemoveChanged(EventHandler handler)
		{
			invalidateEH = (EventHandler) System.Delegate.Remove(invalidateEH, handler);
		}

		//-------------------------------------------------------------------

		public void AddQueryStateAllowed(QueryStateAllowedHandler handler)
		{
			queryStateAllowedEH = (QueryStateAllowedHandler) System.Delegate.Combine(queryStateAllowedEH, handler);
		}

		//-------------------------------------------------------------------

		public void RemoveQueryStateAllowed(QueryStateAllowedHandler handler)
		{
			queryStateAllowedEH = (QueryStateAllowedHandler) System.Delegate.Remove(queryStateAllowedEH, handler);
		}

		#endregion

		#region Constructors

		//-------------------------------------------------------------------

		public DropLineDrawFilter(ExtendedTreeBase tree)
		{
			this.tree = tree;
			Init();
		}

		#endregion

		#region Private Methods

		//-------------------------------------------------------------------

		private void Init()
		{
			// Defaults: no target, the OnNode highlight in the system highlight colors, a 2-pixel
			// line in the control text color, and an automatic band height.
			this.node = null;
			this.pos = ExtendedTreeBase.DropLinePosition.None;
			this.textColor = SystemColors.HighlightText;
			this.dropColor = SystemColors.Highlight;
			this.lineColor = SystemColors.ControlText;
			this.markerOffset = 0;
			this.lineWidth = 2;
		}

		//-------------------------------------------------------------------

		public void ClearTargetNode()
		{
			this.node = null;
		}

		#endregion

		#region Propertiess

		//-------------------------------------------------------------------

		public UltraTreeNode DropTargetNode()
		{
			return this.node;
		}

		//-------------------------------------------------------------------

		public void SetDropTargetNode(UltraTreeNode value)
		{
			// Raises the change only when the node really differs, so repeated calls with the same
			// node cause no repaint.
			if (!object.Equals(this.node, value))
			{
				this.node = value;
				OnInvalidate();
			}
		}

		//-------------------------------------------------------------------

		public DropLinePosition DropPosition()
		{
			return this.pos;
		}

		//-------------------------------------------------------------------

		public void SetDropPosition(DropLinePosition value)
		{
			// Same rule as SetDropTargetNode: a repaint is requested only on an actual change.
			if (this.pos != value)
			{
				this.pos = value;
				OnInvalidate();
			}
		}

		//-------------------------------------------------------------------

		public int LineWidth()
		{
			return this.lineWidth;
		}

		//-------------------------------------------------------------------

		public void SetLineWidth(int value)
		{
			// The setters for line width, colors and hit offset request no repaint; new values
			// show on the next paint.
			this.lineWidth = value;
		}

		//-------------------------------------------------------------------

		public Color HighlightColor()
		{
			return this.dropColor;
		}

		//-------------------------------------------------------------------

		public void SetHighlightColor(Color value)
		{
			this.dropColor = value;
		}

		//-------------------------------------------------------------------

		public Color HighlightTextColor()
		{
			return this.textColor;
		}

		//-------------------------------------------------------------------

		public void SetHighlightTextColor(Color value)
		{
			this.textColor = value;
		}

		//-------------------------------------------------------------------

		public Color LineColor()
		{
			return this.lineColor;
		}

		//-------------------------------------------------------------------

		public void SetLineColor(Color value)
		{
			this.lineColor = value;
		}

		//-------------------------------------------------------------------

		public int HitOffset()
		{
			return this.markerOffset;
		}

		//-------------------------------------------------------------------

		public void SetHitOffset(int value)
		{
			this.markerOffset = value;
		}

		#endregion

		#region EventTriggers

		//-------------------------------------------------------------------

		private void OnInvalidate()
		{
			// Without subscribers there is nothing to notify; the tree constructor subscribes, so
			// in use this reaches DrawFilterInvalidateEH.
			if (this.invalidateEH == null)
				return;

			EventArgs e = EventArgs.Empty;

			if (invalidateEH != null)
				invalidateEH(this, e);
		}

		//-------------------------------------------------------------------

		public void ClearDropTarget()
		{
			// Resetting to no node and None makes DrawElement leave every element unchanged; with
			// the extra OnInvalidate below, ClearDropTarget always raises at least one change
			// notice, even when no target was set.
			SetDropTarget(null, DropLinePosition.None);
			OnInvalidate();
		}

		//-------------------------------------------------------------------

		public void UpdateDropTarget(UltraTreeNode target, Point p)
		{
			DropLinePosition allowedDropPos;

			// The target must not be null, since its Bounds are read below; both callers check
			// that through IsValidDropLocation first. The query starts from All, carries the
			// position left from the previous call, and may be narrowed by the tree's handlers.
			QueryStateAllowedEventArgs e =
				new QueryStateAllowedEventArgs(target, this.pos, DropLinePosition.All);

			if (queryStateAllowedEH != null)
				queryStateAllowedEH(this, e);

			// Each flag is tested on its own, so any combination a handler returns is honored.
			bool aboveAllowed = (e.AllowedPositions() & DropLinePosition.AboveNode) != 0;
			bool onAllowed = (e.AllowedPositions() & DropLinePosition.OnNode) != 0;
			bool belowAllowed = (e.AllowedPositions() & DropLinePosition.BelowNode) != 0;

			// Starts at None so that, with OnNode disallowed, a point outside the allowed bands
			// yields no position at all.
			allowedDropPos = DropLinePosition.None;

			// Worked example: a node 18 pixels high with HitOffset 0 gives an offset of 6, so the
			// top 6 pixels pick AboveNode, the bottom 6 BelowNode and the middle stays OnNode; a
			// disallowed band also stays OnNode.
			int offset = this.markerOffset;
			if (offset == 0)
                offset = target.Bounds.Height / 3;

			//start with 'OnNode'
			if (onAllowed)
				allowedDropPos = DropLinePosition.OnNode;
			else
                offset = target.Bounds.Height / 2;

			// When OnNode is not allowed the offset becomes half the height (9 for an 18-pixel
			// node) and any HitOffset is ignored, so the upper half means above and the lower half
			// below; a point exactly at the middle, or in a half whose position is disallowed,
			// leaves None. Above is tested first, so with a HitOffset over half the height the
			// overlapping band goes to AboveNode.
			if (aboveAllowed && p.Y < target.Bounds.Top + offset)
			{
				allowedDropPos = DropLinePosition.AboveNode;
			}
			else if (belowAllowed && p.Y > target.Bounds.Bottom - offset)
			{
				allowedDropPos = DropLinePosition.BelowNode;
			}

			//Check to see if we need to make any UI updates
			this.SetDropTarget(target, allowedDropPos);
		}

		//-------------------------------------------------------------------

		private void SetDropTarget(UltraTreeNode node, ExtendedTreeBase.DropLinePosition pos)
		{
			// A change is signalled when the node or position differs, or when a target appears
			// where there was none; going from a target to null counts as a change because the
			// stored node does not equal null.
			bool needUpdate = false;

			if (this.node != null)
			{
				if (this.node.Equals(node) && this.pos == pos)
					needUpdate = false;
				else
					needUpdate = true;
			}
			else
				needUpdate = (node != null);

			// The fields are stored even when no change is signalled, so the state always matches
			// the last call.
			this.node = node;
			this.pos = pos;

			if (needUpdate)
				OnInvalidate();
		}
        #endregion

        #region IUIElementDrawFilter Members

        //-------------------------------------------------------------------

        DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Both phases are needed: the before phase recolors the target's text, the after phase
            // draws the insertion line over the finished tree.
            return DrawPhase.BeforeDrawElement | DrawPhase.AfterDrawElement;
        }

        //-------------------------------------------------------------------

        bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // With no target or a None position nothing is altered in either phase.
            if (this.node == null || pos == ExtendedTreeBase.DropLinePosition.None)
                return false; //false to draw, true to skip drawing

            UIElement element = drawParams.Element;

            switch (drawPhase)
            {
                case DrawPhase.BeforeDrawElement:
                    //Change the appearance of the Target node being hovered over.
                    if ((pos & DropLinePosition.OnNode) == DropLinePosition.OnNode &&
                        (element.GetType() == typeof(NodeTextUIElement)))
                    {
                        // Each node text element is checked against the stored target, so only
                        // that one node's text takes the highlight colors.
                        UltraTreeNode node = (UltraTreeNode)element.GetContext(typeof(UltraTreeNode));
                        if (node.Equals(this.node))
                        {
                            drawParams.AppearanceData.BackColor = this.dropColor;
                            drawParams.AppearanceData.ForeColor = this.textColor;
                        }
                    }
                    break;

                case DrawPhase.AfterDrawElement:

                    //Draw the Insertion Marker
                    if (element.GetType() == typeof(UltraTreeUIElement))
                    {
                        // One pen serves every stroke and is disposed in the finally block even if
                        // a lookup below throws.
                        Pen curPen = new Pen(this.lineColor, this.lineWidth);

                        try
                        {
                            Graphics g = drawParams.Graphics;

                            //Get the logic rect for the node being dragged over.
                            NodeSelectableAreaUIElement selArea = (NodeSelectableAreaUIElement)drawParams.Element.GetDescendant(typeof(NodeSelectableAreaUIElement), this.node);
                            int left = selArea.Rect.Left - 4; //draw before text so indent line doesn't cover it.

                            // Get the max right of the tree
                            UltraTree t = (UltraTree)selArea.GetContext(typeof(UltraTree));
                            // The line runs from just left of the target's selectable area to 4
                            // pixels inside the tree's display rectangle, so it spans the visible
                            // width whatever the node's indent.
                            int right = t.DisplayRectangle.Right - 4;

                            int y;
                            if ((pos & DropLinePosition.AboveNode) == DropLinePosition.AboveNode)
                            {
                                // Above is drawn along the target's top edge and below along its
                                // bottom edge.
                                y = this.node.Bounds.Top;
                                g.DrawLine(curPen, left, y, right, y);

                                // After the full-width line the pen drops to 1 pixel for the end
                                // caps: at each end two side-by-side vertical strokes, from y-3 to
                                // y+2 and from y-2 to y+1, form a small tapered marker.
                                curPen.Width = 1;
                                g.DrawLine(curPen, left, y - 3, left, y + 2);
                                g.DrawLine(curPen, left + 1, y - 2, left + 1, y + 1);

                                g.DrawLine(curPen, right, y - 3, right, y + 2);
                                g.DrawLine(curPen, right - 1, y - 2, right - 1, y + 1);
                            }
                            if ((pos & DropLinePosition.BelowNode) == DropLinePosition.BelowNode)
                            {
                                y = this.node.Bounds.Bottom;
                                g.DrawLine(curPen, left, y, right, y);

                                curPen.Width = 1;
                                g.DrawLine(curPen, left, y - 3, left, y + 2);
                                g.DrawLine(curPen, left + 1, y - 2, left + 1, y + 1);

                                g.DrawLine(curPen, right, y - 3, right, y + 2);
                                g.DrawLine(curPen, right - 1, y - 2, right - 1, y + 1);
                            }
                        }
                        finally
                        {
                            curPen.Dispose();
                        }
                    }
                    break;
            }
            return false;
        }

		#endregion
	}
	#endregion

	#region Protected Variables

	/// <summary>
	/// Subscribers of DisplayFilter and CheckboxFilter; each add or remove reloads the tree through
	/// LoadTree.
	/// </summary>
	protected ItemNotifyHandler displayFilterHandler;
	protected ItemNotifyHandler checkboxFilterHandler;
	/// <summary>
	/// Tree-level subscribers to the drop-position query, run before the default rule in
	/// OnQueryStateAllowedForNode; separate from the filter's own handler list.
	/// </summary>
	private QueryStateAllowedHandler queryStateAllowedEH;

	//-------------------------------------------------------------------

	protected DropLineDrawFilter dropLineFilter;

	#endregion

	#region Member Variables

	//-------------------------------------------------------------------

	bool allowDragDrop = true;
	/// <summary>
	/// Backs AllowInsertBetween: true lets undecided queries allow above and below as well as on a
	/// node, false allows only OnNode.
	/// </summary>
	bool drawAllDropPositions = true;
	bool showCheckBoxes = false;
	/// <summary>
	/// Backs UseFocusAppearance; when true, OnEnter and OnLeave swap the selected-node appearance.
	/// </summary>
	bool forceHighlighting;
	/// <summary>
	/// Lazily cloned copies of the selected-node appearance, used for the unfocused and focused
	/// states.
	/// </summary>
	AppearanceBase noFocusAppearance;
	AppearanceBase focusAppearance;
	/// <summary>
	/// Backs OpenOnDoubleClick; while true, a double-click is acted on only if the last mouse-up
	/// was on a node and not on its expansion indicator.
	/// </summary>
	bool clickToEdit = true;
    /// <summary>
    /// Set by OnMouseUp from the last mouse-up position and read by OnDoubleClick.
    /// </summary>
    bool overNode = false;
	bool expandOnDoubleClick = true;
	bool nodeEditEnabled = true;
	bool checkOnClick = false;
	bool cascadeCheckState = false;
	bool checkBoxDataNodesOnly = false;
	bool showStateChangedImages = false;
	/// <summary>
	/// Re-entrancy guard for OnAfterCheck while it pushes a node's state down to its descendants.
	/// </summary>
	bool cascading = false;

	#endregion

	#region Constructors

	//-------------------------------------------------------------------

	//-------------------------------------------------------------------

	public ExtendedTreeBase()
		: base()
	{
		//DrawFilter
		this.dropLineFilter = new DropLineDrawFilter(this);
		// The filter's change notice invalidates the tree, and its position query is routed
		// through OnQueryStateAllowedForNode, so subclasses and tree-level handlers decide the
		// allowed positions.
		this.dropLineFilter.AddChanged(new EventHandler(DrawFilterInvalidateEH));
		this.dropLineFilter.AddQueryStateAllowed(new QueryStateAllowedHandler(DrawFilterQueryStateAllowedEH));
		// Installing the filter as DrawFilter is what lets it recolor node text and paint the line
		// during drags.
		base.DrawFilter = this.dropLineFilter;

		//DragDrop
		this.AllowDrop = true;
		// AllowDrop is what makes the OnDragOver and OnDragDrop overrides below receive drag
		// events.
		this.AllowAutoDragScrolling = true;
	}

	#endregion
	#region Public Methods

	//-------------------------------------------------------------------

	public virtual ArrayList GetCheckedElements(CheckState state)
	{
		ArrayList list = new ArrayList();

		// Walks every root and its descendants depth first, parent before children, so tags come
		// out in tree order; only nodes with a check box, the asked state and a non-null tag are
		// collected.
		foreach(UltraTreeNode node in this.Nodes)
		{
			GetCheckedElements(state, node, list);
		}

		return list;
	}

	//-------------------------------------------------------------------

	public virtual void SetNodeCheckState(ArrayList items, CheckState state)
	{
		foreach(object item in items)
		{
			if (item != null)
			{
				// Each item is matched by its ToString() text as node key; null items and keys
				// with no node are skipped silently.
				UltraTreeNode node =
					GetNodeByKey(item.ToString());

				if (node != null)
					node.CheckedState = state;
			}
		}
	}

	//-------------------------------------------------------------------

	public virtual bool IsDisplayable(object item)
	{
		return this.OnDisplayFilter(item);
	}

	//-------------------------------------------------------------------

	public virtual bool ShouldShowCheckbox(object item)
	{
		// A check box is shown only if check boxes or state images are on, the item is non-null
		// when CheckBoxDataNodesOnly is set, and the CheckboxFilter handlers agree; for example,
		// with check boxes on and data-only set, a null item gets none.
		return ((showCheckBoxes || showStateChangedImages) &&
			(!checkBoxDataNodesOnly || item != null) &&
			this.OnCheckboxFilter(item));
	}

	//-------------------------------------------------------------------

	public virtual void SetActiveNode(object item, bool bringIntoView)
	{
		UltraTreeNode node = this.FindNode(item);

		// Selection is cleared first. If the item has no node (null item, null key or unknown
		// key), the first root node, if there is one, becomes active instead.
		this.SelectedNodes.Clear();

		if (node != null)
		{
			this.ActiveNode = node;
			node.Selected = true;

		}
		else if (this.Nodes.Count > 0)
		{
			this.ActiveNode = this.Nodes[0];
			this.ActiveNode.Selected = true;
		}

		// Scrolling applies to whichever node ended up active, including the first-root fallback;
		// with no nodes at all nothing is scrolled.
		if (bringIntoView &&
			this.ActiveNode != null)
		{
			this.ActiveNode.BringIntoView();
		}
	}

	//-------------------------------------------------------------------

	public virtual void ExpandParents(UltraTreeNode node)
	{
		// Only the ancestors are expanded, not the node itself, from the nearest parent up to the
		// root; a root node changes nothing and a null node throws.
		while (node.Parent != null)
		{
			node.Parent.Expanded = true;
			node = node.Parent;
		}
	}

	//-------------------------------------------------------------------

	public virtual void CheckAll()
	{
		this.SetAllChecks(CheckState.Checked);
	}

	//-------------------------------------------------------------------

	public virtual void UncheckAll()
	{
		this.SetAllChecks(CheckState.Unchecked);
	}

	//-------------------------------------------------------------------

	public virtual bool NodeHasCheckbox(UltraTreeNode node)
	{
		NodeStyle nodeStyle = node.NodeStyleResolved;

		// With the check-state images on, every node (or every data node) carries a check state,
		// whatever style it was given.
		return(
			nodeStyle == NodeStyle.CheckBox ||
			nodeStyle == NodeStyle.CheckBoxTriState ||
			(showStateChangedImages && (!checkBoxDataNodesOnly || node.Tag != null)));
	}

	//-------------------------------------------------------------------

	public virtual void RefreshTree()
	{
		// Keys of each whole subtree are cleared before its styles are refreshed, so key-based
		// lookups find nothing until keys are set again.
		foreach(UltraTreeNode node in this.Nodes)
		{
			ResetKeys(node);
			RefreshNode(node);
		}

		//Force a resort by toggling sort condition
		SortType sort = this.Override.Sort;
		this.Override.Sort = SortType.None;
		this.Override.Sort = sort;

		this.RefreshSort();

		//Force Redraw
		this.Invalidate(true);
	}

	//-------------------------------------------------------------------

	public void PressUpKey()
	{
		// Runs the key through this class's OnKeyDown, so the same Enter, F2 and arrow rules
		// apply; for Up and Down while a node is being edited, the base gets the key marked as
		// handled.
		KeyEventArgs e = new KeyEventArgs(Keys.Up);
		this.OnKeyDown(e);
		this.OnKeyUp(e);
	}

	//-------------------------------------------------------------------

	public void PressDownKey()
	{
		KeyEventArgs e = new KeyEventArgs(Keys.Down);
		this.OnKeyDown(e);
		this.OnKeyUp(e);
	}

	//-------------------------------------------------------------------
	// This method should be overridden by a subclass that needs to control which
	// nodes have checkboxes. In the base method we only set the TreeNodeState.
	protected virtual void SetNodeStyle(UltraTreeNode node)
	{
		// Called for each new node by AddChildNode and for each existing node by RefreshNode; a
		// node whose box is no longer wanted returns to Standard style.
		bool showCheckbox = this.ShouldShowCheckbox(node.Tag);

		if (showCheckbox)
		{
			node.Override.NodeStyle = NodeStyle.CheckBox;
		}
		else
		{
			node.Override.NodeStyle = NodeStyle.Standard;
		}
	}

	//-------------------------------------------------------------------

	public virtual object SaveNodeExpansionState()
	{
		// The state is a Hashtable from node key to Expanded, returned as object so callers only
		// pass it back to RestoreNodeExpansionState.
		Hashtable states = new Hashtable();
		SaveNodeExpansionState(this.Nodes, states);

		return states;
	}

	//-------------------------------------------------------------------

	public virtual void RestoreNodeExpansionState(object savedState)
	{
		// A null state is ignored; any other object that is not a Hashtable fails the cast below.
		if (savedState == null)
			return;

		RestoreNodeExpansionState(this.Nodes, (Hashtable)savedState);
	}

	#endregion
	#region Public Events

	//-------------------------------------------------------------------

	public virtual event ItemNotifyHandler DisplayFilter
	{
		add
		{
			// Every change to the handler list reloads the tree so the filter applies to all
			// nodes; the base LoadTree is empty, so a subclass has to override it for that reload
			// to do anything.
			displayFilterHandler = (ItemNotifyHandler) System.Delegate.Combine(displayFilterHandler, value);
			this.LoadTree();
		}
		remove
		{
			displayFilterHandler = (ItemNotifyHandler) System.Delegate.Remove(displayFilterHandler, value);
			this.LoadTree();
		}
	}

	//-------------------------------------------------------------------

	protected virtual bool OnDisplayFilter(object item)
	{
		// All subscribers run on one shared args object, so the result is whatever the args report
		// after the last one; with no subscriber every item is displayed.
		if (displayFilterHandler != null)
		{
			ItemChangeArgs e = new ItemChangeArgs(item);
			displayFilterHandler(this, e);
			return e.GetReturnValue();
		}

		return true;
	}

	//-------------------------------------------------------------------

	public virtual event ItemNotifyHandler CheckboxFilter
	{
		add
		{
			checkboxFilterHandler = (ItemNotifyHandler) System.Delegate.Combine(checkboxFilterHandler, value);
			this.LoadTree();
		}
		remove
		{
			checkboxFilterHandler = (ItemNotifyHandler) System.Delegate.Remove(checkboxFilterHandler, value);
			this.LoadTree();
		}
	}

	//-------------------------------------------------------------------

	protected virtual bool OnCheckboxFilter(object item)
	{
		// Same pattern as OnDisplayFilter: with no subscriber every item may have a check box.
		if (checkboxFilterHandler != null)
		{
			ItemChangeArgs e = new ItemChangeArgs(item);
			checkboxFilterHandler(this, e);
			return e.GetReturnValue();
		}

		return true;
	}

	//-------------------------------------------------------------------

	public void AddQueryStateAllowedHandler(QueryStateAllowedHandler handler)
	{
		// Handlers added here run inside the drop filter's position query, before the default
		// rule.
		queryStateAllowedEH = (QueryStateAllowedHandler) System.Delegate.Combine(queryStateAllowedEH, handler);
	}

	//-------------------------------------------------------------------

	public void RemoveQueryStateAllowedHandler(QueryStateAllowedHandler handler)
	{
		queryStateAllowedEH = (QueryStateAllowedHandler) System.Delegate.Remove(queryStateAllowedEH, handler);
	}

	//-------------------------------------------------------------------

	protected virtual void OnQueryStateAllowedForNode(QueryStateAllowedEventArgs e)
	{
		// Tree-level handlers go first; to keep their choice they must call SetIsDecided(true), or
		// the default below replaces it.
		if (queryStateAllowedEH != null)
			queryStateAllowedEH(this, e);

		if (!e.IsDecided())
		{
			// Default: None for a null item; otherwise All when AllowInsertBetween is on, else
			// OnNode only. With insert-between off, UpdateDropTarget therefore always yields
			// OnNode for a target node.
			e.SetAllowedPositions(DropLinePosition.None);

			if (e.Item() != null)
			{
				if (this.drawAllDropPositions)
					e.SetAllowedPositions(DropLinePosition.All);
				else
					e.SetAllowedPositions(DropLinePosition.OnNode);
			}
		}
	}
	#endregion
	#region Public Properties

	//-------------------------------------------------------------------
	// i.e. can you drag and drop the nodes in the tree
	public bool AllowDrag()
	{
		return this.allowDragDrop;
	}

	//-------------------------------------------------------------------

	public void SetAllowDrag(bool value)
	{
		this.allowDragDrop = value;
	}

	//-------------------------------------------------------------------

	public bool AllowInsertBetween()
	{
		return this.drawAllDropPositions;
	}

	//-------------------------------------------------------------------

	public void SetAllowInsertBetween(bool value)
	{
		this.drawAllDropPositions = value;
	}

	//-------------------------------------------------------------------

	public bool ShowCheckboxes()
	{
		return this.showCheckBoxes;
	}

	//-------------------------------------------------------------------

	public void SetShowCheckboxes(bool value)
	{
		if (this.showCheckBoxes != value)
		{
			this.showCheckBoxes = value;
			this.LoadTree();
		}
	}

	//-------------------------------------------------------------------

	public bool UseFocusAppearance()
	{
		return this.forceHighlighting;
	}

	//-------------------------------------------------------------------

	public void SetUseFocusAppearance(bool value)
	{
		this.forceHighlighting = value;
	}

	//-------------------------------------------------------------------

	public AppearanceBase FocusedSelectedAppearance()
	{
		// The first read clones the appearance in effect at that moment; later changes to the base
		// selected appearance do not reach this copy.
		if (this.focusAppearance == null)
			this.focusAppearance = (AppearanceBase)base.Override.SelectedNodeAppearance.Clone();
		return this.focusAppearance;
	}

	//-------------------------------------------------------------------

	public void SetFocusedSelectedAppearance(AppearanceBase value)
	{
		// The value is cloned, so later edits to the passed object have no effect; a null value
		// throws.
		this.focusAppearance = (AppearanceBase)value.Clone();
	}

	//-------------------------------------------------------------------

	public AppearanceBase UnfocusedSelectedAppearance()
	{
		if (this.noFocusAppearance == null)
			this.noFocusAppearance = (AppearanceBase)base.Override.SelectedNodeAppearance.Clone();
		return this.noFocusAppearance;
	}

	//-------------------------------------------------------------------

	public void SetUnfocusedSelectedAppearance(AppearanceBase value)
	{
		this.noFocusAppearance = (AppearanceBase)value.Clone();
	}

	//-------------------------------------------------------------------

	public bool OpenOnDoubleClick()
	{
		return this.clickToEdit;
	}

	//-------------------------------------------------------------------

	public void SetOpenOnDoubleClick(bool value)
	{
		this.clickToEdit = value;
	}

	//-------------------------------------------------------------------
	// Off, a double-click still opens the node but leaves its expansion as it was.
	public bool ExpandOnDoubleClick
	{
		get { return this.expandOnDoubleClick; }
		set { this.expandOnDoubleClick = value; }
	}

	//-------------------------------------------------------------------
	// Off, F2 does not start editing a node's text.
	public bool NodeEditEnabled
	{
		get { return this.nodeEditEnabled; }
		set { this.nodeEditEnabled = value; }
	}

	//-------------------------------------------------------------------
	// On, a click on a node's text checks or unchecks it, not only a click on its check box.
	public bool CheckOnClick
	{
		get { return this.checkOnClick; }
		set { this.checkOnClick = value; }
	}

	//-------------------------------------------------------------------
	// On, checking or unchecking a node does the same to all nodes below it.
	public bool CascadeCheckState
	{
		get { return this.cascadeCheckState; }
		set { this.cascadeCheckState = value; }
	}

	//-------------------------------------------------------------------
	// On, only nodes that hold an item (a tag) get a check box.
	public bool CheckBoxDataNodesOnly
	{
		get { return this.checkBoxDataNodesOnly; }
		set { this.checkBoxDataNodesOnly = value; }
	}

	//-------------------------------------------------------------------
	// On, every node shows its check state as a check box, also nodes added with the standard
	// style; the check state of such nodes is read and set like that of check box nodes.
	public bool ShowStateChangedImages
	{
		get { return this.showStateChangedImages; }
		set
		{
			// Turning it on re-styles existing nodes at once; turning it off leaves node styles as
			// they are. OnCreateControl applies it again once the control is created.
			this.showStateChangedImages = value;
			if (value)
				this.ApplyStateImages(this.Nodes);
		}
	}

	#endregion
	#region Protected Methods

	//-------------------------------------------------------------------

	protected virtual void LoadTree()
	{
	}

	//-------------------------------------------------------------------

	protected virtual void RefreshNode(UltraTreeNode parentNode)
	{
		// A node's style is set before its children are visited, so parents are styled first.
		this.SetNodeStyle(parentNode);

		if (parentNode.Nodes.Count > 0)
		{
			object[] nodes;

			//We need to copy to a temp collection because if the node has been
			//filtered out by the override, it will remove itself from the collection.
			//and thus cause problems with CopyTo(), because the count will change.
			nodes = new object[parentNode.Nodes.Count];
			parentNode.Nodes.CopyTo(nodes, 0);

			foreach(UltraTreeNode node in nodes)
			{
				this.RefreshNode(node);
			}
		}
	}

	//--------------------------------------------------------------------
	// Implemented by subclasses to return a key for the tag object. Not implemented in this class since we don't know what an object is.
	protected virtual string GetTagKey(object tag)
	{
		// With this null key, FindNode always returns null and AddChildNode creates keyless nodes.
		return null;
	}

	//-------------------------------------------------------------------

	protected virtual UltraTreeNode FindNode(object tag)
	{
		string key;

		if (tag == null)
			return null;

		key = this.GetTagKey(tag);

		if (key == null)
			return null;

		return this.GetNodeByKey(key);
	}

	//-------------------------------------------------------------------

	protected virtual UltraTreeNode AddChildNode(UltraTreeNode parentNode,
												 object tag, bool applyFilter)
	{
		// With applyFilter false the node is added without asking DisplayFilter; a filtered-out
		// item returns null and nothing is created.
		bool displayNode = (!applyFilter ||
							this.IsDisplayable(tag));

		if (displayNode)
		{
			UltraTreeNode theTreeNode;

			string tagKey = this.GetTagKey(tag);
			if (tagKey != null)
			{
				// The tag key becomes the node key, which FindNode, SetNodeCheckState and the
				// saved expansion state use to find nodes.
				theTreeNode = new UltraTreeNode(tagKey);
			} else {
				theTreeNode = new UltraTreeNode();
			}

			theTreeNode.Tag = tag;

			this.SetNodeStyle(theTreeNode);

			// With a null parent the node is returned unattached for the caller to place.
			if (parentNode != null)
				parentNode.Nodes.Add(theTreeNode);

			return theTreeNode;
		}
		else
			return null;
	}

	//-------------------------------------------------------------------

	protected virtual bool OpenNode(UltraTreeNode node)
	{
		// Returning false lets Enter fall back to toggling expansion; OnDoubleClick ignores the
		// result.
		return false;
	}

	//-------------------------------------------------------------------

	protected virtual void GetCheckedElements(CheckState state,
				UltraTreeNode node, ArrayList list)
	{
		if (this.NodeHasCheckbox(node) &&
			node.CheckedState == state &&
			node.Tag != null)
				list.Add(node.Tag);

		foreach(UltraTreeNode child in node.Nodes)
			GetCheckedElements(state, child, list);
	}

	#endregion
	#region Event Triggers

	//-------------------------------------------------------------------
	protected override void OnEnter(EventArgs e)
	{
		base.OnEnter(e);

		//Override the selection style ONLY if the focus appearance
		//is in use. Otherwise just follow the normal procedures.
		if (UseFocusAppearance())
		{
			base.Override.SelectedNodeAppearance = this.FocusedSelectedAppearance();
		}
	}

	//-------------------------------------------------------------------

	protected override void OnLeave(EventArgs e)
	{
		base.OnLeave(e);

		//Override the selection style ONLY if the focus appearance
		//is in use. Otherwise just follow the normal procedures.
		if (UseFocusAppearance())
		{
			base.Override.SelectedNodeAppearance = this.UnfocusedSelectedAppearance();
		}
	}

	//-------------------------------------------------------------------

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);

		if (this.GetNodeFromPoint(e.X, e.Y) != null)
		{
			// Hit-testing as a double-click tells whether the point is on the expansion indicator,
			// which the code treats as not over the node.
			UIElement element = this.UIElement.ElementFromPoint(new Point(e.X, e.Y), UIElementInputType.MouseDoubleClick);
			if (element is ExpansionIndicatorUIElement)
			{
				overNode = false;
			}
			else
			{
				overNode = true;

				UltraTreeNode node = this.GetNodeFromPoint(e.X, e.Y);
				// With CheckOnClick, a left click elsewhere on a node that has a check state flips
				// it; a click on the box itself is left to the control. Indeterminate counts as
				// not checked and becomes Checked.
				if (this.checkOnClick && e.Button == MouseButtons.Left &&
					!(element is NodeCheckBoxUIElement) && this.NodeHasCheckbox(node))
				{
					node.CheckedState = node.CheckedState == CheckState.Checked ?
						CheckState.Unchecked : CheckState.Checked;
				}
			}
		}
		else
		{
			overNode = false;
		}
	}

	//-------------------------------------------------------------------

	protected override void OnDoubleClick(EventArgs e)
	{
		// Nothing at all happens, not even the base double-click, when OpenOnDoubleClick is on and
		// the last mouse-up was off a node or on an expansion indicator.
		if ((!this.clickToEdit || this.overNode))
		{
			UltraTreeNode node = this.ActiveNode;
			// The expansion state is captured before the base handler may toggle it, so it can be
			// put back when ExpandOnDoubleClick is off.
			bool wasExpanded = node != null && node.Expanded;

			base.OnDoubleClick(e);

			if (!this.expandOnDoubleClick && node != null && node.Expanded != wasExpanded)
				node.Expanded = wasExpanded;

			if (this.ActiveNode != null)
				this.OpenNode(this.ActiveNode);
		}
	}

	//-------------------------------------------------------------------

	protected override void OnKeyDown(KeyEventArgs e)
	{
		// Marks a key as handled only for the duration of the base call; the flag is cleared again
		// afterwards so the key is not reported as handled.
		bool _resetHandled = false;

		if (!e.Handled)
		{
			// pressing Enter will expand node
			if (e.KeyCode == Keys.Return)
			{
				// A node being edited keeps Enter for its editor. OpenNode gets the first choice;
				// only if it declines does a node with an expansion indicator toggle.
				if (!e.Handled && this.ActiveNode != null && !this.ActiveNode.IsEditing)
				{
					if (this.OpenNode(this.ActiveNode))
					{
						e.Handled = true;
					}
					else if (this.ActiveNode.HasExpansionIndicator)
					{
						e.Handled = true;
						this.ActiveNode.Toggle();
					}
				}
			}
			// In certain edit situations, the up and down arrows go directly to the edit control
			// text box. This can result in terminating only the edit. With this solutions the caret
			// will stay within the cell as opposed to the cell leavng, then re-entering, and placing
			// the caret at the beginning of the text box.
			else if (e.KeyCode == Keys.F2 && !this.nodeEditEnabled)
			{
				// With node editing off, F2 reaches the base already marked handled so it does not
				// start an edit.
				_resetHandled = true;
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				// Arrow keys are marked handled only during an edit; outside an edit they navigate
				// as usual.
				if (this.ActiveNode != null && this.ActiveNode.IsEditing)
				{
					_resetHandled = true;
					e.Handled = true;
				}
			}
		}

		base.OnKeyDown(e);

		if (_resetHandled)
			e.Handled = false;
	}

	//-------------------------------------------------------------------

	protected override void OnAfterCheck(NodeEventArgs e)
	{
		base.OnAfterCheck(e);

		// The children's own check events come back here; the flag stops them cascading again.
		if (this.cascadeCheckState && !this.cascading)
		{
			this.cascading = true;
			try
			{
				// Each child subtree gets the parent's new state; nodes without a check box are
				// skipped but their descendants are still visited by SetAllChecks. The finally
				// block clears the guard even if a handler throws.
				foreach (UltraTreeNode child in e.TreeNode.Nodes)
					this.SetAllChecks(child, e.TreeNode.CheckedState);
			}
			finally
			{
				this.cascading = false;
			}
		}
	}

	//-------------------------------------------------------------------

	protected override void OnCreateControl()
	{
		base.OnCreateControl();

		// Reapplies the state-image styling over all nodes present at creation, covering nodes
		// added after ShowStateChangedImages was set.
		if (this.showStateChangedImages)
			this.ApplyStateImages(this.Nodes);
	}

	//-------------------------------------------------------------------

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);

		//Select/activate node based on the context mouse menu.
		if (e.Button == MouseButtons.Right)
		{
			UltraTreeNode node = this.GetNodeFromPoint(new Point(e.X, e.Y));

			if (node != null)
			{
				this.ActiveNode = node;

				// An already selected node keeps the whole multi-selection; otherwise the
				// selection becomes just this node.
				if (!node.Selected)
				{
					this.SelectedNodes.Clear();
					node.Selected = true;
				}
			}
		}
	}

	//-------------------------------------------------------------------

	protected override void OnSelectionDragStart()
	{
		base.OnSelectionDragStart();

		if (this.allowDragDrop)
		{
			// Nodes are sorted by tree position, so the dragged list and the later drop see them
			// in display order.
			SelectedNodes.SortByPosition();

			// Copy the selected nodes so that all of them are passed in for processing.
			ArrayList selectedNodeList;
			selectedNodeList = new ArrayList(base.SelectedNodes);

			base.SelectedNodes.Clear();

			DoDragDrop(selectedNodeList, DragDropEffects.Move);

			// DoDragDrop returns only when the drag ends, dropped or cancelled; the same nodes are
			// then reselected from the copy.
			foreach (UltraTreeNode nde in selectedNodeList)
			{
				nde.Selected = true;
			}
		}
	}

	//-------------------------------------------------------------------

	protected override void OnDragOver(DragEventArgs e)
	{
		base.OnDragOver(e);

		if (this.allowDragDrop)
		{
			//note that event is triggered when dragging file or text is generated from external apps
			Point p = new Point(e.X, e.Y);
			// DragEventArgs gives screen coordinates, so the point is converted before hit-testing
			// and before the drop filter compares it to node bounds.
			p = this.PointToClient(p);

			UltraTreeNode nde = this.GetNodeFromPoint(p);
			// Data from outside this tree, such as files or text, carries no ArrayList, so GetData
			// yields null and the location is rejected.
			ArrayList selectedNodes = (ArrayList)e.Data.GetData(typeof(ArrayList));

			// Are we over a valid node?
			if (IsValidDropLocation(nde, selectedNodes))
			{
				// A valid location moves the marker; an invalid one clears it so no stale line
				// stays visible.
				e.Effect = DragDropEffects.Move;
				this.dropLineFilter.UpdateDropTarget(nde, p);
			}
			else
			{
				e.Effect = DragDropEffects.None;
				this.dropLineFilter.ClearDropTarget();
			}
		}
	}

	//-------------------------------------------------------------------

	protected override void OnDragDrop(DragEventArgs e)
	{
		base.OnDragDrop(e);

		if (this.allowDragDrop)
		{
			Point p = new Point(e.X, e.Y);
			p = this.PointToClient(p);

			UltraTreeNode nde = this.GetNodeFromPoint(p);
			ArrayList selectedNodes = (ArrayList)e.Data.GetData(typeof(ArrayList));

			if (IsValidDropLocation(nde, selectedNodes))
			{
				//Another UpdateDropTarget here just in case the mouse doesn't move.
				this.dropLineFilter.UpdateDropTarget(nde, p);
				// The position handed to PerformNodeDrop is the one just computed for the final
				// point; the base PerformNodeDrop is empty.
				PerformNodeDrop(selectedNodes, nde, this.dropLineFilter.DropPosition());

			}

			// The marker is cleared after every drop, valid or not.
			this.dropLineFilter.ClearDropTarget();
		}
	}

	//-------------------------------------------------------------------
	//This event is mainly used to handle the escape button
	protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
	{
		base.OnQueryContinueDrag(e);

		if (e.EscapePressed)
		{
			// Escape cancels the drag and erases the marker; OnSelectionDragStart then reselects
			// the dragged nodes as DoDragDrop returns.
			e.Action = DragAction.Cancel;

			if (this.allowDragDrop)
				this.dropLineFilter.ClearDropTarget();
		}
	}

	//-------------------------------------------------------------------

	protected override void OnDragLeave(EventArgs e)
	{
		base.OnDragLeave(e);

		//Clear the Drawfilter info so that we don't give the wrong info on
		//the next drag/drop.
		if (this.allowDragDrop)
			this.dropLineFilter.ClearDropTarget();
	}

	#endregion
	#region Misc.

	//-------------------------------------------------------------------

	protected virtual bool IsAncestorSourceNode(UltraTreeNode destNode, ArrayList selectedNodes)
	{
		UltraTreeNode curAncestor;

		// Walks from the destination's parent up to the root and stops at the first ancestor in
		// the dragged list, so a non-null result means the target sits inside a dragged subtree.
		// Example: dragging A onto A/B/C finds A and rejects the drop. The destination itself is
		// not tested.
		for (curAncestor = destNode.Parent; curAncestor != null; curAncestor = curAncestor.Parent)
		{
			if (selectedNodes.Contains(curAncestor))
				break;
		}

		if (curAncestor != null)
		{
			//we're trying to drop into a descendant of our own source folder
			return (true);
		}
		return (false);
	}

	//-------------------------------------------------------------------

	protected virtual bool IsValidDropLocation(UltraTreeNode destNode, ArrayList selectedNodes)
	{
		// A drop needs a node under the cursor and this tree's ArrayList of dragged nodes.
		if (destNode == null || selectedNodes == null)
			return false;

		if (this.IsAncestorSourceNode(destNode, selectedNodes))
			return false;

        return true;
	}

	//-------------------------------------------------------------------

	protected virtual void DrawFilterQueryStateAllowedEH(object sender, QueryStateAllowedEventArgs e)
	{
		this.OnQueryStateAllowedForNode(e);
	}

	//-------------------------------------------------------------------

	protected virtual void DrawFilterInvalidateEH(object sender, EventArgs e)
	{
		// Repaints the whole tree, since the marker line spans its width and the previous line has
		// to be erased.
		this.Invalidate();
	}

	//-------------------------------------------------------------------

	protected virtual void PerformNodeDrop(ArrayList selectedNodes,
		UltraTreeNode targetNode, DropLinePosition pos)
	{
	}

	//-------------------------------------------------------------------

	protected virtual void ResetKeys(UltraTreeNode node)
	{
		// Clears the key of the node and of all its descendants, depth first.
		node.Key = null;

		foreach (UltraTreeNode childNode in node.Nodes)
		{
			ResetKeys(childNode);
		}
	}

	//-------------------------------------------------------------------

	protected virtual void SetAllChecks(CheckState state)
	{
		foreach (UltraTreeNode node in this.Nodes)
			this.SetAllChecks(node, state);
	}

	//-------------------------------------------------------------------

	protected virtual void SetAllChecks(UltraTreeNode node, CheckState state)
	{
		// Every subtree is visited; nodes without a check box keep their state but their children
		// are still set.
		if (this.NodeHasCheckbox(node))
			node.CheckedState = state;

		foreach(UltraTreeNode child in node.Nodes)
			this.SetAllChecks(child, state);
	}

	//-------------------------------------------------------------------

	protected virtual void ApplyStateImages(TreeNodesCollection nodes)
	{
		foreach (UltraTreeNode node in nodes)
		{
			// Tri-state nodes keep their style; other nodes that NodeHasCheckbox accepts become
			// CheckBox, which with state images on includes standard nodes (only tagged ones when
			// CheckBoxDataNodesOnly is set). Children are visited whatever the parent's result.
			if (this.NodeHasCheckbox(node) && node.NodeStyleResolved != NodeStyle.CheckBoxTriState)
				node.Override.NodeStyle = NodeStyle.CheckBox;
			this.ApplyStateImages(node.Nodes);
		}
	}

	//-------------------------------------------------------------------

	protected virtual void SaveNodeExpansionState(TreeNodesCollection nodes, Hashtable states)
	{
		foreach(UltraTreeNode node in nodes)
		{
			// Nodes with a null or empty key are not saved; if two nodes share a key, the one
			// visited later in parent-before-children order wins.
			if (node.Key != null && node.Key.Length>0)
			{
				states[node.Key] = node.Expanded;
			}
			this.SaveNodeExpansionState(node.Nodes, states);
		}
	}

	//-------------------------------------------------------------------

	protected virtual void RestoreNodeExpansionState(TreeNodesCollection nodes, Hashtable savedStates)
	{
		foreach(UltraTreeNode node in nodes)
		{
			// Nodes whose key is absent from the table keep their current expansion, so new nodes
			// are unaffected and entries for removed nodes are simply ignored.
			if (node.Key != null && savedStates.ContainsKey(node.Key))
			{
				node.Expanded = (bool)savedStates[node.Key];
			}
			this.RestoreNodeExpansionState(node.Nodes, savedStates);
		}
	}

	#endregion
}
