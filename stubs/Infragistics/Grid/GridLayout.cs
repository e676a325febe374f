// Working replacement written from this project's callers: the grid's layout (bands, columns, headers,
// overrides, sorting, filters and value lists). The grid builds it from its data source and reads it
// to lay out, sort, group and filter its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Settings that apply to every band, or to one band when set on the band's Override.</summary>
	public class UltraGridOverride
	{
		private Appearance rowAppearance, rowAlternateAppearance, rowSelectorAppearance, filterRowAppearance,
			cellAppearance, headerAppearance, activeRowAppearance, activeCellAppearance, selectedRowAppearance,
			groupByRowAppearance;
		private int rowSelectorWidth;

		public RowFilterAction RowFilterAction { get; set; }
		public RowFilterMode RowFilterMode { get; set; }
		public FilterUIType FilterUIType { get; set; }
		public FilterOperatorDefaultValue FilterOperatorDefaultValue { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public RowSizing RowSizing { get; set; }
		public int RowSizingAutoMaxLines { get; set; }
		public DefaultableBoolean AllowUpdate { get; set; }
		public AllowAddNew AllowAddNew { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public int DefaultRowHeight { get; set; }

		/// <summary>Width of the row selectors; 0 means the default width.</summary>
		public int RowSelectorWidth
		{
			get { return rowSelectorWidth; }
			set { rowSelectorWidth = value; }
		}
		public void ResetRowSelectorWidth() { rowSelectorWidth = 0; }

		public Appearance RowAppearance { get { return Get(ref rowAppearance); } set { rowAppearance = value; } }
		public Appearance RowAlternateAppearance { get { return Get(ref rowAlternateAppearance); } set { rowAlternateAppearance = value; } }
		public bool HasRowAlternateAppearance { get { return rowAlternateAppearance != null; } }
		public Appearance RowSelectorAppearance { get { return Get(ref rowSelectorAppearance); } set { rowSelectorAppearance = value; } }
		public Appearance FilterRowAppearance { get { return Get(ref filterRowAppearance); } set { filterRowAppearance = value; } }
		public Appearance CellAppearance { get { return Get(ref cellAppearance); } set { cellAppearance = value; } }
		public Appearance HeaderAppearance { get { return Get(ref headerAppearance); } set { headerAppearance = value; } }
		public Appearance ActiveRowAppearance { get { return Get(ref activeRowAppearance); } set { activeRowAppearance = value; } }
		public Appearance ActiveCellAppearance { get { return Get(ref activeCellAppearance); } set { activeCellAppearance = value; } }
		public Appearance SelectedRowAppearance { get { return Get(ref selectedRowAppearance); } set { selectedRowAppearance = value; } }
		public Appearance GroupByRowAppearance { get { return Get(ref groupByRowAppearance); } set { groupByRowAppearance = value; } }

		internal Appearance RowAppearanceIfSet { get { return rowAppearance; } }
		internal Appearance RowAlternateAppearanceIfSet { get { return rowAlternateAppearance; } }
		internal Appearance RowSelectorAppearanceIfSet { get { return rowSelectorAppearance; } }

		private static Appearance Get(ref Appearance appearance)
		{
			if (appearance == null)
				appearance = new Appearance();
			return appearance;
		}
	}

	/// <summary>The box above the grid that shows the group-by columns.</summary>
	public class GroupByBox
	{
		/// <summary>
		/// The group-by box starts hidden in this stub. In Infragistics it shows above the grid
		/// unless Hidden is set to true.
		/// </summary>
		private bool hidden = true;
		internal UltraGridLayout Layout;
		public bool Hidden
		{
			get { return hidden; }
			set { hidden = value; if (Layout != null) Layout.Changed(false); }
		}
		public string Prompt { get; set; }
	}

	/// <summary>The bands of a layout; band 0 holds the data source's top-level rows.</summary>
	public class BandsCollection : IEnumerable
	{
		private List<UltraGridBand> bands = new List<UltraGridBand>();
		internal UltraGridLayout Layout;

		public int Count { get { return bands.Count; } }
		public UltraGridBand this[int index] { get { return bands[index]; } }
		public UltraGridBand this[string key]
		{
			get
			{
				foreach (UltraGridBand band in bands)
					if (string.Equals(band.Key, key, StringComparison.OrdinalIgnoreCase))
						return band;
				throw new ArgumentException("No band with key " + key);
			}
		}
		public bool Exists(string key)
		{
			foreach (UltraGridBand band in bands)
				if (string.Equals(band.Key, key, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}
		/// <summary>Adds a band made at design time; its columns are kept when the grid binds.</summary>
		public void Add(UltraGridBand band)
		{
			band.Layout = Layout;
			band.Index = bands.Count;
			bands.Add(band);
		}
		/// <summary>Lists a band that belongs to another layout, as a print layout does.</summary>
		internal void AddShared(UltraGridBand band) { bands.Add(band); }
		internal void Clear() { bands.Clear(); }
		public IEnumerator GetEnumerator() { return bands.GetEnumerator(); }
	}

	/// <summary>The layout of a grid: bands, overrides, appearances and the display settings.</summary>
	public class UltraGridLayout
	{
		private BandsCollection bands = new BandsCollection();
		private UltraGridOverride overrideSettings = new UltraGridOverride();
		private Appearance appearance, captionAppearance;
		private GroupByBox groupByBox = new GroupByBox();
		private ValueListsCollection valueLists = new ValueListsCollection();
		private ViewStyleBand viewStyleBand = ViewStyleBand.Vertical;
		internal UltraGridBase Grid;
		internal RowsCollection PrintRows;

		public UltraGridLayout()
		{
			bands.Layout = this;
			groupByBox.Layout = this;
		}

		internal UltraGridLayout(UltraGridBase grid) : this() { Grid = grid; }

		public BandsCollection Bands { get { return bands; } }
		/// <summary>Bands made at design time, kept when the grid binds.</summary>
		public BandsCollection BandsSerializer { get { return bands; } }
		public UltraGridOverride Override { get { return overrideSettings; } }
		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}
		public Appearance CaptionAppearance
		{
			get { if (captionAppearance == null) captionAppearance = new Appearance(); return captionAppearance; }
			set { captionAppearance = value; }
		}
		internal Appearance AppearanceIfSet { get { return appearance; } }
		public GroupByBox GroupByBox { get { return groupByBox; } }
		public ValueListsCollection ValueLists { get { return valueLists; } }
		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public bool PriorityScrolling { get; set; }
		public TabNavigation TabNavigation { get; set; }
		public AutoFitStyle AutoFitStyle { get; set; }
		public int MaxColScrollRegions { get; set; }
		public int MaxRowScrollRegions { get; set; }
		public Color InterBandSpacingColor { get; set; }

		public ViewStyleBand ViewStyleBand
		{
			get { return viewStyleBand; }
			set
			{
				if (viewStyleBand == value)
					return;
				viewStyleBand = value;
				Changed(true);
			}
		}

		/// <summary>The grid's rows, or the rows a print layout prints.</summary>
		public RowsCollection Rows { get { return PrintRows != null ? PrintRows : (Grid != null ? Grid.Rows : null); } }

		/// <summary>The grid's root element, for hit testing.</summary>
		public UIElement UIElement { get { return Grid != null ? Grid.GetRootElement() : null; } }

		public UltraGridBase Control { get { return Grid; } }

		internal void Changed(bool regroup)
		{
			if (Grid != null)
				Grid.LayoutChanged(regroup);
		}
	}

	/// <summary>A column's header, holding its caption and its position among the band's columns.</summary>
	public class ColumnHeader
	{
		private UltraGridColumn column;
		private string caption;
		private int visiblePosition = -1;
		private Appearance appearance;

		internal ColumnHeader(UltraGridColumn column) { this.column = column; }

		public UltraGridColumn Column { get { return column; } }
		public UltraGridBand Band { get { return column.Band; } }
		public string Caption
		{
			get { return caption != null ? caption : column.Key; }
			set { caption = value; column.Invalidate(); }
		}
		public int VisiblePosition
		{
			get { return visiblePosition < 0 ? column.Index : visiblePosition; }
			set { visiblePosition = value; column.Invalidate(); }
		}
		/// <summary>The position among the band's visible columns.</summary>
		public int VisiblePositionWithinBand
		{
			get { return column.Band == null ? VisiblePosition : column.Band.GetVisibleColumns().IndexOf(column); }
		}
		public bool Selected { get; set; }
		public bool Hidden { get { return column.Hidden; } set { column.Hidden = value; } }
		public string ToolTipText { get; set; }
		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}
	}

	/// <summary>One column of a band, bound to a property of the band's rows.</summary>
	public class UltraGridColumn
	{
		private string key;
		private ColumnHeader header;
		private int width = 100;
		private int minWidth, maxWidth;
		private bool hidden;
		private Type dataType = typeof(string);
		private SortIndicator sortIndicator = SortIndicator.None;
		private Appearance cellAppearance;
		internal PropertyDescriptor Descriptor;
		internal UltraGridBand band;
		internal int index;
		internal bool widthSet;

		public UltraGridColumn(string key)
		{
			this.key = key;
			header = new ColumnHeader(this);
			Nullable = Nullable.Automatic;
		}

		public string Key { get { return key; } set { key = value; } }
		public int Index { get { return index; } }
		public UltraGridBand Band { get { return band; } }
		public ColumnHeader Header { get { return header; } }
		public object Tag { get; set; }

		public Type DataType
		{
			get { return Descriptor != null ? Descriptor.PropertyType : dataType; }
			set { dataType = value; }
		}
		/// <summary>True when the bound property cannot be written.</summary>
		public bool IsReadOnly
		{
			get { return CellActivation == Activation.NoEdit || CellActivation == Activation.Disabled || (Descriptor != null && Descriptor.IsReadOnly); }
		}
		/// <summary>True when the column has no bound property (an unbound column).</summary>
		public bool IsBound { get { return Descriptor != null; } }

		public bool Hidden
		{
			get { return hidden; }
			set { if (hidden != value) { hidden = value; Invalidate(); } }
		}
		public int Width
		{
			get { return width; }
			set
			{
				int w = value;
				if (maxWidth > 0 && w > maxWidth) w = maxWidth;
				if (w < minWidth) w = minWidth;
				width = Math.Max(w, 5);
				widthSet = true;
				Invalidate();
			}
		}
		public int MinWidth { get { return minWidth; } set { minWidth = Math.Max(0, value); if (width < minWidth) Width = minWidth; } }
		public int MaxWidth { get { return maxWidth; } set { maxWidth = Math.Max(0, value); if (maxWidth > 0 && width > maxWidth) Width = maxWidth; } }

		public ColumnStyle Style { get; set; }
		public IValueList ValueList { get; set; }
		public EmbeddableEditorBase Editor { get; set; }
		/// <summary>A control that provides the column's editor.</summary>
		public Component EditorComponent { get; set; }
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
		public Nullable Nullable { get; set; }
		public string NullText { get; set; }
		public string MaskInput { get; set; }
		public string Format { get; set; }
		public IFormatProvider FormatInfo { get; set; }
		public object MinValue { get; set; }
		public object MaxValue { get; set; }
		public Activation CellActivation { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public DefaultableBoolean AllowGroupBy { get; set; }
		public AutoCompleteMode AutoCompleteMode { get; set; }
		/// <summary>
		/// This returns the column's own AutoCompleteMode as set. It does not resolve a Default
		/// value through the band and layout overrides, as the Infragistics resolved property does.
		/// </summary>
		public AutoCompleteMode AutoCompleteModeResolved { get { return AutoCompleteMode; } }
		public GroupByMode GroupByMode { get; set; }
		/// <summary>Decides which group a row falls into when the band is grouped by this column.</summary>
		public IGroupByEvaluator GroupByEvaluator { get; set; }
		/// <summary>Compares cell values when the band sorts by this column.</summary>
		public IComparer SortComparer { get; set; }
		/// <summary>Compares cell values when a filter condition tests this column.</summary>
		public IComparer RowFilterComparer { get; set; }
		public Appearance CellAppearance
		{
			get { if (cellAppearance == null) cellAppearance = new Appearance(); return cellAppearance; }
			set { cellAppearance = value; }
		}
		internal Appearance CellAppearanceIfSet { get { return cellAppearance; } }

		public SortIndicator SortIndicator
		{
			get { return sortIndicator; }
			set
			{
				if (sortIndicator == value)
					return;
				sortIndicator = value;
				if (band != null)
				{
					if (value == SortIndicator.Ascending || value == SortIndicator.Descending)
					{
						if (!band.SortedColumns.Contains(this))
							band.SortedColumns.AddInternal(this);
					}
					else
						band.SortedColumns.RemoveInternal(this);
					band.SortChanged();
				}
			}
		}
		internal void SetSortIndicatorSilently(SortIndicator indicator) { sortIndicator = indicator; }

		/// <summary>True when the band groups its rows by this column.</summary>
		public bool IsGroupByColumn { get; internal set; }

		/// <summary>Sizes the column to its header and the widest of its cells.</summary>
		public void PerformAutoResize()
		{
			UltraGridBase grid = band != null && band.Layout != null ? band.Layout.Grid : null;
			if (grid == null)
				return;
			Width = grid.MeasureColumn(this);
		}

		internal void Invalidate()
		{
			if (band != null && band.Layout != null)
				band.Layout.Changed(false);
		}

		public override string ToString() { return key; }
	}

	/// <summary>The columns of a band.</summary>
	public class ColumnsCollection : IEnumerable
	{
		private List<UltraGridColumn> columns = new List<UltraGridColumn>();
		private UltraGridBand band;

		internal ColumnsCollection(UltraGridBand band) { this.band = band; }

		public int Count { get { return columns.Count; } }
		public UltraGridColumn this[int index] { get { return columns[index]; } }
		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn column = Find(key);
				if (column == null)
					throw new ArgumentException("No column with key " + key);
				return column;
			}
		}
		public bool Exists(string key) { return Find(key) != null; }
		public int IndexOf(UltraGridColumn column) { return columns.IndexOf(column); }
		public int IndexOf(string key) { UltraGridColumn c = Find(key); return c == null ? -1 : c.Index; }

		/// <summary>Adds an unbound column.</summary>
		public UltraGridColumn Add(string key)
		{
			UltraGridColumn column = new UltraGridColumn(key);
			Add(column);
			return column;
		}
		public UltraGridColumn Add(string key, string caption)
		{
			UltraGridColumn column = Add(key);
			column.Header.Caption = caption;
			return column;
		}
		internal void Add(UltraGridColumn column)
		{
			column.band = band;
			column.index = columns.Count;
			columns.Add(column);
		}
		public void AddRange(object[] newColumns)
		{
			foreach (UltraGridColumn column in newColumns)
				Add(column);
		}
		public void Remove(UltraGridColumn column)
		{
			columns.Remove(column);
			Reindex();
		}
		public void Clear() { columns.Clear(); }

		internal UltraGridColumn Find(string key)
		{
			if (key == null)
				return null;
			foreach (UltraGridColumn column in columns)
				if (string.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
					return column;
			return null;
		}
		private void Reindex()
		{
			for (int i = 0; i < columns.Count; i++)
				columns[i].index = i;
		}
		public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }
	}

	/// <summary>The columns a band sorts or groups by, in order.</summary>
	public class SortedColumnsCollection : IEnumerable
	{
		private List<UltraGridColumn> columns = new List<UltraGridColumn>();
		private UltraGridBand band;

		internal SortedColumnsCollection(UltraGridBand band) { this.band = band; }

		public int Count { get { return columns.Count; } }
		public UltraGridColumn this[int index] { get { return columns[index]; } }
		public UltraGridColumn this[string key]
		{
			get
			{
				foreach (UltraGridColumn c in columns)
					if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase))
						return c;
				return null;
			}
		}
		public bool Exists(string key) { return this[key] != null; }
		internal bool Contains(UltraGridColumn column) { return columns.Contains(column); }

		public int Add(string key, bool descending) { return Add(band.Columns[key], descending, false); }
		public int Add(string key, bool descending, bool groupBy) { return Add(band.Columns[key], descending, groupBy); }
		public int Add(UltraGridColumn column, bool descending) { return Add(column, descending, false); }
		/// <summary>Sorts the band by the column; a group-by column groups the rows as well.</summary>
		public int Add(UltraGridColumn column, bool descending, bool groupBy)
		{
			column.IsGroupByColumn = groupBy;
			if (!columns.Contains(column))
			{
				// Group-by columns come before the plain sort columns.
				int at = columns.Count;
				if (groupBy)
				{
					at = 0;
					while (at < columns.Count && columns[at].IsGroupByColumn)
						at++;
				}
				columns.Insert(at, column);
			}
			column.SetSortIndicatorSilently(descending ? SortIndicator.Descending : SortIndicator.Ascending);
			band.SortChanged();
			return columns.IndexOf(column);
		}
		public void Remove(string key) { UltraGridColumn c = this[key]; if (c != null) Remove(c); }
		public void Remove(UltraGridColumn column)
		{
			if (!columns.Remove(column))
				return;
			column.IsGroupByColumn = false;
			column.SetSortIndicatorSilently(SortIndicator.None);
			band.SortChanged();
		}
		public void Clear()
		{
			foreach (UltraGridColumn column in columns)
			{
				column.IsGroupByColumn = false;
				column.SetSortIndicatorSilently(SortIndicator.None);
			}
			columns.Clear();
			band.SortChanged();
		}
		/// <summary>Sorts and regroups the rows again, for instance after their values changed.</summary>
		public void RefreshSort(bool regroup) { band.SortChanged(); }

		internal void AddInternal(UltraGridColumn column) { columns.Add(column); }
		internal void RemoveInternal(UltraGridColumn column) { columns.Remove(column); column.IsGroupByColumn = false; }
		public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }
	}

	/// <summary>A level of the data: the top-level list, or a list each row holds under one of its properties.</summary>
	public class UltraGridBand
	{
		private string key;
		private ColumnsCollection columns;
		private SortedColumnsCollection sortedColumns;
		private ColumnFiltersCollection columnFilters;
		private UltraGridOverride overrideSettings = new UltraGridOverride();
		internal UltraGridLayout Layout;
		internal int Index;
		internal UltraGridBand parentBand;
		internal PropertyDescriptor ChildDescriptor;
		internal List<UltraGridBand> ChildBandsList = new List<UltraGridBand>();

		/// <summary>
		/// In this stub, parentIndex is ignored, so ParentBand and HierarchicalLevel never come
		/// from it. Infragistics uses this argument to link the band to its parent band.
		/// </summary>
		public UltraGridBand(string key, int parentIndex)
		{
			this.key = key;
			columns = new ColumnsCollection(this);
			sortedColumns = new SortedColumnsCollection(this);
			columnFilters = new ColumnFiltersCollection(this);
		}

		public string Key { get { return key; } }
		public int GetIndex() { return Index; }
		public UltraGridBand ParentBand { get { return parentBand; } }
		public ColumnsCollection Columns { get { return columns; } }
		public SortedColumnsCollection SortedColumns { get { return sortedColumns; } }
		public ColumnFiltersCollection ColumnFilters { get { return columnFilters; } }
		public UltraGridOverride Override { get { return overrideSettings; } }
		public bool Hidden { get; set; }
		/// <summary>Column whose value shows as the tip while the user drags the scroll bar.</summary>
		public string ScrollTipField { get; set; }
		public int HierarchicalLevel
		{
			get { int level = 0; for (UltraGridBand b = parentBand; b != null; b = b.parentBand) level++; return level; }
		}

		/// <summary>The first visible column, in the order of the headers.</summary>
		public UltraGridColumn GetFirstVisibleCol(object colScrollRegion, bool includeAllBands)
		{
			// In this stub, both arguments are ignored and the result is always the first column
			// of GetVisibleColumns for the whole band. Infragistics takes the column scroll region
			// and the includeAllBands flag into account.
			List<UltraGridColumn> visible = GetVisibleColumns();
			return visible.Count > 0 ? visible[0] : null;
		}

		/// <summary>The visible columns ordered by their header positions.</summary>
		internal List<UltraGridColumn> GetVisibleColumns()
		{
			List<UltraGridColumn> visible = new List<UltraGridColumn>();
			foreach (UltraGridColumn column in columns)
				if (!column.Hidden)
					visible.Add(column);
			visible.Sort(delegate (UltraGridColumn a, UltraGridColumn b)
			{
				int c = a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition);
				return c != 0 ? c : a.Index.CompareTo(b.Index);
			});
			return visible;
		}

		internal void SortChanged()
		{
			if (Layout != null && Layout.Grid != null)
				Layout.Grid.SortChanged(this);
		}

		internal void FiltersChanged(UltraGridColumn column, ColumnFilter filter)
		{
			if (Layout != null && Layout.Grid != null)
				Layout.Grid.FiltersChanged(this, column, filter);
		}
	}
}
