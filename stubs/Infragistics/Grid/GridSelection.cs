// Working replacement (part of the grid control), written from this project's callers: the grid is its own selection
// manager (rows and cells are selected, activated and ranged here), and when a subclass supplies another manager
// through GetSelectionManager() and the SelectionStrategyFilter gives a strategy for the row under the mouse, the
// grid's mouse messages go to that strategy, which works through the subclass's manager (RecordGrid drags its rows
// this way).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public abstract partial class UltraGridBase : ISelectionManager
	{
		private ISelectionStrategyFilter selectionStrategyFilter;
		private ISelectionStrategy mouseStrategy;
		private ISelectableItem pivotItem;

		/// <summary>Picks the selection strategy per item; null (or a null answer) keeps the grid's own selecting.</summary>
		public ISelectionStrategyFilter SelectionStrategyFilter
		{
			get { return selectionStrategyFilter; }
			set { selectionStrategyFilter = value; }
		}

		/// <summary>
		/// Gives a mouse message over the row to the strategy the filter picks, when a subclass has its own selection
		/// manager; false when the grid handles the message itself.
		/// </summary>
		private bool RouteToSelectionStrategy(UltraGridRow row, MouseMessageType type, MouseEventArgs e)
		{
			mouseStrategy = null;
			if (GetSelectionManager() == null || selectionStrategyFilter == null)
				return false;
			ISelectionStrategy strategy = selectionStrategyFilter.GetSelectionStrategy(row);
			if (strategy == null)
				return false;
			ISelectableItem item = row;
			MouseMessageInfo info = new MouseMessageInfo(type, e.Button, e.X, e.Y, ModifierKeys);
			if (!strategy.OnMouseMessage(ref item, ref info))
				return false;
			mouseStrategy = strategy;
			Capture = true;
			return true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (mouseStrategy != null)
			{
				ISelectableItem item = RowAtPoint(e.Location);
				MouseMessageInfo info = new MouseMessageInfo(MouseMessageType.Move, e.Button, e.X, e.Y, ModifierKeys);
				mouseStrategy.OnMouseMessage(ref item, ref info);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (mouseStrategy != null)
			{
				ISelectionStrategy strategy = mouseStrategy;
				mouseStrategy = null;
				Capture = false;
				ISelectableItem item = RowAtPoint(e.Location);
				MouseMessageInfo info = new MouseMessageInfo(MouseMessageType.Up, e.Button, e.X, e.Y, ModifierKeys);
				strategy.OnMouseMessage(ref item, ref info);
			}
		}

		private UltraGridRow RowAtPoint(Point point)
		{
			UIElement element = UIElement == null ? null : UIElement.ElementFromPoint(point);
			if (element == null)
				return null;
			RowUIElement rowElement = element as RowUIElement ?? element.GetAncestor(typeof(RowUIElement)) as RowUIElement;
			return rowElement == null ? null : rowElement.Row;
		}

		private static UltraGridRow RowOf(ISelectableItem item)
		{
			UltraGridCell cell = item as UltraGridCell;
			return cell != null ? cell.Row : item as UltraGridRow;
		}

		#region ISelectionManager (the grid's own selecting)

		bool ISelectionManager.ActivateItem(ISelectableItem item)
		{
			UltraGridCell cell = item as UltraGridCell;
			if (cell != null)
			{
				ActiveCell = cell;
				return ActiveCell == cell;
			}
			UltraGridRow row = item as UltraGridRow;
			if (row == null)
				return false;
			if (activeCell != null && activeCell.Row == row)
				return true;
			ActiveRow = row;
			return ActiveRow == row;
		}

		/// <summary>
		/// The fireEvent argument is ignored throughout this stub's selection methods, so selecting
		/// or unselecting raises no BeforeSelectChange or AfterSelectChange event, unlike the
		/// Infragistics grid, which raises them.
		/// </summary>
		bool ISelectionManager.SelectItem(ISelectableItem item, bool fireEvent)
		{
			UltraGridCell cell = item as UltraGridCell;
			if (cell != null)
			{
				selected.Cells.Add(cell);
				return true;
			}
			UltraGridRow row = item as UltraGridRow;
			if (row == null || ResolveSelectType() == SelectType.None)
				return false;
			if (ResolveSelectType() == SelectType.Single || ResolveSelectType() == SelectType.SingleAutoDrag)
				selected.Rows.Clear();
			selected.Rows.Add(row);
			return true;
		}

		bool ISelectionManager.UnselectItem(ISelectableItem item, bool fireEvent)
		{
			UltraGridCell cell = item as UltraGridCell;
			if (cell != null)
				selected.Cells.Remove(cell);
			else if (item is UltraGridRow)
				selected.Rows.Remove((UltraGridRow)item);
			else
				return false;
			return true;
		}

		bool ISelectionManager.SelectRange(ISelectableItem item, bool fireEvent)
		{
			UltraGridRow row = RowOf(item);
			UltraGridRow pivot = RowOf(pivotItem) ?? activeRow;
			if (row == null)
				return false;
			selected.Cells.Clear();
			selected.Rows.Clear();
			if (pivot == null || ResolveSelectType() == SelectType.Single || ResolveSelectType() == SelectType.SingleAutoDrag)
				selected.Rows.Add(row);
			else
				SelectRange(pivot, row);
			return true;
		}

		bool ISelectionManager.UnselectRange(ISelectableItem item, bool fireEvent)
		{
			UltraGridRow row = RowOf(item);
			UltraGridRow pivot = RowOf(pivotItem) ?? activeRow;
			int a = DisplayIndexOf(pivot), b = DisplayIndexOf(row);
			if (a < 0 || b < 0)
				return false;
			List<KeyValuePair<UltraGridRow, int>> display = DisplayRows;
			for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
				selected.Rows.Remove(display[i].Key);
			return true;
		}

		void ISelectionManager.SetPivotItem(ISelectableItem item, bool fireEvent)
		{
			pivotItem = item;
		}

		ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem initial)
		{
			return pivotItem ?? initial;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			SelectType type = ResolveSelectType();
			return type == SelectType.None
				|| ((type == SelectType.Single || type == SelectType.SingleAutoDrag) && selected.Rows.Count > 0 && !selected.Rows.Contains(RowOf(item)));
		}

		void ISelectionManager.ClearInitialSelection()
		{
			selected.Cells.Clear();
			selected.Rows.Clear();
		}

		void ISelectionManager.SetInitialSelection(ISelectableItem item)
		{
			pivotItem = item;
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
		}

		/// <summary>The grid itself drags no items; a subclass's manager may.</summary>
		bool ISelectionManager.OnDragStart(ISelectableItem item, Point point)
		{
			return false;
		}

		void ISelectionManager.OnDragMove(ref MouseMessageInfo messageInfo)
		{
		}

		void ISelectionManager.OnDragEnd(bool cancel)
		{
		}

		void ISelectionManager.OnMouseUp(ref MouseMessageInfo messageInfo)
		{
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			return selectionStrategyFilter == null ? null : selectionStrategyFilter.GetSelectionStrategy(item);
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			UltraGridRow row = RowOf(item);
			return row != null && ResolveSelectType() != SelectType.None
				&& (selected.Rows.Count == 0 || selected.Rows[0].Band == row.Band);
		}

		Control ISelectionManager.GetControl()
		{
			return this;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem initialItem)
		{
			UltraGridRow row = RowAtPoint(point);
			if (row != null)
				return row;
			List<KeyValuePair<UltraGridRow, int>> display = DisplayRows;
			if (display.Count == 0)
				return initialItem;
			if (point.Y < 0)
				return display[Math.Max(0, Math.Min(topIndex, display.Count - 1))].Key;
			return initialItem;
		}

		void ISelectionManager.DoDragScrollVertical(int dir)
		{
			SetTopIndex(topIndex + dir);
		}

		void ISelectionManager.DoDragScrollHorizontal(int dir)
		{
		}

		bool ISelectionManager.DoesDragNeedScrollVertical(Point p, ref int dir)
		{
			if (p.Y < 0)
				dir = -1;
			else if (p.Y > ClientSize.Height)
				dir = 1;
			else
				return false;
			return true;
		}

		/// <summary>
		/// Always false here and DoDragScrollHorizontal is empty, so dragging a selection past the
		/// left or right edge never scrolls the grid sideways, unlike the Infragistics grid, which
		/// scrolls its column region while a selection is dragged.
		/// </summary>
		bool ISelectionManager.DoesDragNeedScrollHorizontal(Point p, ref int dir)
		{
			return false;
		}

		void ISelectionManager.EnterSnakingMode(ISelectableItem item)
		{
		}

		#endregion
	}
}
