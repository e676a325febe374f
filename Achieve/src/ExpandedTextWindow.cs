using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Edits a control's text in a larger multi-line box; the caller takes Text back on OK.
/// </summary>
public class ExpandedTextWindow : Form
{
	private TextBox txtText;
	private Button cmdOK;
	private Button cmdCancel;

	public ExpandedTextWindow()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Copies the text of <paramref name="control"/> into the box.
	/// </summary>
	public void FormatText(Control control)
	{
		txtText.Text = control.Text;
	}

	/// <summary>
	/// The text in the box (the window's caption stays the form's own).
	/// </summary>
	public new string Text
	{
		get { return txtText.Text; }
	}

	private void InitializeComponent()
	{
		this.txtText = new TextBox();
		this.cmdOK = new Button();
		this.cmdCancel = new Button();
		this.SuspendLayout();
		this.txtText.AcceptsReturn = true;
		this.txtText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.txtText.Location = new Point(8, 8);
		this.txtText.Multiline = true;
		this.txtText.ScrollBars = ScrollBars.Vertical;
		this.txtText.Size = new Size(464, 280);
		this.txtText.TabIndex = 0;
		this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.cmdOK.DialogResult = DialogResult.OK;
		this.cmdOK.Location = new Point(316, 296);
		this.cmdOK.Size = new Size(75, 23);
		this.cmdOK.TabIndex = 1;
		this.cmdOK.Text = "OK";
		this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.cmdCancel.DialogResult = DialogResult.Cancel;
		this.cmdCancel.Location = new Point(397, 296);
		this.cmdCancel.Size = new Size(75, 23);
		this.cmdCancel.TabIndex = 2;
		this.cmdCancel.Text = "Cancel";
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new Size(480, 328);
		this.Controls.AddRange(new Control[] { this.txtText, this.cmdOK, this.cmdCancel });
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.ResumeLayout(false);
	}
}
