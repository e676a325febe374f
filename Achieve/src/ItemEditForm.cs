/*
 * Edits an item's title, priority text, awarded flag, description and condition in a modal dialog.
 * LoadItem copies the object into the controls, the caller shows the dialog, and SaveItem copies
 * the controls back onto the same object. A Springer, created in the constructor after the
 * controls exist, resizes the description and condition panels inside the main panel as the window
 * size changes. The title row and the buttons follow their own anchors instead.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Common.Layout;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

public class ItemEditForm : DialogFormBase {

    private Label _lbl01;
    private Label _lbl02;
    private TextBox _txtPriorityText;
    private Panel _pnlMain;
    private Label _lbl04;
    private MultilineTextEditor _txtDescription;
    private Panel _pnlLCenter;
    private Label _lbl05;
    private UltraButton _btnOK;
    private UltraButton _btnCancel;
    private TextBox _txtTitle;
    private Panel _pnlRCenter;
    private MultilineTextEditor _txtCondition;
    private CheckBox _chkAwarded;
    private Dalriza.Common.Layout.Springer _layout;

    #region " Windows Form Designer generated code "

    private System.ComponentModel.Container components = null;

    public ItemEditForm() {
        //This call is required by the Windows Form Designer.
        this.InitializeComponent();

        //Add any initialization after the InitializeComponent() call
        _layout = new Dalriza.Common.Layout.Springer(components);
        // The layout is built after InitializeComponent because it needs the panels to exist and
        // hands them to components, so the Dispose override disposes it along with the form.
        _layout.Orientation = SpringerOrientation.Horizontal;
        _layout.AddFixedControl(_pnlMain);
        // The two text panels get equal weight 1.0, so extra height is split evenly between
        // description and condition; _pnlMain is added with no weight.
        _layout.AddControl(_pnlRCenter, 1.0f);
        _layout.AddControl(_pnlLCenter, 1.0f);
    }

    #endregion

    /// <summary>
    /// Fills the controls from the item; no null check, so the argument must not be null.
    /// </summary>
    public void LoadItem(MetricTrackingGroup activity) {
        // LoadItem and SaveItem touch the same five controls, so loading and then saving with no
        // edits writes the shown values back onto the object.
        _txtTitle.Text = activity.Title;
        _txtPriorityText.Text = activity.PriorityText;
        // Awarded is bound to the checkbox's two-state Checked property, so only true or false can
        // come back through SaveItem.
        _chkAwarded.Checked   = activity.Awarded;
        _txtDescription.Text  = activity.Description;
        _txtCondition.Text    = activity.Condition;
    }

    /// <summary>
    /// Copies every field back over the passed object, so callers should call this only when the
    /// dialog returns OK, or the edits are kept even after Cancel.
    /// </summary>
    public void SaveItem(MetricTrackingGroup activity) {
        activity.Title        = _txtTitle.Text;
        activity.PriorityText = _txtPriorityText.Text;
        activity.Awarded      = _chkAwarded.Checked;
        activity.Description  = _txtDescription.Text;
        activity.Condition    = _txtCondition.Text;
    }

    /// <summary>
    /// Each dialog uses its own key, so window layouts are stored separately.
    /// </summary>
    protected override string FormLayoutPrefPath {
        get { return StringDecoder.Decode("ᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒰᓘᓊᓕᒻᓎᓠᓊᓛᓍᓜᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ"); }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region form code

    /// <summary>
    /// _pnlRCenter (description, y 16, height 80) sits above _pnlLCenter (condition, y 104, height
    /// 64) inside _pnlMain; each editor is anchored on all four sides of its panel, so it follows
    /// the panel when the Springer resizes it.
    /// </summary>
    void InitializeComponent() {
        this._lbl01 = new System.Windows.Forms.Label();
        this._txtTitle = new System.Windows.Forms.TextBox();
        this._lbl02 = new System.Windows.Forms.Label();
        this._txtPriorityText = new System.Windows.Forms.TextBox();
        this._pnlMain = new System.Windows.Forms.Panel();
        this._pnlLCenter = new System.Windows.Forms.Panel();
        this._txtCondition = new MultilineTextEditor();
        this._lbl05 = new System.Windows.Forms.Label();
        this._pnlRCenter = new System.Windows.Forms.Panel();
        this._txtDescription = new MultilineTextEditor();
        this._lbl04 = new System.Windows.Forms.Label();
        this._btnOK = new UltraButton();
        this._btnCancel = new UltraButton();
        this._chkAwarded = new System.Windows.Forms.CheckBox();
        this._pnlMain.SuspendLayout();
        this._pnlLCenter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._txtCondition)).BeginInit();
        this._pnlRCenter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._txtDescription)).BeginInit();
        this.SuspendLayout();
        // 
        // _lbl01
        // 
        this._lbl01.Location = new System.Drawing.Point(8, 8);
        this._lbl01.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this._lbl01.Size = new System.Drawing.Size(32, 23);
        this._lbl01.TabIndex = 0;
        this._lbl01.Text = StringDecoder.Decode("ᒏᒽᓒᓝᓕᓎᒣ");
        this._lbl01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _txtTitle
        // 
        this._txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this._txtTitle.Location = new System.Drawing.Point(48, 8);
        this._txtTitle.Name = StringDecoder.Decode("ᓖᒽᓒᓝᓕᓎᒮᓍᓒᓝᓘᓛ");
        this._txtTitle.Size = new System.Drawing.Size(240, 20);
        this._txtTitle.TabIndex = 1;
        this._txtTitle.Text = "";
        // 
        // _lbl02
        // 
        this._lbl02.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this._lbl02.Location = new System.Drawing.Point(296, 8);
        this._lbl02.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
        this._lbl02.Size = new System.Drawing.Size(48, 23);
        this._lbl02.TabIndex = 2;
        this._lbl02.Text = StringDecoder.Decode("ᒏᒹᓛᓒᓘᓛᓒᓝᓢᒣ");
        this._lbl02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _txtPriorityText
        // 
        this._txtPriorityText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this._txtPriorityText.Location = new System.Drawing.Point(336, 8);
        this._txtPriorityText.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓢᒮᓍᓒᓝᓘᓛ");
        this._txtPriorityText.Size = new System.Drawing.Size(72, 20);
        this._txtPriorityText.TabIndex = 3;
        this._txtPriorityText.Text = "";
        // 
        // _pnlMain
        // 
        this._pnlMain.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this._pnlMain.Controls.Add(this._pnlLCenter);
        this._pnlMain.Controls.Add(this._pnlRCenter);
        this._pnlMain.Location = new System.Drawing.Point(0, 32);
        this._pnlMain.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
        this._pnlMain.Size = new System.Drawing.Size(504, 216);
        this._pnlMain.TabIndex = 7;
        // 
        // _pnlLCenter
        // 
        this._pnlLCenter.Controls.Add(this._txtCondition);
        this._pnlLCenter.Controls.Add(this._lbl05);
        this._pnlLCenter.Location = new System.Drawing.Point(0, 104);
        this._pnlLCenter.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓍᓒᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
        this._pnlLCenter.Size = new System.Drawing.Size(504, 64);
        this._pnlLCenter.TabIndex = 1;
        // 
        // _txtCondition
        // 
        this._txtCondition.AcceptsReturn = true;
        this._txtCondition.AlwaysInEditMode = true;
        this._txtCondition.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
        this._txtCondition.Location = new System.Drawing.Point(8, 24);
        this._txtCondition.Multiline = true;
        this._txtCondition.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓍᓒᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
        this._txtCondition.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this._txtCondition.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this._txtCondition.Size = new System.Drawing.Size(488, 32);
        this._txtCondition.TabIndex = 1;
        // 
        // _lbl05
        // 
        this._lbl05.Location = new System.Drawing.Point(8, 8);
        this._lbl05.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
        this._lbl05.Size = new System.Drawing.Size(64, 23);
        this._lbl05.TabIndex = 0;
        this._lbl05.Text = StringDecoder.Decode("ᒏᒬᓘᓗᓍᓒᓝᓒᓘᓗᒣ");
        // 
        // _pnlRCenter
        // 
        this._pnlRCenter.Controls.Add(this._txtDescription);
        this._pnlRCenter.Controls.Add(this._lbl04);
        this._pnlRCenter.Location = new System.Drawing.Point(0, 16);
        this._pnlRCenter.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
        this._pnlRCenter.Size = new System.Drawing.Size(504, 80);
        this._pnlRCenter.TabIndex = 0;
        // 
        // _txtDescription
        // 
        this._txtDescription.AcceptsReturn = true;
        this._txtDescription.AlwaysInEditMode = true;
        this._txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
        this._txtDescription.Location = new System.Drawing.Point(8, 24);
        this._txtDescription.Multiline = true;
        this._txtDescription.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
        this._txtDescription.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this._txtDescription.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this._txtDescription.Size = new System.Drawing.Size(488, 48);
        this._txtDescription.TabIndex = 1;
        // 
        // _lbl04
        // 
        this._lbl04.Location = new System.Drawing.Point(8, 8);
        this._lbl04.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
        this._lbl04.TabIndex = 0;
        this._lbl04.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
        // 
        // _btnOK
        // 
        this._btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this._btnOK.Location = new System.Drawing.Point(164, 256);
        this._btnOK.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
        this._btnOK.TabIndex = 8;
        this._btnOK.Text = StringDecoder.Decode("ᒏᒸᒴ");
        // 
        // _btnCancel
        // 
        this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._btnCancel.Location = new System.Drawing.Point(268, 256);
        this._btnCancel.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
        this._btnCancel.TabIndex = 9;
        this._btnCancel.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
        // 
        // _chkAwarded
        // 
        this._chkAwarded.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this._chkAwarded.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this._chkAwarded.Location = new System.Drawing.Point(416, 8);
        this._chkAwarded.Name = StringDecoder.Decode("ᓖᒪᓠᓊᓛᓍᓎᓍᒫᓘᓡ");
        this._chkAwarded.Size = new System.Drawing.Size(80, 24);
        this._chkAwarded.TabIndex = 4;
        this._chkAwarded.Text = StringDecoder.Decode("ᒏᒪᓠᓊᓛᓍᓎᓍ");
        // 
        // ItemEditForm
        // 
        this.AcceptButton = _btnOK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = _btnCancel;
        this.ClientSize = new System.Drawing.Size(504, 283);
        this.Controls.Add(this._chkAwarded);
        this.Controls.Add(this._btnCancel);
        this.Controls.Add(this._btnOK);
        this.Controls.Add(this._pnlMain);
        this.Controls.Add(this._txtPriorityText);
        this.Controls.Add(this._txtTitle);
        this.Controls.Add(this._lbl02);
        this.Controls.Add(this._lbl01);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(512, 320);
        this.Name = StringDecoder.Decode("ᒰᒲᒻᓎᓠᓊᓛᓍᒭᓒᓊᓕᓘᓐ");
        this.ShowInTaskbar = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒻᓎᓠᓊᓛᓍ");
        this._pnlMain.ResumeLayout(false);
        this._pnlLCenter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._txtCondition)).EndInit();
        this._pnlRCenter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._txtDescription)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion // form code

}
