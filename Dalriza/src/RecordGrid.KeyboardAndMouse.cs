/*
 * Routes keyboard and mouse input for the grid: OnKeyDown takes over navigation, editing, insert,
 * delete and refresh keys, then always hands the event to the base UltraGrid, and the mouse
 * handlers toggle expansion, open rows and request context menus. The key handlers share
 * suppressKeyPress, which is set on key down when Enter, Insert or a Tab insert has acted, read in
 * OnKeyPress to swallow the Enter character, and cleared on key up. pendingRecord is read by Tab,
 * Return and Escape and cleared by an Escape cancel or after a row update. A click on the grid,
 * followed within the double-click time by a click on a child control, is raised as a double
 * click. The row update overrides reformat rows and feed value lists from the columnKeys columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;
using System.ComponentModel;
using Dalriza.Record;

public partial class RecordGrid : UltraGrid {

	/// <summary>
	/// Each case ends with break, so every key reaches base.OnKeyDown and then the saved
	/// CellClickAction is restored; setting e.Handled here only tells the base grid to skip its own
	/// handling.
	/// </summary>
	protected override void OnKeyDown(KeyEventArgs e) {
		if (e.Handled) {
			base.OnKeyDown(e);
			return;
		}
		// A pending record that is no longer valid is dropped first, so the Tab, Return and Escape
		// branches never act on it.
		if (pendingRecord != null && !pendingRecord.IsValid) {
			pendingRecord = null;
		}
		// CellClickAction is forced to RowSelect only while this key is handled, and prev restores
		// the caller's setting afterwards.
		CellClickAction prev = this.DisplayLayout.Override.CellClickAction;
		this.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;

		switch (e.KeyCode) {
		case Keys.Back:
			// Backspace on a cell that is not being edited empties it and opens the editor; while
			// editing, or with no active cell, the base grid handles the key.
			if (HasActiveCell()) {
				if (base.ActiveCell.IsInEditMode) {
					break;
				}
			} else {
				break;
			}
			ClearCellValue(base.ActiveCell, true);
			e.Handled = true;
			if (e.KeyCode == Keys.Back) {
				PerformAction(UltraGridAction.EnterEditMode);
			}
			break;
		case Keys.Tab:
			// Tab on the last cell, with a pending record and no Shift, appends a new row instead
			// of leaving the cell; in a parent-child source it goes under the pending record's
			// parent.
			if (AllowsDirectInsert() && pendingRecord != null && !e.Shift && (CurrentState & UltraGridState.CellLast) != 0) {
				if (GetRecordSource() != null && GetRecordSource().SupportsParentChildRelationships) {
					InsertRecordRow(pendingRecord.ParentRecord, null, true);
				} else {
					GetGridRow(null);
				}
				suppressKeyPress = true;
				e.Handled = true;
			}
			// The !HasActiveCell() test inside the negation short-circuits before ActiveCell is
			// read. Otherwise an editing cell moves to the next cell, or the previous one with
			// Shift, unless the grid is set to leave the control from its last cell.
			if (!(e.Handled || DisplayLayout.TabNavigation == TabNavigation.NextControlOnLastCell && ((CurrentState & UltraGridState.CellLast) != 0) || !HasActiveCell()) && (base.ActiveCell.IsInEditMode)) {
				e.Handled = true;
				if (e.Shift) {
					PerformAction(UltraGridAction.PrevCell);
				} else {
					PerformAction(UltraGridAction.NextCell);
				}
			}
			break;
		case Keys.Return:
			bool editEnded;
			editEnded = true;
			DataRecord lastRecord = null;
			// lastRecord is set only when the active row is the last one in its own rows
			// collection, so Enter on the final row can add a row even with no pending record.
			if (AllowsDirectInsert() && base.ActiveRow != null) {
				DataRecord rowRecord = GetRecord(base.ActiveRow);
				RowsCollection rows = base.ActiveRow.ParentCollection;
				int index = rows.IndexOf(base.ActiveRow);
				if (lastRecord == null && index == rows.Count - 1) {
					lastRecord = rowRecord;
				}
			}
			if (AllowsDirectInsert()) {
				if (pendingRecord != null || lastRecord != null) {
					// A plain Enter is marked handled even with no active cell. If the edit cannot
					// be ended, for example because the editor stays open after ExitEditMode,
					// editEnded stays false and no row is inserted.
					if (!(e.Shift || e.Control || e.Alt)) {
						DataRecord record;
						record = pendingRecord;
						e.Handled = true;
						if (HasActiveCell()) {
							if (base.ActiveCell.IsInEditMode) {
								PerformAction(UltraGridAction.ExitEditMode);
								if (base.ActiveCell.IsInEditMode) {
									editEnded = false;
								}
							}
							if (record == null) {
								record = lastRecord;
							}
							suppressKeyPress = true;
							if (editEnded) {
								if (GetRecordSource() != null && GetRecordSource().SupportsParentChildRelationships && record != null) {
									// The new row takes the active column's key, so the caret
									// lands in the same column of the inserted row.
									InsertRecordRow(record.ParentRecord, base.ActiveCell.Column.Key, true);
								} else {
									InsertRecordRow(null, base.ActiveCell.Column.Key, true);
								}
							}
						}
					}
				}
			}
			// A plain Enter that did not insert acts like a spreadsheet: it commits the edit and
			// moves down one cell, but only if the editor actually closed.
			if (!e.Control && !e.Shift && !e.Handled && HasActiveCell()) {
				if (base.ActiveCell.IsInEditMode) {
					PerformAction(UltraGridAction.ExitEditMode);
				}
				if (!base.ActiveCell.IsInEditMode) {
					PerformAction(UltraGridAction.BelowCell);
				}
				e.Handled = true;
			}
			// From here on only Ctrl+Enter is handled; Shift+Enter and Alt+Enter are left to the
			// base grid.
			if (!(e.Control) || e.Handled) {
				break;
			}
			e.Handled = true;
			if (HasActiveCell()) {
				if (base.ActiveCell.IsInEditMode) {
					PerformAction(UltraGridAction.ExitEditMode);
					if (base.ActiveCell.IsInEditMode) {
						editEnded = false;
					}
				}
				if (!editEnded) {
					break;
				}
				// A changed row is validated before RecordCommitting is raised, and nothing is
				// raised if the editor refused to close.
				if (base.ActiveCell.Row != null && base.ActiveCell.Row.DataChanged) {
					ValidateRow(base.ActiveCell.Row, true);
				}
				OnRecordCommitting(new RowOpenEventArgs(base.ActiveCell.Row, RowOpenEventArgs.RowOpenAction.Keyboard));
			}
			break;
		case Keys.Up:
			UltraGridRow previousRow;
			previousRow = base.ActiveRow;
			// Shift+Up passes Shift as pressed and Ctrl as not, so the selection grows upward
			// rather than moving.
			if (e.Shift) {
				if (HasActiveCell()) {
					if (base.ActiveCell.IsInEditMode) {
						PerformAction(UltraGridAction.ExitEditMode);
					}
					if (!base.ActiveCell.IsInEditMode) {
						PerformAction(UltraGridAction.AboveCell, true, false);
					}
				} else {
					PerformAction(UltraGridAction.AboveRow, true, false);
				}
				e.Handled = true;
			} else if (HasActiveCell()) {
				// Alt+Up leaves the cell even while editing, so a dropdown or multi-line editor
				// cannot keep the key.
				if (!base.ActiveCell.IsInEditMode || e.Alt) {
					PerformAction(UltraGridAction.AboveCell);
					SelectActiveRow();
					e.Handled = true;
				} else {
					HandleCellUpKey(base.ActiveCell, e);
				}
			} else if (base.ActiveRow != null) {
				// With a row but no cell, the first cell is activated before moving up, so the
				// result is a cell rather than a row. Group-by rows have no cells and move as
				// rows.
				if (!IsGroupByRow(base.ActiveRow)) {
					PerformAction(UltraGridAction.FirstCellInRow);
					SelectActiveRow();
					PerformAction(UltraGridAction.AboveCell);
					e.Handled = true;
				} else {
					PerformAction(UltraGridAction.AboveRow);
					e.Handled = true;
				}
			} else {
				// With nothing active, any arrow key only puts the focus on the first editable
				// cell.
				SelectFirstEditableCell();
				e.Handled = true;
			}
			// When the move did not change rows (already at the top), ValidateRow(row, true) is still called
			// on the same row.
			if (e.Handled && base.ActiveRow == previousRow && base.ActiveRow != null) {
				ValidateRow(base.ActiveRow, true);
			}
			break;
		case Keys.Down:
			UltraGridRow previousActiveRow;
			previousActiveRow = base.ActiveRow;
			// Mirrors Up: Shift extends the selection downward, Alt leaves an editing cell, and a
			// cell-less row first gets its first cell.
			if (e.Shift) {
				if (HasActiveCell()) {
					if (base.ActiveCell.IsInEditMode) {
						PerformAction(UltraGridAction.ExitEditMode);
					}
					if (!base.ActiveCell.IsInEditMode) {
						PerformAction(UltraGridAction.BelowCell, true, false);
					}
				} else {
					PerformAction(UltraGridAction.BelowRow, true, false);
				}
				e.Handled = true;
			} else if (HasActiveCell()) {
				if (!base.ActiveCell.IsInEditMode || e.Alt) {
					PerformAction(UltraGridAction.BelowCell);
					e.Handled = true;
				} else {
					HandleCellDownKey(base.ActiveCell, e);
				}
			} else if (base.ActiveRow != null) {
				if (!IsGroupByRow(base.ActiveRow)) {
					PerformAction(UltraGridAction.FirstCellInRow);
					SelectActiveRow();
					PerformAction(UltraGridAction.BelowCell);
				} else {
					PerformAction(UltraGridAction.BelowRow);
				}
				e.Handled = true;
			} else {
				SelectFirstEditableCell();
				e.Handled = true;
			}
			// Same as Up: a move that stays on the same row still calls ValidateRow(row, true) for it.
			if (e.Handled && base.ActiveRow == previousActiveRow && base.ActiveRow != null) {
				ValidateRow(base.ActiveRow, true);
			}
			break;
		case Keys.Left:
			bool atFirstCell;
			atFirstCell = false;
			// atFirstCell comes from the grid state flags, so it reflects the active cell's
			// position within its row.
			if ((CurrentState & UltraGridState.CellFirst) != 0) {
				atFirstCell = true;
			}
			if (HasActiveCell()) {
				// Alt+Left moves one cell back, or, from the first cell, only ends the edit.
				if (e.Alt) {
					if (!atFirstCell) {
						PerformAction(UltraGridAction.PrevCell);
					} else if (base.ActiveCell.IsInEditMode) {
						PerformAction(UltraGridAction.ExitEditMode);
					}
					e.Handled = true;
				} else if (!base.ActiveCell.IsInEditMode) {
					// Left with no edit in progress goes to the parent record only on Ctrl+Left or
					// from the first cell; otherwise the base grid moves the cell. When there is
					// no parent, InputFeedback.RejectShortcut is called.
					if (!e.Control && !atFirstCell) {
						break;
					}
					if (!ActivateParentRecord(base.ActiveCell.Row)) {
						if (base.ActiveCell.Row.ParentRow != null) {
							ActivateRow(base.ActiveCell.Row.ParentRow);
						} else {
							InputFeedback.RejectShortcut();
						}
					}
					e.Handled = true;
				} else if (base.ActiveCell.IsInEditMode && !atFirstCell && (base.ActiveCell.Column.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList)) {
					PerformAction(UltraGridAction.PrevCell);
					e.Handled = true;
				}
			} else if (base.ActiveRow != null) {
				// A row with no active cell goes to its parent record or parent row, in the same
				// order as the cell case.
				if (!ActivateParentRecord(base.ActiveRow)) {
					if (base.ActiveRow.ParentRow != null) {
						ActivateRow(base.ActiveRow.ParentRow);
					} else {
						InputFeedback.RejectShortcut();
					}
				}
				e.Handled = true;
			} else {
				SelectFirstEditableCell();
				e.Handled = true;
			}
			break;
		case Keys.Right:
			bool atLastCell = false;
			if ((CurrentState & UltraGridState.CellLast) != 0) {
				atLastCell = true;
			}
			if (HasActiveCell()) {
				// Alt+Right mirrors Alt+Left; the break skips the other Right handling.
				if (e.Alt) {
					if (!atLastCell) {
						PerformAction(UltraGridAction.NextCell);
					} else if (base.ActiveCell.IsInEditMode) {
						PerformAction(UltraGridAction.ExitEditMode);
					}
					e.Handled = true;
					break;
				}
				// At the last cell, with no edit, Right is swallowed, so the base grid does not
				// move the focus out of the row.
				if (!base.ActiveCell.IsInEditMode && atLastCell) {
					e.Handled = true;
					break;
				}
				// The base grid moves the caret or cell in every case except an editing
				// DropDownList cell that is not the last cell, which moves on to the next cell.
				if (!base.ActiveCell.IsInEditMode || atLastCell || (base.ActiveCell.Column.Style != Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList)) {
					break;
				}
				PerformAction(UltraGridAction.NextCell);
				e.Handled = true;
			} else if (base.ActiveRow != null) {
				if (!IsGroupByRow(base.ActiveRow)) {
					// A cell-less row activates its first cell and then moves one to the right, so
					// it lands on the second cell. A group-by row is expanded instead.
					PerformAction(UltraGridAction.FirstCellInRow);
					SelectActiveRow();
					PerformAction(UltraGridAction.NextCell);
				} else {
					PerformAction(UltraGridAction.ExpandRow);
				}
				e.Handled = true;
			} else {
				SelectFirstEditableCell();
				e.Handled = true;
			}
			break;
		case Keys.Space:
			// Space on a non-editing cell is always swallowed here. It toggles the row's expansion
			// only when the cell holds a GridRecord.
			if (HasActiveCell() && !base.ActiveCell.IsInEditMode) {
				if (base.ActiveCell.Value is DataRecord.GridRecord) {
					ToggleExpansion(base.ActiveCell.Row);
				}
				e.Handled = true;
				break;
			}
			if (base.ActiveRow == null || !IsGroupByRow(base.ActiveRow)) {
				break;
			}
			// A group-by row toggles open or shut, but the key is not marked handled, so the base
			// grid also sees it.
			UltraGridGroupByRow groupByRow = (UltraGridGroupByRow)base.ActiveRow;
			groupByRow.Expanded = !groupByRow.Expanded;
			break;
		case Keys.Insert:
			bool allowInsert = true;
			// Shift+Insert in an editing cell is left to the editor; the other combinations pick
			// the insert position: Ctrl+Shift adds at the end, Ctrl or Alt adds a child, Shift
			// adds after and a plain Insert adds before.
			if (HasActiveCell() && base.ActiveCell.IsInEditMode && e.Shift && !e.Control) {
				allowInsert = false;
			}
			if (!allowInsert) {
				break;
			}
			if (e.Control) {
				if (e.Shift) {
					ProcessInsert(false, RecordGridInsertMode.InsertAtEnd, false, true);
				} else {
					ProcessInsert(true, RecordGridInsertMode.InsertAsChild, false, false);
				}
			} else if (e.Alt) {
				ProcessInsert(true, RecordGridInsertMode.InsertAsChild, false, true);
			} else if (e.Shift) {
				ProcessInsert(true, RecordGridInsertMode.InsertAfter, false, false);
			} else {
				ProcessInsert(true, RecordGridInsertMode.InsertBefore, false, false);
			}
			suppressKeyPress = true;
			e.Handled = true;
			break;
		case Keys.Escape:
			if (pendingRecord != null) {
				DataRecord escapeRecord = null;
				UltraGridRow escapeRow = null;
				if (HasActiveCell()) {
					escapeRecord = GetRecord(base.ActiveCell.Row);
					escapeRow = base.ActiveCell.Row;
				} else if (base.ActiveRow != null && !IsGroupByRow(base.ActiveRow)) {
					escapeRecord = GetRecord(base.ActiveRow);
					escapeRow = base.ActiveRow;
				}
				// Escape cancels the pending record only when it matches the active row's record.
				// An unchanged row is dropped: RecordValidated is raised, and the edit is
				// cancelled if the record is still new and valid. BeginUpdate/EndUpdate hold
				// painting until the row is gone.
				if (escapeRecord != null && escapeRow != null && pendingRecord.Matches(escapeRecord)) {
					if (!escapeRow.DataChanged) {
						if (HasActiveCell() && base.ActiveCell.IsInEditMode) {
							PerformAction(UltraGridAction.ExitEditMode);
						}
						BeginUpdate();
						try {
							OnRecordValidated(new ContextArgs(pendingRecord));
							if (pendingRecord != null && pendingRecord.IsValid && pendingRecord.IsNew) {
								pendingRecord.CancelEdit();
							}
							pendingRecord = null;
						} finally {
							EndUpdate();
						}
						e.Handled = true;
					} else if (base.ActiveCell == null || !base.ActiveCell.IsInEditMode) {
						e.Handled = true;
					}
				}
			}
			// A reload that was held back is run now, whatever the outcome above.
			if (ReloadPending) {
				RefreshDisplay(false);
			}
			break;
		case Keys.Delete:
			bool rowSelected;
			rowSelected = false;
			bool cellEditing;
			cellEditing = false;
			bool cellActive;
			cellActive = false;
			// Delete on a selected, visible row requests a row delete, unless a cell is being
			// edited. Delete on an active cell without a row selection clears the cell and opens
			// its editor.
			if (base.ActiveRow != null && base.ActiveRow.Selected && !base.ActiveRow.Hidden) {
				rowSelected = true;
			}
			if (HasActiveCell()) {
				if (base.ActiveCell.IsInEditMode) {
					cellEditing = true;
				} else {
					cellActive = true;
				}
			}
			if (rowSelected) {
				if (cellEditing) {
					break;
				}
				e.Handled = true;
				OnDeleteRequested(EventArgs.Empty);
			} else if (cellActive) {
				ClearCellValue(base.ActiveCell, true);
				e.Handled = true;
				if (!cellEditing) {
					PerformAction(UltraGridAction.EnterEditMode);
				}
			}
			break;
		case Keys.Apps:
			// The Apps (menu) key raises the same context-menu request as a right click.
			OnContextMenuRequested(EventArgs.Empty);
			e.Handled = true;
			break;
		case Keys.Home:
			// Only Ctrl+Home and Ctrl+End are taken here, and only Ctrl+Home also restores the
			// scroll position; a plain Home or End is left to the base grid.
			if (!e.Control) {
				break;
			}
			PerformAction(UltraGridAction.FirstRowInGrid);
			SelectActiveRow();
			RestoreScrollPosition();
			e.Handled = true;
			break;
		case Keys.End:
			if (!e.Control) {
				break;
			}
			PerformAction(UltraGridAction.LastRowInGrid);
			SelectActiveRow();
			e.Handled = true;
			break;
		case Keys.Prior:
			if (e.Shift) {
				break;
			}
			// Page Up and Page Down are handled only when the move succeeds; a false result lets
			// the base grid page instead. Shift leaves them to the base grid for selection.
			e.Handled = MoveActiveRowUp();
			break;
		case Keys.Next:
			if (e.Shift) {
				break;
			}
			e.Handled = MoveActiveRowDown();
			break;
		default:
			// Ctrl+Shift+F2 forces a full reload of the display, then repaints at once.
			if (e.KeyCode == Keys.F2 && e.Control && e.Shift) {
				RefreshDisplay(true);
				Refresh();
				this.Update();
				e.Handled = true;
			}
			break;
		}
		base.OnKeyDown(e);
		this.DisplayLayout.Override.CellClickAction = prev;
		return;
	}

	protected void HandleCellUpKey(UltraGridCell ek, KeyEventArgs el) {
	}

	protected void HandleCellDownKey(UltraGridCell ek, KeyEventArgs el) {
	}

	/// <summary>
	/// Moves the active row up by a small page of visible rows, keeping the active column when a
	/// cell was active. Tracing it with all rows visible and active index 10: y1 starts at 9, the
	/// loop steps 8 to 3, counts six visible rows and activates row 3. Hidden rows are not counted,
	/// so the jump passes over them. At index 0 in the top band it re-activates the same row and
	/// returns true.
	/// </summary>
	protected bool MoveActiveRowUp() {
		UltraGridColumn column = null;
		if (HasActiveCell()) {
			column = base.ActiveCell.Column;
		}
		if (base.ActiveRow != null) {
			int y1 = Math.Max(0, base.ActiveRow.Index - 1);
			int rowCount = 0;
			// In a child band, reaching index 0 returns false, so the base grid handles the key,
			// which can move across the band boundary.
			if (y1 == 0 && base.ActiveRow.ParentRow != null) {
				return false;
			}
			UltraGridRow finalRow = base.ActiveRow;
			RowsCollection rows = finalRow.ParentCollection;
			UltraGridRow row = rows[y1];
			if (row != null) {
				while (row != null && y1 > 0 && rowCount < 6) {
					y1--;
					row = rows[y1];
					if (row != null && !row.HiddenResolved) {
						rowCount++;
						finalRow = row;
					}
				}
				// When no visible row was counted, the last row looked at is used if it is
				// visible.
				if (rowCount == 0 && row != null && !row.HiddenResolved) {
					finalRow = row;
				}
				row = finalRow;
				if (row != null) {
					if (column != null) {
						ActivateCell(row.Cells[column]);
					} else {
						ActivateRow(row);
					}
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Mirrors MoveActiveRowUp downward. With 20 visible rows and active index 10, y1 starts at 11,
	/// the loop steps 12 to 17, and row 17 becomes active.
	/// </summary>
	protected bool MoveActiveRowDown() {
		UltraGridColumn column = null;
		if (HasActiveCell()) {
			column = base.ActiveCell.Column;
		}
		if (base.ActiveRow != null) {
			int rowCount = 0;
			UltraGridRow finalRow = base.ActiveRow;
			RowsCollection rows = base.ActiveRow.ParentCollection;
			int count = rows.Count;
			// Math.Min keeps y1 inside the collection; at the last row of a child band the method
			// returns false and leaves the key to the base grid.
			int y1 = Math.Min(count - 1, finalRow.Index + 1);
			if (y1 == count - 1 && base.ActiveRow.ParentRow != null) {
				return false;
			}
			UltraGridRow row = rows[y1];
			if (row != null) {
				while (row != null && y1 < count - 1 && rowCount < 6) {
					y1++;
					row = rows[y1];
					if (row != null && !row.HiddenResolved) {
						rowCount++;
						finalRow = row;
					}
				}
				if (rowCount == 0 && row != null && !row.HiddenResolved) {
					finalRow = row;
				}
				row = finalRow;
				if (row != null) {
					if (column != null) {
						ActivateCell(row.Cells[column]);
					} else {
						ActivateRow(row);
					}
					return true;
				}
			}
		}
		return false;
	}

	protected override void OnKeyPress(KeyPressEventArgs e) {
		// The Enter character that follows an Enter handled in OnKeyDown is swallowed, so the
		// editor of the new or next cell does not get it.
		if (e.KeyChar == '\r' && suppressKeyPress) {
			e.Handled = true;
		} else if (HasActiveCell() && base.ActiveCell.IsInEditMode == false && !(base.ActiveCell.Column.IsReadOnly) && !(char.IsControl(e.KeyChar))) {
			// Space flips a bool cell, drops open a DropDownList cell, or is swallowed on a
			// GridRecord cell; any other Space is typed like other characters.
			if (e.KeyChar == ' ' && HasActiveCell() && !base.ActiveCell.IsInEditMode) {
				if (base.ActiveCell.Value is DataRecord.GridRecord) {
					e.Handled = true;
				} else if ((base.ActiveCell.Value is bool)) {
					base.ActiveCell.Value = !((bool)base.ActiveCell.Value);
					e.Handled = true;
				} else if ((base.ActiveCell.Column.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList)) {
					PerformAction(UltraGridAction.EnterEditModeAndDropdown);
					e.Handled = true;
				}
			}
			if (!e.Handled) {
				// A failure to enter edit mode is ignored, and the IsInEditMode check below then
				// skips the typing.
				try {
					if (HasActiveCell()) {
						PerformAction(UltraGridAction.EnterEditMode);
					}
				} catch (Exception) {
				}
				if (HasActiveCell() && base.ActiveCell.IsInEditMode) {
					// The column's own editor is preferred; an editor component is asked only when
					// none is set.
					EmbeddableEditorBase editor = base.ActiveCell.Column.Editor;
					if (editor == null && base.ActiveCell.Column.EditorComponent is IProvidesEmbeddableEditor) {
						editor = ((IProvidesEmbeddableEditor)base.ActiveCell.Column.EditorComponent).Editor;
					}
					if ((editor != null) && editor.SupportsSelectableText) {
						try {
							// DateTime editors are skipped, so the key goes through to them as
							// usual. Other editors have their selection replaced by the typed
							// character, which also replaces the text that was selected when
							// editing began.
							if (!(editor is DateTimeEditor)) {
								base.ActiveCell.SelText = new string(e.KeyChar, 1);
								e.Handled = true;
							}
						} catch (NotSupportedException) {
						}
					}
				}
			}
		}
		base.OnKeyPress(e);

	}

	protected override void OnKeyUp(KeyEventArgs e) {
		base.OnKeyUp(e);
		// Cleared on key up, so suppressKeyPress lasts only for the key press that set it.
		suppressKeyPress = false;
	}

	protected override void OnMouseDown(MouseEventArgs e) {
		bool handled;
		handled = false;
		Point point;
		point = new Point(e.X, e.Y);
		UIElement element;
		element = this.DisplayLayout.UIElement.ElementFromPoint(point);
		// A click on an expansion toggle toggles the row but still passes the click to the base
		// grid.
		if (element is ExpansionToggleElement) {
			UltraGridCell cell = (UltraGridCell)element.GetContext(typeof(UltraGridCell));
			if ((cell != null) && (cell.Row != null)) {
				ToggleExpansion(cell.Row);
			}
		} else if (element != null) {
			EditorWithExpansionElement expandButtonUIElement = element.GetAncestor(typeof(EditorWithExpansionElement)) as EditorWithExpansionElement;
			// A click on the indicator of an editor with expansion toggles the row, and the base
			// grid does not get the click.
			if (expandButtonUIElement != null && expandButtonUIElement.HitTestIndicator(point)) {
				UltraGridCell cell = (UltraGridCell)element.GetContext(typeof(UltraGridCell));
				if ((cell != null) && (cell.Row != null)) {
					ToggleExpansion(cell.Row);
					handled = true;
				}
			}
		}
		if (!handled) {
			base.OnMouseDown(e);
		}
	}
	/// <summary>
	/// A right click first activates the cell or row under the pointer, so the context menu acts on
	/// it. A cell in edit mode returns early and gets no menu, so the editor keeps its own
	/// right-click behaviour.
	/// </summary>
	protected override void OnMouseUp(MouseEventArgs e) {
		base.OnMouseUp(e);
		if (e.Button == System.Windows.Forms.MouseButtons.Right) {
			bool portable;
			portable = true;
			Point localPt;
			localPt = new Point(e.X, e.Y);
			UIElement elemHit;
			elemHit = this.DisplayLayout.UIElement.ElementFromPoint(localPt);
			try {
				if (elemHit != null) {
					UltraGridCell gridCell = ((UltraGridCell)elemHit.GetContext(typeof(UltraGridCell)));
					if (gridCell != null && gridCell.Disposed == false) {
						if (gridCell.IsInEditMode) {
							portable = false;
							return;
						}
						ActivateCell(gridCell);
					} else {
						UltraGridRow gridRow = ((UltraGridRow)elemHit.GetContext(typeof(UltraGridRow)));
						if (gridRow != null && gridRow.Disposed == false) {
							ActivateRow(gridRow);
						}
					}
				}
			} catch {
			}
			if (portable) {
				OnContextMenuRequested(EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// Each click on the grid starts a timer for the system double-click time and stores the screen
	/// position of the cursor. While clickPending is set, a click on a child control can complete a
	/// double click.
	/// </summary>
	protected override void OnClick(System.EventArgs e) {
		base.OnClick(e);
		clickPending = true;
		doubleClickTimer = new Timer();
		doubleClickTimer.Tick += new System.EventHandler(OnDoubleClickTimerTick);
		doubleClickTimer.Interval = SystemInformation.DoubleClickTime;
		doubleClickTimer.Start();
		lastClickLocation = Cursor.Position;
	}

	/// <summary>
	/// A child-control click within the timer window counts as a double click when the cursor is
	/// within half the DoubleClickSize of the first click on each axis; with a 4 by 4 size, it may
	/// move at most 2 pixels each way. Both positions are screen coordinates.
	/// </summary>
	protected void OnControlClicked(object sender, System.EventArgs e) {
		Point point;
		point = Cursor.Position; ;
		if (clickPending) {
			if (doubleClickTimer != null) {
				try {
					doubleClickTimer.Stop();
				} catch {
				}
			}
			doubleClickTimer = null;
			clickPending = false;

			int k;
			k = Math.Abs(point.X - lastClickLocation.X);
			int j;
			j = Math.Abs(point.Y - lastClickLocation.Y);
			Size size2;
			size2 = SystemInformation.DoubleClickSize;
			if (k <= size2.Width / 2 && j <= size2.Height / 2) {
				this.OnDoubleClick(new EventArgs());
			}
		}
	}
	protected void OnControlDoubleClicked(object sender, System.EventArgs e) {
		OnDoubleClick(e);
	}

	/// <summary>
	/// Once the double-click time has passed, the pending click is dropped, so a later child click
	/// stays a single click.
	/// </summary>
	protected void OnDoubleClickTimerTick(object sender, System.EventArgs e) {
		clickPending = false;
		if (doubleClickTimer != null) {
			try {
				doubleClickTimer.Stop();
				doubleClickTimer.Dispose();
			} catch {
			}
		}
		doubleClickTimer = null;
	}

	/// <summary>
	/// Every child control added to the grid, such as an editor, feeds its clicks into the
	/// double-click detection; OnControlRemoved unhooks the same handlers.
	/// </summary>
	protected override void OnControlAdded(ControlEventArgs e) {
		e.Control.Click += new System.EventHandler(OnControlClicked);
		e.Control.DoubleClick += new System.EventHandler(OnControlDoubleClicked);
	}
	protected override void OnControlRemoved(ControlEventArgs e) {
		e.Control.Click -= new System.EventHandler(OnControlClicked);
		e.Control.DoubleClick -= new System.EventHandler(OnControlDoubleClicked);
	}

	/// <summary>
	/// Any double click cancels a pending click timer. The cursor is hit-tested in client
	/// coordinates. A double click on a row raises RecordCommitting when rowDoubleClickOpens is
	/// set, and one on the empty row area adds a row at the end.
	/// </summary>
	protected override void OnDoubleClick(System.EventArgs e) {
		base.OnDoubleClick(e);
		clickPending = false;
		if (doubleClickTimer != null) {
			if (doubleClickTimer.Enabled) {
				try {
					doubleClickTimer.Stop();
					doubleClickTimer.Dispose();
				} catch {
				}
			}
			doubleClickTimer = null;
		}
		Point localPt;
		localPt = Cursor.Position;
		localPt = PointToClient(localPt);
		UIElement elemHit;
		elemHit = DisplayLayout.UIElement.ElementFromPoint(localPt);
		if (elemHit != null) {
			RowUIElement rowUIElement = elemHit.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.RowUIElement)) as RowUIElement;
			if (rowDoubleClickOpens && rowUIElement != null && rowUIElement.Row != null) {
				OnRecordCommitting(new RowOpenEventArgs(rowUIElement.Row, RowOpenEventArgs.RowOpenAction.DoubleClick));
			} else if (elemHit is RowColRegionIntersectionUIElement) {
				ProcessInsert(false, RecordGridInsertMode.InsertAtEnd, false, true);
			}
		}
	}

	protected override void OnInitializeRow(InitializeRowEventArgs e) {
		base.OnInitializeRow(e);
		FormatRow(e.Row);

		DataRecord record = GetRecord(e.Row);
		// maxRecordIndex only grows, and the row selector width is recomputed only when a record
		// with a higher index appears; for example, going from 99 to 100 widens the selector for
		// one more digit.
		if (record != null) {
			int index = Math.Max(maxRecordIndex, record.Index);
			if (index != maxRecordIndex) {
				maxRecordIndex = index;
				base.DisplayLayout.Override.RowSelectorWidth = GetRowSelectorWidth();
			}
		}
		// Value list items are collected from the columnKeys columns only on a first
		// initialization, and not while the grid is suspended or printing.
		if (!IsSuspended() && !IsPrinting && !(e.ReInitialize) && columnKeys.Count > 0) {
			foreach (string s in columnKeys) {
				if (e.Row.Cells.Exists(s)) {
					UltraGridCell cell = e.Row.Cells[s];
					if (cell.Column != null) {
						AddValueListItem(cell.Column, cell.Value, cell.Text);
					}
				}
			}
		}
	}

	protected override void OnBeforeRowUpdate(CancelableRowEventArgs e) {
		// List changes are deferred until OnAfterRowUpdate clears the flag. A full reformat is
		// flagged only for auto row sizing, when a changed cell is in a column of a record row.
		DeferListChanges = true;
		base.OnBeforeRowUpdate(e);
		if (IsGroupByRow(e.Row) || e.Row.IsFilterRow) {
			return;
		}
		if (ColumnSettingsSet != null && ColumnSettingsSet.HasRowSizing()) {
			if (ColumnSettingsSet.GetRowSizing() == RowSizing.AutoFree || ColumnSettingsSet.GetRowSizing() == RowSizing.AutoFixed) {
				foreach (ColumnSettings column in ColumnSettingsSet.GetColumns()) {
					if ((column.IsMultiLine() && e.Row.Cells.Exists(column.GetKey()) && e.Row.Cells[column.GetKey()].DataChanged)) {
						ListChangedPending = true;
						break;
					}
				}
			}
		}
	}

	protected override void OnAfterRowUpdate(RowEventArgs e) {
		// Clears the deferral and the pending cell-error and cancel flags set during the update
		// before the base event runs.
		DeferListChanges = false;
		cellErrorPending = false;
		cancelPending = false;
		base.OnAfterRowUpdate(e);
		if (HasMultiLineColumns) {
			e.Row.PerformAutoSize();
		}
		// A pending list change from OnBeforeRowUpdate reformats every row, because auto-sized
		// multi-line cells can change other rows; otherwise only this row is reformatted.
		if (ListChangedPending) {
			FormatRows(base.Rows);
		} else {
			FormatRow(e.Row);
		}
		// A completed row update ends the pending record, unless a commit is in progress;
		// RaiseActivated is skipped during loading.
		if (pendingRecord != null && !isCommitting) {
			pendingRecord = null;
			if (!isLoading) {
				RaiseActivated();
			}
		}
		DataRecord row = GetRecord(e.Row);
		// Values are added to the value lists for the columnKeys columns again, because the edit
		// may have introduced new values; failures for a cell are ignored.
		if (row != null && columnKeys.Count > 0) {
			foreach (string s in columnKeys) {
				if (e.Row.Cells.Exists(s)) {
					try {
						UltraGridCell cell = e.Row.Cells[s];
						if (cell.Column != null) {
							AddValueListItem(cell.Column, cell.Value, cell.Text);
						}
					} catch {
					}
				}
			}
		}
		FlushPendingRowSelection(false);
	}

	protected override void OnAfterCellUpdate(CellEventArgs e) {
		base.OnAfterCellUpdate(e);
		// Re-firing InitializeRow after a cell change sends the row back through OnInitializeRow,
		// so its formatting and the selector width follow the new value.
		e.Cell.Row.Refresh(RefreshRow.FireInitializeRow);
	}
}
