/*
 * A modal prompt takes a password in a masked text box and offers OK, Cancel and a help button
 * that can be hidden. The constructor keeps the label's designer text as a template.
 * SetFileMessage fills a placeholder in that template with the bare file name, while SetMessage
 * replaces the whole label text. Callers read Password after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

public class PasswordPromptForm : Form {
	private Label messageLabel;
	private TextBox passwordTextBox;
	private Infragistics.Win.Misc.UltraButton okButton;
	private Infragistics.Win.Misc.UltraButton cancelButton;
	private Infragistics.Win.Misc.UltraButton helpButton;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private Container components = null;
	private string messageTemplate;
	private string helpTopic;

	public PasswordPromptForm() {
		InitializeComponent();

		// Taken before any SetMessage call, so later SetFileMessage calls still find the
		// placeholder after the label text has been replaced.
		messageTemplate = messageLabel.Text;
		this.Text = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒹᓊᓜᓜᓠᓘᓛᓍ"), AchieveApplication.GetApplication().ProductTitle);
	}

	public void SetFileMessage(string filename) {
		string displayName = messageTemplate.Replace(StringDecoder.Decode("ᓈᓈᒯᒲᒵᒮᒷᒪᒶᒮᓈᓈ"), System.IO.Path.GetFileName(filename));
		messageLabel.Text = displayName;	
	}

	public void SetHelpVisible(bool show) {
		helpButton.Visible = show;

	}

	public void SetMessage(string message) {
		messageLabel.Text = message;
	}
	
	protected override void Dispose( bool disposing ) {
		if( disposing && components != null)
			components.Dispose();

		base.Dispose(disposing);
	}

	public string Password {
		get {
			return passwordTextBox.Text;
		}
	}

	public string HelpTopic {
		get { return helpTopic; }
		set { helpTopic = value; }
	}

	public string CancelText {
		get {
			return cancelButton.Text;
		}
		set {
			cancelButton.Text = value;
		}
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PasswordPromptForm));
		this.messageLabel = new System.Windows.Forms.Label();
		this.passwordTextBox = new System.Windows.Forms.TextBox();
		this.okButton = new Infragistics.Win.Misc.UltraButton();
		this.cancelButton = new Infragistics.Win.Misc.UltraButton();
		this.helpButton = new Infragistics.Win.Misc.UltraButton();
		this.SuspendLayout();
		this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.messageLabel.Location = new System.Drawing.Point(8, 8);
		this.messageLabel.Name = StringDecoder.Decode("ᓖᒹᓊᓜᓜᓠᓘᓛᓍᒵᓊᓋᓎᓕ");
		this.messageLabel.Size = new System.Drawing.Size(328, 40);
		this.messageLabel.TabIndex = 0;
		this.messageLabel.Text = StringDecoder.Decode("ᒮᓗᓝᓎᓛᒉᓙᓊᓜᓜᓠᓘᓛᓍᒉᓝᓘᒉᓘᓙᓎᓗᒉᓏᓒᓕᓎᒉᓈᓈᒯᒲᒵᒮᒷᒪᒶᒮᓈᓈ");
		this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.passwordTextBox.Location = new System.Drawing.Point(8, 48);
		this.passwordTextBox.Name = StringDecoder.Decode("ᓖᒹᓊᓜᓜᓠᓘᓛᓍᒮᓍᓒᓝᓘᓛ");
		this.passwordTextBox.PasswordChar = '*';
		this.passwordTextBox.Size = new System.Drawing.Size(328, 20);
		this.passwordTextBox.TabIndex = 1;
		this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(184, 80);
		this.okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.okButton.Size = new System.Drawing.Size(64, 23);
		this.okButton.TabIndex = 3;
		this.okButton.Text = StringDecoder.Decode("ᒸᒴ");
		this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(256, 80);
		this.cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 4;
		this.cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		this.helpButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.helpButton.Location = new System.Drawing.Point(8, 80);
		this.helpButton.Name = StringDecoder.Decode("ᓖᒻᓎᓖᓒᓗᓍᓎᓛᒫᓞᓝᓝᓘᓗ");
		this.helpButton.Size = new System.Drawing.Size(75, 23);
		this.helpButton.TabIndex = 2;
		this.helpButton.Text = StringDecoder.Decode("ᒏᒻᓎᓖᓒᓗᓍᓎᓛᒗᒗᒗ");
		this.helpButton.Click += new System.EventHandler(this.OnHelpButtonClick);
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(338, 109);
		this.Controls.Add(this.helpButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.passwordTextBox);
		this.Controls.Add(this.messageLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Icon = (System.Drawing.Icon)resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringDecoder.Decode("ᒰᓎᓝᒹᓊᓜᓜᓠᓘᓛᓍᒭᓒᓊᓕᓘᓐ");
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓊᓜᓜᓠᓘᓛᓍ");
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion

	/// <summary>
	/// Passes whatever HelpTopic holds, which is null unless a caller set it.
	/// </summary>
	private void OnHelpButtonClick(object sender, EventArgs e) {
		ModelApplication.Instance.ShowApplicationHelp(helpTopic);
	}
}
