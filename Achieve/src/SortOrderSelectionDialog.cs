/*
 * A fixed-size dialog with three rows, each a drop-down of sort sources and an Ascending check
 * box, all built in one loop. Callers call SetChoices first and the Set methods after it.
 * SetSource and GetSource translate between a combo position and the value list by index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

/// <summary>
/// Picks the task chooser's sort order: up to three sort sources, each ascending or not (opened
/// from the task chooser options). The choices are given as two parallel lists: the text shown
/// and the value it stands for.
/// </summary>
public class SortOrderSelectionDialog : DialogFormBase
{
	private Label[] _labels = new Label[3];
	private ComboBox[] _sources = new ComboBox[3];
	private CheckBox[] _ascending = new CheckBox[3];
	private UltraButton _btnOK;
	private UltraButton _btnCancel;
	private ArrayList _values = new ArrayList();

	public SortOrderSelectionDialog()
	{
		this.InitializeComponent();
	}

	public void SetChoices(ArrayList texts, ArrayList values)
	{
		// The list is kept by reference and is what SetSource and GetSource index into: the text
		// at position i stands for values[i].
		_values = values;
		foreach (ComboBox combo in _sources)
		{
			combo.Items.Clear();
			foreach (object text in texts)
				combo.Items.Add(text);
			// Each row starts on the first choice, which also discards any source set before this
			// call.
			if (combo.Items.Count > 0)
				combo.SelectedIndex = 0;
		}
	}

	public void SetPrimarySource(object value) { SetSource(0, value); }
	public void SetSecondarySource(object value) { SetSource(1, value); }
	public void SetTertiarySource(object value) { SetSource(2, value); }
	public void SetPrimaryAscending(bool value) { _ascending[0].Checked = value; }
	public void SetSecondaryAscending(bool value) { _ascending[1].Checked = value; }
	public void SetTertiaryAscending(bool value) { _ascending[2].Checked = value; }
	public object GetPrimarySource() { return GetSource(0); }
	public object GetSecondarySource() { return GetSource(1); }
	public object GetTertiarySource() { return GetSource(2); }
	public bool GetPrimaryAscending() { return _ascending[0].Checked; }
	public bool GetSecondaryAscending() { return _ascending[1].Checked; }
	public bool GetTertiaryAscending() { return _ascending[2].Checked; }

	private void SetSource(int level, object value)
	{
		// Matches by Equals, and a value not in the list leaves the row's selection as it was.
		// With values [A, B, C], SetPrimarySource(B) selects the second entry.
		int index = _values.IndexOf(value);
		if (index >= 0 && index < _sources[level].Items.Count)
			_sources[level].SelectedIndex = index;
	}

	private object GetSource(int level)
	{
		int index = _sources[level].SelectedIndex;
		return index >= 0 && index < _values.Count ? _values[index] : null;
	}

	private void InitializeComponent()
	{
		string[] captions = { "&Sort by:", "&Then by:", "Then &by:" };
		this.SuspendLayout();
		for (int i = 0; i < 3; i++)
		{
			_labels[i] = new Label();
			_labels[i].Location = new Point(8, 12 + i * 30);
			_labels[i].Size = new Size(64, 20);
			_labels[i].Text = captions[i];
			_sources[i] = new ComboBox();
			_sources[i].DropDownStyle = ComboBoxStyle.DropDownList;
			_sources[i].Location = new Point(76, 10 + i * 30);
			_sources[i].Size = new Size(180, 21);
			_sources[i].TabIndex = i * 2;
			_ascending[i] = new CheckBox();
			_ascending[i].Location = new Point(264, 10 + i * 30);
			_ascending[i].Size = new Size(88, 20);
			_ascending[i].TabIndex = i * 2 + 1;
			_ascending[i].Text = "Ascending";
			this.Controls.Add(_labels[i]);
			this.Controls.Add(_sources[i]);
			this.Controls.Add(_ascending[i]);
		}
		this._btnOK = new UltraButton();
		this._btnOK.DialogResult = DialogResult.OK;
		this._btnOK.Location = new Point(196, 104);
		this._btnOK.Size = new Size(75, 23);
		this._btnOK.TabIndex = 6;
		this._btnOK.Text = "OK";
		this._btnCancel = new UltraButton();
		this._btnCancel.DialogResult = DialogResult.Cancel;
		this._btnCancel.Location = new Point(277, 104);
		this._btnCancel.Size = new Size(75, 23);
		this._btnCancel.TabIndex = 7;
		this._btnCancel.Text = "Cancel";
		this.AcceptButton = this._btnOK;
		this.CancelButton = this._btnCancel;
		this.ClientSize = new Size(360, 136);
		this.Controls.Add(this._btnOK);
		this.Controls.Add(this._btnCancel);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SortOrderSelectionDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Sort Order";
		this.ResumeLayout(false);
	}
}
