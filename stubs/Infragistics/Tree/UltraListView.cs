// Working replacement for the list view control, written from this project's callers: items with a value, a tag,
// sub-items by column key and an appearance are shown through a WinForms ListView inside the control (details with
// column headers, or a single-column list); the control keeps the active and selected items and raises
// ItemActivated and ItemDoubleClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Mirrors the list view's items, columns and selection onto a WinForms ListView held by
    /// UltraListView. Each UltraListViewItem owns one ListViewItem whose Tag points back to it, so
    /// selection, focus, double-click and label-edit events on the inner list are mapped back to
    /// items. A change to a value, sub-item, appearance, column or setting calls back into the
    /// owner, which then does one of three things: rewrites the affected inner items with
    /// ApplyItem, rebuilds the column headers with RebuildColumns, or resets the view, selection
    /// and image options with ApplySettings and ApplyImages. Between BeginInit and a matching
    /// EndInit, column rebuilding is held back, and EndInit redoes the columns and settings once. A
    /// click on a column header sorts the Items collection itself, keeping equal items in their
    /// order, and refills the inner list in that order.
    /// </summary>
    public enum UltraListViewStyle { Details, List, Icons, Tiles, Thumbnails }

    public enum SelectionType { Default, None, Single, Extended }

    public class ItemActivatedEventArgs : EventArgs
    {
        private readonly UltraListViewItem item;

        public ItemActivatedEventArgs(UltraListViewItem item) { this.item = item; }

        public UltraListViewItem Item { get { return item; } }
    }

    public class ItemDoubleClickEventArgs : EventArgs
    {
        private readonly UltraListViewItem item;

        public ItemDoubleClickEventArgs(UltraListViewItem item) { this.item = item; }

        public UltraListViewItem Item { get { return item; } }
    }

    public delegate void ItemActivatedEventHandler(object sender, ItemActivatedEventArgs e);
    public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);

    /// <summary>A column of the details view. The main column shows the items' values, the others their sub-items.</summary>
    public class UltraListViewColumnBase
    {
        private string key;
        private string text;
        private int width = 100;
        private Type dataType = typeof(string);
        private DefaultableBoolean allowMoving = DefaultableBoolean.Default;
        private DefaultableBoolean allowSorting = DefaultableBoolean.Default;
        private DefaultableBoolean showSortIndicators = DefaultableBoolean.Default;
        private int visiblePositionInDetailsView = -1;
        internal UltraListView Owner;

        public string Key { get { return key; } set { key = value; Changed(); } }
        public string Text { get { return text == null ? key : text; } set { text = value; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public Type DataType { get { return dataType; } set { dataType = value; } }
        public DefaultableBoolean AllowMoving { get { return allowMoving; } set { allowMoving = value; Changed(); } }
        public DefaultableBoolean AllowSorting { get { return allowSorting; } set { allowSorting = value; } }
        public DefaultableBoolean ShowSortIndicators { get { return showSortIndicators; } set { showSortIndicators = value; Changed(); } }
        public int VisiblePositionInDetailsView { get { return visiblePositionInDetailsView; } set { visiblePositionInDetailsView = value; Changed(); } }

        private void Changed()
        {
            if (Owner != null)
                Owner.RebuildColumns();
        }
    }

    public class UltraListViewMainColumn : UltraListViewColumnBase
    {
    }

    public class UltraListViewSubItemColumn : UltraListViewColumnBase
    {
        public UltraListViewSubItemColumn()
        {
        }

        public UltraListViewSubItemColumn(string key)
        {
            Key = key;
        }
    }

    public class UltraListViewSubItemColumnsCollection : IEnumerable
    {
        private readonly List<UltraListViewSubItemColumn> list = new List<UltraListViewSubItemColumn>();
        private readonly UltraListView owner;

        internal UltraListViewSubItemColumnsCollection(UltraListView owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }
        public UltraListViewSubItemColumn this[int index] { get { return list[index]; } }

        public UltraListViewSubItemColumn this[string key]
        {
            get
            {
                foreach (UltraListViewSubItemColumn column in list)
                {
                    if (column.Key == key)
                        return column;
                }
                return null;
            }
        }

        public int IndexOf(UltraListViewSubItemColumn column) { return list.IndexOf(column); }

        public UltraListViewSubItemColumn Add(string key)
        {
            UltraListViewSubItemColumn column = new UltraListViewSubItemColumn(key);
            Add(column);
            return column;
        }

        public void Add(UltraListViewSubItemColumn column)
        {
            column.Owner = owner;
            list.Add(column);
            owner.RebuildColumns();
        }

        public void AddRange(UltraListViewSubItemColumn[] columns)
        {
            foreach (UltraListViewSubItemColumn column in columns)
            {
                column.Owner = owner;
                list.Add(column);
            }
            owner.RebuildColumns();
        }

        public void Clear()
        {
            list.Clear();
            owner.RebuildColumns();
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The value an item shows in one sub-item column.</summary>
    public class UltraListViewSubItem
    {
        private readonly UltraListViewItem item;
        private readonly string key;
        private object value;

        internal UltraListViewSubItem(UltraListViewItem item, string key)
        {
            this.item = item;
            this.key = key;
        }

        public string Key { get { return key; } }
        public object Value { get { return value; } set { this.value = value; item.Refresh(); } }
        public string Text { get { return value == null ? string.Empty : value.ToString(); } }
    }

    /// <summary>The sub-items of an item, by column key; asking for a key makes its sub-item.</summary>
    public class UltraListViewSubItemsCollection : IEnumerable
    {
        private readonly Dictionary<string, UltraListViewSubItem> subItems = new Dictionary<string, UltraListViewSubItem>();
        private readonly UltraListViewItem item;

        internal UltraListViewSubItemsCollection(UltraListViewItem item) { this.item = item; }

        public UltraListViewSubItem this[string key]
        {
            get
            {
                UltraListViewSubItem subItem;
                if (!subItems.TryGetValue(key, out subItem))
                {
                    subItem = new UltraListViewSubItem(item, key);
                    subItems[key] = subItem;
                }
                return subItem;
            }
        }

        public UltraListViewSubItem this[UltraListViewSubItemColumn column] { get { return this[column.Key]; } }

        internal string TextOf(string key)
        {
            UltraListViewSubItem subItem;
            return key != null && subItems.TryGetValue(key, out subItem) ? subItem.Text : string.Empty;
        }

        internal object ValueOf(string key)
        {
            UltraListViewSubItem subItem;
            return key != null && subItems.TryGetValue(key, out subItem) ? subItem.Value : null;
        }

        public IEnumerator GetEnumerator() { return subItems.Values.GetEnumerator(); }
    }

    /// <summary>One item of an UltraListView.</summary>
    public class UltraListViewItem
    {
        private string key;
        private object value;
        private object tag;
        private Infragistics.Win.Appearance appearance;
        private readonly UltraListViewSubItemsCollection subItems;
        internal readonly ListViewItem ListItem;
        internal UltraListView Owner;

        public UltraListViewItem()
            : this(null, null)
        {
        }

        public UltraListViewItem(string key)
            : this(key, null)
        {
        }

        public UltraListViewItem(string key, object value)
        {
            this.key = key;
            this.value = value;
            subItems = new UltraListViewSubItemsCollection(this);
            ListItem = new ListViewItem();
            ListItem.Tag = this;
        }

        public string Key { get { return key; } set { key = value; } }
        public object Value { get { return value; } set { this.value = value; Refresh(); } }
        public string Text { get { return value == null ? string.Empty : value.ToString(); } }
        public object Tag { get { return tag; } set { tag = value; } }
        public UltraListViewSubItemsCollection SubItems { get { return subItems; } }
        public UltraListView Control { get { return Owner; } }

        public int Index { get { return Owner == null ? -1 : Owner.Items.IndexOf(this); } }

        /// <summary>Colours and font of this item; a change shows at once.</summary>
        public Infragistics.Win.Appearance Appearance
        {
            get
            {
                if (appearance == null)
                {
                    appearance = new Infragistics.Win.Appearance();
                    appearance.PropertyChanged += delegate { Refresh(); };
                }
                return appearance;
            }
        }

        public bool IsSelected
        {
            get { return ListItem.Selected; }
        }

        /// <summary>Makes this the active item (the one with the focus).</summary>
        public void Activate()
        {
            if (Owner != null)
                Owner.ActiveItem = this;
        }

        public void BringIntoView()
        {
            if (Owner != null && ListItem.ListView != null)
                ListItem.EnsureVisible();
        }

        /// <summary>Shows the item's current value, sub-items and appearance in the list.</summary>
        internal void Refresh()
        {
            if (Owner != null)
                Owner.ApplyItem(this);
        }

        internal Infragistics.Win.Appearance AppearanceIfAny { get { return appearance; } }

        public override string ToString()
        {
            return Text;
        }
    }

    public class UltraListViewItemsCollection : IEnumerable
    {
        private readonly List<UltraListViewItem> list = new List<UltraListViewItem>();
        private readonly UltraListView owner;

        internal UltraListViewItemsCollection(UltraListView owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }
        public UltraListViewItem this[int index] { get { return list[index]; } }

        public UltraListViewItem this[string key]
        {
            get
            {
                foreach (UltraListViewItem item in list)
                {
                    if (item.Key == key)
                        return item;
                }
                return null;
            }
        }

        public int IndexOf(UltraListViewItem item) { return list.IndexOf(item); }
        public bool Contains(UltraListViewItem item) { return list.Contains(item); }

        public UltraListViewItem Add(string key, object value)
        {
            return Add(new UltraListViewItem(key, value));
        }

        public UltraListViewItem Add(UltraListViewItem item)
        {
            if (item.Owner != null)
                item.Owner.Items.Remove(item);
            list.Add(item);
            item.Owner = owner;
            owner.ApplyItem(item);
            owner.InnerList.Items.Add(item.ListItem);
            return item;
        }

        public void AddRange(UltraListViewItem[] items)
        {
            foreach (UltraListViewItem item in items)
                Add(item);
        }

        public void Remove(UltraListViewItem item)
        {
            if (!list.Remove(item))
                return;
            item.Owner = null;
            owner.InnerList.Items.Remove(item.ListItem);
        }

        public void Clear()
        {
            foreach (UltraListViewItem item in list)
                item.Owner = null;
            list.Clear();
            owner.InnerList.Items.Clear();
        }

        internal void Reorder(Comparison<UltraListViewItem> comparison)
        {
            List<UltraListViewItem> sorted = new List<UltraListViewItem>(list);
            // Stable: equal items keep their order.
            UltraListViewItem[] array = sorted.ToArray();
            int[] keys = new int[array.Length];
            for (int i = 0; i < keys.Length; i++)
                keys[i] = i;
            Array.Sort(keys, delegate(int a, int b)
            {
                int result = comparison(array[a], array[b]);
                return result != 0 ? result : a.CompareTo(b);
            });
            list.Clear();
            foreach (int i in keys)
                list.Add(array[i]);
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    /// <summary>The selected items, in list order.</summary>
    public class UltraListViewSelectedItemsCollection : IEnumerable
    {
        private readonly UltraListView owner;

        internal UltraListViewSelectedItemsCollection(UltraListView owner) { this.owner = owner; }

        private List<UltraListViewItem> Items
        {
            get
            {
                List<UltraListViewItem> items = new List<UltraListViewItem>();
                foreach (ListViewItem listItem in owner.InnerList.SelectedItems)
                    items.Add((UltraListViewItem)listItem.Tag);
                return items;
            }
        }

        public int Count { get { return owner.InnerList.SelectedItems.Count; } }
        public UltraListViewItem this[int index] { get { return Items[index]; } }

        public void Add(UltraListViewItem item)
        {
            if (item.Owner != owner)
                return;
            if (!owner.InnerList.MultiSelect)
                owner.InnerList.SelectedItems.Clear();
            item.ListItem.Selected = true;
        }

        public void Remove(UltraListViewItem item)
        {
            item.ListItem.Selected = false;
        }

        public void Clear()
        {
            owner.InnerList.SelectedItems.Clear();
        }

        public bool Contains(UltraListViewItem item) { return item.ListItem.Selected && item.Owner == owner; }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class UltraListViewItemSettings
    {
        private readonly UltraListView owner;
        private DefaultableBoolean allowEdit = DefaultableBoolean.Default;
        private Image defaultImage;
        private bool hideSelection = true;
        private SelectionType selectionType = SelectionType.Default;

        internal UltraListViewItemSettings(UltraListView owner) { this.owner = owner; }

        public DefaultableBoolean AllowEdit { get { return allowEdit; } set { allowEdit = value; owner.ApplySettings(); } }
        public Image DefaultImage { get { return defaultImage; } set { defaultImage = value; owner.ApplyImages(); } }
        public bool HideSelection { get { return hideSelection; } set { hideSelection = value; owner.ApplySettings(); } }
        public SelectionType SelectionType { get { return selectionType; } set { selectionType = value; owner.ApplySettings(); } }
    }

    public class UltraListViewDetailsSettings
    {
        private readonly UltraListView owner;
        private bool allowColumnSorting = true;
        private bool allowColumnMoving = true;
        private bool columnsShowSortIndicators = true;
        private bool fullRowSelect;
        private ImageList imageList;

        internal UltraListViewDetailsSettings(UltraListView owner) { this.owner = owner; }

        public bool AllowColumnSorting { get { return allowColumnSorting; } set { allowColumnSorting = value; } }
        public bool AllowColumnMoving { get { return allowColumnMoving; } set { allowColumnMoving = value; owner.ApplySettings(); } }
        public bool ColumnsShowSortIndicators { get { return columnsShowSortIndicators; } set { columnsShowSortIndicators = value; owner.RebuildColumns(); } }
        public bool FullRowSelect { get { return fullRowSelect; } set { fullRowSelect = value; owner.ApplySettings(); } }
        public ImageList ImageList { get { return imageList; } set { imageList = value; owner.ApplyImages(); } }
    }

    public class UltraListViewListSettings
    {
        private readonly UltraListView owner;
        private bool multiColumn = true;

        internal UltraListViewListSettings(UltraListView owner) { this.owner = owner; }

        /// <summary>Whether the list view wraps items into further columns; false shows one column with every item.</summary>
        public bool MultiColumn { get { return multiColumn; } set { multiColumn = value; owner.ApplySettings(); } }
    }

    /// <summary>A list of items shown in details (with columns) or list form.</summary>
    public class UltraListView : UltraControlBase, ISupportInitialize
    {
        private readonly ListView inner;
        private readonly UltraListViewItemsCollection items;
        private readonly UltraListViewSelectedItemsCollection selectedItems;
        private readonly UltraListViewMainColumn mainColumn;
        private readonly UltraListViewSubItemColumnsCollection subItemColumns;
        private readonly UltraListViewItemSettings itemSettings;
        private readonly UltraListViewDetailsSettings viewSettingsDetails;
        private readonly UltraListViewListSettings viewSettingsList;
        private UltraListViewStyle view = UltraListViewStyle.Icons;
        private ImageList ownImages;
        private UltraListViewItem activeItem;
        private int sortColumn = -1;
        private bool sortDescending;
        private int initCount;

        public event ItemActivatedEventHandler ItemActivated;
        public event ItemDoubleClickEventHandler ItemDoubleClick;

        public UltraListView()
        {
            items = new UltraListViewItemsCollection(this);
            selectedItems = new UltraListViewSelectedItemsCollection(this);
            mainColumn = new UltraListViewMainColumn();
            mainColumn.Owner = this;
            subItemColumns = new UltraListViewSubItemColumnsCollection(this);
            itemSettings = new UltraListViewItemSettings(this);
            viewSettingsDetails = new UltraListViewDetailsSettings(this);
            viewSettingsList = new UltraListViewListSettings(this);

            inner = new ListView();
            inner.Dock = DockStyle.Fill;
            inner.HideSelection = true;
            inner.ItemSelectionChanged += delegate { OnInnerSelectionChanged(); };
            inner.MouseDoubleClick += OnInnerMouseDoubleClick;
            inner.ColumnClick += OnInnerColumnClick;
            inner.AfterLabelEdit += OnInnerAfterLabelEdit;
            inner.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
            inner.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
            inner.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
            inner.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
            inner.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
            inner.Click += delegate(object sender, EventArgs e) { OnClick(e); };
            inner.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e); };
            inner.SizeChanged += delegate { if (view == UltraListViewStyle.List && !viewSettingsList.MultiColumn) RebuildColumns(); };
            Controls.Add(inner);
            ApplySettings();
        }

        internal ListView InnerList { get { return inner; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraListViewItemsCollection Items { get { return items; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraListViewSelectedItemsCollection SelectedItems { get { return selectedItems; } }

        public UltraListViewMainColumn MainColumn { get { return mainColumn; } }
        public UltraListViewSubItemColumnsCollection SubItemColumns { get { return subItemColumns; } }
        public UltraListViewItemSettings ItemSettings { get { return itemSettings; } }
        public UltraListViewDetailsSettings ViewSettingsDetails { get { return viewSettingsDetails; } }
        public UltraListViewListSettings ViewSettingsList { get { return viewSettingsList; } }

        public UltraListViewStyle View
        {
            get { return view; }
            set { view = value; ApplySettings(); }
        }

        /// <summary>The item with the focus; setting another one raises ItemActivated.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraListViewItem ActiveItem
        {
            get { return activeItem; }
            set
            {
                if (value != null && value.Owner != this)
                    return;
                if (value != null)
                    value.ListItem.Focused = true;
                SetActiveItem(value);
            }
        }

        private void SetActiveItem(UltraListViewItem item)
        {
            if (item == activeItem)
                return;
            activeItem = item;
            if (item != null)
                OnItemActivated(new ItemActivatedEventArgs(item));
        }

        protected virtual void OnItemActivated(ItemActivatedEventArgs e)
        {
            ItemActivatedEventHandler handler = ItemActivated;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnItemDoubleClick(ItemDoubleClickEventArgs e)
        {
            ItemDoubleClickEventHandler handler = ItemDoubleClick;
            if (handler != null)
                handler(this, e);
        }

        public void BeginUpdate()
        {
            inner.BeginUpdate();
        }

        public void EndUpdate()
        {
            EndUpdate(true);
        }

        public void EndUpdate(bool invalidate)
        {
            inner.EndUpdate();
            if (invalidate)
                inner.Invalidate();
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount == 0)
            {
                RebuildColumns();
                ApplySettings();
            }
        }

        private void OnInnerSelectionChanged()
        {
            if (activeItem != null && activeItem.Owner != this)
                activeItem = null;
            ListViewItem focused = inner.FocusedItem;
            if (focused != null)
                SetActiveItem((UltraListViewItem)focused.Tag);
        }

        private void OnInnerMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo hit = inner.HitTest(e.Location);
            if (hit.Item != null)
                OnItemDoubleClick(new ItemDoubleClickEventArgs((UltraListViewItem)hit.Item.Tag));
        }

        private void OnInnerAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null && e.Item >= 0 && e.Item < inner.Items.Count)
                ((UltraListViewItem)inner.Items[e.Item].Tag).Value = e.Label;
        }

        /// <summary>A click on a column header sorts by it (again: the other way round) where sorting is allowed.</summary>
        private void OnInnerColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (!viewSettingsDetails.AllowColumnSorting)
                return;
            UltraListViewColumnBase column = (UltraListViewColumnBase)inner.Columns[e.Column].Tag;
            if (column == null || column.AllowSorting == DefaultableBoolean.False)
                return;
            sortDescending = sortColumn == e.Column && !sortDescending;
            sortColumn = e.Column;
            string key = column is UltraListViewMainColumn ? null : column.Key;
            bool descending = sortDescending;
            items.Reorder(delegate(UltraListViewItem a, UltraListViewItem b)
            {
                object va = key == null ? a.Value : a.SubItems.ValueOf(key);
                object vb = key == null ? b.Value : b.SubItems.ValueOf(key);
                int result = CompareValues(va, vb);
                return descending ? -result : result;
            });
            inner.BeginUpdate();
            try
            {
                inner.Items.Clear();
                foreach (UltraListViewItem item in items)
                    inner.Items.Add(item.ListItem);
            }
            finally
            {
                inner.EndUpdate();
            }
            RebuildColumns();
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null)
                return a == null ? (b == null ? 0 : -1) : 1;
            if (a.GetType() == b.GetType() && a is IComparable)
                return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>The sub-item columns in the order the details view shows them after the main column.</summary>
        private List<UltraListViewSubItemColumn> OrderedSubItemColumns
        {
            get
            {
                List<UltraListViewSubItemColumn> columns = new List<UltraListViewSubItemColumn>();
                foreach (UltraListViewSubItemColumn column in subItemColumns)
                    columns.Add(column);
                return columns;
            }
        }

        /// <summary>Makes the inner list's columns from the main column and the sub-item columns.</summary>
        internal void RebuildColumns()
        {
            if (inner == null || initCount > 0)
                return;
            inner.BeginUpdate();
            try
            {
                inner.Columns.Clear();
                if (view == UltraListViewStyle.List && !viewSettingsList.MultiColumn)
                {
                    ColumnHeader single = inner.Columns.Add(mainColumn.Text);
                    single.Tag = mainColumn;
                    single.Width = Math.Max(50, inner.ClientSize.Width - 4);
                }
                else
                {
                    List<UltraListViewColumnBase> all = new List<UltraListViewColumnBase>();
                    all.Add(mainColumn);
                    all.AddRange(OrderedSubItemColumns.ToArray());
                    for (int i = 0; i < all.Count; i++)
                    {
                        string text = all[i].Text;
                        if (i == sortColumn && viewSettingsDetails.ColumnsShowSortIndicators && all[i].ShowSortIndicators != DefaultableBoolean.False)
                            text += sortDescending ? " \u25BC" : " \u25B2";
                        ColumnHeader header = inner.Columns.Add(text == null ? string.Empty : text, all[i].Width);
                        header.Tag = all[i];
                    }
                    // Columns given a position are shown in that order; the others keep theirs after them.
                    List<int> order = new List<int>();
                    for (int i = 0; i < all.Count; i++)
                        order.Add(i);
                    order.Sort(delegate(int a, int b)
                    {
                        int pa = all[a].VisiblePositionInDetailsView < 0 ? int.MaxValue : all[a].VisiblePositionInDetailsView;
                        int pb = all[b].VisiblePositionInDetailsView < 0 ? int.MaxValue : all[b].VisiblePositionInDetailsView;
                        return pa != pb ? pa.CompareTo(pb) : a.CompareTo(b);
                    });
                    for (int display = 0; display < order.Count; display++)
                        inner.Columns[order[display]].DisplayIndex = display;
                }
                foreach (UltraListViewItem item in items)
                    ApplyItem(item);
            }
            finally
            {
                inner.EndUpdate();
            }
        }

        /// <summary>Passes the settings on to the inner list.</summary>
        internal void ApplySettings()
        {
            if (inner == null)
                return;
            switch (view)
            {
                case UltraListViewStyle.Details:
                    inner.View = System.Windows.Forms.View.Details;
                    inner.HeaderStyle = ColumnHeaderStyle.Clickable;
                    break;
                case UltraListViewStyle.List:
                    if (viewSettingsList.MultiColumn)
                        inner.View = System.Windows.Forms.View.List;
                    else
                    {
                        inner.View = System.Windows.Forms.View.Details;
                        inner.HeaderStyle = ColumnHeaderStyle.None;
                    }
                    break;
                case UltraListViewStyle.Tiles:
                    inner.View = System.Windows.Forms.View.Tile;
                    break;
                default:
                    inner.View = System.Windows.Forms.View.LargeIcon;
                    break;
            }
            inner.FullRowSelect = viewSettingsDetails.FullRowSelect || (view == UltraListViewStyle.List && !viewSettingsList.MultiColumn);
            inner.AllowColumnReorder = viewSettingsDetails.AllowColumnMoving && mainColumn.AllowMoving != DefaultableBoolean.False;
            inner.HideSelection = itemSettings.HideSelection;
            inner.LabelEdit = itemSettings.AllowEdit == DefaultableBoolean.True;
            inner.MultiSelect = itemSettings.SelectionType == SelectionType.Default || itemSettings.SelectionType == SelectionType.Extended;
            if (itemSettings.SelectionType == SelectionType.None)
                inner.SelectedItems.Clear();
            RebuildColumns();
            ApplyImages();
        }

        /// <summary>
        /// The pictures the items show: the details image list, with the default image added to a copy of it where
        /// one is set.
        /// </summary>
        internal void ApplyImages()
        {
            if (inner == null)
                return;
            ImageList images = viewSettingsDetails.ImageList;
            if (itemSettings.DefaultImage != null)
            {
                if (ownImages == null)
                    ownImages = new ImageList();
                ownImages.Images.Clear();
                ownImages.ImageSize = images != null ? images.ImageSize : new Size(16, 16);
                ownImages.ColorDepth = ColorDepth.Depth32Bit;
                if (images != null)
                {
                    foreach (Image image in images.Images)
                        ownImages.Images.Add(image);
                }
                ownImages.Images.Add(itemSettings.DefaultImage);
                images = ownImages;
            }
            inner.SmallImageList = images;
            inner.LargeImageList = images;
            foreach (UltraListViewItem item in items)
                ApplyItem(item);
        }

        private int DefaultImageIndex
        {
            get { return itemSettings.DefaultImage != null && ownImages != null ? ownImages.Images.Count - 1 : -1; }
        }

        /// <summary>Shows an item's value, sub-items, picture and appearance in its inner list item.</summary>
        internal void ApplyItem(UltraListViewItem item)
        {
            ListViewItem listItem = item.ListItem;
            listItem.Text = item.Text;
            List<UltraListViewSubItemColumn> columns = OrderedSubItemColumns;
            bool singleColumn = view == UltraListViewStyle.List && !viewSettingsList.MultiColumn;
            while (listItem.SubItems.Count > 1)
                listItem.SubItems.RemoveAt(listItem.SubItems.Count - 1);
            if (!singleColumn)
            {
                foreach (UltraListViewSubItemColumn column in columns)
                    listItem.SubItems.Add(item.SubItems.TextOf(column.Key));
            }

            int imageIndex = DefaultImageIndex;
            Infragistics.Win.Appearance appearance = item.AppearanceIfAny;
            // Only an integer image index in Appearance.Image is used here, and an Image object
            // assigned there is ignored, unlike Infragistics, where Appearance.Image also accepts
            // an image itself and shows it.
            if (appearance != null && appearance.Image is int)
                imageIndex = (int)appearance.Image;
            listItem.ImageIndex = imageIndex;

            listItem.ForeColor = appearance != null && !appearance.ForeColor.IsEmpty ? appearance.ForeColor : inner.ForeColor;
            listItem.BackColor = appearance != null && !appearance.BackColor.IsEmpty ? appearance.BackColor : inner.BackColor;
            Font font = appearance == null ? null : appearance.CreateFont(Font);
            listItem.Font = font != null ? font : Font;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            inner.Font = Font;
            foreach (UltraListViewItem item in items)
                ApplyItem(item);
        }

        public override void Refresh()
        {
            foreach (UltraListViewItem item in items)
                ApplyItem(item);
            base.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ownImages != null)
            {
                ownImages.Dispose();
                ownImages = null;
            }
            base.Dispose(disposing);
        }
    }
}
