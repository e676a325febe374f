using System; 
using System.Collections; 
using System.Drawing; 
using System.Windows.Forms; 
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid; 

#region RecordGrid

/// <summary>Base class for UltraGrid controls.</summary>
public partial class RecordGrid : Infragistics.Win.UltraWinGrid.UltraGrid
{ 

	#region RecordGrid specific methods

	/// <summary>Expands the entire grid structure one level deep.<remarks>Returns an action object, if the pbCreateUndoAction is set to true; otherwise, null is returned.</remarks></summary>
	/// <param name="pbCreateUndoAction">indicates whether to create an undo action or not</param>
	public IUndoableAction ExpandAllChildRecords(bool pbCreateUndoAction)
	{
		// Stays null when no undo is requested, so callers must accept a null return.
		CompositeAction pobjAction = null;
		
		if (pbCreateUndoAction == true)
			pobjAction = new CompositeAction(StringDecryptor.Decrypt("ᒮᓡᓙᓊᓗᓍᒉᓊᓕᓕᒉᓌᓑᓒᓕᓍᓛᓎᓗ"));
		
		// Only the selected records are expanded, each through its own ExpandAllChildren, which
		// adds its steps to the shared composite action when undo is requested. Outside outline
		// mode nothing changes and the returned action stays empty.
		if (this.IsOutlineMode() == true)
		{
			System.Collections.ArrayList lcsRowsToExpand = this.GetSelectedRecords(true);
			
			foreach (DataRecord lobjExpand in lcsRowsToExpand)
				lobjExpand.ExpandAllChildren(pbCreateUndoAction, pobjAction);
		}

		return pobjAction;
	}

	/// <summary>Collapses the entire grid structure one level deep.<remarks>Returns an action object, if the pbCreateUndoAction is set to true; otherwise, null is returned.</remarks></summary>
	/// <param name="pbCreateUndoAction">indicates whether to create an undo action or not</param>
	public IUndoableAction CollapseAllRecords(bool pbCreateUndoAction)
	{
		CompositeAction pobjAction = null;
		
		if (pbCreateUndoAction == true)
			pobjAction = new CompositeAction(StringDecryptor.Decrypt("ᒬᓘᓕᓕᓊᓙᓜᓎ"));

		// Collapses the selected records. A selected leaf has no children to hide, so its parent
		// is collapsed in its place.
		System.Collections.ArrayList arows = this.GetSelectedRecords(true);

		DataRecord drow;
		foreach (DataRecord lobjRecord in arows)
		{
			drow = lobjRecord;
			// For a leaf at the top level the parent lookup can return null; the null check below
			// skips such rows.
			if (lobjRecord.HasChildren() == false)
				drow = this.GetRecordSource().GetParentRecord(lobjRecord);

			// Only records that are currently expanded get an undo entry, so undoing restores just
			// the rows this call changed.
			if (drow != null && drow.GetExpansionState())
			{
				if (pbCreateUndoAction == true)
				{
					// The undo entry is added before the state change so that it holds the
					// expanded state that undo must restore.
					pobjAction.AddAction(new ExpansionStateAction(drow));
				}
				
				drow.SetExpansionState(false);
			}
		}
		return pobjAction;
	}
	
	/// <summary>Expands all levels of the grid structure.<remarks>Returns an action object, if the pbCreateUndoAction is set to true; otherwise, null is returned.</remarks></summary>
	/// <param name="pbCreateUndoAction">indicates whether to create an undo action or not</param>
	public IUndoableAction ExpandAllRecords(bool pbCreateUndoAction)
	{
		CompositeAction pobjAction = null;
		
		if (pbCreateUndoAction == true)
			pobjAction = new CompositeAction(StringDecryptor.Decrypt("ᒮᓡᓙᓊᓗᓍᒉᒪᓕᓕ"));

		if (this.IsOutlineMode() == true)
		{
			// Copying the records into a new list guards the loop against the collection changing
			// while rows are expanded.
			System.Collections.ArrayList lcsRows = new System.Collections.ArrayList(GetRecordSource());

			foreach (DataRecord lRow in lcsRows)
			{
				// and not already expanded
				if (lRow != null && lRow.GetExpansionState() == false)
				{
					// create an action
					// if desired
					if (pbCreateUndoAction == true)
					{
						pobjAction.AddAction(new ExpansionStateAction(lRow));
					}
					
					// set the row's expansion state
					lRow.SetExpansionState(true);
				}
			}
		}
		
		return pobjAction;
	}
	
	/// <summary>Expands the grid structure to the specified level.<remarks>Returns an action object, if the pbCreateUndoAction is set to true; otherwise, null is returned.</remarks></summary>
	/// <param name="pnLevel">the level to expand each row structure to (minimum of 1 and maximum of 9)</param>
	/// <param name="pbCreateUndoAction">indicates whether to create an undo action or not</param>
	public IUndoableAction SetOutlineLevel(int pnLevel, bool pbCreateUndoAction)
	{
		// Clamps the level to the range 1 to 9, so a request for 0 acts as 1 and a request for 12
		// acts as 9.
		pnLevel = Math.Max(1, Math.Min(9, pnLevel)); 

		CompositeAction pobjAction = null;

		if (pbCreateUndoAction == true)
			pobjAction = new CompositeAction(StringDecryptor.Decrypt("ᒮᓡᓙᓊᓗᓍᒉᓝᓘᒉᓕᓎᓟᓎᓕᒉ") + pnLevel.ToString());

		// The null check comes first, so GetRecords is never copied when it is null.
		if (GetRecordSource() != null && this.IsOutlineMode() == true)
		{
			// Copying into a separate list keeps the loop stable while expansion changes the
			// visible rows.
			System.Collections.ArrayList arows = new System.Collections.ArrayList(GetRecordSource());

			foreach (DataRecord lobjRecord in arows)
			{
				// if this level is less than the level needed
				if (lobjRecord.GetOutlineLevel(true) + 1 < pnLevel)
				{
					// but it is not expanded
					if (lobjRecord.GetExpansionState() == false)
					{
						// expand it up to the specified level
						IUndoableAction lobjAction = lobjRecord.SetExpansionState(true, pbCreateUndoAction);
						// SetExpansionState can return null even when undo is requested, so only
						// non-null actions are added.
						if (pbCreateUndoAction == true && lobjAction != null)
							pobjAction.AddAction(lobjAction);	
					}
				}
				// if the row has the same or greater outline 
				// as the level specified
				else if (lobjRecord.GetOutlineLevel(true) + 1 >= pnLevel && lobjRecord.GetExpansionState() == true)
				{
					IUndoableAction lobjAction = lobjRecord.SetExpansionState(false, pbCreateUndoAction);
					if (pbCreateUndoAction == true  && lobjAction != null)
						pobjAction.AddAction(lobjAction);
				}
			}
		}

		return pobjAction;
	}
	
	/// <summary>Decreases the outline level of the currently selected rows. </summary>
	/// <param name="pobjAction">the action undo object, or null if the action should not be undoable</param>
	public void OutdentSelectedRecords(CompositeAction pobjAction)
	{
		// grab the selected rows
		System.Collections.ArrayList lcsRows = this.GetSelectedRecords(true);
		
		// grab the active row
		Infragistics.Win.UltraWinGrid.UltraGridRow lobjActiveRow = base.ActiveRow;
		
		// the region is an outline
		// and at least one row was selected
		if (this.IsOutlineMode() == true && lcsRows.Count > 0)
		{
			// commit any active editing
			base.PerformAction(UltraGridAction.ExitEditMode);
			
			// validate an active row
			if (lobjActiveRow != null)
			{
				// Only a row with changed data is validated. This runs after ExitEditMode so that
				// the committed edit is part of the validated values.
				if (lobjActiveRow.DataChanged == true)
				{
					this.ValidateRow(lobjActiveRow, false);
				}
			}
			
			// outdent rows
			foreach (DataRecord lobjParentRecord in lcsRows)
			{
				if (lobjParentRecord != null)
				{
					// Each selected record decides for itself whether it can be outdented; records
					// that cannot are skipped without error.
					if (lobjParentRecord.CanOutdent == true)
						lobjParentRecord.Outdent(pobjAction);
				}
			}
			
			// The refresh runs once after all rows are outdented, not once per row.
			this.RefreshDisplay(true, true, true, true, false);
		}
	}
	
