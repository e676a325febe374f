/*
 * Shows an OptionTree as tree nodes whose tags hold the OptionElement each node was built from.
 * SetOptionTree stores the tree and rebuilds the nodes: LoadTree walks the roots,
 * LoadOptionElement recurses into children, and AddChildNode sets titles and folder images.
 * Activating a node resolves it to a page, and SetActiveElement marks that page's node with image
 * 0 while clearing the image on other page nodes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using ActiproSoftware.UIStudio.Dock;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinPrintPreviewDialog;

public class OptionTreeControl : ExtendedTreeBase {
    /// <summary>
    /// No label editing, no expansion indicators, no double-click action, no drag-drop or
    /// auto-scroll and no draw filter; LoadTree and LoadOptionElement set expansion instead.
    /// </summary>
    public OptionTreeControl() {
        base.Override.LabelEdit = DefaultableBoolean.False;
        base.Override.ReserveImageSpace = DefaultableBoolean.True;
        base.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
        base.Override.NodeDoubleClickAction = NodeDoubleClickAction.None;
        this.AllowDrop = false;
        this.AllowAutoDragScrolling = false;
        this.DrawFilter = null;
    }

    private OptionTree optionTree;
    public void ActivateOption(OptionElement option) {
        this.SetActiveElement(option, null);
    }

    public virtual void SetOptionTree(OptionTree tree) {
        optionTree = tree;
        LoadTree();
    }

    /// <summary>
    /// This method always throws NotSupportedException with text from StringDecryptor.Decrypt, so
    /// rebuild the nodes through SetOptionTree instead.
    /// </summary>
    public override void RefreshTree() {
        throw new NotSupportedException(StringDecryptor.Decrypt("ᒻᓎᓏᓛᓎᓜᓑᒉᓝᓛᓎᓎᒉᓗᓘᓝᒉᓜᓞᓙᓙᓘᓛᓝᓎᓍ"));
    }

    #region accessors
    public OptionTree OptionTree {
        get {
            return this.optionTree;
        }
    }
    /// <summary>
    /// Returns null when no node is active, and the folder's ActiveElement when the active node is
    /// a folder. The cast assumes the active node's Tag is an OptionElement.
    /// </summary>
    public OptionElement SelectedOption
    {
        get {
            OptionElement node = null;
            if (this.ActiveNode != null) {
                node = (OptionElement)this.ActiveNode.Tag;
                if (node.IsFolder) {
                    node = node.ActiveElement;
                }
            }
            return node;
        }
    }

    #endregion
    /// <summary>
    /// Option elements are keyed by their guid; other tags fall back to the base key.
    /// </summary>
    protected override string GetTagKey(object element) {
        OptionElement optionTreeNode = element as OptionElement;
        if (optionTreeNode != null) {
            return optionTreeNode.GetGuid().ToString();
        }
        return base.GetTagKey(element);
    }

    protected override void OnHandleCreated(EventArgs e) {
        base.OnHandleCreated(e);

        base.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
        base.Override.TipStyleNode = TipStyleNode.Show;
        base.Override.Sort = SortType.Default;
        base.Nodes.Override.Sort = SortType.Default;
    }


    /// <summary>
    /// Clears the nodes even when the tree is null; afterwards only the first root, if any, is
    /// expanded.
    /// </summary>
    protected override void LoadTree() {
        Nodes.Clear();
        if (optionTree == null)
            return;
        foreach (OptionElement element in optionTree.GetElements()) {
            LoadOptionElement(null, element);
        }
        if (this.Nodes.Count > 0) {
            this.Nodes[0].Expanded = true;
        }
    }

    /// <summary>
    /// The node for a root element (parent null) is added to Nodes here. A null node skips the
    /// element and its whole subtree, and leaves are marked expanded.
    /// </summary>
    protected virtual void LoadOptionElement(UltraTreeNode parent, OptionElement element)
    {
        UltraTreeNode node = AddChildNode(parent, element, false);
        if (parent == null && node != null) {
            Nodes.Add(node);
        }
        if (node != null) {
            if (element.HasChildren) {
                foreach (OptionElement child in element.Children) {
                    LoadOptionElement(node, child);
                }
            } else {
                node.Expanded = true;
            }
        }
    }

    protected override UltraTreeNode AddChildNode(UltraTreeNode parent, object element, bool deferred)
    {
        UltraTreeNode node = base.AddChildNode(parent, element, deferred);
        if (node != null) {
            OptionElement optionTreeNode = (OptionElement)element;
            node.Text = optionTreeNode.GetTitle();
            if (optionTreeNode.IsFolder){
                // Folders get image 1 only if the list holds at least two images, and expanded
                // image 2 only if it holds three.
                if ((ImageList != null) && (ImageList.Images.Count > 1)) {
                    node.Override.NodeAppearance.Image = 1;
                }
                if ((ImageList != null) && (ImageList.Images.Count > 2)) {
                    node.Override.ExpandedNodeAppearance.Image = 2;
                }
            } else {
                node.Override.NodeAppearance.Image = null;
                node.Override.ExpandedNodeAppearance.Image = null;
            }
        }
        return node;
    }
    /// <summary>
    /// A page records itself as its ActiveElement, while a folder is replaced by its ActiveElement,
    /// which may be null. Only a resulting page is marked, then the control and its children are
    /// repainted.
    /// </summary>
    protected override void OnAfterActivate(NodeEventArgs e) {
        OptionElement element = (OptionElement)e.TreeNode.Tag;
        if (element != null) {
            if (element.IsPage) {
                element.ActiveElement = element;
            } else {
                element = element.ActiveElement;
            }
        }
        if ((element != null) && (element.IsPage)) {
            SetActiveElement(element, null);
        }
        base.OnAfterActivate(e);
        base.Invalidate(true);
    }

    /// <summary>
    /// Recurses through every node, starting at the root collection when nodes is null. Tags are
    /// compared to option by reference: the matching node gets image 0 if any image exists, other
    /// page nodes lose theirs, and folders keep theirs.
    /// </summary>
    protected virtual void SetActiveElement(OptionElement option, TreeNodesCollection nodes) {
        if (nodes == null) {
            nodes = this.Nodes;
        }
        foreach (UltraTreeNode node in nodes) {
            if (node.Tag == option) {
                if (ImageList != null && ImageList.Images.Count > 0)
                    node.Override.NodeAppearance.Image = 0;
            } else if (IsPageNode(node)) {
                node.Override.NodeAppearance.Image = null;
            }
            SetActiveElement(option, node.Nodes);
        }
    }

    protected virtual bool IsPageNode(UltraTreeNode treeNode) {
        OptionElement element = (OptionElement)treeNode.Tag;
        return element.IsPage;
    }


    protected override void Dispose(bool disposing) {
        base.Dispose(disposing);
    }
}
