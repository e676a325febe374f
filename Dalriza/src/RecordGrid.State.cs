using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Record;

/// <summary>RecordGrid's state and the members its other parts call: the record source it
/// shows, the row to record lookups, the pending new record and the display refresh.</summary>
public partial class RecordGrid : UltraGrid
{
	#region State

	private RecordListBase recordSource;
	protected GridLayout ColumnSettingsSet;
	protected RecordGridInsertMode InsertMode = RecordGridInsertMode.InsertAfter;
	protected DataRecord pendingRecord;
	protected object PendingRecordId;
	protected SizeF CharSize = SizeF.Empty;
	protected int NestingLevel = 5;
	protected int ExpansionColumnIndex = -1;
	protected int keyColumnIndex = -1;
	private int maxRecordIndex;
	protected bool showRecordNumbers, propagatesToSiblings = true, builtinFilterCondEnabled;
	protected ArrayList HighlightRecords;
	protected Hashtable HiddenRecordIds = new Hashtable();
	protected Hashtable UnhighlightedRecordIds = new Hashtable();
	protected Hashtable processedRows = new Hashtable();
	protected Hashtable filteredOutRecords = new Hashtable();
	protected ArrayList AutoCompleteColumns = new ArrayList();
	protected ArrayList columnKeys = new ArrayList();
	protected Hashtable rowIcons;
	protected Timer doubleClickTimer;
	protected Point lastClickLocation;
	protected UltraGridColumn firstColumn, secondColumn, thirdColumn, fourthColumn;
	protected bool firstColumnActive = true, secondColumnActive = true, thirdColumnActive = true, fourthColumnActive = true;
	protected string focusedCaption = string.Empty;
	protected string alternateCaption = string.Empty;
	protected bool isLoading, clickPending, cellErrorPending, cancelPending, errorSuppressed, suppressKeyPress, suppressRowChange;
	protected bool isBatchUpdating, isRefreshing, isCommitting, isGroupByPending, hiddenChanged, pendingRowSelection;
	protected bool ListChangedPending, DeferListChanges, ReloadPending, HasMultiLineColumns, InsertFailed, KeepScrollPosition;
	protected bool IsPrinting, rowDoubleClickOpens = true;
	protected Infragistics.Win.ISelectionManager selectionManager;
	private DragSelectionController dragController;
	private string filterText = string.Empty, captionText = string.Empty;
	private bool rowsRefreshPending, editable = true, multiSelectAllowed = true, autoSizing, headersShown = true, footersShown, selectableTextEnabled, dragEnabled = true, multiSelect = true, allowFilter, allowExpand = true, allowSort = true, allowIndent = true, keepsSelection, layoutPending;
	private int minimumRowHeight, maximumDepth = 5, layoutDepth, dataUpdateDepth, actionEventsSuspendCount;
	private ExpansionSnapshot modeState;
	private ArrayList savedRows = new ArrayList();

	public static Infragistics.Win.Appearance DefaultRowSelectorAppearance = new Infragistics.Win.Appearance();
	public static Infragistics.Win.Appearance HighlightRowSelectorAppearance = new Infragistics.Win.Appearance();
	public static Infragistics.Win.Appearance PlainRowSelectorAppearance = new Infragistics.Win.Appearance();

	private event EventHandler dataSourceResetHandler, cellDataChangedHandler, rowAddedHandler, gridRefreshedHandler, scrolledHandler, sortedHandler, filteredHandler, expandedHandler, collapsedHandler, layoutChangedHandler;
	private event RecordInsertEventHandler actionRequestedHandler;
	private event CancelEventHandler validatingHandler, resettingRecordsHandler;
	private event ContextEventHandler cellEditedHandler, cellEditCompletedHandler;
	private event ExceptionEventHandler rowSelectionChangedHandler;
	private event ItemEventHandler cellActivatedHandler;
	private event InitializeLayoutEventHandler layoutInitializedHandler;
	private event BeforeRowFilterDropDownPopulateEventHandler beforeRowFilterDropDownPopulateHandler;
	private event RecordLoadEventHandler recordLoadHandler;
	private event DataSourceChangedEventHandler dataSourceChangedHandler;
	private event EventHandler activatedHandler, refreshedHandler, recordInsertCompletedHandler, insertRequestedHandler, deleteRequestedHandler, contextMenuRequestedHandler, recordMovingHandler, recordMovedHandler;
	private event RecordCommittingEventHandler recordCommittingHandler;
	private event RecordChangedEventHandler recordChangedHandler;
	private event RecordInsertEventHandler recordInsertHandler;
	private event CancelEventHandler recordClosingHandler;
	private event ContextEventHandler recordValidatingHandler, recordValidatedHandler;
	private event ItemEventHandler beforeRecordInsertHandler;

