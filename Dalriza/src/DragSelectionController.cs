using System;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Record;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

public partial class RecordGrid : UltraGrid
{
	/// <summary>
	/// Drags the selected rows of a record grid to a new place. While tracking it works out the
	/// row under the mouse and whether the rows go before, after or (in an outline grid) under it;
	/// at the end it hands the rows and the place to the grid's RecordLoad listeners, which move
	/// or copy the records.
	/// </summary>
	internal class DragSelectionController : IDisposable
	{
		private RecordGrid grid;
		private ISelectionManager selectionManager;
		private UltraGridRow[] draggedRows;
		private UltraGridRow targetRow;
		private RecordDropPlacement placement = RecordDropPlacement.After;
		private Point lastPoint;
		private bool tracking;

		public DragSelectionController(RecordGrid grid, ISelectionManager selectionManager)
		{
			this.grid = grid;
			this.selectionManager = selectionManager;
		}

		/// <summary>
		/// Takes the selected record rows as the rows to drag; false when none is selected or the
		/// grid does not let its records be moved.
		/// </summary>
		public bool DragStart(Selected selected)
		{
			if (!grid.IsDragEnabled() || !grid.CanMoveRecords())
				return false;
			System.Collections.ArrayList rows = new System.Collections.ArrayList();
			foreach (UltraGridRow row in selected.Rows)
			{
				if (grid.GetRecord(row) != null && !row.IsFilterRow)
					rows.Add(row);
			}
			if (rows.Count == 0)
				return false;
			draggedRows = (UltraGridRow[])rows.ToArray(typeof(UltraGridRow));
			return true;
		}

		public void BeginTrack()
		{
			tracking = true;
			targetRow = null;
			grid.Capture = true;
		}

		public void DragMove(Point point)
		{
			if (!tracking)
				return;
			lastPoint = point;
			targetRow = null;
			UIElement element = grid.DisplayLayout.UIElement == null ? null : grid.DisplayLayout.UIElement.ElementFromPoint(point);
			UltraGridRow row = element == null ? null : (UltraGridRow)element.GetContext(typeof(UltraGridRow));
			if (row != null && grid.GetRecord(row) != null && Array.IndexOf(draggedRows, row) < 0)
			{
				targetRow = row;
				UIElement rowElement = element.GetAncestor(typeof(RowUIElement));
				Rectangle bounds = rowElement != null ? rowElement.Rect : element.Rect;
				int offset = point.Y - bounds.Top;
				if (grid.IsOutlineMode())
				{
					if (offset < bounds.Height / 4)
						placement = RecordDropPlacement.Before;
					else if (offset >= bounds.Height - bounds.Height / 4)
						placement = RecordDropPlacement.After;
					else
						placement = RecordDropPlacement.Child;
				}
				else
				{
					placement = offset < bounds.Height / 2 ? RecordDropPlacement.Before : RecordDropPlacement.After;
				}
			}
			Cursor.Current = targetRow != null ? Cursors.Hand : Cursors.No;
		}

		/// <summary>After the grid scrolled under the mouse, the row under it is found again.</summary>
		public void DoDragScrollVertical()
		{
			DragMove(lastPoint);
		}

		/// <summary>
		/// Ends the drag; unless it was cancelled or is over no row, the dragged rows and the place
		/// go to the grid's RecordLoad listeners.
		/// </summary>
		public void EndTrack(bool cancel)
		{
			if (!tracking)
				return;
			tracking = false;
			grid.Capture = false;
			if (cancel || targetRow == null)
				return;
			RecordLoadEventArgs args = new RecordLoadEventArgs(targetRow, placement);
			args.AddRows(draggedRows);
			grid.RaiseRecordLoad(args);
		}

		public void Dispose()
		{
			if (tracking)
				EndTrack(true);
			draggedRows = null;
			targetRow = null;
		}
	}
}
