// Working replacement for the tree control, written from this project's callers: a drawn control that shows its
// nodes as rows of UI elements (lines, plus/minus box, check box, picture, text), expands and collapses them, keeps
// the active node and the selection, sorts as set, scrolls, and raises its events; the draw filter its owner sets
// sees every element as it is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTree : UltraControlBase, ISupportInitialize
    {
        internal const int Indent = 16;

        private readonly TreeNodesCollection nodes;
        private readonly SelectedNodesCollection selectedNodes;
        private Override treeOverride;
        private UltraTreeNode activeNode;
        private ImageList imageList;
        private bool hideSelection = true;
        private bool fullRowSelect;
        private bool showLines = true;
        private bool showRootLines = true;
        private bool allowAutoDragScrolling = true;
        private bool allowKeyboardSearch = true;
        private bool deferVisibilityActions;
        private NodeConnectorStyle nodeConnectorStyle = NodeConnectorStyle.Default;
        private int updateCount;
        private List<UltraTreeNode> visibleNodes;
        private int topIndex;
        private readonly VScrollBar vScroll;

        private UltraTreeNode mouseDownNode;
        private UIElement mouseDownElement;
        private Point mouseDownPoint;
        private bool dragStarted;
        private bool collapseSelectionOnMouseUp;
        private UltraTreeNode selectionAnchor;

        private TextBox editBox;
        private UltraTreeNode editingNode;
        private ToolTip toolTip;
        private UltraTreeNode tipNode;
        private UltraTreeNode dragHoverNode;
        private DateTime dragHoverSince;
        private DateTime lastDragScroll;
        private string searchText = string.Empty;
        private DateTime lastSearchKey;

        public event AfterNodeChangedEventHandler AfterActivate;
        public event EventHandler SelectionDragStart;
        public event AfterNodeChangedEventHandler AfterCheck;

        public UltraTree()
        {
            nodes = new TreeNodesCollection(this);
            selectedNodes = new SelectedNodesCollection(this);
            vScroll = new VScrollBar();
            vScroll.Visible = false;
            vScroll.TabStop = false;
            vScroll.ValueChanged += delegate
            {
                if (topIndex != vScroll.Value)
                {
                    topIndex = vScroll.Value;
                    DirtyLayout();
                }
            };
            Controls.Add(vScroll);
            Override = new Override();
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
        }

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNodesCollection Nodes { get { return nodes; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SelectedNodesCollection SelectedNodes { get { return selectedNodes; } }

        /// <summary>The settings of every node in the tree, where a collection or node sets nothing of its own.</summary>
        public Override Override
        {
            get { return treeOverride; }
            set
            {
                if (treeOverride != null)
                    treeOverride.Changed -= OnOverrideChanged;
                treeOverride = value == null ? new Override() : value;
                treeOverride.Changed += OnOverrideChanged;
                OnOverrideChanged(true);
            }
        }

        /// <summary>The node that has the focus; setting another node raises AfterActivate.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTreeNode ActiveNode
        {
            get { return activeNode; }
            set
            {
                // Only AfterActivate is raised here. The library's tree first raises
                // BeforeActivate, which can cancel the change; this stub neither declares nor
                // raises that event.
                if (value == activeNode || (value != null && value.Control != this))
                    return;
                EndEdit(false);
                activeNode = value;
                DirtyLayout();
                if (value != null)
                    OnAfterActivate(new NodeEventArgs(value));
            }
        }

        /// <summary>The node in the top row; setting it scrolls that node there.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTreeNode TopNode
        {
            get
            {
                List<UltraTreeNode> rows = VisibleNodes;
                return topIndex < rows.Count ? rows[topIndex] : null;
            }
            set
            {
                if (value != null && value.Control == this)
                    ScrollNodeIntoView(value, true);
            }
        }

        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; OnNodesChanged(); }
        }

        public bool HideSelection { get { return hideSelection; } set { hideSelection = value; DirtyLayout(); } }
        public bool FullRowSelect { get { return fullRowSelect; } set { fullRowSelect = value; DirtyLayout(); } }
        public bool ShowLines { get { return showLines; } set { showLines = value; DirtyLayout(); } }
        public bool ShowRootLines { get { return showRootLines; } set { showRootLines = value; DirtyLayout(); } }
        public NodeConnectorStyle NodeConnectorStyle { get { return nodeConnectorStyle; } set { nodeConnectorStyle = value; DirtyLayout(); } }
        public bool AllowAutoDragScrolling { get { return allowAutoDragScrolling; } set { allowAutoDragScrolling = value; } }
        public bool AllowKeyboardSearch { get { return allowKeyboardSearch; } set { allowKeyboardSearch = value; } }

        /// <summary>Scrolling asked for before the control is shown waits until it is; this tree always works that way.</summary>
        public bool DeferVisibilityActions { get { return deferVisibilityActions; } set { deferVisibilityActions = value; } }

        internal UltraTreeNode EditingNode { get { return editingNode; } }

        #endregion

        #region Public methods

        public UltraTreeNode GetNodeByKey(string key)
        {
            UltraTreeNode found = null;
            Walk(nodes, delegate(UltraTreeNode node)
            {
                if (found == null && node.Key != null && node.Key == key)
                    found = node;
            });
            return found;
        }

        public UltraTreeNode GetNodeFromPoint(int x, int y)
        {
            return GetNodeFromPoint(new Point(x, y));
        }

        /// <summary>The node whose row holds the point (client coordinates), null below the last row.</summary>
        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            Rectangle area = ContentRect;
            if (!area.Contains(point))
                return null;
            int index = topIndex + (point.Y - area.Top) / RowHeight;
            List<UltraTreeNode> rows = VisibleNodes;
            return index >= 0 && index < rows.Count ? rows[index] : null;
        }

        public void ExpandAll()
        {
            BeginUpdate();
            try
            {
                Walk(nodes, delegate(UltraTreeNode node) { node.Expanded = true; });
            }
            finally
            {
                EndUpdate();
            }
        }

        public void CollapseAll()
        {
            BeginUpdate();
            try
            {
                Walk(nodes, delegate(UltraTreeNode node) { node.Expanded = false; });
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Sorts every node collection again as its sort setting asks.</summary>
        public void RefreshSort()
        {
            nodes.Sort(true);
            OnNodesChanged();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            EndUpdate(true);
        }

        public void EndUpdate(bool invalidate)
        {
            if (updateCount > 0)
                updateCount--;
            if (updateCount == 0)
            {
                OnNodesChanged();
                if (invalidate)
                    Invalidate();
            }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate(true);
        }

        #endregion

        #region Events

        protected virtual void OnAfterActivate(NodeEventArgs e)
        {
            AfterNodeChangedEventHandler handler = AfterActivate;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>Called after a node's check state has changed.</summary>
        protected virtual void OnAfterCheck(NodeEventArgs e)
        {
            AfterNodeChangedEventHandler handler = AfterCheck;
            if (handler != null)
                handler(this, e);
        }

        internal void RaiseAfterCheck(UltraTreeNode node)
        {
            OnAfterCheck(new NodeEventArgs(node));
        }

        /// <summary>Called when the user starts dragging the selected nodes with the mouse.</summary>
        protected virtual void OnSelectionDragStart()
        {
            EventHandler handler = SelectionDragStart;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion

        #region Node bookkeeping

        internal void Walk(TreeNodesCollection collection, Action<UltraTreeNode> action)
        {
            foreach (UltraTreeNode node in collection)
            {
                action(node);
                Walk(node.Nodes, action);
            }
        }

        private void OnOverrideChanged(bool sortChanged)
        {
            if (sortChanged && nodes != null)
                nodes.Sort(true);
            OnNodesChanged();
        }

        internal void OnNodesChanged()
        {
            visibleNodes = null;
            if (updateCount == 0)
                UpdateScrollBar();
            DirtyLayout();
        }

        /// <summary>
        /// No event is raised here. The library's tree raises BeforeExpand/AfterExpand or
        /// BeforeCollapse/AfterCollapse around an expansion change, and this stub has none of those
        /// events.
        /// </summary>
        internal void OnNodeExpansionChanged(UltraTreeNode node)
        {
            OnNodesChanged();
        }

        internal void OnNodeChanged(UltraTreeNode node, bool layout)
        {
            if (layout)
                OnNodesChanged();
            else
                DirtyLayout();
        }

        /// <summary>
        /// Only the redraw happens here. The library's tree raises BeforeSelect and AfterSelect
        /// when the selection changes; this stub declares neither event.
        /// </summary>
        internal void OnSelectionChanged()
        {
            DirtyLayout();
        }

        /// <summary>Forgets the active, selected and edited nodes that left the tree with a removed node.</summary>
        internal void OnNodeRemoved(UltraTreeNode node)
        {
            if (editingNode != null && editingNode.Control != this)
                EndEdit(false);
            if (activeNode != null && activeNode.Control != this)
                activeNode = null;
            if (selectionAnchor != null && selectionAnchor.Control != this)
                selectionAnchor = null;
            foreach (UltraTreeNode selected in selectedNodes)
            {
                if (selected.Control != this)
                    selectedNodes.RemoveSilently(selected);
            }
            OnNodesChanged();
        }

        private void DirtyLayout()
        {
            UIElement.DirtyChildElements(updateCount == 0);
        }

        /// <summary>The nodes that have a row, top to bottom: the roots and the children of expanded nodes.</summary>
        internal List<UltraTreeNode> VisibleNodes
        {
            get
            {
                if (visibleNodes == null)
                {
                    visibleNodes = new List<UltraTreeNode>();
                    AddVisible(nodes, visibleNodes);
                }
                return visibleNodes;
            }
        }

        private static void AddVisible(TreeNodesCollection collection, List<UltraTreeNode> rows)
        {
            foreach (UltraTreeNode node in collection)
            {
                rows.Add(node);
                if (node.Expanded)
                    AddVisible(node.Nodes, rows);
            }
        }

        internal SelectType SelectionTypeResolved(UltraTreeNode node)
        {
            IEnumerable<Override> chain = node != null ? node.OverrideChain() : new Override[] { treeOverride };
            foreach (Override o in chain)
            {
                if (o.SelectionType != SelectType.Default)
                    return o.SelectionType;
            }
            return SelectType.Single;
        }

        #endregion

        #region Layout

        protected override ControlUIElementBase CreateControlUIElement()
        {
            return new UltraTreeUIElement(this);
        }

        internal int RowHeight
        {
            get
            {
                int height = Math.Max(Font.Height + 4, 18);
                if (imageList != null)
                    height = Math.Max(height, imageList.ImageSize.Height + 2);
                return height;
            }
        }

        /// <summary>The area the rows are drawn in: inside the border, left of the scroll bar.</summary>
        internal Rectangle ContentRect
        {
            get
            {
                Rectangle area = UIElement.RectInsideBorders;
                if (vScroll.Visible)
                    area.Width -= vScroll.Width;
                return area;
            }
        }

        private int RowCapacity { get { return Math.Max(1, ContentRect.Height / RowHeight); } }

        private void UpdateScrollBar()
        {
            int count = VisibleNodes.Count;
            Rectangle inside = UIElement.RectInsideBorders;
            int capacity = Math.Max(1, inside.Height / RowHeight);
            bool needed = count > capacity;
            if (needed)
            {
                vScroll.Bounds = new Rectangle(inside.Right - SystemInformation.VerticalScrollBarWidth, inside.Top,
                    SystemInformation.VerticalScrollBarWidth, inside.Height);
                topIndex = Math.Max(0, Math.Min(topIndex, count - capacity));
                vScroll.Minimum = 0;
                vScroll.LargeChange = capacity;
                vScroll.SmallChange = 1;
                vScroll.Maximum = count - 1;
                vScroll.Value = topIndex;
            }
            else
                topIndex = 0;
            vScroll.Visible = needed;
        }

        private void ScrollTo(int index)
        {
            int count = VisibleNodes.Count;
            index = Math.Max(0, Math.Min(index, count - RowCapacity));
            if (index != topIndex)
            {
                topIndex = index;
                UpdateScrollBar();
                DirtyLayout();
            }
        }

        internal void ScrollNodeIntoView(UltraTreeNode node, bool asTopNode)
        {
            int index = VisibleNodes.IndexOf(node);
            if (index < 0)
                return;
            if (asTopNode || index < topIndex)
                ScrollTo(index);
            else if (index >= topIndex + RowCapacity)
                ScrollTo(index - RowCapacity + 1);
        }

        /// <summary>Where a node's own part of its row starts: after the indentation for its level.</summary>
        internal int ContentLeft(UltraTreeNode node, Rectangle row)
        {
            return row.Left + 2 + (node.Level + (showRootLines ? 1 : 0)) * Indent;
        }

        internal Rectangle GetNodeBounds(UltraTreeNode node)
        {
            int index = VisibleNodes.IndexOf(node);
            if (index < topIndex || index >= topIndex + RowCapacity + 1)
                return Rectangle.Empty;
            Rectangle area = ContentRect;
            int rowHeight = RowHeight;
            Rectangle row = new Rectangle(area.Left, area.Top + (index - topIndex) * rowHeight, area.Width, rowHeight);
            int left = ContentLeft(node, row);
            return new Rectangle(left, row.Top, Math.Max(0, row.Right - left), row.Height);
        }

        /// <summary>Builds one TreeNodeUIElement for each row in view.</summary>
        internal void PositionNodeElements(UltraTreeUIElement treeElement)
        {
            treeElement.ChildElements.Clear();
            Rectangle area = ContentRect;
            int rowHeight = RowHeight;
            List<UltraTreeNode> rows = VisibleNodes;
            int y = area.Top;
            for (int i = topIndex; i < rows.Count && y < area.Bottom; i++, y += rowHeight)
            {
                TreeNodeUIElement element = new TreeNodeUIElement(treeElement, rows[i]);
                element.Rect = new Rectangle(area.Left, y, area.Width, rowHeight);
                treeElement.ChildElements.Add(element);
            }
        }

        /// <summary>
        /// The appearance a node draws with, strongest first: active, selected (while the selection shows), expanded,
        /// then its plain node appearance; each taken from the node, its collection and the tree in that order.
        /// </summary>
        internal void ResolveNodeAppearance(UltraTreeNode node, ref AppearanceData appearance, ref AppearancePropFlags requested)
        {
            if (node == activeNode)
                MergeChain(node, delegate(Override o) { return o.ActiveNodeAppearanceIfAny; }, ref appearance, ref requested);
            if (node.Selected && (!hideSelection || ContainsFocus))
            {
                MergeChain(node, delegate(Override o) { return o.SelectedNodeAppearanceIfAny; }, ref appearance, ref requested);
                if ((requested & AppearancePropFlags.BackColor) != 0)
                {
                    appearance.BackColor = ContainsFocus ? SystemColors.Highlight : SystemColors.Control;
                    requested &= ~AppearancePropFlags.BackColor;
                }
                if ((requested & AppearancePropFlags.ForeColor) != 0)
                {
                    appearance.ForeColor = ContainsFocus ? SystemColors.HighlightText : SystemColors.ControlText;
                    requested &= ~AppearancePropFlags.ForeColor;
                }
            }
            if (node.Expanded)
                MergeChain(node, delegate(Override o) { return o.ExpandedNodeAppearanceIfAny; }, ref appearance, ref requested);
            MergeChain(node, delegate(Override o) { return o.NodeAppearanceIfAny; }, ref appearance, ref requested);
            if ((requested & AppearancePropFlags.ForeColor) != 0 && !ForeColor.IsEmpty)
            {
                appearance.ForeColor = ForeColor;
                requested &= ~AppearancePropFlags.ForeColor;
            }
        }

        private static void MergeChain(UltraTreeNode node, Func<Override, AppearanceBase> pick, ref AppearanceData appearance, ref AppearancePropFlags requested)
        {
            foreach (Override o in node.OverrideChain())
            {
                AppearanceBase source = pick(o);
                if (source != null)
                    source.MergeData(ref appearance, ref requested);
            }
        }

        /// <summary>The picture an appearance names: an Image, or an index or key into the tree's ImageList.</summary>
        internal Image ResolveImage(object image)
        {
            if (image is Image)
                return (Image)image;
            if (imageList == null || image == null)
                return null;
            if (image is int)
            {
                int index = (int)image;
                return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
            }
            string key = image as string;
            return key != null && imageList.Images.ContainsKey(key) ? imageList.Images[key] : null;
        }

        internal Size ImageSize
        {
            get { return imageList != null ? imageList.ImageSize : new Size(16, 16); }
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEdit(true);
            if (CanFocus && !ContainsFocus)
                Focus();
            UIElement element = UIElement.ElementFromPoint(e.Location);
            UltraTreeNode node = element == null ? null : element.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
            mouseDownElement = element;
            mouseDownNode = null;
            dragStarted = false;
            collapseSelectionOnMouseUp = false;
            if (node != null && e.Button == MouseButtons.Left)
            {
                if (element is ExpansionIndicatorUIElement)
                    ((ExpansionIndicatorUIElement)element).PerformToggle();
                else if (element is NodeCheckBoxUIElement || element is NodeOptionButtonUIElement)
                    ToggleCheck(node);
                else if (fullRowSelect || element is NodeSelectableAreaUIElement || element.GetAncestor(typeof(NodeSelectableAreaUIElement)) != null)
                {
                    ClickNode(node, ModifierKeys, true);
                    mouseDownNode = node;
                    mouseDownPoint = e.Location;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && mouseDownNode != null && !dragStarted)
            {
                Size drag = SystemInformation.DragSize;
                if (Math.Abs(e.X - mouseDownPoint.X) > drag.Width / 2 || Math.Abs(e.Y - mouseDownPoint.Y) > drag.Height / 2)
                {
                    dragStarted = true;
                    collapseSelectionOnMouseUp = false;
                    UltraTreeNode node = mouseDownNode;
                    mouseDownNode = null;
                    if (!node.Selected && SelectionTypeResolved(node) != SelectType.None)
                        node.Selected = true;
                    OnSelectionDragStart();
                }
            }
            else if (e.Button == MouseButtons.None)
                UpdateToolTip(e.Location);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (collapseSelectionOnMouseUp && mouseDownNode != null && !dragStarted)
            {
                selectedNodes.Clear();
                mouseDownNode.Selected = true;
            }
            collapseSelectionOnMouseUp = false;
            mouseDownNode = null;
            base.OnMouseUp(e);
        }

        /// <summary>A double-click on a node opens or closes it, unless its double-click action says otherwise.</summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            UIElement element = mouseDownElement;
            UltraTreeNode node = element == null ? null : element.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
            if (node != null && node.Control == this && !(element is ExpansionIndicatorUIElement)
                && !(element is NodeCheckBoxUIElement) && !(element is NodeOptionButtonUIElement)
                && !(element is PreNodeAreaUIElement) && !(element is NodeConnectorUIElement)
                && node.NodeDoubleClickActionResolved == NodeDoubleClickAction.ToggleExpansion && node.Nodes.Count > 0)
                node.Toggle();
            base.OnDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            ScrollTo(topIndex - e.Delta / 120 * SystemInformation.MouseWheelScrollLines);
            base.OnMouseWheel(e);
        }

        private void UpdateToolTip(Point point)
        {
            UIElement element = UIElement.ElementFromPoint(point);
            NodeTextUIElement text = element as NodeTextUIElement;
            UltraTreeNode node = null;
            if (text != null && text.IsTextCut)
            {
                node = (UltraTreeNode)text.GetContext(typeof(UltraTreeNode));
                TipStyleNode style = TipStyleNode.Default;
                foreach (Override o in node.OverrideChain())
                {
                    if (o.TipStyleNode != TipStyleNode.Default)
                    {
                        style = o.TipStyleNode;
                        break;
                    }
                }
                if (style == TipStyleNode.Hide)
                    node = null;
            }
            if (node == tipNode)
                return;
            tipNode = node;
            if (toolTip == null)
                toolTip = new ToolTip();
            toolTip.SetToolTip(this, node == null ? null : node.Text);
        }

        /// <summary>Activates the node and selects as the node's selection type and the held keys ask.</summary>
        private void ClickNode(UltraTreeNode node, Keys modifiers, bool byMouse)
        {
            SelectType type = SelectionTypeResolved(node);
            bool extended = type == SelectType.Extended || type == SelectType.ExtendedAutoDrag;
            if (type == SelectType.Single || (extended && (modifiers & (Keys.Control | Keys.Shift)) == 0))
            {
                if (byMouse && extended && node.Selected && selectedNodes.Count > 1)
                    collapseSelectionOnMouseUp = true;
                else
                {
                    selectedNodes.Clear();
                    node.Selected = true;
                }
                selectionAnchor = node;
            }
            else if (extended && (modifiers & Keys.Shift) != 0)
            {
                List<UltraTreeNode> rows = VisibleNodes;
                int from = selectionAnchor == null ? -1 : rows.IndexOf(selectionAnchor);
                int to = rows.IndexOf(node);
                if (from < 0)
                    from = to;
                if ((modifiers & Keys.Control) == 0)
                    selectedNodes.Clear();
                for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
                    rows[i].Selected = true;
            }
            else if (extended)
            {
                node.Selected = !node.Selected;
                selectionAnchor = node;
            }
            ActiveNode = node;
        }

        /// <summary>A check box node goes on to its next state; an option button node is checked and its option siblings unchecked.</summary>
        private void ToggleCheck(UltraTreeNode node)
        {
            NodeStyle style = node.NodeStyleResolved;
            if (style == NodeStyle.OptionButton)
            {
                if (node.ParentCollection != null)
                {
                    foreach (UltraTreeNode sibling in node.ParentCollection)
                    {
                        if (sibling != node && sibling.NodeStyleResolved == NodeStyle.OptionButton)
                            sibling.CheckedState = CheckState.Unchecked;
                    }
                }
                node.CheckedState = CheckState.Checked;
            }
            else if (style == NodeStyle.CheckBoxTriState)
            {
                node.CheckedState = node.CheckedState == CheckState.Unchecked ? CheckState.Checked
                    : node.CheckedState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked;
            }
            else if (style == NodeStyle.CheckBox)
                node.CheckedState = node.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
        }

        #endregion

        #region Keyboard

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            List<UltraTreeNode> rows = VisibleNodes;
            if (rows.Count == 0)
                return;
            int index = activeNode == null ? -1 : rows.IndexOf(activeNode);
            int target = -1;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    target = index < 0 ? 0 : Math.Max(0, index - 1);
                    break;
                case Keys.Down:
                    target = index < 0 ? 0 : Math.Min(rows.Count - 1, index + 1);
                    break;
                case Keys.Home:
                    target = 0;
                    break;
                case Keys.End:
                    target = rows.Count - 1;
                    break;
                case Keys.PageUp:
                    target = Math.Max(0, index - RowCapacity);
                    break;
                case Keys.PageDown:
                    target = Math.Min(rows.Count - 1, Math.Max(0, index) + RowCapacity);
                    break;
                case Keys.Left:
                    if (activeNode != null && activeNode.Expanded && activeNode.Nodes.Count > 0)
                        activeNode.Expanded = false;
                    else if (activeNode != null && activeNode.Parent != null)
                        target = rows.IndexOf(activeNode.Parent);
                    break;
                case Keys.Right:
                    if (activeNode != null && activeNode.Nodes.Count > 0)
                    {
                        if (!activeNode.Expanded)
                            activeNode.Expanded = true;
                        else
                            target = index + 1;
                    }
                    break;
                case Keys.Add:
                    if (activeNode != null)
                        activeNode.Expanded = true;
                    break;
                case Keys.Subtract:
                    if (activeNode != null)
                        activeNode.Expanded = false;
                    break;
                case Keys.Space:
                    if (activeNode != null)
                        ToggleCheck(activeNode);
                    break;
                case Keys.F2:
                    if (activeNode != null && activeNode.ResolveBoolean(delegate(Override o) { return o.LabelEdit; }, false))
                        BeginEdit(activeNode);
                    break;
                default:
                    return;
            }
            e.Handled = true;
            if (target >= 0 && target < rows.Count)
                MoveTo(rows[target], e.Modifiers);
        }

        private void MoveTo(UltraTreeNode node, Keys modifiers)
        {
            if ((modifiers & Keys.Control) != 0 && (modifiers & Keys.Shift) == 0)
                ActiveNode = node;
            else
                ClickNode(node, modifiers, false);
            ScrollNodeIntoView(node, false);
        }

        /// <summary>Typed letters move to the next node whose text starts with them.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || !allowKeyboardSearch || char.IsControl(e.KeyChar))
                return;
            DateTime now = DateTime.Now;
            searchText = (now - lastSearchKey).TotalMilliseconds > 1000 ? e.KeyChar.ToString() : searchText + e.KeyChar;
            lastSearchKey = now;
            List<UltraTreeNode> rows = VisibleNodes;
            int start = activeNode == null ? 0 : rows.IndexOf(activeNode) + (searchText.Length == 1 ? 1 : 0);
            for (int i = 0; i < rows.Count; i++)
            {
                UltraTreeNode node = rows[(Math.Max(0, start) + i) % rows.Count];
                if (node.Text.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase))
                {
                    MoveTo(node, Keys.None);
                    e.Handled = true;
                    return;
                }
            }
        }

        #endregion

        #region Label editing

        private void BeginEdit(UltraTreeNode node)
        {
            ScrollNodeIntoView(node, false);
            NodeTextUIElement text = UIElement.GetDescendant(typeof(NodeTextUIElement), node) as NodeTextUIElement;
            if (text == null)
                return;
            editingNode = node;
            editBox = new TextBox();
            editBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            editBox.Text = node.Text;
            Rectangle rect = text.Rect;
            editBox.Bounds = new Rectangle(rect.Left, rect.Top, Math.Max(rect.Width, 80), rect.Height);
            editBox.KeyDown += delegate(object sender, KeyEventArgs ke)
            {
                if (ke.KeyCode == Keys.Enter || ke.KeyCode == Keys.Escape)
                {
                    ke.Handled = true;
                    EndEdit(ke.KeyCode == Keys.Enter);
                    Focus();
                }
            };
            editBox.LostFocus += delegate { EndEdit(true); };
            Controls.Add(editBox);
            editBox.Focus();
            editBox.SelectAll();
        }

        private void EndEdit(bool keepText)
        {
            if (editBox == null)
                return;
            TextBox box = editBox;
            UltraTreeNode node = editingNode;
            editBox = null;
            editingNode = null;
            if (keepText && node != null)
                node.Text = box.Text;
            Controls.Remove(box);
            box.Dispose();
        }

        #endregion

        #region Focus, size and drag

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            DirtyLayout();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            DirtyLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateScrollBar();
            DirtyLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            OnNodesChanged();
        }

        /// <summary>While something is dragged over the tree it scrolls at the edges and opens a node hovered over.</summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            Point point = PointToClient(new Point(e.X, e.Y));
            Rectangle area = ContentRect;
            DateTime now = DateTime.Now;
            if (allowAutoDragScrolling && (now - lastDragScroll).TotalMilliseconds > 100)
            {
                if (point.Y < area.Top + RowHeight / 2)
                {
                    ScrollTo(topIndex - 1);
                    lastDragScroll = now;
                }
                else if (point.Y > area.Bottom - RowHeight / 2)
                {
                    ScrollTo(topIndex + 1);
                    lastDragScroll = now;
                }
            }
            UltraTreeNode node = GetNodeFromPoint(point);
            if (node != dragHoverNode)
            {
                dragHoverNode = node;
                dragHoverSince = now;
            }
            else if (node != null && !node.Expanded && (now - dragHoverSince).TotalMilliseconds > 800)
            {
                AllowAutoDragExpand expand = AllowAutoDragExpand.Default;
                foreach (Override o in node.OverrideChain())
                {
                    if (o.AllowAutoDragExpand != AllowAutoDragExpand.Default)
                    {
                        expand = o.AllowAutoDragExpand;
                        break;
                    }
                }
                if ((expand == AllowAutoDragExpand.Default || expand == AllowAutoDragExpand.ExpandOnDragHover) && node.Nodes.Count > 0
                    || expand == AllowAutoDragExpand.ExpandOnDragHoverWhenExpansionIndicatorVisible && node.HasExpansionIndicator)
                    node.Expanded = true;
            }
            base.OnDragOver(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            dragHoverNode = null;
            base.OnDragLeave(e);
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