	#endregion

	public RecordGrid()
	{
		selectionManager = new SelectionManager(this);
		SelectionStrategyFilter = new GridSelectionStrategyFilter(this);
		CreationFilter = new RowNumberFilter(this);
	}

	#region Record source

	/// <summary>Shows the records of the collection, with the column settings given (or the ones set before).</summary>
	public void SetDataSource(RecordListBase source)
	{
		SetDataSource(source, ColumnSettingsSet);
	}

	public void SetDataSource(RecordListBase source, GridLayout settings)
	{
		CancelEventArgs cancel = new CancelEventArgs();
		OnResettingRecordCollection(cancel);
		if (cancel.Cancel)
			return;
		if (recordSource != null)
		{
			((IBindingList)recordSource).ListChanged -= new ListChangedEventHandler(HandleListChanged);
			recordSource.RecordVisibilityChanged -= new EventHandler(HandleRecordVisibilityChanged);
		}
		recordSource = source;
		ColumnSettingsSet = settings;
		isLoading = true;
		try
		{
			DataSource = source;
		}
		finally
		{
			isLoading = false;
		}
		if (recordSource != null)
		{
			((IBindingList)recordSource).ListChanged += new ListChangedEventHandler(HandleListChanged);
			recordSource.RecordVisibilityChanged += new EventHandler(HandleRecordVisibilityChanged);
		}
		ResolveColumnIndexes();
		OnDataSourceReset(EventArgs.Empty);
	}

	/// <summary>
	/// The source's visibility filter changed: the rows are shown or hidden again, as after a reset
	/// of the list.
	/// </summary>
	private void HandleRecordVisibilityChanged(object sender, EventArgs e)
	{
		HandleListChanged(sender, new ListChangedEventArgs(ListChangedType.Reset, -1));
	}

	protected RecordListBase GetRecordSource()
	{
		return recordSource;
	}

	/// <summary>Takes the column settings and lays the columns out again.</summary>
	protected void ApplyRowStateSource(GridLayout source)
	{
		ColumnSettingsSet = source;
		ConfigureLayout(DisplayLayout, false);
	}

	protected void ResetCollection(RecordListBase source)
	{
		SetDataSource(source != null ? source : recordSource);
	}

	#endregion

	#region Rows and records

	/// <summary>The record a row shows; null for group-by, filter and template rows.</summary>
	public DataRecord GetRecord(UltraGridRow row)
	{
		if (row == null || IsGroupByRow(row))
			return null;
		return row.ListObject as DataRecord;
	}

	public DataRecord GetDataRecord(object recordId)
	{
		return GetRecord(FindRowById(recordId, Rows, true));
	}

	protected bool IsGroupByRow(UltraGridRow row)
	{
		return row is UltraGridGroupByRow;
	}

	/// <summary>The records of the selected rows (or of the active row when none is selected).</summary>
	public ArrayList GetSelectedRecords(bool includeActive)
	{
		ArrayList records = new ArrayList();
		foreach (UltraGridRow row in Selected.Rows)
		{
			DataRecord record = GetRecord(row);
			if (record != null && !records.Contains(record))
				records.Add(record);
		}
		foreach (UltraGridCell cell in Selected.Cells)
		{
			DataRecord record = GetRecord(cell.Row);
			if (record != null && !records.Contains(record))
				records.Add(record);
		}
		if (records.Count == 0 && includeActive && ActiveRow != null && !ActiveRow.Hidden)
		{
			DataRecord record = GetRecord(ActiveRow);
			if (record != null)
				records.Add(record);
		}
		return records;
	}

	public UltraGridRow FindRecordRow(DataRecord record, RowsCollection rows, bool recursive)
	{
		if (record == null)
			return null;
		return FindRowById(record.RecordId, rows, recursive);
	}

	public UltraGridRow FindRowById(object recordId, RowsCollection rows, bool recursive)
	{
		if (rows == null || !DataRecord.IsValidId(recordId))
			return null;
		foreach (UltraGridRow row in rows)
		{
			DataRecord record = GetRecord(row);
			if (record != null && recordId.Equals(record.RecordId))
				return row;
			if (recursive)
			{
				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
				if (groupByRow != null)
				{
					UltraGridRow found = FindRowById(recordId, groupByRow.Rows, true);
					if (found != null)
						return found;
				}
				if (row.ChildBands != null)
				{
					foreach (UltraGridChildBand childBand in row.ChildBands)
					{
						UltraGridRow found = FindRowById(recordId, childBand.Rows, true);
						if (found != null)
							return found;
					}
				}
			}
		}
		return null;
	}

