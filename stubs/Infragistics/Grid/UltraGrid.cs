// Working replacement written from this project's callers: the grid control the program derives from
// (printing with its print layout events) and the drop-down grid that serves as a column's value list.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid control.</summary>
	public class UltraGrid : UltraGridBase
	{
		public event InitializePrintEventHandler InitializePrint;
		public event InitializePrintPreviewEventHandler InitializePrintPreview;

		protected virtual void OnInitializePrint(CancelablePrintEventArgs e) { if (InitializePrint != null) InitializePrint(this, e); }
		protected virtual void OnInitializePrintPreview(CancelablePrintPreviewEventArgs e) { if (InitializePrintPreview != null) InitializePrintPreview(this, e); }

		/// <summary>Prints the shown rows, after InitializePrint lets it.</summary>
		public void Print()
		{
			CancelablePrintEventArgs e = new CancelablePrintEventArgs(CreatePrintLayout());
			OnInitializePrint(e);
			if (e.Cancel)
				return;
			using (PrintDocument document = CreatePrintDocument(e.PrintLayout, e.DefaultLogicalPageLayoutInfo))
				document.Print();
		}

		/// <summary>Shows the print preview, after InitializePrintPreview lets it: the pages drawn as they
		/// print, on letter paper with inch margins, without asking a printer (as the preview dialog does).</summary>
		public void PrintPreview()
		{
			CancelablePrintPreviewEventArgs e = new CancelablePrintPreviewEventArgs(CreatePrintLayout());
			OnInitializePrintPreview(e);
			if (e.Cancel)
				return;
			PagePrinter printer = new PagePrinter(this, e.PrintLayout, e.DefaultLogicalPageLayoutInfo);
			// The preview is a plain scrolling form with the page images stacked top to bottom.
			// The library's preview dialog has its own page navigation and zoom, and this stub has
			// neither.
			using (Form dialog = new Form())
			{
				dialog.Text = "Print Preview";
				dialog.AutoScroll = true;
				dialog.ClientSize = new Size(440, 560);
				PrintPageEventArgs page;
				do
				{
					Bitmap image = new Bitmap(850, 1100);
					using (Graphics graphics = Graphics.FromImage(image))
					{
						graphics.Clear(Color.White);
						page = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
						printer.PrintPage(this, page);
					}
					PictureBox view = new PictureBox();
					view.Image = image;
					view.SizeMode = PictureBoxSizeMode.Zoom;
					view.Bounds = new Rectangle(10, 10 + dialog.Controls.Count * 560, 425, 550);
					dialog.Controls.Add(view);
				}
				while (page.HasMorePages);
				dialog.ShowDialog(this);
				foreach (Control view in dialog.Controls)
					((PictureBox)view).Image.Dispose();
			}
		}

		/// <summary>A layout over the grid's bands and rows that the print events may change.</summary>
		private UltraGridLayout CreatePrintLayout()
		{
			UltraGridLayout print = new UltraGridLayout();
			foreach (UltraGridBand band in DisplayLayout.Bands)
				print.Bands.AddShared(band);
			print.PrintRows = Rows;
			return print;
		}

		private PrintDocument CreatePrintDocument(UltraGridLayout printLayout, LogicalPageLayoutInfo pageLayoutInfo)
		{
			PrintDocument document = new PrintDocument();
			PagePrinter printer = new PagePrinter(this, printLayout, pageLayoutInfo);
			document.BeginPrint += delegate { printer.Next = 0; };
			document.PrintPage += printer.PrintPage;
			return document;
		}

		/// <summary>Draws the shown rows page after page: the page header, the column captions, then the rows that fit.</summary>
		private sealed class PagePrinter
		{
			private readonly UltraGrid grid;
			private readonly UltraGridLayout printLayout;
			private readonly LogicalPageLayoutInfo pageLayoutInfo;
			private readonly List<KeyValuePair<UltraGridRow, int>> rows;
			internal int Next;

			internal PagePrinter(UltraGrid grid, UltraGridLayout printLayout, LogicalPageLayoutInfo pageLayoutInfo)
			{
				this.grid = grid;
				this.printLayout = printLayout;
				this.pageLayoutInfo = pageLayoutInfo;
				rows = new List<KeyValuePair<UltraGridRow, int>>(grid.DisplayRows);
			}

			internal void PrintPage(object sender, PrintPageEventArgs e)
			{
				Font font = grid.Font;
				Rectangle bounds = e.MarginBounds;
				int y = bounds.Top;
				int lineHeight = font.Height + 4;
				if (!string.IsNullOrEmpty(pageLayoutInfo.PageHeader))
				{
					e.Graphics.DrawString(pageLayoutInfo.PageHeader, font, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, lineHeight));
					y += 2 * lineHeight;
				}
				if (grid.DisplayLayout.Bands.Count > 0)
				{
					int x = bounds.Left + printLayout.Override.RowSelectorWidth;
					foreach (KeyValuePair<UltraGridColumn, int> column in grid.ColumnWidths(grid.DisplayLayout.Bands[0], bounds.Width))
					{
						e.Graphics.DrawString(column.Key.Header.Caption, font, Brushes.Black, new RectangleF(x, y, column.Value, lineHeight));
						x += column.Value;
					}
					y += lineHeight;
				}
				while (Next < rows.Count && y + lineHeight <= bounds.Bottom)
				{
					UltraGridRow row = rows[Next].Key;
					int x = bounds.Left + printLayout.Override.RowSelectorWidth + rows[Next].Value * Indent;
					if (row.IsGroupByRow)
						e.Graphics.DrawString(((UltraGridGroupByRow)row).GetDescriptionText(), font, Brushes.Black, x, y);
					else
						foreach (KeyValuePair<UltraGridColumn, int> column in grid.ColumnWidths(row.Band, bounds.Width))
						{
							e.Graphics.DrawString(row.Cells[column.Key].Text, font, Brushes.Black, new RectangleF(x, y, column.Value, lineHeight));
							x += column.Value;
						}
					y += lineHeight;
					Next++;
				}
				e.HasMorePages = Next < rows.Count;
			}
		}
	}

	/// <summary>A grid that drops down under a cell as the column's value list: the value member's
	/// value is stored, the display member's text is shown.</summary>
	public class UltraDropDown : UltraGridBase, IValueList
	{
		public string ValueMember { get; set; }
		public string DisplayMember { get; set; }
		public int MaxDropDownItems { get; set; }
		public int DropDownWidth { get; set; }

		public UltraDropDown()
		{
			MaxDropDownItems = 8;
		}

		/// <summary>The rows as value and text pairs.</summary>
		internal List<KeyValuePair<object, string>> GetItems()
		{
			List<KeyValuePair<object, string>> items = new List<KeyValuePair<object, string>>();
			if (DisplayLayout.Bands.Count == 0)
				return items;
			UltraGridBand band = DisplayLayout.Bands[0];
			UltraGridColumn valueColumn = band.Columns.Find(ValueMember);
			UltraGridColumn textColumn = band.Columns.Find(DisplayMember);
			if (valueColumn == null && band.Columns.Count > 0)
				valueColumn = band.Columns[0];
			if (textColumn == null)
				textColumn = band.Columns.Count > 1 && string.IsNullOrEmpty(ValueMember) ? band.Columns[1] : valueColumn;
			if (valueColumn == null)
				return items;
			foreach (UltraGridRow row in Rows.AllDataRows())
				items.Add(new KeyValuePair<object, string>(row.Cells[valueColumn].Value, row.Cells[textColumn].Text));
			return items;
		}

		public string GetText(object dataValue, ref int index)
		{
			List<KeyValuePair<object, string>> items = GetItems();
			for (int i = 0; i < items.Count; i++)
				if (Equals(items[i].Key, dataValue) || (items[i].Key != null && dataValue != null && items[i].Key.ToString() == dataValue.ToString()))
				{
					index = i;
					return items[i].Value;
				}
			index = -1;
			return null;
		}

		public object GetValue(string text, ref int index)
		{
			List<KeyValuePair<object, string>> items = GetItems();
			for (int i = 0; i < items.Count; i++)
				if (string.Equals(items[i].Value, text, StringComparison.CurrentCultureIgnoreCase))
				{
					index = i;
					return items[i].Key;
				}
			index = -1;
			return null;
		}
	}
}
