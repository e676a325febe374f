/*
 * A fixed-size dialog shows a notice in a link label, with a confirmation check box and an OK
 * button. Only the part of the label text set by its link area is clickable, and clicking it opens
 * the support site through the application. OK is the accept button and closes the form with an OK
 * result. Callers read IsConfirmed after the dialog closes to learn whether the box was ticked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class NoticeDialog : System.Windows.Forms.Form {
	#region Custom Attributes
	// Onsite UI Member Fields
	// .......................
	private System.Windows.Forms.LinkLabel noticeLinkLabel;
	private System.Windows.Forms.CheckBox confirmCheckBox;
	private Infragistics.Win.Misc.UltraButton okButton;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
	#endregion

	/// <summary>
	/// Constructor
	/// </summary>
	public NoticeDialog() {
		InitializeComponent();
		
	}
	#region Dispose

	protected override void Dispose( bool disposing ) {
		// The container is released only on an explicit dispose, not during finalization.
		if( disposing && components != null){
			components.Dispose();
		}
		base.Dispose( disposing );
	}
	#endregion
	#region Custom Methods
	// Custom Methods
	// ..............
	/// <summary>
	/// Get if check box state is checked.
	/// </summary>
	/// <returns>Get if check box state is checked.</returns>
	public bool IsConfirmed {get { return confirmCheckBox.Checked ; } }
	#endregion
	#region Windows Form Designer generated code
	// Form Designer Code
	// ..................
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.noticeLinkLabel = new System.Windows.Forms.LinkLabel();
		this.confirmCheckBox = new System.Windows.Forms.CheckBox();
		this.okButton = new Infragistics.Win.Misc.UltraButton();
		this.SuspendLayout();
		this.noticeLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.noticeLinkLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒿᓎᓛᓍᓊᓗᓊ"), 9.818182F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.noticeLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(227, 31);
		this.noticeLinkLabel.Location = new System.Drawing.Point(8, 8);
		this.noticeLinkLabel.Name = StringDecoder.Decode("ᓖᒯᓎᓎᓍᓋᓊᓌᓔᒵᓊᓋᓎᓕ");
		this.noticeLinkLabel.Size = new System.Drawing.Size(594, 88);
		this.noticeLinkLabel.TabIndex = 0;
		this.noticeLinkLabel.TabStop = true;
		this.noticeLinkLabel.Text = StringDecoder.Decode("ᒷᓘᓠᒉᓝᓑᓊᓝᒉᓢᓘᓞᒐᓟᓎᒉᓋᓎᓎᓗᒉᓎᓟᓊᓕᓞᓊᓝᓒᓗᓐᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᓏᓘᓛᒉᓊᒉᓠᓑᓒᓕᓎᒕᒉᓠᓎᒉᓠᓊᓗᓝᒉᓝᓘᒉᓑᓎᓊᓛᒉᓏᓛᓘᓖᒉᓢᓘᓞᒊᒉᒉᓀᓎᒉᓠᓘᓞᓕᓍᒉᓊᓙᓙᓛᓎᓌᓒᓊᓝᓎᒉᓊᓗᓢᒉᓏᓎᓎᓍᓋᓊᓌᓔᒉᓢᓘᓞᒉᓌᓊᓗᒉᓐᓒᓟᓎᒉᓞᓜᒗᒉᒲᓝᒉᓠᓒᓕᓕᒉᓘᓗᓕᓢᒉᓝᓊᓔᓎᒉᓊᒉᓌᓘᓞᓙᓕᓎᒉᓘᓏᒉᓖᓒᓗᓞᓝᓎᓜᒕᒉᓓᓞᓜᓝᒉᓏᓒᓕᓕᒉᓘᓞᓝᒉᓊᒉᓜᓖᓊᓕᓕᒉᓜᓞᓛᓟᓎᓢᒉᓘᓗᓕᓒᓗᓎᒗᒉᒹᓕᓎᓊᓜᓎᒉᓟᓒᓜᓒᓝᒉᓠᓠᓠᒗᓎᓏᓏᓎᓡᓒᓜᒗᓌᓘᓖᒘᓊᓌᓑᓒᓎᓟᓎᒘᓜᓞᓛᓟᓎᓢᒘᒉᓝᓘᒉᓐᓎᓝᒉᓜᓝᓊᓛᓝᓎᓍᒗ");
		this.noticeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
		this.confirmCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.confirmCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.confirmCheckBox.Location = new System.Drawing.Point(8, 113);
		this.confirmCheckBox.Name = StringDecoder.Decode("ᓖᒭᓘᓗᓝᒼᓑᓘᓠᒽᓑᓒᓜᒪᓐᓊᓒᓗᒫᓘᓡ");
		this.confirmCheckBox.Size = new System.Drawing.Size(152, 24);
		this.confirmCheckBox.TabIndex = 1;
		this.confirmCheckBox.Text = StringDecoder.Decode("ᒏᒭᓘᓗᒐᓝᒉᒼᓑᓘᓠᒉᒽᓑᓒᓜᒉᒪᓐᓊᓒᓗ");
		this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(269, 113);
		this.okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.okButton.TabIndex = 2;
		this.okButton.Text = StringDecoder.Decode("ᒸᒴ");
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.BackColor = System.Drawing.SystemColors.Window;
		this.ClientSize = new System.Drawing.Size(610, 140);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.confirmCheckBox);
		this.Controls.Add(this.noticeLinkLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒯᓎᓎᓍᓋᓊᓌᓔᒻᓎᓚᓞᓎᓜᓝᒭᓒᓊᓕᓘᓐ");
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒯᓎᓎᓍᓋᓊᓌᓔ");
		this.ResumeLayout(false);

	}
	#endregion

	private void OnLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
		AchieveApplication.OpenSupportSite();
	}
}
