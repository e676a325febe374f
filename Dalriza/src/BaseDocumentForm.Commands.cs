using System.Windows.Forms;
using Dalriza.Common;

/// <summary>
/// The form's command handlers, found by the form's router (RouteFormCommand) through their
/// attributes: the information-form commands (commit, commit and close, close), Help, the Edit
/// commands on the focused control or the form's undo history, and the outline moves on the
/// focused record grid.
/// </summary>
public partial class BaseDocumentForm
{
	[Command((long)StandardCommands.IFCommit)]
	protected bool OnCommit(CommandInfo command)
	{
		return Save();
	}

	[Command((long)StandardCommands.IFCommitAndClose)]
	protected void OnCommitAndClose(CommandInfo command)
	{
		if (Save())
		{
			Close();
		}
	}

	[Command((long)StandardCommands.IFClose)]
	protected void OnCloseCommand(CommandInfo command)
	{
		Close();
	}

	[Command((long)StandardCommands.HelpHelp)]
	protected bool OnHelpCommand(CommandInfo command)
	{
		return ShowHelp();
	}

	/// <summary>
	/// Undo goes to a focused text box that can undo, else to the form's undo history.
	/// </summary>
	[Command((long)StandardCommands.EditUndo)]
	protected void OnEditUndo(CommandInfo command)
	{
		TextBoxBase textBox = GetActiveControl() as TextBoxBase;
		if (textBox != null && textBox.CanUndo)
		{
			textBox.Undo();
		}
		else if (undoManager.CanUndo)
		{
			undoManager.Undo();
			OnUndoRedoPerformed();
		}
	}

	[Command((long)StandardCommands.EditRedo)]
	protected void OnEditRedo(CommandInfo command)
	{
		TextBoxBase textBox = GetActiveControl() as TextBoxBase;
		RichTextBox richText = textBox as RichTextBox;
		if (richText != null && richText.CanRedo)
		{
			richText.Redo();
		}
		else if (undoManager.CanRedo)
		{
			undoManager.Redo();
			OnUndoRedoPerformed();
		}
	}

	[Command((long)StandardCommands.EditCut)]
	protected void OnEditCut(CommandInfo command)
	{
		TextBoxBase textBox = GetActiveControl() as TextBoxBase;
		if (textBox != null)
		{
			textBox.Cut();
		}
	}

	/// <summary>
	/// In a record grid Copy keeps the selected records for Paste; in a text box, the selected text.
	/// </summary>
	[Command((long)StandardCommands.EditCopy)]
	protected void OnEditCopy(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		TextBoxBase textBox = GetActiveControl() as TextBoxBase;
		if (grid != null && !(grid.ActiveCell != null && grid.ActiveCell.IsInEditMode))
		{
			copiedGrid = grid;
			copiedRecords = grid.GetSelectedRecords(true);
		}
		else if (textBox != null)
		{
			textBox.Copy();
		}
	}

