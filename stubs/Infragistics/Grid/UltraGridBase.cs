// Working replacement written from this project's callers: the grid control. It binds to its data
// source (DataTable, DataView, DataSet, IListSource or IList), builds the bands and columns from the
// list's properties, shows the rows through its UI elements, edits cells in a text box or list, keeps
// the active row and cell and the selection, sorts, filters and groups, and raises the events the
// program's grids handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The scrolling area of the grid's rows.</summary>
	public class RowScrollRegion
	{
		private UltraGridBase grid;
		internal RowScrollRegion(UltraGridBase grid) { this.grid = grid; }

		/// <summary>The first row shown at the top of the region.</summary>
		public UltraGridRow FirstRow
		{
			get { return grid.FirstVisibleRow; }
			set { grid.FirstVisibleRow = value; }
		}
		public void ScrollRowIntoView(UltraGridRow row) { grid.ScrollRowIntoView(row); }
	}

	/// <summary>Turns the grid's events off and on as a whole; while off, the grid raises none of its sort events.</summary>
	public class GridEventManager
	{
		private bool allEventsEnabled = true;

		/// <summary>
		/// Only the BeforeSortChange and AfterSortChange raisers read this flag in this stub, so
		/// InitializeRow, the update, activation, edit and error events still fire while it is
		/// false; in the library, turning AllEventsEnabled off silences the grid's events as a
		/// whole.
		/// </summary>
		public bool AllEventsEnabled
		{
			get { return allEventsEnabled; }
			set { allEventsEnabled = value; }
		}
	}

	/// <summary>The grid's one column scroll region: all its columns scroll together.</summary>
	public class ColScrollRegion
	{
		private UltraGridBase grid;
		internal ColScrollRegion(UltraGridBase grid) { this.grid = grid; }
	}

	/// <summary>The grid control common to UltraGrid and UltraDropDown.</summary>
	public abstract partial class UltraGridBase : UltraControlBase, ISupportInitialize
	{
		private object dataSource;
		private string dataMember = string.Empty;
		private IList boundList;
		private UltraGridLayout layout;
		private RowsCollection rows;
		private UltraGridRow activeRow;
		private UltraGridCell activeCell;
		private Selected selected;
		private RowScrollRegion scrollRegion;
		private ColScrollRegion colScrollRegion;
		private GridEventManager eventManager = new GridEventManager();
		private int updateDepth;
		private bool inInitializeLayout;
		private bool rowsDirty;
		private List<KeyValuePair<UltraGridRow, int>> displayRows;
		private VScrollBar vScroll;
		private int topIndex;
		private UltraGridCell editingCell;
		private Control editControl;
		private object editOriginalValue;
		private bool settingActive;

		protected UltraGridBase()
		{
			layout = new UltraGridLayout(this);
			selected = new Selected(this);
			scrollRegion = new RowScrollRegion(this);
			vScroll = new VScrollBar();
			vScroll.Dock = DockStyle.Right;
			vScroll.Visible = false;
			vScroll.ValueChanged += delegate (object sender, EventArgs e) { if (topIndex != vScroll.Value) { topIndex = vScroll.Value; DirtyElements(); } };
			Controls.Add(vScroll);
			SetStyle(ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
		}

		#region Binding

		/// <summary>The data the grid shows.</summary>
		[DefaultValue(null)]
		public object DataSource
		{
			get { return dataSource; }
			set { SetDataBinding(value, dataMember); }
		}

		[DefaultValue("")]
		public string DataMember
		{
			get { return dataMember; }
			set { SetDataBinding(dataSource, value); }
		}

		public bool SyncWithCurrencyManager { get; set; }
		/// <summary>How the grid blends translucent colours (kept for the designer; drawing is opaque).</summary>
		public AlphaBlendMode AlphaBlendMode { get; set; }
		public UpdateMode UpdateMode { get; set; }

		/// <summary>Binds the grid to the data source and builds its bands, columns and rows.</summary>
		public void SetDataBinding(object dataSource, string dataMember)
		{
			if (editingCell != null)
				ExitEditMode(false);
			IBindingList oldList = boundList as IBindingList;
			if (oldList != null)
				oldList.ListChanged -= OnListChanged;
			this.dataSource = dataSource;
			this.dataMember = dataMember == null ? string.Empty : dataMember;
			boundList = ResolveList(dataSource, this.dataMember);
			IBindingList newList = boundList as IBindingList;
			if (newList != null)
				newList.ListChanged += OnListChanged;
			activeCell = null;
			activeRow = null;
			selected.Rows.Clear();
			selected.Cells.Clear();
			BuildBands();
			rows = null;
			if (boundList != null)
			{
				inInitializeLayout = true;
				try
				{
					OnInitializeLayout(new InitializeLayoutEventArgs(layout));
				}
				finally
				{
					inInitializeLayout = false;
				}
			}
			rows = new RowsCollection(layout.Bands.Count > 0 ? layout.Bands[0] : new UltraGridBand(string.Empty, -1), null);
			rows.BoundList = boundList;
			rows.Sync();
			topIndex = 0;
			DirtyDisplay();
		}

		/// <summary>The list a data source stands for: a table's default view, a list source's list, or the list itself.</summary>
		internal static IList ResolveList(object source, string member)
		{
			if (source == null)
				return null;
			DataSet dataSet = source as DataSet;
			if (dataSet != null)
			{
				if (!string.IsNullOrEmpty(member) && dataSet.Tables.Contains(member))
					return dataSet.Tables[member].DefaultView;
				return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : null;
			}
			DataTable table = source as DataTable;
			if (table != null)
				return table.DefaultView;
			IListSource listSource = source as IListSource;
			if (listSource != null)
				return listSource.GetList();
			IList list = source as IList;
			if (list != null)
				return list;
			IEnumerable enumerable = source as IEnumerable;
			if (enumerable != null && !(source is string))
			{
				ArrayList copy = new ArrayList();
				foreach (object item in enumerable)
					copy.Add(item);
				return copy;
			}
			return null;
		}

		/// <summary>Builds band 0 from the list's item properties and a child band for each property that is itself a list.</summary>
		private void BuildBands()
		{
			UltraGridBand designed = layout.Bands.Count > 0 ? layout.Bands[0] : null;
			layout.Bands.Clear();
			if (boundList == null)
			{
				if (designed != null)
					layout.Bands.Add(designed);
				return;
			}
			PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(boundList);
			string key = boundList is ITypedList ? ((ITypedList)boundList).GetListName(null) : string.Empty;
			UltraGridBand band = designed != null ? designed : new UltraGridBand(string.IsNullOrEmpty(key) ? "Band 0" : key, -1);
			AddBand(band, null, properties, 0);
		}

		private void AddBand(UltraGridBand band, UltraGridBand parent, PropertyDescriptorCollection properties, int depth)
		{
			band.parentBand = parent;
			band.ChildBandsList.Clear();
			layout.Bands.Add(band);
			foreach (PropertyDescriptor property in properties)
			{
				if (IsChildList(property))
				{
					if (depth >= 4)
						continue;
					UltraGridBand child = new UltraGridBand(property.Name, band.Index);
					child.ChildDescriptor = property;
					band.ChildBandsList.Add(child);
					PropertyDescriptorCollection childProperties;
					try
					{
						childProperties = ListBindingHelper.GetListItemProperties(boundList, new PropertyDescriptor[] { property });
					}
					catch (Exception)
					{
						childProperties = new PropertyDescriptorCollection(null);
					}
					AddBand(child, band, childProperties, depth + 1);
					continue;
				}
				UltraGridColumn column = band.Columns.Find(property.Name);
				if (column == null)
				{
					column = new UltraGridColumn(property.Name);
					band.Columns.Add(column);
				}
				column.Descriptor = property;
				if (!column.widthSet)
					column.Width = Math.Max(60, Math.Min(200, TextRenderer.MeasureText(column.Header.Caption, Font).Width + 16));
				column.widthSet = false;
			}
			foreach (UltraGridColumn column in band.Columns)
				column.band = band;
		}

		private static bool IsChildList(PropertyDescriptor property)
		{
			Type type = property.PropertyType;
			if (type == typeof(string) || type == typeof(byte[]) || type.IsArray)
				return false;
			return typeof(IList).IsAssignableFrom(type) || typeof(IListSource).IsAssignableFrom(type);
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged && rows != null && e.NewIndex >= 0)
			{
				UltraGridRow row = rows.GetRowWithListIndex(e.NewIndex);
				if (row != null && row != (editingCell == null ? null : editingCell.Row))
					FireInitializeRow(row, true);
				Invalidate();
				return;
			}
			if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
			{
				SetDataBinding(dataSource, dataMember);
				return;
			}
			if (updateDepth > 0)
			{
				rowsDirty = true;
				return;
			}
			if (rows != null)
			{
				rows.Sync();
				DirtyDisplay();
			}
		}

		#endregion

		#region Layout, rows and state

		public UltraGridLayout DisplayLayout { get { return layout; } }

		/// <summary>The top-level rows (group-by rows when the band is grouped).</summary>
		public RowsCollection Rows
		{
			get
			{
				if (rows == null)
				{
					UltraGridBand band = layout.Bands.Count > 0 ? layout.Bands[0] : new UltraGridBand(string.Empty, -1);
					rows = new RowsCollection(band, null);
				}
				return rows;
			}
		}

		public Selected Selected { get { return selected; } }
		public RowScrollRegion ActiveRowScrollRegion { get { return scrollRegion; } }
		public GridEventManager EventManager { get { return eventManager; } }
		public ColScrollRegion ActiveColScrollRegion { get { if (colScrollRegion == null) colScrollRegion = new ColScrollRegion(this); return colScrollRegion; } }
		/// <summary>True while InitializeLayout runs.</summary>
		public bool InInitializeLayout { get { return inInitializeLayout; } }
		public bool IsUpdating { get { return updateDepth > 0; } }

		/// <summary>Stops repainting and rearranging until EndUpdate.</summary>
		public void BeginUpdate() { updateDepth++; }
		public void EndUpdate() { EndUpdate(true); }
		public void EndUpdate(bool invalidate)
		{
			if (updateDepth > 0)
				updateDepth--;
			if (updateDepth == 0)
			{
				if (rowsDirty && rows != null)
				{
					rowsDirty = false;
					rows.Sync();
				}
				DirtyDisplay();
			}
		}

		internal UIElement GetRootElement() { return UIElement; }

		protected override ControlUIElementBase CreateControlUIElement() { return new UltraGridUIElement(this); }

		/// <summary>The grid's state, as flags, for key handling.</summary>
		public UltraGridState CurrentState
		{
			get
			{
				UltraGridState state = UltraGridState.None;
				if (activeRow != null)
				{
					state |= UltraGridState.Row;
					List<KeyValuePair<UltraGridRow, int>> display = DisplayRows;
					int at = DisplayIndexOf(activeRow);
					if (at == 0) state |= UltraGridState.RowFirst | UltraGridState.FirstRowInGrid;
					if (at == display.Count - 1) state |= UltraGridState.RowLast | UltraGridState.LastRowInGrid;
					if (activeRow.Expanded) state |= UltraGridState.RowExpanded;
					if (activeRow.IsExpandable) state |= UltraGridState.RowExpandable;
					if (activeRow.DataChanged) state |= UltraGridState.RowDirty;
					if (activeRow.IsGroupByRow) state |= UltraGridState.GroupByRow;
				}
				if (activeCell != null)
				{
					state |= UltraGridState.Cell;
					List<UltraGridColumn> columns = activeCell.Column.Band.GetVisibleColumns();
					int at = columns.IndexOf(activeCell.Column);
					if (at == 0) state |= UltraGridState.CellFirst;
					if (at == columns.Count - 1) state |= UltraGridState.CellLast;
					if (activeCell.Column.ValueList != null) state |= UltraGridState.HasDropdown;
					if (activeCell.DataChanged) state |= UltraGridState.CellDirty;
					Type type = activeCell.Column.DataType;
					if (type == typeof(bool) || type == typeof(bool?)) state |= UltraGridState.IsCheckbox;
				}
				if (editingCell != null)
				{
					state |= UltraGridState.InEdit;
					ComboBox combo = editControl as ComboBox;
					if (combo != null && combo.DroppedDown) state |= UltraGridState.IsDroppedDown;
				}
				return state;
			}
		}

		/// <summary>The row that has the focus.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridRow ActiveRow
		{
			get { return activeRow; }
			set
			{
				if (value == activeRow)
					return;
				OnActiveRowChange(value, true);
			}
		}

		/// <summary>Makes the row active: commits the row being left, raises the activation events and scrolls to it.</summary>
		protected virtual bool OnActiveRowChange(UltraGridRow row, bool scrollIntoView)
		{
			if (row == activeRow)
				return true;
			if (settingActive)
				return false;
			settingActive = true;
			try
			{
				if (editingCell != null && !ExitEditMode(false))
					return false;
				if (activeRow != null)
				{
					CancelEventArgs deactivate = new CancelEventArgs();
					OnBeforeRowDeactivate(deactivate);
					if (deactivate.Cancel)
						return false;
					if (activeRow.DataChanged && !UpdateRow(activeRow))
						return false;
				}
				if (row != null)
				{
					CancelableRowEventArgs activate = new CancelableRowEventArgs(row);
					OnBeforeRowActivate(activate);
					if (activate.Cancel)
						return false;
				}
				activeRow = row;
				if (activeCell != null && activeCell.Row != row)
					activeCell = null;
				if (row != null)
				{
					if (scrollIntoView)
						ScrollRowIntoView(row);
					OnAfterRowActivate();
				}
				DirtyElements();
				return true;
			}
			finally
			{
				settingActive = false;
			}
		}

		/// <summary>The cell that has the focus.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridCell ActiveCell
		{
			get { return activeCell; }
			set
			{
				if (value == activeCell)
					return;
				if (editingCell != null && !ExitEditMode(false))
					return;
				if (value != null)
				{
					CancelableCellEventArgs before = new CancelableCellEventArgs(value);
					OnBeforeCellActivate(before);
					if (before.Cancel)
						return;
					if (value.Row != activeRow)
					{
						OnActiveRowChange(value.Row, true);
						if (activeRow != value.Row)
							return;
					}
				}
				activeCell = value;
				if (value != null)
					OnAfterCellActivate();
				DirtyElements();
			}
		}

		/// <summary>Writes pending edits and the active row's changes to the data source.</summary>
		public void UpdateData()
		{
			if (editingCell != null)
				ExitEditMode(false);
			if (activeRow != null && activeRow.DataChanged)
				UpdateRow(activeRow);
		}

		/// <summary>Returns the selection manager that handles the user's selecting; subclasses can supply their own.</summary>
		protected virtual ISelectionManager GetSelectionManager() { return null; }

		internal bool UpdateRow(UltraGridRow row)
		{
			if (!row.DataChanged)
				return true;
			CancelableRowEventArgs before = new CancelableRowEventArgs(row);
			OnBeforeRowUpdate(before);
			if (before.Cancel)
				return false;
			try
			{
				row.CommitEdit();
			}
			catch (Exception ex)
			{
				ReportDataError(ex, row, null, null);
				return false;
			}
			OnAfterRowUpdate(new RowEventArgs(row));
			return true;
		}

		internal void CancelRowUpdate(UltraGridRow row)
		{
			if (editingCell != null && editingCell.Row == row)
				ExitEditMode(true);
			if (!row.DataChanged)
				return;
			CancelableRowEventArgs before = new CancelableRowEventArgs(row);
			OnBeforeRowCancelUpdate(before);
			if (before.Cancel)
				return;
			row.CancelEdit();
			OnAfterRowCancelUpdate(new RowEventArgs(row));
			Invalidate();
		}

		/// <summary>Deletes the rows from their lists, after BeforeRowsDeleted lets it.</summary>
		internal bool DeleteRows(UltraGridRow[] toDelete, bool displayPrompt)
		{
			List<UltraGridRow> dataRows = new List<UltraGridRow>();
			foreach (UltraGridRow row in toDelete)
				if (row != null && row.IsDataRow && row.ListObject != null)
					dataRows.Add(row);
			if (dataRows.Count == 0)
				return false;
			BeforeRowsDeletedEventArgs before = new BeforeRowsDeletedEventArgs(dataRows.ToArray(), displayPrompt);
			OnBeforeRowsDeleted(before);
			if (before.Cancel)
				return false;
			if (before.DisplayPromptMsg && MessageBox.Show(this, "Delete " + dataRows.Count + " row(s)?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
				return false;
			if (editingCell != null)
				ExitEditMode(true);
			BeginUpdate();
			try
			{
				foreach (UltraGridRow row in dataRows)
				{
					DataRowView view = row.ListObject as DataRowView;
					if (view != null)
						view.Delete();
					else
					{
						IList list = row.ParentCollection == null ? null : FindBoundList(row);
						if (list != null)
							list.Remove(row.ListObject);
					}
					RowRemoved(row);
				}
				rowsDirty = true;
			}
			catch (Exception ex)
			{
				ReportDataError(ex, null, null, null);
			}
			finally
			{
				EndUpdate();
			}
			OnAfterRowsDeleted(EventArgs.Empty);
			return true;
		}

		private IList FindBoundList(UltraGridRow row)
		{
			if (row.Band == null || row.Band.parentBand == null)
				return boundList;
			UltraGridRow parent = row.ParentRow;
			while (parent != null && parent.IsGroupByRow)
				parent = parent.ParentRow;
			if (parent == null || parent.ListObject == null)
				return null;
			return ResolveList(row.Band.ChildDescriptor.GetValue(parent.ListObject), null);
		}

		internal void RowRemoved(UltraGridRow row)
		{
			selected.Rows.RemoveSilently(row);
			if (activeCell != null && activeCell.Row == row)
				activeCell = null;
			if (editingCell != null && editingCell.Row == row)
				CloseEditor();
			if (activeRow == row)
				activeRow = null;
			DirtyDisplay();
		}

		internal void FireInitializeRow(UltraGridRow row, bool reInitialize)
		{
			row.initialized = true;
			OnInitializeRow(new InitializeRowEventArgs(row, reInitialize));
		}

		internal void FireInitializeGroupByRow(UltraGridGroupByRow row)
		{
			bool again = row.initialized;
			row.initialized = true;
			OnInitializeGroupByRow(new InitializeGroupByRowEventArgs(row, again));
		}

		/// <summary>Evaluates the band's column filters for the row and lets FilterRow decide.</summary>
		internal void EvaluateRowFilter(UltraGridRow row)
		{
			UltraGridBand band = row.Band;
			bool filteredOut = !band.ColumnFilters.MeetsCriteria(row);
			FilterRowEventArgs e = new FilterRowEventArgs(row, filteredOut);
			OnFilterRow(e);
			row.filteredOut = e.RowFilteredOut;
		}

		internal bool HidesFilteredRows(UltraGridBand band)
		{
			RowFilterAction action = band.Override.RowFilterAction != RowFilterAction.Default ? band.Override.RowFilterAction : layout.Override.RowFilterAction;
			return action == RowFilterAction.Default || action == RowFilterAction.HideFilteredOutRows;
		}

		internal bool SortsExternally(UltraGridBand band)
		{
			HeaderClickAction action = band.Override.HeaderClickAction != HeaderClickAction.Default ? band.Override.HeaderClickAction : layout.Override.HeaderClickAction;
			return action == HeaderClickAction.ExternalSortMulti || action == HeaderClickAction.ExternalSortSingle;
		}

		internal bool RaiseBeforeRowExpanded(UltraGridRow row)
		{
			CancelableRowEventArgs e = new CancelableRowEventArgs(row);
			OnBeforeRowExpanded(e);
			return !e.Cancel;
		}

		internal void SortChanged(UltraGridBand band)
		{
			if (rows == null || inInitializeLayout)
				return;
			RearrangeAll(rows, band);
			DirtyDisplay();
		}

		internal void FiltersChanged(UltraGridBand band, UltraGridColumn column, ColumnFilter filter)
		{
			if (rows == null || inInitializeLayout)
				return;
			RearrangeAll(rows, band);
			DirtyDisplay();
		}

		/// <summary>Filters, sorts and groups again every row collection of the band.</summary>
		private void RearrangeAll(RowsCollection collection, UltraGridBand band)
		{
			if (collection.Band == band && !(collection.ParentRow is UltraGridGroupByRow))
				collection.Arrange();
			foreach (UltraGridRow row in collection.AllDataRows())
				if (row.Expanded)
					foreach (UltraGridChildBand child in row.ChildBands)
						RearrangeAll(child.Rows, band);
		}

		internal void LayoutChanged(bool regroup)
		{
			if (regroup && rows != null && !inInitializeLayout)
				rows.Arrange();
			DirtyDisplay();
		}

		internal void RowChanged(UltraGridRow row, bool layoutChanged)
		{
			if (layoutChanged)
				DirtyDisplay();
			else
				Invalidate();
		}

		internal void SelectionChanged()
		{
			OnAfterSelectChange(EventArgs.Empty);
			Invalidate();
		}

		#endregion

		#region Display

		internal const int HeaderHeight = 20;
		internal const int Indent = 16;

		internal int RowHeight { get { return Font.Height + 6; } }

		internal int RowSelectorWidth
		{
			get { return layout.Override.RowSelectorWidth > 0 ? layout.Override.RowSelectorWidth : 16; }
		}

		/// <summary>The rows shown, in display order, with their nesting depth.</summary>
		internal List<KeyValuePair<UltraGridRow, int>> DisplayRows
		{
			get
			{
				if (displayRows == null)
				{
					displayRows = new List<KeyValuePair<UltraGridRow, int>>();
					if (rows != null)
						Flatten(rows, 0, displayRows);
				}
				return displayRows;
			}
		}

		private void Flatten(RowsCollection collection, int depth, List<KeyValuePair<UltraGridRow, int>> result)
		{
			foreach (UltraGridRow row in collection)
			{
				if (row.Hidden || (row.filteredOut && HidesFilteredRows(row.Band)))
					continue;
				result.Add(new KeyValuePair<UltraGridRow, int>(row, depth));
				if (row.Expanded)
					foreach (RowsCollection child in row.ChildRowCollections())
						Flatten(child, depth + 1, result);
			}
		}

		internal int DisplayIndexOf(UltraGridRow row)
		{
			List<KeyValuePair<UltraGridRow, int>> display = DisplayRows;
			for (int i = 0; i < display.Count; i++)
				if (display[i].Key == row)
					return i;
			return -1;
		}

		internal int CompareDisplayOrder(UltraGridRow a, UltraGridRow b)
		{
			return DisplayIndexOf(a).CompareTo(DisplayIndexOf(b));
		}

		internal int TopIndex { get { return topIndex; } }

		internal int GroupByBoxHeight { get { return layout.GroupByBox.Hidden ? 0 : 26; } }

		internal Rectangle DataArea
		{
			get
			{
				Rectangle area = ClientRectangle;
				int top = GroupByBoxHeight + HeaderHeight;
				area.Y += top;
				area.Height -= top;
				if (vScroll.Visible)
					area.Width -= vScroll.Width;
				return area;
			}
		}

		internal int VisibleRowCapacity { get { return Math.Max(1, DataArea.Height / RowHeight); } }

		internal UltraGridRow FirstVisibleRow
		{
			get { List<KeyValuePair<UltraGridRow, int>> d = DisplayRows; return topIndex < d.Count ? d[topIndex].Key : null; }
			set
			{
				int at = value == null ? 0 : DisplayIndexOf(value);
				if (at >= 0)
					SetTopIndex(at);
			}
		}

		internal void ScrollRowIntoView(UltraGridRow row)
		{
			for (UltraGridRow parent = row.ParentRow; parent != null; parent = parent.ParentRow)
				if (!parent.Expanded)
					return;
			int at = DisplayIndexOf(row);
			if (at < 0)
				return;
			int capacity = VisibleRowCapacity;
			if (at < topIndex)
				SetTopIndex(at);
			else if (at >= topIndex + capacity)
				SetTopIndex(at - capacity + 1);
		}

		private void SetTopIndex(int index)
		{
			int count = DisplayRows.Count;
			int max = layout.ScrollBounds == ScrollBounds.ScrollToFill ? Math.Max(0, count - VisibleRowCapacity) : Math.Max(0, count - 1);
			index = Math.Max(0, Math.Min(index, max));
			if (index == topIndex)
				return;
			topIndex = index;
			UpdateScrollBar();
			DirtyElements();
		}

		private void UpdateScrollBar()
		{
			int count = DisplayRows.Count;
			int capacity = VisibleRowCapacity;
			bool needed = count > capacity;
			if (vScroll.Visible != needed)
				vScroll.Visible = needed;
			if (needed)
			{
				vScroll.Minimum = 0;
				vScroll.LargeChange = capacity;
				vScroll.SmallChange = 1;
				vScroll.Maximum = count - 1;
				if (topIndex > count - capacity)
					topIndex = Math.Max(0, count - capacity);
				vScroll.Value = Math.Min(topIndex, vScroll.Maximum);
			}
			else
				topIndex = 0;
		}

		/// <summary>The columns the visible part of the band shows, with their widths fitted when asked.</summary>
		internal List<KeyValuePair<UltraGridColumn, int>> ColumnWidths(UltraGridBand band, int available)
		{
			List<KeyValuePair<UltraGridColumn, int>> result = new List<KeyValuePair<UltraGridColumn, int>>();
			List<UltraGridColumn> visible = band.GetVisibleColumns();
			int total = 0;
			foreach (UltraGridColumn column in visible)
				total += column.Width;
			bool fit = layout.AutoFitStyle == AutoFitStyle.ResizeAllColumns && total > 0 && available > 0;
			int used = 0;
			for (int i = 0; i < visible.Count; i++)
			{
				int width = visible[i].Width;
				if (fit)
					width = i == visible.Count - 1 ? Math.Max(5, available - used) : Math.Max(5, visible[i].Width * available / total);
				used += width;
				result.Add(new KeyValuePair<UltraGridColumn, int>(visible[i], width));
			}
			return result;
		}

		internal int MeasureColumn(UltraGridColumn column)
		{
			int width = TextRenderer.MeasureText(column.Header.Caption, Font).Width + 12;
			foreach (KeyValuePair<UltraGridRow, int> entry in DisplayRows)
				if (entry.Key.Band == column.Band && !entry.Key.IsGroupByRow)
					width = Math.Max(width, TextRenderer.MeasureText(entry.Key.Cells[column].Text, Font).Width + 8);
			return width;
		}

		internal int MeasureRowHeight(UltraGridRow row)
		{
			int height = RowHeight;
			if (row.IsGroupByRow || row.Band == null)
				return height;
			foreach (UltraGridColumn column in row.Band.GetVisibleColumns())
			{
				Size size = TextRenderer.MeasureText(row.Cells[column].Text, Font, new Size(column.Width, int.MaxValue), TextFormatFlags.WordBreak);
				height = Math.Max(height, size.Height + 4);
			}
			return height;
		}

		private void DirtyDisplay()
		{
			displayRows = null;
			if (updateDepth > 0)
				return;
			UpdateScrollBar();
			DirtyElements();
		}

		private void DirtyElements()
		{
			if (updateDepth > 0)
				return;
			UIElement.DirtyChildElements(true);
			if (editingCell != null)
				PositionEditor();
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBar();
			DirtyElements();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			DirtyDisplay();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (displayRows == null)
				UpdateScrollBar();
			base.OnPaint(e);
		}

		#endregion

		#region Editing

		internal UltraGridCell EditingCell { get { return editingCell; } }

		internal string EditText
		{
			get { return editControl == null ? string.Empty : editControl.Text; }
		}

		internal string EditSelectedText
		{
			get { TextBox box = editControl as TextBox; return box != null ? box.SelectedText : EditText; }
			set
			{
				TextBox box = editControl as TextBox;
				if (box != null) box.SelectedText = value;
				else if (editControl != null) editControl.Text = value;
			}
		}
		internal int EditSelectionStart
		{
			get { TextBox box = editControl as TextBox; return box != null ? box.SelectionStart : 0; }
			set { TextBox box = editControl as TextBox; if (box != null) box.SelectionStart = value; }
		}
		internal int EditSelectionLength
		{
			get { TextBox box = editControl as TextBox; return box != null ? box.SelectionLength : 0; }
			set { TextBox box = editControl as TextBox; if (box != null) box.SelectionLength = value; }
		}

		/// <summary>Opens the active cell's editor: a list for value list cells, a text box otherwise.</summary>
		internal bool EnterEditMode(bool dropDown)
		{
			UltraGridCell cell = activeCell;
			if (cell == null || editingCell == cell)
				return editingCell == cell && cell != null;
			if (cell.Row.IsGroupByRow || cell.Column.IsReadOnly || cell.Activation == Activation.NoEdit || cell.Activation == Activation.Disabled)
				return false;
			CancelEventArgs before = new CancelEventArgs();
			OnBeforeEnterEditMode(before);
			if (before.Cancel)
				return false;
			editOriginalValue = cell.Value;
			ValueList list = cell.Column.ValueList as ValueList;
			UltraDropDown dropDownGrid = cell.Column.ValueList as UltraDropDown;
			if (list != null || dropDownGrid != null || cell.Column.Style == ColumnStyle.DropDownList || cell.Column.Style == ColumnStyle.DropDown)
			{
				CancelableCellEventArgs listArgs = new CancelableCellEventArgs(cell);
				OnBeforeCellListDropDown(listArgs);
				ComboBox combo = new ComboBox();
				combo.DropDownStyle = cell.Column.Style == ColumnStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
				combo.DisplayMember = "Value";
				combo.ValueMember = "Key";
				List<KeyValuePair<object, string>> items = new List<KeyValuePair<object, string>>();
				if (list != null)
					foreach (ValueListItem item in list.ValueListItems)
						items.Add(new KeyValuePair<object, string>(item.DataValue, item.DisplayText));
				else if (dropDownGrid != null)
					items.AddRange(dropDownGrid.GetItems());
				foreach (KeyValuePair<object, string> item in items)
					combo.Items.Add(new ListEntry(item.Key, item.Value));
				string text = cell.Text;
				for (int i = 0; i < items.Count; i++)
					if (Equals(items[i].Key, editOriginalValue) || items[i].Value == text)
						combo.SelectedIndex = i;
				if (combo.SelectedIndex < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown)
					combo.Text = text;
				combo.TextChanged += OnEditTextChanged;
				combo.KeyDown += OnEditKeyDown;
				combo.KeyPress += OnEditKeyPress;
				editControl = combo;
				if (listArgs.Cancel)
					dropDown = false;
			}
			else
			{
				EditTextBox box = new EditTextBox(this);
				box.BorderStyle = BorderStyle.None;
				box.Multiline = cell.Column.CellMultiLine == DefaultableBoolean.True;
				box.Text = cell.Text;
				box.SelectAll();
				box.TextChanged += OnEditTextChanged;
				box.KeyDown += OnEditKeyDown;
				box.KeyPress += OnEditKeyPress;
				editControl = box;
			}
			editingCell = cell;
			editControl.Font = Font;
			Controls.Add(editControl);
			PositionEditor();
			editControl.Focus();
			if (dropDown && editControl is ComboBox)
				((ComboBox)editControl).DroppedDown = true;
			OnAfterEnterEditMode(EventArgs.Empty);
			Invalidate();
			return true;
		}

		private sealed class ListEntry
		{
			public ListEntry(object key, string value) { Key = key; Value = value; }
			public object Key { get; private set; }
			public string Value { get; private set; }
			public override string ToString() { return Value; }
		}

		/// <summary>A text box that lets the grid handle Tab, Enter, Escape and the arrows.</summary>
		private sealed class EditTextBox : TextBox
		{
			private UltraGridBase grid;
			public EditTextBox(UltraGridBase grid) { this.grid = grid; }
			protected override bool IsInputKey(Keys keyData)
			{
				Keys key = keyData & Keys.KeyCode;
				if (key == Keys.Tab || key == Keys.Enter || key == Keys.Escape || key == Keys.Up || key == Keys.Down)
					return true;
				return base.IsInputKey(keyData);
			}
		}

		private void PositionEditor()
		{
			if (editingCell == null || editControl == null)
				return;
			UIElement element = UIElement.GetDescendant(typeof(CellUIElement), editingCell);
			if (element == null)
			{
				editControl.Visible = false;
				return;
			}
			Rectangle rect = element.Rect;
			rect.Inflate(-1, -1);
			editControl.Bounds = rect;
			editControl.Visible = true;
		}

		private void OnEditTextChanged(object sender, EventArgs e)
		{
			if (editingCell != null)
				OnCellChange(new CellEventArgs(editingCell));
		}

		private void OnEditKeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
			if (e.Handled)
				e.SuppressKeyPress = true;
		}

		private void OnEditKeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		/// <summary>Closes the editor; unless cancelled, converts its text and writes the value to the cell.</summary>
		internal bool ExitEditMode(bool cancel)
		{
			if (editingCell == null)
				return true;
			UltraGridCell cell = editingCell;
			BeforeExitEditModeEventArgs before = new BeforeExitEditModeEventArgs(false, !cancel);
			OnBeforeExitEditMode(before);
			if (before.Cancel)
				return false;
			if (!cancel)
			{
				object value;
				if (!ConvertEditText(cell, out value))
				{
					CellDataErrorEventArgs error = new CellDataErrorEventArgs(false);
					OnCellDataError(error);
					if (error.RaiseErrorEvent)
						ReportDataError(new FormatException("Unable to convert the text to " + cell.Column.DataType.Name + "."), cell.Row, cell, EditText);
					if (error.StayInEditMode && !error.ForceExit)
						return false;
					cancel = true;
				}
				else if (!Equals(value, editOriginalValue) && !(value is DBNull && editOriginalValue == null))
				{
					CloseEditor();
					if (!SetCellValue(cell, value, true))
						return true;
					OnAfterExitEditMode(EventArgs.Empty);
					return true;
				}
			}
			CloseEditor();
			OnAfterExitEditMode(EventArgs.Empty);
			return true;
		}

		private void CloseEditor()
		{
			Control control = editControl;
			editingCell = null;
			editControl = null;
			if (control != null)
			{
				bool hadFocus = control.ContainsFocus;
				Controls.Remove(control);
				control.Dispose();
				if (hadFocus)
					Focus();
			}
			Invalidate();
		}

		private bool ConvertEditText(UltraGridCell cell, out object value)
		{
			ComboBox combo = editControl as ComboBox;
			if (combo != null && combo.SelectedItem is ListEntry && combo.Text == ((ListEntry)combo.SelectedItem).Value)
			{
				value = ((ListEntry)combo.SelectedItem).Key;
				return true;
			}
			string text = EditText;
			// A column editor made for the cell's kind of value (not text) turns the text into that value.
			EmbeddableEditorBase editor = cell.Column.Editor;
			object current = cell.Value;
			if (editor != null && current != null && !editor.CanEditType(typeof(string)) && editor.CanEditType(current.GetType()))
			{
				editor.Value = current;
				editor.Value = text;
				value = editor.Value;
				editor.Value = null;
				return true;
			}
			IValueList list = cell.Column.ValueList;
			if (list != null)
			{
				int index = -1;
				object found = list.GetValue(text, ref index);
				if (index >= 0)
				{
					value = found;
					return true;
				}
			}
			return ConvertText(cell.Column, text, out value);
		}

		/// <summary>Converts text to the column's type; empty text becomes the column's null value.</summary>
		internal static bool ConvertText(UltraGridColumn column, string text, out object value)
		{
			Type type = column.DataType;
			Type underlying = System.Nullable.GetUnderlyingType(type);
			if (string.IsNullOrEmpty(text) && (type != typeof(string) || column.Nullable == Nullable.Null || column.Nullable == Nullable.Nothing))
			{
				switch (column.Nullable)
				{
					case Nullable.EmptyString: value = string.Empty; return true;
					case Nullable.Nothing: value = null; return true;
					case Nullable.Null: value = DBNull.Value; return true;
					default:
						value = column.Descriptor != null && column.Descriptor.ComponentType == typeof(DataRowView) ? (object)DBNull.Value : null;
						return true;
				}
			}
			if (type == typeof(string) || type == typeof(object))
			{
				value = text;
				return true;
			}
			try
			{
				Type target = underlying != null ? underlying : type;
				TypeConverter converter = TypeDescriptor.GetConverter(target);
				value = converter != null && converter.CanConvertFrom(typeof(string))
					? converter.ConvertFromString(null, CultureInfo.CurrentCulture, text)
					: Convert.ChangeType(text, target, CultureInfo.CurrentCulture);
				return true;
			}
			catch (Exception)
			{
				value = null;
				return false;
			}
		}

		/// <summary>Writes a value to the cell, raising BeforeCellUpdate and AfterCellUpdate.</summary>
		internal bool SetCellValue(UltraGridCell cell, object value, bool fromEditor)
		{
			if (editingCell == cell && !fromEditor)
				CloseEditor();
			BeforeCellUpdateEventArgs before = new BeforeCellUpdateEventArgs(cell, value);
			OnBeforeCellUpdate(before);
			if (before.Cancel)
				return false;
			try
			{
				cell.WriteValue(value);
			}
			catch (Exception ex)
			{
				ReportDataError(ex, cell.Row, cell, value);
				return false;
			}
			if (cell.Row.IsFilterRow)
			{
				ApplyFilterRowCell(cell);
				return true;
			}
			OnAfterCellUpdate(new CellEventArgs(cell));
			Invalidate();
			return true;
		}

		/// <summary>A value typed in the filter row becomes the column's filter.</summary>
		private void ApplyFilterRowCell(UltraGridCell cell)
		{
			ColumnFilter filter = cell.Column.Band.ColumnFilters[cell.Column];
			filter.FilterConditions.Clear();
			object value = cell.Value;
			if (value != null && !(value is DBNull) && value.ToString().Length > 0)
			{
				FilterComparisionOperator op = FilterComparisionOperator.Equals;
				FilterOperatorDefaultValue defaultOp = layout.Override.FilterOperatorDefaultValue;
				if (defaultOp == FilterOperatorDefaultValue.Contains) op = FilterComparisionOperator.Contains;
				else if (defaultOp == FilterOperatorDefaultValue.StartsWith) op = FilterComparisionOperator.StartsWith;
				else if (defaultOp == FilterOperatorDefaultValue.Like) op = FilterComparisionOperator.Like;
				else if (defaultOp == FilterOperatorDefaultValue.Match) op = FilterComparisionOperator.Match;
				filter.FilterConditions.Add(op, value);
			}
			OnAfterRowFilterChanged(new AfterRowFilterChangedEventArgs(cell.Column, filter));
		}

		private void ReportDataError(Exception ex, UltraGridRow row, UltraGridCell cell, object value)
		{
			ErrorEventArgs e = new ErrorEventArgs(ErrorType.Data, ex.Message, new DataErrorInfo(ex, row, cell, value));
			OnError(e);
			if (!e.Cancel && !string.IsNullOrEmpty(e.ErrorText) && Visible && IsHandleCreated)
				MessageBox.Show(this, e.ErrorText, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#endregion

		#region Actions

		public bool PerformAction(UltraGridAction action) { return PerformAction(action, false, false); }

		/// <summary>Performs a navigation or editing action; shift extends the selection where the action moves.</summary>
		public virtual bool PerformAction(UltraGridAction action, bool shift, bool control)
		{
			if (IsDisposed)
				throw new ObjectDisposedException(GetType().Name);
			List<KeyValuePair<UltraGridRow, int>> display = DisplayRows;
			int at = activeRow == null ? -1 : DisplayIndexOf(activeRow);
			switch (action)
			{
				case UltraGridAction.EnterEditMode: return EnterEditMode(false);
				case UltraGridAction.EnterEditModeAndDropdown: return EnterEditMode(true);
				case UltraGridAction.ExitEditMode: return ExitEditMode(false);
				case UltraGridAction.UndoCell: return ExitEditMode(true);
				case UltraGridAction.UndoRow: if (activeRow != null) CancelRowUpdate(activeRow); return true;
				case UltraGridAction.CommitRow: return activeRow == null || UpdateRow(activeRow);
				case UltraGridAction.DeleteRows:
					return DeleteRows(selected.Rows.Count > 0 ? ToArray(selected.Rows) : new UltraGridRow[] { activeRow }, true);
				case UltraGridAction.FirstRowInGrid: return MoveToRow(0, shift);
				case UltraGridAction.LastRowInGrid: return MoveToRow(display.Count - 1, shift);
				case UltraGridAction.AboveRow:
				case UltraGridAction.PrevRow: return MoveToRow(at < 0 ? 0 : at - 1, shift);
				case UltraGridAction.BelowRow:
				case UltraGridAction.NextRow: return MoveToRow(at < 0 ? 0 : at + 1, shift);
				case UltraGridAction.PageUpRow: return MoveToRow(Math.Max(0, at - VisibleRowCapacity), shift);
				case UltraGridAction.PageDownRow: return MoveToRow(Math.Min(display.Count - 1, at + VisibleRowCapacity), shift);
				case UltraGridAction.AboveCell: return MoveCellVertically(at - 1, shift);
				case UltraGridAction.BelowCell: return MoveCellVertically(at + 1, shift);
				case UltraGridAction.NextCell: return MoveCellHorizontally(1);
				case UltraGridAction.PrevCell: return MoveCellHorizontally(-1);
				case UltraGridAction.FirstCellInRow: return MoveToColumnEdge(true);
				case UltraGridAction.LastCellInRow: return MoveToColumnEdge(false);
				case UltraGridAction.FirstCellInGrid: MoveToRow(0, false); return MoveToColumnEdge(true);
				case UltraGridAction.LastCellInGrid: MoveToRow(display.Count - 1, false); return MoveToColumnEdge(false);
				case UltraGridAction.ActivateCell:
					return activeRow != null && MoveToColumnEdge(true);
				case UltraGridAction.ExpandRow: if (activeRow == null) return false; activeRow.Expanded = true; return true;
				case UltraGridAction.CollapseRow: if (activeRow == null) return false; activeRow.Expanded = false; return true;
				case UltraGridAction.ToggleRowExpansion: if (activeRow == null) return false; activeRow.Expanded = !activeRow.Expanded; return true;
				case UltraGridAction.ToggleRowSel: if (activeRow == null) return false; activeRow.Selected = !activeRow.Selected; return true;
				case UltraGridAction.ToggleCellSel: if (activeCell == null) return false; activeCell.Selected = !activeCell.Selected; return true;
			}
			return false;
		}

		private static UltraGridRow[] ToArray(SelectedRowsCollection rows)
		{
			UltraGridRow[] array = new UltraGridRow[rows.Count];
			rows.CopyTo(array, 0);
			return array;
		}

		private bool MoveToRow(int index, bool extend)
		{
			List<KeyValuePair<UltraGridRow, int>> display = DisplayRows;
			if (index < 0 || index >= display.Count)
				return false;
			UltraGridRow row = display[index].Key;
			UltraGridRow anchor = activeRow;
			ActiveRow = row;
			if (activeRow != row)
				return false;
			SelectRowOnMove(row, anchor, extend);
			return true;
		}

		private void SelectRowOnMove(UltraGridRow row, UltraGridRow anchor, bool extend)
		{
			if (ResolveSelectType() == SelectType.None)
				return;
			if (extend && anchor != null && ResolveSelectType() != SelectType.Single && ResolveSelectType() != SelectType.SingleAutoDrag)
			{
				SelectRange(anchor, row);
				return;
			}
			selected.Cells.Clear();
			selected.Rows.Clear();
			selected.Rows.Add(row);
		}

		private void SelectRange(UltraGridRow from, UltraGridRow to)
		{
			int a = DisplayIndexOf(from), b = DisplayIndexOf(to);
			if (a < 0 || b < 0)
				return;
			List<KeyValuePair<UltraGridRow, int>> display = DisplayRows;
			for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
				selected.Rows.Add(display[i].Key);
		}

		private SelectType ResolveSelectType()
		{
			return layout.Override.SelectTypeRow == SelectType.Default ? SelectType.Extended : layout.Override.SelectTypeRow;
		}

		private bool MoveCellVertically(int index, bool extend)
		{
			UltraGridColumn column = activeCell == null ? null : activeCell.Column;
			List<KeyValuePair<UltraGridRow, int>> display = DisplayRows;
			if (index < 0 || index >= display.Count)
				return false;
			UltraGridRow row = display[index].Key;
			UltraGridRow anchor = activeRow;
			if (column != null && !row.IsGroupByRow && row.Band == column.Band)
				ActiveCell = row.Cells[column];
			else
			{
				ActiveRow = row;
				if (activeRow == row && column != null && !row.IsGroupByRow)
					MoveToColumnEdge(true);
			}
			if (activeRow != row)
				return false;
			SelectRowOnMove(row, anchor, extend);
			return true;
		}

		private bool MoveCellHorizontally(int step)
		{
			if (activeRow == null)
				return MoveToRow(0, false) && MoveToColumnEdge(true);
			if (activeRow.IsGroupByRow)
				return MoveCellVertically(DisplayIndexOf(activeRow) + step, false);
			List<UltraGridColumn> columns = activeRow.Band.GetVisibleColumns();
			int at = activeCell == null ? (step > 0 ? -1 : columns.Count) : columns.IndexOf(activeCell.Column);
			int next = at + step;
			while (next >= 0 && next < columns.Count && columns[next].CellActivation == Activation.Disabled)
				next += step;
			if (next >= 0 && next < columns.Count)
			{
				ActiveCell = activeRow.Cells[columns[next]];
				return activeCell != null && activeCell.Column == columns[next];
			}
			int rowAt = DisplayIndexOf(activeRow) + step;
			if (!MoveToRow(rowAt, false))
				return false;
			return MoveToColumnEdge(step > 0);
		}

		private bool MoveToColumnEdge(bool first)
		{
			if (activeRow == null || activeRow.IsGroupByRow)
				return false;
			List<UltraGridColumn> columns = activeRow.Band.GetVisibleColumns();
			if (columns.Count == 0)
				return false;
			ActiveCell = activeRow.Cells[first ? columns[0] : columns[columns.Count - 1]];
			return activeCell != null;
		}

		#endregion

		#region Keyboard and mouse

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
				case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown:
				case Keys.Enter: case Keys.Escape:
					return true;
				case Keys.Tab:
					return activeCell != null;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			bool editing = editingCell != null;
			ComboBox combo = editControl as ComboBox;
			switch (e.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
					if (combo != null && (combo.DroppedDown || e.Alt))
						return;
					if (editing && !ExitEditMode(false))
						break;
					if (activeCell != null)
						PerformAction(e.KeyCode == Keys.Up ? UltraGridAction.AboveCell : UltraGridAction.BelowCell, e.Shift, e.Control);
					else
						PerformAction(e.KeyCode == Keys.Up ? UltraGridAction.AboveRow : UltraGridAction.BelowRow, e.Shift, e.Control);
					if (editing)
						EnterEditMode(false);
					e.Handled = true;
					break;
				case Keys.Left:
				case Keys.Right:
					if (editing)
						return;
					if (activeRow != null && activeRow.IsExpandable && activeCell == null)
						activeRow.Expanded = e.KeyCode == Keys.Right;
					else
						PerformAction(e.KeyCode == Keys.Left ? UltraGridAction.PrevCell : UltraGridAction.NextCell, e.Shift, e.Control);
					e.Handled = true;
					break;
				case Keys.Tab:
					if (e.Control)
						return;
					bool last = (CurrentState & (e.Shift ? UltraGridState.CellFirst : UltraGridState.CellLast)) != 0
						&& (CurrentState & (e.Shift ? UltraGridState.FirstRowInGrid : UltraGridState.LastRowInGrid)) != 0;
					if (editing && !ExitEditMode(false))
						break;
					if (last && layout.TabNavigation != TabNavigation.NextCell || layout.TabNavigation == TabNavigation.NextControl)
					{
						Parent.SelectNextControl(this, !e.Shift, true, true, true);
					}
					else
					{
						PerformAction(e.Shift ? UltraGridAction.PrevCell : UltraGridAction.NextCell);
						if (editing)
							EnterEditMode(false);
					}
					e.Handled = true;
					break;
				case Keys.Enter:
					if (editing)
					{
						if (editControl is TextBox && ((TextBox)editControl).Multiline && !e.Control)
							return;
						ExitEditMode(false);
						e.Handled = true;
					}
					break;
				case Keys.F2:
					if (editing) ExitEditMode(false); else EnterEditMode(false);
					e.Handled = true;
					break;
				case Keys.F4:
					if (activeCell != null)
					{
						EnterEditMode(true);
						e.Handled = true;
					}
					break;
				case Keys.Escape:
					if (editing)
						ExitEditMode(true);
					else if (activeRow != null && activeRow.DataChanged)
						CancelRowUpdate(activeRow);
					e.Handled = true;
					break;
				case Keys.Delete:
					if (!editing && selected.Rows.Count > 0)
					{
						PerformAction(UltraGridAction.DeleteRows);
						e.Handled = true;
					}
					break;
				case Keys.Home:
					if (!editing && e.Control) { PerformAction(UltraGridAction.FirstRowInGrid, e.Shift, false); e.Handled = true; }
					break;
				case Keys.End:
					if (!editing && e.Control) { PerformAction(UltraGridAction.LastRowInGrid, e.Shift, false); e.Handled = true; }
					break;
				case Keys.PageUp:
					if (!editing) { PerformAction(UltraGridAction.PageUpRow, e.Shift, false); e.Handled = true; }
					break;
				case Keys.PageDown:
					if (!editing) { PerformAction(UltraGridAction.PageDownRow, e.Shift, false); e.Handled = true; }
					break;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || editingCell != null || activeCell == null || char.IsControl(e.KeyChar))
				return;
			Type type = activeCell.Column.DataType;
			if (e.KeyChar == ' ' && (type == typeof(bool) || type == typeof(bool?)))
			{
				object value = activeCell.Value;
				SetCellValue(activeCell, !(value is bool && (bool)value), false);
				e.Handled = true;
				return;
			}
			if (EnterEditMode(false))
			{
				TextBox box = editControl as TextBox;
				if (box != null)
				{
					box.Text = e.KeyChar.ToString();
					box.SelectionStart = box.Text.Length;
				}
				e.Handled = true;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!Focused && editingCell == null)
				Focus();
			UIElement element = UIElement.ElementFromPoint(e.Location);
			if (element == null)
				return;
			HeaderUIElement header = element as HeaderUIElement ?? element.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;
			if (header != null)
			{
				if (e.Button == MouseButtons.Left)
					header.OnClick(e.Location);
				return;
			}
			RowExpansionIndicatorUIElement indicator = element as RowExpansionIndicatorUIElement;
			if (indicator != null)
			{
				indicator.PerformToggle();
				return;
			}
			RowUIElement rowElement = element as RowUIElement ?? element.GetAncestor(typeof(RowUIElement)) as RowUIElement;
			if (rowElement == null || rowElement.Row == null)
				return;
			UltraGridRow row = rowElement.Row;
			CellUIElement cellElement = element as CellUIElement ?? element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
			bool onSelector = element is RowSelectorUIElement || element.GetAncestor(typeof(RowSelectorUIElement)) != null;
			UltraGridRow anchor = activeRow;
			bool wasActiveCell = cellElement != null && cellElement.Cell == activeCell;
			if (cellElement != null && !onSelector)
				ActiveCell = cellElement.Cell;
			else
			{
				if (editingCell != null && !ExitEditMode(false))
					return;
				ActiveRow = row;
			}
			if (activeRow != row)
				return;
			if (e.Button == MouseButtons.Left && RouteToSelectionStrategy(row, MouseMessageType.Down, e))
			{
				if (cellElement != null && !onSelector && e.Clicks == 1)
					OnCellClicked(cellElement.Cell, wasActiveCell);
			}
			else if (e.Button == MouseButtons.Left)
			{
				if ((ModifierKeys & Keys.Control) != 0 && ResolveSelectType() == SelectType.Extended)
					row.Selected = !row.Selected;
				else
					SelectRowOnMove(row, anchor, (ModifierKeys & Keys.Shift) != 0);
				if (cellElement != null && !onSelector && e.Clicks == 1)
					OnCellClicked(cellElement.Cell, wasActiveCell);
			}
			else if (!row.Selected)
				SelectRowOnMove(row, anchor, false);
		}

		private void OnCellClicked(UltraGridCell cell, bool wasActive)
		{
			CellClickAction action = cell.Column.CellClickAction != CellClickAction.Default ? cell.Column.CellClickAction : layout.Override.CellClickAction;
			Type type = cell.Column.DataType;
			if ((type == typeof(bool) || type == typeof(bool?)) && !cell.Column.IsReadOnly && action != CellClickAction.RowSelect)
			{
				object value = cell.Value;
				SetCellValue(cell, !(value is bool && (bool)value), false);
				return;
			}
			if (cell.Column.Style == ColumnStyle.EditButton || cell.Column.ButtonDisplayStyle == ButtonDisplayStyle.Always && cell.Column.Style == ColumnStyle.EditButton)
			{
				OnClickCellButton(new CellEventArgs(cell));
				return;
			}
			if (action == CellClickAction.RowSelect || action == CellClickAction.CellSelect)
				return;
			if (wasActive || action == CellClickAction.Edit || action == CellClickAction.EditAndSelectText)
				EnterEditMode(false);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			UIElement element = UIElement.ElementFromPoint(PointToClient(Cursor.Position));
			if (element == null)
				return;
			RowUIElement rowElement = element as RowUIElement ?? element.GetAncestor(typeof(RowUIElement)) as RowUIElement;
			if (rowElement != null && rowElement.Row != null && rowElement.Row.IsGroupByRow)
				rowElement.Row.Expanded = !rowElement.Row.Expanded;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (editingCell != null)
				ExitEditMode(false);
			SetTopIndex(topIndex - e.Delta / 120 * SystemInformation.MouseWheelScrollLines);
		}

		/// <summary>Sorts by the clicked header's column: a second click reverses, Ctrl adds to the sort.</summary>
		internal void HeaderClicked(UltraGridColumn column)
		{
			if (editingCell != null && !ExitEditMode(false))
				return;
			HeaderClickAction action = layout.Override.HeaderClickAction;
			if (action == HeaderClickAction.Select)
			{
				selected.Columns.Clear();
				selected.Columns.Add(column.Header);
				return;
			}
			if (column.SortIndicator == SortIndicator.Disabled)
				return;
			UltraGridBand band = column.Band;
			BandEventArgs before = new BandEventArgs(band);
			OnBeforeSortChange(before);
			bool multi = (action == HeaderClickAction.SortMulti || action == HeaderClickAction.ExternalSortMulti) && (ModifierKeys & Keys.Control) != 0;
			bool descending = column.SortIndicator == SortIndicator.Ascending;
			if (!multi)
			{
				List<UltraGridColumn> others = new List<UltraGridColumn>();
				foreach (UltraGridColumn sorted in band.SortedColumns)
					if (sorted != column && !sorted.IsGroupByColumn)
						others.Add(sorted);
				foreach (UltraGridColumn other in others)
					band.SortedColumns.Remove(other);
			}
			band.SortedColumns.Add(column, descending, column.IsGroupByColumn);
			OnAfterSortChange(new BandEventArgs(band));
		}

		/// <summary>Shows the column's filter list and applies the item the user picks.</summary>
		internal void ShowFilterDropDown(UltraGridColumn column, Point location)
		{
			ValueList list = new ValueList();
			BeforeRowFilterDropDownPopulateEventArgs populate = new BeforeRowFilterDropDownPopulateEventArgs(column, list);
			OnBeforeRowFilterDropDownPopulate(populate);
			if (!populate.Handled)
			{
				list.ValueListItems.Add("(All)", "(All)");
				SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
				foreach (UltraGridRow row in Rows.AllDataRows())
				{
					string text = row.Cells[column].Text;
					if (!values.ContainsKey(text))
						values[text] = row.Cells[column].Value;
				}
				foreach (KeyValuePair<string, object> pair in values)
					list.ValueListItems.Add(pair.Value, pair.Key.Length == 0 ? "(Blanks)" : pair.Key);
			}
			BeforeRowFilterDropDownEventArgs drop = new BeforeRowFilterDropDownEventArgs(column, list);
			OnBeforeRowFilterDropDown(drop);
			if (drop.Cancel)
				return;
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (ValueListItem item in list.ValueListItems)
			{
				ValueListItem picked = item;
				menu.Items.Add(item.DisplayText, null, delegate (object sender, EventArgs e) { ApplyFilterItem(column, picked.DataValue); });
			}
			menu.Show(this, location);
		}

		private void ApplyFilterItem(UltraGridColumn column, object dataValue)
		{
			ColumnFilter filter = column.Band.ColumnFilters[column];
			ColumnFilter chosen = dataValue as ColumnFilter;
			if (chosen != null)
				filter.CopyFrom(chosen);
			else if (dataValue is string && (string)dataValue == "(All)")
				filter.FilterConditions.Clear();
			else
			{
				filter.FilterConditions.Clear();
				filter.FilterConditions.Add(FilterComparisionOperator.Equals, dataValue);
			}
			OnAfterRowFilterChanged(new AfterRowFilterChangedEventArgs(column, filter));
		}

		internal void ColumnMoved(UltraGridColumn column, int newPosition)
		{
			List<UltraGridColumn> columns = column.Band.GetVisibleColumns();
			columns.Remove(column);
			columns.Insert(Math.Max(0, Math.Min(newPosition, columns.Count)), column);
			for (int i = 0; i < columns.Count; i++)
				columns[i].Header.VisiblePosition = i;
			OnAfterColPosChanged(new AfterColPosChangedEventArgs(PosChanged.Moved, new ColumnHeader[] { column.Header }));
		}

		internal bool ToggleExpansion(UltraGridRow row)
		{
			if (editingCell != null && !ExitEditMode(false))
				return false;
			bool expand = !row.Expanded;
			CancelableRowEventArgs before = new CancelableRowEventArgs(row);
			if (!expand)
			{
				OnBeforeRowCollapsed(before);
				if (before.Cancel)
					return false;
			}
			row.Expanded = expand;
			if (expand) OnAfterRowExpanded(new RowEventArgs(row)); else OnAfterRowCollapsed(new RowEventArgs(row));
			return true;
		}

		#endregion

		#region Events

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event InitializeGroupByRowEventHandler InitializeGroupByRow;
		public event CellEventHandler AfterCellUpdate;
		public event BeforeCellUpdateEventHandler BeforeCellUpdate;
		public event CellEventHandler CellChange;
		public event CellEventHandler ClickCellButton;
		public event CancelableCellEventHandler BeforeCellActivate;
		public event EventHandler AfterCellActivate;
		public event CancelableCellEventHandler BeforeCellListDropDown;
		public event RowEventHandler BeforeRowActivate;
		public event EventHandler AfterRowActivate;
		public event CancelEventHandler BeforeRowDeactivate;
		public event CancelableRowEventHandler BeforeRowUpdate;
		public event RowEventHandler AfterRowUpdate;
		public event CancelableRowEventHandler BeforeRowCancelUpdate;
		public event RowEventHandler AfterRowCancelUpdate;
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
		public event EventHandler AfterRowsDeleted;
		public event CancelableRowEventHandler BeforeRowExpanded;
		public event CancelableRowEventHandler BeforeRowCollapsed;
		public event RowEventHandler AfterRowExpanded;
		public event RowEventHandler AfterRowCollapsed;
		public event FilterRowEventHandler FilterRow;
		public event BeforeRowFilterDropDownEventHandler BeforeRowFilterDropDown;
		public event BeforeRowFilterDropDownPopulateEventHandler BeforeRowFilterDropDownPopulate;
		public event AfterRowFilterChangedEventHandler AfterRowFilterChanged;
		public event AfterColPosChangedEventHandler AfterColPosChanged;
		public event BandEventHandler BeforeSortChange;
		public event BandEventHandler AfterSortChange;
		public event EventHandler AfterSelectChange;
		public event ErrorEventHandler Error;
		public event CellDataErrorEventHandler CellDataError;
		public event CancelEventHandler BeforeEnterEditMode;
		public event EventHandler AfterEnterEditMode;
		public event BeforeExitEditModeEventHandler BeforeExitEditMode;
		public event EventHandler AfterExitEditMode;

		protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e) { if (InitializeLayout != null) InitializeLayout(this, e); }
		protected virtual void OnInitializeRow(InitializeRowEventArgs e) { if (InitializeRow != null) InitializeRow(this, e); }
		protected virtual void OnInitializeGroupByRow(InitializeGroupByRowEventArgs e) { if (InitializeGroupByRow != null) InitializeGroupByRow(this, e); }
		protected virtual void OnAfterCellUpdate(CellEventArgs e) { if (AfterCellUpdate != null) AfterCellUpdate(this, e); }
		protected virtual void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e) { if (BeforeCellUpdate != null) BeforeCellUpdate(this, e); }
		protected virtual void OnCellChange(CellEventArgs e) { if (CellChange != null) CellChange(this, e); }
		protected virtual void OnClickCellButton(CellEventArgs e) { if (ClickCellButton != null) ClickCellButton(this, e); }
		protected virtual void OnBeforeCellActivate(CancelableCellEventArgs e) { if (BeforeCellActivate != null) BeforeCellActivate(this, e); }
		protected virtual void OnAfterCellActivate() { if (AfterCellActivate != null) AfterCellActivate(this, EventArgs.Empty); }
		protected virtual void OnBeforeCellListDropDown(CancelableCellEventArgs e) { if (BeforeCellListDropDown != null) BeforeCellListDropDown(this, e); }
		protected virtual void OnBeforeRowActivate(CancelableRowEventArgs e) { if (BeforeRowActivate != null) BeforeRowActivate(this, new RowEventArgs(e.Row)); }
		protected virtual void OnAfterRowActivate() { if (AfterRowActivate != null) AfterRowActivate(this, EventArgs.Empty); }
		protected virtual void OnBeforeRowDeactivate(CancelEventArgs e) { if (BeforeRowDeactivate != null) BeforeRowDeactivate(this, e); }
		protected virtual void OnBeforeRowUpdate(CancelableRowEventArgs e) { if (BeforeRowUpdate != null) BeforeRowUpdate(this, e); }
		protected virtual void OnAfterRowUpdate(RowEventArgs e) { if (AfterRowUpdate != null) AfterRowUpdate(this, e); }
		protected virtual void OnBeforeRowCancelUpdate(CancelableRowEventArgs e) { if (BeforeRowCancelUpdate != null) BeforeRowCancelUpdate(this, e); }
		protected virtual void OnAfterRowCancelUpdate(RowEventArgs e) { if (AfterRowCancelUpdate != null) AfterRowCancelUpdate(this, e); }
		protected virtual void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e) { if (BeforeRowsDeleted != null) BeforeRowsDeleted(this, e); }
		protected virtual void OnAfterRowsDeleted(EventArgs e) { if (AfterRowsDeleted != null) AfterRowsDeleted(this, e); }
		protected virtual void OnBeforeRowExpanded(CancelableRowEventArgs e) { if (BeforeRowExpanded != null) BeforeRowExpanded(this, e); }
		protected virtual void OnBeforeRowCollapsed(CancelableRowEventArgs e) { if (BeforeRowCollapsed != null) BeforeRowCollapsed(this, e); }
		protected virtual void OnAfterRowExpanded(RowEventArgs e) { if (AfterRowExpanded != null) AfterRowExpanded(this, e); }
		protected virtual void OnAfterRowCollapsed(RowEventArgs e) { if (AfterRowCollapsed != null) AfterRowCollapsed(this, e); }
		protected virtual void OnFilterRow(FilterRowEventArgs e) { if (FilterRow != null) FilterRow(this, e); }
		protected virtual void OnBeforeRowFilterDropDown(BeforeRowFilterDropDownEventArgs e) { if (BeforeRowFilterDropDown != null) BeforeRowFilterDropDown(this, e); }
		protected virtual void OnBeforeRowFilterDropDownPopulate(BeforeRowFilterDropDownPopulateEventArgs e) { if (BeforeRowFilterDropDownPopulate != null) BeforeRowFilterDropDownPopulate(this, e); }
		protected virtual void OnAfterRowFilterChanged(AfterRowFilterChangedEventArgs e) { if (AfterRowFilterChanged != null) AfterRowFilterChanged(this, e); }
		protected virtual void OnAfterColPosChanged(AfterColPosChangedEventArgs e) { if (AfterColPosChanged != null) AfterColPosChanged(this, e); }
		protected virtual void OnBeforeSortChange(BandEventArgs e) { if (BeforeSortChange != null && eventManager.AllEventsEnabled) BeforeSortChange(this, e); }
		protected virtual void OnAfterSortChange(BandEventArgs e) { if (AfterSortChange != null && eventManager.AllEventsEnabled) AfterSortChange(this, e); }
		protected virtual void OnAfterSelectChange(EventArgs e) { if (AfterSelectChange != null) AfterSelectChange(this, e); }
		protected virtual void OnError(ErrorEventArgs e) { if (Error != null) Error(this, e); }
		protected virtual void OnCellDataError(CellDataErrorEventArgs e) { if (CellDataError != null) CellDataError(this, e); }
		protected virtual void OnBeforeEnterEditMode(CancelEventArgs e) { if (BeforeEnterEditMode != null) BeforeEnterEditMode(this, e); }
		protected virtual void OnAfterEnterEditMode(EventArgs e) { if (AfterEnterEditMode != null) AfterEnterEditMode(this, e); }
		protected virtual void OnBeforeExitEditMode(BeforeExitEditModeEventArgs e) { if (BeforeExitEditMode != null) BeforeExitEditMode(this, e); }
		protected virtual void OnAfterExitEditMode(EventArgs e) { if (AfterExitEditMode != null) AfterExitEditMode(this, e); }

		#endregion

		public void BeginInit() { }
		public void EndInit() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IBindingList list = boundList as IBindingList;
				if (list != null)
					list.ListChanged -= OnListChanged;
				boundList = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>When the grid writes edits to its data source.</summary>
	public enum UpdateMode { OnRowChange, OnCellChange, OnUpdate, OnRowChangeOrLostFocus, OnCellChangeOrLostFocus }
}
