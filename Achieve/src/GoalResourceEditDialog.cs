/*
 * Modal dialog that edits the title, description and type of one goal resource copy. LoadGoal
 * copies the values into the controls and SaveGoal writes them back. The dialog keeps no reference
 * to the copy between those calls, so the copy changes only when the caller passes it to SaveGoal.
 * The OK and Cancel buttons are the form's accept and cancel buttons and set its DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dalriza.Achieve.DGP;

using Infragistics.Win.Misc;

public class GoalResourceEditDialog : DialogFormBase
{
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private MultilineTextEditor afDescription;
    private UltraButton btnCommit;
    private UltraButton btnCancel;
    private System.Windows.Forms.TextBox afTitle;
    private System.Windows.Forms.Label label3;
    private AutoCompleteCombo cmbType;
    private System.ComponentModel.Container components = null;

    public GoalResourceEditDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Fills the type list before selecting, since selection needs the items to be present.
    /// </summary>
    public void LoadGoal(GoalResourceCopy appointmentResource)
    {
        ComboLoader.FillEnum(cmbType, typeof(GoalResourceType));
        afTitle.Text = appointmentResource.Title;
        afDescription.Text = appointmentResource.Description;

        // The 0 is passed along with the type for the matching call.
        cmbType.SelectMatchingItem(appointmentResource.Type, 0);
    }
    /// <summary>
    /// Title and description are always copied; the type is kept as is unless cmbType.HasSelectedItem() is true.
    /// </summary>
    public void SaveGoal(GoalResourceCopy appointmentResource)
    {
        // Text is copied exactly as entered, including an empty string. No trimming or validation
        // happens here.
        appointmentResource.Title = afTitle.Text;
        appointmentResource.Description = afDescription.Text;

        if (cmbType.HasSelectedItem())
        {
            // The cast needs GetSelectedValue() to return a GoalResourceType value, which ComboLoader put in the
            // list when loading.
            appointmentResource.Type = (GoalResourceType)cmbType.GetSelectedValue();
        }
    }

    protected override string FormLayoutPrefPath
    {
        // The key is decoded on every read rather than kept in a field.
        get { return StringDecoder.Decode("ᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒰᓘᓊᓕᒻᓎᓜᓘᓞᓛᓌᓎᓜᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ"); }
    }

    /// <summary>
    /// Releases the designer's component container before the base form is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Components are released only on an explicit dispose. The base form is disposed in both
        // cases.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.afTitle = new System.Windows.Forms.TextBox();
        this.afDescription = new MultilineTextEditor();
        this.label2 = new System.Windows.Forms.Label();
        this.btnCommit = new Infragistics.Win.Misc.UltraButton();
        this.btnCancel = new Infragistics.Win.Misc.UltraButton();
        this.label3 = new System.Windows.Forms.Label();
        this.cmbType = new AutoCompleteCombo();
        ((System.ComponentModel.ISupportInitialize)(this.afDescription)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbType)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.label1.Size = new System.Drawing.Size(32, 23);
        this.label1.TabIndex = 0;
        this.label1.Text = StringDecoder.Decode("ᒏᒽᓒᓝᓕᓎᒣ");
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // afTitle
        // 
        this.afTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.afTitle.Location = new System.Drawing.Point(48, 8);
        this.afTitle.Name = StringDecoder.Decode("ᓖᒽᓒᓝᓕᓎᒮᓍᓒᓝᓘᓛ");
        this.afTitle.Size = new System.Drawing.Size(448, 20);
        this.afTitle.TabIndex = 1;
        this.afTitle.Text = "";
        // 
        // afDescription
        // 
        this.afDescription.AcceptsReturn = true;
        this.afDescription.AlwaysInEditMode = true;
        this.afDescription.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right);
        this.afDescription.Location = new System.Drawing.Point(8, 88);
        this.afDescription.Multiline = true;
        this.afDescription.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
        this.afDescription.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.afDescription.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.afDescription.Size = new System.Drawing.Size(488, 160);
        this.afDescription.TabIndex = 1;
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(8, 72);
        this.label2.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
        this.label2.TabIndex = 0;
        this.label2.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
        // 
        // btnCommit
        // 
        this.btnCommit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.btnCommit.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnCommit.Location = new System.Drawing.Point(164, 256);
        this.btnCommit.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
        this.btnCommit.TabIndex = 8;
        this.btnCommit.Text = StringDecoder.Decode("ᒏᒸᒴ");
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(268, 256);
        this.btnCancel.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
        this.btnCancel.TabIndex = 9;
        this.btnCancel.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(8, 40);
        this.label3.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
        this.label3.Size = new System.Drawing.Size(32, 23);
        this.label3.TabIndex = 5;
        this.label3.Text = StringDecoder.Decode("ᒽᒏᓢᓙᓎᒣ");
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // cmbType
        // 
        this.cmbType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        this.cmbType.Location = new System.Drawing.Point(48, 40);
        this.cmbType.Name = StringDecoder.Decode("ᓖᒽᓢᓙᓎᒮᓍᓒᓝᓘᓛ");
        this.cmbType.Size = new System.Drawing.Size(216, 21);
        this.cmbType.TabIndex = 6;
        // 
        // GoalResourceEditDialog
        // 
        this.AcceptButton = this.btnCommit;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(504, 283);
        this.Controls.Add(this.afDescription);
        this.Controls.Add(this.cmbType);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnCommit);
        this.Controls.Add(this.afTitle);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.label2);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(512, 320);
        this.Name = StringDecoder.Decode("ᒰᒲᒻᓎᓜᓘᓞᓛᓌᓎᒭᓒᓊᓕᓘᓐ");
        this.ShowInTaskbar = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒻᓎᓜᓘᓞᓛᓌᓎ");
        ((System.ComponentModel.ISupportInitialize)(this.afDescription)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbType)).EndInit();
        this.ResumeLayout(false);

    }
}
