// Working replacement written from this project's callers: the grid's UI elements. The grid's top
// element lays out the group-by box, the column headers and the row area; the row area holds one row
// element per shown row, with its row selector, expansion indicator and cells. The elements draw the
// grid and serve hit testing and the creation and draw filters the program plugs in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The top element of a grid.</summary>
	public class UltraGridUIElement : ControlUIElementBase
	{
		private UltraGridBase grid;

		public UltraGridUIElement(UltraGridBase grid) : base(grid) { this.grid = grid; }

		public UltraGridBase Grid { get { return grid; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Appearance layoutAppearance = grid.DisplayLayout.AppearanceIfSet;
			if (layoutAppearance != null)
				layoutAppearance.MergeData(ref appearance, ref requestedProps);
			if (appearance.BackColor.IsEmpty)
				appearance.BackColor = grid.BackColor;
		}

		protected override void PositionChildElements()
		{
			ChildElements.Clear();
			Rectangle client = grid.ClientRectangle;
			Rectangle area = grid.DataArea;
			int top = client.Top;
			if (!grid.DisplayLayout.GroupByBox.Hidden)
			{
				GroupByBoxUIElement box = new GroupByBoxUIElement(this);
				box.Rect = new Rectangle(client.Left, top, area.Width, grid.GroupByBoxHeight);
				ChildElements.Add(box);
				top += grid.GroupByBoxHeight;
			}
			if (grid.DisplayLayout.Bands.Count > 0)
			{
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				int x = area.Left + grid.RowSelectorWidth;
				foreach (KeyValuePair<UltraGridColumn, int> column in grid.ColumnWidths(band, area.Width - grid.RowSelectorWidth))
				{
					HeaderUIElement header = new HeaderUIElement(this, column.Key.Header);
					header.Rect = new Rectangle(x, top, column.Value, UltraGridBase.HeaderHeight);
					ChildElements.Add(header);
					x += column.Value;
				}
			}
			// This stub places a single row area over the whole data area, while the library makes
			// one such element for each intersection of a row scroll region with a column scroll
			// region.
			RowColRegionIntersectionUIElement rowArea = new RowColRegionIntersectionUIElement(this);
			rowArea.Rect = area;
			ChildElements.Add(rowArea);
		}
	}

	/// <summary>The box that lists the columns the rows are grouped by.</summary>
	public class GroupByBoxUIElement : UIElement
	{
		public GroupByBoxUIElement(UIElement parent) : base(parent) { }

		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } set { } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			appearance.BackColor = SystemColors.ControlDark;
			appearance.ForeColor = SystemColors.ControlLightLight;
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraGridBase grid = (UltraGridBase)Control;
			List<string> captions = new List<string>();
			if (grid.DisplayLayout.Bands.Count > 0)
				foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].SortedColumns)
					if (column.IsGroupByColumn)
						captions.Add(column.Header.Caption);
			string text = captions.Count > 0 ? string.Join("  >  ", captions.ToArray())
				: (grid.DisplayLayout.GroupByBox.Prompt ?? "Drag a column header here to group by that column.");
			Rectangle rect = RectInsideBorders;
			rect.Inflate(-4, 0);
			drawParams.DrawText(text, rect, false);
		}
	}

	/// <summary>A column header: a click sorts by the column, the filter icon shows the filter list.</summary>
	public class HeaderUIElement : UIElement
	{
		private ColumnHeader header;

		public HeaderUIElement(UIElement parent, ColumnHeader header) : base(parent) { this.header = header; }

		public ColumnHeader Header { get { return header; } }
		public override object PrimaryContext { get { return header; } }
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Raised; } set { } }

		private bool ShowsFilterIcon
		{
			get
			{
				UltraGridBase grid = (UltraGridBase)Control;
				UltraGridOverride settings = grid.DisplayLayout.Override;
				bool allowed = header.Column.AllowRowFiltering == DefaultableBoolean.True
					|| (header.Column.AllowRowFiltering == DefaultableBoolean.Default
						&& (header.Band.Override.AllowRowFiltering == DefaultableBoolean.True || settings.AllowRowFiltering == DefaultableBoolean.True));
				return allowed && settings.FilterUIType != FilterUIType.FilterRow;
			}
		}

		private Rectangle FilterIconRect
		{
			get { Rectangle r = Rect; return new Rectangle(r.Right - 14, r.Top + (r.Height - 10) / 2, 10, 10); }
		}

		internal void OnClick(Point point)
		{
			UltraGridBase grid = (UltraGridBase)Control;
			if (ShowsFilterIcon && FilterIconRect.Contains(point))
				grid.ShowFilterDropDown(header.Column, new Point(Rect.Left, Rect.Bottom));
			else
				grid.HeaderClicked(header.Column);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridBase grid = (UltraGridBase)Control;
			grid.DisplayLayout.Override.HeaderAppearance.MergeData(ref appearance, ref requestedProps);
			if (appearance.BackColor.IsEmpty)
				appearance.BackColor = header.Selected ? SystemColors.ControlDark : SystemColors.Control;
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = RectInsideBorders;
			rect.Inflate(-3, 0);
			SortIndicator sort = header.Column.SortIndicator;
			if (sort == SortIndicator.Ascending || sort == SortIndicator.Descending || ShowsFilterIcon)
				rect.Width -= 14;
			drawParams.DrawText(header.Caption, rect, false);
			Graphics g = drawParams.Graphics;
			int x = Rect.Right - (ShowsFilterIcon ? 26 : 13);
			int y = Rect.Top + Rect.Height / 2;
			if (sort == SortIndicator.Ascending)
				g.FillPolygon(SystemBrushes.ControlDark, new Point[] { new Point(x, y + 3), new Point(x + 8, y + 3), new Point(x + 4, y - 3) });
			else if (sort == SortIndicator.Descending)
				g.FillPolygon(SystemBrushes.ControlDark, new Point[] { new Point(x, y - 3), new Point(x + 8, y - 3), new Point(x + 4, y + 3) });
			if (ShowsFilterIcon)
			{
				Rectangle icon = FilterIconRect;
				UltraGridBase grid = (UltraGridBase)Control;
				bool active = grid.DisplayLayout.Bands.Count > 0 && header.Band.ColumnFilters[header.Column].FilterConditions.Count > 0;
				g.FillPolygon(active ? Brushes.RoyalBlue : SystemBrushes.ControlDarkDark, new Point[] {
					new Point(icon.Left, icon.Top), new Point(icon.Right, icon.Top), new Point(icon.Left + 6, icon.Top + 5),
					new Point(icon.Left + 6, icon.Bottom), new Point(icon.Left + 4, icon.Bottom), new Point(icon.Left + 4, icon.Top + 5) });
			}
		}
	}

	/// <summary>The area where the rows are shown.</summary>
	public class RowColRegionIntersectionUIElement : UIElement
	{
		public RowColRegionIntersectionUIElement(UIElement parent) : base(parent) { }

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		protected override void PositionChildElements()
		{
			ChildElements.Clear();
			UltraGridBase grid = (UltraGridBase)Control;
			List<KeyValuePair<UltraGridRow, int>> rows = grid.DisplayRows;
			int y = Rect.Top;
			for (int i = grid.TopIndex; i < rows.Count && y < Rect.Bottom; i++)
			{
				UltraGridRow row = rows[i].Key;
				int height = row.Height > 0 ? row.Height : grid.RowHeight;
				RowUIElement element = new RowUIElement(this, row, rows[i].Value);
				element.Rect = new Rectangle(Rect.Left, y, Rect.Width, height);
				ChildElements.Add(element);
				y += height;
			}
		}
	}

	/// <summary>One shown row, with its row selector, expansion indicator and cells.</summary>
	public class RowUIElement : UIElement
	{
		private UltraGridRow row;
		private int depth;

		public RowUIElement(UIElement parent, UltraGridRow row, int depth) : base(parent)
		{
			this.row = row;
			this.depth = depth;
		}

		public UltraGridRow Row { get { return row; } }
		public override object PrimaryContext { get { return row; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridBase grid = (UltraGridBase)Control;
			ResolveRowAppearance(grid, row, ref appearance, ref requestedProps);
		}

		internal static void ResolveRowAppearance(UltraGridBase grid, UltraGridRow row, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (row.Selected)
			{
				appearance.BackColor = SystemColors.Highlight;
				appearance.ForeColor = SystemColors.HighlightText;
			}
			if (row.AppearanceIfSet != null)
				row.AppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			UltraGridOverride bandOverride = row.Band == null ? null : row.Band.Override;
			UltraGridOverride settings = grid.DisplayLayout.Override;
			bool alternate = row.Index % 2 == 1;
			if (alternate && bandOverride != null && bandOverride.RowAlternateAppearanceIfSet != null)
				bandOverride.RowAlternateAppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			if (alternate && settings.RowAlternateAppearanceIfSet != null)
				settings.RowAlternateAppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			if (bandOverride != null && bandOverride.RowAppearanceIfSet != null)
				bandOverride.RowAppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			if (settings.RowAppearanceIfSet != null)
				settings.RowAppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			if (row.IsGroupByRow && appearance.BackColor.IsEmpty)
				appearance.BackColor = SystemColors.Control;
			if (appearance.BackColor.IsEmpty)
				appearance.BackColor = SystemColors.Window;
		}

		protected override void PositionChildElements()
		{
			ChildElements.Clear();
			UltraGridBase grid = (UltraGridBase)Control;
			Rectangle rect = Rect;
			RowSelectorUIElement selector = new RowSelectorUIElement(this);
			selector.Rect = new Rectangle(rect.Left, rect.Top, grid.RowSelectorWidth, rect.Height);
			ChildElements.Add(selector);
			int x = rect.Left + grid.RowSelectorWidth + depth * UltraGridBase.Indent;
			if (row.IsExpandable || row.IsGroupByRow)
			{
				RowExpansionIndicatorUIElement indicator = new RowExpansionIndicatorUIElement(this, row);
				indicator.Rect = new Rectangle(x + 2, rect.Top + (rect.Height - 9) / 2, 9, 9);
				ChildElements.Add(indicator);
			}
			if (row.IsGroupByRow || row.Band == null)
			{
				UltraGridGroupByRow group = row as UltraGridGroupByRow;
				TextUIElement text = new TextUIElement(this, group != null ? group.GetDescriptionText() : string.Empty);
				text.Rect = new Rectangle(x + UltraGridBase.Indent, rect.Top, Math.Max(0, rect.Right - x - UltraGridBase.Indent), rect.Height);
				ChildElements.Add(text);
				return;
			}
			if (row.Band.parentBand != null)
				x += UltraGridBase.Indent;
			else
				x = rect.Left + grid.RowSelectorWidth;
			int available = rect.Right - (rect.Left + grid.RowSelectorWidth);
			foreach (KeyValuePair<UltraGridColumn, int> column in grid.ColumnWidths(row.Band, available))
			{
				CellUIElement cell = new CellUIElement(this, row.Cells[column.Key]);
				int left = x;
				int width = column.Value;
				if (ChildElements.Count == 2 && ChildElements[1] is RowExpansionIndicatorUIElement && row.Band.parentBand == null && depth == 0)
				{
					left += UltraGridBase.Indent;
					width -= UltraGridBase.Indent;
				}
				cell.Rect = new Rectangle(left, rect.Top, Math.Max(0, width), rect.Height);
				ChildElements.Add(cell);
				x += column.Value;
			}
		}
	}

	/// <summary>The selector at the left of a row.</summary>
	public class RowSelectorUIElement : UIElement
	{
		public RowSelectorUIElement(UIElement parent) : base(parent) { }

		public UltraGridRow Row { get { return (UltraGridRow)GetContext(typeof(UltraGridRow)); } }
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Raised; } set { } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridBase grid = (UltraGridBase)Control;
			UltraGridRow row = Row;
			if (row != null && row.RowSelectorAppearanceIfSet != null)
				row.RowSelectorAppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			if (grid.DisplayLayout.Override.RowSelectorAppearanceIfSet != null)
				grid.DisplayLayout.Override.RowSelectorAppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			if (appearance.BackColor.IsEmpty)
				appearance.BackColor = SystemColors.Control;
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraGridBase grid = (UltraGridBase)Control;
			UltraGridRow row = Row;
			if (row != null && row == grid.ActiveRow && ChildElements.Count == 0)
			{
				Rectangle r = RectInsideBorders;
				int y = r.Top + r.Height / 2;
				int x = r.Left + Math.Max(1, (r.Width - 5) / 2);
				drawParams.Graphics.FillPolygon(Brushes.Black, new Point[] { new Point(x, y - 4), new Point(x, y + 4), new Point(x + 4, y) });
			}
		}
	}

	/// <summary>The plus/minus box of a row that has child rows.</summary>
	public class RowExpansionIndicatorUIElement : ExpansionIndicatorUIElement
	{
		private UltraGridRow row;

		public RowExpansionIndicatorUIElement(UIElement parent, UltraGridRow row) : base(parent) { this.row = row; }

		public override object PrimaryContext { get { return row; } }
		public override bool IsOpen { get { return row.Expanded; } }

		protected override void Toggle()
		{
			UltraGridBase grid = (UltraGridBase)Control;
			grid.ToggleExpansion(row);
		}
	}

	/// <summary>One cell of a shown row.</summary>
	public class CellUIElement : UIElement
	{
		private UltraGridCell cell;

		public CellUIElement(UIElement parent, UltraGridCell cell) : base(parent) { this.cell = cell; }

		public UltraGridCell Cell { get { return cell; } }
		public UltraGridColumn Column { get { return cell.Column; } }
		public override object PrimaryContext { get { return cell; } }
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } set { } }
		public override Border3DSide BorderSides { get { return Border3DSide.Right | Border3DSide.Bottom; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraGridBase grid = (UltraGridBase)Control;
			if (cell == grid.ActiveCell && !cell.Row.Selected)
			{
				appearance.BackColor = SystemColors.Highlight;
				appearance.ForeColor = SystemColors.HighlightText;
			}
			if (cell.Selected)
			{
				appearance.BackColor = SystemColors.Highlight;
				appearance.ForeColor = SystemColors.HighlightText;
			}
			if (cell.AppearanceIfSet != null)
				cell.AppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			if (cell.Column.CellAppearanceIfSet != null)
				cell.Column.CellAppearanceIfSet.MergeData(ref appearance, ref requestedProps);
			RowUIElement.ResolveRowAppearance(grid, cell.Row, ref appearance, ref requestedProps);
			if (appearance.BorderColor.IsEmpty)
				appearance.BorderColor = SystemColors.ControlLight;
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraGridBase grid = (UltraGridBase)Control;
			if (grid.EditingCell == cell)
				return;
			Rectangle rect = RectInsideBorders;
			Type type = cell.Column.DataType;
			if ((type == typeof(bool) || type == typeof(bool?)) && cell.Column.ValueList == null)
			{
				object value = cell.Value;
				ButtonState state = value is bool && (bool)value ? ButtonState.Checked : ButtonState.Normal;
				int size = Math.Min(13, rect.Height - 2);
				if (size > 4)
					ControlPaint.DrawCheckBox(drawParams.Graphics, rect.Left + (rect.Width - size) / 2, rect.Top + (rect.Height - size) / 2, size, size, state | ButtonState.Flat);
				return;
			}
			rect.Inflate(-2, 0);
			if (cell.Column.Style == ColumnStyle.EditButton || cell.Column.ButtonDisplayStyle == ButtonDisplayStyle.Always && cell.Column.Style == ColumnStyle.EditButton)
			{
				Rectangle button = new Rectangle(rect.Right - 16, rect.Top + 1, 16, rect.Height - 2);
				ControlPaint.DrawButton(drawParams.Graphics, button, ButtonState.Normal);
				rect.Width -= 17;
			}
			drawParams.DrawText(cell.Text, rect, cell.Column.CellMultiLine == DefaultableBoolean.True);
		}
	}
}
