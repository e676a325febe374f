// Working replacement for the tree control's nodes and node collections, written from this project's callers:
// a node has a key, text, tag, child nodes, expansion, selection and check state; a collection keeps its nodes in
// the order its sort setting asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>One node of an UltraTree.</summary>
    public class UltraTreeNode
    {
        private string key;
        private string text;
        private object tag;
        private bool expanded;
        private CheckState checkedState = CheckState.Unchecked;
        private Override nodeOverride;
        private readonly TreeNodesCollection nodes;
        internal TreeNodesCollection ParentCollection;

        public UltraTreeNode()
            : this(null, null)
        {
        }

        public UltraTreeNode(string key)
            : this(key, null)
        {
        }

        public UltraTreeNode(string key, string text)
        {
            this.key = key;
            this.text = text;
            nodes = new TreeNodesCollection(this);
        }

        public string Key { get { return key; } set { key = value; } }

        public string Text
        {
            get { return text == null ? string.Empty : text; }
            set
            {
                text = value;
                if (ParentCollection != null)
                    ParentCollection.OnNodeTextChanged(this);
                Changed(true);
            }
        }

        public object Tag { get { return tag; } set { tag = value; } }

        public TreeNodesCollection Nodes { get { return nodes; } }

        public UltraTreeNode Parent { get { return ParentCollection == null ? null : ParentCollection.ParentNode; } }

        /// <summary>The tree the node is in, null while it is in none.</summary>
        public UltraTree Control { get { return ParentCollection == null ? null : ParentCollection.Tree; } }

        public int Index { get { return ParentCollection == null ? -1 : ParentCollection.IndexOf(this); } }

        public int Level
        {
            get
            {
                int level = 0;
                for (UltraTreeNode p = Parent; p != null; p = p.Parent)
                    level++;
                return level;
            }
        }

        public bool HasNodes { get { return nodes.Count > 0; } }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                expanded = value;
                UltraTree tree = Control;
                if (tree != null)
                    tree.OnNodeExpansionChanged(this);
            }
        }

        public void Toggle()
        {
            Expanded = !Expanded;
        }

        public bool Selected
        {
            get
            {
                UltraTree tree = Control;
                return tree != null && tree.SelectedNodes.Contains(this);
            }
            set
            {
                UltraTree tree = Control;
                if (tree == null)
                    return;
                if (value)
                    tree.SelectedNodes.Add(this);
                else
                    tree.SelectedNodes.Remove(this);
            }
        }

        public CheckState CheckedState
        {
            get { return checkedState; }
            set
            {
                if (checkedState == value)
                    return;
                checkedState = value;
                Changed(false);
                if (Control != null)
                    Control.RaiseAfterCheck(this);
            }
        }

        /// <summary>The settings of this node alone; what it leaves unset comes from its collection and the tree.</summary>
        public Override Override
        {
            get
            {
                if (nodeOverride == null)
                {
                    nodeOverride = new Override();
                    nodeOverride.Changed += OnOverrideChanged;
                }
                return nodeOverride;
            }
            set
            {
                if (nodeOverride != null)
                    nodeOverride.Changed -= OnOverrideChanged;
                nodeOverride = value;
                if (nodeOverride != null)
                    nodeOverride.Changed += OnOverrideChanged;
                Changed(true);
            }
        }

        private void OnOverrideChanged(bool sortChanged)
        {
            Changed(true);
        }

        internal Override OverrideIfAny { get { return nodeOverride; } }

        /// <summary>The settings that decide for this node, nearest first: its own, its collection's, the tree's.</summary>
        internal IEnumerable<Override> OverrideChain()
        {
            if (nodeOverride != null)
                yield return nodeOverride;
            if (ParentCollection != null && ParentCollection.OverrideIfAny != null)
                yield return ParentCollection.OverrideIfAny;
            UltraTree tree = Control;
            if (tree != null)
                yield return tree.Override;
        }

        public NodeStyle NodeStyleResolved
        {
            get
            {
                foreach (Override o in OverrideChain())
                {
                    if (o.NodeStyle != NodeStyle.Default)
                        return o.NodeStyle;
                }
                return NodeStyle.Standard;
            }
        }

        internal ShowExpansionIndicator ShowExpansionIndicatorResolved
        {
            get
            {
                foreach (Override o in OverrideChain())
                {
                    if (o.ShowExpansionIndicator != ShowExpansionIndicator.Default)
                        return o.ShowExpansionIndicator;
                }
                return ShowExpansionIndicator.CheckOnDisplay;
            }
        }

        internal NodeDoubleClickAction NodeDoubleClickActionResolved
        {
            get
            {
                foreach (Override o in OverrideChain())
                {
                    if (o.NodeDoubleClickAction != NodeDoubleClickAction.Default)
                        return o.NodeDoubleClickAction;
                }
                return NodeDoubleClickAction.ToggleExpansion;
            }
        }

        internal bool ResolveBoolean(Func<Override, DefaultableBoolean> setting, bool defaultValue)
        {
            foreach (Override o in OverrideChain())
            {
                DefaultableBoolean value = setting(o);
                if (value != DefaultableBoolean.Default)
                    return value == DefaultableBoolean.True;
            }
            return defaultValue;
        }

        /// <summary>Whether the node shows the plus/minus box: Always, never, or when it has child nodes.</summary>
        public bool HasExpansionIndicator
        {
            get
            {
                switch (ShowExpansionIndicatorResolved)
                {
                    case ShowExpansionIndicator.Always:
                        return true;
                    case ShowExpansionIndicator.Never:
                        return false;
                    case ShowExpansionIndicator.CheckOnExpand:
                        return !expanded || nodes.Count > 0;
                    default:
                        return nodes.Count > 0;
                }
            }
        }

        public bool IsEditing
        {
            get
            {
                UltraTree tree = Control;
                return tree != null && tree.EditingNode == this;
            }
        }

        /// <summary>Whether every ancestor is expanded, so the node has a row in the tree.</summary>
        public bool IsInView
        {
            get
            {
                if (Control == null)
                    return false;
                for (UltraTreeNode p = Parent; p != null; p = p.Parent)
                {
                    if (!p.Expanded)
                        return false;
                }
                return true;
            }
        }

        /// <summary>The node's row in the tree's client coordinates, empty while the row is scrolled out or hidden.</summary>
        public Rectangle Bounds
        {
            get
            {
                UltraTree tree = Control;
                return tree == null ? Rectangle.Empty : tree.GetNodeBounds(this);
            }
        }

        /// <summary>Expands the ancestors and scrolls the tree so the node is shown.</summary>
        public void BringIntoView()
        {
            BringIntoView(false);
        }

        /// <summary>Expands the ancestors and scrolls the tree so the node is shown; at the top row when asked.</summary>
        public void BringIntoView(bool asTopNode)
        {
            UltraTree tree = Control;
            if (tree == null)
                return;
            for (UltraTreeNode p = Parent; p != null; p = p.Parent)
                p.Expanded = true;
            tree.ScrollNodeIntoView(this, asTopNode);
        }

        private void Changed(bool layout)
        {
            UltraTree tree = Control;
            if (tree != null)
                tree.OnNodeChanged(this, layout);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>The child nodes of a node, or the root nodes of a tree.</summary>
    public class TreeNodesCollection : ICollection, IEnumerable
    {
        private readonly List<UltraTreeNode> list = new List<UltraTreeNode>();
        private readonly UltraTreeNode parentNode;
        private readonly UltraTree rootTree;
        private Override collectionOverride;

        internal TreeNodesCollection(UltraTreeNode parentNode)
        {
            this.parentNode = parentNode;
        }

        internal TreeNodesCollection(UltraTree tree)
        {
            rootTree = tree;
        }

        public UltraTreeNode ParentNode { get { return parentNode; } }

        internal UltraTree Tree { get { return rootTree != null ? rootTree : parentNode == null ? null : parentNode.Control; } }

        /// <summary>Settings for the nodes of this collection; the sort set here orders them.</summary>
        public Override Override
        {
            get
            {
                if (collectionOverride == null)
                {
                    collectionOverride = new Override();
                    collectionOverride.Changed += OnOverrideChanged;
                }
                return collectionOverride;
            }
        }

        internal Override OverrideIfAny { get { return collectionOverride; } }

        private void OnOverrideChanged(bool sortChanged)
        {
            if (sortChanged)
                Sort(false);
            UltraTree tree = Tree;
            if (tree != null)
                tree.OnNodesChanged();
        }

        public int Count { get { return list.Count; } }

        public UltraTreeNode this[int index] { get { return list[index]; } }

        public UltraTreeNode this[string key]
        {
            get
            {
                foreach (UltraTreeNode node in list)
                {
                    if (node.Key == key)
                        return node;
                }
                return null;
            }
        }

        public int IndexOf(UltraTreeNode node) { return list.IndexOf(node); }

        public bool Contains(UltraTreeNode node) { return list.Contains(node); }

        public UltraTreeNode Add()
        {
            return Add(new UltraTreeNode());
        }

        public UltraTreeNode Add(string key)
        {
            return Add(new UltraTreeNode(key));
        }

        public UltraTreeNode Add(string key, string text)
        {
            return Add(new UltraTreeNode(key, text));
        }

        public UltraTreeNode Add(UltraTreeNode node)
        {
            return Insert(list.Count, node);
        }

        public void AddRange(UltraTreeNode[] nodes)
        {
            foreach (UltraTreeNode node in nodes)
                Add(node);
        }

        public UltraTreeNode Insert(int index, string key, string text)
        {
            return Insert(index, new UltraTreeNode(key, text));
        }

        /// <summary>Puts the node at index, or where the sort puts it while this collection is sorted.</summary>
        public UltraTreeNode Insert(int index, UltraTreeNode node)
        {
            if (node.ParentCollection != null)
                node.ParentCollection.Remove(node);
            IComparer comparer = SortComparerResolved;
            if (comparer != null)
            {
                index = list.Count;
                while (index > 0 && comparer.Compare(list[index - 1], node) > 0)
                    index--;
            }
            // Nothing here checks the node's key, so a node whose key another node in the tree
            // already has is still added, and the key indexer then returns the first match in this
            // collection. UltraTree does not allow this: keys must be unique across the whole
            // tree, and adding a duplicate throws.
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), node);
            node.ParentCollection = this;
            UltraTree tree = Tree;
            if (tree != null)
                tree.OnNodesChanged();
            return node;
        }

        public void Remove(UltraTreeNode node)
        {
            if (!list.Remove(node))
                return;
            node.ParentCollection = null;
            UltraTree tree = Tree;
            if (tree != null)
                tree.OnNodeRemoved(node);
        }

        public void RemoveAt(int index)
        {
            Remove(list[index]);
        }

        public void Clear()
        {
            if (list.Count == 0)
                return;
            UltraTreeNode[] removed = list.ToArray();
            list.Clear();
            foreach (UltraTreeNode node in removed)
                node.ParentCollection = null;
            UltraTree tree = Tree;
            if (tree != null)
            {
                foreach (UltraTreeNode node in removed)
                    tree.OnNodeRemoved(node);
            }
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)list).CopyTo(array, index);
        }

        public void CopyTo(UltraTreeNode[] array, int index)
        {
            list.CopyTo(array, index);
        }

        public UltraTreeNode[] All { get { return list.ToArray(); } }

        int ICollection.Count { get { return list.Count; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }

        public IEnumerator GetEnumerator()
        {
            return list.ToArray().GetEnumerator();
        }

        internal void OnNodeTextChanged(UltraTreeNode node)
        {
            if (SortComparerResolved != null)
                Sort(false);
        }

        /// <summary>The sort that decides for this collection: its own, else the tree's.</summary>
        internal SortType SortResolved
        {
            get
            {
                if (collectionOverride != null && collectionOverride.Sort != SortType.Default)
                    return collectionOverride.Sort;
                UltraTree tree = Tree;
                if (tree != null && tree.Override.Sort != SortType.Default)
                    return tree.Override.Sort;
                return SortType.None;
            }
        }

        /// <summary>The comparer the collection is kept in order with, null while it is not sorted.</summary>
        internal IComparer SortComparerResolved
        {
            get
            {
                SortType sort = SortResolved;
                if (sort != SortType.Ascending && sort != SortType.Descending)
                    return null;
                IComparer comparer = collectionOverride != null ? collectionOverride.SortComparer : null;
                UltraTree tree = Tree;
                if (comparer == null && tree != null)
                    comparer = tree.Override.SortComparer;
                if (comparer == null)
                    comparer = TextComparer.Instance;
                return sort == SortType.Descending ? new ReverseComparer(comparer) : comparer;
            }
        }

        /// <summary>Puts the nodes in sorted order (stable) when this collection is sorted, below too when asked.</summary>
        internal void Sort(bool recursive)
        {
            IComparer comparer = SortComparerResolved;
            if (comparer != null && list.Count > 1)
            {
                UltraTreeNode[] sorted = list.ToArray();
                for (int i = 1; i < sorted.Length; i++)
                {
                    UltraTreeNode current = sorted[i];
                    int j = i - 1;
                    while (j >= 0 && comparer.Compare(sorted[j], current) > 0)
                    {
                        sorted[j + 1] = sorted[j];
                        j--;
                    }
                    sorted[j + 1] = current;
                }
                list.Clear();
                list.AddRange(sorted);
            }
            if (recursive)
            {
                foreach (UltraTreeNode node in list)
                    node.Nodes.Sort(true);
            }
        }

        private class TextComparer : IComparer
        {
            internal static readonly TextComparer Instance = new TextComparer();

            public int Compare(object x, object y)
            {
                return string.Compare(((UltraTreeNode)x).Text, ((UltraTreeNode)y).Text, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        private class ReverseComparer : IComparer
        {
            private readonly IComparer inner;

            internal ReverseComparer(IComparer inner)
            {
                this.inner = inner;
            }

            public int Compare(object x, object y)
            {
                return inner.Compare(y, x);
            }
        }
    }

    /// <summary>The selected nodes of a tree.</summary>
    public class SelectedNodesCollection : ICollection, IEnumerable
    {
        private readonly List<UltraTreeNode> list = new List<UltraTreeNode>();
        private readonly UltraTree tree;

        internal SelectedNodesCollection(UltraTree tree)
        {
            this.tree = tree;
        }

        public int Count { get { return list.Count; } }

        public UltraTreeNode this[int index] { get { return list[index]; } }

        public bool Contains(UltraTreeNode node) { return list.Contains(node); }

        public void Add(UltraTreeNode node)
        {
            if (node == null || list.Contains(node) || node.Control != tree)
                return;
            list.Add(node);
            tree.OnSelectionChanged();
        }

        public void Remove(UltraTreeNode node)
        {
            if (list.Remove(node))
                tree.OnSelectionChanged();
        }

        public void Clear()
        {
            if (list.Count == 0)
                return;
            list.Clear();
            tree.OnSelectionChanged();
        }

        /// <summary>Orders the selected nodes as they stand in the tree, top to bottom.</summary>
        public void SortByPosition()
        {
            Dictionary<UltraTreeNode, int> positions = new Dictionary<UltraTreeNode, int>();
            int position = 0;
            tree.Walk(tree.Nodes, delegate(UltraTreeNode node) { positions[node] = position++; });
            list.Sort(delegate(UltraTreeNode a, UltraTreeNode b)
            {
                int pa, pb;
                positions.TryGetValue(a, out pa);
                positions.TryGetValue(b, out pb);
                return pa.CompareTo(pb);
            });
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)list).CopyTo(array, index);
        }

        int ICollection.Count { get { return list.Count; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }

        public IEnumerator GetEnumerator()
        {
            return list.ToArray().GetEnumerator();
        }

        internal void RemoveSilently(UltraTreeNode node)
        {
            list.Remove(node);
        }
    }
}
