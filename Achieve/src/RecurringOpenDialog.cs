using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asked when a recurring appointment is opened from the schedule: open this occurrence only
/// (IsRow) or the whole series.
/// </summary>
public class RecurringOpenDialog : DialogFormBase
{
	private RadioButton occurrenceButton;
	private RadioButton seriesButton;
	private Button okButton;
	private Button cancelButton;

	public RecurringOpenDialog()
	{
		occurrenceButton = new RadioButton();
		occurrenceButton.Text = "Open this occurrence";
		occurrenceButton.Location = new Point(16, 16);
		occurrenceButton.Size = new Size(220, 20);
		occurrenceButton.Checked = true;
		seriesButton = new RadioButton();
		seriesButton.Text = "Open the series";
		seriesButton.Location = new Point(16, 40);
		seriesButton.Size = new Size(220, 20);
		okButton = new Button();
		okButton.Text = "OK";
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new Point(80, 72);
		cancelButton = new Button();
		cancelButton.Text = "Cancel";
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(160, 72);
		Controls.AddRange(new Control[] { occurrenceButton, seriesButton, okButton, cancelButton });
		AcceptButton = okButton;
		CancelButton = cancelButton;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		ClientSize = new Size(250, 106);
		Text = Application.ProductName;
	}

	/// <summary>
	/// True when only the chosen occurrence is to be opened.
	/// </summary>
	public bool IsRow
	{
		get { return occurrenceButton.Checked; }
	}

	protected override string FormLayoutPrefPath
	{
		get { return "RecurringOpenDialog/Layout"; }
	}
}
