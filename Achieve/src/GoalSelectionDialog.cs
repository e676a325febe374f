/*
 * Shows the document's unfinished goals and dreams as a tree and reports which one the user
 * picked. LoadOwners fills the tree; each node's key is the record id as text, and its tag is a
 * NodeOwnerTag holding the goal or dream id with the owner type. SelectNodeByKey can preselect a
 * node after loading, and the selected flag it sets stops OnLoad from activating the first node
 * instead. The OK button is enabled only while the active node has a tag, and the Get methods read
 * the choice back from that tag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

using Dalriza.Achieve.DGP;

public class GoalSelectionDialog : System.Windows.Forms.Form
{

	public GoalSelectionDialog()
	{
		this.InitializeComponent();

	}

	public void SelectNodeByKey(System.Guid Id)
	{
		// Node keys are RecordId strings, so Id must be a record id, not a goal or dream id; nodes
		// exist only once LoadOwners has run.
		UltraTreeNode node = treeProjects.GetNodeByKey(Id.ToString());
		if ( node != null )
		{
			treeProjects.ActiveNode = node;
			node.Selected = true;
			// Records that a node was chosen so that OnLoad keeps this choice.
			selected = true;
		}
	}

	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad (e);

		// Without a preselection, the first top-level node is activated and scrolled to the top;
		// an empty tree is left with no active node.
		if (!selected && treeProjects.Nodes.Count > 0)
		{
				treeProjects.SetActiveNode(treeProjects.Nodes[0].Tag, true);
				treeProjects.TopNode = treeProjects.Nodes[0];
		}

	}
	
	/// <summary>
	/// Fills the tree with the document's goals and dreams; children are placed under their parents.
	/// </summary>
	public void LoadOwners(DocumentModel document)
	{
		// Goals are added before dreams, so goal trees come first at the top level.
		GoalCollection goals = new GoalCollection(document.Database, null);
		foreach (ProjectRecord goal in goals)
		{
			AddGoalNode(goals, null, goal, true);
		}

		DreamRecordList dreams = new DreamRecordList(document.Database, null);
		foreach (DreamRecord dream in dreams)
		{
			AddDreamNode(dreams, null, dream, true);
		}
	}

	protected void AddGoalNode(GoalCollection recordBasedDatasource, UltraTreeNode parentNode, ProjectRecord goal, bool searchForParents)
	{
		string title = goal.Title;

		// A node is created when the source has no parent-child links, when called for a child
		// (searchForParents false), or when the goal has no potential parent in the collection; a
		// goal that has a parent is therefore skipped at the top level and added only under that
		// parent.
		if (!recordBasedDatasource.SupportsParentChildRelationships
			|| !searchForParents || !goal.HasPotentialParentInCollection())
		{
			// A completed goal is skipped together with its whole subtree, including any
			// unfinished children.
			if (!goal.IsCompleted)
			{
				UltraTreeNode node = new UltraTreeNode(goal.RecordId.ToString(), title);
				// The tag holds GoalId, not the RecordId used as the node key; GetSelectedOwnerId
				// returns this tag id.
				node.Tag = new NodeOwnerTag(goal.GoalId, MetricOwnerType.Goal);
        
				if (parentNode != null)
					parentNode.Nodes.Add(node);
				else
					treeProjects.Nodes.Add(node);

				if (recordBasedDatasource.SupportsParentChildRelationships)
				{						
					ArrayList children = recordBasedDatasource.GetChildrenInCollection(goal);					
					if (children != null)
					{
						foreach (ProjectRecord child in children)
						{
							// Children are added with searchForParents false so they attach under
							// this node instead of being skipped for having a parent.
							AddGoalNode(recordBasedDatasource, node, child, false);
						}
					}
				}
			}
		}
	}
	
	protected void AddDreamNode(RecordListBase recordBasedDatasource, UltraTreeNode parentNode, DreamRecord Dream, bool searchForParents)
	{
		string title = Dream.Title;

		// Follows the same rules as AddGoalNode, applied to dreams with DreamId in the tag.
		if (!recordBasedDatasource.SupportsParentChildRelationships
			|| !searchForParents || !Dream.HasPotentialParentInCollection())
		{
			if (!Dream.IsCompleted)
			{
				UltraTreeNode node = new UltraTreeNode(Dream.RecordId.ToString(), title);
				node.Tag = new NodeOwnerTag(Dream.DreamId, MetricOwnerType.Dream);
        
				if (parentNode != null)
					parentNode.Nodes.Add(node);
				else
					treeProjects.Nodes.Add(node);

				if (recordBasedDatasource.SupportsParentChildRelationships)
				{						
					ArrayList children = recordBasedDatasource.GetChildrenInCollection(Dream);					
					if (children != null)
					{
						foreach (DreamRecord child in children)
						{
							AddDreamNode(recordBasedDatasource, node, child, false);
						}
					}
				}
			}
		}
	}
	protected override void Dispose( bool disposing)
	{
		if( disposing )
		{
			if(components != null)
			{

				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	public string GetTitle()
	{
		return promptLabel.Text;
	}

	public void SetTitle(string value)
	{
		promptLabel.Text = value;
	}

	public bool HasSelectedNode()
	{
		// A node without a tag counts as no selection, matching the rule that enables the OK
		// button.
		return (treeProjects.ActiveNode != null
			&& treeProjects.ActiveNode.Tag != null);
	}

	public MetricOwnerType GetSelectedOwnerType()
	{
		if (HasSelectedNode())
		{
			NodeOwnerTag data = treeProjects.ActiveNode.Tag as NodeOwnerTag;

			if (data != null)
				return data.GetOwnerType();
		}

		return MetricOwnerType.None;
	}

	/// <summary>
	/// Returns Guid.Empty when nothing is active or the active node's tag is not a NodeOwnerTag.
	/// </summary>
	public Guid GetSelectedOwnerId()
	{
		if (HasSelectedNode())
		{
			NodeOwnerTag data = treeProjects.ActiveNode.Tag as NodeOwnerTag;

			if (data != null)
				return data.GetOwnerId();
		}

		return Guid.Empty;
	}
	
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoalSelectionDialog));
		this.promptLabel = new System.Windows.Forms.Label();
		this.treeProjects = new ExtendedTreeBase();
		this.btnOk = new Infragistics.Win.Misc.UltraButton();
		this.btnCancel = new Infragistics.Win.Misc.UltraButton();
		((System.ComponentModel.ISupportInitialize)(this.treeProjects)).BeginInit();
		this.SuspendLayout();
		// 
		// promptLabel
		// 
		this.promptLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.promptLabel.Location = new System.Drawing.Point(8, 8);
		this.promptLabel.Name = StringDecoder.Decode("ᓖᒶᓊᓒᓗᒵᓊᓋᓎᓕ");
		this.promptLabel.Size = new System.Drawing.Size(388, 23);
		this.promptLabel.TabIndex = 0;
		this.promptLabel.Text = StringDecoder.Decode("ᒬᓑᓘᓘᓜᓎᒉᓖᓎᓝᓛᓒᓌᒉᓘᓠᓗᓎᓛᒣ");
		// 
		// treeProjects
		// 
		this.treeProjects.AllowDrop = true;
		this.treeProjects.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.treeProjects.DeferVisibilityActions = true;
		this.treeProjects.HideSelection = false;
		this.treeProjects.Location = new System.Drawing.Point(8, 32);
		this.treeProjects.Name = StringDecoder.Decode("ᓖᒶᓎᓝᓛᓒᓌᒸᓠᓗᓎᓛᒽᓛᓎᓎ");
		this.treeProjects.SetAllowDrag(true);
		_override1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
		this.treeProjects.Override = _override1;
		this.treeProjects.ShowLines = false;
		this.treeProjects.Size = new System.Drawing.Size(384, 408);
		this.treeProjects.TabIndex = 1;
		this.treeProjects.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeProjects_AfterActivate);
		// 
		// btnOk
		// 
		this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnOk.Location = new System.Drawing.Point(108, 448);
		this.btnOk.Name = StringDecoder.Decode("ᓖᒸᓔᒫᓞᓝᓝᓘᓗ");
		this.btnOk.TabIndex = 3;
		this.btnOk.Text = StringDecoder.Decode("ᒸᒴ");
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point(212, 448);
		this.btnCancel.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		this.btnCancel.TabIndex = 4;
		this.btnCancel.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		// 
		// GoalSelectionDialog
		// 
		this.AcceptButton = this.btnOk;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(400, 475);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.btnOk);
		this.Controls.Add(this.treeProjects);
		this.Controls.Add(this.promptLabel);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"))));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(336, 352);
		this.Name = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒸᓠᓗᓎᓛᒬᓑᓘᓘᓜᓎᓛᒭᓒᓊᓕᓘᓐ");
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecoder.Decode("ᒬᓑᓘᓘᓜᓎᒉᒶᓎᓝᓛᓒᓌᒉᒸᓠᓗᓎᓛ");
		((System.ComponentModel.ISupportInitialize)(this.treeProjects)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	private void treeProjects_AfterActivate(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
	{
		// Keeps OK in step with HasSelectedNode, so OK is enabled only for an active node that has
		// a tag.
		if (treeProjects.ActiveNode != null
			&& treeProjects.ActiveNode.Tag != null)
		{
			btnOk.Enabled = true;
		}
		else
			btnOk.Enabled = false;
	}

	private System.Windows.Forms.Label promptLabel;
	private ExtendedTreeBase treeProjects;
	private Infragistics.Win.Misc.UltraButton btnOk;
	private Infragistics.Win.Misc.UltraButton btnCancel;
	private System.ComponentModel.Container components;
	/// <summary>
	/// Stays false until SelectNodeByKey finds a node.
	/// </summary>
	private bool selected;

	
	/// <summary>
	/// The value stored in each node's Tag: the owner id paired with its MetricOwnerType.
	/// </summary>
	public class NodeOwnerTag
	{
		public NodeOwnerTag(Guid ownerId, MetricOwnerType ownerType)
		{
			this.ownerId = ownerId;
			this.ownerType = ownerType;
		}

		public Guid GetOwnerId()
		{
			return ownerId;
		}

		public void SetOwnerId(Guid value)
		{
			ownerId = value;
		}

		public MetricOwnerType GetOwnerType()
		{
			return ownerType;
		}

		public void SetOwnerType(MetricOwnerType value)
		{
			ownerType = value;
		}

		private Guid ownerId;
		private MetricOwnerType ownerType;
	}


}
