// Working replacement for the value lists of the WinForms control library, written from this project's callers:
// a value list holds data value / display text items, keeps them sorted when asked, finds them by value or text,
// and tells its active owner when its selection or its contents change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// Every change to the items, whether an add, insert, remove, clear, or a new data value or
    /// display text on a listed item, funnels into ValueList.OnItemsChanged. That method re-sorts
    /// the items when a sort style is set, using a stable sort so that equal items keep their
    /// insertion order. The sorting flag stops the sort from re-entering itself. It then finds the
    /// previously selected item again and stores its new index, or -1 if that item is gone. Next it
    /// bumps ContentsVersion, raises ListChanged and tells the active owner, in that order. Lookups
    /// are linear scans: data values are matched with object.Equals, and display texts are matched
    /// ignoring case under the current culture. GetText falls back to the value's own string, or an
    /// empty string for null or DBNull. ValueListsCollection finds lists by key with an ordinal
    /// case-insensitive match. Adding by key throws on a duplicate, while adding a ready-made list
    /// does no such check.
    /// </summary>
    public enum ValueListSortStyle { None, Ascending, Descending, AscendingByValue, DescendingByValue }
    public enum ValueListDisplayStyle { Default, DisplayText, Picture, DisplayTextAndPicture }

    /// <summary>A list that maps data values to the text shown for them.</summary>
    public interface IValueList
    {
        /// <summary>The text shown for dataValue; index is set to the item's position, -1 when none.</summary>
        string GetText(object dataValue, ref int index);

        /// <summary>The data value whose text is text; index is set to the item's position, -1 when none.</summary>
        object GetValue(string text, ref int index);
    }

    /// <summary>What a value list tells the control it is dropped down for.</summary>
    public interface IValueListOwner
    {
        void OnSelectedItemChanged();
        void OnListChanged();
    }

    public class ValueListItem : ICloneable
    {
        private object dataValue;
        private string displayText;
        private Appearance appearance;
        private object tag;
        private ValueList valueList;

        public ValueListItem() { }
        public ValueListItem(object dataValue) { this.dataValue = dataValue; }
        public ValueListItem(object dataValue, string displayText)
        {
            this.dataValue = dataValue;
            this.displayText = displayText;
        }

        public object DataValue { get { return dataValue; } set { dataValue = value; Changed(); } }

        /// <summary>The text shown; without one the data value's text.</summary>
        public string DisplayText
        {
            get
            {
                if (displayText != null)
                    return displayText;
                return dataValue == null ? string.Empty : dataValue.ToString();
            }
            set { displayText = value; Changed(); }
        }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    appearance = new Appearance();
                return appearance;
            }
            set { appearance = value; }
        }

        public bool HasAppearance { get { return appearance != null; } }
        public object Tag { get { return tag; } set { tag = value; } }
        public ValueList ValueList { get { return valueList; } }
        public int Index { get { return valueList == null ? -1 : valueList.ValueListItems.IndexOf(this); } }

        internal void SetValueList(ValueList list) { valueList = list; }

        private void Changed()
        {
            if (valueList != null)
                valueList.OnItemsChanged();
        }

        public object Clone()
        {
            ValueListItem clone = new ValueListItem(dataValue, displayText);
            if (appearance != null)
                clone.appearance = (Appearance)appearance.Clone();
            clone.tag = tag;
            return clone;
        }

        public override string ToString() { return DisplayText; }
    }

    public class ValueListItemsCollection : IEnumerable
    {
        private readonly ValueList owner;
        private readonly List<ValueListItem> items = new List<ValueListItem>();

        internal ValueListItemsCollection(ValueList owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public ValueListItem this[int index] { get { return items[index]; } }

        public ValueListItem Add(object dataValue) { return Add(new ValueListItem(dataValue)); }
        public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }

        public ValueListItem Add(ValueListItem item)
        {
            item.SetValueList(owner);
            items.Add(item);
            owner.OnItemsChanged();
            return item;
        }

        public void AddRange(ValueListItem[] newItems)
        {
            foreach (ValueListItem item in newItems)
            {
                item.SetValueList(owner);
                items.Add(item);
            }
            owner.OnItemsChanged();
        }

        public ValueListItem Insert(int index, object dataValue, string displayText)
        {
            return Insert(index, new ValueListItem(dataValue, displayText));
        }

        public ValueListItem Insert(int index, ValueListItem item)
        {
            item.SetValueList(owner);
            items.Insert(index, item);
            owner.OnItemsChanged();
            return item;
        }

        public void Remove(ValueListItem item)
        {
            if (items.Remove(item))
            {
                item.SetValueList(null);
                owner.OnItemsChanged();
            }
        }

        public void RemoveAt(int index)
        {
            ValueListItem item = items[index];
            items.RemoveAt(index);
            item.SetValueList(null);
            owner.OnItemsChanged();
        }

        public void Clear()
        {
            foreach (ValueListItem item in items)
                item.SetValueList(null);
            items.Clear();
            owner.OnItemsChanged();
        }

        public bool Contains(ValueListItem item) { return items.Contains(item); }

        /// <summary>True when an item holds dataValue as its data value.</summary>
        public bool Contains(object dataValue)
        {
            foreach (ValueListItem item in items)
            {
                if (Equals(item.DataValue, dataValue))
                    return true;
            }
            return false;
        }
        public int IndexOf(ValueListItem item) { return items.IndexOf(item); }
        public ValueListItem[] All { get { return items.ToArray(); } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        internal void Sort(Comparison<ValueListItem> comparison)
        {
            // a stable sort, so equal items keep the order they were added in
            List<KeyValuePair<int, ValueListItem>> keyed = new List<KeyValuePair<int, ValueListItem>>();
            for (int i = 0; i < items.Count; i++)
                keyed.Add(new KeyValuePair<int, ValueListItem>(i, items[i]));
            keyed.Sort(delegate (KeyValuePair<int, ValueListItem> a, KeyValuePair<int, ValueListItem> b)
            {
                int result = comparison(a.Value, b.Value);
                return result != 0 ? result : a.Key.CompareTo(b.Key);
            });
            for (int i = 0; i < keyed.Count; i++)
                items[i] = keyed[i].Value;
        }
    }

    /// <summary>A list of value list items a control or column offers to pick from.</summary>
    public class ValueList : IValueList
    {
        private readonly ValueListItemsCollection valueListItems;
        private ValueListSortStyle sortStyle = ValueListSortStyle.None;
        private ValueListDisplayStyle displayStyle = ValueListDisplayStyle.Default;
        private Appearance appearance;
        private IValueListOwner owner;
        private string key;
        private int contextId;
        private int selectedIndex = -1;
        private int maxDropDownItems = 8;
        private int dropDownListMinWidth;
        private int contentsVersion;
        private bool sorting;
        private object tag;

        /// <summary>Raised when items are added, removed, changed or sorted.</summary>
        public event EventHandler ListChanged;

        public ValueList()
        {
            valueListItems = new ValueListItemsCollection(this);
        }

        public ValueList(int contextId)
            : this()
        {
            this.contextId = contextId;
        }

        public ValueList(string key)
            : this()
        {
            this.key = key;
        }

        public string Key { get { return key; } set { key = value; } }
        public int ContextId { get { return contextId; } }
        public object Tag { get { return tag; } set { tag = value; } }

        public ValueListItemsCollection ValueListItems { get { return valueListItems; } }

        public ValueListSortStyle SortStyle
        {
            get { return sortStyle; }
            set
            {
                sortStyle = value;
                OnItemsChanged();
            }
        }

        public ValueListDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; } }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    appearance = new Appearance();
                return appearance;
            }
            set { appearance = value; }
        }

        public int MaxDropDownItems { get { return maxDropDownItems; } set { maxDropDownItems = value; } }
        public int DropDownListMinWidth { get { return dropDownListMinWidth; } set { dropDownListMinWidth = value; } }

        /// <summary>The owner the list is active for (dropped down or edited in), null when none.</summary>
        public IValueListOwner Owner { get { return owner; } }

        /// <summary>Makes the list work for owner; null releases it.</summary>
        public void Activate(IValueListOwner newOwner)
        {
            owner = newOwner;
            if (owner != null)
                owner.OnListChanged();
        }

        /// <summary>A number that changes every time the items change.</summary>
        public int ContentsVersion { get { return contentsVersion; } }

        public void BumpContentsVersion()
        {
            contentsVersion++;
        }

        public int SelectedIndex
        {
            get { return selectedIndex < valueListItems.Count ? selectedIndex : -1; }
            set
            {
                if (value < -1 || value >= valueListItems.Count)
                    throw new ArgumentOutOfRangeException("value");
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    if (owner != null)
                        owner.OnSelectedItemChanged();
                }
            }
        }

        public ValueListItem SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index < 0 ? null : valueListItems[index];
            }
            set { SelectedIndex = value == null ? -1 : valueListItems.IndexOf(value); }
        }

        internal void OnItemsChanged()
        {
            if (sorting)
                return;
            ValueListItem selected = SelectedItem;
            if (sortStyle != ValueListSortStyle.None)
            {
                sorting = true;
                try
                {
                    valueListItems.Sort(Compare);
                }
                finally
                {
                    sorting = false;
                }
            }
            selectedIndex = selected == null ? -1 : valueListItems.IndexOf(selected);
            BumpContentsVersion();
            EventHandler handler = ListChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
            if (owner != null)
                owner.OnListChanged();
        }

        private int Compare(ValueListItem a, ValueListItem b)
        {
            switch (sortStyle)
            {
                case ValueListSortStyle.Ascending:
                    return string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCultureIgnoreCase);
                case ValueListSortStyle.Descending:
                    return string.Compare(b.DisplayText, a.DisplayText, StringComparison.CurrentCultureIgnoreCase);
                case ValueListSortStyle.AscendingByValue:
                    return CompareValues(a.DataValue, b.DataValue);
                case ValueListSortStyle.DescendingByValue:
                    return CompareValues(b.DataValue, a.DataValue);
            }
            return 0;
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || a is DBNull)
                return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull)
                return 1;
            if (a.GetType() == b.GetType() && a is IComparable)
                return ((IComparable)a).CompareTo(b);
            return Comparer.Default.Compare(a.ToString(), b.ToString());
        }

        public ValueListItem FindByDataValue(object dataValue)
        {
            int index = IndexOfDataValue(dataValue);
            return index < 0 ? null : valueListItems[index];
        }

        public int IndexOfDataValue(object dataValue)
        {
            for (int i = 0; i < valueListItems.Count; i++)
            {
                object itemValue = valueListItems[i].DataValue;
                if (Equals(itemValue, dataValue))
                    return i;
            }
            return -1;
        }

        /// <summary>The position of the first item whose text is text, ignoring case; -1 when none.</summary>
        public int FindStringExact(string text)
        {
            for (int i = 0; i < valueListItems.Count; i++)
            {
                if (string.Equals(valueListItems[i].DisplayText, text, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>The position of the first item whose text starts with text, ignoring case; -1 when none.</summary>
        public int FindString(string text)
        {
            if (text == null)
                return -1;
            for (int i = 0; i < valueListItems.Count; i++)
            {
                if (valueListItems[i].DisplayText.StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            }
            return -1;
        }

        public string GetText(object dataValue, ref int index)
        {
            index = IndexOfDataValue(dataValue);
            if (index >= 0)
                return valueListItems[index].DisplayText;
            return dataValue == null || dataValue is DBNull ? string.Empty : dataValue.ToString();
        }

        public object GetValue(string text, ref int index)
        {
            index = FindStringExact(text);
            return index < 0 ? null : valueListItems[index].DataValue;
        }

        public override string ToString() { return key ?? base.ToString(); }
    }

    /// <summary>The value lists a layout keeps by key.</summary>
    public class ValueListsCollection : IEnumerable
    {
        private readonly List<ValueList> lists = new List<ValueList>();

        public int Count { get { return lists.Count; } }
        public ValueList this[int index] { get { return lists[index]; } }

        public ValueList this[string key]
        {
            get
            {
                ValueList list = Find(key);
                if (list == null)
                    throw new ArgumentException("No value list with the key " + key + ".", "key");
                return list;
            }
        }

        private ValueList Find(string key)
        {
            foreach (ValueList list in lists)
            {
                if (string.Equals(list.Key, key, StringComparison.OrdinalIgnoreCase))
                    return list;
            }
            return null;
        }

        public bool Exists(string key) { return Find(key) != null; }

        public ValueList Add(string key)
        {
            if (Exists(key))
                throw new ArgumentException("A value list with the key " + key + " already exists.", "key");
            ValueList list = new ValueList(key);
            lists.Add(list);
            return list;
        }

        public ValueList Add(ValueList list)
        {
            lists.Add(list);
            return list;
        }

        public void Remove(ValueList list) { lists.Remove(list); }
        public void Clear() { lists.Clear(); }
        public IEnumerator GetEnumerator() { return lists.GetEnumerator(); }
    }
}
