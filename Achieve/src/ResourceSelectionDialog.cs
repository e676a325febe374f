/*
 * Fills a drop-down with resource names while keeping their ids in a parallel list, so the
 * selected index maps back to an id. LoadResourceData must run before SelectedResourceId.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

/// <summary>
/// Picks the resource of a task assignment and its share (opened from the task information form's
/// schedule page). Lists the document's resources, only those of the project's resource pool when
/// a pool is given; the share is a percentage, -1 when none is set.
/// </summary>
public class ResourceSelectionDialog : DialogFormBase
{
	private Label _lblResource;
	private ComboBox _cboResource;
	private Label _lblAssignment;
	private NumericUpDown _numAssignment;
	private UltraButton _btnOK;
	private UltraButton _btnCancel;
	/// <summary>
	/// Ids are kept in the same order as the combo items, so index i of one matches index i of the
	/// other.
	/// </summary>
	private ArrayList _resources = new ArrayList();

	public ResourceSelectionDialog()
	{
		this.InitializeComponent();
	}

	public void LoadResourceData(ProjectDataSet database, object resourceId, object poolId)
	{
		_resources.Clear();
		_cboResource.Items.Clear();
		foreach (Resource resource in database.Resources.SelectBase(null))
		{
			// A valid pool id drops every resource with no membership row in that pool; an invalid
			// one keeps them all.
			if (DataRecord.IsValidId(poolId) && !IsInPool(database, (Guid)poolId, resource.ResourceId))
				continue;
			_resources.Add(resource.ResourceId);
			_cboResource.Items.Add(resource.ResourceName);
			// Selects the item just added, whose index is Count - 1; with no match nothing is
			// selected after the earlier clear.
			if (resourceId != null && resource.ResourceId.Equals(resourceId))
				_cboResource.SelectedIndex = _cboResource.Items.Count - 1;
		}
	}

	private static bool IsInPool(ProjectDataSet database, Guid poolId, Guid resourceId)
	{
		// Scans every pool row for each resource.
		foreach (PooledResourceRecord member in database.PooledResources.SelectBase(null))
		{
			if (member.PoolId == poolId && member.ResourceId == resourceId)
				return true;
		}
		return false;
	}

	public void ResourceAssignmentTable(int assignment)
	{
		// Clamps into the box's range of -1 to 1000, so 1500 becomes 1000 and -5 becomes -1.
		_numAssignment.Value = Math.Max(_numAssignment.Minimum, Math.Min(_numAssignment.Maximum, assignment));
	}

	public int ResourceAssignmentTable()
	{
		return (int)_numAssignment.Value;
	}

	public Guid SelectedResourceId()
	{
		int index = _cboResource.SelectedIndex;
		// With no selection the index is -1, which yields Guid.Empty.
		return index >= 0 ? (Guid)_resources[index] : Guid.Empty;
	}

	private void InitializeComponent()
	{
		this._lblResource = new Label();
		this._cboResource = new ComboBox();
		this._lblAssignment = new Label();
		this._numAssignment = new NumericUpDown();
		this._btnOK = new UltraButton();
		this._btnCancel = new UltraButton();
		((System.ComponentModel.ISupportInitialize)this._numAssignment).BeginInit();
		this.SuspendLayout();
		this._lblResource.Location = new Point(8, 12);
		this._lblResource.Size = new Size(80, 20);
		this._lblResource.Text = "&Resource:";
		this._cboResource.DropDownStyle = ComboBoxStyle.DropDownList;
		this._cboResource.Location = new Point(96, 10);
		this._cboResource.Name = "_cboResource";
		this._cboResource.Size = new Size(200, 21);
		this._cboResource.TabIndex = 0;
		this._lblAssignment.Location = new Point(8, 42);
		this._lblAssignment.Size = new Size(80, 20);
		this._lblAssignment.Text = "&Assignment %:";
		this._numAssignment.Location = new Point(96, 40);
		this._numAssignment.Minimum = -1;
		this._numAssignment.Maximum = 1000;
		this._numAssignment.Name = "_numAssignment";
		this._numAssignment.Size = new Size(80, 20);
		this._numAssignment.TabIndex = 1;
		this._btnOK.DialogResult = DialogResult.OK;
		this._btnOK.Location = new Point(140, 76);
		this._btnOK.Size = new Size(75, 23);
		this._btnOK.TabIndex = 2;
		this._btnOK.Text = "OK";
		this._btnCancel.DialogResult = DialogResult.Cancel;
		this._btnCancel.Location = new Point(221, 76);
		this._btnCancel.Size = new Size(75, 23);
		this._btnCancel.TabIndex = 3;
		this._btnCancel.Text = "Cancel";
		this.AcceptButton = this._btnOK;
		this.CancelButton = this._btnCancel;
		this.ClientSize = new Size(304, 108);
		this.Controls.Add(this._lblResource);
		this.Controls.Add(this._cboResource);
		this.Controls.Add(this._lblAssignment);
		this.Controls.Add(this._numAssignment);
		this.Controls.Add(this._btnOK);
		this.Controls.Add(this._btnCancel);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ResourceSelectionDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Assign Resource";
		((System.ComponentModel.ISupportInitialize)this._numAssignment).EndInit();
		this.ResumeLayout(false);
	}
}
