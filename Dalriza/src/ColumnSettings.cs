using System;
using System.Collections;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

/// <summary>
/// The settings of one record grid column: its field key, caption, widths (in characters),
/// visibility, editing style, value list and the filter conditions kept for it. The grid puts it
/// in the column's Tag while it lays the columns out.
/// </summary>
public class ColumnSettings
{
	/// <summary>A filter condition kept in the column settings.</summary>
	public class ColumnFilterCondition
	{
		private FilterComparisionOperator comparisonOperator;
		private object compareValue;

		public ColumnFilterCondition(FilterComparisionOperator comparisonOperator, object compareValue)
		{
			this.comparisonOperator = comparisonOperator;
			this.compareValue = compareValue;
		}

		public FilterComparisionOperator Operator
		{
			get { return comparisonOperator; }
		}

		public object CompareValue
		{
			get { return compareValue; }
		}
	}

	private Guid id;
	private string key;
	private string fieldName;
	private string toolTipText;
	private Type enumType;
	private string caption;
	private double width;
	private double minWidth;
	private double maxWidth;
	private bool visible = true;
	private bool multiLine;
	private bool sortable = true;
	private bool autoComplete;
	private bool suggestList;
	private bool booleanColumn;
	private string valueListName;
	private ColumnStyle style = ColumnStyle.Default;
	private DefaultableBoolean allowRowFiltering = DefaultableBoolean.Default;
	private object minValue;
	private object maxValue;
	private Infragistics.Win.UltraWinGrid.Nullable nullable = Infragistics.Win.UltraWinGrid.Nullable.Automatic;
	private string nullText = string.Empty;
	private string invalidMessage;
	private bool advisorEnabled;
	private bool builtinFilterCondEnabled;
	private ArrayList conditions = new ArrayList();
	private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;

	public ColumnSettings(string key)
	{
		this.key = key;
		this.fieldName = key;
	}

	public ColumnSettings(string key, string caption, double width) : this(key)
	{
		this.caption = caption;
		this.width = width;
	}

	/// <summary>A column known by its id, with its minimum, maximum (-1: none) and starting widths in characters.</summary>
	public ColumnSettings(Guid id, string key, int minWidth, int maxWidth, int width) : this(key)
	{
		this.id = id;
		this.minWidth = minWidth;
		this.maxWidth = maxWidth;
		this.width = width;
	}

	public Guid GetId() { return id; }
	/// <summary>A hidden column stays in the layout and can be shown again.</summary>
	public void SetHidden(bool value) { visible = !value; }
	public string GetToolTipText() { return toolTipText; }
	public void SetToolTipText(string value) { toolTipText = value; }
	/// <summary>The enumeration whose values the column shows, or null.</summary>
	public Type GetEnumType() { return enumType; }
	public void SetEnumType(Type value) { enumType = value; }

	public string GetKey() { return key; }
	public string GetFieldName() { return fieldName; }
	public void SetFieldName(string value) { fieldName = value; }
	public string GetCaption() { return caption; }
	public void SetCaption(string value) { caption = value; }
	public double GetWidth() { return width; }
	public void SetWidth(double value) { width = value; }
	public double GetMinWidth() { return minWidth; }
	public void SetMinWidth(double value) { minWidth = value; }
	public double GetMaxWidth() { return maxWidth; }
	public void SetMaxWidth(double value) { maxWidth = value; }
	public bool IsVisible() { return visible; }
	public void SetVisible(bool value) { visible = value; }
	public bool IsMultiLine() { return multiLine; }
	public void SetMultiLine(bool value) { multiLine = value; }
	public bool IsSortable() { return sortable; }
	public void SetSortable(bool value) { sortable = value; }
	public bool UsesAutoComplete() { return autoComplete; }
	public void SetAutoComplete(bool value) { autoComplete = value; }
	public bool UsesSuggestList() { return suggestList; }
	public void SetSuggestList(bool value) { suggestList = value; }
	public bool IsBooleanColumn() { return booleanColumn; }
	public void SetBooleanColumn(bool value) { booleanColumn = value; }
	public bool HasValueList() { return !StringUtil.IsBlank(valueListName); }
	public string GetValueListName() { return valueListName; }
	public void SetValueListName(string value) { valueListName = value; }
	public ColumnStyle GetStyle() { return style; }
	public void SetStyle(ColumnStyle value) { style = value; }
	public DefaultableBoolean GetAllowRowFiltering() { return allowRowFiltering; }
	public void SetAllowRowFiltering(DefaultableBoolean value) { allowRowFiltering = value; }
	public object GetMinValue() { return minValue; }
	public void SetMinValue(object value) { minValue = value; }
	public object GetMaxValue() { return maxValue; }
	public void SetMaxValue(object value) { maxValue = value; }
	public Infragistics.Win.UltraWinGrid.Nullable GetNullable() { return nullable; }
	public void SetNullable(Infragistics.Win.UltraWinGrid.Nullable value) { nullable = value; }
	public string GetNullText() { return nullText; }
	public void SetNullText(string value) { nullText = value; }
	/// <summary>Whether activating a cell of the column tells the grid's listeners the column's key.</summary>
	public bool IsAdvisorEnabled() { return advisorEnabled; }
	public void SetAdvisorEnabled(bool value) { advisorEnabled = value; }
	/// <summary>Whether the column's filter list is the grid's ready-made one.</summary>
	public bool IsBuiltinFilterCondEnabled() { return builtinFilterCondEnabled; }
	public void SetBuiltinFilterCondEnabled(bool value) { builtinFilterCondEnabled = value; }

