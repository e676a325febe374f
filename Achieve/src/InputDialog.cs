/*
 * Shows a fixed-size dialog with a prompt label, a text box and OK and Cancel buttons. The caller
 * sets the prompt and starting text, shows the form, and reads the entered text back; the buttons
 * set the form's DialogResult.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

public class InputDialog : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label messageLabel;

	private System.Windows.Forms.TextBox inputTextBox;

	private Infragistics.Win.Misc.UltraButton okButton;

	private Infragistics.Win.Misc.UltraButton cancelButton;

	private System.ComponentModel.Container components;

	public InputDialog()
	{
		this.InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	public string GetInputText()
	{
		return inputTextBox.Text;
	}

	public void SetInputText(string text)
	{
		inputTextBox.Text = text;
	}

	public string GetMessageText()
	{
		return messageLabel.Text;
	}

	public void SetMessageText(string text)
	{
		messageLabel.Text = text;
	}

	/// <summary>
	/// Setting AcceptButton and CancelButton makes Enter press OK and Escape press Cancel.
	/// </summary>
	private void InitializeComponent()
	{
		messageLabel = new System.Windows.Forms.Label();
		inputTextBox = new System.Windows.Forms.TextBox();
		okButton = new Infragistics.Win.Misc.UltraButton();
		cancelButton = new Infragistics.Win.Misc.UltraButton();
		base.SuspendLayout();
		messageLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		messageLabel.Location = new System.Drawing.Point(8, 8);
		messageLabel.Name = StringDecoder.Decode("ᓖᒲᓗᓜᓝᓛᓞᓌᓝᓒᓘᓗᒵᓊᓋᓎᓕ");
		messageLabel.Size = new System.Drawing.Size(480, 23);
		messageLabel.TabIndex = 0;
		messageLabel.Text = StringDecoder.Decode("ᒮᓗᓝᓎᓛᒉᓗᓊᓖᓎᒉᓏᓘᓛᒉᓗᓎᓠᒉᓒᓝᓎᓖᒣ");
		inputTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		inputTextBox.Location = new System.Drawing.Point(8, 24);
		inputTextBox.Name = StringDecoder.Decode("ᓖᒷᓊᓖᓎᒮᓍᓒᓝᓘᓛ");
		inputTextBox.Size = new System.Drawing.Size(486, 20);
		inputTextBox.TabIndex = 1;
		inputTextBox.Text = StringDecoder.Decode("");
		okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		okButton.Location = new System.Drawing.Point(159, 50);
		okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		okButton.TabIndex = 2;
		okButton.Text = StringDecoder.Decode("ᒸᒴ");
		cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(260, 50);
		cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		cancelButton.TabIndex = 3;
		cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		AcceptButton = okButton;
		AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(498, 77);
		Controls.Add(cancelButton);
		Controls.Add(okButton);
		Controls.Add(inputTextBox);
		Controls.Add(messageLabel);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringDecoder.Decode("ᒽᓊᓜᓔᒹᓛᓘᓓᓎᓌᓝᒷᓊᓖᓎᒭᓒᓊᓕᓘᓐ");
		ShowInTaskbar = true;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = StringDecoder.Decode("ᒷᓎᓠᒉᒲᓝᓎᓖ");
		base.ResumeLayout(performLayout: false);
	}
}
