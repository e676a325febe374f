/*
 * Collects the passwords and a note for sharing a reward, as a modal dialog. The caller can show
 * or hide the password row through DetailsVisible, which also resizes the form and turns Save &
 * Send on or off. After the dialog closes, the caller reads PrimaryPassword, SecondaryPassword,
 * Note and Accepted. OK and Save & Send both close with DialogResult.OK, and only Save & Send sets
 * Accepted, so callers tell the two apart by it.
 */
using System;
using System.Windows.Forms;

public partial class ShareRewardForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.TextBox primaryPasswordTextBox;
	private System.Windows.Forms.Label secondaryPasswordLabel;
	private System.Windows.Forms.TextBox secondaryPasswordTextBox;
	private System.Windows.Forms.Label confirmPasswordLabel;
	private System.Windows.Forms.TextBox confirmPasswordTextBox;
	private Infragistics.Win.Misc.UltraButton okButton;
	private Infragistics.Win.Misc.UltraButton sendButton;
	private Infragistics.Win.Misc.UltraButton cancelButton;
	private System.Windows.Forms.Label primaryPasswordLabel;
	private System.Windows.Forms.Label noteLabel;
	private System.Windows.Forms.TextBox noteTextBox;
	private System.Windows.Forms.Label titleLabel;
	private System.ComponentModel.Container components;
	private bool accepted;
	private System.Drawing.Size fullSize;
	public ShareRewardForm()
	{
		this.InitializeComponent();
		// Captured after InitializeComponent so it holds the designed size, which DetailsVisible
		// restores when the details are shown again.
		fullSize = Size;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
				components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// The getter reads the text box's own Visible flag. In WinForms a child control reports
	/// Visible as false while its form is not on screen, even after it was set to true, so before
	/// the dialog is shown this can read false.
	/// </summary>
	public bool DetailsVisible
	{
		get
		{
			return primaryPasswordTextBox.Visible;
		}
		set
		{
			primaryPasswordTextBox.Visible = value;
			primaryPasswordLabel.Visible = value;
			// Save & Send is enabled only while the primary password row is visible.
			if (value)
			{
				Size = fullSize;
				sendButton.Enabled = true;
			}
			else
			{
				// Only the height shrinks, by one label's height, to drop the hidden password row;
				// the width stays as it is.
				Height = fullSize.Height - primaryPasswordLabel.Height;
				sendButton.Enabled = false;
			}
		}
	}
	/// <summary>
	/// Stays false until Save &amp; Send is clicked; on a fresh form, OK and Cancel leave it false.
	/// </summary>
	public bool Accepted
	{
		get
		{
			return accepted;
		}
	}
	public string PrimaryPassword
	{
		get
		{
			return primaryPasswordTextBox.Text;
		}
	}
	public string SecondaryPassword
	{
		get
		{
			return secondaryPasswordTextBox.Text;
		}
	}
	public string Note
	{
		get
		{
			return noteTextBox.Text;
		}
		set
		{
			noteTextBox.Text = value;
		}
	}

	private void InitializeComponent()
	{
		this.primaryPasswordLabel = new System.Windows.Forms.Label();
		this.primaryPasswordTextBox = new System.Windows.Forms.TextBox();
		this.secondaryPasswordLabel = new System.Windows.Forms.Label();
		this.secondaryPasswordTextBox = new System.Windows.Forms.TextBox();
		this.confirmPasswordLabel = new System.Windows.Forms.Label();
		this.confirmPasswordTextBox = new System.Windows.Forms.TextBox();
		this.okButton = new Infragistics.Win.Misc.UltraButton();
		this.sendButton = new Infragistics.Win.Misc.UltraButton();
		this.cancelButton = new Infragistics.Win.Misc.UltraButton();
		this.noteLabel = new System.Windows.Forms.Label();
		this.noteTextBox = new System.Windows.Forms.TextBox();
		this.titleLabel = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// xLabelPassword
		// 
		this.primaryPasswordLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.primaryPasswordLabel.Location = new System.Drawing.Point(8, 56);
		this.primaryPasswordLabel.Name = "czz";
		this.primaryPasswordLabel.TabIndex = 0;
		this.primaryPasswordLabel.Text = "Password:";
		this.primaryPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.primaryPasswordLabel.Visible = false;
		// 
		// xTextPassword
		// 
		this.primaryPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.primaryPasswordTextBox.Location = new System.Drawing.Point(104, 56);
		this.primaryPasswordTextBox.Name = "czr";
		this.primaryPasswordTextBox.PasswordChar = '*';
		this.primaryPasswordTextBox.Size = new System.Drawing.Size(280, 20);
		this.primaryPasswordTextBox.TabIndex = 1;
		this.primaryPasswordTextBox.Text = "";
		this.primaryPasswordTextBox.Visible = false;
		// 
		// xLabelLogin
		// 
		this.secondaryPasswordLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.secondaryPasswordLabel.Location = new System.Drawing.Point(8, 80);
		this.secondaryPasswordLabel.Name = "czs";
		this.secondaryPasswordLabel.Size = new System.Drawing.Size(88, 23);
		this.secondaryPasswordLabel.TabIndex = 2;
		this.secondaryPasswordLabel.Text = "Login ID:";
		this.secondaryPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// xTextLogin
		// 
		this.secondaryPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.secondaryPasswordTextBox.Location = new System.Drawing.Point(104, 80);
		this.secondaryPasswordTextBox.Name = "czt";
		this.secondaryPasswordTextBox.PasswordChar = '*';
		this.secondaryPasswordTextBox.Size = new System.Drawing.Size(280, 20);
		this.secondaryPasswordTextBox.TabIndex = 3;
		this.secondaryPasswordTextBox.Text = "";
		// 
		// xLabelPasswordConfirm
		// 
		this.confirmPasswordLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.confirmPasswordLabel.Location = new System.Drawing.Point(8, 112);
		this.confirmPasswordLabel.Name = "czu";
		this.confirmPasswordLabel.Size = new System.Drawing.Size(104, 23);
		this.confirmPasswordLabel.TabIndex = 4;
		this.confirmPasswordLabel.Text = "Confirm Password:";
		this.confirmPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// xTextPasswordConfirm
		// 
		this.confirmPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.confirmPasswordTextBox.Location = new System.Drawing.Point(104, 112);
		this.confirmPasswordTextBox.Name = "czv";
		this.confirmPasswordTextBox.PasswordChar = '*';
		this.confirmPasswordTextBox.Size = new System.Drawing.Size(280, 20);
		this.confirmPasswordTextBox.TabIndex = 5;
		this.confirmPasswordTextBox.Text = "";
		// 
		// xButtonOK
		// 
		this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.okButton.Location = new System.Drawing.Point(24, 192);
		this.okButton.Name = "czw";
		this.okButton.Size = new System.Drawing.Size(96, 23);
		this.okButton.TabIndex = 8;
		this.okButton.Text = "OK";
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// xButtonSend
		// 
		this.sendButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.sendButton.Location = new System.Drawing.Point(136, 192);
		this.sendButton.Name = "czx";
		this.sendButton.Size = new System.Drawing.Size(120, 23);
		this.sendButton.TabIndex = 9;
		this.sendButton.Text = "Save && Send";
		this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
		// 
		// xButtonCancel
		// 
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(272, 192);
		this.cancelButton.Name = "czy";
		this.cancelButton.TabIndex = 10;
		this.cancelButton.Text = "Cancel";
		// 
		// xLabelDescription
		// 
		this.noteLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.noteLabel.Location = new System.Drawing.Point(8, 144);
		this.noteLabel.Name = "daa";
		this.noteLabel.Size = new System.Drawing.Size(336, 23);
		this.noteLabel.TabIndex = 6;
		this.noteLabel.Text = "Reward notifications can be sent via Achieve! mail or sent via Outlook ActiveSync" +
			" \r\nto a mobile device.  ";
		// 
		// xTextDescription
		// 
		this.noteTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.noteTextBox.Location = new System.Drawing.Point(8, 160);
		this.noteTextBox.Name = "dab";
		this.noteTextBox.Size = new System.Drawing.Size(376, 20);
		this.noteTextBox.TabIndex = 7;
		this.noteTextBox.Text = "";
		// 
		// xLabelTitle
		// 
		this.titleLabel.Location = new System.Drawing.Point(8, 8);
		this.titleLabel.Name = "dac";
		this.titleLabel.Size = new System.Drawing.Size(376, 40);
		this.titleLabel.TabIndex = 11;
		this.titleLabel.Text = "Creates a new reward for your team. This reward will be encrypted and shared when" +
			" you close the map to immediately update the server, or the next time you save y" +
			"our map if you are currently prevented from saving to the common map.";
		// 
		// dc
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(394, 221);
		this.Controls.Add(this.noteTextBox);
		this.Controls.Add(this.confirmPasswordTextBox);
		this.Controls.Add(this.secondaryPasswordTextBox);
		this.Controls.Add(this.primaryPasswordTextBox);
		this.Controls.Add(this.noteLabel);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.sendButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.confirmPasswordLabel);
		this.Controls.Add(this.secondaryPasswordLabel);
		this.Controls.Add(this.primaryPasswordLabel);
		this.Controls.Add(this.titleLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "dc";
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Share Reward";
		this.ResumeLayout(false);

	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// OK keeps the passwords without sending; Accepted stays as it is.
		DialogResult = System.Windows.Forms.DialogResult.OK;
	}

	private void sendButton_Click(object sender, EventArgs e)
	{
		// Accepted is set before DialogResult, because setting DialogResult closes a modal dialog
		// and callers read Accepted afterwards.
		accepted = true;
		DialogResult = System.Windows.Forms.DialogResult.OK;
	}
}
