/*
 * Edits resource pools in a dialog, working on a private data set loaded from the document's
 * pools, resources and pool memberships. OK merges that data set back into the document's
 * database; the Cancel button only closes the form with Cancel. The combo lists the pools. The
 * selected pool fills two lists: projectsListBox shows resources outside the pool, and
 * availableProjectsListBox shows the pool's members. Each button changes the current pool in the
 * working data set and then rebuilds the lists through LoadListBoxes. isLoading keeps the combo's
 * selection event from rebuilding the lists while the combo itself is refilled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Dalriza.Record;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Common.Layout;

public partial class PoolEditorForm : System.Windows.Forms.Form
{
	private Panel panel1;
	private Panel panel2;
	private Label label1;
	private ListBox projectsListBox;
	private Panel panel3;
	private Label label2;
	private Label label3;
	private Button deleteProjectButton;
	private Button addProjectButton;
	private ListBox availableProjectsListBox;
	private Button moveToProjectButton;
	private Button moveFromProjectButton;
	private System.Windows.Forms.Button mOKButton;
	private System.Windows.Forms.Button mCancelButton;
	private Button cancelPoolButton;
	private AutoCompleteCombo poolComboBox;
	private Button renamePoolButton;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
	private Dalriza.Common.Layout.Springer springer;
	private DocumentModel mDocument;
	/// <summary>
	/// Working copy that every edit goes to; it is set to null once OK has merged it.
	/// </summary>
	private ProjectDataSet mDataSet;

	
	public PoolEditorForm(DocumentModel document)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		// Places panel2 and panel3 side by side inside panel1 through the springer, with the
		// values 3 and 4 given to them.
		springer = new Dalriza.Common.Layout.Springer(components);
		springer.Orientation = SpringerOrientation.Horizontal;
		springer.ContainerControl = panel1;
		springer.AddControl(panel2, 3);
		springer.AddControl(panel3, 4);

		// Must be set before InitializeFormControls, which reads mDocument.Database.
		mDocument = document;

		
		InitializeFormControls();
	}

	/// <summary>
	/// Copies the document's pools, resources and pool memberships into the form's own data set
	/// (OK merges it back), then fills the pool combo and the lists.
	/// </summary>
	private void InitializeFormControls()
	{
		mDataSet = new ProjectDataSet();
		mDataSet.ResourcePools.LoadRecords(mDocument.Database.ResourcePools, null);
		mDataSet.Resources.LoadRecords(mDocument.Database.Resources, null);
		mDataSet.PooledResources.LoadRecords(mDocument.Database.PooledResources, null);
		LoadPoolEditor();
	}

	/// <summary>
	/// Refills the pool combo from the data set and keeps the current selection. It falls back to
	/// the first pool when nothing was selected. isLoading is held true during the refill so
	/// SelectionChanged does not rebuild the lists on every change; the lists are then rebuilt once
	/// at the end.
	/// </summary>
	protected virtual void LoadPoolEditor()
	{
		isLoading = true;
		try
		{
			// Guid.Empty stands for "no pool was selected before the refill".
			Guid selectedId = Guid.Empty;
			if(poolComboBox.HasSelectedItem())
				selectedId = (Guid)poolComboBox.Value;

			poolComboBox.Items.Clear();
			ComboLoader.FillRecords(poolComboBox, mDataSet.ResourcePools.GetAllRecords(), StringDecoder.Decode("ᒷᓊᓖᓎ"));
		
			// Restoring by id works even after a rename, because the pool's id does not change.
			if( !selectedId.Equals(Guid.Empty) )
			{
				poolComboBox.SelectMatchingItem(selectedId,0);
			}  
			else if( poolComboBox.Items.Count > 0 )
				poolComboBox.SelectedIndex = 0;
		} 
		finally 
		{
			isLoading = false;
		}
		LoadListBoxes();

	}


	

	/// <summary>
	/// Splits all resources between the two lists for the current pool, and leaves both lists empty
	/// when no pool is selected. For example, with resources A, B, C and a pool holding B,
	/// projectsListBox shows A and C and availableProjectsListBox shows B.
	/// </summary>
	protected virtual void LoadListBoxes()
	{
		this.projectsListBox.BeginUpdate();
		this.availableProjectsListBox.BeginUpdate();

		try 
		{					
			// Sorting is turned off while items are cleared and added, and turned on again only
			// when a list ends up with more than one item.
			this.projectsListBox.Sorted = false;
			this.availableProjectsListBox.Sorted = false;
			this.projectsListBox.Items.Clear();
			this.availableProjectsListBox.Items.Clear();

			AssignmentRecord p = this.CurrentPool;
			if( p != null )
			{
				ArrayList availableResources = mDataSet.Resources.GetAllRecords();
				ArrayList resourcesInUse = new ArrayList();

				// Each member is moved into resourcesInUse and taken out of availableResources, so
				// no resource appears in both lists.
				foreach( Resource pResource in p.Resources)
				{
					resourcesInUse.Add(pResource);
					availableResources.Remove(pResource);
				}

				foreach( Resource avail in availableResources )
				{
					projectsListBox.Items.Add(new PoolEditorForm.ResourceListItem(avail));	
				}
				if( projectsListBox.Items.Count > 1 )
					projectsListBox.Sorted = true;

				foreach(Resource pResource in resourcesInUse)
				{
					availableProjectsListBox.Items.Add(new PoolEditorForm.ResourceListItem(pResource));
				}
				if( availableProjectsListBox.Items.Count > 1 )
					availableProjectsListBox.Sorted = true;
			}
		}
		finally 
		{
			// Runs even if filling throws, so both lists always leave update mode and get their
			// display member.
			projectsListBox.DisplayMember = StringDecoder.Decode("ᒷᓊᓖᓎ");
			availableProjectsListBox.DisplayMember = StringDecoder.Decode("ᒷᓊᓖᓎ");
			projectsListBox.EndUpdate();
			availableProjectsListBox.EndUpdate();
			projectsListBox.Refresh();
			availableProjectsListBox.Refresh();
		}

	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
				components.Dispose();
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Null when the combo has no selection; otherwise it looks up the pool by the combo's Guid
	/// value in the working data set.
	/// </summary>
	protected virtual AssignmentRecord CurrentPool
	{
		get
		{
			if( poolComboBox.HasSelectedItem() )
			{
				Guid poolId = (Guid) poolComboBox.Value;
				return mDataSet.ResourcePools.FindById(poolId);
			} 
			return null;
		}
	}
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PoolEditorForm));
		this.panel1 = new System.Windows.Forms.Panel();
		this.panel3 = new System.Windows.Forms.Panel();
		this.availableProjectsListBox = new System.Windows.Forms.ListBox();
		this.moveToProjectButton = new System.Windows.Forms.Button();
		this.moveFromProjectButton = new System.Windows.Forms.Button();
		this.deleteProjectButton = new System.Windows.Forms.Button();
		this.label2 = new System.Windows.Forms.Label();
		this.panel2 = new System.Windows.Forms.Panel();
		this.projectsListBox = new System.Windows.Forms.ListBox();
		this.label1 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.poolComboBox = new AutoCompleteCombo();
		this.addProjectButton = new System.Windows.Forms.Button();
		this.mOKButton = new System.Windows.Forms.Button();
		this.mCancelButton = new System.Windows.Forms.Button();
		this.cancelPoolButton = new System.Windows.Forms.Button();
		this.renamePoolButton = new System.Windows.Forms.Button();
		this.panel1.SuspendLayout();
		this.panel3.SuspendLayout();
		this.panel2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.poolComboBox)).BeginInit();
		this.SuspendLayout();
		// 
		// panel1
		// 
		this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right;
		this.panel1.Controls.Add(this.panel3);
		this.panel1.Controls.Add(this.panel2);
		this.panel1.Location = new System.Drawing.Point(0, 40);
		this.panel1.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		this.panel1.Size = new System.Drawing.Size(544, 384);
		this.panel1.TabIndex = 5;
		// 
		// panel3
		// 
		this.panel3.Controls.Add(this.availableProjectsListBox);
		this.panel3.Controls.Add(this.moveToProjectButton);
		this.panel3.Controls.Add(this.moveFromProjectButton);
		this.panel3.Controls.Add(this.deleteProjectButton);
		this.panel3.Controls.Add(this.label2);
		this.panel3.Location = new System.Drawing.Point(160, 8);
		this.panel3.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓝᓒᓗᓊᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.panel3.Size = new System.Drawing.Size(256, 296);
		this.panel3.TabIndex = 1;
		// 
		// availableProjectsListBox
		// 
		this.availableProjectsListBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.availableProjectsListBox.Location = new System.Drawing.Point(104, 24);
		this.availableProjectsListBox.Name = StringDecoder.Decode("ᓖᒼᓎᓕᓎᓌᓝᓎᓍᒵᓒᓜᓝ");
		this.availableProjectsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
		this.availableProjectsListBox.Size = new System.Drawing.Size(144, 264);
		this.availableProjectsListBox.Sorted = true;
		this.availableProjectsListBox.TabIndex = 4;
		// 
		// moveToProjectButton
		// 
		this.moveToProjectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.moveToProjectButton.Location = new System.Drawing.Point(8, 120);
		this.moveToProjectButton.Name = StringDecoder.Decode("ᓖᒬᓕᓎᓊᓛᒫᓞᓝᓝᓘᓗ");
		this.moveToProjectButton.TabIndex = 2;
		this.moveToProjectButton.Text = StringDecoder.Decode("ᒏᒬᓕᓎᓊᓛ");
		this.moveToProjectButton.Click += new System.EventHandler(this.Clear_OnClick);
		// 
		// moveFromProjectButton
		// 
		this.moveFromProjectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.moveFromProjectButton.Location = new System.Drawing.Point(8, 88);
		this.moveFromProjectButton.Name = StringDecoder.Decode("ᓖᒻᓎᓖᓘᓟᓎᒫᓞᓝᓝᓘᓗ");
		this.moveFromProjectButton.TabIndex = 1;
		this.moveFromProjectButton.Text = StringDecoder.Decode("ᒥᒥᒉᒻᓎᓖᓘᒏᓟᓎᒉ");
		this.moveFromProjectButton.Click += new System.EventHandler(this.moveFromProjectButton_Click);
		// 
		// deleteProjectButton
		// 
		this.deleteProjectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.deleteProjectButton.Location = new System.Drawing.Point(8, 56);
		this.deleteProjectButton.Name = StringDecoder.Decode("ᓖᒪᓍᓍᒫᓞᓝᓝᓘᓗ");
		this.deleteProjectButton.TabIndex = 0;
		this.deleteProjectButton.Text = StringDecoder.Decode("ᒏᒪᓍᓍᒉᒧᒧ");
		this.deleteProjectButton.Click += new System.EventHandler(this.deleteProjectButton_Click);
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(104, 8);
		this.label2.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.label2.Size = new System.Drawing.Size(112, 23);
		this.label2.TabIndex = 3;
		this.label2.Text = StringDecoder.Decode("ᒏᒼᓎᓕᓎᓌᓝᓎᓍᒉᒻᓎᓜᓘᓞᓛᓌᓎᓜᒣ");
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this.projectsListBox);
		this.panel2.Controls.Add(this.label1);
		this.panel2.Location = new System.Drawing.Point(8, 8);
		this.panel2.Name = StringDecoder.Decode("ᓖᒼᓘᓞᓛᓌᓎᒹᓊᓗᓎᓕ");
		this.panel2.Size = new System.Drawing.Size(144, 296);
		this.panel2.TabIndex = 0;
		// 
		// projectsListBox
		// 
		this.projectsListBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.projectsListBox.Location = new System.Drawing.Point(8, 24);
		this.projectsListBox.Name = StringDecoder.Decode("ᓖᒪᓟᓊᓒᓕᓊᓋᓕᓎᒵᓒᓜᓝ");
		this.projectsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
		this.projectsListBox.Size = new System.Drawing.Size(128, 264);
		this.projectsListBox.Sorted = true;
		this.projectsListBox.TabIndex = 1;
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(8, 8);
		this.label1.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.label1.Size = new System.Drawing.Size(112, 23);
		this.label1.TabIndex = 0;
		this.label1.Text = StringDecoder.Decode("ᒪᓟᓊᓒᓕᓊᓋᓕᓎᒉᒏᒻᓎᓜᓘᓞᓛᓌᓎᓜᒣ");
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(8, 8);
		this.label3.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.label3.Size = new System.Drawing.Size(88, 23);
		this.label3.TabIndex = 0;
		this.label3.Text = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒉᒹᒏᓘᓘᓕᒣ");
		this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// poolComboBox
		// 
		this.poolComboBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.poolComboBox.AutoSize = true;
		this.poolComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.poolComboBox.Location = new System.Drawing.Point(88, 8);
		this.poolComboBox.Name = StringDecoder.Decode("ᓖᒹᓘᓘᓕᒮᓍᓒᓝᓘᓛ");
		this.poolComboBox.Size = new System.Drawing.Size(240, 21);
		this.poolComboBox.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
		this.poolComboBox.TabIndex = 1;
		this.poolComboBox.SelectionChanged += new System.EventHandler(this.poolComboBox_SelectionChanged);
		// 
		// addProjectButton
		// 
		this.addProjectButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.addProjectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.addProjectButton.Location = new System.Drawing.Point(400, 8);
		this.addProjectButton.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒫᓞᓝᓝᓘᓗ");
		this.addProjectButton.Size = new System.Drawing.Size(56, 23);
		this.addProjectButton.TabIndex = 3;
		this.addProjectButton.Text = StringDecoder.Decode("ᒏᒷᓎᓠᒗᒗᒗ");
		this.addProjectButton.Click += new System.EventHandler(this.addProjectButton_Click);
		// 
		// mOKButton
		// 
		this.mOKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.mOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.mOKButton.Location = new System.Drawing.Point(176, 432);
		this.mOKButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.mOKButton.TabIndex = 6;
		this.mOKButton.Text = StringDecoder.Decode("ᒸᒴ");
		this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
		// 
		// mCancelButton
		// 
		this.mCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.mCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.mCancelButton.Location = new System.Drawing.Point(296, 432);
		this.mCancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		this.mCancelButton.TabIndex = 7;
		this.mCancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		// 
		// cancelPoolButton
		// 
		this.cancelPoolButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.cancelPoolButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.cancelPoolButton.Location = new System.Drawing.Point(464, 8);
		this.cancelPoolButton.Name = StringDecoder.Decode("ᓖᒭᓎᓕᓎᓝᓎᒫᓞᓝᓝᓘᓗ");
		this.cancelPoolButton.TabIndex = 4;
		this.cancelPoolButton.Text = StringDecoder.Decode("ᒏᒭᓎᓕᓎᓝᓎ");
		this.cancelPoolButton.Click += new System.EventHandler(this.cancelPoolButton_Click);
		// 
		// renamePoolButton
		// 
		this.renamePoolButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.renamePoolButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.renamePoolButton.Location = new System.Drawing.Point(336, 8);
		this.renamePoolButton.Name = StringDecoder.Decode("ᓖᒮᓍᓒᓝᒫᓞᓝᓝᓘᓗ");
		this.renamePoolButton.Size = new System.Drawing.Size(56, 23);
		this.renamePoolButton.TabIndex = 2;
		this.renamePoolButton.Text = StringDecoder.Decode("ᒏᒮᓍᓒᓝᒗᒗᒗ");
		this.renamePoolButton.Click += new System.EventHandler(this.renamePoolButton_Click);
		// 
		// PoolEditorForm
		// 
		this.AcceptButton = this.mOKButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.mCancelButton;
		this.ClientSize = new System.Drawing.Size(544, 459);
		this.Controls.Add(this.renamePoolButton);
		this.Controls.Add(this.cancelPoolButton);
		this.Controls.Add(this.mCancelButton);
		this.Controls.Add(this.mOKButton);
		this.Controls.Add(this.addProjectButton);
		this.Controls.Add(this.poolComboBox);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.panel1);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"))));
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(536, 416);
		this.Name = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒹᓘᓘᓕᒸᓛᓐᓊᓗᓒᓣᓎᓛᒭᓒᓊᓕᓘᓐ");
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒉᒹᓘᓘᓕᒉᒸᓛᓐᓊᓗᓒᓣᓎᓛ");
		this.panel1.ResumeLayout(false);
		this.panel3.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.poolComboBox)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Creates a new pool record in the working data set and asks for its name. On OK it reloads
	/// the combo and selects the new pool. On any other result it rejects the changes on the new
	/// row.
	/// </summary>
	private void addProjectButton_Click(object sender, System.EventArgs e)
	{
		AssignmentRecord p = new AssignmentRecord(mDataSet);
		using( PoolNameDialog nameDialog = new PoolNameDialog() )
		{
			nameDialog.PoolName = p.Name;
			if( nameDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				p.Name = nameDialog.PoolName;
				LoadPoolEditor();
				// Needed because LoadPoolEditor restores the previous selection, not the new pool.
				poolComboBox.SelectMatchingItem(p.PoolId,0);
			}
			else
				p.DataRow.RejectChanges();
		}
	}

	private void renamePoolButton_Click(object sender, System.EventArgs e)
	{
		AssignmentRecord p = this.CurrentPool;
		if( p == null )
			return;

		using( PoolNameDialog nameDialog = new PoolNameDialog() )
		{
			nameDialog.PoolName = p.Name;
			if( nameDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				p.Name = nameDialog.PoolName;
				LoadPoolEditor();
				poolComboBox.SelectMatchingItem(p.PoolId,0);
			}
		}
	}

	/// <summary>
	/// Rejects the pending changes on the current pool's data row, then reloads the combo and lists
	/// to show the result.
	/// </summary>
	private void cancelPoolButton_Click(object sender, System.EventArgs e)
	{
		AssignmentRecord p = this.CurrentPool;
		if( p != null )
		{
			p.DataRow.RejectChanges();
			LoadPoolEditor();
		}
	}
	private bool isLoading = false;

	/// <summary>
	/// Ignored while LoadPoolEditor refills the combo; that method rebuilds the lists itself
	/// afterwards.
	/// </summary>
	private void poolComboBox_SelectionChanged(object sender, System.EventArgs e)
	{
		if( this.isLoading )
			return;
		LoadListBoxes();
	}

	/// <summary>
	/// Removes the resources selected in availableProjectsListBox, which holds the pool's members,
	/// from the current pool.
	/// </summary>
	private void moveFromProjectButton_Click(object sender, System.EventArgs e)
	{
		AssignmentRecord p = this.CurrentPool;
		if( p != null && this.availableProjectsListBox.SelectedItems.Count > 0 )
		{
			foreach(ResourceListItem item in this.availableProjectsListBox.SelectedItems)
			{
				p.Resources.RemoveAssociation(item.ResourceInstance);
			}
		}

		LoadListBoxes();
	}

	/// <summary>
	/// Wired to moveToProjectButton; it removes every resource from the current pool.
	/// </summary>
	private void Clear_OnClick(object sender, System.EventArgs e)
	{
		AssignmentRecord p = this.CurrentPool;
		if( p != null)
			p.Resources.Clear();

		LoadListBoxes();
	}

	/// <summary>
	/// Setting DialogResult closes the modal form. The merge happens only here, so closing any
	/// other way leaves the document unchanged.
	/// </summary>
	private void mOKButton_Click(object sender, System.EventArgs e)
	{
		mDocument.Database.MergeFrom(mDataSet);
		mDataSet = null;
		this.DialogResult = DialogResult.OK;
	}

	/// <summary>
	/// List entry for one resource. Both ToString and Name return ResourceName, so the list shows
	/// the name whether it uses the display member or ToString.
	/// </summary>
	public class ResourceListItem
	{
		private Resource resource;

		public ResourceListItem(Resource resource)
		{
			this.resource = resource;
		}

		public override string ToString()
		{
			return resource.ResourceName;
		}

		public Resource ResourceInstance
		{
			get
			{
				return resource;
			}
		}

		public string Name
		{
			get
			{
				return resource.ResourceName;
			}
		}

	}

	/// <summary>
	/// Adds the resources selected in projectsListBox, which holds non-members, to the current
	/// pool.
	/// </summary>
	private void deleteProjectButton_Click(object sender, System.EventArgs e)
	{
		AssignmentRecord p = this.CurrentPool;
		if( p != null && projectsListBox.SelectedItems.Count > 0)
		{
			foreach(ResourceListItem item in this.projectsListBox.SelectedItems)
			{
				p.Resources.Associate(item.ResourceInstance);
			}
		}
		LoadListBoxes();
	}
}
