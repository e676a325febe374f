// Working replacement written from this project's callers: the event arguments and handlers the grid
// raises, carrying what the program's handlers read and set.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void InitializeGroupByRowEventHandler(object sender, InitializeGroupByRowEventArgs e);
	public delegate void RowEventHandler(object sender, RowEventArgs e);
	public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
	public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
	public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);
	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
	public delegate void BandEventHandler(object sender, BandEventArgs e);
	public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);
	public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);
	public delegate void BeforeRowFilterDropDownEventHandler(object sender, BeforeRowFilterDropDownEventArgs e);
	public delegate void BeforeRowFilterDropDownPopulateEventHandler(object sender, BeforeRowFilterDropDownPopulateEventArgs e);
	public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);
	public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
	public delegate void InitializePrintEventHandler(object sender, CancelablePrintEventArgs e);
	public delegate void InitializePrintPreviewEventHandler(object sender, CancelablePrintPreviewEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		private UltraGridLayout layout;
		public InitializeLayoutEventArgs(UltraGridLayout layout) { this.layout = layout; }
		public UltraGridLayout Layout { get { return layout; } }
	}

	public class InitializeRowEventArgs : EventArgs
	{
		private UltraGridRow row;
		private bool reInitialize;
		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { this.row = row; this.reInitialize = reInitialize; }
		public UltraGridRow Row { get { return row; } }
		/// <summary>True when the row was initialized before and is being initialized again.</summary>
		public bool ReInitialize { get { return reInitialize; } }
	}

	public class InitializeGroupByRowEventArgs : EventArgs
	{
		private UltraGridGroupByRow row;
		private bool reInitialize;
		public InitializeGroupByRowEventArgs(UltraGridGroupByRow row, bool reInitialize) { this.row = row; this.reInitialize = reInitialize; }
		public UltraGridGroupByRow Row { get { return row; } }
		public bool ReInitialize { get { return reInitialize; } }
	}

	public class RowEventArgs : EventArgs
	{
		private UltraGridRow row;
		public RowEventArgs(UltraGridRow row) { this.row = row; }
		public UltraGridRow Row { get { return row; } }
	}

	public class CancelableRowEventArgs : CancelEventArgs
	{
		private UltraGridRow row;
		public CancelableRowEventArgs(UltraGridRow row) { this.row = row; }
		public UltraGridRow Row { get { return row; } }
	}

	public class CellEventArgs : EventArgs
	{
		private UltraGridCell cell;
		public CellEventArgs(UltraGridCell cell) { this.cell = cell; }
		public UltraGridCell Cell { get { return cell; } }
	}

	public class CancelableCellEventArgs : CancelEventArgs
	{
		private UltraGridCell cell;
		public CancelableCellEventArgs(UltraGridCell cell) { this.cell = cell; }
		public UltraGridCell Cell { get { return cell; } }
	}

	public class BeforeCellUpdateEventArgs : CancelEventArgs
	{
		private UltraGridCell cell;
		private object newValue;
		public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { this.cell = cell; this.newValue = newValue; }
		public UltraGridCell Cell { get { return cell; } }
		public object NewValue { get { return newValue; } }
	}

	/// <summary>What went wrong when a value could not be written to the data source.</summary>
	public class DataErrorInfo
	{
		private Exception exception;
		private UltraGridRow row;
		private UltraGridCell cell;
		private object invalidValue;
		public DataErrorInfo(Exception exception, UltraGridRow row, UltraGridCell cell, object invalidValue)
		{
			this.exception = exception; this.row = row; this.cell = cell; this.invalidValue = invalidValue;
		}
		public Exception Exception { get { return exception; } }
		public UltraGridRow Row { get { return row; } }
		public UltraGridCell Cell { get { return cell; } }
		public object InvalidValue { get { return invalidValue; } }
	}

	public class ErrorEventArgs : CancelEventArgs
	{
		private ErrorType errorType;
		private DataErrorInfo dataErrorInfo;
		public ErrorEventArgs(ErrorType errorType, string errorText, DataErrorInfo dataErrorInfo)
		{
			this.errorType = errorType; this.ErrorText = errorText; this.dataErrorInfo = dataErrorInfo;
		}
		public ErrorType ErrorType { get { return errorType; } }
		/// <summary>The message the grid shows unless a handler cancels it.</summary>
		public string ErrorText { get; set; }
		public DataErrorInfo DataErrorInfo { get { return dataErrorInfo; } }
	}

	public class CellDataErrorEventArgs : EventArgs
	{
		public CellDataErrorEventArgs(bool forceExit) { this.ForceExit = forceExit; this.RaiseErrorEvent = true; this.RestoreOriginalValue = true; }
		public bool ForceExit { get; set; }
		public bool RaiseErrorEvent { get; set; }
		public bool RestoreOriginalValue { get; set; }
		public bool StayInEditMode { get; set; }
	}

	public class BandEventArgs : EventArgs
	{
		private UltraGridBand band;
		public BandEventArgs(UltraGridBand band) { this.band = band; }
		public UltraGridBand Band { get { return band; } }
	}

	/// <summary>Which kind of column move happened.</summary>
	public enum PosChanged { Moved, Swapped, Sized }

	public class AfterColPosChangedEventArgs : EventArgs
	{
		private PosChanged posChanged;
		private ColumnHeader[] columnHeaders;
		public AfterColPosChangedEventArgs(PosChanged posChanged, ColumnHeader[] columnHeaders) { this.posChanged = posChanged; this.columnHeaders = columnHeaders; }
		public PosChanged PosChanged { get { return posChanged; } }
		public ColumnHeader[] ColumnHeaders { get { return columnHeaders; } }
	}

	public class FilterRowEventArgs : EventArgs
	{
		private UltraGridRow row;
		public FilterRowEventArgs(UltraGridRow row, bool rowFilteredOut) { this.row = row; this.RowFilteredOut = rowFilteredOut; }
		public UltraGridRow Row { get { return row; } }
		/// <summary>Whether the row is excluded; handlers may change it.</summary>
		public bool RowFilteredOut { get; set; }
	}

	public class BeforeRowFilterDropDownEventArgs : CancelEventArgs
	{
		private UltraGridColumn column;
		private ValueList valueList;
		public BeforeRowFilterDropDownEventArgs(UltraGridColumn column, ValueList valueList) { this.column = column; this.valueList = valueList; }
		public UltraGridColumn Column { get { return column; } }
		public ValueList ValueList { get { return valueList; } }
	}

	public class BeforeRowFilterDropDownPopulateEventArgs : EventArgs
	{
		private UltraGridColumn column;
		private ValueList valueList;
		public BeforeRowFilterDropDownPopulateEventArgs(UltraGridColumn column, ValueList valueList) { this.column = column; this.valueList = valueList; }
		public UltraGridColumn Column { get { return column; } }
		public ValueList ValueList { get { return valueList; } }
		/// <summary>When set, the grid does not add its own items to the list.</summary>
		public bool Handled { get; set; }
	}

	public class AfterRowFilterChangedEventArgs : EventArgs
	{
		private UltraGridColumn column;
		private ColumnFilter newColumnFilter;
		public AfterRowFilterChangedEventArgs(UltraGridColumn column, ColumnFilter newColumnFilter) { this.column = column; this.newColumnFilter = newColumnFilter; }
		public UltraGridColumn Column { get { return column; } }
		public ColumnFilter NewColumnFilter { get { return newColumnFilter; } }
	}

	public class BeforeRowsDeletedEventArgs : CancelEventArgs
	{
		private UltraGridRow[] rows;
		public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg) { this.rows = rows; this.DisplayPromptMsg = displayPromptMsg; }
		public UltraGridRow[] Rows { get { return rows; } }
		public bool DisplayPromptMsg { get; set; }
	}

	/// <summary>
	/// Unlike Infragistics, these print event args carry no PrintDocument. They hold only the print
	/// layout and the page layout info.
	/// </summary>
	public class CancelablePrintEventArgs : CancelEventArgs
	{
		private UltraGridLayout printLayout;
		private LogicalPageLayoutInfo pageLayoutInfo = new LogicalPageLayoutInfo();
		public CancelablePrintEventArgs(UltraGridLayout printLayout) { this.printLayout = printLayout; }
		public UltraGridLayout PrintLayout { get { return printLayout; } }
		public LogicalPageLayoutInfo DefaultLogicalPageLayoutInfo { get { return pageLayoutInfo; } }
	}

	/// <summary>What each printed page carries besides the rows: the header text at its top.</summary>
	public class LogicalPageLayoutInfo
	{
		/// <summary>
		/// In this stub, LogicalPageLayoutInfo holds only PageHeader. The Infragistics version also
		/// has the page footer and the fit-to-pages settings that shape the printed pages.
		/// </summary>
		public string PageHeader { get; set; }
	}

	public class CancelablePrintPreviewEventArgs : CancelablePrintEventArgs
	{
		public CancelablePrintPreviewEventArgs(UltraGridLayout printLayout) : base(printLayout) { }
	}
}