	/// <summary>Increases the oultine level of the current row.</summary>
	/// <param name="pobjAction">the action undo object, or null if the action should not be undoable</param>
	public void IndentSelectedRecord(CompositeAction pobjAction)
	{
		// grab the active row
		Infragistics.Win.UltraWinGrid.UltraGridRow lobjActiveRow = base.ActiveRow;

		// grab the parent record of the row
		DataRecord lobjParentRecord = this.GetRecord(lobjActiveRow);

		if (this.IsOutlineMode() == true && lobjParentRecord != null && lobjActiveRow != null && lobjActiveRow.Hidden == false)
		{
			// The nearest earlier row with the same parent becomes the new parent of the active
			// record. Without one, the record is already the first child and cannot be indented.
			DataRecord lobjOldParent = this.FindPreviousSibling(lobjParentRecord,
				lobjActiveRow,
				lobjParentRecord.ParentId);

			// A second search looks for a sibling that already sits under that previous sibling;
			// when one exists, it is used to place the indented record among its new siblings.
			DataRecord lobjNewParent = this.FindPreviousSibling(lobjParentRecord,
				lobjActiveRow,
				lobjOldParent != null ? lobjOldParent.RecordId : DataRecord.Id_Null);
				
			// only indent if we have a new parent
			if (lobjOldParent != null)
			{
				// exit any active editing
				// so that it won't be reapplied
				// after our operation
				base.PerformAction(UltraGridAction.ExitEditMode);

				// validate an active row
				if (lobjActiveRow != null)
				{
					if (lobjActiveRow.DataChanged == true)
					{
						this.ValidateRow(lobjActiveRow, false);
					}
				}

				// create an undo action if desired
				if (pobjAction != null)
				{
					// The parent state is saved for undo before SetParent changes it.
					pobjAction.AddAction(new ParentStateAction(lobjParentRecord));
				}

				// The parent is set first, then the position is adjusted with InsertAfter; swapping
				// these two steps would position the record under its old parent.
				lobjParentRecord.SetParent(lobjOldParent);
				
				if (lobjNewParent != null)
				{
					// InsertAfter receives the same composite action, so a single undo reverses both
					// the reparenting and the move.
					lobjNewParent.InsertAfter(lobjParentRecord, pobjAction);
				}
					
				// update the row
				this.RefreshDisplay(true, true, true, true, false);
			}
		}
	}
	
	/// <summary>Moves the current row and any children up to the previous set of records with the same parent.</summary>
	/// <param name="pobjAction">the action undo object, or null if the action should not be undoable</param>
	public void MoveSelectedRecordUp(CompositeAction pobjAction)
	{
		// get the active row
		Infragistics.Win.UltraWinGrid.UltraGridRow lobjActiveRow = base.ActiveRow;

		// grab the parent record of the row
		DataRecord lobjParentRecord = this.GetRecord(lobjActiveRow);

		// if valid rows exist
		if (this.CanMoveRecords() == true && lobjParentRecord != null && lobjActiveRow != null && lobjActiveRow.Hidden == false)
		{
			// locate the row that we need to switch places with
			DataRecord lobjUpRecord = this.FindPreviousSibling(lobjParentRecord,
				lobjActiveRow,
				lobjParentRecord.ParentId);

			// if the record above this one exists
			if (lobjUpRecord != null)
			{
				// exit any active editing
				// so that it won't be reapplied
				// after our operation
				base.PerformAction(UltraGridAction.ExitEditMode);

				// validate an active row
				if (lobjActiveRow != null)
				{
					if (lobjActiveRow.DataChanged == true)
					{
						this.ValidateRow(lobjActiveRow, false);
					}
				}

				// perform the swap
				lobjParentRecord.MoveUp(lobjUpRecord, pobjAction);

				// update the grid
				this.RefreshDisplay(true, true, true, true, false);
			}
		}
	}
	
	/// <summary>Moves the current row and any children down to the next set of records with the same parent.</summary>
	/// <param name="pobjAction">the action undo object, or null if the action should not be undoable</param>
	public void MoveSelectedRecordDown(CompositeAction pobjAction)
	{
		// get the active row
		Infragistics.Win.UltraWinGrid.UltraGridRow lobjActiveRow = base.ActiveRow;

		// grab the parent record of the row
		DataRecord lobjParentRecord = this.GetRecord(lobjActiveRow);

		// if valid rows exist
		if (this.CanMoveRecords() == true && lobjParentRecord != null && lobjActiveRow != null && lobjActiveRow.Hidden == false)
		{
			// locate the row that we need to switch places with
			DataRecord lobjDownRecord = this.FindNextSibling(lobjParentRecord,
				lobjActiveRow,
				lobjParentRecord.ParentId);

			// if the record below this one exists
			if (lobjDownRecord != null)
			{
				// exit any active editing
				// so that it won't be reapplied
				// after our operation
				base.PerformAction(UltraGridAction.ExitEditMode);

				// validate an active row
				if (lobjActiveRow != null)
				{
					if (lobjActiveRow.DataChanged == true)
					{
						this.ValidateRow(lobjActiveRow, false);
					}
				}

				// perform the swap
				lobjParentRecord.MoveDown(lobjDownRecord, pobjAction);

				// update the grid
				this.RefreshDisplay(true, true, true, true, false);
			}
		}
	}

	/// <summary>Returns the column filter for the specified column key in the first band.</summary>
	/// <param name="psKey">The column key to obtain the column filter for.</param>
	/// <returns>The column filter; null if none exists.</returns>
	public Infragistics.Win.UltraWinGrid.ColumnFilter GetColumnFilter(string psKey)
	{
		// Only band 0 is searched. A missing key returns null rather than throwing.
		if (base.DisplayLayout.Bands[0].ColumnFilters.Exists(psKey))
			return base.DisplayLayout.Bands[0].ColumnFilters[psKey];
		return null;
	}

