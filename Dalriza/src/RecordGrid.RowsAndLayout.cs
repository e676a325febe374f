/*
 * Extends the grid with row insertion, row lookup and visibility helpers, row colouring, record
 * source change handling and column layout setup. An insert starts in InsertRow or ProcessInsert,
 * which either raises an insert request or calls InsertRecordRow to create, place and activate a
 * new record's row. While InsertRecordRow runs it sets the isLoading flag, and HandleListChanged
 * ignores list events until the flag clears. InsertRecordRow also keeps the unfinished new record
 * in pendingRecord between calls. ConfigureLayout, run from OnInitializeLayout, applies the column
 * settings set to band 0, sizing columns from a measured character width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Record;

public partial class RecordGrid : UltraGrid {

    //----------------------------------------------------------------------------------------------------
    // Set an UltraGridCell to a given text value. This checks for data types such as grid records
    // and dates and deals with them appropriately.
    //----------------------------------------------------------------------------------------------------
    protected void SetCellValue(UltraGridCell cell, string text) {
        // Any exception while converting or assigning is swallowed, so on failure the cell keeps
        // its old value.
        try {
            // A grid record cell keeps its record object: only its Name is replaced by the text,
            // and the object is then assigned back through the cell's Value setter.
            if (cell.Value is DataRecord.GridRecord) {
                DataRecord.GridRecord gridRecord = cell.Value as DataRecord.GridRecord;
                gridRecord.Name = text;
                cell.Value = gridRecord;
            } else if (cell.Column.DataType == typeof(System.DateTime)) {
                bool parsed = true;
                // The parsed flag is passed by reference, and the date is written only while it
                // stays true, so text that does not parse leaves the cell unchanged.
                object date = DateTimeInputEditor.ParseDate(text, ref parsed);
                if (parsed) {
                    cell.Value = date;
                }
            } else {
                // All other column types receive the raw text, and the grid converts it to the
                // column's type.
                cell.Value = text;
            }
        } catch { }
    }

    //----------------------------------------------------------------------------------------------------
    // Only resize the grid while it is visible
    //----------------------------------------------------------------------------------------------------
    protected override void OnResize(EventArgs e) {
        // When the grid is not visible the base resize handling is skipped entirely, so no layout
        // work is done for a hidden grid.
        if (this.Visible) {
            base.OnResize (e);
        }
    }

    /// <summary>
    /// The force flag bypasses AllowsDirectInsert. Without it, a grid that does not allow direct
    /// inserts only records the mode and raises InsertRequested, and the handler decides what to
    /// do. The keepColumn flag carries the active cell's column key into InsertRecordRow, so the
    /// new row opens in the same column.
    /// </summary>
    protected internal void ProcessInsert(bool keepColumn, RecordGridInsertMode insertMode, bool force, bool insertOption) {
        if (!(force || AllowsDirectInsert())) {
            this.InsertMode = insertMode;
            OnInsertRequested (EventArgs.Empty);
        } else {
            // With no record source there is nothing to insert into, and the call does nothing.
            if (GetRecordSource () != null) {
                // A group-by row, filter row or hidden row gives no record to insert next to, so
                // the insert falls back to the top level at the end. The same happens when no row
                // is active.
                if (ActiveRow == null || IsGroupByRow(ActiveRow) || ActiveRow.IsFilterRow || ActiveRow.Hidden) {
                    insertMode = RecordGridInsertMode.InsertAtEnd;
                }
                DataRecord activeRecord = null;
                string columnKey = null;
                // The active record is read before edit mode ends, so it names the row the user
                // was on.
                if (ActiveRow != null) { activeRecord = GetRecord(ActiveRow); }
                if (keepColumn) {
                    if (HasActiveCell ()) { columnKey = ActiveCell.Column.Key; }
                }
                // Take the cell out of edit mode
                if (HasActiveCell () && ActiveCell.IsInEditMode) {
                    PerformAction (UltraGridAction.ExitEditMode);
                }
                // InsertMode is stored on the grid because InsertRecordRow and the insert handlers
                // read it from there rather than from a parameter.
                InsertMode = insertMode;
                // In a hierarchical grid the parent depends on the mode. InsertAsChild uses the
                // active record as the parent. InsertAtEnd uses no parent and forces insertOption
                // to true. Before and after use the active record's own parent, so the new record
                // becomes its sibling. A flat grid always inserts with no parent and insertOption
                // true.
                if (IsHierarchical ()) {
                    if (insertMode == RecordGridInsertMode.InsertAsChild) {
                        InsertRecordRow (activeRecord, columnKey, insertOption);
                    } else if (insertMode == RecordGridInsertMode.InsertAtEnd) {
                        InsertRecordRow (null, columnKey, true);
                    } else { // RecordGridInsertMode.InsertBefore, RecordGridInsertMode.InsertAfter
                        InsertRecordRow (activeRecord != null ? activeRecord.ParentRecord : null, columnKey, insertOption);
                    }
                } else {
                    InsertRecordRow (null, columnKey, true);
                }
            }
        }
    }

    /// <summary>
    /// The Add Item tools: a new row at the top level (InsertAtEnd), before or after the active row,
    /// or as its child, as Ctrl+Shift+Insert, Insert, Shift+Insert and Ctrl+Insert add one.
    /// </summary>
    public void InsertRow(RecordGridInsertMode insertMode) {
        // Only InsertAtEnd drops the column key and passes insertOption true. For example,
        // InsertAfter calls ProcessInsert(true, InsertAfter, false, false), so AllowsDirectInsert
        // still decides whether the insert goes ahead.
        bool atEnd = insertMode == RecordGridInsertMode.InsertAtEnd;
        ProcessInsert(!atEnd, insertMode, false, atEnd);
    }

    /// <summary>
    /// Depth-first search of group-by rows for a given column key and value, which returns the
    /// first match in row order or null. Ordinary data rows are skipped and are not searched below.
    /// </summary>
    protected UltraGridGroupByRow FindGroupByRow(RowsCollection rows, string columnKey, object value) {
        foreach (UltraGridRow row in rows) {
            if (IsGroupByRow(row)) {
                UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
                // A null search value matches a group whose value is null or DBNull. Otherwise the
                // search value's own Equals decides, so a boxed int 3 does not match a group value
                // of 3L.
                if (groupByRow.Column.Key == columnKey
                        && (value == null && (groupByRow.Value == null || groupByRow.Value is System.DBNull)
                            || value != null && value.Equals(groupByRow.Value))) {
                    return groupByRow;
                } else {
                    // The search descends into every group that did not match, whatever its
                    // column, so groups nested under another column's groups are found.
                    UltraGridGroupByRow found = FindGroupByRow(groupByRow.Rows, columnKey, value);
                    if (found != null) {
                        return found;
                    }
                }

            }
        }
        return null;
    }

    //----------------------------------------------------------------------------------------------------
    // There's no 'skip hidden rows' option in UltraGrid, so we have to emulate it.
    //
    // Returns the row at the given index if it may be used, otherwise the nearest usable row after it,
    // or failing that before it. Parameters are the row collection (rows), the desired row index (index),
    // whether hidden rows are skipped (skipHidden), and whether the row at the index itself was
    // returned (out exact).
    //----------------------------------------------------------------------------------------------------
    protected UltraGridRow FindNearestVisibleRow(RowsCollection rows, int index, bool skipHidden, out bool exact) {
        // The out flag is cleared first, so it is false on every path except an exact hit.
        exact = false;
        if (rows == null) {
            return null;
        } else if (rows.Count > 0) {
            // Check for valid index, and clamp if necessary
            if (index >= 0 && index < rows.Count) {
                if (!skipHidden || !rows[index].HiddenResolved) {
                    exact = true;
                    return rows[index];
                }
            }
            // Clamping keeps the scans in range. For example, index 10 with 4 rows starts both
            // scans at row 3, and index -2 starts them at row 0.
            index = Math.Min(index, rows.Count - 1);
            index = Math.Max(0, index);
            int position = 0;
            // The search runs forward from the index first. For rows [shown, hidden, hidden] and
            // index 1, rows 1 and 2 fail the forward scan, and the backward scan then returns row
            // 0.
            for (position = index; position < rows.Count; position++) {
                if (!skipHidden || !rows[position].HiddenResolved) {
                    return rows[position];
                }
            }
            if (position >= rows.Count) {
                // The backward scan starts at the index again and then moves toward row 0.
                for (position = index; position >= 0; position--) {
                    if (!skipHidden || !rows[position].HiddenResolved) {
                        return rows[position];
                    }
                }
            }
        }
        // A null or empty collection, or one whose rows are all hidden when skipping, yields null.
        return null;
    }

    /// <summary>
    /// Unhides the row and, for a group-by row, every row beneath it, at any depth. Record rows
    /// whose ids are listed in HiddenRecordIds keep their current Hidden value rather than being
    /// forced hidden.
    /// </summary>
    protected void ShowUnlessHidden(UltraGridRow row) {
        DataRecord record = GetRecord (row);
        if (record != null) {
            // Rows whose record id is in HiddenRecordIds stay hidden. Rows with no record
            // are always shown.
            if (!HiddenRecordIds.ContainsKey (record.RecordId)) {
                row.Hidden = false;
            }
        } else {
            row.Hidden = false;
        }
        // Group-by rows are descended into whatever their own outcome was, so their children are
        // always checked.
        if (IsGroupByRow (row)) {
            foreach (UltraGridRow child in (row as UltraGridGroupByRow).Rows) {
                ShowUnlessHidden (child);
            }
        }
    }

    /// <summary>
    /// Unlike ShowUnlessHidden, this ignores HiddenRecordIds and unhides the row and all rows below
    /// its group-by rows.
    /// </summary>
    protected void ShowRecursively(UltraGridRow row) {
        row.Hidden = false;
        if (IsGroupByRow (row)) {
            foreach (UltraGridRow child in (row as UltraGridGroupByRow).Rows) {
                ShowRecursively (child);
            }
        }
    }

    protected bool IsFilteredOutRow(UltraGridRow row) {
        // The value returned is the given row's own IsFilteredOut flag.
        bool filteredOut = row.IsFilteredOut;
        if (IsGroupByRow (row)) {
            foreach (UltraGridRow child in (row as UltraGridGroupByRow).Rows) {
                IsFilteredOutRow (child);
            }
        }
        return filteredOut;
    }

    /// <summary>
    /// Matches the EventHandler signature, so it can be attached to any refresh-request event. It
    /// redraws with RefreshDisplay(false).
    /// </summary>
    protected void HandleRefreshRequest(object sender, EventArgs e) {
        RefreshDisplay (false);
    }

    //----------------------------------------------------------------------------------------------------
    // Colour code rows in grid.
    //----------------------------------------------------------------------------------------------------
    protected void FormatRow(UltraGridRow row) {
        // Group-by rows have no record to colour and are left as they are.
        if (IsGroupByRow (row)) {
            return;
        }
        try {
            // Without a record source no formatting is applied.
            if (GetRecordSource () != null) {
                DataRecord record = GetRecord (row);
                // Shade rows according to the nesting level of the grid
                if (NestingLevel < 5) {
                    // The shade brightens as nesting deepens: level 0 gives 255 - 25 = 230, level
                    // 3 gives 245 and level 4 gives 250. The clamps hold it in 0..255, so a level
                    // of -50 gives 0, and level 5 or above resets the colour instead. The colour
                    // is set on the band-wide override, not on the row, and the Equals check
                    // avoids rewriting it for every row.
                    int shade = System.Math.Max(0, System.Math.Min(255, 255 - 5 * (5 - NestingLevel)));
                    System.Drawing.Color color = System.Drawing.Color.FromArgb(shade, shade, shade);
                    if (!DisplayLayout.Override.RowAppearance.BackColor.Equals (color)) {
                        DisplayLayout.Override.RowAppearance.BackColor = color;
                    }
                } else if (DisplayLayout.Override.RowAppearance.HasPropertyBeenSet (AppearancePropFlags.BackColor)) {
                    DisplayLayout.Override.RowAppearance.ResetBackColor ();
                }
                // Row borders are forced to silver, and the alternate row appearance is changed
                // only if one has been created.
                if (DisplayLayout.Override.RowAppearance.BorderColor != Color.Silver) {
                    DisplayLayout.Override.RowAppearance.BorderColor = Color.Silver;
                }
                if (DisplayLayout.Override.HasRowAlternateAppearance
                        && DisplayLayout.Override.RowAlternateAppearance.BorderColor != Color.Silver) {
                    DisplayLayout.Override.RowAlternateAppearance.BorderColor = Color.Silver;
                }
                // A record whose id is in UnhighlightedRecordIds keeps whatever row selector
                // appearance it already has, and no inserting event is raised for it.
                if (record != null && !UnhighlightedRecordIds.ContainsKey (record.RecordId)) {
                    row.RowSelectorAppearance = RecordGrid.DefaultRowSelectorAppearance;
                    if (HighlightRecords != null) {
                        // The row starts with the default selector. Each matching highlight record
                        // then switches it to the highlight or plain appearance, depending on
                        // IsHighlightEnabled at that moment.
                        foreach (DataRecord highlighted in HighlightRecords) {
                            if (highlighted.Matches (record)) {
                                if (IsHighlightEnabled ()) {
                                    row.RowSelectorAppearance = RecordGrid.HighlightRowSelectorAppearance;
                                } else {
                                    row.RowSelectorAppearance = RecordGrid.PlainRowSelectorAppearance;
                                }
                            }
                        }
                    }
                    // Raised each time an eligible record row is formatted, not only when a record
                    // is inserted, so handlers may run many times for one row.
                    this.OnRecordInserting (new RecordGrid.RecordInsertEventArgs (row, record, ColumnSettingsSet));
                }
            }
        } catch {
            // Fail silently
        }
    }

    //----------------------------------------------------------------------------------------------------
    // Performs tasks that require looking at all nodes.
    //----------------------------------------------------------------------------------------------------
    protected void FormatRows(RowsCollection rows) {
        // Rows are formatted before their child bands, and child bands are walked recursively, so
        // every row at every depth is visited.
        foreach (UltraGridRow row in rows) {
            FormatRow (row);
            if (row.ChildBands != null) {
                foreach (UltraGridChildBand childBand in row.ChildBands) {
                    FormatRows (childBand.Rows);
                }
            }
        }
    }

    //----------------------------------------------------------------------------------------------------
    // Handle record source events
    //----------------------------------------------------------------------------------------------------
    protected void HandleListChanged(object sender, ListChangedEventArgs e) {
        // The isLoading flag is set while InsertRecordRow runs, so list changes caused by the insert
        // itself are ignored here. The insert rebuilds the rows itself afterwards.
        if (isLoading) {
            return;
        }
        // While a cell is being edited, resets, additions and deletions only set ReloadPending, so
        // the rows are not rebuilt under the open editor. Other change types are dropped.
        if (IsEditingCell ()) {
            switch (e.ListChangedType) {
                case ListChangedType.Reset:
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                    ReloadPending = true;
                    break;
                default:
                    break;
            }
        } else if (sender == GetRecordSource ()) {
            switch (e.ListChangedType) {
                case ListChangedType.Reset:
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                case ListChangedType.ItemMoved:
                    // During a bulk data update the rows are rebuilt once, when it ends.
                    // In deferred mode, a Reset or ItemDeleted is forwarded back to the source at
                    // once, while additions and moves only leave the pending flag set.
                    if (IsBatchActive ()) {
                        ListChangedPending = true;
                    } else if (DeferListChanges) {
                        ListChangedPending = true;
                        switch (e.ListChangedType) {
                            case ListChangedType.Reset:
                            case ListChangedType.ItemDeleted:
                                // Hands the same event back to the record source through
                                // ForceListChanged.
                                GetRecordSource ().ForceListChanged (e);
                                break;
                            default:
                                break;
                        }
                    } else {
                        // Neither a batch nor deferral is active, so the display is rebuilt at
                        // once.
                        RefreshDisplay (false, true, true, true, false);
                    }
                    break;
            }
            // Runs for every change type from the source, including item changes that start no
            // rebuild, and repaints child controls as well.
            Invalidate (true);
        }
    }

    protected UltraGridRow GetGridRow(DataRecord record) {
        // Runs the full insert with the given record as the parent, no column key and insertOption
        // false. It returns the new row, or null if the insert was cancelled or failed.
        return InsertRecordRow (record, null, false);
    }

    //----------------------------------------------------------------------------------------------------
    // Insert a record into data source/grid
    //----------------------------------------------------------------------------------------------------
    protected UltraGridRow InsertRecordRow(DataRecord parent, string columnKey, bool insertOption) {
        // Edit mode is left before anything else, so the open editor is closed before the record
        // source is touched.
        if (HasActiveCell () && ActiveCell.IsInEditMode) {
            PerformAction (UltraGridAction.ExitEditMode);
        }
        UltraGridRow row = null;
        // The isLoading flag stays set until the finally block below, even on the early returns. While
        // it is set, HandleListChanged ignores list events.
        isLoading = true;
        try {
            // A RecordClosing handler that sets Cancel stops the insert. The method then returns
            // null, but the finally block still clears isLoading and raises the completed event.
            System.ComponentModel.CancelEventArgs closing = new System.ComponentModel.CancelEventArgs();
            OnRecordClosing(closing);
            if (!closing.Cancel) {
                if (GetRecordSource () != null) {
                    // The sibling comes from the active cell's row, but a visible active row
                    // replaces it, so the visible active row wins when there is one.
                    DataRecord sibling = null;
                    if (HasActiveCell ()) {
                        if (ActiveCell.IsInEditMode) {
                            PerformAction (UltraGridAction.ExitEditMode);
                        }
                        if (HasActiveCell ()) { sibling = GetRecord (ActiveCell.Row); }
                    }
                    if (ActiveRow != null && !ActiveRow.Hidden) {
                        sibling = GetRecord (ActiveRow);
                        // Uncommitted changes on the active row are committed before the new
                        // record is created, provided its record is in edit.
                        if (ActiveRow.DataChanged && sibling != null && sibling.IsEdit) {
                            CommitRow (ActiveRow, true);
                        }
                    }
                    // A new record left over from an earlier insert has its edit ended if it is
                    // still valid and new, and is then released.
                    if (pendingRecord != null) {
                        if (pendingRecord.IsValid && pendingRecord.IsNew) { pendingRecord.EndEdit (); }
                        pendingRecord = null;
                    }
                    // Commit failures are logged and the insert goes on.
                    try {
                        CommitData ();
                        GetRecordSource ().EndCurrentEdit ();
                    } catch (Exception ex) {
                        ErrorReporter.LogTransientPseudoException(ex, false);
                    }

                    // See if client wants to do stuff before we commit the record
                    DataRecord newRecord = null;
                    try {
                        // Handlers of OnBeforeRecordInsert receive the parent, sibling, option and
                        // mode through the view, and may cancel, supply their own record or change
                        // the parent. Without a supplied record the source adds one, and if
                        // neither gives a record the user hears a beep and null is returned.
                        ItemView view = new ItemView (parent, sibling, insertOption, this.InsertMode);
                        this.OnBeforeRecordInsert (view);
                        if (view.IsCancelled ()) {
                            return null;
                        }
                        newRecord = view.GetNewRecord ();
                        if (newRecord == null) {
                            newRecord = GetRecordSource ().AddNewRecord (false);
                        }
                        if (newRecord != null) {
                            newRecord.BeginRecordDataUpdate ();
                            try {
                                // Client can change parent information at this point
                                if (view.HasNewParent ()) {
                                    parent = view.GetParent ();
                                }
                            } finally {
                                newRecord.EndRecordDataUpdate (false);
                            }
                        } else {
                            InputFeedback.Beep ();
                            return null;
                        }
                    } catch (Exception ex) {
                        // The first failure sets InsertFailed and rethrows. Later failures only
                        // beep while the flag stays set, and nothing in this method clears it.
                        if (!InsertFailed) {
                            InsertFailed = true;
                            throw ex;
                        } else {
                            InputFeedback.Beep ();
                        }
                        return null;
                    }
                    if (newRecord != null) {
                        newRecord.BeginRecordDataUpdate ();
                        try {
                            // The record enters edit and its id is stored as PendingRecordId. When
                            // the source supports parent-child relationships, the record is
                            // attached to the parent, its ancestors are expanded and the record
                            // itself is marked expanded.
                            newRecord.BeginEdit ();
                            PendingRecordId = newRecord.RecordId;

                            if (GetRecordSource().SupportsParentChildRelationships) {
                                newRecord.SetParent (parent);
                                newRecord.ExpandAllParents (true);
                                newRecord.SetExpansionState (true);
                            }
                        } finally {
                            newRecord.EndRecordDataUpdate (false);
                        }
                    } else {
                        return null;
                    }

                    newRecord.BeginRecordDataUpdate ();
                    IUndoableAction action = null;
                    try {
                        // Related properties are copied from the sibling only when inserting
                        // before or after it, and only if PropagatesToSiblings allows it.
                        if (PropagatesToSiblings ()) {
                            if (InsertMode == RecordGridInsertMode.InsertBefore || InsertMode == RecordGridInsertMode.InsertAfter) {
                                if (newRecord != null && sibling != null) {
                                    newRecord.PropagateRelatedProperties (sibling);
                                }
                            }
                        }
                        // InsertRecord places the record relative to the sibling and returns the
                        // undo action that is passed on to the validating handlers.
                        action = InsertRecord (newRecord, sibling, InsertMode);
                        if (newRecord != null) {
                            // EndEdit runs with the ending-edit flag raised, and the inner finally
                            // lowers the flag even though EndEdit exceptions are discarded.
                            SetEndingEdit (true);
                            try {
                                try {
                                    newRecord.EndEdit ();
                                } catch (System.Exception) {
                                    // Ignored
                                }
                            } finally {
                                SetEndingEdit (false);
                            }
                        }
                    } finally {
                        newRecord.EndRecordDataUpdate (false);
                    }

                    // The record is stored as pending before the validating handlers run. A
                    // handler may cancel the insert, choose another column to open, or mark the
                    // record completed.
                    ContextArgs args = new ContextArgs (newRecord, sibling, action);
                    args.SetColumnKey (columnKey);
                    pendingRecord = newRecord;
                    args.SetInserting (true);
                    this.OnRecordValidating (args);
                    if (!args.IsCancelled ()) {
                        if (args.GetColumnKey () != null) {
                            columnKey = args.GetColumnKey ();
                        }
                        bool completed = false;
                        if (args.IsCompleted ()) {
                            // A completed record is released at once, so it is not treated as
                            // pending later.
                            pendingRecord = null;
                            completed = true;
                        }
                        this.RefreshDisplay (false);
                        this.RefreshDisplay (false, true, false, true, false);

                        // Reset to forward insert
                        InsertMode = RecordGridInsertMode.InsertAfter;
                        // The new row is looked up after the refreshes, because the earlier row
                        // objects may have been rebuilt. InsertMode has just been set back to
                        // InsertAfter, so later inserts default to after the new row.
                        row = FindRecordRow (newRecord, base.Rows, true);
                        // In a banded grid with sorted columns, the new row takes the sibling
                        // row's group-by values and grouping is reapplied with the captured
                        // expansion state, so the new row lands in the sibling's group.
                        if (row != null && sibling != null && HasSortedColumns () && IsBandedStyle ()) {
                            UltraGridRow siblingRow = FindRecordRow (sibling, base.Rows, true);
                            if (siblingRow != null) {
                                ExpansionSnapshot snapshot = CaptureExpansionSnapshot (true);
                                CopyGroupByValues (siblingRow, row);
                                ApplyGroupBy (false, snapshot);
                            }
                        }

                        // pendingRecord is restored if the refreshes or regrouping cleared it,
                        // unless the handler marked the record completed.
                        if (pendingRecord == null && !completed) {
                            pendingRecord = newRecord;
                        }

                        // Painting is suspended while the active row and cell change, and
                        // EndUpdate runs even if activation throws.
                        base.BeginUpdate ();
                        try {
                            if (row != null) {
                                ScrollBounds scrollBounds = base.DisplayLayout.ScrollBounds;
                                if (KeepScrollPosition) {
                                    // Workaround for bug that causes grid not to scroll down enough to
                                    // show the active row
                                    base.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
                                }
                                try {
                                    base.ActiveRow = row;
                                    if (columnKey != null) {
                                        // An unknown column key makes the indexer throw here, so a
                                        // handler-supplied key must name a column of the row.
                                        base.ActiveCell = row.Cells [columnKey];
                                    }
                                } finally {
                                    if (KeepScrollPosition) {
                                        base.DisplayLayout.ScrollBounds = scrollBounds;
                                    }
                                }
                            }
                        } finally {
                            base.EndUpdate ();
                        }

                        try {
                            // When no cell could be activated, the first cell of the active row is
                            // activated before edit mode starts. Failures while entering edit mode
                            // are ignored.
                            if (base.ActiveCell == null) {
                                // This gets around error where no cell is selected in the new record.
                                base.PerformAction (UltraGridAction.FirstCellInRow);
                                ActivateRowFirstCell (ActiveRow);
                                base.PerformAction (UltraGridAction.EnterEditMode);
                            } else {
                                // ScrollToFill is set only for the EnterEditMode call and then
                                // restored, in the same way as during activation above.
                                ScrollBounds scrollBounds = base.DisplayLayout.ScrollBounds;
                                if (KeepScrollPosition) {
                                    base.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
                                }
                                try {
                                    base.PerformAction (UltraGridAction.EnterEditMode);
                                } finally {
                                    if (KeepScrollPosition) {
                                        base.DisplayLayout.ScrollBounds = scrollBounds;
                                    }
                                }
                            }
                        } catch (Exception) {
                        }
                        RefreshDisplay (false);
                        // Listeners are told the grid has activated the new row once the final
                        // redraw is done.
                        RaiseActivated ();
                    } else {
                        // A cancelled validation reports the record as validated, drops the
                        // pending record and reverts the grid's changes.
                        OnRecordValidated (new ContextArgs (newRecord));
                        pendingRecord = null;
                        RevertChanges ();
                    }
                } else return null;
            }
        } finally {
            // The finally block runs on every exit, including the early null returns and rethrown
            // exceptions, so isLoading never stays set.
            isLoading = false;
            OnRecordInsertCompleted(EventArgs.Empty);
        }
        return row;
    }

    protected void ToggleExpansion(UltraGridRow row) {
        // Works only on record rows of a source that has a name-level expansion column. Any
        // failure is swallowed, leaving the row as it was.
        if (row != null && !IsGroupByRow (row) && GetRecordSource () != null && GetRecordSource ().HasNameLevelExpansionColumn) {
            try {
                UltraGridCell cell = row.Cells[ExpansionColumnIndex];
                if (cell != null) {
                    DataRecord.GridRecord gridRecord = cell.Value as DataRecord.GridRecord;
                    if (gridRecord != null) {
                        // The grid record's expanded state is flipped and written back to the
                        // cell. The row is then committed so the source sees the change before the
                        // display is rebuilt.
                        gridRecord.IsExpanded = !gridRecord.IsExpanded;
                        cell.Value = gridRecord;
                        CommitRow (row, true);
                        RefreshDisplay (false);
                    }
                }
            } catch { }
        }
    }

    protected override void OnInitializeLayout(InitializeLayoutEventArgs e) {
        // The base handler runs first, and the layout is then configured with clearSorts true, so
        // sorts from the base setup are cleared.
        base.OnInitializeLayout (e);
        ConfigureLayout (e.Layout, true);
    }

    protected void ConfigureLayout(UltraGridLayout layout, bool clearSorts) {
        // Without a data source nothing is configured, and OnLayoutReInitialized is not raised.
        if (DataSource == null) {
            return;
        }

        // Clear all filters that are defined - even if they are not in this layout
        if (layout.Bands.Count == 1) {
            layout.Bands [0].ColumnFilters.ClearAllFilters ();
        } else {
            foreach (UltraGridBand band in layout.Bands) {
                band.ColumnFilters.ClearAllFilters ();
            }
        }
        // Defaults for filtering - these are not set elsewhere
        layout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
        layout.ScrollBounds = ScrollBounds.ScrollToFill;

        // A per-character width is needed to turn setting widths into pixels. It is measured again
        // only when the layout sets its own font and is either not the grid's display layout (such
        // as a print layout) or no width is known yet.
        SizeF charSize = CharSize;
        if (layout.Appearance.FontData.NonDefaultSettings != AppearancePropFlags.None) {
            if (layout != DisplayLayout || CharSize.Width == 0) {
                bool fontChanged = false;
                string fontName = Font.Name;
                if (!StringUtil.IsBlank (layout.Appearance.FontData.Name)) {
                    fontName = layout.Appearance.FontData.Name;
                    fontChanged = true;
                }
                float fontSize = Font.SizeInPoints;
                if (fontSize != layout.Appearance.FontData.SizeInPoints) {
                    fontSize = layout.Appearance.FontData.SizeInPoints;
                    fontChanged = true;
                }
                if (fontChanged) {
                    System.Drawing.Graphics graphics = this.CreateGraphics();
                    try {
                        System.Drawing.Font font = new System.Drawing.Font (fontName, fontSize);
                        try {
                            charSize = graphics.MeasureString(StringDecryptor.Decrypt("ᓀᓒ"), font);
                            // The measured sample's width is halved before use.
                            charSize.Width = charSize.Width / 2;
                        }
                        finally {
                            if (font != null) {
                                font.Dispose ();
                            }
                        }
                    } finally {
                        if (graphics != null) {
                            graphics.Dispose ();
                        }
                    }
                    // Only the display layout's measurement is stored in CharSize, so measuring
                    // another layout does not change the grid's own width.
                    if (layout == DisplayLayout) {
                        CharSize = charSize;
                    }
                }
            }
        }
        // If no width is known yet, 8 is stored first. It is then replaced by a measurement in the
        // grid's own font, halved in the same way.
        if (CharSize.Width == 0) {
            SizeF defaultSize = CharSize;
            defaultSize.Width = 8.0f;
            CharSize = defaultSize;
            System.Drawing.Graphics graphics = this.CreateGraphics();
            try {
                SizeF measured = graphics.MeasureString(StringDecryptor.Decrypt("ᓀᓒ"), this.Font);
                measured.Width = measured.Width / 2;
                CharSize = measured;
            }
            finally {
                if (graphics != null) {
                    graphics.Dispose ();
                }
            }
            charSize = CharSize;
        }

        // The expansion column gets the custom editor, always shows its button and supplies the
        // scroll tips. These settings go on the display layout even when a different layout is
        // being configured.
        RecordListBase source = GetRecordSource ();
        if (source != null) {
            string expansionColumn = source.GetNameLevelExpansionColumn ();
            if (expansionColumn != null && base.DisplayLayout.Bands [0].Columns.Exists (expansionColumn)) {
                base.DisplayLayout.Bands [0].Columns [expansionColumn].Editor = new RecordGridEditor ();
                base.DisplayLayout.Bands [0].Columns [expansionColumn].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                base.DisplayLayout.Bands [0].ScrollTipField = expansionColumn;
            }
            base.DisplayLayout.Bands [0].Override.RowFilterMode = RowFilterMode.AllRowsInBand;
            base.DisplayLayout.Override.SelectTypeRow = SelectType.SingleAutoDrag;
        }
        // These selection, scrolling and row selector settings apply to every layout, whether or
        // not a record source exists.
        layout.Override.SelectTypeCol = SelectType.SingleAutoDrag;
        layout.ScrollStyle = ScrollStyle.Immediate;
        layout.PriorityScrolling = true;
        layout.Override.RowSelectorAppearance.ImageAlpha = Infragistics.Win.Alpha.Opaque;
        layout.Override.RowSelectorAppearance.TextHAlign = HAlign.Center;
        layout.Override.RowSelectorAppearance.TextVAlign = VAlign.Middle;
        layout.Override.RowSelectorAppearance.FontData.Name = StringDecryptor.Decrypt ("ᒪᓛᓒᓊᓕ");
        layout.Override.RowSelectorAppearance.FontData.SizeInPoints = 7.25f;

        // Per-layout tracking is reset so the column settings below rebuild it from scratch.
        SetMaxRecordNumber (0);
        ClearColumnKeys();
        HasMultiLineColumns = false;
        if (ColumnSettingsSet != null) {
            if (ColumnSettingsSet.HasRowSizing ()) {
                layout.Bands [0].Override.RowSizing = ColumnSettingsSet.GetRowSizing ();
            }
            if (ColumnSettingsSet.HasRowSizingAutoMaxLines ()) {
                layout.Bands [0].Override.RowSizingAutoMaxLines = ColumnSettingsSet.GetRowSizingAutoMaxLines ();
            }
            if (ColumnSettingsSet.AllowsRowFiltering ()) {
                layout.Override.AllowRowFiltering = DefaultableBoolean.True;
            } else {
                layout.Override.AllowRowFiltering = DefaultableBoolean.Default;
            }
            // Every column starts hidden with no tag, so only columns named in the settings
            // reappear. A set tag marks a column as done, so a key listed twice is applied only
            // once.
            foreach (UltraGridColumn column in base.DisplayLayout.Bands [0].Columns) {
                column.Hidden = true;
                column.Tag = null ;
            }
            int position = 0;
            System.Type gridRecordType = typeof(DataRecord.GridRecord);
            foreach (ColumnSettings settings in ColumnSettingsSet.GetColumns ()) {
                try {
                    UltraGridColumn column = base.DisplayLayout.Bands [0].Columns [settings.GetKey ()];
                    if (column != null && column.Tag == null) {
                        if (column.Editor is DateTimeEditor) {
                            column.Editor = new DateTimeInputEditor ();
                            column.MaskInput = StringDecryptor.Decrypt ("ᒏᒏᒏᒏᒏᒏᒏᒏᒏᒏᒏᒏᒏᒏᒏᒏ");
                            column.Format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                        }
                        if (gridRecordType.IsAssignableFrom (column.DataType)) {
                            column.RowFilterComparer = new DataRecord.RecordComparer (true);
                        }
                        if (settings.IsVisible ()) {
                            column.Hidden = false;
                        } else {
                            column.Hidden = true;
                        }
                        if (settings.IsMultiLine ()) {
                            HasMultiLineColumns = true;
                        }
                        if (!settings.IsSortable ()) {
                            column.SortIndicator = SortIndicator.Disabled;
                        }
                        // Visible positions follow the order of the settings, counting only
                        // columns that were applied.
                        column.Header.VisiblePosition = position++;
                        column.Tag = settings;
                        if (settings.GetCaption () != null) {
                            column.Header.Caption = settings.GetCaption ();
                        }

                        int minWidth = settings.ToPixels (settings.GetMinWidth (), (double)charSize.Width);
                        int maxWidth = settings.ToPixels (settings.GetMaxWidth (), (double)charSize.Width);

                        // MinWidth is cleared first, so setting the new MaxWidth never conflicts
                        // with a larger minimum left from before. The real minimum is applied
                        // afterwards.
                        column.MinWidth = 0;
                        column.MaxWidth = maxWidth;
                        column.MinWidth = minWidth;
                        if (settings.GetWidth () > 0.0) {
                            // A width of zero or less leaves the grid's current width.
                            column.Width = settings.ToPixels (settings.GetWidth (), (double)charSize.Width);
                        }

                        if (settings.HasValueList ()) {
                            // The value list is looked up by a key derived from its name, created
                            // if needed, and filled with fresh items.
                            string valueListKey = settings.GetValueListName () + StringDecryptor.Decrypt ("ᒿᒵ");
                            Infragistics.Win.ValueList valueList = GetOrCreateValueList (valueListKey, layout);
                            DialogKeyHelper.FillValueList (settings.GetValueListName (), valueList);
                            column.ValueList = valueList;
                        }
                        if (settings.UsesAutoComplete ()) {
                            column.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
                            AddColumnKey (column.Key);
                        }
                        if (settings.GetStyle () != Infragistics.Win.UltraWinGrid.ColumnStyle.Default) {
                            column.Style = settings.GetStyle ();
                        }
                        if (settings.UsesSuggestList ()) {
                            column.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
                            PopulateValueList (column, AutoCompleteColumns);
                        }
                        if (settings.IsMultiLine ()) {
                            column.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
                        } else {
                            column.CellMultiLine = Infragistics.Win.DefaultableBoolean.Default;
                        }

                        // The band's filter conditions for the column are replaced by those in the
                        // settings, combined with the settings' logical operator.
                        layout.Bands [0].ColumnFilters [settings.GetKey ()].FilterConditions.Clear ();
                        foreach (ColumnSettings.ColumnFilterCondition condition in settings.Conditions) {
                            layout.Bands [0].ColumnFilters [settings.GetKey ()].FilterConditions.Add (condition.Operator, condition.CompareValue);
                        }
                        layout.Bands [0].ColumnFilters [settings.GetKey ()].LogicalOperator = settings.LogicalOperator;

                        column.AllowRowFiltering = settings.GetAllowRowFiltering ();
                        column.MinValue = settings.GetMinValue ();
                        column.MaxValue = settings.GetMaxValue ();
                        column.Nullable = settings.GetNullable ();
                        column.NullText = settings.GetNullText ();
                    }
                } catch (Exception) {
                    // Fail silently
                }
            }
            if (ColumnSettingsSet.AutoFitColumns ()) {
                layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            } else {
                layout.AutoFitStyle = AutoFitStyle.None;
            }
            layout.Override.HeaderClickAction = GetHeaderClickAction ();
            // Existing sorts are cleared only on request, before the group-by columns are added
            // back.
            if (clearSorts) {
                layout.Bands [0].SortedColumns.Clear ();
            }
            // The group-by box is shown only when the settings ask for it, whether or not there
            // are group-by columns.
            if (ColumnSettingsSet.HasGroupByColumns ()) {
                layout.GroupByBox.Hidden = true;
                if (ColumnSettingsSet.ShowGroupByBox ()) {
                    layout.GroupByBox.Hidden = false;
                }
                try {
                    layout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
                    foreach (string groupByKey in ColumnSettingsSet.GetGroupByColumns ()) {
                        if (layout.Bands [0].Columns.Exists (groupByKey) && !layout.Bands [0].SortedColumns.Exists (groupByKey)) {
                            // Each group-by key is added as an ascending group-by sort if the
                            // column exists and is not already sorted. Errors during grouping are
                            // swallowed.
                            layout.Bands [0].SortedColumns.Add(groupByKey, false, true);
                        }
                    }
                    RestoreGroupBy (false);
                } catch { // Fail silently
                }
            } else {
                layout.GroupByBox.Hidden = true;
                if (ColumnSettingsSet.ShowGroupByBox ()) {
                    layout.GroupByBox.Hidden = false;
                }
            }
            // Widths of visible columns are applied again after the auto-fit and group-by changes,
            // so the configured widths are kept.
            foreach (ColumnSettings settings in ColumnSettingsSet.GetColumns ()) {
                try {
                    UltraGridColumn column = base.DisplayLayout.Bands [0].Columns [settings.GetKey ()];
                    if (settings.IsVisible () && settings.GetWidth () > 0.0) {
                        int width = settings.ToPixels (settings.GetWidth (), (double)charSize.Width);
                        column.Width = width;
                    }
                } catch (Exception) {
                    // Fail silently
                }
            }
        }
        // Raised on every call that gets past the data source check.
        OnLayoutReInitialized(new InitializeLayoutEventArgs (layout));
    }

    //----------------------------------------------------------------------------------------------------
    // Handle print initialisation
    //----------------------------------------------------------------------------------------------------
    protected override void OnInitializePrint(CancelablePrintEventArgs e) {
        // The print layout gets the same row selector look as the screen layout, along with the
        // current row selector width.
        e.PrintLayout.Override.RowSelectorAppearance.ImageAlpha = Infragistics.Win.Alpha.Opaque;
        e.PrintLayout.Override.RowSelectorAppearance.TextHAlign = HAlign.Center;
        e.PrintLayout.Override.RowSelectorAppearance.TextVAlign = VAlign.Middle;
        e.PrintLayout.Override.RowSelectorAppearance.FontData.Name = StringDecryptor.Decrypt ("ᒪᓛᓒᓊᓕ");
        e.PrintLayout.Override.RowSelectorAppearance.FontData.SizeInPoints = 7.25f;

        e.PrintLayout.Override.RowSelectorWidth = GetRowSelectorWidth ();
        // Hierarchical grids show their filtered rows in the print layout. The base handler runs
        // last, so print handlers see these settings.
        if (IsHierarchical ()) {
            ShowFilteredRows (e.PrintLayout.Rows);
        }
        base.OnInitializePrint (e);
    }

    //----------------------------------------------------------------------------------------------------
    // Handle print preview initialisation
    //----------------------------------------------------------------------------------------------------
    protected override void OnInitializePrintPreview(CancelablePrintPreviewEventArgs e) {
        // Only forwards to the base handler, adding no settings of its own.
        base.OnInitializePrintPreview (e);
    }
}
