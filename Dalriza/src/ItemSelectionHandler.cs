using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

	/// <summary>
	/// Drag controller used with list view controls.
	/// </summary>
	public class ItemSelectionHandler : DragController
    {
        #region Fields

        private IElementInteraction _itemToUnselect;
        private bool _showContextMenu;
        private bool _clearSelectionOnNothingSeleted = true;
        private bool _allowMultiSelect = true;
        private bool _supportsRangeSelection = true;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Cosntruct instance.
        /// </summary>
        /// <param name="viewClient">The client that gets the drag, add and remove events.</param>
        /// <param name="dragEnabled">Whether dragging is enabled.</param>
        /// <param name="clearSelOnNothingSel">Clear the selection when the 
        /// mouse butter is clicked on empty space.</param>
        /// <param name="allowMultiSelect">Allow multi select property</param>
        public ItemSelectionHandler(ISelectionClient viewClient,
            bool dragEnabled,
            bool clearSelOnNothingSel,
            bool allowMultiSelect)
            : base(viewClient as IControllerClient)
		{
			DragEnabled = dragEnabled;
			_clearSelectionOnNothingSeleted = clearSelOnNothingSel;
			_allowMultiSelect= allowMultiSelect;
			// Range selection is on only when the client also implements IPivotSelection, since
			// shift-click needs a pivot item to measure from.
			_supportsRangeSelection = viewClient is IPivotSelection;
        }

        /// <summary>
        /// Cosntruct instance.
        /// </summary>
        /// <param name="viewClient">The client that gets the drag, add and remove events.</param>
        /// <param name="dragEnabled">Whether dragging is enabled.</param>
        /// <param name="clearSelOnNothingSel">Clear the selection when the 
        /// mouse butter is clicked on empty space.</param>
        /// <param name="allowMultiSelect">Allow multi select property</param>
        /// <param name="allowPivot">Allow range selection when the client supports a pivot item.</param>
        public ItemSelectionHandler(ISelectionClient viewClient,
            bool dragEnabled,
            bool clearSelOnNothingSel,
            bool allowMultiSelect,
            bool allowPivot)
            : base(viewClient as IControllerClient)
		{
			DragEnabled = dragEnabled;
			_clearSelectionOnNothingSeleted = clearSelOnNothingSel;
			_allowMultiSelect= allowMultiSelect;
			// With allowPivot false, range selection stays off even if the client could hold a
			// pivot; PivotEnabled can still switch it on later.
			if (allowPivot)
			{
				_supportsRangeSelection = viewClient is IPivotSelection;
				return;
			}
			_supportsRangeSelection = false;
        }


        #endregion Constructors

        #region Methods


        /// <summary>
        /// On left mouse down
        /// </summary>
        /// <param name="e">The info about the mouse down.</param>
        /// <returns>True if we do a drag pending</returns>
        protected override bool OnLeftMouseButtonDown(ref ControllerMouseEvent e)
        {
            // A controller earlier in the chain already took this click, so no selection change
            // and no drag pending.
            if (e.Handled)
            {
                return false;
            }

            // Cleared on every press so a deferred unselect from an earlier click can never fire
            // on this one's mouse up.
            _itemToUnselect = null;

            bool ctrl = ((Control.ModifierKeys & Keys.Control) != 0);
            bool shift = ((Control.ModifierKeys & Keys.Shift) != 0);

            // We store away the current item; in case after hit testing,
            // we show that no item is there; we want to unselect it.

			IElementInteraction currentItem = CurrentItem;
            ISelectionClient viewClient = GetSelectionClient();

			// The current item is passed to the hit test, so a subclass overriding CurrentItem
			// changes what a click lands on.
			IElementInteraction hitItem = viewClient.SelectItemHitTest(e.Point, currentItem);

			// Translate the item just in case we are in special display
			// mode such as showing the search
			hitItem = viewClient.TranslateItem(hitItem);

            bool mayContinue = true;
            bool canChange = true;
            if (hitItem != null && hitItem.IsSelectable)
            {
				if( ctrl )
				{
					// Ctrl-click on a selected item removes it, and mayContinue is forced false so
					// no drag starts from an item just deselected.
					if ( viewClient.IsItemSelected (hitItem) )
					{
						// The control key is down, so this is express unselect if this if disabled, then we may not have the
                        // permission, ask the command chain
						canChange = viewClient.CanChangeSelection( ref mayContinue );
						if ( canChange )
						{
						    viewClient.UnselectItem (hitItem, false);
						}
					    mayContinue = false;
					}
					else
					{
						// If selection cannot contain the item, because of the exclusion rules,
						// we unselect all.

						bool done = false;
						// An item that the exclusion rules forbid beside the current selection
						// clears the selection first, then the select below adds it alone.
						if (!viewClient.IsItemSelectableWithCurrentSelection(hitItem))
						{
							done = true;
							// Clear the selection
							canChange = viewClient.CanChangeSelection( ref mayContinue );
							if ( canChange )
							{
							    ControllerClient.ClearSelection();
							}
						}
						// Do we exceed the maximum size of the selibale items
						if (!viewClient.HasSelection || !viewClient.IsMaxSelectedItemsExceeded(hitItem) || !_allowMultiSelect)
						{
							// CanChangeSelection is asked only once per click; if the clear above
							// already asked, its answer is reused.
							if (!done)
							{
								done = true;
								canChange = viewClient.CanChangeSelection( ref mayContinue );
							}
							if ( canChange )
							{
							   viewClient.SelectItem (hitItem, _allowMultiSelect);
							   if (_supportsRangeSelection )
							   {
								   GetHitTestClient().SetPivotItem(hitItem);
							   }
							}
						}
					}
				}
				else
				{
					// Shift without pivot support falls through to a plain click, which selects
					// only the hit item.
					if (shift && _supportsRangeSelection)
					{
						canChange = viewClient.CanChangeSelection( ref mayContinue );
						if ( canChange )
						{
							// select range needs to uncross check the selected items
							// so if we are going to remove items we first need to 
							// see if we are allowed to do it...

							IElementInteraction pivotItem = GetHitTestClient().GetPivotItem();
							// The range runs from the stored pivot, and the pivot is not moved, so
							// repeated shift-clicks all extend from the same anchor.
							GetHitTestClient().SelectRange(pivotItem, hitItem, false);
						}
    				}
					else
					{
						// Otherwise we just make sure we had a selection if the item is not selected
						if ( viewClient.IsItemSelected(hitItem) )
						{
							// If it is already selected, then we mark it as the track item...
							// and call query to see if we can actually change the selection
							canChange = viewClient.CanChangeSelection( ref mayContinue );
							if ( canChange )
							{
								// A click on an already selected item does not collapse the
								// selection yet; that waits for mouse up so a drag can carry the
								// whole selection.
								_itemToUnselect = hitItem;
							}
						}
						else
						{
							// If we are supposed to clear the current selection, as 
							// needed by outlook style, we need to call see if that
							// its allowed to clear the current selection.
							canChange = viewClient.CanChangeSelection( ref mayContinue );
							if ( canChange )
							{
							   // Select the item
							   viewClient.SelectItem (hitItem, shift && _allowMultiSelect);
							   if (_supportsRangeSelection )
							   {
								   GetHitTestClient().SetPivotItem(hitItem);
							   }
							}
						}
					}
				}

                ////////////////////////////////////////////////////////////////////
                // mark the mouse down as handled so that it is no longer
                // needed for any of the other controllersn added after this one
                // because that's where it needed to be handled.
                e.Handled = true;

				// The hit item is handed on as the controller's current item, so PrepareForDrag,
				// StartDrag and the context menu act on it.
				SetCurrentControllerItem (hitItem);

				// Only a draggable item, on a click that was not refused, goes to the base class
				// to become a pending drag; otherwise false means no drag.
				if ( mayContinue && hitItem.IsDraggable )
				{
					return base.OnLeftMouseButtonDown(ref e);
				}
			}
			else
			{
				// We should get here if we are not on an item.
				if ( _clearSelectionOnNothingSeleted )
				{
					canChange = viewClient.CanChangeSelection( ref mayContinue );
					if ( canChange )
					{
						ControllerClient.ClearSelection();
					}
				}

                // Return false here because... if we didn't hit an item and this was handled by
                // the base class, it would get passed off to a potential drag pending controller
                // and they would treat the click if it was a left button down even though it is
                // not. We want to also treat this is if it was a right button down even though
                // it is a left button down because we don't allow right-drag for a list.
                return false;
            }
   			// Also reached for a draggable item whose selection change was refused, so no drag
   			// pending is started.
   			return false;
		}

        /// <summary>
        /// On left mouse up
        /// </summary>
        /// <param name="e">The information about the mouse up event.</param>
        protected override void OnLeftMouseButtonUp(ref ControllerMouseEvent e)
        {
            try
            {
                // The base class runs first; if it finished a drag it marks the event handled and
                // the deferred single-item selection below is skipped.
                base.OnLeftMouseButtonUp(ref e);

                bool shift = ((Control.ModifierKeys & Keys.Shift) != 0);

                // If nobody has handlded this and we need to unselect an item
                if (!e.Handled && _itemToUnselect != null)
                {
                    bool canChange = true;
                    bool add = true;
                    ISelectionClient viewClient = GetSelectionClient();
                    canChange = viewClient.CanChangeSelection(ref add);
                    if (canChange)
                    {
                        // This is the deferred collapse to one item begun on mouse down; add stays
                        // false under range support, so shift-clicking a selected item collapses
                        // to it and makes it the pivot.
                        viewClient.SelectItem(_itemToUnselect, !_supportsRangeSelection && shift && _allowMultiSelect);
                        if (_supportsRangeSelection)
                        {
                            GetHitTestClient().SetPivotItem(_itemToUnselect);
                        }
                    }
                }
            }
            finally
            {
                // Cleared even when a selection call throws, so a stale item never carries over to
                // the next click.
                _itemToUnselect = null;
            }

        }

        #region RightDrag specefic

		/// <summary>
		/// On right mouse down
		/// </summary>
		/// <param name="e">The mouseinfo.</param>
		/// <returns>If we do a drag pending</returns>
        protected override bool OnRightMouseButtonDown(ref ControllerMouseEvent e)
		{
			if ( e.Handled )
			{
				return false;
			}

            // Clear the state of the flag
			_showContextMenu = false;

            bool ctrl = ((Control.ModifierKeys & Keys.Control) != 0);
            bool shift = ((Control.ModifierKeys & Keys.Shift) != 0);

			IElementInteraction currentItem = CurrentItem;

            ISelectionClient viewClient = GetSelectionClient();

            IElementInteraction hitItem = viewClient.SelectItemHitTest(e.Point, currentItem);

            // Translate the item just in case we are in special display
            // mode such as showing the search
            hitItem = viewClient.TranslateItem(hitItem);

            bool mayContinue = true;
            bool canChange = true;
            if (hitItem != null && hitItem.IsSelectable)
            {
				// Ctrl-right-click only adds items; unlike the left button it never removes a
				// selected item, so the menu acts on the whole selection.
				if( ctrl )
				{
					if ( ! viewClient.IsItemSelected (hitItem) )
					{
						// If selection cannot contain the item, because of the exclusion rules,
						// we unselect all.

						bool done = false;
						if (!viewClient.IsItemSelectableWithCurrentSelection(hitItem))
						{
							done = true;
							// Clear the selection
							canChange = viewClient.CanChangeSelection( ref mayContinue );
							if ( canChange )
							{
							    ControllerClient.ClearSelection();
							}
						}
						// Do we exceed the maximum size of the selibale items
						if (!viewClient.HasSelection || !viewClient.IsMaxSelectedItemsExceeded(hitItem) || !_allowMultiSelect)
						{
							if (!done)
							{
								done = true;
								canChange = viewClient.CanChangeSelection( ref mayContinue );
							}
							if ( canChange )
							{
							   viewClient.SelectItem (hitItem, _allowMultiSelect);
							}
						}
					}
				}
				else
				{
					// Right-click on a selected item keeps the selection so the context menu
					// covers all selected items.
					if ( ! viewClient.IsItemSelected(hitItem) )
					{
						canChange = viewClient.CanChangeSelection( ref mayContinue );
						if ( canChange )
						{
							// Select the item
							viewClient.SelectItem (hitItem, shift && _allowMultiSelect);
						}
					}
				}

                ////////////////////////////////////////////////////////////////////
                // mark the mouse down as handled so that it is no longer
                // needed for any of the other controllersn added after this one
                // because that's where it needed to be handled.
                e.Handled = true;

				SetCurrentControllerItem (hitItem);

				if ( mayContinue && hitItem.IsDraggable )
				{
					return base.OnRightMouseButtonDown(ref e);
				}
			}
			else
			{
				// We should get here if we are not on an item.
				if ( _clearSelectionOnNothingSeleted )
				{
					canChange = viewClient.CanChangeSelection( ref mayContinue );
					if ( canChange )
					{
						ControllerClient.ClearSelection();
					}
				}

                // Return false here because... if we didn't hit an item and this was handled by
                // the base class, it would get passed off to a potential drag pending controller
                // and they would treat the click as if it was a RIGHT mouse down. We want to
                // treat it like a left button down.
                return false;
			}

			return false;
		}

		/// <summary>
		/// On right mouse button up
		/// </summary>
		/// <param name="e">The mouse event.</param>
		protected override void OnRightMouseButtonUp(ref ControllerMouseEvent e)
		{
			// First call the base
			base.OnRightMouseButtonUp(ref e);

			// If we are not dragging or draged, then show the context menu.
			// if we are dragdging, then this dragging will be taken care
			// of automatically by the drag controller.
			if ( ! _showContextMenu && this.Client is IItemContextMenu )
			{
				// The memento from the item is passed to ShowContextMenu along with the item
				// itself.
				object preview = null;
				// CurrentItem2 is the item stored by SetCurrentControllerItem on mouse down, or
				// null after a click on empty space.
				if ( CurrentItem2 != null && CurrentItem2 is IContextMenuProvider )
				{
					preview = ((IContextMenuProvider) CurrentItem2).GetContextMenuMemento( e.Point, this.Client );
				}

				GetScrollClient().ShowContextMenu (e.Point, CurrentItem2, preview);
			}
		}

		#endregion RightDrag specefic

		#region Drag events

		/// <summary>
		/// This method allows an item to pevntDrag process from going ahead if the method
		/// returns false.  This can happen if the item user has somehow been denied to drag
		/// that item before even starting the drag.
		/// </summary>
		/// <param name="e">The mouse event.</param>
		/// <param name="leftButtonDrag">True if this is being called as the result
		/// of a left button drag.  False if it is from a right button drag.</param>
		/// <returns>True if the drag may go ahead.</returns>
		protected override bool PrepareForDrag(ref ControllerMouseEvent e, bool leftButtonDrag)
		{
            // Let the view client do the drag work
			return (this.Client is IDragItemHandler) &&
			       GetDragKeyClient().PrepareForDragItem (CurrentItem2, ref e, leftButtonDrag);
		}

		/// <summary>
		/// A pending drag did not result in an actual drag,
		/// because the mouse steyed up to close to the mouse down
		/// point...
		/// </summary>
		protected override void NoDragPerformed ()
		{
            // Let the view client do the drag work
            GetDragKeyClient().NoDragPerformed();
		}

		/// <summary>
		/// On drag start
		/// </summary>
		/// <param name="e">The mouse event.</param>
		/// <returns>True if we handle the mouse event.</returns>
		protected override bool StartDrag(ref ControllerMouseEvent e)
		{
			// Once a drag starts, the deferred collapse to one item on mouse up must not happen.
			_itemToUnselect = null;

			if ( this.RightMouseButtonDrag )
			{
				_showContextMenu = true;
			}

            // Let the view client do the drag work
            return GetDragKeyClient().OnDragItemStart(e.Point,((Control.ModifierKeys & Keys.Control) != 0));
		}

		/// <summary>
		/// On drag move
		/// </summary>
		/// <param name="e">The mouse event.</param>
		protected override void DragMove(ref ControllerMouseEvent e)
		{
            // Let the view client do the drag work
            GetDragKeyClient().OnDragItemMove (e.Point,((Control.ModifierKeys & Keys.Control) != 0));
		}

		/// <summary>
		/// On drag end
		/// </summary>
		/// <param name="e">The mouse event.</param>
		protected override void EndDrag(ref ControllerMouseEvent e)
		{
			// Show the context menu if that's what we need to do...
			if ( this._showContextMenu && this.Client is IItemContextMenu )
			{
				// Let the controller display the selection options...
                GetScrollClient().ContextDragEnd(e.Point, ((Control.ModifierKeys & Keys.Control) != 0));
			}
			else
			{
                // Call OnDragEnd at the view client level for both right-drag
                // and left-drag... we want to know if it was valida move in either case.
                GetDragKeyClient().OnDragItemEnd(e.Point,((Control.ModifierKeys & Keys.Control) != 0), false);
			}
			// Marked handled so that OnLeftMouseButtonUp skips the deferred single-item selection
			// after a drag.
			e.Handled = true;
		}

		/// <summary>
		/// Cancel Drag
		/// </summary>
		protected override void CancelDrag()
		{
            // This method is called when the user has hit the excape
            // key or something has happened so that the appliation
            // wants to abort the drag...
			GetDragKeyClient().OnDragItemEnd (System.Drawing.Point.Empty, false, true);
		}

		#endregion Drag events

		#endregion Methods

		#region Properties

		/// <summary>
		/// This property allows the inhertiors to supply an instance that has a valid 
		/// current item
		/// </summary>
		protected virtual IElementInteraction CurrentItem
		{
			// Subclasses can override this to give the hit test a different current item than the
			// one stored by the base controller.
			get
			{
				return this.CurrentItem2;
			}
		}


		/// <summary>
		/// Get/Set that clear selection on nothing selected property
		/// </summary>
		public bool ClearSelectionOnNothingSelected
		{
			get { return _clearSelectionOnNothingSeleted;}
			set { _clearSelectionOnNothingSeleted = value;}
		}
		
		/// <summary>
		/// Get/Set that allow multi select property
		/// </summary>
		public bool AllowMultiSelect
		{
			get { return _allowMultiSelect;}
			set { _allowMultiSelect = value;}
		}

		/// <summary>
		/// Get/Set if this controller supports range selection (shift-click) or not
		/// </summary>
		public bool PivotEnabled
		{
			get { return _supportsRangeSelection; }
			set { _supportsRangeSelection = value; }
		}
		#endregion Properties
	}
