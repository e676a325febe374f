/*
 * A fixed-size dialog, centered on its parent, offers two radio options with the first
 * pre-checked; Enter and Escape trigger OK and Cancel, and callers read IsFirstOptionChecked for
 * the choice.
 */
using System.Windows.Forms;

public class ChoiceDialog: Form
{
  private RadioButton radioCreateInvoice;
  private RadioButton radioCreateCheckDraw;
  private Label label1;
  private Button btnOk;
  private Button btnCancel;
  private System.ComponentModel.Container components = null;

        public ChoiceDialog()
  {
    InitializeComponent();
  }

  protected override bool ProcessDialogKey(Keys keyData) 
  {
    // DialogKeyHelper gets the first pass at the key; only a key it leaves unprocessed falls back
    // to Form's default dialog-key handling.
    bool  processed = DialogKeyHelper.ProcessDialogKey(this, keyData);
    if (!processed)
      return base.ProcessDialogKey (keyData);
    return processed;
  }

  protected override void Dispose( bool disposing )
  {
    if( disposing && components != null )
      components.Dispose();
    base.Dispose( disposing );
  }

  public bool IsFirstOptionChecked
        {
        get
        {
        return radioCreateInvoice.Checked;
        }
        }
#region Windows Form Designer generated code
  private void InitializeComponent()
  {
      this.radioCreateInvoice = new System.Windows.Forms.RadioButton();
      this.radioCreateCheckDraw = new System.Windows.Forms.RadioButton();
      this.label1 = new System.Windows.Forms.Label();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // radioCreateInvoice
      // 
      this.radioCreateInvoice.Checked = true;
      this.radioCreateInvoice.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioCreateInvoice.Location = new System.Drawing.Point(8, 40);
      this.radioCreateInvoice.Name = StringDecryptor.Decrypt("ᓖᒸᓌᓌᓞᓛᓛᓎᓗᓌᓎᒻᓊᓍᓒᓘ");
      this.radioCreateInvoice.Size = new System.Drawing.Size(136, 24);
      this.radioCreateInvoice.TabIndex = 0;
      this.radioCreateInvoice.TabStop = true;
      this.radioCreateInvoice.Text = StringDecryptor.Decrypt("ᒸᓙᓎᓗᒉᓝᓑᓒᓜᒉᓘᓌᓞᓛᓛᓎᓗᓌᓎᒗ");
      // 
      // radioCreateCheckDraw
      // 
      this.radioCreateCheckDraw.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioCreateCheckDraw.Location = new System.Drawing.Point(8, 64);
      this.radioCreateCheckDraw.Name = StringDecryptor.Decrypt("ᓖᒼᓎᓛᓒᓎᓜᒻᓊᓍᓒᓘ");
      this.radioCreateCheckDraw.Size = new System.Drawing.Size(136, 24);
      this.radioCreateCheckDraw.TabIndex = 1;
      this.radioCreateCheckDraw.Text = StringDecryptor.Decrypt("ᒸᓙᓎᓗᒉᓝᓑᓎᒉᓜᓎᓛᓒᓎᓜᒗ");
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒚ");
      this.label1.Size = new System.Drawing.Size(288, 32);
      this.label1.TabIndex = 2;
      this.label1.Text = StringDecryptor.Decrypt("ᒭᓘᒉᓢᓘᓞᒉᓠᓊᓗᓝᒉᓝᓘᒉᓎᓍᓒᓝᒉᓊᓕᓕᒉᓒᓗᓜᓝᓊᓗᓌᓎᓜᒉᓘᓏᒉᓝᓑᓎᒉᓛᓎᓌᓞᓛᓛᓒᓗᓐᒉᓒᓝᓎᓖᒕᒉᓘᓛᒉᓓᓞᓜᓝᒉᓝᓑᓎᒉᓜᓎᓕᓎᓌᓝᓎᓍᒉᓘᓌᓌᓞᓛᓛᓎᓗᓌᓎᒨ");
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnOk.Location = new System.Drawing.Point(64, 104);
      this.btnOk.Name = StringDecryptor.Decrypt("ᓖᒸᓔᒫᓞᓝᓝᓘᓗ");
      this.btnOk.TabIndex = 3;
      this.btnOk.Text = StringDecryptor.Decrypt("ᒏᒸᒴ");
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnCancel.Location = new System.Drawing.Point(152, 104);
      this.btnCancel.Name = StringDecryptor.Decrypt("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = StringDecryptor.Decrypt("ᒏᒬᓊᓗᓌᓎᓕ");
      // 
      // ChoiceDialog
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(298, 133);
      this.ControlBox = false;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.radioCreateCheckDraw);
      this.Controls.Add(this.radioCreateInvoice);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = StringDecryptor.Decrypt("ᒻᓎᓌᓞᓛᓛᓎᓗᓝᒲᓝᓎᓖᒸᓙᓎᓗᒭᓒᓊᓕᓘᓐ");
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = StringDecryptor.Decrypt("ᒸᓙᓎᓗᒉᒻᓎᓌᓞᓛᓛᓒᓗᓐᒉᒲᓝᓎᓖ");
      this.ResumeLayout(false);
  }
#endregion
}
