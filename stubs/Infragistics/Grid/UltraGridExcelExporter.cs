// Working replacement written from this project's callers: the grid's Excel exporter, handing the shown
// rows on to NPOI, which writes the .xls workbook.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	/// <summary>Writes a grid to a workbook of one sheet: the column captions, then the shown rows as they show.</summary>
	public class UltraGridExcelExporter : Component
	{
		public void Export(UltraGrid grid, string fileName)
		{
			HSSFWorkbook workbook = new HSSFWorkbook();
			ISheet sheet = workbook.CreateSheet("Sheet1");
			if (grid.DisplayLayout.Bands.Count > 0)
				WriteRow(sheet.CreateRow(0), grid.DisplayLayout.Bands[0], null);
			foreach (KeyValuePair<UltraGridRow, int> shown in grid.DisplayRows)
			{
				IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
				if (shown.Key.IsGroupByRow)
					row.CreateCell(0).SetCellValue(((UltraGridGroupByRow)shown.Key).GetDescriptionText());
				else
					WriteRow(row, shown.Key.Band, shown.Key);
			}
			using (FileStream stream = File.Create(fileName))
				workbook.Write(stream);
		}

		/// <summary>The band's shown columns: their captions, or the row's cell texts.</summary>
		private static void WriteRow(IRow row, UltraGridBand band, UltraGridRow gridRow)
		{
			int i = 0;
			foreach (UltraGridColumn column in band.GetVisibleColumns())
				row.CreateCell(i++).SetCellValue(gridRow == null ? column.Header.Caption : gridRow.Cells[column].Text);
		}
	}
}
