/*
 * Lets other code attach and detach handlers for the grid's own notifications through paired
 * Add/Remove methods, and raises several of them through protected On methods that call the
 * delegate only when a handler is attached. Exposes grid settings and state as get/set method
 * pairs over private fields, plus queries that inspect the active cell, the selection and the
 * record behind each row to decide whether copying, editing, moving or indenting is possible.
 * Nests a selection strategy filter and a selection manager that forward to the grid's own
 * selection handling, except that row drags in multi-select mode go to a lazily created
 * DragSelectionController held on the grid. Also nests an element creation filter whose
 * after-children hook makes no changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System.Collections;
using Dalriza.Record;

/// <summary>
/// A subclass of Infragistics.Win.UltraWinGrid.UltraGrid that is used for editing records.
/// </summary>
public partial class RecordGrid : UltraGrid
{
	#region Event Hooking and Raising

	#region CellDataChanged
	/// <summary>
	/// Handlers are combined with +=, so adding the same handler twice makes it run twice, and each
	/// Remove call takes off one occurrence; removing a handler that was never added does nothing.
	/// </summary>
	public void AddCellDataChangedHandler( EventHandler H )
	{
		this.cellDataChangedHandler += H;
	}
	public void RemoveCellDataChangedHandler( EventHandler H )
	{
		this.cellDataChangedHandler -= H;
	}
	#endregion // CellDataChanged

	#region ActionRequested
	public void AddActionRequestedHandler( RecordInsertEventHandler H )
	{
		this.actionRequestedHandler += H;
	}
	public void RemoveActionRequestedHandler( RecordInsertEventHandler H )
	{
		this.actionRequestedHandler -= H;
	}
	#endregion // ActionRequested

	#region Validating
	public void AddValidatingHandler( CancelEventHandler H )
	{
		this.validatingHandler += H;
	}
	public void RemoveValidatingHandler( CancelEventHandler H )
	{
		this.validatingHandler -= H;
	}
	#endregion // Validating

	#region CellEdited
	public void AddCellEditedHandler( ContextEventHandler H )
	{
		this.cellEditedHandler += H;
	}
	public void RemoveCellEditedHandler( ContextEventHandler H )
	{
		this.cellEditedHandler -= H;
	}
	#endregion // CellEdited

	#region CellEditCompleted
	public void AddCellEditCompletedHandler( ContextEventHandler H )
	{
		this.cellEditCompletedHandler += H;
	}
	public void RemoveCellEditCompletedHandler( ContextEventHandler H )
	{
		this.cellEditCompletedHandler -= H;
	}
	#endregion // CellEditCompleted

	#region RowAdded
	public void AddRowAddedHandler( EventHandler H )
	{
		this.rowAddedHandler += H;
	}
	public void RemoveRowAddedHandler( EventHandler H )
	{
		this.rowAddedHandler -= H;
	}
	#endregion // RowAdded

	#region Refreshed
	public void AddRefreshedHandler( EventHandler H )
	{
		this.gridRefreshedHandler += H;
	}
	public void RemoveRefreshedHandler( EventHandler H )
	{
		this.gridRefreshedHandler -= H;
	}
	/// <summary>
	/// Calls each attached handler in the order of attachment, with the grid as sender; with no
	/// handlers the field is null and nothing happens.
	/// </summary>
	protected void OnRefreshed( EventArgs e )
	{
		if (null != gridRefreshedHandler )
			this.gridRefreshedHandler( this, e );
	}
	#endregion // Refreshed

	#region Scrolled
	public void AddScrolledHandler( EventHandler H )
	{
		this.scrolledHandler += H;
	}
	public void RemoveScrolledHandler( EventHandler H )
	{
		this.scrolledHandler -= H;
	}
	protected void OnScrolled( EventArgs e )
	{
		if (null != scrolledHandler )
			this.scrolledHandler( this, e );
	}
	#endregion // Scrolled

	#region Sorted
	public void AddSortedHandler( EventHandler H )
	{
		this.sortedHandler += H;
	}
	public void RemoveSortedHandler( EventHandler H )
	{
		this.sortedHandler -= H;
	}
	protected void OnSorted( EventArgs e )
	{
		if (null != sortedHandler )
			this.sortedHandler( this, e );
	}
	#endregion // Sorted

	#region Filtered
	public void AddFilteredHandler( EventHandler H )
	{
		this.filteredHandler += H;
	}
	public void RemoveFilteredHandler( EventHandler H )
	{
		this.filteredHandler -= H;
	}
	protected void OnFiltered( EventArgs e )
	{
		if (null != filteredHandler )
			this.filteredHandler( this, e );
	}
	#endregion // Filtered

	#region Expanded
	public void AddExpandedHandler( EventHandler H )
	{
		this.expandedHandler += H;
	}
	public void RemoveExpandedHandler( EventHandler H )
	{
		this.expandedHandler -= H;
	}
	protected void OnExpanded( EventArgs e )
	{
		if (null != expandedHandler )
			this.expandedHandler( this, e );
	}
	#endregion // Expanded

	#region Collapsed
	public void AddCollapsedHandler( EventHandler H )
	{
		this.collapsedHandler += H;
	}
	public void RemoveCollapsedHandler( EventHandler H )
	{
		this.collapsedHandler -= H;
	}
	protected void OnCollapsed( EventArgs e )
	{
		if (null != collapsedHandler )
			this.collapsedHandler( this, e );
	}
	#endregion // Collapsed

	#region RowSelectionChanged
	public void AddRowSelectionChangedHandler( ExceptionEventHandler H )
	{
		this.rowSelectionChangedHandler += H;
	}
	public void RemoveRowSelectionChangedHandler( ExceptionEventHandler H )
	{
		this.rowSelectionChangedHandler -= H;
	}
	/// <summary>
	/// The ExceptionEventArgs object is passed through unchanged to every handler.
	/// </summary>
	protected void OnRowSelectionChanged( ExceptionEventArgs e )
	{
		if (null != rowSelectionChangedHandler )
			this.rowSelectionChangedHandler( this, e );
	}
	#endregion // RowSelectionChanged

	#region LayoutChanged
	public void AddLayoutChangedHandler( EventHandler H )
	{
		this.layoutChangedHandler += H;
	}
	public void RemoveLayoutChangedHandler( EventHandler H )
	{
		this.layoutChangedHandler -= H;
	}
	protected void OnLayoutChanged( EventArgs e )
	{
		if (null != layoutChangedHandler )
			this.layoutChangedHandler( this, e );
	}
	#endregion // LayoutChanged

	#region CellActivated
	public void AddCellActivatedHandler( ItemEventHandler H )
	{
		this.cellActivatedHandler += H;
	}
	public void RemoveCellActivatedHandler( ItemEventHandler H )
	{
		this.cellActivatedHandler -= H;
	}
	/// <summary>
	/// The ItemView itself is passed as the event argument, with the grid as sender.
	/// </summary>
	protected void OnCellActivated( ItemView e )
	{
		if (null != cellActivatedHandler )
			this.cellActivatedHandler( this, e );
	}
	#endregion // CellActivated

	#region ResettingRecordCollection
	public void AddResettingRecordsHandler( CancelEventHandler H )
	{
		this.resettingRecordsHandler += H;
	}
	public void RemoveResettingRecordsHandler( CancelEventHandler H )
	{
		this.resettingRecordsHandler -= H;
	}
	/// <summary>
	/// Every handler receives the same CancelEventArgs object, so once any handler sets Cancel it
	/// stays set for later handlers and for the code that passed e in.
	/// </summary>
	protected virtual void OnResettingRecordCollection( CancelEventArgs e )
	{
		if (null != resettingRecordsHandler )
			this.resettingRecordsHandler( this, e );
	}
	#endregion // ResettingRecordCollection

	#region LayoutReInitialized
	public void AddLayoutInitializedHandler( InitializeLayoutEventHandler H )
	{
		this.layoutInitializedHandler += H;
	}
	public void RemoveLayoutInitializedHandler( InitializeLayoutEventHandler H )
	{
		this.layoutInitializedHandler -= H;
	}
	/// <summary>
	/// Virtual, so a subclass can replace or extend how the layout notification reaches handlers;
	/// the InitializeLayoutEventArgs is passed through as given.
	/// </summary>
	protected virtual void OnLayoutReInitialized( InitializeLayoutEventArgs e )
	{
		if (null != layoutInitializedHandler )
			this.layoutInitializedHandler( this, e );
	}
	#endregion // LayoutReInitialized
	#endregion // Event Hooking and Raising

	#region Properties

	public bool IsLoading()
	{
		return isLoading;
	}

	public bool IsRowsRefreshPending()
	{
		return rowsRefreshPending;
	}

	/// <summary>
	/// Stores the flag and then runs FormatRows over the grid's Rows, so the formatting pass runs
	/// on every call, even when the value has not changed.
	/// </summary>
	public void SetRowsRefreshPending(bool setting)
	{
		rowsRefreshPending = setting;
		this.FormatRows(this.Rows);
	}

	public RecordGridInsertMode GetInsertMode()
	{
		return InsertMode;
	}

	public bool IsEditable()
	{
		return editable;
	}

	public void SetEditable(bool setting)
	{
		editable = setting;
	}

	/// <summary>
	/// Copies ActiveCell to a local so that both checks act on one cell. VerifyNotDisposed throws
	/// for a disposed cell; the catch turns that into false, so callers get no active cell instead
	/// of an exception.
	/// </summary>
	public bool HasActiveCell()
	{
		if (null != ActiveCell)
		{
			UltraGridCell cell = ActiveCell;
			try
			{
				if (null != cell)
				{
					cell.VerifyNotDisposed() ;
					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the record source field, which may be null, as SupportsHierarchy allows for.
	/// </summary>
	public RecordListBase GetParentChildSupport()
	{
		return recordSource;
	}

	/// <summary>
	/// Any count above zero, 1 or 5 alike, reports suspended; zero or a negative count reports not
	/// suspended.
	/// </summary>
	public bool IsSuspended()
	{
		return actionEventsSuspendCount > 0;
	}

	public string GetFilterText()
	{
		return filterText;
	}

	/// <summary>
	/// Stores the text, then rebuilds the caption with both flags false, so filter and caption
	/// changes share the same caption refresh.
	/// </summary>
	public void SetFilterText(string text)
	{
		filterText = text;
		this.UpdateCaptionText(false, false);
	}

	public string GetCaption()
	{
		return captionText;
	}

	/// <summary>
	/// Same refresh path as SetFilterText, so the new caption text is applied at once.
	/// </summary>
	public void SetCaption(string text)
	{
		captionText = text;
		this.UpdateCaptionText(false, false);
	}

	public bool IsAutoSizing()
	{
		return autoSizing;
	}

	public void SetAutoSizing(bool setting)
	{
		autoSizing = setting;
	}

	public bool AreHeadersShown()
	{
		return headersShown;
	}

	public void SetHeadersShown(bool setting)
	{
		headersShown = setting;
	}

	public bool AreFootersShown()
	{
		return footersShown;
	}

	public void SetFootersShown(bool setting)
	{
		footersShown = setting;
	}

	public int GetMinimumRowHeight()
	{
		return minimumRowHeight;
	}

	public void SetMinimumRowHeight(int value)
	{
		minimumRowHeight = value;
	}

	public int GetMaximumDepth()
	{
		return maximumDepth;
	}

	/// <summary>
	/// Clamps the depth into the range 1 to 5: 0 becomes 1, 3 stays 3 and 9 becomes 5.
	/// </summary>
	public void SetMaximumDepth(int value)
	{
		maximumDepth = Math.Max(1, Math.Min(5,value));
	}

	public bool IsSelectableTextEnabled()
	{
		return selectableTextEnabled;
	}

	public void SetSelectableTextEnabled(bool setting)
	{
		selectableTextEnabled = setting;
	}

	/// <summary>
	/// Outside edit mode any active cell counts as copyable. In edit mode the column's Editor is
	/// used, falling back to the editor supplied by its EditorComponent; copying is allowed only
	/// when that editor supports selectable text. With no active cell the result is false.
	/// </summary>
	public bool CanCopySelectableText()
	{
		if (this.HasActiveCell())
		{
			if (this.ActiveCell.IsInEditMode)
			{
				Infragistics.Win.EmbeddableEditorBase editor = this.ActiveCell.Column.Editor;
				// A column may have no Editor of its own and get one from an EditorComponent
				// instead, so both sources are tried in that order.
				if (null == editor && this.ActiveCell.Column.EditorComponent is IProvidesEmbeddableEditor)
					editor = ((IProvidesEmbeddableEditor)this.ActiveCell.Column.EditorComponent).Editor;
				if (null != editor && editor.SupportsSelectableText)
					return true;
				else
					return false;
			}
			else
				return true;
		}
		return false;
	}

	/// <returns></returns>
	public bool HasSelection()
	{
		// Selected cells or rows count whether or not they are hidden; only when neither exists
		// does a visible active row count as a selection.
		if (0 < this.Selected.Cells.Count	|| 0 < this.Selected.Rows.Count ) 
			return true;

		if (null != this.ActiveRow && ! ActiveRow.Hidden)
			return true;

		return false;
	}

	/// <summary>
	/// In edit mode with a selectable-text editor, only the editor's selected text is returned,
	/// which can be empty even when the cell has content. An editor without that support gives its
	/// Value as a string, or an empty string for null. Outside edit mode, or when no editor is
	/// found, the cell's display Text is returned; with no active cell the result is empty.
	/// </summary>
	public string GetActiveCellText()
	{
		if (this.HasActiveCell())
		{
			if (this.ActiveCell.IsInEditMode)
			{
				Infragistics.Win.EmbeddableEditorBase editor = this.ActiveCell.Column.Editor;
				if (null == editor && this.ActiveCell.Column.EditorComponent is IProvidesEmbeddableEditor)
					editor = ((IProvidesEmbeddableEditor)this.ActiveCell.Column.EditorComponent).Editor;
				if (null != editor)
				{
					if (editor.SupportsSelectableText)
						return editor.SelectedText;
					else
					{
						object inner = editor.Value;
						if (null != inner)
							return inner.ToString();
						else return "";
					}
				}
			}
			return this.ActiveCell.Text;
		}
		return "";
	}

	/// <summary>
	/// In edit mode only the editor's selected text is replaced. The method returns as soon as an
	/// editor is found, so an editor without selectable-text support leaves the cell untouched.
	/// </summary>
	public void SetActiveCellText(string value)
	{
		if (this.HasActiveCell())
		{
			if (this.ActiveCell.IsInEditMode)
			{
				Infragistics.Win.EmbeddableEditorBase editor = this.ActiveCell.Column.Editor;
				if (null == editor && this.ActiveCell.Column.EditorComponent is IProvidesEmbeddableEditor)
					editor = ((IProvidesEmbeddableEditor)this.ActiveCell.Column.EditorComponent).Editor;
				if (null != editor)
				{
					if (editor.SupportsSelectableText)
						editor.SelectedText = value;
					return;
				}
			}
			else
			{
				// Any exception while assigning is swallowed, so the caller gets no signal that
				// the write failed.
				try{
					// A GridRecord value is kept: only its Name is set to the new text before the
					// value is assigned back to the cell.
					if (this.ActiveCell.Value is DataRecord.GridRecord)
					{
						DataRecord.GridRecord qm = (DataRecord.GridRecord)ActiveCell.Value;
						qm.Name = value;
						this.ActiveCell.Value = qm;
					}
					else
						this.ActiveCell.Value = value;
				}
				catch {}
			}
		}
	}

	/// <summary>
	/// Returns false at once unless multi-select is on. Otherwise the result is true as soon as one
	/// candidate row maps to a record through GetRecord.
	/// </summary>
	public bool HasSelectedRowsWithChildren()
	{
		DataRecord record;

		if (IsMultiSelect())
		{
			// Only one branch runs. If any rows are selected, selected cells and the active row
			// are ignored, even when every selected row is skipped as group-by, filter or hidden.
			if (0 < this.Selected.Rows.Count) 
			{
				foreach (UltraGridRow row in this.Selected.Rows)
					if (!IsGroupByRow(row) && ! row.IsFilterRow && ! row.Hidden)
					{
						record = this.GetRecord(row);
						if (null != record) 
							return true;
					}
	
			}
			else if (0 < this.Selected.Cells.Count) 
			{
				// Cells count only when both the cell and its row are visible; the record is
				// looked up from the cell's row.
				foreach (UltraGridCell cell in this.Selected.Cells) 
					if (! cell.Hidden && !cell.Row.Hidden)
					{
						record = this.GetRecord(cell.Row);
						if (null != record) return true;
					}
			} 
			else if (null != this.ActiveRow && ! IsGroupByRow(ActiveRow) && ! ActiveRow.Hidden)
			{
				record = this.GetRecord(ActiveRow);
				if (null != record) 
					return true;
			}
		}

		return false;
	}

	public bool IsMultiSelectAllowed()
	{
		return multiSelectAllowed;
	}

	public void SetMultiSelectAllowed(bool setting)
	{
		multiSelectAllowed = setting;
	}

	/// <summary>
	/// Requires multi-select to be allowed, a record source that supports parent-child links, and a
	/// visible active row; the answer then comes from the record's CanOutdent.
	/// </summary>
	public bool CanOutdentRow()
	{
		if (IsMultiSelectAllowed() && SupportsHierarchy() && null != this.ActiveRow && ! this.ActiveRow.Hidden)
		{
			DataRecord record = this.GetRecord(ActiveRow);
			if (null != record)
				return record.CanOutdent;
		}
		return false;
	}

	/// <summary>
	/// Indenting is possible when FindPreviousSibling finds an earlier row with the same ParentId,
	/// since that row would become the new parent.
	/// </summary>
	public bool CanIndentRowStub()
	{
		if (IsMultiSelectAllowed() && SupportsHierarchy() && null != this.ActiveRow && ! this.ActiveRow.Hidden)
		{
			DataRecord record = this.GetRecord(ActiveRow);
			if (null != record)
				return FindPreviousSibling(record, ActiveRow, record.ParentId) != null;
		}
		return false;
	}

	/// <summary>
	/// Requires multi-select to be allowed, footers to be shown and a visible active row; the
	/// result is true when an earlier sibling under the same ParentId exists.
	/// </summary>
	public bool CanMoveRowUp()
	{
		if (IsMultiSelectAllowed() && AreFootersShown() && null != this.ActiveRow && ! this.ActiveRow.Hidden)
		{
			DataRecord record = this.GetRecord(ActiveRow);
			if (null != record)
				return null != this.FindPreviousSibling(record, ActiveRow, record.ParentId);
		}
		return false;
	}

	/// <summary>
	/// Mirror of CanMoveRowUp, using FindNextSibling to look for a later sibling under the same
	/// ParentId.
	/// </summary>
	public bool CanMoveRowDown()
	{
		if (IsMultiSelectAllowed() && AreFootersShown() && null != this.ActiveRow && ! this.ActiveRow.Hidden)
		{
			DataRecord record = this.GetRecord(ActiveRow);
			if (null != record)
				return null != this.FindNextSibling(record, ActiveRow, record.ParentId);
		}
		return false;
	}

	/// <summary>
	/// Runs the same scan as HasSelectedRowsWithChildren (selected rows, then selected cells, then
	/// the active row), but without requiring multi-select.
	/// </summary>
	public bool HasSelectedHierarchy()
	{
		DataRecord record;

		if (0 < this.Selected.Rows.Count) 
		{
			foreach (UltraGridRow row in this.Selected.Rows)
				if (! IsGroupByRow(row) && !row.IsFilterRow && ! row.Hidden)
				{
					record = this.GetRecord(row);
					if (null != record) return true;
				}
		}
		else if (0 < this.Selected.Cells.Count) 
		{
			foreach (UltraGridCell cell in this.Selected.Cells) 
				if (! cell.Hidden && !cell.Row.Hidden)
				{
					record = this.GetRecord(cell.Row);
					if (null != record) return true;
				}
		} 
		else if (null != this.ActiveRow && ! IsGroupByRow(ActiveRow) && ! ActiveRow.Hidden)
		{
			record = this.GetRecord(this.ActiveRow);
			if (null != record) return true;
		}
		return false;
	}

	public bool HasPendingRows()
	{
		// A null list and an empty list both give false.
		return HighlightRecords != null && HighlightRecords.Count > 0 ;
	}

	public bool SupportsHierarchy()
	{
		// False when no record source is attached, so hierarchy commands stay disabled until one
		// is set.
		return null != recordSource && recordSource.SupportsParentChildRelationships;
	}

	public GridLayout GetRowStateSource()
	{
		return ColumnSettingsSet;
	}

	/// <summary>
	/// Public entry point that passes the layout straight to ApplyRowStateSource; GetRowStateSource
	/// returns ColumnSettingsSet.
	/// </summary>
	public void ApplyGridLayout(GridLayout source)
	{
		ApplyRowStateSource(source);
	}

	public bool IsDragEnabled()
	{
		return dragEnabled;
	}

	public void SetDragEnabled(bool setting)
	{
		dragEnabled = setting;
	}

	public bool IsMultiSelect()
	{
		return multiSelect;
	}

	public void SetMultiSelect(bool setting)
	{
		multiSelect = setting;
	}

	public bool IsBatchActive()
	{
		// Any update depth above zero counts as an active batch, so nested batches stay active
		// until the depth returns to zero.
		return dataUpdateDepth > 0;
	}

	public bool AllowsFilter()
	{
		return allowFilter;
	}

	public void SetAllowFilter(bool setting)
	{
		allowFilter = setting;
	}

	public bool IsBandedStyle()
	{
		// True only for the OutlookGroupBy band view style; every other style reports false.
		return DisplayLayout.ViewStyleBand == ViewStyleBand.OutlookGroupBy ;
	}

	public bool AllowsExpand()
	{
		return allowExpand;
	}

	public void SetAllowExpand(bool setting)
	{
		allowExpand = setting;
	}

	public bool AllowsSort()
	{
		return allowSort;
	}

	public void SetAllowSort(bool setting)
	{
		allowSort = setting;
	}

	public bool AllowsIndent()
	{
		return allowIndent;
	}

	public void SetAllowIndent(bool setting)
	{
		allowIndent = setting;
	}

	public bool KeepsSelection()
	{
		return keepsSelection;
	}

	public void SetKeepsSelection(bool setting)
	{
		keepsSelection = setting;
	}

	public ArrayList GetSavedRows()
	{
		return savedRows;
	}

	public bool IsFilterUiTypeCustom()
	{
		// True only when the layout's filter UI is the filter row.
		return DisplayLayout.Override.FilterUIType == FilterUIType.FilterRow;
	}

	/// <summary>
	/// Creates the controller on the first request, bound to this grid and its selectionManager,
	/// and then returns that same instance until SetDragController replaces or clears it.
	/// </summary>
	internal DragSelectionController GetDragController()
	{
		if (null == dragController)
		{
			dragController = new DragSelectionController(this, selectionManager);
		}
		return dragController;
	}

	/// <summary>
	/// Disposes the current controller before replacing it with a different one. Passing null
	/// disposes and clears it; passing the current instance keeps it undisposed.
	/// </summary>
	internal void SetDragController(DragSelectionController controller)
	{
		if (null != dragController && dragController != controller)
		{
			dragController.Dispose();
			dragController = null;
		}
		dragController = controller;
	}

	internal bool HasDragController()
	{
		return null != dragController;
	}

	internal int GetLayoutDepth()
	{
		return layoutDepth;
	}

	internal void SetLayoutDepth(int value)
	{
		layoutDepth = value;
	}

	internal bool IsLayoutPending()
	{
		return layoutPending;
	}

	internal void SetLayoutPending(bool setting)
	{
		layoutPending = setting;
	}

	public ExpansionSnapshot GetModeState()
	{
		return modeState;
	}

	public void SetModeState(ExpansionSnapshot state)
	{
		modeState = state;
	}
	#endregion

	/// <summary>
	/// Ignores the sender and the arguments and calls ResetCollection with null.
	/// </summary>
	private void HandleDataSourceReset(object sender, EventArgs ev)
	{
		ResetCollection( null );
	}

	#region RecordGridSelectMgr

	/// <summary>
	/// A SelectionStrategyFilter that determines whether or not we should
	/// return a special selection strategy for a selectable item
	/// </summary>
	protected class GridSelectionStrategyFilter : Infragistics.Win.ISelectionStrategyFilter
	{
		/// <summary>
		/// Created for the first qualifying row and reused afterwards, so all record rows share one
		/// extended auto-drag strategy bound to the grid's selection manager.
		/// </summary>
		private Infragistics.Win.ISelectionStrategy recordSelectionStrategy = null;
		private RecordGrid myrecugrd;
		public GridSelectionStrategyFilter(RecordGrid In) { myrecugrd = In;}
		/// <summary>
		/// Only data rows get the custom strategy. Group-by rows, filter rows and any item that is
		/// not a row, such as a cell, get null.
		/// </summary>
		public Infragistics.Win.ISelectionStrategy GetSelectionStrategy(ISelectableItem In)
		{
			if (In is Infragistics.Win.UltraWinGrid.UltraGridRow)
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow row = (Infragistics.Win.UltraWinGrid.UltraGridRow)In;
				if (! myrecugrd.IsGroupByRow(row) && ! row.IsFilterRow)
				{
					if (null == recordSelectionStrategy)
						recordSelectionStrategy = new Infragistics.Win.SelectionStrategyExtendedAutoDrag(myrecugrd.GetSelectionManager());
					return recordSelectionStrategy;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// A SelectionManager that allows us to customize behavior.
	/// </summary>
	internal class SelectionManager : Infragistics.Win.ISelectionManager
	{
		/// <summary>
		/// Holds the grid itself as the inner ISelectionManager; every call not customized below is
		/// forwarded to it unchanged.
		/// </summary>
		private Infragistics.Win.ISelectionManager currentSelectionManager;
		private RecordGrid myrecugrd;
		/// <summary>
		/// Set when OnDragStart hands a drag to the drag controller and cleared in OnDragEnd; while
		/// set, drag moves, drag end and vertical drag scrolling go to the controller.
		/// </summary>
		private bool dragSelecting = false;
		/// <summary>
		/// Constructor
		/// </summary>
		public SelectionManager( RecordGrid In )
		{
			this.currentSelectionManager = In;
			myrecugrd = In;
		}

		/// <summary>
		/// ActivateItem is called whenever an ISelectableItem was clicked on and is an activatable item.
		/// </summary>
		public bool ActivateItem( Infragistics.Shared.ISelectableItem item )
		{
			return  this.currentSelectionManager.ActivateItem( item );
		}

		/// <summary>
		/// SelectItem is called from the selection strategy to change the state of selection to selected of an
		/// ISelectableItem
		/// </summary>
		public bool SelectItem( Infragistics.Shared.ISelectableItem item, bool fireEvent )
		{
			return this.currentSelectionManager.SelectItem( item, fireEvent );
		}

		/// <summary>
		/// UnselectItem is called from the selection strategy to change the state of selection to unselected of an
		/// ISelectableItem
		/// </summary>
		public bool UnselectItem( Infragistics.Shared.ISelectableItem item, bool fireEvent )
		{
			return this.currentSelectionManager.UnselectItem( item, fireEvent );
		}

		/// <summary>
		/// Method for selecting a range of Items primarily for Shift+MouseDown, Shift+LeftArrow... type operations
		/// </summary>
		public bool SelectRange( Infragistics.Shared.ISelectableItem item, bool fireEvent )
		{
			return this.currentSelectionManager.SelectRange( item, fireEvent );
		}

		/// <summary>
		/// Method for unselecting a range of Items, similar to SelectRange except the selected items are unselected
		/// </summary>
		public bool UnselectRange( Infragistics.Shared.ISelectableItem item, bool fireEvent )
		{
			return this.currentSelectionManager.UnselectRange( item, fireEvent );
		}

		/// <summary>
		/// Method to set the selectable item that is the beginning of a range selection, this is usually the anchor point
		/// of a Shift++ selection
		/// </summary>
		public void SetPivotItem( Infragistics.Shared.ISelectableItem item, bool fireEvent )
		{
			this.currentSelectionManager.SetPivotItem( item, fireEvent );
		}

		/// <summary>
		/// Method to retrieve the current pivot item for a select operation
		/// </summary>
		public Infragistics.Shared.ISelectableItem GetPivotItem( Infragistics.Shared.ISelectableItem initial )
		{
			return this.currentSelectionManager.GetPivotItem( initial );
		}

		/// <summary>
		/// SelectionManager needs to know how many items can be selected. When max was met this will
		/// prevent the item from being selected and will return true.
		/// </summary>
		public bool IsMaxSelectedItemsExceeded( Infragistics.Shared.ISelectableItem item )
		{
			return this.currentSelectionManager.IsMaxSelectedItemsExceeded( item );
		}

		/// <summary>
		/// takes away any initial selection
		/// </summary>
		public void ClearInitialSelection()
		{
			this.currentSelectionManager.ClearInitialSelection();
		}

		/// <summary>
		/// SetInitialSelection is called to save off the current state of selection before the operation starts.
		/// </summary>
		public void SetInitialSelection( Infragistics.Shared.ISelectableItem item )
		{
			this.currentSelectionManager.SetInitialSelection( item );
		}

		/// <summary>
		/// A way for a SelectableItem to replace itself if need be.
		/// </summary>
		public void TranslateItem( ref Infragistics.Shared.ISelectableItem item )
		{
			this.currentSelectionManager.TranslateItem( ref item );
		}

		/// <summary>
		/// OnDragStart is called when a row is about to be dragged. By returning true, the SelectionManager
		/// takes control over the row dragging process.
		/// </summary>
		public bool OnDragStart( Infragistics.Shared.ISelectableItem item, System.Drawing.Point point )
		{
			// Only row drags in multi-select mode are intercepted; GetDragController creates a
			// controller if none exists. If the controller accepts the current selection, the grid
			// raises its Filtered event, tracking begins, and returning true makes this manager
			// own the drag. If it refuses, the controller is disposed and cleared, and the drag
			// falls through to the grid's default handling.
			if (item is Infragistics.Win.UltraWinGrid.UltraGridRow && myrecugrd.IsMultiSelect())
			{
				DragSelectionController drag_controller = myrecugrd.GetDragController();
				if (drag_controller.DragStart(myrecugrd.Selected))
				{
					myrecugrd.OnFiltered(EventArgs.Empty);
					drag_controller.BeginTrack();
					dragSelecting = true;
					return true;
				}
				else 
				{
					dragSelecting = false;
					myrecugrd.SetDragController(null);
				}
			}
			return this.currentSelectionManager.OnDragStart( item, point );
		}

		/// <summary>
		/// OnDragMove is called from the grid when the mouse is moved during a drag.
		/// </summary>
		public void OnDragMove( ref Infragistics.Win.MouseMessageInfo messageInfo )
		{
			// During a controller drag, the mouse position is passed to the controller as a point.
			// If the controller was cleared in the meantime, the move is dropped and not forwarded
			// to the grid.
			if (dragSelecting)
			{
				if (myrecugrd.HasDragController())
					myrecugrd.GetDragController().DragMove(new System.Drawing.Point(messageInfo.X, 
						messageInfo.Y));
			}
			else
				this.currentSelectionManager.OnDragMove( ref messageInfo );
		}

		/// <summary>
		/// OnDragEnd is called when a drag ends or is cancelled.
		/// </summary>
		public void OnDragEnd( bool cancel )
		{
			// Ends tracking with the cancel flag, disposes the controller through
			// SetDragController(null), then raises the Expanded event. The flag and the cursor are
			// reset even when no controller remains.
			if (dragSelecting)
			{
				if (myrecugrd.HasDragController())
				{
					myrecugrd.GetDragController().EndTrack(cancel);
					myrecugrd.SetDragController(null);
					myrecugrd.OnExpanded(EventArgs.Empty);
				}
				dragSelecting = false;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			else
				this.currentSelectionManager.OnDragEnd( cancel );
		}
	
		public void OnMouseUp( ref Infragistics.Win.MouseMessageInfo messageInfo )
		{
			this.currentSelectionManager.OnMouseUp( ref messageInfo );
		}


		public Infragistics.Win.ISelectionStrategy GetSelectionStrategy( Infragistics.Shared.ISelectableItem item )
		{
			return this.currentSelectionManager.GetSelectionStrategy( item );
		}

		public bool IsItemSelectableWithCurrentSelection(Infragistics.Shared.ISelectableItem item)
		{
			return this.currentSelectionManager.IsItemSelectableWithCurrentSelection( item );
		}

		public System.Windows.Forms.Control GetControl()
		{
			return this.currentSelectionManager.GetControl();
		}
	
		public Infragistics.Shared.ISelectableItem ItemNearestPoint
			(System.Drawing.Point point, Infragistics.Shared.ISelectableItem initialItem)
		{
			return this.currentSelectionManager.ItemNearestPoint( point, initialItem );
		}

		/// <summary>
		/// Unlike the other drag calls, the inner manager scrolls in both cases; when a controller
		/// drag is in progress, the controller is notified first.
		/// </summary>
		public void DoDragScrollVertical(int dir)
		{
			if (dragSelecting && myrecugrd.HasDragController())
				myrecugrd.GetDragController().DoDragScrollVertical();
			this.currentSelectionManager.DoDragScrollVertical(dir);
		}

		public void DoDragScrollHorizontal(int dir)
		{
			this.currentSelectionManager.DoDragScrollHorizontal(dir);
		}

		public bool DoesDragNeedScrollVertical(System.Drawing.Point p, ref int dir)
		{
			return this.currentSelectionManager.DoesDragNeedScrollVertical(p, ref dir);
		}

		public bool DoesDragNeedScrollHorizontal(System.Drawing.Point p, ref int dir)
		{
			return this.currentSelectionManager.DoesDragNeedScrollHorizontal(p, ref dir);
		}

		public void EnterSnakingMode(Infragistics.Shared.ISelectableItem item)
		{
			this.currentSelectionManager.EnterSnakingMode(item);
		}
	}
	#endregion

	#region RecordGridUIElementCreationFilter

	/// <summary>
	/// A class used for intercepting elements that are created by the grid.
	/// </summary>
	protected partial class RowNumberFilter : Infragistics.Win.IUIElementCreationFilter
	{
		private RecordGrid recordGrid;
		public RowNumberFilter(RecordGrid Ingrid)
		{
			this.recordGrid = Ingrid;
		}
		/// <summary>
		/// Leaves the child elements the grid created unchanged.
		/// </summary>
		public void AfterCreateChildElements( Infragistics.Win.UIElement Inelement )
		{
		}
	}
	#endregion
}
