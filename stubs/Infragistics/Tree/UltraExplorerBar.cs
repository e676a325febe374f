// Working replacement for the explorer bar (navigation pane) control, written from this project's callers: a drawn
// control that shows its groups as header bars, each followed by its items (small picture and text); a click on a
// header opens or closes the group, a click on an item (or Enter on the focused one) raises ItemClick with the item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum GroupStyle { Default, ListView, SmallImagesWithText, LargeImagesWithText, ControlContainer }

    public enum UltraExplorerBarViewStyle { Default, XP, Office2003, Office2007, VisualStudio2005 }

    public class ItemEventArgs : EventArgs
    {
        private readonly UltraExplorerBarItem item;

        public ItemEventArgs(UltraExplorerBarItem item) { this.item = item; }

        public UltraExplorerBarItem Item { get { return item; } }
    }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    /// <summary>An appearance slot: the appearance an item is drawn with.</summary>
    public class AppearancesHolder
    {
        private Infragistics.Win.Appearance appearance;

        public Infragistics.Win.Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    appearance = new Infragistics.Win.Appearance();
                return appearance;
            }
            set { appearance = value; }
        }

        internal Infragistics.Win.Appearance AppearanceIfAny { get { return appearance; } }
    }

    public class UltraExplorerBarItemSettings
    {
        private readonly AppearancesHolder appearancesSmall = new AppearancesHolder();

        public AppearancesHolder AppearancesSmall { get { return appearancesSmall; } }
    }

    public class UltraExplorerBarGroupSettings
    {
        private readonly UltraExplorerBar owner;
        private GroupStyle style = GroupStyle.Default;

        internal UltraExplorerBarGroupSettings(UltraExplorerBar owner) { this.owner = owner; }

        /// <summary>
        /// In this stub, the style is only stored and the control repainted: layout and painting
        /// ignore it and draw every group as a header with rows of small pictures and text. The
        /// real control lays groups out by their style, for example with large images or a hosted
        /// control.
        /// </summary>
        public GroupStyle Style { get { return style; } set { style = value; if (owner != null) owner.Invalidate(); } }
    }

    public class UltraExplorerBarItem
    {
        private string key;
        private string text;
        private string toolTipText;
        private readonly UltraExplorerBarItemSettings settings = new UltraExplorerBarItemSettings();
        internal UltraExplorerBarGroup Owner;

        public UltraExplorerBarItem()
        {
        }

        public UltraExplorerBarItem(string key)
        {
            this.key = key;
        }

        public string Key { get { return key; } set { key = value; } }
        public string Text { get { return text == null ? string.Empty : text; } set { text = value; Changed(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; } }
        public UltraExplorerBarItemSettings Settings { get { return settings; } }
        public UltraExplorerBarGroup Group { get { return Owner; } }

        private void Changed()
        {
            if (Owner != null && Owner.Owner != null)
                Owner.Owner.Invalidate();
        }

        public override string ToString() { return Text; }
    }

    public class UltraExplorerBarItemsCollection : IEnumerable
    {
        private readonly List<UltraExplorerBarItem> list = new List<UltraExplorerBarItem>();
        private readonly UltraExplorerBarGroup group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group) { this.group = group; }

        public int Count { get { return list.Count; } }
        public UltraExplorerBarItem this[int index] { get { return list[index]; } }

        public UltraExplorerBarItem this[string key]
        {
            get
            {
                foreach (UltraExplorerBarItem item in list)
                {
                    if (item.Key == key)
                        return item;
                }
                return null;
            }
        }

        public UltraExplorerBarItem Add(string key, string text)
        {
            UltraExplorerBarItem item = new UltraExplorerBarItem(key);
            item.Text = text;
            Add(item);
            return item;
        }

        public void Add(UltraExplorerBarItem item)
        {
            item.Owner = group;
            list.Add(item);
            group.Changed();
        }

        public void AddRange(UltraExplorerBarItem[] items)
        {
            foreach (UltraExplorerBarItem item in items)
                Add(item);
        }

        public void Remove(UltraExplorerBarItem item)
        {
            if (list.Remove(item))
            {
                item.Owner = null;
                group.Changed();
            }
        }

        public void Clear()
        {
            foreach (UltraExplorerBarItem item in list)
                item.Owner = null;
            list.Clear();
            group.Changed();
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class UltraExplorerBarGroup
    {
        private string key;
        private string text;
        private bool expanded = true;
        private readonly UltraExplorerBarItemsCollection items;
        internal UltraExplorerBar Owner;

        public UltraExplorerBarGroup()
        {
            items = new UltraExplorerBarItemsCollection(this);
        }

        public UltraExplorerBarGroup(string key)
            : this()
        {
            this.key = key;
        }

        public string Key { get { return key; } set { key = value; } }
        public string Text { get { return text == null ? string.Empty : text; } set { text = value; Changed(); } }
        public UltraExplorerBarItemsCollection Items { get { return items; } }
        public UltraExplorerBar ExplorerBar { get { return Owner; } }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Changed(); }
        }

        internal void Changed()
        {
            if (Owner != null)
                Owner.OnContentChanged();
        }

        public override string ToString() { return Text; }
    }

    public class UltraExplorerBarGroupsCollection : IEnumerable
    {
        private readonly List<UltraExplorerBarGroup> list = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar owner;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }
        public UltraExplorerBarGroup this[int index] { get { return list[index]; } }

        public UltraExplorerBarGroup this[string key]
        {
            get
            {
                foreach (UltraExplorerBarGroup group in list)
                {
                    if (group.Key == key)
                        return group;
                }
                return null;
            }
        }

        public UltraExplorerBarGroup Add(string key, string text)
        {
            UltraExplorerBarGroup group = new UltraExplorerBarGroup(key);
            group.Text = text;
            Add(group);
            return group;
        }

        public void Add(UltraExplorerBarGroup group)
        {
            group.Owner = owner;
            list.Add(group);
            owner.OnContentChanged();
        }

        public void AddRange(UltraExplorerBarGroup[] groups)
        {
            foreach (UltraExplorerBarGroup group in groups)
                Add(group);
        }

        public void Clear()
        {
            foreach (UltraExplorerBarGroup group in list)
                group.Owner = null;
            list.Clear();
            owner.OnContentChanged();
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>A navigation pane of groups of clickable items.</summary>
    public class UltraExplorerBar : UltraControlBase, ISupportInitialize
    {
        private const int HeaderHeight = 25;
        private const int GroupSpacing = 6;

        private readonly UltraExplorerBarGroupsCollection groups;
        private readonly UltraExplorerBarGroupSettings groupSettings;
        private UltraExplorerBarViewStyle viewStyle = UltraExplorerBarViewStyle.Default;
        private DefaultableBoolean acceptsFocus = DefaultableBoolean.Default;
        private readonly VScrollBar vScroll;
        private int scrollOffset;
        private object hotObject;
        private UltraExplorerBarItem focusedItem;
        private ToolTip toolTip;
        private UltraExplorerBarItem tipItem;
        private int initCount;

        public event ItemClickEventHandler ItemClick;

        public UltraExplorerBar()
        {
            groups = new UltraExplorerBarGroupsCollection(this);
            groupSettings = new UltraExplorerBarGroupSettings(this);
            vScroll = new VScrollBar();
            vScroll.Dock = DockStyle.Right;
            vScroll.Visible = false;
            vScroll.TabStop = false;
            vScroll.ValueChanged += delegate { scrollOffset = vScroll.Value; Invalidate(); };
            Controls.Add(vScroll);
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraExplorerBarGroupsCollection Groups { get { return groups; } }

        public UltraExplorerBarGroupSettings GroupSettings { get { return groupSettings; } }

        /// <summary>
        /// In this stub, only Office2007 changes the colours, and every other view style paints
        /// like Default, unlike the real control, which gives each view style its own look.
        /// </summary>
        public UltraExplorerBarViewStyle ViewStyle
        {
            get { return viewStyle; }
            set { viewStyle = value; Invalidate(); }
        }

        /// <summary>Whether the control takes the focus (False: clicks work, the keyboard stays where it was).</summary>
        public DefaultableBoolean AcceptsFocus
        {
            get { return acceptsFocus; }
            set
            {
                acceptsFocus = value;
                SetStyle(ControlStyles.Selectable, value != DefaultableBoolean.False);
                TabStop = value != DefaultableBoolean.False;
            }
        }

        protected virtual void OnItemClick(ItemEventArgs e)
        {
            ItemClickEventHandler handler = ItemClick;
            if (handler != null)
                handler(this, e);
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
                OnContentChanged();
        }

        internal void OnContentChanged()
        {
            if (initCount > 0)
                return;
            UpdateScrollBar();
            Invalidate();
        }

        #region Layout

        private int ItemHeight { get { return Math.Max(Font.Height + 6, 22); } }

        private struct Slot
        {
            public Rectangle Rect;
            public object Target;
        }

        /// <summary>Each group header and each item of an open group with its rectangle, scrolled.</summary>
        private List<Slot> Layout()
        {
            List<Slot> slots = new List<Slot>();
            int width = ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0);
            int y = GroupSpacing - scrollOffset;
            int itemHeight = ItemHeight;
            foreach (UltraExplorerBarGroup group in groups)
            {
                Slot header = new Slot();
                header.Rect = new Rectangle(GroupSpacing, y, Math.Max(0, width - 2 * GroupSpacing), HeaderHeight);
                header.Target = group;
                slots.Add(header);
                y += HeaderHeight;
                if (group.Expanded)
                {
                    y += 2;
                    foreach (UltraExplorerBarItem item in group.Items)
                    {
                        Slot row = new Slot();
                        row.Rect = new Rectangle(GroupSpacing + 1, y, Math.Max(0, width - 2 * GroupSpacing - 2), itemHeight);
                        row.Target = item;
                        slots.Add(row);
                        y += itemHeight;
                    }
                    y += 2;
                }
                y += GroupSpacing;
            }
            return slots;
        }

        private int ContentHeight
        {
            get
            {
                int height = GroupSpacing;
                foreach (UltraExplorerBarGroup group in groups)
                {
                    height += HeaderHeight + GroupSpacing;
                    if (group.Expanded)
                        height += 4 + group.Items.Count * ItemHeight;
                }
                return height;
            }
        }

        private void UpdateScrollBar()
        {
            int content = ContentHeight;
            int visible = ClientSize.Height;
            bool needed = content > visible && visible > 0;
            if (needed)
            {
                vScroll.Minimum = 0;
                vScroll.Maximum = content;
                vScroll.LargeChange = Math.Max(1, visible);
                vScroll.SmallChange = ItemHeight;
                scrollOffset = Math.Max(0, Math.Min(scrollOffset, content - visible));
                vScroll.Value = scrollOffset;
            }
            else
                scrollOffset = 0;
            vScroll.Visible = needed;
        }

        private object HitTest(Point point)
        {
            foreach (Slot slot in Layout())
            {
                if (slot.Rect.Contains(point))
                    return slot.Target;
            }
            return null;
        }

        #endregion

        #region Painting

        private Color BackgroundColor
        {
            get { return viewStyle == UltraExplorerBarViewStyle.Office2007 ? Color.FromArgb(214, 232, 255) : SystemColors.ControlDark; }
        }

        private Color HeaderColor1 { get { return viewStyle == UltraExplorerBarViewStyle.Office2007 ? Color.FromArgb(227, 239, 255) : SystemColors.Window; } }
        private Color HeaderColor2 { get { return viewStyle == UltraExplorerBarViewStyle.Office2007 ? Color.FromArgb(175, 210, 255) : SystemColors.ActiveCaption; } }
        private Color HeaderTextColor { get { return viewStyle == UltraExplorerBarViewStyle.Office2007 ? Color.FromArgb(21, 66, 139) : SystemColors.ControlText; } }
        private Color HotColor { get { return viewStyle == UltraExplorerBarViewStyle.Office2007 ? Color.FromArgb(255, 231, 162) : SystemColors.Highlight; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (SolidBrush back = new SolidBrush(BackgroundColor))
                g.FillRectangle(back, ClientRectangle);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                foreach (Slot slot in Layout())
                {
                    if (!slot.Rect.IntersectsWith(e.ClipRectangle) || slot.Rect.Width <= 0)
                        continue;
                    UltraExplorerBarGroup group = slot.Target as UltraExplorerBarGroup;
                    if (group != null)
                        PaintHeader(g, slot.Rect, group, bold);
                    else
                        PaintItem(g, slot.Rect, (UltraExplorerBarItem)slot.Target);
                }
            }
        }

        private void PaintHeader(Graphics g, Rectangle rect, UltraExplorerBarGroup group, Font font)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, HeaderColor1, HeaderColor2, LinearGradientMode.Vertical))
                g.FillRectangle(brush, rect);
            using (Pen border = new Pen(HeaderColor2))
                g.DrawRectangle(border, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            Rectangle textRect = new Rectangle(rect.X + 8, rect.Y, rect.Width - 30, rect.Height);
            TextRenderer.DrawText(g, group.Text, font, textRect, HeaderTextColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            // The chevron points up while the group is open, down while it is closed.
            int cx = rect.Right - 14;
            int cy = rect.Y + rect.Height / 2;
            using (Pen pen = new Pen(HeaderTextColor, 2))
            {
                if (group.Expanded)
                    g.DrawLines(pen, new Point[] { new Point(cx - 4, cy + 2), new Point(cx, cy - 2), new Point(cx + 4, cy + 2) });
                else
                    g.DrawLines(pen, new Point[] { new Point(cx - 4, cy - 2), new Point(cx, cy + 2), new Point(cx + 4, cy - 2) });
            }
        }

        private void PaintItem(Graphics g, Rectangle rect, UltraExplorerBarItem item)
        {
            g.FillRectangle(Brushes.White, rect);
            bool hot = item == hotObject;
            if (hot)
            {
                using (SolidBrush brush = new SolidBrush(HotColor))
                    g.FillRectangle(brush, rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
            }
            int x = rect.X + 6;
            Infragistics.Win.Appearance appearance = item.Settings.AppearancesSmall.AppearanceIfAny;
            // A picture is drawn only when the appearance's Image holds an Image object; in this
            // stub an image list index draws nothing, unlike the real control, which resolves it
            // against its image list.
            Image image = appearance == null ? null : appearance.Image as Image;
            if (image != null)
            {
                g.DrawImage(image, new Rectangle(x, rect.Y + (rect.Height - 16) / 2, 16, 16));
            }
            x += 22;
            Color textColor = appearance != null && !appearance.ForeColor.IsEmpty ? appearance.ForeColor
                : hot && viewStyle != UltraExplorerBarViewStyle.Office2007 ? SystemColors.HighlightText : SystemColors.ControlText;
            TextRenderer.DrawText(g, item.Text, Font, new Rectangle(x, rect.Y, Math.Max(0, rect.Right - x - 2), rect.Height), textColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            if (item == focusedItem && ContainsFocus)
                ControlPaint.DrawFocusRectangle(g, rect);
        }

        #endregion

        #region Input

        protected override void OnMouseMove(MouseEventArgs e)
        {
            object hit = HitTest(e.Location);
            if (hit != hotObject)
            {
                hotObject = hit;
                Cursor = hit != null ? Cursors.Hand : Cursors.Default;
                Invalidate();
                UltraExplorerBarItem item = hit as UltraExplorerBarItem;
                if (item != tipItem)
                {
                    tipItem = item;
                    if (toolTip == null)
                        toolTip = new ToolTip();
                    toolTip.SetToolTip(this, item == null ? null : item.ToolTipText);
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (hotObject != null)
            {
                hotObject = null;
                Cursor = Cursors.Default;
                Invalidate();
            }
            base.OnMouseLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                object hit = HitTest(e.Location);
                UltraExplorerBarGroup group = hit as UltraExplorerBarGroup;
                UltraExplorerBarItem item = hit as UltraExplorerBarItem;
                if (group != null)
                    group.Expanded = !group.Expanded;
                else if (item != null)
                {
                    focusedItem = item;
                    Invalidate();
                    OnItemClick(new ItemEventArgs(item));
                }
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (vScroll.Visible)
            {
                int value = vScroll.Value - e.Delta / 120 * ItemHeight * SystemInformation.MouseWheelScrollLines;
                vScroll.Value = Math.Max(0, Math.Min(value, vScroll.Maximum - vScroll.LargeChange + 1));
            }
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (key == Keys.Up || key == Keys.Down)
                return true;
            return base.IsInputKey(keyData);
        }

        /// <summary>Up and Down move through the items of open groups; Enter or Space clicks the focused item.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            List<UltraExplorerBarItem> items = new List<UltraExplorerBarItem>();
            foreach (UltraExplorerBarGroup group in groups)
            {
                if (group.Expanded)
                {
                    foreach (UltraExplorerBarItem item in group.Items)
                        items.Add(item);
                }
            }
            if (items.Count == 0)
                return;
            int index = focusedItem == null ? -1 : items.IndexOf(focusedItem);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    focusedItem = items[Math.Max(0, index - 1)];
                    break;
                case Keys.Down:
                    focusedItem = items[Math.Min(items.Count - 1, index + 1)];
                    break;
                case Keys.Enter:
                case Keys.Space:
                    if (focusedItem != null)
                        OnItemClick(new ItemEventArgs(focusedItem));
                    break;
                default:
                    return;
            }
            e.Handled = true;
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateScrollBar();
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
