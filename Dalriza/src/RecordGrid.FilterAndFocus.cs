/*
 * Decides which grid rows are shown when filtering, builds the filter drop-down lists, saves
 * column size, position and sort changes into the column settings, and refreshes the caption and
 * row formatting on focus changes. OnFilterRow combines three things: the grid's own filter
 * result, the record source's visibility filter and whether the record's ancestors are collapsed.
 * It records the outcome in HiddenRecordIds, UnhighlightedRecordIds, filteredOutRecords and
 * processedRows, keyed by record id. The shared pendingRecord field forces its matching row
 * visible during filtering; it is cleared when a row update is canceled, when it is no longer
 * valid, or when a non-matching row becomes active. Filter drop-downs are built in stages: an
 * optional fixed list first, then the base population, then inserted date ranges or rewritten
 * grid-record entries, and finally an event.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

public partial class RecordGrid : UltraGrid
{
    /// <summary>
    /// Runs after a cell is activated. It clears the pending cell-error and cancel flags and stops
    /// deferring list changes. A list change that arrived while changes were deferred is handled
    /// here with one layout reset. Listeners are then told which kind of activation happened before
    /// the base handler runs.
    /// </summary>
    protected override void OnAfterCellActivate()
    {
        this.cellErrorPending = false;
        this.cancelPending = false;
        this.DeferListChanges = false;

        // The flag is cleared before ResetLayout runs, so it stays cleared even though the reset
        // refreshes the display.
        if (this.ListChangedPending)
        {
            this.ListChangedPending = false;
            this.ResetLayout();
        }

        // HasActiveCell guards the ActiveCell access. A column whose Tag is not a ColumnSettings
        // gives null here and takes the OnRecordsRefreshed branch.
        ColumnSettings activeGridColumn = this.HasActiveCell() ? this.ActiveCell.Column.Tag as ColumnSettings : null;

        // OnRecordChanged receives the column key only when that column's settings enable the
        // advisor. Every other activation raises OnRecordsRefreshed with EventArgs.Empty.
        if ((activeGridColumn != null) && (activeGridColumn.IsAdvisorEnabled()))
        {
            this.OnRecordChanged(new CellActivateEventArgs(activeGridColumn.GetKey()));
        }
        else
        {
            this.OnRecordsRefreshed(EventArgs.Empty);
        }

        base.OnAfterCellActivate();
    }

    /// <summary>
    /// Runs after a row edit is canceled. It clears the same error and cancel flags as
    /// OnAfterCellActivate and drops pendingRecord, so OnFilterRow no longer forces that record
    /// visible. The row is reformatted only after the base handler has run.
    /// </summary>
    protected override void OnAfterRowCancelUpdate(Infragistics.Win.UltraWinGrid.RowEventArgs e)
    {
        this.cellErrorPending = false;
        this.cancelPending = false;

        base.OnAfterRowCancelUpdate(e);

        if (pendingRecord != null)
        {
            pendingRecord = null;
        }
        this.FormatRow(e.Row);
    }

    /// <summary>
    /// Called for each row during filtering, after the base has set e.RowFilteredOut. For rows
    /// backed by a DataRecord, it sets Row.Hidden from the source's visibility filter, the expanded
    /// state of all ancestors, any value stored during a refresh, and pendingRecord. In outline
    /// mode it also reveals the parents of a matching record. The id sets updated here reflect each
    /// row's final Hidden state once the pass ends.
    /// </summary>
    protected override void OnFilterRow(FilterRowEventArgs e)
    {
        #region call base.OnFilterRow

        base.OnFilterRow(e);

        #endregion

        // Filter rows and group-by rows keep whatever base.OnFilterRow
        // decided.
        if (this.IsGroupByRow(e.Row) || e.Row.IsFilterRow)
            return; // EXIT

        #region try; do some filtering if row's id is valid

        // Any exception in this block is caught and ignored. The row then keeps whatever Hidden
        // value was set before the throw.
        try
        {
            // * Determine if row is to be made visible or hidden and assign correct value to UltraGridRow.Hidden property

            DataRecord currentSSARecord = this.GetRecord(e.Row);

            if (currentSSARecord != null) // valid record - continue
            {
                // isFullyFiltered starts as the grid's own filter result. It is widened below by
                // the source's visibility filter and, in outline mode, by filteredOutRecords.
                object currentRecordId = currentSSARecord.RecordId;
                bool isFullyFiltered = e.RowFilteredOut;

                #region apply Row.Hidden based on visiblity of record

                // A record rejected by the source's visibility filter is hidden and remembered in
                // filteredOutRecords by record id. This method only adds entries to that table and
                // never removes them.
                if (this.GetRecordSource().HasVisibilityFilter()
                    && (!this.GetRecordSource().IsRecordVisible(currentSSARecord)))
                {
                    e.Row.Hidden = true;
                    this.filteredOutRecords[currentSSARecord.RecordId] = true;
                    isFullyFiltered = true;
                } // if (this.GetRecordSource().HasVisibilityFilter()...

                #endregion

                #region set row to visibility or not based on AreAllParentsExpanded

                // When any ancestor is collapsed, the row is hidden. HiddenRecordIds is meant to
                // hold only ids hidden solely because of collapse, so a record that is also
                // filtered out is taken out of that set.
                if (!this.GetRecordSource().AreAllParentsExpanded(currentSSARecord)) // if any one ancestor is collapsed then investigate
                {
                    if (!e.Row.Hidden) // make sure that this record is hidden
                    {
                        e.Row.Hidden = true;
                    } // end if

                    //If it was hidden only due to collapsing
                    //Then: Mark it down in this.HiddenRecordIds
                    if (!isFullyFiltered)
                    {
                        HiddenRecordIds[currentRecordId] = true;
                    } // end if
                    else
                    {
                        HiddenRecordIds.Remove(currentRecordId);
                    } // end if

                } // end if AreAllParentsExpanded
                else // all parents are expanded
                {
                    // With every ancestor expanded, collapse no longer hides this record, so its
                    // id leaves HiddenRecordIds whatever the filters decide.
                    HiddenRecordIds.Remove(currentRecordId);

                    // During a refresh, a value stored in processedRows for this id overrides the
                    // filter result. The outline loop below stores false for each ancestor that
                    // has a row. For example, if child C matches and its parent P does not,
                    // processedRows[P] becomes false, and P's own pass during a refresh sets
                    // P.Hidden to false.
                    if (this.isRefreshing
                        && this.processedRows.ContainsKey(currentRecordId))
                    {
                        // reset row.Hidden to the previously stored value
                        bool isAllParentsExpanded = (bool)(this.processedRows[currentRecordId]);
                        e.Row.Hidden = isAllParentsExpanded;
                    } // end if 
                    else
                    {
                        // Outside a refresh, or with nothing stored, the row is hidden exactly
                        // when some filter rejected it, and shown otherwise.
                        if (isFullyFiltered) // if it was filtered out due to filter conditions
                        {
                            if (!e.Row.Hidden)
                            {
                                e.Row.Hidden = true;
                            } // end if
                        } // end if isFullyFiltered
                        else
                        {
                            e.Row.Hidden = false;
                        } // end else isFullyFiltered
                    } // end else - not this.isRefreshing

                } // end else AreAllParentsExpanded

                #endregion

                #region visualKeys: set parent rows visible and processedRows false

                // In outline mode, a record rejected by the visibility filter in this pass or an
                // earlier one still counts as filtered out. Such a record does not pull its
                // parents into view.
                if (this.IsOutlineMode())
                {
                    if ((!isFullyFiltered) && (this.filteredOutRecords.ContainsKey(currentSSARecord.RecordId)))
                    {
                        isFullyFiltered = true;
                    } // end if

                    // a matching record keeps its parents visible
                    if (!isFullyFiltered)
                    {
                        bool isParentHiddenDueToCollapsedStateChanged = false;

                        // Walks up the ancestor chain with GetParentRecord until it returns null.
                        // An ancestor without a grid row is skipped. Every other ancestor is
                        // marked false in processedRows and unhidden only if its own ancestors are
                        // all expanded. For a matching C under P under G, both P and G are
                        // visited, and each is tested separately.
                        for (DataRecord parentRecord = this.GetRecordSource().GetParentRecord(currentSSARecord);
                            parentRecord != null;
                            parentRecord = this.GetRecordSource().GetParentRecord(parentRecord))
                        {
                            // find UltraGridRow
                            UltraGridRow parentRow = this.FindRowById(parentRecord.RecordId, this.Rows, false);

                            if (parentRow == null)
                            {
                                continue;
                            } // end if

                            this.processedRows[parentRecord.RecordId] = false;

                            if (this.GetRecordSource().AreAllParentsExpanded(parentRecord))
                            {
                                if (parentRow.Hidden)
                                {
                                    // hiddenChanged is set only when a parent actually switches
                                    // from hidden to visible, not when it was already shown.
                                    this.hiddenChanged = true;
                                    isParentHiddenDueToCollapsedStateChanged = true;
                                } // end if

                                parentRow.Hidden = false;
                            } // end if 
                        } // end for parentRecord

                        // RefreshRowStates runs at most once per filtered row, after the whole
                        // chain has been walked, and only if some parent was revealed.
                        if (isParentHiddenDueToCollapsedStateChanged)
                        {
                            this.RefreshRowStates();
                        } // end if
                    } // end if not isFilteredOut

                } // end if IsOutlineMode

                #endregion

                // A still-valid pendingRecord with the same id as this record is shown regardless
                // of every filter decision above. A pendingRecord that is no longer valid is
                // discarded the first time any row is filtered.
                if (pendingRecord != null)
                {
                    if (pendingRecord.IsValid)
                    {
                        if (pendingRecord.EqualId(currentSSARecord))
                        {
                            e.Row.Hidden = false;
                        }
                    }
                    else
                    {
                        pendingRecord = null;
                    }
                } // end if 

                // keep track of hidden rows by record id
                if (e.Row.Hidden)
                {
                    // Each hidden row's id is added to UnhighlightedRecordIds and each visible
                    // row's id removed, so after the pass the set matches the rows left hidden.
                    UnhighlightedRecordIds[currentRecordId] = true;
                }
                else
                {
                    UnhighlightedRecordIds.Remove(currentRecordId);
                } // else

            } // end if
            else // invalid record
            {
                // A row with no DataRecord simply follows the grid's own filter result.
                e.Row.Hidden = e.RowFilteredOut;
            } // end else invalid record
        } // end try; do some filtering
        catch (Exception)
        {
            // eat any exception that may occur in this function
        } // end catch

        #endregion

    } // END OF FUNCTION OnFilterRow

    /// <summary>
    /// Builds a column's filter drop-down list in stages. When built-in filter conditions are
    /// enabled for both the grid and the column, it replaces the list with fixed entries. The base
    /// handler then runs, after which DateTime columns get inserted date ranges and grid-record
    /// columns get rewritten middle entries. The list is given a minimum height and a white
    /// background, and RaiseBeforeRowFilterDropDownPopulate passes the finished list to
    /// subscribers.
    /// </summary>
    protected override void OnBeforeRowFilterDropDownPopulate(BeforeRowFilterDropDownPopulateEventArgs e)
    {
        if (this.IsBuiltinFilterCondEnabled())
        {
            if (e.Column.Tag is ColumnSettings)
            {
                ColumnSettings theColumn = ((ColumnSettings)(e.Column.Tag));

                if (theColumn.IsBuiltinFilterCondEnabled())
                {
                    // Handled is set before the list is cleared and refilled, so the grid does not
                    // add its own items on top of these.
                    e.Handled = true;
                    e.ValueList.ValueListItems.Clear();

                    ColumnFilter tmpFilter;

                    // Each entry is a new ColumnFilter on this column using Or, so an entry with
                    // several conditions matches a row that meets any one of them. The first
                    // entry's condition list is left empty.
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Clear();
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒑᒪᓕᓕᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Equals, StringDecryptor.Decrypt("ᒪᒚ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒪᒚ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒪᒗᒔ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒻᓊᓗᓔᓎᓍᒉᒪᓜ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒪᒍ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒾᓗᓛᓊᓗᓔᓎᓍᒉᒪᓜ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒪᒑᒗᒒᒓ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒪᓜ"));

                    // These entries repeat Match conditions from the single-condition entries
                    // nearby. Because of the Or operator, each such entry matches the union of
                    // those rows.
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒪᒑᒗᒒᒓ"));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒫᒑᒗᒒᒓ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒪᓜᒉᒏᒉᒫᓜ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒪᒑᒗᒒᒓ"));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒫᒑᒗᒒᒓ"));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒬᒑᒗᒒᒓ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒪᓜᒕᒉᒫᓜᒉᒏᒉᒬᓜ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒫᒑᒗᒒᒓ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒫᓜ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒫᒑᒗᒒᒓ"));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒬᒑᒗᒒᒓ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒫᓜᒉᒏᒉᒬᓜ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒬᒑᒗᒒᒓ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒬᓜ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒭᒑᒗᒒᒓ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒸᓗᓕᓢᒉᒭᓜ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒑᒪᓥᒫᓥᒬᓥᒭᒒᒗᒔ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒻᓊᓗᓔᓎᓍ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒑᒪᓥᒫᓥᒬᓥᒭᒒᒍ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒾᓗᓛᓊᓗᓔᓎᓍ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Match, StringDecryptor.Decrypt("ᒗᒔ"));
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᓍ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Equals, string.Empty);
                    e.ValueList.ValueListItems.Add(tmpFilter, StringDecryptor.Decrypt("ᒾᓗᓙᓛᓒᓘᓛᓒᓝᓒᓣᓎᓍ"));

                    // The last entry is a plain string value with identical display text, not a
                    // ColumnFilter.
                    e.ValueList.ValueListItems.Add(StringDecryptor.Decrypt("ᒑᒬᓞᓜᓝᓘᓖᒒ"), StringDecryptor.Decrypt("ᒑᒬᓞᓜᓝᓘᓖᒒ"));
                    // Fifteen ColumnFilter entries plus that string make 16 items, all visible
                    // without scrolling.
                    e.ValueList.MaxDropDownItems = 16;
                } // end if 
            } // end if
        } // end if

        // The base handler always runs, whether or not the list was replaced above.
        base.OnBeforeRowFilterDropDownPopulate(e);

        #region Populate date specific items in list and/or replace blank items for grid record fields

        // This stage runs for every column. An exception in it is ignored, which leaves the items
        // inserted before the throw and skips the minimum-height step.
        try
        {
            ColumnSettings theColumn = (e.Column.Tag as ColumnSettings);

            // DateTime columns with settings get relative date filters, but only when the list
            // already has more than one item. Each filter is inserted at filterIndex, which starts
            // at 1, so all of them sit after the first existing item in the order written and
            // ahead of the rest.
            if (e.Column.DataType == typeof(DateTime) && (theColumn != null))
            {
                int filterIndex = 1;

                if (e.ValueList.ValueListItems.Count > 1)
                {
                    // All ranges are computed from DateTime.Today when the list is populated. A
                    // list opened on a later day therefore gets new bounds.
                    DateTime date = DateTime.Today;

                    DateTime yesterday = DateTime.Today.AddDays(-1);
                    // plus1Day is one day after DataRecord.EmptyDate. The GreaterThan test below
                    // therefore excludes that date and the day that follows it.
                    DateTime plus1Day = DataRecord.EmptyDate.AddDays(1);
                    ColumnFilter tmpFilter;

                    // Several filters pair a date bound with a comparison against one fixed text
                    // value. Or-joined filters also admit rows equal to that value, while
                    // And-joined filters with NotEquals exclude them.
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Equals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒷᓘᓗᓎᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThan, plus1Day);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.NotEquals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒱᓊᓜᒉᒭᓊᓝᓎᒒ"));

                    // The upper bound is DateUtil.EndOfDay of yesterday, so this entry and the
                    // next both cover dates up to yesterday, with or without rows equal to the
                    // fixed value.
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(yesterday));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Equals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒹᓊᓜᓝᒉᒏᒉᒷᓘᓗᓎᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(yesterday));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.NotEquals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒹᓊᓜᓝᒒ"));

                    // This range runs from midnight seven days before today through
                    // DateUtil.EndOfDay(today), so today counts as part of the range.
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, date.AddDays(-7));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(date));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒵᓊᓜᓝᒉᒠᒉᒭᓊᓢᓜᒒ"));

                    // This range runs from yesterday at midnight up to, but not including, today
                    // at midnight.
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, date.AddDays(-1));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThan, date);
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᓂᓎᓜᓝᓎᓛᓍᓊᓢᒒ"));

                    // The Sunday-based entries use whatever day DateUtil.AdvanceToSunday returns
                    // for today, bounded by the end of that day.
                    DateTime sunday = DateUtil.AdvanceToSunday(date);

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(sunday));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Equals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒽᓑᓒᓜᒉᓀᓎᓎᓔᒕᒉᒹᓊᓜᓝᒉᒏᒉᒷᓘᓗᓎᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(sunday));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.NotEquals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒽᓑᓒᓜᒉᓀᓎᓎᓔᒉᒏᒉᒹᓊᓜᓝᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(date));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Equals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒽᓘᓍᓊᓢᒕᒉᒹᓊᓜᓝᒉᒏᒉᒷᓘᓗᓎᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(date));
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.NotEquals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒽᓘᓍᓊᓢᒉᒏᒉᒹᓊᓜᓝᒒ"));

                    // This range runs from today at midnight up to, but not including,
                    // DateUtil.EndOfDay(today).
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, date);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThan, DateUtil.EndOfDay(date));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒽᓘᓍᓊᓢᒒ"));

                    DateTime tomorrow = date.AddDays(1);
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, tomorrow);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThan, DateUtil.EndOfDay(tomorrow));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒽᓘᓖᓘᓛᓛᓘᓠᒒ"));

                    // These forward windows start at today's midnight and end at the end of the
                    // day 6, 14 and 31 days ahead. With 6 days added, the window covers today plus
                    // six more days.
                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, date);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(date.AddDays(6)));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒷᓎᓡᓝᒉᒠᒉᒭᓊᓢᓜᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, date);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(date.AddDays(14)));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒷᓎᓡᓝᒉᒚᒝᒉᒭᓊᓢᓜᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, date);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.LessThanOrEqualTo, DateUtil.EndOfDay(date.AddDays(31)));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒷᓎᓡᓝᒉᒶᓘᓗᓝᓑᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, date);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.NotEquals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒽᓘᓍᓊᓢᒉᒏᒉᒯᓞᓝᓞᓛᓎᒒ"));

                    tmpFilter = new ColumnFilter(e.Column, FilterLogicalOperator.Or);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.GreaterThanOrEqualTo, date);
                    tmpFilter.FilterConditions.Add(FilterComparisionOperator.Equals, StringDecryptor.Decrypt("ᒷᓘᓗᓎ"));
                    e.ValueList.ValueListItems.Insert(filterIndex++, tmpFilter, StringDecryptor.Decrypt("ᒑᒽᓘᓍᓊᓢᒕᒉᒯᓞᓝᓞᓛᓎᒉᒏᒉᒷᓘᓗᓎᒒ"));

                    // Seventeen date entries are inserted, so the visible height is raised to at
                    // least 21 items while keeping any larger value.
                    e.ValueList.MaxDropDownItems = Math.Max(e.ValueList.MaxDropDownItems, 21);

                } // end if
            } // end if
            else if ((typeof(DataRecord.GridRecord)).IsAssignableFrom(e.Column.DataType)
                && (e.ValueList.ValueListItems.Count > 3))
            {
                // Removing at index 2 twice drops the original items 2 and 3, because the second
                // item shifts down after the first removal. For example, [a,b,c,d,e] becomes
                // [a,b,e], then [a,b,X,Y,e] after the two inserts.
                e.ValueList.ValueListItems.RemoveAt(2);
                e.ValueList.ValueListItems.RemoveAt(2);

                ColumnFilter tmpFilterNumber = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                tmpFilterNumber.FilterConditions.Add(FilterComparisionOperator.Equals, string.Empty);
                e.ValueList.ValueListItems.Insert(2, tmpFilterNumber, StringDecryptor.Decrypt("ᒑᒫᓕᓊᓗᓔᓜᒒ"));

                tmpFilterNumber = new ColumnFilter(e.Column, FilterLogicalOperator.And);
                tmpFilterNumber.FilterConditions.Add(FilterComparisionOperator.NotEquals, string.Empty);
                e.ValueList.ValueListItems.Insert(3, tmpFilterNumber, StringDecryptor.Decrypt("ᒑᒷᓘᓗᒫᓕᓊᓗᓔᓜᒒ"));
            } // end else if

            // Every list that reaches here without an exception shows at least 14 items.
            if ((e.ValueList != null) && (e.ValueList.MaxDropDownItems < 14))
            {
                e.ValueList.MaxDropDownItems = 14;
            } // end if
        } // end try; all date specific processing
        catch
        {
        } // end catch

        #endregion

        // Setting both background colors to white gives the list a plain white background instead
        // of a two-color one.
        e.ValueList.Appearance.BackColor = Color.White;
        e.ValueList.Appearance.BackColor2 = Color.White;

        // The event is raised last, so subscribers see the list after every insertion, removal and
        // size change.
        this.RaiseBeforeRowFilterDropDownPopulate(e);

    } // end of function OnBeforeRowFilterDropDownPopulate

    /// <summary>
    /// Gives the list the same white background each time it drops down, after the base handler has
    /// run.
    /// </summary>
    protected override void OnBeforeRowFilterDropDown(BeforeRowFilterDropDownEventArgs e)
    {
        base.OnBeforeRowFilterDropDown(e);

        e.ValueList.Appearance.BackColor = Color.White;
        e.ValueList.Appearance.BackColor2 = Color.White;
    } // end of function OnBeforeRowFilterDropDown

    /// <summary>
    /// Saves column layout changes into ColumnSettingsSet, except while the layout is being
    /// initialized or when no settings set exists. A resize saves every band-0 column's width in
    /// character units. Any other position change saves every column's visible position in a single
    /// SetPosition call.
    /// </summary>
    protected override void OnAfterColPosChanged(AfterColPosChangedEventArgs e)
    {
        base.OnAfterColPosChanged(e);

        if (!this.InInitializeLayout && (this.ColumnSettingsSet != null))
        {
            if (e.PosChanged == PosChanged.Sized)
            {
                // CharSize.Width converts pixels to character units, with 8.0 used when it is not
                // positive. A column 120 pixels wide with the fallback is saved as 15 units.
                double unitWidth = (this.CharSize.Width > 0.0) ? this.CharSize.Width : 8.0;

                foreach (UltraGridColumn tmpGridColumn in this.DisplayLayout.Bands[0].Columns)
                {
                    double newUnitColumnSize = tmpGridColumn.Width / unitWidth;
                    this.ColumnSettingsSet.SetSize(tmpGridColumn.Key, newUnitColumnSize);
                } // end foreach
            }
            else
            {
                // The table maps each column key to its visible position, so a single move also
                // saves the shifted positions of the other columns.
                Hashtable resultOrdering = new Hashtable();
                foreach (UltraGridColumn tmpGridColumn in this.DisplayLayout.Bands[0].Columns)
                {
                    resultOrdering[tmpGridColumn.Key] = tmpGridColumn.Header.VisiblePositionWithinBand;
                } // end foreach

                this.ColumnSettingsSet.SetPosition(resultOrdering);
            } // end else if
        } // end if
    } // end of function OnAfterColPosChanged

    /// <summary>
    /// After a row becomes active, pendingRecord is kept only while it is valid and matches the
    /// active row's record. OnRecordInserting is then raised with the row, its record and the
    /// column settings. Nothing beyond the base handler happens when there is no active row or the
    /// row has no DataRecord.
    /// </summary>
    protected override void OnAfterRowActivate()
    {
        base.OnAfterRowActivate();

        if (this.ActiveRow != null)
        {
            DataRecord tmpPSSARec = this.GetRecord(this.ActiveRow);

            if (tmpPSSARec != null)
            {
                if (pendingRecord != null)
                {
                    if (!pendingRecord.IsValid || !pendingRecord.Matches(tmpPSSARec))
                    {
                        pendingRecord = null;
                    } // end if
                } // end if

                this.OnRecordInserting(new RecordInsertEventArgs(this.ActiveRow, tmpPSSARec, this.ColumnSettingsSet));
            } // end if
        } // end if 
    } // end of function OnAfterRowActivate

    /// <summary>
    /// Overridden method from base class UltraGrid: returns the grid's custom selection manager.
    /// </summary>
    /// <returns>ISelectionManager object</returns>
    protected override ISelectionManager GetSelectionManager()
    {
        return selectionManager;
    } // end of function GetSelectionManager

    /// <summary>
    /// When the grid is entered without an active cell, it first moves to the first row. After the
    /// base handler it updates the caption and reformats all top-level rows. A disposed grid only
    /// calls the base handler.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
        if (!this.IsDisposed)
        {
            if (this.ActiveCell == null)
            {
                this.PerformAction(UltraGridAction.FirstRowInGrid);
            }

            base.OnEnter(e);
            this.UpdateCaptionText(true, false);
            this.FormatRows(this.Rows);
        } // end if 
        else
        {
            base.OnEnter(e);
        } // end else
    } // end of function OnEnter

    /// <summary>
    /// The caption is updated after the base handler and only while the grid is not disposed.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);

        if (!this.IsDisposed)
        {
            this.UpdateCaptionText(true, false);
        } // end if
    } // end of function OnGotFocus

    /// <summary>
    /// errorSuppressed is true for the whole of the base leave handling and the caption update. The
    /// finally block resets it even if either one throws.
    /// </summary>
    protected override void OnLeave(EventArgs e)
    {
        this.errorSuppressed = true;
        try
        {
            base.OnLeave(e);

            if (!this.IsDisposed)
            {
                this.UpdateCaptionText(false, true);
            } // end if
        }
        finally
        {
            this.errorSuppressed = false;
        }
    } // end of function OnLeave

    /// <summary>
    /// Copies the band's sort order into up to four sort keys and passes them to ApplySortKeys,
    /// skipping this when a group-by is pending. isBatchUpdating is true throughout, and the
    /// finally block clears it before the base handler runs.
    /// </summary>
    protected override void OnAfterSortChange(BandEventArgs e)
    {
        this.isBatchUpdating = true;

        try
        {
            if (!this.isGroupByPending)
            {
                // All four slots start empty and descending. Any slot not filled below reaches
                // ApplySortKeys as an empty field name with false.
                string[] col = { string.Empty, string.Empty, string.Empty, string.Empty };
                bool[] asc = { false, false, false, false };

                int colCnt = col.Length;

                // When UsesExternalSort is false, all four slots stay empty, so the applied
                // sort keys are cleared.
                if (this.UsesExternalSort())
                {
                    int colIndex = 0;
                    // Group-by columns and columns without sortable settings are skipped, and
                    // collection stops after four keys. For example, A ascending, B group-by, C
                    // descending gives field names [A, C, empty, empty] and flags [true, false,
                    // false, false].
                    foreach (UltraGridColumn tmpGridColumn in e.Band.SortedColumns) // this is in order of sorting
                    {
                        if (tmpGridColumn.IsGroupByColumn)
                            continue;

                        ColumnSettings tmpCustColumn = GetColumnSettings(tmpGridColumn);

                        if (tmpCustColumn != null && tmpCustColumn.IsSortable())
                        {
                            if (colIndex < colCnt)
                            {
                                col[colIndex] = tmpCustColumn.GetFieldName();
                                asc[colIndex] = (tmpGridColumn.SortIndicator == SortIndicator.Ascending);
                            }
                            colIndex++;

                            if (colIndex >= colCnt)
                                break;
                        } // end if
                    } // end foreach
                } // end if

                this.ApplySortKeys(col[0], asc[0], col[1], asc[1], col[2], asc[2], col[3], asc[3]);
            } // end if
        } // end try
        finally
        {
            this.isBatchUpdating = false;
        } // end finally

        base.OnAfterSortChange(e);

    } // end of function OnAfterSortChange

    /// <summary>
    /// Invokes activatedHandler with this grid and a new EventArgs, and does nothing when no
    /// handler is attached.
    /// </summary>
    protected void RaiseActivated()
    {
        if (this.activatedHandler != null)
        {
            this.activatedHandler(this, new EventArgs());
        } // end if
    } // end of function RaiseActivated

    /// <summary>
    /// OnAfterCellActivate calls this when a list change arrived while changes were being deferred;
    /// it passes a fixed set of flags to RefreshDisplay.
    /// </summary>
    protected void ResetLayout()
    {
        this.RefreshDisplay(false, true, true, true, false);
    } // end of function ResetLayout

} // end of class RecordGrid
