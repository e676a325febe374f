// Working replacement for the tree control's settings, enums and events, written from this project's callers:
// an Override holds the settings a tree, a node collection or a single node sets; what a node does is resolved from
// its own Override, then its collection's, then the tree's.
using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>How the nodes of a collection are ordered. Default leaves it to the next level up; the end of the chain is None.</summary>
    public enum SortType { Default, None, Ascending, Descending }

    /// <summary>How many nodes the user may select with the mouse and keyboard.</summary>
    public enum SelectType { Default, None, Single, Extended, ExtendedAutoDrag }

    /// <summary>What a node shows in front of its picture and text.</summary>
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton }

    /// <summary>When a node shows the plus/minus box.</summary>
    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnDisplay, CheckOnExpand }

    /// <summary>What a double-click on a node does.</summary>
    public enum NodeDoubleClickAction { Default, None, ToggleExpansion }

    /// <summary>Whether hovering a node whose text is cut off shows its whole text as a tip.</summary>
    public enum TipStyleNode { Default, Show, Hide }

    /// <summary>Whether a collapsed node opens while something is dragged over it.</summary>
    public enum AllowAutoDragExpand { Default, Never, ExpandOnDragHover, ExpandOnDragHoverWhenExpansionIndicatorVisible }

    /// <summary>How the lines that join nodes to their parents are drawn.</summary>
    public enum NodeConnectorStyle { Default, None, Dotted, Dashed, Solid }

    /// <summary>Carries the node an event is about.</summary>
    public class NodeEventArgs : EventArgs
    {
        private readonly UltraTreeNode node;

        public NodeEventArgs(UltraTreeNode node)
        {
            this.node = node;
        }

        public UltraTreeNode TreeNode { get { return node; } }
    }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    /// <summary>
    /// Settings for the nodes of a tree, of one node collection or of one node. An unset value (Default, null) lets the
    /// next level decide.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Override
    {
        private SortType sort = SortType.Default;
        private IComparer sortComparer;
        private SelectType selectionType = SelectType.Default;
        private NodeStyle nodeStyle = NodeStyle.Default;
        private ShowExpansionIndicator showExpansionIndicator = ShowExpansionIndicator.Default;
        private NodeDoubleClickAction nodeDoubleClickAction = NodeDoubleClickAction.Default;
        private TipStyleNode tipStyleNode = TipStyleNode.Default;
        private AllowAutoDragExpand allowAutoDragExpand = AllowAutoDragExpand.Default;
        private DefaultableBoolean labelEdit = DefaultableBoolean.Default;
        private DefaultableBoolean reserveImageSpace = DefaultableBoolean.Default;
        private DefaultableBoolean allowCopy = DefaultableBoolean.Default;
        private DefaultableBoolean allowCut = DefaultableBoolean.Default;
        private DefaultableBoolean allowDelete = DefaultableBoolean.Default;
        private DefaultableBoolean allowPaste = DefaultableBoolean.Default;
        private AppearanceBase nodeAppearance;
        private AppearanceBase expandedNodeAppearance;
        private AppearanceBase activeNodeAppearance;
        private AppearanceBase selectedNodeAppearance;

        /// <summary>Raised with true when the order of nodes is affected, with false when only the look is.</summary>
        internal event Action<bool> Changed;

        private void OnChanged(bool sortChanged)
        {
            Action<bool> handler = Changed;
            if (handler != null)
                handler(sortChanged);
        }

        public SortType Sort { get { return sort; } set { if (sort != value) { sort = value; OnChanged(true); } } }

        /// <summary>Compares two UltraTreeNode objects when the nodes are sorted; null sorts by text.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IComparer SortComparer { get { return sortComparer; } set { if (sortComparer != value) { sortComparer = value; OnChanged(true); } } }

        public SelectType SelectionType { get { return selectionType; } set { selectionType = value; OnChanged(false); } }
        public NodeStyle NodeStyle { get { return nodeStyle; } set { nodeStyle = value; OnChanged(false); } }
        public ShowExpansionIndicator ShowExpansionIndicator { get { return showExpansionIndicator; } set { showExpansionIndicator = value; OnChanged(false); } }
        public NodeDoubleClickAction NodeDoubleClickAction { get { return nodeDoubleClickAction; } set { nodeDoubleClickAction = value; } }
        public TipStyleNode TipStyleNode { get { return tipStyleNode; } set { tipStyleNode = value; } }
        public AllowAutoDragExpand AllowAutoDragExpand { get { return allowAutoDragExpand; } set { allowAutoDragExpand = value; } }
        public DefaultableBoolean LabelEdit { get { return labelEdit; } set { labelEdit = value; } }
        public DefaultableBoolean ReserveImageSpace { get { return reserveImageSpace; } set { reserveImageSpace = value; OnChanged(false); } }
        public DefaultableBoolean AllowCopy { get { return allowCopy; } set { allowCopy = value; } }
        public DefaultableBoolean AllowCut { get { return allowCut; } set { allowCut = value; } }
        public DefaultableBoolean AllowDelete { get { return allowDelete; } set { allowDelete = value; } }
        public DefaultableBoolean AllowPaste { get { return allowPaste; } set { allowPaste = value; } }

        public AppearanceBase NodeAppearance
        {
            get { return Appearance(ref nodeAppearance); }
            set { SetAppearance(ref nodeAppearance, value); }
        }

        public AppearanceBase ExpandedNodeAppearance
        {
            get { return Appearance(ref expandedNodeAppearance); }
            set { SetAppearance(ref expandedNodeAppearance, value); }
        }

        public AppearanceBase ActiveNodeAppearance
        {
            get { return Appearance(ref activeNodeAppearance); }
            set { SetAppearance(ref activeNodeAppearance, value); }
        }

        public AppearanceBase SelectedNodeAppearance
        {
            get { return Appearance(ref selectedNodeAppearance); }
            set { SetAppearance(ref selectedNodeAppearance, value); }
        }

        // The appearance objects are made on first use; one that was never asked for adds nothing when resolving.
        private AppearanceBase Appearance(ref AppearanceBase field)
        {
            if (field == null)
                SetAppearance(ref field, new Infragistics.Win.Appearance());
            return field;
        }

        private void SetAppearance(ref AppearanceBase field, AppearanceBase value)
        {
            if (field != null)
                field.PropertyChanged -= OnAppearanceChanged;
            field = value;
            if (field != null)
                field.PropertyChanged += OnAppearanceChanged;
            OnChanged(false);
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            OnChanged(false);
        }

        internal AppearanceBase NodeAppearanceIfAny { get { return nodeAppearance; } }
        internal AppearanceBase ExpandedNodeAppearanceIfAny { get { return expandedNodeAppearance; } }
        internal AppearanceBase ActiveNodeAppearanceIfAny { get { return activeNodeAppearance; } }
        internal AppearanceBase SelectedNodeAppearanceIfAny { get { return selectedNodeAppearance; } }
    }
}
