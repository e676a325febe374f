using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks which kind of row to create when a row of the outline offers more than one child type:
/// one entry per type, shown by its image (the type id is the image's index).
/// </summary>
public class ItemPickerForm : DialogFormBase
{
	private ListView typeList;
	private Button okButton;
	private Button cancelButton;

	public ItemPickerForm(ImageList images, int[] itemIds)
	{
		typeList = new ListView();
		typeList.View = View.SmallIcon;
		typeList.MultiSelect = false;
		typeList.HideSelection = false;
		typeList.SmallImageList = images;
		typeList.Location = new Point(8, 8);
		typeList.Size = new Size(232, 120);
		foreach (int id in itemIds)
		{
			ListViewItem item = new ListViewItem(string.Empty, id);
			item.Tag = id;
			typeList.Items.Add(item);
		}
		if (typeList.Items.Count > 0)
		{
			typeList.Items[0].Selected = true;
		}
		typeList.DoubleClick += delegate(object sender, EventArgs e) { DialogResult = DialogResult.OK; };
		okButton = new Button();
		okButton.Text = "OK";
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new Point(84, 136);
		cancelButton = new Button();
		cancelButton.Text = "Cancel";
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(164, 136);
		Controls.AddRange(new Control[] { typeList, okButton, cancelButton });
		AcceptButton = okButton;
		CancelButton = cancelButton;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		ClientSize = new Size(248, 168);
		Text = Application.ProductName;
	}

	/// <summary>
	/// The chosen type id, or -1 when none is selected.
	/// </summary>
	public int SelectedItemId()
	{
		if (typeList.SelectedItems.Count == 0)
		{
			return -1;
		}
		return (int) typeList.SelectedItems[0].Tag;
	}
}