	public int GetRowCount()
	{
		return Rows.Count;
	}

	/// <summary>Whether the row selectors show each record's number.</summary>
	public bool ShowRecordNumbers() { return showRecordNumbers; }
	public void SetShowRecordNumbers(bool setting) { showRecordNumbers = setting; Invalidate(); }
	public int GetMaxRecordNumber() { return maxRecordIndex; }
	public void SetMaxRecordNumber(int value) { maxRecordIndex = value; }

	/// <summary>Whether a record inserted before or after another takes over its related properties.</summary>
	public bool PropagatesToSiblings() { return propagatesToSiblings; }
	public void SetPropagatesToSiblings(bool setting) { propagatesToSiblings = setting; }

	/// <summary>Whether columns that ask for them get the ready-made filter list.</summary>
	public bool IsBuiltinFilterCondEnabled() { return builtinFilterCondEnabled; }
	public void SetBuiltinFilterCondEnabled(bool setting) { builtinFilterCondEnabled = setting; }

	/// <summary>Whether the record source sorts the records itself on the grid's sort keys.</summary>
	public bool UsesExternalSort()
	{
		return recordSource != null && recordSource.SupportsCustomSorting;
	}

	public bool IsOutlineMode()
	{
		return recordSource != null && recordSource.SupportsParentChildRelationships;
	}

	protected bool IsHierarchical()
	{
		return IsOutlineMode();
	}

	public bool CanMoveRecords()
	{
		return IsOutlineMode() && !HasSortedColumns();
	}

	protected bool CanEditRecords()
	{
		return IsEditable();
	}

	protected bool HasSortedColumns()
	{
		return DisplayLayout.Bands.Count > 0 && DisplayLayout.Bands[0].SortedColumns.Count > 0;
	}

	public bool HasSortKeys()
	{
		return firstColumn != null || secondColumn != null || thirdColumn != null || fourthColumn != null;
	}

	protected bool IsEditingCell()
	{
		return HasActiveCell() && ActiveCell.IsInEditMode;
	}

	public bool IsEditMode()
	{
		return HasActiveCell();
	}

	protected bool AllowsDirectInsert()
	{
		// New rows go through the source's AddNewRecord (InsertRecordRow); its IBindingList.AllowNew
		// stays false so bound controls never call AddNew.
		return IsEditable() && recordSource != null
			&& DisplayLayout.Override.AllowAddNew != AllowAddNew.No;
	}

	protected bool IsHighlightEnabled()
	{
		return HighlightRecords != null && HighlightRecords.Count > 0;
	}

	#endregion

	#region Editing

	/// <summary>Ends the row's edit so its cell values reach the record; false when the record refuses them.</summary>
	public bool ValidateRow(UltraGridRow row, bool notify)
	{
		if (row == null)
			return true;
		DataRecord record = GetRecord(row);
		if (notify && record != null)
			OnRecordValidating(new ContextArgs(record));
		bool updated = row.Update();
		if (notify && record != null)
			OnRecordValidated(new ContextArgs(record));
		return updated;
	}

	protected void CommitRow(UltraGridRow row, bool notify)
	{
		ValidateRow(row, notify);
	}

	protected bool AcceptChangesAllowed()
	{
		return !errorSuppressed && IsEditable();
	}

	protected void RevertChanges()
	{
		if (ActiveRow != null)
			ActiveRow.CancelUpdate();
	}

	protected void SetEndingEdit(bool ending)
	{
		isCommitting = ending;
	}

	/// <summary>Puts text into the cell being edited, or into the active cell.</summary>
	protected void InsertText(string text)
	{
		if (HasActiveCell())
			SetCellValue(ActiveCell, text);
	}

	#endregion

	#region Display

	/// <summary>Rebuilds the rows from the record source and formats them; keeps the active record in view.</summary>
	public void RefreshDisplay(bool resetScroll, bool keepActive = true, bool format = true, bool reapplySorts = true, bool expandAll = false)
	{
		DataRecord active = GetRecord(ActiveRow);
		isRefreshing = true;
		BeginUpdate();
		try
		{
			ReloadPending = false;
			ListChangedPending = false;
			processedRows.Clear();
			Rows.Refresh(RefreshRow.ReloadData);
			if (reapplySorts && DisplayLayout.Bands.Count > 0)
				DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
			if (format)
				FormatRows(Rows);
			if (expandAll)
				Rows.ExpandAll(true);
		}
		finally
		{
			EndUpdate();
			isRefreshing = false;
		}
		if (keepActive && active != null && active.IsValid)
			ScrollToRecord(active);
		else if (resetScroll)
			ScrollToFirstRow();
		OnRefreshed(EventArgs.Empty);
	}

