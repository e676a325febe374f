/*
 * Shows read-only report text in a multiline box that stretches with the form on all sides, with a
 * Close button pinned to the bottom right. Callers pass the text through SetTextContent before
 * showing the form.
 */
using System.Windows.Forms;

/// <summary>
/// Shows the goal progress report that ProgressChartForm exports, as read-only text the user can
/// select and copy.
/// </summary>
public class ProgressReportDialog : Form
{
	private TextBox reportTextBox;
	private Button closeButton;

	public ProgressReportDialog()
	{
		reportTextBox = new TextBox();
		closeButton = new Button();
		SuspendLayout();
		reportTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		reportTextBox.Location = new System.Drawing.Point(8, 8);
		reportTextBox.Multiline = true;
		reportTextBox.ReadOnly = true;
		reportTextBox.ScrollBars = ScrollBars.Both;
		reportTextBox.Size = new System.Drawing.Size(576, 320);
		reportTextBox.TabIndex = 0;
		closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		closeButton.DialogResult = DialogResult.Cancel;
		closeButton.Location = new System.Drawing.Point(508, 336);
		closeButton.TabIndex = 1;
		closeButton.Text = "&Close";
		// The Close button is both the accept and the cancel button, so Enter and Esc both close
		// the dialog, which then returns DialogResult.Cancel.
		AcceptButton = closeButton;
		CancelButton = closeButton;
		ClientSize = new System.Drawing.Size(592, 368);
		Controls.Add(reportTextBox);
		Controls.Add(closeButton);
		StartPosition = FormStartPosition.CenterParent;
		ResumeLayout(false);
	}

	public void SetTextContent(string text)
	{
		reportTextBox.Text = text;
	}
}
