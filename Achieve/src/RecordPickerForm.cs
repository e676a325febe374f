using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Picks one item from the lists added to it (the home overview's project picker). Written from
/// ModelEditorView's calls; ResultAreaAssigner adds its areas and projects as two lists;
/// ResourceAssignmentForm picks its template and its parent in it.
/// </summary>
public class RecordPickerForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.ListBox itemList;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.Button cancelButton;
	private object selectedRecordId;

	public RecordPickerForm()
	{
		InitializeComponent();
	}

	// The meaning of these flags is lost with the original dialog; only Cancel is known.
	public void SetAllowSubmit(bool value)
	{
	}

	public void SetAllowCancel(bool value)
	{
		cancelButton.Visible = value;
	}

	public void SetAllowAwayFromOffice(bool value)
	{
	}

	public void SetAllowOutOfOffice(bool value)
	{
	}

	public void SetAllowSetToDefault(bool value)
	{
	}

	// ResourceAssignmentForm gives the dialog its document; what the dialog did with it is lost too.
	public void SetDocument(DocumentModel document)
	{
	}

	/// <summary>
	/// The record that AddPane selects when it adds it (ResultAreaAssigner's current project).
	/// </summary>
	public void SelectRecord(object recordId)
	{
		selectedRecordId = recordId;
	}

	/// <summary>
	/// Adds the items of the list; the first list added is selected when select is true.
	/// </summary>
	public void AddPane(IEnumerable items, bool select)
	{
		foreach (object item in items)
		{
			itemList.Items.Add(item);
			if (item is DataRecord && ((DataRecord)item).RecordId.Equals(selectedRecordId))
				itemList.SelectedItem = item;
		}
		if (select && itemList.SelectedIndex < 0 && itemList.Items.Count > 0)
			itemList.SelectedIndex = 0;
	}

	/// <summary>
	/// The picked item, or null.
	/// </summary>
	public object GetActivePane()
	{
		return itemList.SelectedItem;
	}

	private void InitializeComponent()
	{
		this.itemList = new System.Windows.Forms.ListBox();
		this.okButton = new System.Windows.Forms.Button();
		this.cancelButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		this.itemList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.itemList.Location = new System.Drawing.Point(8, 8);
		this.itemList.Size = new System.Drawing.Size(296, 238);
		this.itemList.TabIndex = 0;
		// A record is listed by the name the user knows it by.
		this.itemList.DisplayMember = "RecordDisplayName";
		this.itemList.DoubleClick += new EventHandler(this.itemList_DoubleClick);
		this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(148, 254);
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 1;
		this.okButton.Text = "OK";
		this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(229, 254);
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 2;
		this.cancelButton.Text = "Cancel";
		this.AcceptButton = this.okButton;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(312, 285);
		this.Controls.Add(this.itemList);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.ResumeLayout(false);
	}

	private void itemList_DoubleClick(object sender, EventArgs e)
	{
		if (itemList.SelectedItem != null)
		{
			DialogResult = DialogResult.OK;
		}
	}
}