	/// <summary>
	/// Keeps the grid's column filters in the column settings; true when they were kept already,
	/// false when they changed.
	/// </summary>
	protected bool SaveFilteredColumnsState()
	{
		if (ColumnSettingsSet == null || DisplayLayout.Bands.Count == 0)
			return false;
		bool unchanged = true;
		foreach (ColumnSettings settings in ColumnSettingsSet.GetColumns())
		{
			ArrayList conditions = new ArrayList();
			FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;
			if (DisplayLayout.Bands[0].ColumnFilters.Exists(settings.GetKey()))
			{
				ColumnFilter filter = DisplayLayout.Bands[0].ColumnFilters[settings.GetKey()];
				foreach (FilterCondition condition in filter.FilterConditions)
					conditions.Add(new ColumnSettings.ColumnFilterCondition(condition.ComparisionOperator, condition.CompareValue));
				logicalOperator = filter.LogicalOperator;
			}
			bool same = conditions.Count == settings.Conditions.Count && logicalOperator == settings.LogicalOperator;
			for (int i = 0; same && i < conditions.Count; i++)
			{
				ColumnSettings.ColumnFilterCondition kept = (ColumnSettings.ColumnFilterCondition)settings.Conditions[i];
				ColumnSettings.ColumnFilterCondition now = (ColumnSettings.ColumnFilterCondition)conditions[i];
				same = kept.Operator == now.Operator && object.Equals(kept.CompareValue, now.CompareValue);
			}
			if (!same)
			{
				settings.Conditions.Clear();
				settings.Conditions.AddRange(conditions);
				settings.LogicalOperator = logicalOperator;
				unchanged = false;
			}
		}
		return unchanged;
	}

	/// <summary>Keeps the rows' expansion state (see CaptureExpansionSnapshot(bool)).</summary>
	public ExpansionSnapshot CaptureExpansionSnapshot()
	{
		return CaptureExpansionSnapshot(true);
	}

	/// <summary>Regroups the rows and gives them back the expansion state kept in the snapshot.</summary>
	public void RestoreExpansionSnapshot(ExpansionSnapshot snapshot, bool resetScroll)
	{
		ApplyGroupBy(resetScroll, snapshot);
	}

	protected void Recalculate(bool resetScroll)
	{
		RefreshDisplay(resetScroll, true, true, false, false);
	}

	/// <summary>The caption shown while the grid has the focus (what the user can do in it); SetCaption gives the other.</summary>
	public void SetHintText(string caption) { focusedCaption = caption; UpdateCaptionText(false, false); }
	public string GetHintText() { return focusedCaption; }
	public void SetFooterCaption(string caption) { alternateCaption = caption; }
	public string GetFooterCaption() { return alternateCaption; }

	protected void SelectActiveRow()
	{
		if (ActiveRow != null && !IsGroupByRow(ActiveRow) && !ActiveRow.Hidden)
		{
			Selected.Rows.Clear();
			ActiveRow.Selected = true;
		}
	}

	/// <summary>Drops the selection and rebuilds the rows, without keeping the active record in view.</summary>
	public void ClearSelectionAndRefreshRecords(bool resetScroll)
	{
		Selected.Rows.Clear();
		Selected.Cells.Clear();
		RefreshDisplay(resetScroll, false);
	}

	#endregion

	#region Settings, suspension and updates asked for by the grid's owners

	/// <summary>The record of the first selected row (or of the active row when none is selected and includeActive).</summary>
	public DataRecord GetSelectedRecord(bool includeActive)
	{
		ArrayList records = GetSelectedRecords(includeActive);
		return records.Count > 0 ? (DataRecord)records[0] : null;
	}

	/// <summary>Whether the user may delete the grid's rows.</summary>
	public void SetAllowDelete(bool setting)
	{
		DisplayLayout.Override.AllowDelete = setting ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
	}

	/// <summary>Whether the user may add rows to the grid.</summary>
	public void SetAllowAddNew(bool setting)
	{
		DisplayLayout.Override.AllowAddNew = setting ? AllowAddNew.Yes : AllowAddNew.No;
	}

	/// <summary>Whether text of the active cell can be pasted into it.</summary>
	public bool CanPasteText()
	{
		return IsEditable() && HasActiveCell() && !ActiveCell.Column.IsReadOnly;
	}

