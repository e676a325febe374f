/*
 * Handles drag-and-drop, paste and move of records in a RecordGrid and records each change as an
 * undoable action. PerformRecordDrop adds a copy or parent-state action to a caller's
 * CompositeAction, reparents the record, then may reorder it beside the target. PasteRows
 * deep-copies the dragged records inside one compound action. MoveRows opens a compound action
 * only when reordering applies. Both then reorder through ApplyGroupByValues and DropRows, and
 * both resume grid action events and clear drag state in a finally block. The cell and row update
 * handlers log edits only while the grid reports it is not suspended.
 */
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

public partial class BaseDocumentForm : Form, ICommandRouter, IChordNotifier, ICommandContext
{
	/// <summary>
	/// The renamedSets table is passed to CopyDeep on each copy, so the caller can share it across
	/// several drops.
	/// </summary>
	protected virtual void PerformRecordDrop(RecordGrid grid, bool copy, Dalriza.Record.RecordDropPlacement placement, DataRecord target, DataRecord parent, DataRecord record, CompositeAction action, Hashtable renamedSets)
	{
		IUndoableAction recordAction = null;

		// Reordering relative to the target happens only for Before or After placements.
		bool rearrange = placement == Dalriza.Record.RecordDropPlacement.Before
			|| placement == Dalriza.Record.RecordDropPlacement.After;

		// A copy is recorded as a RecordEditAction on the new record. A move records
		// ParentStateAction only when the grid supports hierarchy. Otherwise no action is added
		// before reparenting.
		if(copy)
		{
			// copy
			record = record.CopyDeep(renamedSets);
			recordAction = new RecordEditAction(string.Empty, record);
		}
		else if(grid.SupportsHierarchy())
		{
			// move
			recordAction = new ParentStateAction(record);
		}

		if(recordAction != null)
		{
			action.AddAction(recordAction);
		}

		// The record returned from reparenting replaces the local one, and a null result skips the
		// reorder step.
		if(parent == null)
		{
			// top level record
			record = record.MakeTopLevelFromDrop(target, rearrange, action, true);
		}
		else
		{
			record = parent.MakeChildFromDrop(record, target, rearrange, action, true);
		}

		if(record != null)
		{
			// Placing the record beside the target also needs visible footers and a non-null
			// target. This mirrors the footer branch in PasteRows and MoveRows.
			if(rearrange && grid.AreFootersShown() && target != null)
			{
				record.MoveRelativeTo(target, placement, action);
			}
		}
	}

