/*
 * Modal dialog that shows caller-supplied conflict details and lets the user pick one of three
 * resolutions and tick a checkbox. The caller sets DetailsText before showing it, then reads
 * ConflictResolution and IsConfirmChecked once it closes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using Dalriza.Achieve.Outlook;

public class SyncOptionsForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label lbl;
    private System.Windows.Forms.TextBox pnlConflictDetails;
    private System.Windows.Forms.Label lbl2;
	private System.Windows.Forms.RadioButton optAchieve;
	private System.Windows.Forms.RadioButton optOutlook;
	private System.Windows.Forms.RadioButton optFlag;
	private UltraCheckEditor chkReset;
	
	/// <summary>
	/// Has DialogResult OK and is the AcceptButton, so a click or Enter closes the dialog with OK.
	/// </summary>
	private UltraButton btnOk;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

    public SyncOptionsForm()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

	public OutlookSyncConflictResolution ConflictResolution
	{
		get
		{
			// optAchieve starts checked, so an untouched dialog yields UseAchievePlannerData.
			if( optAchieve.Checked ) return OutlookSyncConflictResolution.UseAchievePlannerData;
			if( optOutlook.Checked ) return OutlookSyncConflictResolution.UseOutlookData;

			// Reached when neither earlier button is checked, such as when optFlag is selected.
			return OutlookSyncConflictResolution.FlagAndIgnore;
		}
	}

	public bool IsConfirmChecked
	{
		get{ return chkReset.Checked; }
	}

	public string DetailsText
	{
		// Write-only and shown in a read-only box, so set it before the dialog is displayed.
		set{ pnlConflictDetails.Text = value;}
	}


	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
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
		this.pnlConflictDetails = new System.Windows.Forms.TextBox();
		this.lbl2 = new System.Windows.Forms.Label();
		this.optAchieve = new System.Windows.Forms.RadioButton();
		this.optOutlook = new System.Windows.Forms.RadioButton();
		this.optFlag = new System.Windows.Forms.RadioButton();
		this.chkReset = new UltraCheckEditor();
		this.btnOk = new UltraButton();
		this.SuspendLayout();
		// 
		// lbl
		// 
		this.lbl.Anchor = 
			System.Windows.Forms.AnchorStyles.Top |
			System.Windows.Forms.AnchorStyles.Left | 
			System.Windows.Forms.AnchorStyles.Right;
		this.lbl.Location = new System.Drawing.Point(8, 8);
		this.lbl.Name = StringDecoder.Decode("ᓖᒲᓗᓝᓛᓘᒵᓊᓋᓎᓕ");
		this.lbl.Size = new System.Drawing.Size(432, 23);
		this.lbl.TabIndex = 0;
		this.lbl.Text = StringDecoder.Decode("ᒽᓑᓎᓛᓎᒉᓠᓊᓜᒉᓊᒉᓌᓘᓗᓏᓕᓒᓌᓝᒉᓍᓞᓛᓒᓗᓐᒉᒸᓞᓝᓕᓘᓘᓔᒉᓜᓢᓗᓌᒉᓘᓏᒉᓝᓑᓎᒉᓏᓘᓕᓕᓘᓠᓒᓗᓐᒉᓒᓝᓎᓖᓜᒣ");
		// 
		// pnlConflictDetails
		// 
		this.pnlConflictDetails.Anchor = 
			System.Windows.Forms.AnchorStyles.Top |
			System.Windows.Forms.AnchorStyles.Left | 
			System.Windows.Forms.AnchorStyles.Right;
		this.pnlConflictDetails.Location = new System.Drawing.Point(8, 24);
		this.pnlConflictDetails.Multiline = true;
		this.pnlConflictDetails.Name = StringDecoder.Decode("ᓖᒲᓝᓎᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.pnlConflictDetails.ReadOnly = true;
		this.pnlConflictDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		this.pnlConflictDetails.Size = new System.Drawing.Size(432, 136);
		this.pnlConflictDetails.TabIndex = 1;
		this.pnlConflictDetails.Text = "";
		// 
		// lbl2
		// 
		this.lbl2.Location = new System.Drawing.Point(8, 168);
		this.lbl2.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.lbl2.Size = new System.Drawing.Size(216, 23);
		this.lbl2.TabIndex = 2;
		this.lbl2.Text = StringDecoder.Decode("ᒱᓘᓠᒉᓠᓘᓞᓕᓍᒉᓢᓘᓞᒉᓕᓒᓔᓎᒉᓝᓘᒉᓑᓊᓗᓍᓕᓎᒉᓝᓑᓒᓜᒉᓌᓘᓗᓏᓕᓒᓌᓝᒨ");
		// 
		// optAchieve
		// 
		this.optAchieve.Checked = true;
		this.optAchieve.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.optAchieve.Location = new System.Drawing.Point(8, 192);
		this.optAchieve.Name = StringDecoder.Decode("ᓖᒾᓜᓎᒪᒹᒭᓊᓝᓊᒻᓊᓍᓒᓘ");
		this.optAchieve.Size = new System.Drawing.Size(304, 24);
		this.optAchieve.TabIndex = 3;
		this.optAchieve.TabStop = true;
		this.optAchieve.Text = StringDecoder.Decode("ᒾᓜᓎᒉᒏᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒭᓊᓝᓊ");
		// 
		// optOutlook
		// 
		this.optOutlook.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.optOutlook.Location = new System.Drawing.Point(8, 216);
		this.optOutlook.Name = StringDecoder.Decode("ᓖᒾᓜᓎᒸᓞᓝᓕᓘᓘᓔᒭᓊᓝᓊᒻᓊᓍᓒᓘ");
		this.optOutlook.Size = new System.Drawing.Size(304, 24);
		this.optOutlook.TabIndex = 4;
		this.optOutlook.Text = StringDecoder.Decode("ᒾᓜᓎᒉᒏᒸᓞᓝᓕᓘᓘᓔᒉᒭᓊᓝᓊ");
		// 
		// optFlag
		// 
		this.optFlag.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.optFlag.Location = new System.Drawing.Point(8, 240);
		this.optFlag.Name = StringDecoder.Decode("ᓖᒯᓕᓊᓐᒪᓗᓍᒲᓐᓗᓘᓛᓎᒻᓊᓍᓒᓘ");
		this.optFlag.Size = new System.Drawing.Size(304, 24);
		this.optFlag.TabIndex = 5;
		this.optFlag.Text = StringDecoder.Decode("ᒯᓕᓊᓐᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒲᓝᓎᓖᒉᓊᓗᓍᒉᒵᓎᓊᓟᓎᒉᒲᓝᓎᓖᓜᒉᒾᓗᓌᓑᓊᓗᓐᓎᓍ");
		// 
		// chkReset
		// 
		this.chkReset.Location = new System.Drawing.Point(8, 280);
		this.chkReset.Name = StringDecoder.Decode("ᓖᒪᓞᓝᓘᒪᓙᓙᓕᓢᒫᓘᓡ");
		this.chkReset.Size = new System.Drawing.Size(296, 20);
		this.chkReset.TabIndex = 6;
        this.chkReset.Text = StringDecoder.Decode("ᒏᒪᓞᓝᓘᓖᓊᓝᓒᓌᓊᓕᓕᓢᒉᓊᓙᓙᓕᓢᒉᓜᓎᓕᓎᓌᓝᓒᓘᓗᒉᓝᓘᒉᓏᓞᓝᓞᓛᓎᒉᓜᓢᓗᓌᒉᓌᓘᓗᓏᓕᓒᓌᓝᓜ");
		chkReset.UseMnemonics = true;
	
		// 
		// btnOk
		// 
		this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnOk.Location = new System.Drawing.Point(184, 312);
		this.btnOk.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.btnOk.TabIndex = 7;
		this.btnOk.Text = StringDecoder.Decode("ᒸᒴ");
		// 
		// SyncOptionsForm
		// 
		this.AcceptButton = this.btnOk;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(448, 339);
		this.Controls.Add(this.btnOk );
		this.Controls.Add(this.chkReset );
		this.Controls.Add(this.optFlag );
		this.Controls.Add(this.optOutlook );
		this.Controls.Add(this.optAchieve );
		this.Controls.Add(this.lbl2 );
		this.Controls.Add(this.pnlConflictDetails );
		this.Controls.Add(this.lbl );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
        this.Name = StringDecoder.Decode("ᒶᓊᓗᓞᓊᓕᒬᓘᓗᓏᓕᓒᓌᓝᒻᓎᓜᓘᓕᓞᓝᓒᓘᓗᒭᓒᓊᓕᓘᓐ");
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓘᓘᓔᒉᒼᓢᓗᓌᒉᒬᓘᓗᓏᓕᓒᓌᓝ");
		this.ResumeLayout(false);

	}
	#endregion
}
