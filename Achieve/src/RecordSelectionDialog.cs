/*
 * Shows a document's resource categories, result areas and open projects as a tree with check
 * boxes, so the user can check records and pick an active one. The constructor fills the tree from
 * the document's database. A caller presets checks with CheckRecords before showing the dialog and
 * reads the checked record ids back with GetCheckedRecords afterwards. Position and size are kept
 * in static fields shared by every instance, so a dialog opened later reappears where the last one
 * closed.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Dalriza.Achieve;

public class RecordSelectionDialog : System.Windows.Forms.Form {
    /// <summary>
    /// Fills the tree from the document: the categories first, then the top-level result areas
    /// under their categories (each with its child areas and open projects).
    /// </summary>
    public RecordSelectionDialog(DocumentModel document) {
        InitializeComponent();
        this.document = document;
        ProjectDataSet db = document.GetDatabase();
        foreach (ResourceCategoryRecord category in db.ResourceCategories.SelectBase(null)) {
            this.AddRecordNode(category, null);
        }
        // Only areas for which HasPotentialParentInCollection is false start here; the others can
        // be reached through a parent's ChildResultAreas in AddResultAreaNode.
        foreach (ResultArea area in db.ResultAreas.SelectBase(null)) {
            if (!area.HasPotentialParentInCollection()) {
                this.AddResultAreaNode(area, null);
            }
        }
    }
    /// <summary>
    /// All checks are cleared first, so afterwards only the given values are checked. Then the
    /// ancestors of the checked nodes are expanded so those nodes are visible.
    /// </summary>
    public void CheckRecords(System.Collections.ArrayList values) {
        checkTree.UncheckAll();
        checkTree.SetNodeCheckState(values, System.Windows.Forms.CheckState.Checked);
        this.ExpandCheckedNodes(null);
    }
    /// <summary>
    /// The caller's list is emptied and then refilled. Only fully checked elements count, and each
    /// one is cast to DataRecord, so its RecordId is what goes into the list.
    /// </summary>
    public void GetCheckedRecords(System.Collections.ArrayList values) {
        values.Clear();
        foreach (DataRecord dbObject in checkTree.GetCheckedElements(System.Windows.Forms.CheckState.Checked)) {
            values.Add(dbObject.RecordId);
        }
    }
    protected override void OnLoad(System.EventArgs e) {
        base.OnLoad(e);
        // Makes the first root node active and scrolls the tree so that it is at the top.
        if (checkTree.Nodes.Count > 0) {
            checkTree.SetActiveNode(checkTree.Nodes[0].Tag, true);
            checkTree.TopNode = checkTree.Nodes[0];
        }
        if (haveSavedLocation) {
            Location = savedLocation;
            Size = savedSize;
        }
    }
    protected override void OnClosed(System.EventArgs e) {
        base.OnClosed(e);
        // Stores the final bounds in the static fields, which OnLoad of the next dialog reads.
        haveSavedLocation = true;
        savedLocation = Location;
        savedSize = Size;
    }
    /// <summary>
    /// The node key is the category's RecordId as a string. AddResultAreaNode finds that key
    /// through CategoryId, so categories must be added before areas, as the constructor does. Any
    /// exception is swallowed and loading goes on.
    /// </summary>
    protected void AddRecordNode(ResourceCategoryRecord area, Infragistics.Win.UltraWinTree.UltraTreeNode parentNode) {
        string name = area.Name;
        try {
            Infragistics.Win.UltraWinTree.UltraTreeNode curNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(area.RecordId.ToString(), name);
            curNode.Tag = area;
            curNode.Override.NodeAppearance.Image = 5;
            curNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            if (null != parentNode) {
                parentNode.Nodes.Add(curNode);
            } else {
                checkTree.Nodes.Add(curNode);
            }
            // Force Expansion
            curNode.Expanded = true;
        }
        catch (System.Exception) {
        }
    }
    protected void AddResultAreaNode(ResultArea area, Infragistics.Win.UltraWinTree.UltraTreeNode parentNode) {
        string name = area.Name;
        try {
            Infragistics.Win.UltraWinTree.UltraTreeNode curNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(area.RecordId.ToString(), name);
            curNode.Tag = area;
            curNode.Override.NodeAppearance.Image = 4;
            curNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            // For a top-level area, the parent is the category node whose key matches. For
            // example, CategoryId 7 places the area under node "7". If no such node exists, the
            // area becomes a root node.
            if (null == parentNode) {
                parentNode = checkTree.GetNodeByKey(area.CategoryId.ToString());
            }
            if (null != parentNode) {
                parentNode.Nodes.Add(curNode);
            } else {
                checkTree.Nodes.Add(curNode);
            }
            foreach (ResultArea child in area.ChildResultAreas) {
                this.AddResultAreaNode(child, curNode);
            }
            // Only projects without a potential parent are attached directly; sub-projects are
            // reached through ChildProjects in AddProjectNode.
            foreach (ProjectEntity proj in area.Projects) {
                if (!proj.HasPotentialParentInCollection()) {
                    this.AddProjectNode(proj, curNode);
                }
            }
            // Force Expansion
            curNode.Expanded = true;
        }
        catch (System.Exception) {
        }
    }
    protected void AddProjectNode(ProjectEntity project, Infragistics.Win.UltraWinTree.UltraTreeNode parentNode) {
        try {
            // A completed project is skipped together with all of its sub-projects, because the
            // recursion happens only inside this branch.
            if (!project.IsCompleted) {
                Infragistics.Win.UltraWinTree.UltraTreeNode curNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(project.RecordId.ToString(), project.Name);
                curNode.Tag = project;
                curNode.Override.NodeAppearance.Image = 0;
                curNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
                if (null != parentNode) {
                    parentNode.Nodes.Add(curNode);
                } else {
                    checkTree.Nodes.Add(curNode);
                }
                foreach (ProjectEntity subProject in project.ChildProjects) {
                    this.AddProjectNode(subProject, curNode);
                }
                // Project nodes start collapsed, unlike category and area nodes.
                curNode.Expanded = false;
            }
        }
        catch (System.Exception) {
        }
    }
    protected override void Dispose(bool e) {
        if (e) {
            if ((components != null)) {
                components.Dispose();
            }
        }
        base.Dispose(e);
    }
    /// <summary>
    /// Returns true when the node or any descendant is checked, and expands a node only when a
    /// descendant is checked. For A &gt; B &gt; C with only C checked, C returns true, B expands
    /// and returns true, and A expands. A checked leaf itself is not expanded. A null argument
    /// walks the roots and returns false.
    /// </summary>
    protected bool ExpandCheckedNodes(Infragistics.Win.UltraWinTree.UltraTreeNode node) {
        // If no initial node, process every root node
        if (null == node) {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode subNode in checkTree.Nodes) {
                this.ExpandCheckedNodes(subNode);
            }
            return false;
        }
        // Look at all the children
        bool expandMe = false;
        foreach (Infragistics.Win.UltraWinTree.UltraTreeNode subNode in node.Nodes) {
            // If any children have a checked state, we force expansion
            if (this.ExpandCheckedNodes(subNode)) {
                expandMe = true;
            }
        }
        // If we have a child who is checked, then expansion, otherwise pass on my checked state.
        if (expandMe) {
            node.Expanded = true;
        }
        return expandMe || node.CheckedState == System.Windows.Forms.CheckState.Checked;
    }
    /// <summary>
    /// Returns null when there is no active node or when its Tag is not a DataRecord.
    /// </summary>
    public DataRecord SelectedRecord {
        get {
            if ((null != checkTree.ActiveNode)) {
                return (checkTree.ActiveNode.Tag as DataRecord);
            }
            return null;
        }
    }
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecordSelectionDialog));
        this.checkTree = new ExtendedTreeBase();
        this.checkImageList = new System.Windows.Forms.ImageList(this.components);
        this.okButton = new Infragistics.Win.Misc.UltraButton();
        this.cancelButton = new Infragistics.Win.Misc.UltraButton();
        ((System.ComponentModel.ISupportInitialize) (this.checkTree)).BeginInit();
        this.SuspendLayout();
        this.checkTree.AllowAutoDragScrolling = false;
        this.checkTree.AllowDrop = true;
        this.checkTree.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right);
        this.checkTree.CheckBoxDataNodesOnly = false;
        this.checkTree.HideSelection = false;
        this.checkTree.CheckOnClick = false;
        this.checkTree.ImageList = this.checkImageList;
        this.checkTree.Location = new System.Drawing.Point(8, 8);
        this.checkTree.Name = "checkTree";
        this.checkTree.CascadeCheckState = false;
        this.checkTree.ShowStateChangedImages = true;
        this.checkTree.Size = new System.Drawing.Size(460, 507);
        this.checkTree.TabIndex = 0;
        this.checkImageList.ImageSize = new System.Drawing.Size(16, 16);
        this.checkImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("checkImageList.ImageStream")));
        this.checkImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(142, 527);
        this.okButton.Name = "okButton";
        this.okButton.TabIndex = 1;
        this.okButton.Text = "&OK";
        this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(262, 527);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = "&Cancel";
        this.AcceptButton = this.okButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(480, 554);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.checkTree);
        this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TreeSelections";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Select Result Areas and Focus Areas";
        ((System.ComponentModel.ISupportInitialize) (this.checkTree)).EndInit();
        this.ResumeLayout(false);
    }
    private ExtendedTreeBase checkTree;
    private Infragistics.Win.Misc.UltraButton okButton;
    private Infragistics.Win.Misc.UltraButton cancelButton;
    private System.Windows.Forms.ImageList checkImageList;
    private System.ComponentModel.IContainer components;
    private DocumentModel document;
    // Used to save position information
    private static bool haveSavedLocation = false;
    private static System.Drawing.Point savedLocation = System.Drawing.Point.Empty;
    /// <summary>
    /// Read only after haveSavedLocation has been set, so its default value is never applied.
    /// </summary>
    private static System.Drawing.Size savedSize;
}