	protected void PasteRows(RecordGrid grid, RecordGrid.RecordLoadEventArgs args)
	{
		try
		{
			// Action events stay suspended until the outer finally, which also clears the drag
			// flag on every exit path.
			grid.SuspendActionEvents(true);

			DataRecord target = grid.GetRecord(args.Row);

			ArrayList draggedRecs = new ArrayList();
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow row in args.Rows)
			{
				DataRecord dragRec = grid.GetRecord(row);
				if (dragRec != null)
				{
					draggedRecs.Add(dragRec);
				}
			}

			DataRecord action;
			{
				ArrayList actions = new ArrayList();

				BeginCompoundAction(MessageFormatter.Format(StringDecryptor.Decrypt("ᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒰᓛᓘᓞᓙᒫᓢᒿᓊᓕᓞᓎᒪᓜᓜᓒᓐᓗᓖᓎᓗᓝᒸᓗᒭᓛᓘᓙᒪᓌᓝᓒᓘᓗᒷᓊᓖᓎ"), StringDecryptor.Decrypt("ᒭᓛᓘᓙ")));

				try
				{
					// remap named recset hashtables so duplicate copies didn't have name conflicts
					Hashtable renamedSets = new Hashtable();

					// One renamedSets table is shared by the whole loop, so every copy draws on
					// the same name remapping.
					foreach (DataRecord toSave in draggedRecs)
					{
						action = toSave.CopyDeep(renamedSets);
						if (action != null)
						{
							actions.Add(action);
						}
						AddAction(new RecordEditAction(string.Empty, action));
					}

					grid.SetDragActive(false);

					// Rows are rearranged when the grid sorts in banded style, or when it shows
					// footers. With neither, the paste only adds copies.
					bool rearrange = (grid.AllowsSort() && grid.IsBandedStyle())
						|| grid.AreFootersShown();

					if(rearrange)
					{
						UltraGridRow targetRow = null;
						// With no record under the drop row, the raw args.Row is used as the
						// target row.
						if(target != null)
						{
							targetRow = grid.FindRecordRow(target, grid.Rows, true);
						}
						else
						{
							targetRow = args.Row;
						}

						ArrayList movedRows = new ArrayList();
						// The copied records are found again as grid rows so that group-by values
						// and ordering can be applied to the copies rather than the originals.
						if(targetRow != null)
						{
							foreach(DataRecord moved in actions)
							{
								UltraGridRow movedRow = grid.FindRecordRow(moved, grid.Rows, true);
								if(movedRow != null)
								{
									movedRows.Add(movedRow);
								}
							}
						}

						if(
							grid.AllowsSort() && grid.IsBandedStyle()
							&& targetRow != null)
						{
							grid.ApplyGroupByValues(targetRow, movedRows);
						}

						if(grid.AreFootersShown())
						{
							this.DropRows(grid, targetRow, movedRows, args.Placement);
						}
					}
				}
				finally
				{
					// Closing in finally keeps the compound action balanced even when a copy or
					// reorder throws.
					EndCompoundAction();
				}
			}
		}
		finally
		{
			grid.ResumeActionEvents(false);
			grid.SetDragActive(false);
		}
	}


	protected void MoveRows(RecordGrid grid, RecordGrid.RecordLoadEventArgs args)
	{
		try
		{
			grid.SuspendActionEvents(true);

			// MoveRows makes no copies, and with neither condition true it only resumes events and
			// clears the drag flag.
			bool rearrange = (grid.AllowsSort() && grid.IsBandedStyle())
				|| grid.AreFootersShown();

			if(rearrange)
			{
				BeginCompoundAction(MessageFormatter.Format(StringDecryptor.Decrypt("ᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᓈᒰᓛᓘᓞᓙᒫᓢᒿᓊᓕᓞᓎᒪᓜᓜᓒᓐᓗᓖᓎᓗᓝᒸᓗᒭᓛᓘᓙᒪᓌᓝᓒᓘᓗᒷᓊᓖᓎ"), StringDecryptor.Decrypt("ᒭᓛᓘᓙ")));

				try
				{
					if (grid.AllowsSort() && grid.IsBandedStyle())
					{
						grid.ApplyGroupByValues(args.Row, args.Rows);
					}
					if (grid.AreFootersShown())
					{
						this.DropRows(grid, args.Row, args.Rows, args.Placement);
					}
				}
				finally
				{
					EndCompoundAction();
				}
			}
		}
		finally
		{
			grid.ResumeActionEvents(false);
			grid.SetDragActive(false);
		}
	}


	protected void DropRows(RecordGrid grid, Infragistics.Win.UltraWinGrid.UltraGridRow target, System.Collections.ArrayList dragRows, Dalriza.Record.RecordDropPlacement placement)
	{
		// Nothing happens when the target row has no record. Otherwise every move is gathered into
		// one CompositeAction and added as a single undo step.
		DataRecord targetRec = grid.GetRecord(target);
		if(targetRec != null)
		{
			grid.SuspendActionEvents(true);

			try
			{
				CompositeAction actions = new CompositeAction();

				foreach(Infragistics.Win.UltraWinGrid.UltraGridRow dragRow in dragRows)
				{
					DataRecord draggedRecord = grid.GetRecord(dragRow);
					if(draggedRecord != null)
					{
						draggedRecord.MoveRelativeTo(targetRec, placement, actions);
					}
				}
				this.AddAction(actions);
			}
			finally
			{
				grid.ResumeActionEvents(true);
			}
		}
	}


	protected void HandleBeforeCellUpdate(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
	{
		RecordGrid grid = (RecordGrid)sender;

		DataRecord dragged = grid.GetRecord(e.Cell.Row);

		// The action keeps the record id, column key and the old and new values, so the edit can
		// be undone by id.
		if (dragged != null && grid.IsSuspended() == false)
		{
			CellValueAction change = new CellValueAction(grid, dragged.RecordId, e.Cell.Column.Key, 
				e.Cell.Value, e.NewValue, DataRecord.ChangeType.Update);

			this.AddAction(change);
		}
	}

	protected virtual void AfterRowUpdateHandler(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
	{

		RecordGrid grid = (RecordGrid)sender;

		// The update action level is set only outside suspension.
		if(grid.IsSuspended() == false)
		{
			undoManager.SetActionLevel(DataRecord.ChangeType.Update);
		}
	}


	protected virtual void AddStandardMenus(bool importSpecimen1, int importSpecimen2, bool importSpecimen3)
	{
		// Forwards to the six-argument overload with the three extra flags false.
		AddStandardMenus(importSpecimen1,importSpecimen2,importSpecimen3,false, false, false);
	}

}
