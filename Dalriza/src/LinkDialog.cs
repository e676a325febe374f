/*
 * A fixed-size modal form with an address box, a link-text box, and OK and Cancel buttons. Callers
 * fill the boxes through the setters, show the form, and read the getters back when it returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks for a link: its address and the text shown for it (AutoLinkEditor's Insert Link).
/// </summary>
public class LinkDialog : Form
{
	private Label lblAddress;
	private TextBox txtAddress;
	private Label lblText;
	private TextBox txtText;
	private Button cmdOK;
	private Button cmdCancel;

	public LinkDialog()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The text shown for the link (the editor's InsertLink makes it the link's text).
	/// </summary>
	public string GetLinkText()
	{
		return txtText.Text;
	}

	public void SetLinkText(string text)
	{
		txtText.Text = text;
	}

	/// <summary>
	/// The link's address (its target).
	/// </summary>
	public string GetAddress()
	{
		return txtAddress.Text;
	}

	public void SetAddress(string address)
	{
		txtAddress.Text = address;
	}

	private void InitializeComponent()
	{
		this.lblAddress = new Label();
		this.txtAddress = new TextBox();
		this.lblText = new Label();
		this.txtText = new TextBox();
		this.cmdOK = new Button();
		this.cmdCancel = new Button();
		this.SuspendLayout();
		this.lblAddress.Location = new Point(8, 12);
		this.lblAddress.Size = new Size(80, 16);
		this.lblAddress.Text = "Address:";
		this.txtAddress.Location = new Point(96, 8);
		this.txtAddress.Size = new Size(240, 20);
		this.txtAddress.TabIndex = 0;
		this.lblText.Location = new Point(8, 40);
		this.lblText.Size = new Size(80, 16);
		this.lblText.Text = "Text:";
		this.txtText.Location = new Point(96, 36);
		this.txtText.Size = new Size(240, 20);
		this.txtText.TabIndex = 1;
		this.cmdOK.DialogResult = DialogResult.OK;
		this.cmdOK.Location = new Point(180, 68);
		this.cmdOK.Size = new Size(75, 23);
		this.cmdOK.TabIndex = 2;
		this.cmdOK.Text = "OK";
		this.cmdCancel.DialogResult = DialogResult.Cancel;
		this.cmdCancel.Location = new Point(261, 68);
		this.cmdCancel.Size = new Size(75, 23);
		this.cmdCancel.TabIndex = 3;
		this.cmdCancel.Text = "Cancel";
		this.AcceptButton = this.cmdOK;
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new Size(344, 100);
		this.Controls.AddRange(new Control[] { this.lblAddress, this.txtAddress, this.lblText, this.txtText, this.cmdOK, this.cmdCancel });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Insert Link";
		this.ResumeLayout(false);
	}
}
