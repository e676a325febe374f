// Working replacement written from this project's callers: the grid's enumerations, holding the
// values the program sets and tests.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a column's cells are shown and edited.</summary>
	public enum ColumnStyle { Default, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList }

	/// <summary>How the bands of the layout are shown; OutlookGroupBy groups rows by the group-by columns.</summary>
	public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }

	/// <summary>What Tab does on the grid's last cell.</summary>
	public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }

	/// <summary>How group-by rows compare the values they group.</summary>
	public enum GroupByMode { Default, Value, Text }

	/// <summary>When a cell's button is shown.</summary>
	public enum ButtonDisplayStyle { Default, Always, OnMouseEnter, OnCellActivate, OnRowActivate }

	/// <summary>What a click on a cell does.</summary>
	public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect }

	/// <summary>How far the grid lets its rows scroll.</summary>
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

	/// <summary>When the grid redraws while the user drags the scroll bar.</summary>
	public enum ScrollStyle { Default, Deferred, Immediate }

	/// <summary>What an emptied cell stores in its data source.</summary>
	public enum Nullable { Automatic, Null, EmptyString, Nothing, Disallow }

	/// <summary>Actions the grid performs through PerformAction.</summary>
	public enum UltraGridAction
	{
		AboveCell, BelowCell, NextCell, PrevCell, AboveRow, BelowRow, NextRow, PrevRow,
		FirstCellInRow, LastCellInRow, FirstRowInGrid, LastRowInGrid, FirstCellInGrid, LastCellInGrid,
		EnterEditMode, EnterEditModeAndDropdown, ExitEditMode, UndoCell, UndoRow,
		ExpandRow, CollapseRow, ToggleRowExpansion, ToggleCellSel, ToggleRowSel, ActivateCell,
		DeleteRows, CommitRow, PageDownRow, PageUpRow
	}

	/// <summary>Flags that tell the grid's current state.</summary>
	[Flags]
	public enum UltraGridState : long
	{
		None = 0, Row = 1, Cell = 2, InEdit = 4, CellFirst = 8, CellLast = 16, RowFirst = 32, RowLast = 64,
		RowExpanded = 128, RowExpandable = 256, HasDropdown = 512, IsDroppedDown = 1024, IsCheckbox = 2048,
		FirstRowInGrid = 4096, LastRowInGrid = 8192, RowDirty = 16384, CellDirty = 32768, GroupByRow = 65536
	}

	/// <summary>Comparisons a filter condition makes.</summary>
	public enum FilterComparisionOperator
	{
		Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo,
		Like, NotLike, Match, DoesNotMatch, StartsWith, EndsWith, Contains, DoesNotContain, Custom
	}

	/// <summary>How the conditions of a filter are joined.</summary>
	public enum FilterLogicalOperator { And, Or }

	/// <summary>Which rows a band's column filters apply to.</summary>
	public enum RowFilterMode { Default, AllRowsInBand, SiblingRowsOnly }

	/// <summary>What happens to rows a filter excludes.</summary>
	public enum RowFilterAction { Default, HideFilteredOutRows, DisableFilteredOutRows, AppearancesOnly }

	/// <summary>How the user filters: icons in the headers or a filter row.</summary>
	public enum FilterUIType { Default, HeaderIcons, FilterRow }

	/// <summary>The operator a new filter row cell starts with.</summary>
	public enum FilterOperatorDefaultValue { Default, Equals, Contains, StartsWith, Like, Match }

	/// <summary>How rows, cells or columns can be selected.</summary>
	public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }

	/// <summary>What a click on a column header does.</summary>
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }

	/// <summary>How rows are sized.</summary>
	public enum RowSizing { Default, Fixed, Free, AutoFixed, AutoFree, Sychronized }

	/// <summary>A column's sort state.</summary>
	public enum SortIndicator { Default, None, Ascending, Descending, Disabled }

	/// <summary>How columns fill the grid's width.</summary>
	public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }

	/// <summary>When a row shows its expansion indicator.</summary>
	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnDisplay, CheckOnExpand }

	/// <summary>Whether a cell can be activated and edited.</summary>
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

	/// <summary>Whether the user may add rows.</summary>
	public enum AllowAddNew { Default, Yes, No, TemplateOnBottom, TemplateOnTop, FixedAddRowOnTop, FixedAddRowOnBottom }

	/// <summary>Whether the user may delete rows.</summary>
	public enum AllowDelete { Default, True, False }

	/// <summary>Kind of error an ErrorEventArgs reports.</summary>
	public enum ErrorType { Generic, Data, Print, Display, Printing }
}