	/// <summary>
	/// Stops the grid's edits from being recorded as undoable actions (see IsSuspended) while the owner changes
	/// records itself, such as when it pastes or moves rows; calls nest. endEdit first ends the cell edit in progress,
	/// so that edit is still recorded.
	/// </summary>
	public void SuspendActionEvents(bool endEdit)
	{
		if (endEdit && IsEditingCell())
			PerformAction(UltraGridAction.ExitEditMode, false, false);
		actionEventsSuspendCount++;
	}

	/// <summary>Undoes one SuspendActionEvents; refreshRows then shows the records' new state and order.</summary>
	public void ResumeActionEvents(bool refreshRows)
	{
		if (actionEventsSuspendCount > 0)
			actionEventsSuspendCount--;
		if (refreshRows)
			RefreshRowStates();
	}

	/// <summary>Starts tracking a row drag, or ends the one in progress.</summary>
	public void SetDragActive(bool active)
	{
		if (active)
			GetDragController().BeginTrack();
		else
		{
			SetDragController(null);
			Cursor.Current = Cursors.Default;
		}
	}

	/// <summary>
	/// The records are about to be changed in bulk: until OnEndDataUpdate the grid only notes the record source's
	/// changes. captureExpansion keeps the rows' expansion to give back afterwards. Calls nest.
	/// </summary>
	public void OnBeginDataUpdate(bool captureExpansion)
	{
		if (dataUpdateDepth == 0 && captureExpansion)
			SetModeState(CaptureExpansionSnapshot());
		dataUpdateDepth++;
	}

	/// <summary>Ends one OnBeginDataUpdate; the last one rebuilds the rows when the records changed meanwhile.</summary>
	public void OnEndDataUpdate(bool resetScroll)
	{
		if (dataUpdateDepth > 0)
			dataUpdateDepth--;
		if (dataUpdateDepth > 0)
			return;
		ExpansionSnapshot snapshot = GetModeState();
		SetModeState(null);
		if (ListChangedPending)
		{
			RefreshDisplay(resetScroll);
			if (snapshot != null)
				RestoreExpansionSnapshot(snapshot, resetScroll);
		}
	}

	/// <summary>
	/// Puts a value into a field of the record with the id (an undo or redo of a cell edit) without recording it as a
	/// new action; fireListChange tells the record source's listeners that the record changed.
	/// </summary>
	public void SetPropertyValue(object recordId, string fieldName, object value, bool fireListChange)
	{
		UltraGridRow row = FindRowById(recordId, Rows, true);
		if (row == null || !row.Cells.Exists(fieldName))
			return;
		SuspendActionEvents(false);
		try
		{
			row.Cells[fieldName].Value = value;
			row.Update();
		}
		finally
		{
			ResumeActionEvents(false);
		}
		if (fireListChange && recordSource != null)
			recordSource.ForceListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, row.ListIndex));
	}

	#endregion

	#region Events raised to the owners

	public void AddInsertRequestedHandler(EventHandler handler) { insertRequestedHandler += handler; }
	public void RemoveInsertRequestedHandler(EventHandler handler) { insertRequestedHandler -= handler; }
	protected void OnInsertRequested(EventArgs e) { if (insertRequestedHandler != null) insertRequestedHandler(this, e); }

	public void AddDeleteRequestedHandler(EventHandler handler) { deleteRequestedHandler += handler; }
	public void RemoveDeleteRequestedHandler(EventHandler handler) { deleteRequestedHandler -= handler; }
	protected void OnDeleteRequested(EventArgs e) { if (deleteRequestedHandler != null) deleteRequestedHandler(this, e); }

	public void AddContextMenuRequestedHandler(EventHandler handler) { contextMenuRequestedHandler += handler; }
	public void RemoveContextMenuRequestedHandler(EventHandler handler) { contextMenuRequestedHandler -= handler; }
	protected void OnContextMenuRequested(EventArgs e) { if (contextMenuRequestedHandler != null) contextMenuRequestedHandler(this, e); }

	protected void OnRecordMoving(EventArgs e) { if (recordMovingHandler != null) recordMovingHandler(this, e); }
	protected void OnRecordMoved(EventArgs e) { if (recordMovedHandler != null) recordMovedHandler(this, e); }

	public void AddBeforeRecordInsertHandler(ItemEventHandler handler) { beforeRecordInsertHandler += handler; }
	public void RemoveBeforeRecordInsertHandler(ItemEventHandler handler) { beforeRecordInsertHandler -= handler; }
	protected void OnBeforeRecordInsert(ItemView e) { if (beforeRecordInsertHandler != null) beforeRecordInsertHandler(this, e); }

	protected void OnRecordError(ExceptionEventArgs e) { OnRowSelectionChanged(e); }

	#endregion
}