	/// <summary>
	/// In the grid the records were copied from, Paste adds copies of those still there after the
	/// active row (PasteRows, one undo step); in a text box, the clipboard's text.
	/// </summary>
	[Command((long)StandardCommands.EditPaste)]
	protected void OnEditPaste(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		TextBoxBase textBox = GetActiveControl() as TextBoxBase;
		if (grid != null && grid == copiedGrid && !(grid.ActiveCell != null && grid.ActiveCell.IsInEditMode))
		{
			RecordGrid.RecordLoadEventArgs args = new RecordGrid.RecordLoadEventArgs(grid.ActiveRow, Dalriza.Record.RecordDropPlacement.After);
			foreach (DataRecord record in copiedRecords)
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow row = record.IsValid ? grid.FindRecordRow(record, grid.Rows, true) : null;
				if (row != null)
				{
					args.AddRow(row);
				}
			}
			PasteRows(grid, args);
		}
		else if (textBox != null)
		{
			textBox.Paste();
		}
	}

	private RecordGrid copiedGrid;
	private System.Collections.ArrayList copiedRecords;

	/// <summary>
	/// Edit > Pickup Record keeps the selected records of the focused record grid.
	/// </summary>
	[Command((long)StandardCommands.ActionsRecordPickup)]
	protected void OnRecordPickup(CommandInfo command)
	{
		pickedUpGrid = FindRecordGrid(GetActiveControl());
		pickedUpRecords = pickedUpGrid != null ? pickedUpGrid.GetSelectedRecords(true) : null;
	}

	/// <summary>
	/// Edit > Drop at Same Level / Drop As Child move the picked-up records beside or under the
	/// active row of their grid, Drop Copy at Same Level / Drop Copy as Child put copies there
	/// (PerformRecordDrop, one undo step).
	/// </summary>
	[CommandRangeAttribute((long)StandardCommands.ActionsRecordDropAsChild, (long)StandardCommands.ActionsRecordDropCopyAtSameLevel)]
	protected void OnRecordDrop(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		DataRecord target = grid != null && grid == pickedUpGrid ? grid.GetRecord(grid.ActiveRow) : null;
		if (target == null)
		{
			return;
		}
		long id = command.GetId();
		bool copy = id == (long)StandardCommands.ActionsRecordDropCopyAsChild || id == (long)StandardCommands.ActionsRecordDropCopyAtSameLevel;
		bool asChild = id == (long)StandardCommands.ActionsRecordDropAsChild || id == (long)StandardCommands.ActionsRecordDropCopyAsChild;
		CompositeAction action = new CompositeAction();
		System.Collections.Hashtable renamedSets = new System.Collections.Hashtable();
		foreach (DataRecord record in pickedUpRecords)
		{
			if (record.IsValid && record != target)
			{
				PerformRecordDrop(grid, copy, asChild ? Dalriza.Record.RecordDropPlacement.Child : Dalriza.Record.RecordDropPlacement.After,
					target, asChild ? target : target.ParentRecord, record, action, renamedSets);
			}
		}
		AddAction(action);
		grid.RefreshDisplay(false);
	}

	private RecordGrid pickedUpGrid;
	private System.Collections.ArrayList pickedUpRecords;

	/// <summary>
	/// In a record grid Delete deletes the selected records (one undo step); in a text box, the
	/// selected text.
	/// </summary>
	[Command((long)StandardCommands.EditDelete)]
	protected void OnEditDelete(CommandInfo command)
	{
		Control control = GetActiveControl();
		RecordGrid grid = FindRecordGrid(control);
		if (grid != null)
		{
			PerformActiveRecordDelete(grid);
		}
		else if (control is TextBoxBase)
		{
			((TextBoxBase)control).SelectedText = string.Empty;
		}
	}

	/// <summary>
	/// Edit > Clear takes the selected text out of the focused text box.
	/// </summary>
	[Command((long)StandardCommands.EditClear)]
	protected void OnEditClear(CommandInfo command)
	{
		TextBoxBase textBox = GetActiveControl() as TextBoxBase;
		if (textBox != null)
		{
			textBox.SelectedText = string.Empty;
		}
	}

	[Command((long)StandardCommands.EditSelectAll)]
	protected void OnEditSelectAll(CommandInfo command)
	{
		TextBoxBase textBox = GetActiveControl() as TextBoxBase;
		if (textBox != null)
		{
			textBox.SelectAll();
		}
	}

	/// <summary>
	/// Fill Down (Ctrl+Shift+D) gives the active cell of the focused record grid the value of the
	/// cell above it (one undo step, through the grid's cell update).
	/// </summary>
	[Command((long)StandardCommands.EditFillDown)]
	protected void OnEditFillDown(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		Infragistics.Win.UltraWinGrid.UltraGridCell cell = grid != null ? grid.ActiveCell : null;
		if (cell != null && !cell.IsInEditMode && !cell.Column.IsReadOnly && cell.Row.Index > 0)
		{
			cell.Value = cell.Row.ParentCollection[cell.Row.Index - 1].Cells[cell.Column.Key].Value;
		}
	}

	/// <summary>
	/// The Edit items' state (and the Undo/Redo text) follow the focused control and the undo
	/// history.
	/// </summary>
	[NotifyRange((long)StandardCommands.EditUndo, (long)StandardCommands.EditSelectAll)]
	protected void UpdateEditCommand(ActionEventArgs e)
	{
		Control control = GetActiveControl();
		RecordGrid grid = FindRecordGrid(control);
		EditMenuStateUpdater.UpdateEditItemState(e.Command, e.State, undoManager, grid != null ? grid : control);
		// Rows copied from the grid can be pasted into it with no cell active.
		if (e.State != null && e.Command.GetId() == (long)StandardCommands.EditPaste && grid != null && grid == copiedGrid)
		{
			e.State.Enabled = true;
		}
	}

	[Command((long)StandardCommands.ActionsIndent)]
	protected void OnActionsIndent(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid != null)
		{
			CompositeAction action = new CompositeAction();
			grid.IndentSelectedRecord(action);
			AddAction(action);
		}
	}

	[Command((long)StandardCommands.ActionsOutdent)]
	protected void OnActionsOutdent(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid != null)
		{
			CompositeAction action = new CompositeAction();
			grid.OutdentSelectedRecords(action);
			AddAction(action);
		}
	}

	[Command((long)StandardCommands.ActionsMoveUp)]
	protected void OnActionsMoveUp(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid != null)
		{
			CompositeAction action = new CompositeAction();
			grid.MoveSelectedRecordUp(action);
			AddAction(action);
		}
	}

	[Command((long)StandardCommands.ActionsMoveDown)]
	protected void OnActionsMoveDown(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid != null)
		{
			CompositeAction action = new CompositeAction();
			grid.MoveSelectedRecordDown(action);
			AddAction(action);
		}
	}

	/// <summary>
	/// Structure > Remove Gaps in Priority Sequence and Reprioritize Unique renumber the ranked
	/// records that share the active record's priority sequence (the records its prioritizer relates
	/// to it), in their order from the first one's priority: closing the gaps and keeping equal
	/// priorities equal, or giving each record a priority of its own (one undo step).
	/// </summary>
	[Command((long)StandardCommands.ActionsRemovePriorityGaps)]
	[Command((long)StandardCommands.ActionsReprioritizeUnique)]
	protected void OnActionsReprioritize(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		DataRecord record = grid != null ? grid.GetRecord(grid.ActiveRow) : null;
		ITaskPriorityRules rules = record != null ? record.RecordPrioritizer : null;
		if (rules == null || !rules.IsRankPrioritized(record))
		{
			return;
		}
		System.Collections.Generic.List<DataRecord> sequence = new System.Collections.Generic.List<DataRecord>();
		foreach (DataRecord related in rules.GetRelatedRecords(record, null))
		{
			sequence.Add(related);
		}
		sequence.Add(record);
		sequence.Sort(delegate(DataRecord x, DataRecord y) { return x.PriorityCompare(y, true); });
		bool unique = command.GetId() == (long)StandardCommands.ActionsReprioritizeUnique;
		CompositeAction action = new CompositeAction();
		int place = rules.GetPriority(sequence[0]);
		int previous = place;
		for (int i = 0; i < sequence.Count; i++)
		{
			int priority = rules.GetPriority(sequence[i]);
			if (i > 0 && (unique || priority != previous))
			{
				place++;
			}
			previous = priority;
			if (place != priority)
			{
				action.AddAction(rules.SetPriority(sequence[i], place, rules.GetOrdinal(sequence[i]), true));
			}
		}
		AddAction(action);
		grid.RefreshDisplay(false);
	}

	[Command((long)StandardCommands.ActionsExpandAll)]
	protected void OnActionsExpandAll(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid != null)
		{
			grid.ExpandAllRows(true);
		}
	}

	[Command((long)StandardCommands.ActionsCollapse)]
	protected void OnActionsCollapse(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid != null)
		{
			grid.ExpandAllRows(false);
		}
	}

	/// <summary>
	/// Actions > Open Selected Records opens the rows selected in the focused record grid.
	/// </summary>
	[Command((long)StandardCommands.IFOpenSelectedItems)]
	protected void OnOpenSelectedItems(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid != null)
		{
			grid.OpenSelectedRows();
		}
	}

	/// <summary>
	/// Expand All Children, Expand To Level 1-9 and Expand / Collapse All Groups on the focused
	/// record grid, as one undo step each.
	/// </summary>
	[Command((long)StandardCommands.ActionsExpandAllChildren)]
	[Command((long)StandardCommands.ActionsExpandAllGroups)]
	[Command((long)StandardCommands.ActionsCollapseAllGroups)]
	[CommandRangeAttribute((long)StandardCommands.ActionsExpandToLevel1, (long)StandardCommands.ActionsExpandToLevel9)]
	protected void OnActionsExpand(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid == null)
			return;
		long id = command.GetId();
		if (id == (long)StandardCommands.ActionsExpandAllChildren)
			AddAction(grid.ExpandAllChildRecords(true));
		else if (id == (long)StandardCommands.ActionsExpandAllGroups)
			AddAction(grid.ExpandAllRecords(true));
		else if (id == (long)StandardCommands.ActionsCollapseAllGroups)
			AddAction(grid.CollapseAllRecords(true));
		else
			AddAction(grid.SetOutlineLevel((int)(id - (long)StandardCommands.ActionsExpandToLevel1) + 1, true));
	}

	/// <summary>
	/// Add Item > Insert Top Level / Before / After / As Child add a row to the focused record grid.
	/// </summary>
	[Command((long)StandardCommands.ActionsInsertTopLevel)]
	[Command((long)StandardCommands.ActionsInsertBefore)]
	[Command((long)StandardCommands.ActionsInsertAfter)]
	[Command((long)StandardCommands.ActionsInsertAsChild)]
	protected void OnActionsInsert(CommandInfo command)
	{
		RecordGrid grid = FindRecordGrid(GetActiveControl());
		if (grid == null)
			return;
		switch (command.GetCommandId())
		{
			case (long)StandardCommands.ActionsInsertTopLevel: grid.InsertRow(Dalriza.Record.RecordGridInsertMode.InsertAtEnd); break;
			case (long)StandardCommands.ActionsInsertBefore: grid.InsertRow(Dalriza.Record.RecordGridInsertMode.InsertBefore); break;
			case (long)StandardCommands.ActionsInsertAfter: grid.InsertRow(Dalriza.Record.RecordGridInsertMode.InsertAfter); break;
			default: grid.InsertRow(Dalriza.Record.RecordGridInsertMode.InsertAsChild); break;
		}
	}

	/// <summary>
	/// The Format commands (Bold, Bullets, Indent ...) act on the focused text editor.
	/// </summary>
	[CommandRangeAttribute((long)StandardCommands.FormatFont, (long)StandardCommands.FormatDecreaseIndent)]
	protected void OnFormatCommand(CommandInfo command)
	{
		TXTextControl.TextControl editor = GetActiveControl() as TXTextControl.TextControl;
		if (editor != null)
		{
			TextCommands.Execute(command.GetId(), editor);
		}
	}

	/// <summary>
	/// The record grid the control is or lies in (a grid's cell editor is a child of the grid).
	/// </summary>
	private static RecordGrid FindRecordGrid(Control control)
	{
		while (control != null && !(control is RecordGrid))
		{
			control = control.Parent;
		}
		return (RecordGrid)control;
	}
}
