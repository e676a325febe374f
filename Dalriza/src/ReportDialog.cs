/*
 * A resizable, read-only text view with a single Close button that both Enter and Escape trigger.
 * Callers set the text before showing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows the text of an error report, read-only (ExceptionDialog's "view report" link).
/// </summary>
public class ReportDialog : Form
{
	private TextBox txtReport;
	private Button cmdClose;

	public ReportDialog()
	{
		InitializeComponent();
	}

	public void SetReportText(string reportText)
	{
		txtReport.Text = reportText;
		txtReport.Select(0, 0);
	}

	private void InitializeComponent()
	{
		this.txtReport = new TextBox();
		this.cmdClose = new Button();
		this.SuspendLayout();
		this.txtReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.txtReport.Location = new Point(8, 8);
		this.txtReport.Multiline = true;
		this.txtReport.ReadOnly = true;
		this.txtReport.ScrollBars = ScrollBars.Both;
		this.txtReport.Size = new Size(456, 300);
		this.txtReport.WordWrap = false;
		this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.cmdClose.DialogResult = DialogResult.OK;
		this.cmdClose.Location = new Point(389, 316);
		this.cmdClose.Size = new Size(75, 23);
		this.cmdClose.Text = "Close";
		this.AcceptButton = this.cmdClose;
		this.CancelButton = this.cmdClose;
		this.ClientSize = new Size(472, 347);
		this.Controls.Add(this.txtReport);
		this.Controls.Add(this.cmdClose);
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Error Report";
		this.ResumeLayout(false);
	}
}
