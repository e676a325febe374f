/*
 * A wizard page that shows a fixed message above two buttons and passes both actions to its host
 * through the DetailSyncEnabled member. Cancel sends the host back to its first step. Next asks
 * the host to save and closes it only when Save returns true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

// ------------------------------------------------------
// AppointmentWizardStep
// ------------------------------------------------------
public class AppointmentWizardStep : ResultAreaForm.ResultAreaPage {
	// ------------------------------------------------------
	// Fields
	// ------------------------------------------------------
	private System.Windows.Forms.Label messageLabel;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.Button nextButton;
	/// <summary>
	/// Stays null because InitializeComponent adds nothing to it, so the null check in Dispose is
	/// what keeps disposal from failing.
	/// </summary>
	private System.ComponentModel.Container components = null;

	// ------------------------------------------------------
	// Public Methods
	// ------------------------------------------------------
	public AppointmentWizardStep(){
		this.InitializeComponent();
	}

	// ------------------------------------------------------
	// Implementation
	// ------------------------------------------------------
	protected override void Dispose( bool disposing ){
		// Managed parts are released only on an explicit Dispose call, not from a finalizer.
		if (disposing){
			if (components != null){
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
	
	#region General Design
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent(){
		this.messageLabel = new System.Windows.Forms.Label();
		this.cancelButton = new System.Windows.Forms.Button();
		this.nextButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// messageLabel
		// 
		this.messageLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.messageLabel.Location = new System.Drawing.Point(8, 8);
		this.messageLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.messageLabel.Size = new System.Drawing.Size(400, 32);
		StatusBarHelper.SetStatusBarText(this.messageLabel, "");
		this.messageLabel.TabIndex = 0;
		this.messageLabel.Text = StringDecoder.Decode("ᒬᓘᓗᓐᓛᓊᓝᓞᓕᓊᓝᓒᓘᓗᓜᒊᒉᓂᓘᓞᒉᓑᓊᓟᓎᒉᓌᓘᓖᓙᓕᓎᓝᓎᓍᒉᓝᓑᓎᒉᓠᓒᓜᓑᒉᓋᓛᓊᓒᓗᓜᓝᓘᓛᓖᓒᓗᓐᒉᓠᓒᓣᓊᓛᓍᒗᒉᓂᓘᓞᒉᓖᓊᓢᒉᓋᓛᓊᓒᓗᓜᓝᓘᓛᓖᒉᓏᓘᓛᒉᓊᓗᓘᓝᓑᓎᓛᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊᒉᓘᓛᒉᓌᓕᓒᓌᓔᒉᒯᓒᓗᓒᓜᓑᒉᓝᓘᒉᓜᓊᓟᓎᒉᓌᓑᓊᓗᓐᓎᓜᒉᓊᓗᓍᒉᓎᓡᓒᓝᒗ");
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.cancelButton.Location = new System.Drawing.Point(64, 48);
		this.cancelButton.Name = StringDecoder.Decode("ᓖᒪᓗᓘᓝᓑᓎᓛᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒫᓞᓝᓝᓘᓗ");
		this.cancelButton.Size = new System.Drawing.Size(120, 23);
		StatusBarHelper.SetStatusBarText(this.cancelButton, "");
		this.cancelButton.TabIndex = 1;
		this.cancelButton.Text = StringDecoder.Decode("ᒏᒪᓗᓘᓝᓑᓎᓛᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊ");
		this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
		// 
		// nextButton
		// 
		this.nextButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.nextButton.Location = new System.Drawing.Point(208, 48);
		this.nextButton.Name = StringDecoder.Decode("ᓖᒯᓒᓗᓒᓜᓑᓎᓍᒫᓞᓝᓝᓘᓗ");
		StatusBarHelper.SetStatusBarText(this.nextButton, "");
		this.nextButton.TabIndex = 2;
		this.nextButton.Text = StringDecoder.Decode("ᒏᒯᓒᓗᓒᓜᓑ");
		this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
		// 
		// AppointmentWizardStep
		// 
		this.Controls.Add(this.nextButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.messageLabel);
		this.Name = StringDecoder.Decode("ᓀᒫᓃᒯᓒᓗᓊᓕᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(416, 184);
		StatusBarHelper.SetStatusBarText(this, "");
		this.ResumeLayout(false);
	}
	#endregion
	#endregion

	#region Events
	private void cancelButton_Click(object sender, System.EventArgs e){
		// Cancel goes back to the first step instead of closing, so the user can pick other
		// channels.
		this.DetailSyncEnabled.GoToStep1();
	}

	/// <summary>
	/// Wired to the Next button's Click event in InitializeComponent.
	/// </summary>
	private void nextButton_Click(object sender, System.EventArgs e) {
		// Close only after a successful save; when the save fails the page stays open.
		if (this.DetailSyncEnabled.Save()){
			this.DetailSyncEnabled.Close();
		}
	}
	#endregion
}