	/// <summary>The message shown when a value typed into the column is not valid; null for the grid's own.</summary>
	public string InvalidMessage
	{
		get { return invalidMessage; }
		set { invalidMessage = value; }
	}

	/// <summary>The filter conditions kept for the column.</summary>
	public ArrayList Conditions
	{
		get { return conditions; }
	}

	/// <summary>How the kept filter conditions combine.</summary>
	public FilterLogicalOperator LogicalOperator
	{
		get { return logicalOperator; }
		set { logicalOperator = value; }
	}

	/// <summary>Converts a size in characters to pixels; 0 (no size) stays 0.</summary>
	public int ToPixels(double characters, double charWidth)
	{
		if (characters <= 0.0)
			return 0;
		return (int)Math.Round(characters * charWidth);
	}
}

/// <summary>
/// The column settings of one record grid: its columns in order, row sizing, grouping, header
/// click action and whether rows can be filtered. Column size and order changes made in the grid
/// are written back to it.
/// </summary>
public class GridLayout
{
	private ArrayList columns = new ArrayList();
	private ArrayList groupByColumns = new ArrayList();
	private RowSizing rowSizing = RowSizing.Default;
	private int rowSizingAutoMaxLines;
	private bool allowRowFiltering;
	private bool autoFitColumns;
	private bool showGroupByBox;
	private HeaderClickAction headerClickAction = HeaderClickAction.Default;

	private string name;
	private long id;

	public GridLayout()
	{
	}

	/// <summary>A named layout; id 0 is a layout the page keeps itself.</summary>
	public GridLayout(string name, long id)
	{
		this.name = name;
		this.id = id;
	}

	public string GetName() { return name; }
	public long GetId() { return id; }

	/// <summary>The column settings in display order.</summary>
	public ArrayList Columns
	{
		get { return columns; }
	}

	public HeaderClickAction HeaderClickAction
	{
		get { return headerClickAction; }
		set { headerClickAction = value; }
	}

	public ColumnSettings AddColumn(ColumnSettings column)
	{
		columns.Add(column);
		return column;
	}

	public ArrayList GetColumns() { return columns; }

	/// <summary>Returns the settings of the column with the key, or null.</summary>
	public ColumnSettings GetSortField(string key)
	{
		foreach (ColumnSettings column in columns)
		{
			if (string.Equals(column.GetKey(), key))
				return column;
		}
		return null;
	}

	public bool HasRowSizing() { return rowSizing != RowSizing.Default; }
	public RowSizing GetRowSizing() { return rowSizing; }
	public void SetRowSizing(RowSizing value) { rowSizing = value; }
	public bool HasRowSizingAutoMaxLines() { return rowSizingAutoMaxLines > 0; }
	public int GetRowSizingAutoMaxLines() { return rowSizingAutoMaxLines; }
	public void SetRowSizingAutoMaxLines(int value) { rowSizingAutoMaxLines = value; }
	public bool AllowsRowFiltering() { return allowRowFiltering; }
	public void SetAllowRowFiltering(bool value) { allowRowFiltering = value; }
	public bool AutoFitColumns() { return autoFitColumns; }
	public void SetAutoFitColumns(bool value) { autoFitColumns = value; }
	public bool ShowGroupByBox() { return showGroupByBox; }
	public void SetShowGroupByBox(bool value) { showGroupByBox = value; }
	/// <summary>Clicking a column header sorts the rows on it (several columns with Shift) instead of selecting.</summary>
	public void SetAllowSorting(bool value) { headerClickAction = value ? HeaderClickAction.SortMulti : HeaderClickAction.Default; }
	/// <summary>Rows can be grouped by dragging a column header into the group-by box.</summary>
	public void SetAllowGrouping(bool value) { showGroupByBox = value; }
	public bool HasGroupByColumns() { return groupByColumns.Count > 0; }
	public ArrayList GetGroupByColumns() { return groupByColumns; }

	/// <summary>Keeps a column's new width, in characters.</summary>
	public void SetSize(string key, double width)
	{
		ColumnSettings column = GetSortField(key);
		if (column != null)
			column.SetWidth(width);
	}

	/// <summary>Reorders the columns by the positions given per key.</summary>
	public void SetPosition(Hashtable positions)
	{
		ArrayList ordered = new ArrayList(columns);
		ordered.Sort(new PositionComparer(positions));
		columns.Clear();
		columns.AddRange(ordered);
	}

	private class PositionComparer : IComparer
	{
		private Hashtable positions;
		public PositionComparer(Hashtable positions) { this.positions = positions; }
		public int Compare(object x, object y)
		{
			return Position((ColumnSettings)x).CompareTo(Position((ColumnSettings)y));
		}
		private int Position(ColumnSettings column)
		{
			object position = positions[column.GetKey()];
			return position is int ? (int)position : int.MaxValue;
		}
	}
}
