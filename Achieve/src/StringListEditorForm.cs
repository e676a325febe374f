/*
 * A modal editor for a list of names typed one per line. SetItems fills the text box, and Items
 * reads back the trimmed, non-blank lines.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

/// <summary>
/// Edits a list of names, one a line (the options dialog's names of the people events are kept
/// for).
/// </summary>
public class StringListEditorForm : DialogFormBase
{
	private TextBox _txtItems;
	private UltraButton _btnOK;
	private UltraButton _btnCancel;

	public StringListEditorForm()
	{
		this.InitializeComponent();
	}

	public void SetItems(ICollection items)
	{
		// Every item must be a string, because ToArray with typeof(string) throws on any other
		// element.
		_txtItems.Lines = (string[])new ArrayList(items).ToArray(typeof(string));
	}

	/// <summary>
	/// The non-empty lines, trimmed.
	/// </summary>
	public ICollection Items
	{
		get
		{
			ArrayList items = new ArrayList();
			foreach (string line in _txtItems.Lines)
			{
				if (line.Trim().Length > 0)
					items.Add(line.Trim());
			}
			return items;
		}
	}

	private void InitializeComponent()
	{
		this._txtItems = new TextBox();
		this._btnOK = new UltraButton();
		this._btnCancel = new UltraButton();
		this.SuspendLayout();
		this._txtItems.AcceptsReturn = true;
		this._txtItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this._txtItems.Location = new Point(8, 8);
		this._txtItems.Multiline = true;
		this._txtItems.Name = "_txtItems";
		this._txtItems.ScrollBars = ScrollBars.Vertical;
		this._txtItems.Size = new Size(264, 184);
		this._txtItems.TabIndex = 0;
		this._btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this._btnOK.DialogResult = DialogResult.OK;
		this._btnOK.Location = new Point(116, 200);
		this._btnOK.Size = new Size(75, 23);
		this._btnOK.TabIndex = 1;
		this._btnOK.Text = "OK";
		this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this._btnCancel.DialogResult = DialogResult.Cancel;
		this._btnCancel.Location = new Point(197, 200);
		this._btnCancel.Size = new Size(75, 23);
		this._btnCancel.TabIndex = 2;
		this._btnCancel.Text = "Cancel";
		this.CancelButton = this._btnCancel;
		this.ClientSize = new Size(280, 232);
		this.Controls.Add(this._txtItems);
		this.Controls.Add(this._btnOK);
		this.Controls.Add(this._btnCancel);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "StringListEditorForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Names";
		this.ResumeLayout(false);
	}
}
