/*
 * Shows a fixed-size, centered modal prompt with a text label and three buttons whose DialogResult
 * values close the form and tell the caller which choice was made. A fourth button opens a help
 * page without closing anything. Every visible text and control name is produced by
 * StringDecoder.Decode while InitializeComponent runs in the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using Dalriza.Achieve.Outlook;

/// <summary>
/// Modal prompt whose result encodes the choice: Yes from btnSync, Cancel from btnAbort or Escape,
/// No from btnContinue; Enter maps to Yes.
/// </summary>
public class SyncPromptForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label lbl;
	
	private UltraButton btnSync;
	private UltraButton btnAbort;
	private UltraButton btnContinue;
	private UltraButton btnHelp;
	
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public SyncPromptForm()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			// components is never assigned in this class, so this check keeps Dispose from calling
			// through null.
			if (components != null) 
			{
				components.Dispose();
			}
		}
		// Runs whether or not disposing is true, so the base Form always releases its own window
		// handle and child controls.
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.lbl = new System.Windows.Forms.Label();
		this.btnSync = new UltraButton();
		this.btnAbort = new UltraButton(); 
		this.btnContinue = new UltraButton(); 
		this.btnHelp = new UltraButton(); 
		this.SuspendLayout();
		// 
		// lbl
		// 
		this.lbl.Anchor = 
			System.Windows.Forms.AnchorStyles.Top |
			System.Windows.Forms.AnchorStyles.Left | 
			System.Windows.Forms.AnchorStyles.Right;
		this.lbl.Location = new System.Drawing.Point(8, 8);
		this.lbl.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.lbl.Size = new System.Drawing.Size(568, 112);
		this.lbl.TabIndex = 0;
		this.lbl.Text = StringDecoder.Decode("ᒪᒉᓙᓛᓘᓋᓕᓎᓖᒉᓠᓒᓝᓑᒉᓝᓑᓎᒉᒸᓞᓝᓕᓘᓘᓔᒉᓜᓢᓗᓌᒉᓒᓗᒉᓙᓊᓜᓝᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᓛᓎᓕᓎᓊᓜᓎᓜᒉᓌᓊᓗᒉᓌᓊᓞᓜᓎᒉᓍᓞᓙᓕᓒᓌᓊᓝᓒᓘᓗᒉᓘᓏᒉᓋᓕᓊᓗᓔᒉᓕᓒᓗᓎᓜᒉᓛᓎᓜᓞᓕᓝᓒᓗᓐᒉᓒᓗᒉᓟᓎᓛᓢᒉᓕᓊᓛᓐᓎᒉᓗᓘᓝᓎᓜᒉᒑᓠᓒᓝᓑᒉᒚᒙᒙᒙᓜᒉᓘᓏᒉᓋᓕᓊᓗᓔᒉᓕᓒᓗᓎᓜᒒᒉᓝᓑᓊᓝᒉᓜᓕᓘᓠᒉᓍᓘᓠᓗᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒐᓜᒉᓙᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒗᑳᑳᒲᓝᒉᓊᓙᓙᓎᓊᓛᓜᒉᓝᓑᓊᓝᒉᓢᓘᓞᓛᒉᓍᓊᓝᓊᒉᓏᓒᓕᓎᒉᓖᓊᓢᒉᓑᓊᓟᓎᒉᓝᓑᓒᓜᒉᓝᓢᓙᓎᒉᓘᓏᒉᒷᓘᓝᓎᒑᓜᒒᒗᑳᑳᒽᓑᓒᓜᒉᓞᓝᓒᓕᓒᓝᓢᒉᓌᓊᓗᒉᓑᓎᓕᓙᒉᓢᓘᓞᒉᓌᓕᓎᓊᓗᒉᓞᓙᒉᓝᓑᓎᒉᓗᓘᓝᓎᓜᒉᓊᓗᓍᒉᓛᓎᓖᓘᓟᓎᒉᓝᓑᓎᒉᓍᓞᓙᓕᓒᓌᓊᓝᓎᒉᓋᓕᓊᓗᓔᒉᓕᓒᓗᓎᓜᒗᑳᑳᓀᓘᓞᓕᓍᒉᓢᓘᓞᒉᓕᓒᓔᓎᒉᓝᓘᒉᓛᓞᓗᒉᓝᓑᓎᒉᓌᓕᓎᓊᓗᓞᓙᒉᓞᓝᓒᓕᓒᓝᓢᒉᓗᓘᓠᒨ");
	
		// 
		// btnSync
		// 
		this.btnSync.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		btnSync.DialogResult = System.Windows.Forms.DialogResult.Yes;
		this.btnSync.Location = new System.Drawing.Point(24, 128);
		this.btnSync.Name = StringDecoder.Decode("ᓖᓂᓎᓜᒫᓞᓝᓝᓘᓗ");
		this.btnSync.Size = new System.Drawing.Size(152, 23);
		this.btnSync.TabIndex = 1;
		this.btnSync.Text = StringDecoder.Decode("ᒏᓂᓎᓜᒉᒖᒉᒻᓞᓗᒉᒬᓕᓎᓊᓗᓞᓙᒉᒷᓘᓠ");
		// 
		// btnAbort
		// 
		this.btnAbort.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnAbort.Location = new System.Drawing.Point(216, 128);
		this.btnAbort.Name = StringDecoder.Decode("ᓖᒷᓘᒵᓊᓝᓎᓛᒫᓞᓝᓝᓘᓗ");
		this.btnAbort.Size = new System.Drawing.Size(152, 23);
		this.btnAbort.TabIndex = 2;
		this.btnAbort.Text = StringDecoder.Decode("ᒏᒷᓘᒉᒖᒉᒻᓞᓗᒉᒬᓕᓎᓊᓗᓞᓙᒉᒵᓊᓝᓎᓛ");
		// 
		// btnContinue
		// 
		this.btnContinue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		btnContinue.DialogResult = System.Windows.Forms.DialogResult.No;
		this.btnContinue.Location = new System.Drawing.Point(408, 128);
		this.btnContinue.Name = StringDecoder.Decode("ᓖᒷᓘᒷᓘᓝᒪᓐᓊᓒᓗᒫᓞᓝᓝᓘᓗ");
		this.btnContinue.Size = new System.Drawing.Size(152, 23);
		this.btnContinue.TabIndex = 3;
		this.btnContinue.Text = StringDecoder.Decode("ᒷᓘᒉᒖᒉᒭᓘᓗᒐᓝᒉᒽᓎᓕᓕᒉᒶᓎᒉᒪᓐᓊᓒᓗ");
		// 
		// btnHelp
		// 
		this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.btnHelp.Location = new System.Drawing.Point(216, 160);
		this.btnHelp.Name = StringDecoder.Decode("ᓖᒵᓎᓊᓛᓗᒶᓘᓛᓎᒫᓞᓝᓝᓘᓗ");
		this.btnHelp.Size = new System.Drawing.Size(152, 23);
		this.btnHelp.TabIndex = 4;
		this.btnHelp.Text = StringDecoder.Decode("ᒏᒵᓎᓊᓛᓗᒉᒶᓘᓛᓎᒗᒗᒗ");
		btnHelp.Click += new EventHandler(btnHelp_Click);
		// 
		// SyncPromptForm
		// 
		this.AcceptButton = this.btnSync;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.btnAbort;
		this.ClientSize = new System.Drawing.Size(584, 196);
		this.Controls.Add(this.btnSync );
		this.Controls.Add(this.lbl );
		this.Controls.Add(this.btnAbort );
		this.Controls.Add(this.btnContinue );
		this.Controls.Add(this.btnHelp );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringDecoder.Decode("ᒷᓘᓝᓎᒼᓙᓊᓌᓎᒭᓞᓙᓕᓒᓌᓊᓝᓒᓘᓗᒷᓘᓝᓒᓏᓒᓌᓊᓝᓒᓘᓗᒭᓒᓊᓕᓘᓐ");
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓘᓘᓔᒉᒼᓢᓗᓌᒉᒖᒉᒭᓞᓙᓕᓒᓌᓊᓝᓎᒉᒫᓕᓊᓗᓔᒉᒵᓒᓗᓎᓜᒉᒲᓗᒉᒷᓘᓝᓎᓜ");
		this.ResumeLayout(false);
	}
	#endregion


	/// <summary>
	/// Help does not close the dialog, since btnHelp has no DialogResult; the form stays open after
	/// the link is handed to DialogHelper.
	/// </summary>
	void btnHelp_Click(object sender, System.EventArgs e)
	{
		AppInfo.OpenUrl(StringDecoder.Decode("ᓑᓝᓝᓙᒣᒘᒘᓠᓠᓠᒗᓎᓏᓏᓎᓡᓒᓜᒗᓌᓘᓖᒘᓊᓌᓑᓒᓎᓟᓎᒘᓜᓞᓙᓙᓘᓛᓝᒘᒷᓘᓝᓎᒵᓒᓗᓎᒭᓞᓙᓕᓒᓌᓊᓝᓒᓘᓗᒘ"));
	}
}
