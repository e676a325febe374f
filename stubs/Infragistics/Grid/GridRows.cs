// Working replacement written from this project's callers: the grid's rows, group-by rows, child bands,
// cells and the selection. Data rows wrap the items of the bound list and read and write their values
// through the band's property descriptors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What Refresh does to a row.</summary>
	public enum RefreshRow { RefreshDisplay, ReloadData, FireInitializeRow }

	/// <summary>A row of the grid: a data row bound to an item of its band's list, or a group-by row.</summary>
	public class UltraGridRow : Infragistics.Shared.ISelectableItem
	{
		private UltraGridBand band;
		private object listObject;
		private CellsCollection cells;
		private List<UltraGridChildBand> childBands;
		private bool hidden, expanded, selected;
		private Appearance appearance, rowSelectorAppearance;
		internal RowsCollection parentCollection;
		internal bool filteredOut, initialized, disposed, dataChanged, isFilterRow;
		internal int listIndex = -1;

		internal UltraGridRow(UltraGridBand band, object listObject)
		{
			this.band = band;
			this.listObject = listObject;
		}

		internal UltraGridBase Grid { get { return band != null && band.Layout != null ? band.Layout.Grid : null; } }

		public UltraGridBand Band { get { return band; } }
		/// <summary>The item of the bound list this row shows.</summary>
		public object ListObject { get { return listObject; } }
		public int ListIndex { get { return listIndex; } }
		/// <summary>The row's position in its parent collection.</summary>
		public int Index { get { return parentCollection == null ? -1 : parentCollection.IndexOf(this); } }
		/// <summary>The row that holds this row: a data row of the parent band, or a group-by row.</summary>
		public UltraGridRow ParentRow { get { return parentCollection == null ? null : parentCollection.ParentRow; } }
		public RowsCollection ParentCollection { get { return parentCollection; } }
		public virtual bool IsGroupByRow { get { return false; } }
		public bool IsFilterRow { get { return isFilterRow; } }
		/// <summary>
		/// IsAddRow always gives false in this stub. In Infragistics it gives true for a row that
		/// is being added to the bound list.
		/// </summary>
		public bool IsAddRow { get { return false; } }
		public bool IsDataRow { get { return !IsGroupByRow && !isFilterRow; } }
		public bool IsActiveRow { get { return Grid != null && Grid.ActiveRow == this; } }
		public bool IsFilteredOut { get { return filteredOut; } }
		public bool Disposed { get { return disposed; } }
		public bool DataChanged { get { return dataChanged; } }

		public bool Hidden
		{
			get { return hidden; }
			set { if (hidden != value) { hidden = value; Invalidate(true); } }
		}
		/// <summary>True when the row is not shown: hidden, filtered out or under a collapsed or hidden row.</summary>
		public bool HiddenResolved
		{
			get
			{
				if (hidden || (filteredOut && Grid != null && Grid.HidesFilteredRows(band)))
					return true;
				UltraGridRow parent = ParentRow;
				return parent != null && (parent.HiddenResolved || !parent.Expanded);
			}
		}
		public bool Expanded
		{
			get { return expanded; }
			set
			{
				if (expanded == value)
					return;
				// Only expanding asks the grid for permission; collapsing is never checked here,
				// so nothing can cancel it in this stub. In Infragistics, a handler of the
				// BeforeRowCollapsed event can cancel a collapse.
				if (value && Grid != null && !Grid.RaiseBeforeRowExpanded(this))
					return;
				expanded = value;
				Invalidate(true);
			}
		}
		public bool IsExpanded { get { return expanded; } }
		public bool IsExpandable { get { return HasChild(); } }
		public bool Selected
		{
			get { return selected; }
			set
			{
				if (selected == value)
					return;
				UltraGridBase grid = Grid;
				if (grid != null)
				{
					if (value) grid.Selected.Rows.Add(this); else grid.Selected.Rows.Remove(this);
				}
				else
					selected = value;
			}
		}
		internal void SetSelected(bool value) { selected = value; Invalidate(false); }
		public bool Activated { get { return IsActiveRow; } }
		public string Description { get; set; }
		public int Height { get; set; }
		public object Tag { get; set; }

		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}
		public Appearance RowSelectorAppearance
		{
			get { if (rowSelectorAppearance == null) rowSelectorAppearance = new Appearance(); return rowSelectorAppearance; }
			set { rowSelectorAppearance = value; }
		}
		internal Appearance AppearanceIfSet { get { return appearance; } }
		internal Appearance RowSelectorAppearanceIfSet { get { return rowSelectorAppearance; } }

		public virtual CellsCollection Cells
		{
			get { if (cells == null) cells = new CellsCollection(this); return cells; }
		}

		/// <summary>The lists this row holds, one per child band.</summary>
		public ChildBandsCollection ChildBands
		{
			get
			{
				if (childBands == null)
				{
					childBands = new List<UltraGridChildBand>();
					if (band != null && listObject != null)
						foreach (UltraGridBand child in band.ChildBandsList)
							childBands.Add(new UltraGridChildBand(this, child));
				}
				return new ChildBandsCollection(childBands);
			}
		}

		public virtual bool HasChild() { return HasChild(null); }
		public bool HasChild(UltraGridBand childBand)
		{
			foreach (UltraGridChildBand child in ChildBands)
				if ((childBand == null || child.Band == childBand) && child.Rows.Count > 0)
					return true;
			return false;
		}

		/// <summary>The row's value in the column.</summary>
		public object GetCellValue(UltraGridColumn column) { return Cells[column].Value; }
		/// <summary>The row's value in the column as it is shown.</summary>
		public string GetCellText(UltraGridColumn column) { return Cells[column].Text; }

		public bool Activate()
		{
			UltraGridBase grid = Grid;
			if (grid == null)
				return false;
			grid.ActiveRow = this;
			return grid.ActiveRow == this;
		}

		/// <summary>Writes the row's pending changes to its data source.</summary>
		public bool Update()
		{
			UltraGridBase grid = Grid;
			return grid == null ? CommitEdit() : grid.UpdateRow(this);
		}
		/// <summary>Drops the row's pending changes.</summary>
		public void CancelUpdate()
		{
			UltraGridBase grid = Grid;
			if (grid != null)
				grid.CancelRowUpdate(this);
			else
				CancelEdit();
		}
		public bool Delete() { return Delete(true); }
		public bool Delete(bool displayPrompt)
		{
			UltraGridBase grid = Grid;
			return grid != null && grid.DeleteRows(new UltraGridRow[] { this }, displayPrompt);
		}

		public void Refresh() { Refresh(RefreshRow.RefreshDisplay); }
		public void Refresh(RefreshRow action)
		{
			UltraGridBase grid = Grid;
			if (grid == null)
				return;
			if (action == RefreshRow.FireInitializeRow)
				grid.FireInitializeRow(this, true);
			else if (action == RefreshRow.ReloadData && childBands != null)
				foreach (UltraGridChildBand child in childBands)
					child.Rows.Sync();
			grid.Invalidate();
		}

		/// <summary>Sizes the row to its tallest cell.</summary>
		public void PerformAutoSize()
		{
			UltraGridBase grid = Grid;
			if (grid != null)
				Height = grid.MeasureRowHeight(this);
		}

		public void ExpandAll()
		{
			Expanded = true;
			foreach (UltraGridChildBand child in ChildBands)
				child.Rows.ExpandAll(true);
		}
		public void CollapseAll()
		{
			Expanded = false;
			foreach (UltraGridChildBand child in ChildBands)
				child.Rows.CollapseAll(true);
		}

		/// <summary>The rows shown under this row when it is expanded.</summary>
		internal virtual IEnumerable<RowsCollection> ChildRowCollections()
		{
			foreach (UltraGridChildBand child in ChildBands)
				yield return child.Rows;
		}

		internal bool BeginEdit()
		{
			IEditableObject editable = listObject as IEditableObject;
			if (editable != null && !dataChanged)
				editable.BeginEdit();
			return true;
		}
		internal bool CommitEdit()
		{
			IEditableObject editable = listObject as IEditableObject;
			if (editable != null)
				editable.EndEdit();
			dataChanged = false;
			if (cells != null)
				foreach (UltraGridCell cell in cells)
					cell.dataChanged = false;
			return true;
		}
		internal void CancelEdit()
		{
			IEditableObject editable = listObject as IEditableObject;
			if (editable != null)
				editable.CancelEdit();
			dataChanged = false;
			if (cells != null)
				foreach (UltraGridCell cell in cells)
					cell.dataChanged = false;
		}
		internal void MarkChanged() { dataChanged = true; }

		internal void Invalidate(bool layout)
		{
			UltraGridBase grid = Grid;
			if (grid != null)
				grid.RowChanged(this, layout);
		}

		public override string ToString() { return listObject != null ? listObject.ToString() : base.ToString(); }
	}

	/// <summary>A row that groups the rows whose group-by column has the same value.</summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		private UltraGridColumn column;
		private object value;
		private RowsCollection rows;

		internal UltraGridGroupByRow(UltraGridBand band, UltraGridColumn column, object value) : base(band, null)
		{
			this.column = column;
			this.value = value;
			rows = new RowsCollection(band, this);
		}

		public override bool IsGroupByRow { get { return true; } }
		public UltraGridColumn Column { get { return column; } }
		public object Value { get { return value; } internal set { this.value = value; } }
		public RowsCollection Rows { get { return rows; } }
		public override CellsCollection Cells { get { return new CellsCollection(this); } }
		public override bool HasChild() { return rows.Count > 0; }
		internal override IEnumerable<RowsCollection> ChildRowCollections() { yield return rows; }

		public string GetDescriptionText()
		{
			string text = Description;
			if (text == null)
				text = column.Header.Caption + ": " + (value == null ? string.Empty : value.ToString()) + " (" + rows.Count + ")";
			return text;
		}
	}

	/// <summary>The rows one row holds in one child band.</summary>
	public class UltraGridChildBand
	{
		private UltraGridRow parentRow;
		private UltraGridBand band;
		private RowsCollection rows;

		internal UltraGridChildBand(UltraGridRow parentRow, UltraGridBand band)
		{
			this.parentRow = parentRow;
			this.band = band;
		}

		public UltraGridRow ParentRow { get { return parentRow; } }
		public UltraGridBand Band { get { return band; } }
		public string Key { get { return band.Key; } }
		public RowsCollection Rows
		{
			get
			{
				if (rows == null)
				{
					rows = new RowsCollection(band, parentRow);
					rows.Sync();
				}
				return rows;
			}
		}
	}

	/// <summary>The child bands of a row.</summary>
	public class ChildBandsCollection : IEnumerable
	{
		private List<UltraGridChildBand> childBands;
		internal ChildBandsCollection(List<UltraGridChildBand> childBands) { this.childBands = childBands; }
		public int Count { get { return childBands.Count; } }
		public UltraGridChildBand this[int index] { get { return childBands[index]; } }
		public UltraGridChildBand this[string key]
		{
			get
			{
				foreach (UltraGridChildBand child in childBands)
					if (string.Equals(child.Key, key, StringComparison.OrdinalIgnoreCase))
						return child;
				return null;
			}
		}
		public UltraGridChildBand this[UltraGridBand band]
		{
			get
			{
				foreach (UltraGridChildBand child in childBands)
					if (child.Band == band)
						return child;
				return null;
			}
		}
		public IEnumerator GetEnumerator() { return childBands.GetEnumerator(); }
	}

	/// <summary>The rows at one level: the bound rows of a list (sorted, filtered and grouped as the
	/// band asks), or the rows of a group-by row.</summary>
	public class RowsCollection : IEnumerable
	{
		private UltraGridBand band;
		private UltraGridRow parentRow;
		private List<UltraGridRow> rows = new List<UltraGridRow>();
		private List<UltraGridRow> dataRows = new List<UltraGridRow>();
		private Dictionary<string, UltraGridGroupByRow> groupRows = new Dictionary<string, UltraGridGroupByRow>();
		private UltraGridRow filterRow;
		internal IList BoundList;

		internal RowsCollection(UltraGridBand band, UltraGridRow parentRow)
		{
			this.band = band;
			this.parentRow = parentRow;
		}

		internal UltraGridBase Grid { get { return band != null && band.Layout != null ? band.Layout.Grid : null; } }

		public UltraGridBand Band { get { return band; } }
		public UltraGridRow ParentRow { get { return parentRow; } }
		public int Count { get { return rows.Count; } }
		public UltraGridRow this[int index] { get { return rows[index]; } }
		public int IndexOf(UltraGridRow row) { return rows.IndexOf(row); }
		public bool Contains(UltraGridRow row) { return rows.Contains(row); }
		public bool IsGroupByRows { get { return rows.Count > 0 && rows[0].IsGroupByRow; } }

		/// <summary>The row that holds the filter cells of the band.</summary>
		public UltraGridRow FilterRow
		{
			get
			{
				if (filterRow == null)
				{
					filterRow = new UltraGridRow(band, null);
					filterRow.isFilterRow = true;
					filterRow.parentCollection = this;
				}
				return filterRow;
			}
		}

		/// <summary>The data row bound to the list item, searching this level only.</summary>
		public UltraGridRow GetRowWithListIndex(int listIndex)
		{
			foreach (UltraGridRow row in AllDataRows())
				if (row.listIndex == listIndex)
					return row;
			return null;
		}

		public void ExpandAll(bool recursive)
		{
			foreach (UltraGridRow row in rows)
			{
				row.Expanded = true;
				if (recursive)
					foreach (RowsCollection child in row.ChildRowCollections())
						child.ExpandAll(true);
			}
		}
		public void CollapseAll(bool recursive)
		{
			foreach (UltraGridRow row in rows)
			{
				row.Expanded = false;
				if (recursive)
					foreach (RowsCollection child in row.ChildRowCollections())
						child.CollapseAll(true);
			}
		}

		public void Refresh(RefreshRow action)
		{
			if (action == RefreshRow.ReloadData)
				Sync();
			else if (action == RefreshRow.FireInitializeRow && Grid != null)
				foreach (UltraGridRow row in AllDataRows())
					Grid.FireInitializeRow(row, true);
			if (Grid != null)
				Grid.Invalidate();
		}

		/// <summary>Every data row of this level, including rows under group-by rows.</summary>
		internal List<UltraGridRow> AllDataRows()
		{
			if (parentRow is UltraGridGroupByRow)
			{
				List<UltraGridRow> all = new List<UltraGridRow>();
				foreach (UltraGridRow row in rows)
				{
					UltraGridGroupByRow group = row as UltraGridGroupByRow;
					if (group != null) all.AddRange(group.Rows.AllDataRows()); else all.Add(row);
				}
				return all;
			}
			return new List<UltraGridRow>(dataRows);
		}

		/// <summary>Reads the bound list again, keeping the row objects of items still in it.</summary>
		internal void Sync()
		{
			UltraGridBase grid = Grid;
			IList list = BoundList;
			if (list == null && parentRow != null && !(parentRow is UltraGridGroupByRow) && band.ChildDescriptor != null && parentRow.ListObject != null)
			{
				object value = null;
				try { value = band.ChildDescriptor.GetValue(parentRow.ListObject); }
				catch (Exception) { }
				list = UltraGridBase.ResolveList(value, null);
			}
			Dictionary<object, UltraGridRow> existing = new Dictionary<object, UltraGridRow>();
			foreach (UltraGridRow row in dataRows)
				if (row.ListObject != null)
					existing[KeyOf(row.ListObject)] = row;
			List<UltraGridRow> fresh = new List<UltraGridRow>();
			List<UltraGridRow> created = new List<UltraGridRow>();
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					object item = list[i];
					UltraGridRow row;
					object key = KeyOf(item);
					if (key != null && existing.TryGetValue(key, out row))
						existing.Remove(key);
					else
					{
						row = new UltraGridRow(band, item);
						created.Add(row);
					}
					row.listIndex = i;
					row.parentCollection = this;
					fresh.Add(row);
				}
			}
			foreach (UltraGridRow gone in existing.Values)
			{
				gone.disposed = true;
				if (grid != null)
					grid.RowRemoved(gone);
			}
			dataRows = fresh;
			if (grid != null)
				foreach (UltraGridRow row in created)
					grid.FireInitializeRow(row, false);
			Arrange();
		}

		private static object KeyOf(object item)
		{
			DataRowView view = item as DataRowView;
			if (view != null)
				return view.Row;
			return item;
		}

		/// <summary>Filters, sorts and groups the data rows of this level.</summary>
		internal void Arrange()
		{
			UltraGridBase grid = Grid;
			if (parentRow is UltraGridGroupByRow)
				return;
			if (grid != null)
				foreach (UltraGridRow row in dataRows)
					grid.EvaluateRowFilter(row);
			List<UltraGridRow> sorted = new List<UltraGridRow>(dataRows);
			List<UltraGridColumn> groupColumns = new List<UltraGridColumn>();
			List<UltraGridColumn> sortColumns = new List<UltraGridColumn>();
			bool grouping = band.Layout != null && band.Layout.ViewStyleBand == ViewStyleBand.OutlookGroupBy;
			foreach (UltraGridColumn column in band.SortedColumns)
			{
				if (column.IsGroupByColumn && grouping)
					groupColumns.Add(column);
				else if (!(grid != null && grid.SortsExternally(band)))
					sortColumns.Add(column);
			}
			List<UltraGridColumn> order = new List<UltraGridColumn>(groupColumns);
			order.AddRange(sortColumns);
			if (order.Count > 0)
				StableSort(sorted, order);
			if (groupColumns.Count == 0)
			{
				rows = sorted;
				foreach (UltraGridRow row in rows)
					row.parentCollection = this;
			}
			else
				rows = Group(sorted, groupColumns, 0, groupRows);
		}

		private List<UltraGridRow> Group(List<UltraGridRow> source, List<UltraGridColumn> groupColumns, int level, Dictionary<string, UltraGridGroupByRow> known)
		{
			UltraGridColumn column = groupColumns[level];
			IGroupByEvaluator evaluator = column.GroupByEvaluator;
			List<UltraGridRow> result = new List<UltraGridRow>();
			UltraGridGroupByRow current = null;
			List<UltraGridRow> members = null;
			List<List<UltraGridRow>> memberLists = new List<List<UltraGridRow>>();
			foreach (UltraGridRow row in source)
			{
				bool belongs;
				if (current == null)
					belongs = false;
				else if (evaluator != null)
					belongs = evaluator.DoesGroupContainRow(current, row);
				else
					belongs = Equals(GroupValue(column, row), current.Value);
				if (!belongs)
				{
					object value = GroupValue(column, row);
					string key = column.Key + "\u0001" + level + "\u0001" + (value == null ? string.Empty : value.ToString());
					UltraGridGroupByRow group;
					if (!known.TryGetValue(key, out group))
					{
						group = new UltraGridGroupByRow(band, column, value);
						known[key] = group;
					}
					group.parentCollection = this;
					if (evaluator != null)
						group.Value = evaluator.GetGroupByValue(group, row);
					current = group;
					members = new List<UltraGridRow>();
					memberLists.Add(members);
					result.Add(group);
				}
				members.Add(row);
			}
			for (int i = 0; i < result.Count; i++)
			{
				UltraGridGroupByRow group = (UltraGridGroupByRow)result[i];
				group.Rows.SetGroupRows(level + 1 < groupColumns.Count ? group.Rows.Group(memberLists[i], groupColumns, level + 1, known) : memberLists[i]);
				if (Grid != null)
					Grid.FireInitializeGroupByRow(group);
			}
			return result;
		}

		private void SetGroupRows(List<UltraGridRow> members)
		{
			rows = members;
			foreach (UltraGridRow row in rows)
				row.parentCollection = this;
		}

		private static object GroupValue(UltraGridColumn column, UltraGridRow row)
		{
			if (column.GroupByMode == GroupByMode.Text)
				return row.Cells[column].Text;
			object value = row.Cells[column].Value;
			return value is DBNull ? null : value;
		}

		private static void StableSort(List<UltraGridRow> list, List<UltraGridColumn> order)
		{
			List<KeyValuePair<int, UltraGridRow>> indexed = new List<KeyValuePair<int, UltraGridRow>>();
			for (int i = 0; i < list.Count; i++)
				indexed.Add(new KeyValuePair<int, UltraGridRow>(i, list[i]));
			indexed.Sort(delegate (KeyValuePair<int, UltraGridRow> a, KeyValuePair<int, UltraGridRow> b)
			{
				foreach (UltraGridColumn column in order)
				{
					int c = CompareCells(column, a.Value.Cells[column], b.Value.Cells[column]);
					if (column.SortIndicator == SortIndicator.Descending)
						c = -c;
					if (c != 0)
						return c;
				}
				return a.Key.CompareTo(b.Key);
			});
			list.Clear();
			foreach (KeyValuePair<int, UltraGridRow> pair in indexed)
				list.Add(pair.Value);
		}

		private static int CompareCells(UltraGridColumn column, UltraGridCell x, UltraGridCell y)
		{
			IGroupByEvaluatorEx evaluator = column.IsGroupByColumn ? column.GroupByEvaluator as IGroupByEvaluatorEx : null;
			if (evaluator != null)
				return evaluator.Compare(x, y);
			if (column.SortComparer != null)
				return column.SortComparer.Compare(x, y);
			object a = x.Value, b = y.Value;
			if (a is DBNull) a = null;
			if (b is DBNull) b = null;
			if (a == null || b == null)
				return a == null ? (b == null ? 0 : -1) : 1;
			if (a is string || b is string)
				return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
			IComparable comparable = a as IComparable;
			if (comparable != null && a.GetType() == b.GetType())
				return comparable.CompareTo(b);
			return string.Compare(x.Text, y.Text, StringComparison.CurrentCultureIgnoreCase);
		}

		public IEnumerator GetEnumerator() { return rows.ToArray().GetEnumerator(); }
	}

	/// <summary>One cell: a row's value in one column.</summary>
	public class UltraGridCell : Infragistics.Shared.ISelectableItem
	{
		private UltraGridRow row;
		private UltraGridColumn column;
		private Appearance appearance;
		private bool selected;
		internal bool dataChanged;
		private object filterValue;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			this.row = row;
			this.column = column;
		}

		public UltraGridRow Row { get { return row; } }
		public UltraGridColumn Column { get { return column; } }
		public UltraGridBand Band { get { return column.Band; } }
		public object Tag { get; set; }
		public Activation Activation { get; set; }
		public bool DataChanged { get { return dataChanged; } }
		/// <summary>A cell is disposed with its row.</summary>
		public bool Disposed { get { return row.Disposed; } }
		public bool Hidden { get { return column.Hidden || row.HiddenResolved; } }
		public IValueList ValueList { get { return column.ValueList; } set { column.ValueList = value; } }
		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}
		internal Appearance AppearanceIfSet { get { return appearance; } }
		internal UltraGridBase Grid { get { return row.Grid; } }

		/// <summary>Throws when the cell's row has been disposed.</summary>
		public void VerifyNotDisposed()
		{
			if (Disposed)
				throw new ObjectDisposedException(GetType().Name);
		}

		/// <summary>The value of the row's item in this column.</summary>
		public object Value
		{
			get
			{
				if (row.IsFilterRow)
					return filterValue;
				if (row.IsGroupByRow || row.ListObject == null || column.Descriptor == null)
					return null;
				try
				{
					return column.Descriptor.GetValue(row.ListObject);
				}
				catch (Exception)
				{
					return null;
				}
			}
			set
			{
				UltraGridBase grid = Grid;
				if (grid != null)
					grid.SetCellValue(this, value, false);
				else
					WriteValue(value);
			}
		}

		/// <summary>Writes the value to the row's item without raising events.</summary>
		internal void WriteValue(object value)
		{
			if (row.IsFilterRow)
			{
				filterValue = value;
				return;
			}
			if (row.ListObject == null || column.Descriptor == null)
				return;
			row.BeginEdit();
			column.Descriptor.SetValue(row.ListObject, value);
			dataChanged = true;
			row.MarkChanged();
		}

		/// <summary>The value as shown: through the value list, the format or the null text.</summary>
		public string Text
		{
			get
			{
				UltraGridBase grid = Grid;
				if (grid != null && grid.EditingCell == this)
					return grid.EditText;
				return FormatValue(column, Value);
			}
		}

		internal static string FormatValue(UltraGridColumn column, object value)
		{
			if (value == null || value is DBNull)
				return column.NullText != null ? column.NullText : string.Empty;
			IValueList list = column.ValueList;
			if (list != null)
			{
				int index = -1;
				string text = list.GetText(value, ref index);
				if (index >= 0 && text != null)
					return text;
			}
			if (column.Format != null && value is IFormattable)
				return ((IFormattable)value).ToString(column.Format, column.FormatInfo != null ? column.FormatInfo : CultureInfo.CurrentCulture);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		public bool IsInEditMode { get { UltraGridBase grid = Grid; return grid != null && grid.EditingCell == this; } }
		public bool Activated { get { UltraGridBase grid = Grid; return grid != null && grid.ActiveCell == this; } }
		public bool Selected
		{
			get { return selected; }
			set
			{
				if (selected == value)
					return;
				UltraGridBase grid = Grid;
				if (grid != null)
				{
					if (value) grid.Selected.Cells.Add(this); else grid.Selected.Cells.Remove(this);
				}
				else
					selected = value;
			}
		}
		internal void SetSelected(bool value) { selected = value; }

		/// <summary>The selected part of the text being edited.</summary>
		public string SelText
		{
			get { UltraGridBase grid = Grid; return grid != null && grid.EditingCell == this ? grid.EditSelectedText : string.Empty; }
			set { UltraGridBase grid = Grid; if (grid != null && grid.EditingCell == this) grid.EditSelectedText = value; }
		}
		public int SelStart
		{
			get { UltraGridBase grid = Grid; return grid != null && grid.EditingCell == this ? grid.EditSelectionStart : 0; }
			set { UltraGridBase grid = Grid; if (grid != null && grid.EditingCell == this) grid.EditSelectionStart = value; }
		}
		public int SelLength
		{
			get { UltraGridBase grid = Grid; return grid != null && grid.EditingCell == this ? grid.EditSelectionLength : 0; }
			set { UltraGridBase grid = Grid; if (grid != null && grid.EditingCell == this) grid.EditSelectionLength = value; }
		}

		public bool Activate()
		{
			UltraGridBase grid = Grid;
			if (grid == null)
				return false;
			grid.ActiveCell = this;
			return grid.ActiveCell == this;
		}
		public void Refresh() { UltraGridBase grid = Grid; if (grid != null) grid.Invalidate(); }
		/// <summary>Puts back the value the cell had before editing.</summary>
		public void CancelUpdate() { UltraGridBase grid = Grid; if (grid != null && grid.EditingCell == this) grid.ExitEditMode(true); }
	}

	/// <summary>The cells of a row, made when first asked for.</summary>
	public class CellsCollection : IEnumerable
	{
		private UltraGridRow row;
		private Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row) { this.row = row; }

		public int Count { get { return row.Band == null ? 0 : row.Band.Columns.Count; } }
		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				UltraGridCell cell;
				if (!cells.TryGetValue(column, out cell))
				{
					cell = new UltraGridCell(row, column);
					cells[column] = cell;
				}
				return cell;
			}
		}
		public UltraGridCell this[string key] { get { return this[row.Band.Columns[key]]; } }
		public UltraGridCell this[int index] { get { return this[row.Band.Columns[index]]; } }
		public bool Exists(string key) { return row.Band != null && row.Band.Columns.Exists(key); }
		public IEnumerator GetEnumerator()
		{
			List<UltraGridCell> all = new List<UltraGridCell>();
			if (row.Band != null)
				foreach (UltraGridColumn column in row.Band.Columns)
					all.Add(this[column]);
			return all.GetEnumerator();
		}
	}

	/// <summary>Selected rows, cells or columns of the grid.</summary>
	public abstract class SelectedItemsCollection<T> : IEnumerable where T : class
	{
		protected List<T> items = new List<T>();
		internal UltraGridBase Grid;

		public int Count { get { return items.Count; } }
		public T this[int index] { get { return items[index]; } }
		public bool Contains(T item) { return items.Contains(item); }
		public void Add(T item)
		{
			if (items.Contains(item))
				return;
			items.Add(item);
			SetSelected(item, true);
			Changed();
		}
		public void Remove(T item)
		{
			if (!items.Remove(item))
				return;
			SetSelected(item, false);
			Changed();
		}
		public void Clear()
		{
			if (items.Count == 0)
				return;
			foreach (T item in items)
				SetSelected(item, false);
			items.Clear();
			Changed();
		}
		public void AddRange(T[] range) { foreach (T item in range) Add(item); }
		public void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		internal void RemoveSilently(T item) { if (items.Remove(item)) SetSelected(item, false); }
		protected abstract void SetSelected(T item, bool selected);
		private void Changed() { if (Grid != null) Grid.SelectionChanged(); }
		public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
	}

	public class SelectedRowsCollection : SelectedItemsCollection<UltraGridRow>, ICollection
	{
		protected override void SetSelected(UltraGridRow item, bool selected) { item.SetSelected(selected); }
		/// <summary>Puts the rows in the order they are shown.</summary>
		public void Sort() { if (Grid != null) items.Sort(Grid.CompareDisplayOrder); }
		object ICollection.SyncRoot { get { return this; } }
		bool ICollection.IsSynchronized { get { return false; } }
	}

	public class SelectedCellsCollection : SelectedItemsCollection<UltraGridCell>, ICollection
	{
		protected override void SetSelected(UltraGridCell item, bool selected) { item.SetSelected(selected); }
		/// <summary>Puts the cells in the order they are shown: by row, then by column position.</summary>
		public void Sort()
		{
			if (Grid == null)
				return;
			items.Sort(delegate (UltraGridCell a, UltraGridCell b)
			{
				int c = Grid.CompareDisplayOrder(a.Row, b.Row);
				return c != 0 ? c : a.Column.Header.VisiblePosition.CompareTo(b.Column.Header.VisiblePosition);
			});
		}
		object ICollection.SyncRoot { get { return this; } }
		bool ICollection.IsSynchronized { get { return false; } }
	}

	public class SelectedColumnsCollection : SelectedItemsCollection<ColumnHeader>, ICollection
	{
		protected override void SetSelected(ColumnHeader item, bool selected) { item.Selected = selected; }
		object ICollection.SyncRoot { get { return this; } }
		bool ICollection.IsSynchronized { get { return false; } }
	}

	/// <summary>What is selected in the grid.</summary>
	public class Selected
	{
		private SelectedRowsCollection rows = new SelectedRowsCollection();
		private SelectedCellsCollection cells = new SelectedCellsCollection();
		private SelectedColumnsCollection columns = new SelectedColumnsCollection();

		internal Selected(UltraGridBase grid)
		{
			rows.Grid = grid; cells.Grid = grid; columns.Grid = grid;
		}
		public SelectedRowsCollection Rows { get { return rows; } }
		public SelectedCellsCollection Cells { get { return cells; } }
		public SelectedColumnsCollection Columns { get { return columns; } }
	}
}