	/// <summary>Sets the specified piece of data within each of the specified rows from the group by row.</summary>
	/// <param name="roGroupByRow">the group by row</param>
	/// <param name="rcsRows">the rows to set</param>
	public void ApplyGroupByValues(Infragistics.Win.UltraWinGrid.UltraGridRow roGroupByRow, System.Collections.ArrayList rcsRows)
	{
		// A null group-by row does nothing; rcsRows must not be null when a group-by row is given.
		if (roGroupByRow != null)
		{
			foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rcsRows)
			{
				CopyGroupByValues(roGroupByRow, row);
			}
		}
	}
	
	/// <summary>Sets the group by values of the row and its group by ancestors within the destinationRow, for columns that are not read only.</summary>
	/// <param name="roGroupByRow">the group by row</param>
	/// <param name="destinationRow">the destination row</param>
	public void CopyGroupByValues(Infragistics.Win.UltraWinGrid.UltraGridRow roGroupByRow, Infragistics.Win.UltraWinGrid.UltraGridRow destinationRow)
	{
		if (roGroupByRow != null && destinationRow != null)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow 
				prGroupByRow = roGroupByRow;
			// Walks from the given row up through its ancestors, so nested grouping levels all
			// supply their values. For example, rows grouped by Region and then Year receive both
			// values.
			do
			{
				// Ancestors that are not group-by rows are skipped by this cast but still climbed
				// through.
				Infragistics.Win.UltraWinGrid.UltraGridGroupByRow 
					rGroupByRow = prGroupByRow as
					Infragistics.Win.UltraWinGrid.UltraGridGroupByRow;

				// Columns that are read-only, or that are missing from the destination row, are
				// skipped.
				if (rGroupByRow != null && !rGroupByRow.Column.IsReadOnly && destinationRow.Cells.Exists(rGroupByRow.Column.Key))
				{
					Infragistics.Win.UltraWinGrid.UltraGridCell cell = destinationRow.Cells[rGroupByRow.Column.Key];
					cell.Value = rGroupByRow.Value;
				}

				prGroupByRow = prGroupByRow.ParentRow;
			}
			while (prGroupByRow != null);

			// update changed values
			if (destinationRow.DataChanged)
				this.ValidateRow(destinationRow, true);
		}
	}

	/// <summary>Replaces text matching the pattern in the grid's text and captions.</summary>
	/// <param name="psFindPattern">the regex pattern of the value to find</param>
	/// <param name="psReplaceValue">the string value of that will be used to replace the found text</param>
	public void ReplaceText(string psFindPattern, string psReplaceValue)
	{
		// The pattern is used as a real regular expression, unlike FindCell, which escapes its
		// input. An invalid pattern throws here before any text changes.
		System.Text.RegularExpressions.Regex regex =
			new System.Text.RegularExpressions.Regex(psFindPattern);

		// Blank values are skipped, so a pattern that matches the empty string cannot add text to
		// an empty caption.
		if (!StringUtil.IsBlank(this.Text))
		{
			if (regex.IsMatch(this.Text) == true)
				this.Text = regex.Replace(this.Text, psReplaceValue);
		}

		if (!StringUtil.IsBlank(this.GetHintText()))
		{
			if (regex.IsMatch(this.GetHintText()) == true)
				this.SetHintText(regex.Replace(this.GetHintText(), psReplaceValue));
		}

		if (!StringUtil.IsBlank(this.GetFooterCaption()))
		{
			if (regex.IsMatch(this.GetFooterCaption()) == true)
				this.SetFooterCaption(regex.Replace(this.GetFooterCaption(), psReplaceValue));
		}
	}
	
	/// <summary>Clears the find what and replace with strings. </summary>
	public void ClearSearchState()
	{
		// All three values are cleared together; focusedCaption and alternateCaption are emptied
		// along with the control text.
		focusedCaption = string.Empty;
		alternateCaption = string.Empty;

		this.Text = string.Empty;
	}
	
	/// <summary>Activates the specified record for the current grid.</summary>
	/// <param name="poRecord">the record to activate</param>
	public void ScrollToRecord(DataRecord poRecord)
	{
		// The search covers all rows, including nested ones. A record with no row leaves the
		// active row unchanged.
		Infragistics.Win.UltraWinGrid.UltraGridRow lobjRow = this.FindRecordRow(poRecord, base.Rows, true);
		
		// make the row active
		if (lobjRow != null)
		{
			base.ActiveRow = lobjRow;
			
			// keep the row within view range
			if (base.ActiveRowScrollRegion != null)
				base.ActiveRowScrollRegion.ScrollRowIntoView(lobjRow);
		}
	}
	
	/// <summary>
	/// Activates the first record in the current grid structure.
	/// </summary>
	public void ScrollToFirstRow()
	{
		// Errors raised while activating or scrolling are swallowed, so this call never throws.
		try
		{
			if (base.Rows.Count > 0)
			{
				// activate the first visible entry
				ActivateRow(base.Rows[0]);
				
				// keep the row within view range
				if (base.ActiveRow != null)
					if (base.ActiveRowScrollRegion != null)
						ActiveRowScrollRegion.ScrollRowIntoView(base.ActiveRow);
			}
		}
		catch (System.Exception) { }
	}
	
	/// <summary>
	/// Activates the row nearest the row specified that is visible.
	/// </summary>
	/// <param name="destRow">the destination row</param>
	public void ActivateVisibleRow(Infragistics.Win.UltraWinGrid.UltraGridRow destRow)
	{
		// Climbs the parent chain until it reaches a visible row. A row without a record ends the
		// climb, and so does a record with an invalid parent id.
		while (destRow != null)
		{
			// grab the row data record
			DataRecord lRecord = this.GetRecord(destRow);

			// if a record was found
			if (lRecord != null)
			{
				// clear the target row
				destRow = null;
				
				// grab the last known non-null parent id
				object lParentId = lRecord.ParentId;
				
				// if the parent id is valid
				if (DataRecord.IsValidId(lParentId) == true)
				{
					// move to the record's parent row
					destRow = this.FindRowById(lParentId, base.Rows, true);
				}
			}
			
			// a row without a record ends the climb
			else
				destRow = null;

			// if we have a row, and it is visible we are done
			if (destRow != null && !destRow.Hidden)
				break;
		}
		
		// if no row was returned, activate the first row
		if (destRow == null)
			// none found, so activate the first row
			this.ScrollToFirstRow();
		else
			// found a visible row, so activate the row
			this.ActivateRow(destRow);
	}
	
	/// <summary>
	/// Opens the details of the selected rows.
	/// </summary>
	public void OpenSelectedRows()
	{
		// Selected cells take priority over selected rows, which take priority over the active
		// row. Cells in the same row are added only once.
		System.Collections.ArrayList lcsRows = new System.Collections.ArrayList();

		// if there are selected cells
		if (base.Selected.Cells.Count > 0)
		{
			// only get the selected cells
			foreach (Infragistics.Win.UltraWinGrid.UltraGridCell lCell in base.Selected.Cells)
			{
				// add the row to the collection, only if not already added
				if (!lcsRows.Contains(lCell.Row))
					lcsRows.Add(lCell.Row);
			}
		}
		else if (base.Selected.Rows.Count > 0)
		{
			// add each row of the selected rows
			foreach (Infragistics.Win.UltraWinGrid.UltraGridRow lRow in base.Selected.Rows)
			{
				// add the row to the collection
				lcsRows.Add(lRow);
			}
		}
		else if (base.ActiveRow !=  null && !base.ActiveRow.Hidden)
			// add the only row, the active row to the collection
			lcsRows.Add(base.ActiveRow);

		// open the details on each of the rows
		foreach (Infragistics.Win.UltraWinGrid.UltraGridRow lRow in lcsRows)
		{
			// open the row's details
			this.OnRecordCommitting(new RowOpenEventArgs(lRow, RowOpenEventArgs.RowOpenAction.Command));
		}
	}
	
	/// <summary>
	/// Finds the specified substring within the grid.
	/// </summary>
	/// <param name="psFindString">the string to locate within the grid.</param>
	/// <param name="pbMatchCase">whether the find string's case should match</param>
	/// <param name="pbScanAllRows">whether all rows should be scanned from the first row, or whether the rows will be scanned starting at the active cell</param>
	/// <param name="pbSkipCurrentCell">whether the scan starts after the active cell instead of at it</param>
	/// <returns>true, if a match is found; false, otherwise</returns>
	public bool FindAndActivateCell(string psFindString, bool pbMatchCase, bool pbScanAllRows, bool pbSkipCurrentCell)
	{
		// find the target cell
		Infragistics.Win.UltraWinGrid.UltraGridCell activeCell = this.FindCell(psFindString, pbMatchCase, pbScanAllRows, pbSkipCurrentCell);
		
		// if a cell is returned, make it the active cell
		if (activeCell != null)
		{
			// activate hidden rows
			this.ExpandIfHiddenRecord(activeCell.Row);
			// The row is expanded first so that a cell in a collapsed record can be activated.
			this.ActivateCell(activeCell);
		}

		return activeCell != null;
	}
	
	/// <summary>
	/// Returns the first column cell in the grid (the cell may not be active) with a value matching the specified string.
	/// </summary>
	/// <param name="psFindString">the string to locate within the grid.</param>
	/// <param name="pbMatchCase">whether the find string's case should match</param>
	/// <param name="pbScanAllRows">whether all rows should be scanned from the first row, or whether the rows will be scanned starting at the active cell</param>
	/// <param name="pbSkipCurrentCell">whether the scan starts after the active cell instead of at it</param>
	/// <returns>the cell object found, if any; null, otherwise</returns>
	public Infragistics.Win.UltraWinGrid.UltraGridCell FindCell(string 
			psFindString, 
			bool pbMatchCase, 
			bool pbScanAllRows, 
			bool pbSkipCurrentCell)
	{
		Infragistics.Win.UltraWinGrid.UltraGridCell activeCell = null;
		
		// form a regex which will return a match of the find string within the value
		// if the case does not match, we are ignoring the case
		System.Text.RegularExpressions.RegexOptions opt = pbMatchCase == true ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase;
		// The search string is escaped, so characters such as "." or "*" match literally and the
		// search is a plain substring match.
		System.Text.RegularExpressions.Regex rgexFind = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(psFindString), opt);
		
		// grab the columns
		System.Collections.ArrayList lcsColumns = this.GetVisibleColumnKeys(base.DisplayLayout.Bands[0]);
		
		// if we are supposed to scan all of the rows,
		// get the row with a row index 0
		// otherwise, we start at the current cell
		if (pbScanAllRows == true )
		{
			// get the first row in the grid
			if (base.Rows.Count > 0)
				activeCell = this.FindFirstCellInKeys(base.Rows[0], lcsColumns);
		}
		else
		{
			// An active cell without skipping means the search starts at and includes the current
			// cell.
			activeCell = base.ActiveCell;
			
			// if we are skipping the current cell, 
			// get the next cell
			if (pbSkipCurrentCell == true && activeCell != null)
				activeCell = this.FindNextCell(activeCell, lcsColumns);
			// start at the active cell
			else if (activeCell != null)
			{
			}
			else
			{
				// we have no active cell, use the active row
				if (base.ActiveRow != null && !base.ActiveRow.Hidden)
					activeCell = FindFirstCellInKeys(base.ActiveRow, lcsColumns);

				// still could not set an active cell
				// use the first row
				if (activeCell == null && base.Rows.Count > 0)
					activeCell = this.FindFirstCellInKeys(base.Rows[0], lcsColumns);
			}
		}

		// as long as a cell was found to compare
		while (activeCell != null) 
		{
			// if a match is found, stop checking
			// otherwise, compare the next cell
			if (this.IsCellValueMatch(activeCell, rgexFind) == true) 
			{
				// a match was found, ready to return the cell
				return activeCell;
			} 
			else 
			{
				// compare the next cell
				activeCell = this.FindNextCell(activeCell, lcsColumns);
			}
		}
		
		// all done, return what we had
		return activeCell;
	}
	
	/// <summary>
	/// Selects and activates the parent of the current row, if any.
	/// </summary>
	/// <param name="pRow">the row to evaluate</param>
	/// <returns>true, if the parent is successfully accessed; false, otherwise</returns>
	public bool ActivateParentRecord(Infragistics.Win.UltraWinGrid.UltraGridRow pRow)
	{
		bool lboRtn = false;
		
		// Works only in outline mode; in any other mode it returns false without changing
		// anything.
		if (this.IsOutlineMode() == true)
		{
			// grab the active cell
			Infragistics.Win.UltraWinGrid.UltraGridCell lActiveCell = base.ActiveCell;
			
			// grab the record of the row
			DataRecord lDataSource = this.GetRecord(pRow);
			
			// if we found a match
			if (lDataSource != null)
			{
				// grab the parent row id
				object lParentId = lDataSource.ParentId;
				
				// if the parent id is valid
				if (DataRecord.IsValidId(lParentId) == true)
				{
					// grab the parent row element
					Infragistics.Win.UltraWinGrid.UltraGridRow lParentRow = this.FindRowById(lParentId, base.Rows, true);
					
					// if we have a parent element
					if (lParentRow != null)
					{
						// Returns true whenever a parent row is found, whether a cell or the row
						// is activated.
						lboRtn = true;
						
						// if there was an active cell
						if (lActiveCell != null && lParentRow.Cells.Exists(lActiveCell.Column.Key))
						{
							this.ActivateCell(lParentRow.Cells[lActiveCell.Column]);
						}
						// otherwise, we need to activate the entire row
						else
						{
							this.ActivateRow(lParentRow);
						}
					}
				}
			}
		}

		return lboRtn;
	}
	
	/// <summary>
	/// Activates the specified cell.
	/// </summary>
	/// <param name="pActiveCell">the cell to activate</param>
	public void ActivateCell(Infragistics.Win.UltraWinGrid.UltraGridCell pActiveCell)
	{
		// unselect all of the cells
		base.Selected.Cells.Clear();
		
		// make the cell active
		base.ActiveCell = pActiveCell;
		
		// select the active cell
		pActiveCell.Selected = true;
	}
	
	/// <summary>
	/// Activates the specified row.
	/// </summary>
	/// <param name="pActiveRow">the row to activate</param>
	public void ActivateRow(Infragistics.Win.UltraWinGrid.UltraGridRow pActiveRow)
	{
		// unselect all of the cells
		base.Selected.Cells.Clear();
		// Rows, cells and columns are all cleared even when pActiveRow is null, which leaves
		// nothing selected.
		base.Selected.Columns.Clear();
		base.Selected.Rows.Clear();
		
		// ensure we have a row to select
		if (pActiveRow != null)
		{
			// make the row active
			base.ActiveRow = pActiveRow;
			
			// select the active row
			pActiveRow.Selected = true;
			
			// ExpandRow is not applied to group-by rows, so activating a group header does not
			// expand it.
			if (this.IsGroupByRow(pActiveRow) == false)
				base.PerformAction(UltraGridAction.ExpandRow);
				
			// expand a hidden record
			ExpandIfHiddenRecord(pActiveRow);
		}
	}
	
	/// <summary>
	/// Expands the parents of the specified row, if the row is hidden and its record is known.
	/// </summary>
	/// <param name="activeRow">the row to test for outline status</param>
	public void ExpandIfHiddenRecord(Infragistics.Win.UltraWinGrid.UltraGridRow activeRow)
	{
		// ensure the row passed in is hidden
		if (activeRow.Hidden == true)
		{
			// grab the record of the row
			DataRecord lobjRecord = this.GetRecord(activeRow);
			
			// A row hidden for another reason, such as a filter, is not listed in HiddenRecordIds
			// and stays hidden.
			if (lobjRecord != null && HiddenRecordIds.Contains(lobjRecord.RecordId))
			{
				// expand all its parents
				lobjRecord.ExpandAllParents(true);

				// re-position the grid
				this.RefreshDisplay(false);
			}
		}
	}
	
	/// <summary>
	/// Takes any actions to update the grid scroll bar pointer.
	/// </summary>
	public void RestoreScrollPosition()
	{
		// validate the active row scroll region and first row
		if (base.ActiveRowScrollRegion != null && base.Rows.Count > 0)
		{
			// set the first row to be the first available row
			base.ActiveRowScrollRegion.FirstRow = base.Rows[0];
		}

		// The snapshot is restored after scrolling to the first row, so the restored expansion
		// applies to the reset view.
		if (modeState != null)
		{
			modeState.Apply(base.Rows);
		}
	}
	
	/// <summary>
	/// Resets the width of the row selectors.
	/// </summary>
	public void ResetRowSelectors()
	{
		base.DisplayLayout.Override.ResetRowSelectorWidth();
	}
	
	/// <summary>
	/// Returns the next activatable row below the row.
	/// </summary>
	/// <param name="pRow">the source row</param>
	/// <returns>the next activatable row, if one exists; null, otherwise</returns>
	public Infragistics.Win.UltraWinGrid.UltraGridRow FindNextVisibleRow(Infragistics.Win.UltraWinGrid.UltraGridRow pRow)
	{
		// if the row is a group header, start at its first child
		if (IsGroupByRow(pRow) == true)
		{
			Infragistics.Win.UltraWinGrid.UltraGridGroupByRow lGroupRow =
				(Infragistics.Win.UltraWinGrid.UltraGridGroupByRow)pRow;
			
			if (lGroupRow.Rows.Count > 0)
			{
				// move the child row
				pRow = lGroupRow.Rows[0];
				
				// if the child is not hidden, return the child
				if (pRow.Hidden == false)
				{
					return pRow;
				}
				else if (IsOutlineMode() == true)
				{
					// when the grid is in outline mode, collapsed records
					// are still there, but hidden
					DataRecord lDataSource = this.GetRecord(pRow);
					
					// In outline mode, a collapsed record stays in the collection but is hidden;
					// membership in HiddenRecordIds marks it as a valid target.
					if (lDataSource != null && HiddenRecordIds.Contains(lDataSource.RecordId))
					{
						return pRow;
					}
				}
			}
		}

		// loop until we reach the end of the rows 
		// or we find a visible row 
		while (pRow != null)
		{
			// do a check of there are more siblings
			int pcnt = pRow.Index + 1;
			// Later siblings are searched first; after that the search climbs to the parent and
			// repeats from the parent's position.
			int plen = pRow.ParentCollection.Count; 
			
			if (pcnt < plen)
			{
				for (; pcnt < plen; pcnt++)
				{
					Infragistics.Win.UltraWinGrid.UltraGridRow row = pRow.ParentCollection[pcnt];

					// if the sibling is not hidden, return the sibling
					if (row.Hidden == false)
					{
						return row;
					}

					// some special cases for grids in tree mode where the children
					// of rows are still within the group by rows, but are hidden.
					if (IsOutlineMode() == true)
					{
						DataRecord lDataSource = this.GetRecord(row);
						
						if (lDataSource != null && HiddenRecordIds.Contains(lDataSource.RecordId))
						{
							// the row was a match, we have found the row
							return row;
						}
					}
				}
			}
			
			// move to the parent row
			pRow = pRow.ParentRow;
			
			// Group-by parents are never returned; the loop climbs past them to their own
			// siblings.
			if (pRow != null && !IsGroupByRow(pRow))
			{
				if (pRow.Hidden == false)
				{
					return pRow;
				}

				// some special cases for grids in tree mode where the children
				// of rows are still within the group by rows, but are hidden.
				if (IsOutlineMode() == true)
				{
					DataRecord lDataSource = this.GetRecord(pRow);
								
					if (lDataSource != null && HiddenRecordIds.Contains(lDataSource.RecordId))
					{
						return pRow;
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Returns the width of the row selectors, based on the number of rows in the grid.
	/// </summary>
	/// <returns>the row selector width</returns>
	public int GetRowSelectorWidth()
	{
		// Width grows with the number of digits in the row count: 20 up to 99 rows, 30 up to 999,
		// 40 up to 9999, and 50 above that. For example, 1500 rows gives 40.
		if (this.ShowRecordNumbers())
		{
			if (this.GetRowCount() > 9999)
				return 50;

			if (this.GetRowCount() > 999)
				return 40;

			if (this.GetRowCount() > 99)
				return 30;

			return 20;
		}

		return 20;
	}

	/// <summary>
	/// Returns the record of the previous sibling row with the specified parent.
	/// </summary>
	/// <param name="poRecord">the record the sibling must be related to, or null</param>
	/// <param name="pRow">the row to start from</param>
	/// <param name="poParentId">the parent id the sibling must have, or null</param>
	/// <returns>the sibling record, if any; null, otherwise</returns>
	public DataRecord FindPreviousSibling(DataRecord poRecord, Infragistics.Win.UltraWinGrid.UltraGridRow pRow, object poParentId)
	{
		return this.GetRecord(this.FindPreviousSiblingRow(poRecord, pRow, poParentId));
	}

	/// <summary>
	/// Returns the previous sibling row with the specified parent.
	/// </summary>
	/// <param name="poRecord">the record the sibling must be related to, or null</param>
	/// <param name="pRow">the row to start from</param>
	/// <param name="poParentId">the parent id the sibling must have, or null</param>
	/// <returns>the sibling row, if any; null, otherwise</returns>
	public Infragistics.Win.UltraWinGrid.UltraGridRow FindPreviousSiblingRow(DataRecord poRecord, Infragistics.Win.UltraWinGrid.UltraGridRow pRow, object poParentId)
	{
		// Scans backward from the row just above pRow, so the nearest matching sibling wins. A
		// null parent id or a null record disables that filter.
		for (int index = pRow.Index - 1; index >= 0; index--)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow lRow = pRow.ParentCollection[index];
			DataRecord lRecord = this.GetRecord(lRow);

			if (lRecord != null)
			{
				// Equals is called on the requested id, so ids of different boxed types, such as
				// int and long, never match.
				if (poParentId == null || poParentId.Equals(lRecord.ParentId))
				{
					if (poRecord == null || poRecord.IsRelated(lRecord))
						return lRow;
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Returns the record of the next sibling row with the specified parent.
	/// </summary>
	/// <param name="poRecord">the record the sibling must be related to, or null</param>
	/// <param name="pRow">the row to start from</param>
	/// <param name="poParentId">the parent id the sibling must have, or null</param>
	/// <returns>the sibling record, if any; null, otherwise</returns>
	public DataRecord FindNextSibling(DataRecord poRecord, Infragistics.Win.UltraWinGrid.UltraGridRow pRow, object poParentId)
	{
		return this.GetRecord(this.FindNextSiblingRow(poRecord, pRow, poParentId));
	}

	/// <summary>
	/// Returns the next sibling row with the specified parent.
	/// </summary>
	/// <param name="poRecord">the record the sibling must be related to, or null</param>
	/// <param name="pRow">the row to start from</param>
	/// <param name="poParentId">the parent id the sibling must have, or null</param>
	/// <returns>the sibling row, if any; null, otherwise</returns>
	public Infragistics.Win.UltraWinGrid.UltraGridRow FindNextSiblingRow(DataRecord poRecord, Infragistics.Win.UltraWinGrid.UltraGridRow pRow, object poParentId)
	{
		// Scans forward from the row after pRow, within the same parent collection only.
		int count = pRow.ParentCollection.Count;

		for (int index = pRow.Index + 1; index < count; index++)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow lRow = pRow.ParentCollection[index];
			DataRecord lRecord = this.GetRecord(lRow);

			if (lRecord != null)
			{
				if (poParentId == null || poParentId.Equals(lRecord.ParentId))
				{
					if (poRecord == null || poRecord.IsRelated(lRecord))
						return lRow;
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Sets the size and name of the font of the grid.
	/// </summary>
	/// <param name="pFontFamily">the font family</param>
	/// <param name="pFontSize">the size of the font</param>
	public void SetFontNameAndSize(string pFontFamily, float pFontSize)
	{
		// the flag to determine whether all the font columns must be recalculated
		bool lbSizeFont = false;

		// Only real changes set the flag, so applying the same font again avoids a layout rebuild.
		if (base.DisplayLayout.Appearance.FontData.Name != pFontFamily)
		{
			base.DisplayLayout.Appearance.FontData.Name = pFontFamily;
			lbSizeFont = true;
		}

		if (base.DisplayLayout.Appearance.FontData.SizeInPoints != pFontSize)
		{
			base.DisplayLayout.Appearance.FontData.SizeInPoints = 
				pFontSize;
			lbSizeFont = true;
		}

		// if any changes were made
		// recalculate all the columns
		if (lbSizeFont == true)
		{
			// The cached character size is cleared before ConfigureLayout, so column widths are
			// recalculated from the new font.
			CharSize = SizeF.Empty;
			ConfigureLayout(base.DisplayLayout, false);
		}
	}

	/// <summary>
	/// Restores the font to its default.
	/// </summary>
	public void ResetFontSettings()
	{
		// reset the font settings, if any were set
		if (base.DisplayLayout.Appearance.FontData.NonDefaultSettings != 0)
		{
			CharSize = SizeF.Empty;
			base.DisplayLayout.Appearance.FontData.Reset();
			ConfigureLayout(base.DisplayLayout, false);
		}
	}
	
	/// <summary>
	/// Makes the changes in the grid made explicit to the system.
	/// </summary>
	public void CommitData()
	{
		// A reentrancy guard: a commit that starts during another commit returns at once. The
		// finally block always clears the flag.
		if (isCommitting == true)
			return;
		else
			isCommitting = true;

		try
		{
			// always validate action in progress
			try
			{
				// Errors while committing the grid's own edits are ignored, so the records'
				// changes below are still committed.
				base.UpdateData();
			}
			catch (System.Exception) { }

			if (GetRecordSource() != null)
				GetRecordSource().CommitChanges();
		}
		finally
		{
			isCommitting = false;
		}
	}

	/// <summary>
	/// Expands or collapses all rows, unless expansion is suppressed.
	/// </summary>
	/// <param name="pbExpand">whether to expand the rows</param>
	public void ExpandAllRows(bool pbExpand)
	{
		// While expansion is suppressed, this call has no effect.
		if (this.AllowsExpand())
		{
			base.Rows.ExpandAll(pbExpand);
		}
	}
	
	/// <summary>
	/// Resorts any applied sorts, if applicable, and grouped by rows.
	/// </summary>
	/// <param name="pbResetScrollbarPtr">whether to calculate the position of and reposition the scrollbar</param>
	public void ResortRows(bool pbResetScrollbarPtr)
	{
		this.ApplySortAndSnapshot(pbResetScrollbarPtr, null);
	}

	/// <summary>
	/// Resorts any applied sorts, if applicable, and grouped by rows.
	/// </summary>
	/// <param name="pbResetScrollbarPtr">whether to calculate the position of and reposition the scrollbar</param>
	/// <param name="poRowInfo">the row info to apply to the sort</param>
	public void ApplySortAndSnapshot(bool pbResetScrollbarPtr, ExpansionSnapshot poRowInfo)
	{
		// Only OutlookGroupBy grids are re-sorted; other view styles are left untouched.
		if (this.DisplayLayout.ViewStyleBand == Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy)
		{
			// The store's sort cache is reset before RefreshSort so the new sort does not use
			// stale keys.
			if (GetRecordSource() != null) GetRecordSource().ResetSortCache(true);

			this.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
			
			// A given snapshot takes priority over resetting the scroll pointer; only one of the
			// two is applied.
			if (poRowInfo != null)
				poRowInfo.Apply(this.Rows);
			else if (pbResetScrollbarPtr == true)
				this.ScrollToFirstRow();
		}
	}

	/// <summary>
	/// Records an image for the specified status into the cache.
	/// </summary>
	/// <param name="pnEditType">the status type of the image</param>
	/// <param name="pImage">the image to add to the cached table</param>
	public void SetNotificationImage(short pnEditType, System.Drawing.Image pImage)
	{
		// A null image removes the icon for that edit type. The table is created on the first
		// non-null image.
		if (pImage == null)
		{
			if (rowIcons != null)
				rowIcons.Remove (pnEditType);
		}
		else
		{
			if (rowIcons == null)
				rowIcons = new Hashtable();

			rowIcons[pnEditType] = pImage;
		}
	}

	/// <summary>
	/// Returns the cached status image for the specific edit type.
	/// </summary>
	/// <param name="pnEditType">the image type</param>
	/// <returns>the cached image for the specific edit type</returns>
	public System.Drawing.Image GetRowIcon(short pnEditType) 
	{
		// Returns null when no table exists or no image is stored for that type.
		return rowIcons != null ? (Image)rowIcons[pnEditType] : null;
	}
	
	/// <summary>
	/// The system is about to freeze the screen; cancel any future grid size updates
	/// </summary>
	public void ClearPendingRefresh()
	{
		// prevent the grid width from being adjusted while the grid is not visible
		ReloadPending = false;
	}

	/// <summary>
	/// Hides or shows the filter row based upon the boolean value passed in.
	/// </summary>
	/// <param name="pbVisible">whether to show the filter row or not</param>
	public void ToggleFilterRow(bool pbVisible)
	{		
		if (pbVisible == true)
		{
			// make the row filter UI visible
			this.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;

			// Showing the filter row also makes Contains the default operator and sets a light
			// yellow background.
			this.DisplayLayout.Override.FilterOperatorDefaultValue =
				FilterOperatorDefaultValue.Contains;

			// explicitly set the filter row color
			base.DisplayLayout.Override.FilterRowAppearance.BackColor =
				System.Drawing.Color.LightYellow;

			Infragistics.Win.UltraWinGrid.UltraGridRow lFilterRow = base.Rows.FilterRow;

			// if a filter row exists
			// and an activated cell within the column exists
			// open the filter drop down on that column
			if (lFilterRow != null)
			{
				Infragistics.Win.UltraWinGrid.UltraGridCell lFilterCell = 
					base.ActiveCell;

				// With an active cell, the matching filter cell is opened with its dropdown;
				// otherwise the whole filter row is activated.
				if (lFilterCell != null)
				{
					Infragistics.Win.UltraWinGrid.UltraGridCell lNewActiveCell = lFilterRow.Cells[lFilterCell.Column];
					if (lNewActiveCell != null)
					{
						this.ActivateCell(lNewActiveCell);

						base.PerformAction(UltraGridAction.EnterEditModeAndDropdown);
					}
				}
				else
				{
					// activate the filter row
					this.ActivateRow(lFilterRow);
				}
			}
		}
		else
		{
			this.DisplayLayout.Override.FilterUIType = FilterUIType.HeaderIcons;
		}
	}
	
	/// <summary>
	/// Recalculates the columns for the grids appearance.
	/// </summary>
	/// <param name="pbResizer">whether we should resize</param>
	public void FlushPendingRowSelection(bool pbResizer)
	{
		// The refresh runs at most once per pending request, and the flag is cleared before the
		// refresh.
		if (pendingRowSelection == true)
		{
			// done
			pendingRowSelection = false;
			// calculate now
			RefreshDisplay(pbResizer, true, true, true, false);
		}
	}
	
	/// <summary>
	/// Copies the value of the first selected cell of each column into the other selected cells of that column.
	/// </summary>
	public void SyncSelectedCellValues()
	{
		// Sorting first makes the first cell of each column the topmost one, so that cell is the
		// source value.
		base.Selected.Cells.Sort();
		System.Collections.ArrayList lcells = new System.Collections.ArrayList(base.Selected.Cells);

		// form a list of columns to their respective cells
		Hashtable cols = new Hashtable();
		ArrayList cells;

		// foreach cell determine its column
		foreach (UltraGridCell cell in lcells)
		{	
			cells = (ArrayList) cols[cell.Column.Key];
			if (cells == null)
			{
				cells = new ArrayList();
				cols[cell.Column.Key] = cells;
			}	
			cells.Add(cell);		
		}	

		// foreach column
		foreach (ArrayList lCells in cols.Values)
		{		
			// if there is more than one cell in the selection
			var lcnt = lCells.Count;

			// A column with only one selected cell has nothing to copy.
			if (lcnt > 1)
			{
				// get the first cell in each 
				var cell = (UltraGridCell) lCells[0];

				// Read-only columns are skipped. Values that fail to set are ignored for that cell
				// alone.
				if (cell.Column.IsReadOnly)
					continue;

				for (int index = 1; index < lcnt; index++)
				{
					var next = (UltraGridCell) lCells[index];
					try
					{
						next.Value = cell.Value;
					}
					catch {}
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the value lists of the boolean columns.
	/// </summary>
	public void RebuildValueLists()
	{
		foreach (UltraGridColumn lColumn in base.DisplayLayout.Bands[0].Columns)
		{
			ColumnSettings dcv = lColumn.Tag as ColumnSettings;
			
			// if the column was a boolean type
			if (dcv != null && dcv.IsBooleanColumn())
			{
				var vl = lColumn.ValueList as Infragistics.Win.ValueList;
				// empty it, for when the grid is refreshed
				if (vl != null)
				{
					// The list is emptied before it is filled, so rebuilding twice does not double
					// the entries.
					vl.ValueListItems.Clear();
				}	

				foreach (string s in AutoCompleteColumns)
				{
					// stores the pair of values in the column's value list
					this.AddValueListItem(
						lColumn, 
						s,
						s);
				}
			}
		}
	}
	
	/// <summary>
	/// Enters the specified string into the cell being edited, or into each of the selected cells.
	/// </summary>
	/// <param name="psString">the string to enter</param>
	public void ApplyValueToSelectedCells(string psString)
	{
		// Inside an edit the text is inserted at the caret; otherwise every selected cell is set,
		// or the text is inserted when no cells are selected.
		bool lbEdit = true;

		// if the cell is in edit mode
		if (this.IsEditMode() && base.ActiveCell.IsInEditMode == true)
		{
			// enter the string manually
			InsertText(psString);
			lbEdit = false; 
		}

		if (lbEdit)
		{
			// apply to all selected cells
			if (base.Selected.Cells.Count > 0)
			{
				ArrayList lcells = new System.Collections.ArrayList (base.Selected.Cells);

				foreach (UltraGridCell lCell in lcells)
				{
					SetCellValue(lCell,
					  psString);
				}
			}
			else
				// just edit the string into the active cell
				InsertText(psString);
		}
	}

	/// <summary>
	/// Applies the autofilter criteria upon request.
	/// </summary>
	/// <param name="pbClearFiltersFirst">whether to remove all filters before reapplying the filter based on the initial criteria</param>
	public void ApplyColumnFilters(bool pbClearFiltersFirst)
	{
		// Clearing resets the filters and sets the logical operator to And before the saved
		// conditions are applied.
		if (pbClearFiltersFirst == true)
		{
			base.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
			base.DisplayLayout.Bands[0].ColumnFilters.LogicalOperator =
				FilterLogicalOperator.And;
		}

		foreach (ColumnSettings cvGrid in ColumnSettingsSet.GetColumns())			
		{
			// Only columns that have saved conditions and an existing filter are changed; any
			// other filters stay as they are.
			if (cvGrid.Conditions.Count > 0 && this.DisplayLayout.Bands[0].ColumnFilters.Exists(cvGrid.GetKey()))
			{
				ColumnFilter colFilter = this.DisplayLayout.Bands[0].ColumnFilters[cvGrid.GetKey()];

				// manually apply
				colFilter.FilterConditions.Clear();

				foreach (ColumnSettings.ColumnFilterCondition f in cvGrid.Conditions)
				{
					colFilter.FilterConditions.Add(
						f.Operator, 
						f.CompareValue);
				}
				colFilter.LogicalOperator = cvGrid.LogicalOperator;
			}
		}
	}

	/// <summary>
	/// Sets a value list for the column provided.
	/// </summary>
	/// <param name="poColumn">column for which to set the value list</param>
	/// <param name="rcsDataRows">a list of the values to add</param>
	public void SetColumnValueList(Infragistics.Win.UltraWinGrid.UltraGridColumn poColumn, System.Collections.ArrayList rcsDataRows)
	{
		// cannot set the value list if the column is null
		if (poColumn == null || rcsDataRows == null)
			return;
		
		// grab the value list of the column
		var cvl = this.GetColumnValueList(poColumn);
		
		// Existing items are cleared, then null values are dropped and each remaining value is
		// shown through ToString.
		if (cvl != null)
			cvl.ValueListItems.Clear();
			
		// add to the value list
		foreach (object o in rcsDataRows)
		{
			if (o != null)
				this.AddValueListItem(poColumn, 
					o, 
					o.ToString());
		}		
	}

	/// <summary>
	/// Adds an entry to the value list of the column, unless it already exists.
	/// </summary>
	/// <param name="poColumn">the column to build the value list for</param>
	/// <param name="poDataValue">the data value of the column</param>
	/// <param name="psDisplayText">the display text to show</param>
	public void AddValueListItem(Infragistics.Win.UltraWinGrid.UltraGridColumn poColumn, object poDataValue, string psDisplayText)
	{
		// An entry is skipped only when both the data value and the display text are empty.
		if (poDataValue == null)
			if (psDisplayText == null || psDisplayText.Length == 0)
				return;

		// Autocomplete is turned on when it resolves to None, so value lists always suggest.
		if (poColumn.AutoCompleteModeResolved == Infragistics.Win.AutoCompleteMode.None)
			poColumn.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;

		// get the column's associated value list
		var vl = this.GetColumnValueList(poColumn);

		// in the case of dynamic sources, we must
		// continually check that the value is unique
		// since a class can change the source every 
		// successive call
		if (vl != null)
		{
			// see if an entry for this data value
			// already exists
			bool lboAlreadyExists = false;
			foreach (ValueListItem lValueListItem in vl.ValueListItems)
			{
				// A duplicate is found by an equal data value or by the same display text; either
				// one blocks the add.
				if (poDataValue != null && poDataValue.Equals(lValueListItem.DataValue))
				{
					lboAlreadyExists = true;
					break;
				}
				
				if (psDisplayText != null)
					if (psDisplayText == lValueListItem.DisplayText)
					{
						lboAlreadyExists = true;
						break;
					}
			}

			// When the column has no value list, nothing is added.
			if (lboAlreadyExists == false)
			{
				vl.ValueListItems.Add(poDataValue, psDisplayText);
			}
		}
	}
	
	/// <summary>
	/// Retrieves the column settings object for the column. 
	/// </summary>
	/// <param name="poColumn">the column to retrieve the settings for</param>
	/// <returns>the settings object associated with the column, null if none is associated</returns>
	public static ColumnSettings GetColumnSettings(Infragistics.Win.UltraWinGrid.UltraGridColumn poColumn)
	{
		return poColumn.Tag as ColumnSettings;
	}
	
	/// <summary>Performs the specified action on the UltraGrid control if capable; returns false if the grid was disposed.</summary>
	/// <param name="action">The action to perform on the grid.</param>
	/// <param name="allowEdit">A boolean value passed on to the grid.</param>
	/// <param name="state">A boolean value passed on to the grid.</param>
	/// <returns>True if the action is performed successfully; false otherwise.</returns>
	public override bool PerformAction(UltraGridAction action, bool allowEdit, bool state)
	{
		// A disposed grid returns false instead of throwing. Other exceptions still propagate.
		try
		{
			return base.PerformAction(action, allowEdit, state);
		}
		catch (System.ObjectDisposedException)
		{
			return false;
		}
	}

	/// <summary>Clears the sorting of the grid.</summary>
	public void ClearSorting()
	{
		// Empty keys for all four sort ordinals clear the sort.
		this.ApplySortKeys(
			string.Empty,
			false,
			string.Empty,
			false,
			string.Empty,
			false,
			string.Empty,
			false);
	}

	#region sort

	/// <summary>Fetches the sorting info from the grid.</summary>
	/// <param name="psKey1">A string representing the string key value of the sort key in the first sorting ordinal.</param>
	/// <param name="pbKey1Ascending">A boolean indicating whether the grid is sorted ascending on the psKey1 key or not.</param>
	/// <param name="psKey2">A string representing the string key value of the sort key in the second sorting ordinal.</param>
	/// <param name="pbKey2Ascending">A boolean indicating whether the grid is sorted ascending on the psKey2 key or not.</param>
	/// <param name="psKey3">A string representing the string key value of the sort key in the third sorting ordinal.</param>
	/// <param name="pbKey3Ascending">A boolean indicating whether the grid is sorted ascending on the psKey3 key or not.</param>
	/// <param name="psKey4">A string representing the string key value of the sort key in the forth sorting ordinal.</param>
	/// <param name="pbKey4Ascending">A boolean indicating whether the grid is sorted ascending on the psKey4 key or not.</param>
	public void LoadColumnSettings(ref string psKey1, ref bool pbKey1Ascending, ref string psKey2, ref bool pbKey2Ascending, ref string psKey3, ref bool pbKey3Ascending, ref string psKey4, ref bool pbKey4Ascending)
	{
		// Fills in only the ordinals that have a column; the other ref arguments keep the values
		// the caller passed in.
		if (firstColumn != null)
		{
			ColumnSettings dcv = GetColumnSettings (firstColumn);
			
			if (dcv != null)
				psKey1 = dcv.GetFieldName();
			
			pbKey1Ascending = firstColumnActive;
		}

		if (secondColumn != null)
		{
			ColumnSettings dcv = GetColumnSettings (secondColumn);
			
			if (dcv != null)
				psKey2 = dcv.GetFieldName();
			
			pbKey2Ascending = secondColumnActive;
		}

		if (thirdColumn != null)
		{
			ColumnSettings dcv = GetColumnSettings (thirdColumn);
			
			if (dcv != null)
				psKey3 = dcv.GetFieldName();
			
			pbKey3Ascending = thirdColumnActive;
		}

		if (fourthColumn != null)
		{
			ColumnSettings dcv = GetColumnSettings (fourthColumn);
			
			if (dcv != null)
				psKey4 = dcv.GetFieldName();
			
			pbKey4Ascending = fourthColumnActive;
		}
	}
	
	/// <summary>Applies sorting to the grid.</summary>
	/// <param name="psKey1">A string representing the string key value of the sort key in the first sorting ordinal.</param>
	/// <param name="pbKey1Ascending">A boolean indicating whether to sort the data ascending on the psKey1 key or not.</param>
	/// <param name="psKey2">A string representing the string key value of the sort key in the second sorting ordinal.</param>
	/// <param name="pbKey2Ascending">A boolean indicating whether to sort the data ascending on the psKey2 key or not.</param>
	/// <param name="psKey3">A string representing the string key value of the sort key in the third sorting ordinal.</param>
	/// <param name="pbKey3Ascending">A boolean indicating whether to sort the data ascending on the psKey3 key or not.</param>
	/// <param name="psKey4">A string representing the string key value of the sort key in the forth sorting ordinal.</param>
	/// <param name="pbKey4Ascending">A boolean indicating whether to sort the data ascending on the psKey4 key or not.</param>
	public void ApplySortKeys(string psKey1, bool pbKey1Ascending, string psKey2, bool pbKey2Ascending, string psKey3, bool pbKey3Ascending, string psKey4, bool pbKey4Ascending)
	{
		// grab the list of elements currently grouped
		var lcsGrouped = this.GetSortSelections();

		// Grids that cannot sort only reapply the group-by keys to the store.
		if (this.AllowsSort())
		{
			// let the store sort the underlying data, if it supports that
			if (GetRecordSource() != null && GetRecordSource().SupportsCustomSorting == true)
			{
				GetRecordSource().SetCustomSorting(psKey1, pbKey1Ascending, psKey2, 
					pbKey2Ascending, psKey3, pbKey3Ascending, psKey4, pbKey4Ascending,
					lcsGrouped);
			}

			this.SetDisplayColumns(psKey1, pbKey1Ascending, psKey2, pbKey2Ascending,
				psKey3, pbKey3Ascending, psKey4, pbKey4Ascending);
		}
		else
		{
			if (GetRecordSource() != null)
			{
				GetRecordSource().SetGroupBySortKeys(lcsGrouped, false);
			}
		}
	}

	/// <summary>
	/// Checks the sorted keys list to see if a match for the column name is there.
	/// </summary>
	/// <param name="psKey">the column name string to match against</param>
	/// <returns>true, if the key is already there; false, otherwise</returns>
	public bool IsColumnSorted(string psKey)
	{
		return this.DisplayLayout.Bands[0].SortedColumns.Exists(psKey);
	}
	
	/// <summary>
	/// Removes the column key from the sorted keys list.
	/// </summary>
	/// <param name="psKey">the column name string to match against</param>
	public void RemoveSortedColumn(string psKey)
	{
		this.DisplayLayout.Bands[0].SortedColumns.Remove(psKey);
	}
	
	/// <summary>
	/// Groups the grid by the column key, if the column is contained in this grid's column list.
	/// </summary>
	/// <param name="psKey">The column key to group by.</param>
	/// <param name="pbAsc">A boolean passed to the sorted columns collection.</param>
	/// <param name="psCaption">A string value representing the caption for the column.</param>
	public void GroupByColumn(string psKey, bool pbAsc, string psCaption)
	{
		Infragistics.Win.UltraWinGrid.UltraGridColumn col =
			this.DisplayLayout.Bands[0].Columns[psKey];
		
		// An unknown key makes nothing change.
		if (col != null)
		{
			// change the caption
			col.Header.Caption = psCaption;

			col.GroupByMode = Infragistics.Win.UltraWinGrid.GroupByMode.Text;

			// pass in the evaluator to manage the keys which are applied
			col.GroupByEvaluator = new CellGroupByEvaluator();

			// The third argument true adds the column as a group-by column rather than a plain
			// sort.
			this.DisplayLayout.Bands[0].SortedColumns.Add (col, pbAsc, true);
		}
	}
	
	/// <summary>
	/// Specifies that data items for this grid be presented in a hierarchical tree structure.
	/// </summary>
	/// <param name="pbExpandAll">whether to expand the rows</param>
	public void EnableGroupByBox(bool pbExpandAll)
	{
		// set the grid to groupby type
		base.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;

		// we do not want the group by box to be shown
		base.DisplayLayout.GroupByBox.Hidden = true;

		if (pbExpandAll== true)
			// expand all the grid rows
			ExpandAllRows(true);
	}
	#endregion

	#region expansion state

	/// <summary>
	/// Indicates that grouping is pending.
	/// </summary>
	public void MarkGroupByPending()
	{
		isGroupByPending = true;
	}
	
	/// <summary>
	/// Preserves the order, expansion state, and associated information of the row structures.
	/// </summary>
	/// <param name="pbCreate">whether to create the snapshot object</param>
	/// <returns>the snapshot object, if specified; null, otherwise</returns>
	public ExpansionSnapshot CaptureExpansionSnapshot(bool pbCreate)
	{
		// Group-by is always marked pending, even when no snapshot is requested.
		MarkGroupByPending();

		ExpansionSnapshot dro = null;
		if (pbCreate == true)
		{
			dro = new ExpansionSnapshot();
			dro.Capture(this.Rows);
		}

		return dro;
	}

	/// <summary>
	/// Restores the grouping and sorting of the rows.
	/// </summary>
	/// <param name="pbResetScrollbarPtr">whether to calculate the position of and reposition the scrollbar</param>
	public void RestoreGroupBy(bool pbResetScrollbarPtr)
	{
		this.ApplyGroupBy(pbResetScrollbarPtr, null);
	}

	/// <summary>
	/// Restores the grouping and sorting of the rows and applies the snapshot, if any.
	/// </summary>
	/// <param name="pbResetScrollbarPtr">whether to calculate the position of and reposition the scrollbar</param>
	/// <param name="poRowInfo">the snapshot to apply to the grid, or null</param>
	public void ApplyGroupBy(bool pbResetScrollbarPtr, ExpansionSnapshot poRowInfo)
	{
		// The pending flag is cleared before regrouping, so MarkGroupByPending and ApplyGroupBy
		// form a pair.
		isGroupByPending = false;

		// reset the sort
		if (GetRecordSource() != null)
		{
			System.Collections.ArrayList lcsGrouped =
				this.GetSortSelections();

			GetRecordSource().SetGroupBySortKeys(
				lcsGrouped,
				false);
		}

		this.ApplySortAndSnapshot(pbResetScrollbarPtr, poRowInfo);
	}

	/// <summary>
	/// Returns whether the grid holds changes that were not committed.
	/// </summary>
	/// <returns>true, if there are pending changes; false, otherwise</returns>
	public bool HasPendingChanges()
	{
		// An uncommitted pending record counts as a change even when no cell is being edited.
		if (pendingRecord != null)
			return true;

		// In edit mode, the active cell and its row are checked; otherwise only the active row is
		// checked.
		if (this.IsEditMode() && base.ActiveCell != null)
		{
			if (base.ActiveCell.IsInEditMode || base.ActiveCell.DataChanged)
				return true;

			if (base.ActiveCell.Row != null && base.ActiveCell.Row.DataChanged)
				return true;
		}
		else if (base.ActiveRow != null && base.ActiveRow.DataChanged)
		{
			return true;
		}

		return false;
	}
	#endregion
	#endregion

	#region RecordGrid specific events

	/// <summary>Events to occur when a group by row is about to be displayed.</summary>
	/// <param name="poInitializeGroupByRowEventArgs">event objects which describe the grouped row.</param>
	protected override void OnInitializeGroupByRow(Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventArgs poInitializeGroupByRowEventArgs)
	{
		base.OnInitializeGroupByRow(poInitializeGroupByRowEventArgs);  
	}

	#endregion RecordGrid specific events
} 

#endregion RecordGrid
