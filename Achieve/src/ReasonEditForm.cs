/*
 * Edits a goal's title, description and reason in a modal dialog. LoadItem fills the controls from
 * a StrategyRecord, the caller shows the dialog, and SaveItem writes the three texts back onto the
 * same record. A Springer uses the main panel as its container and resizes the description panel
 * above and the reason panel below as the form changes size. The title box and the buttons follow
 * their anchors.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Common.Layout;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

public class ReasonEditForm : DialogFormBase {

    private Label _lbl01;
    private Panel _pnlMain;
    private Label _lbl02;
    private MultilineTextEditor _txtDescription;
    private Panel _pnlUCenter;
    private Label _lbl05;
    private UltraButton _btnOK;
    private UltraButton _btnCancel;
    private TextBox _txtTitle;
    private Panel _pnlLCenter;
    private MultilineTextEditor _txtReason;
    private Dalriza.Common.Layout.Springer _layout;

    #region " Windows Form Designer generated code "

    private System.ComponentModel.Container components = null;

    public ReasonEditForm() {
        //This call is required by the Windows Form Designer.
        this.InitializeComponent();

        //Add any initialization after the InitializeComponent() call
        _layout = new Dalriza.Common.Layout.Springer(components);
        // Created after InitializeComponent, once the panels exist, and owned by components so it
        // is disposed with the form.
        _layout.Orientation = SpringerOrientation.Horizontal;
        _layout.ContainerControl = _pnlMain;
        // Equal weights of 1.0 split any extra height evenly between the description and reason
        // panels.
        _layout.AddControl(_pnlUCenter, 1.0f);
        _layout.AddControl(_pnlLCenter, 1.0f);
    }

    #endregion

    /// <summary>
    /// The goal must not be null; its three text fields are copied into the controls as they are.
    /// </summary>
    public void LoadItem(StrategyRecord goal) {
        _txtTitle.Text = goal.Title;
        _txtDescription.Text = goal.Description;
        _txtReason.Text = goal.Reason;
    }

    /// <summary>
    /// Overwrites title, description and reason unconditionally; call only after the dialog returns
    /// OK.
    /// </summary>
    public void SaveItem(StrategyRecord goal) {
        goal.Title = _txtTitle.Text;
        goal.Description = _txtDescription.Text;
        goal.Reason = _txtReason.Text;
    }

    /// <summary>
    /// Returns a decoded key that differs from the other two dialogs' keys, so this window's saved
    /// layout is kept apart from theirs.
    /// </summary>
    protected override string FormLayoutPrefPath {
        get { return StringDecoder.Decode("ᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒰᓘᓊᓕᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᓜᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ"); }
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
    /// _pnlUCenter (description, y 16, height 80) sits above _pnlLCenter (reason, y 104, height 64)
    /// inside _pnlMain, which is anchored on all four sides; each editor is anchored on all sides
    /// of its panel, so it takes the panel's new size, and MinimumSize stops the window shrinking
    /// below 512 by 320.
    /// </summary>
    void InitializeComponent() {
        this._lbl01 = new System.Windows.Forms.Label();
        this._txtTitle = new System.Windows.Forms.TextBox();
        this._pnlMain = new System.Windows.Forms.Panel();
        this._pnlLCenter = new System.Windows.Forms.Panel();
        this._txtReason = new MultilineTextEditor();
        this._lbl05 = new System.Windows.Forms.Label();
        this._pnlUCenter = new System.Windows.Forms.Panel();
        this._txtDescription = new MultilineTextEditor();
        this._lbl02 = new System.Windows.Forms.Label();
        this._btnOK = new UltraButton();
        this._btnCancel = new UltraButton();
        this._pnlMain.SuspendLayout();
        this._pnlLCenter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._txtReason)).BeginInit();
        this._pnlUCenter.SuspendLayout();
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
        this._txtTitle.Size = new System.Drawing.Size(448, 20);
        this._txtTitle.TabIndex = 1;
        this._txtTitle.Text = "";
        // 
        // _pnlMain
        // 
        this._pnlMain.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this._pnlMain.Controls.Add(this._pnlLCenter);
        this._pnlMain.Controls.Add(this._pnlUCenter);
        this._pnlMain.Location = new System.Drawing.Point(0, 32);
        this._pnlMain.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
        this._pnlMain.Size = new System.Drawing.Size(504, 216);
        this._pnlMain.TabIndex = 7;
        // 
        // _pnlLCenter
        // 
        this._pnlLCenter.Controls.Add(this._txtReason);
        this._pnlLCenter.Controls.Add(this._lbl05);
        this._pnlLCenter.Location = new System.Drawing.Point(0, 104);
        this._pnlLCenter.Name = StringDecoder.Decode("ᓖᒻᓎᓊᓜᓘᓗᒹᓊᓗᓎᓕ");
        this._pnlLCenter.Size = new System.Drawing.Size(504, 64);
        this._pnlLCenter.TabIndex = 1;
        // 
        // _txtReason
        // 
        this._txtReason.AcceptsReturn = true;
        this._txtReason.AlwaysInEditMode = true;
        this._txtReason.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
        this._txtReason.Location = new System.Drawing.Point(8, 24);
        this._txtReason.Multiline = true;
        this._txtReason.Name = StringDecoder.Decode("ᓖᒻᓎᓊᓜᓘᓗᒮᓍᓒᓝᓘᓛ");
        this._txtReason.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this._txtReason.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this._txtReason.Size = new System.Drawing.Size(488, 32);
        this._txtReason.TabIndex = 1;
        // 
        // _lbl05
        // 
        this._lbl05.Location = new System.Drawing.Point(8, 8);
        this._lbl05.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
        this._lbl05.Size = new System.Drawing.Size(64, 23);
        this._lbl05.TabIndex = 0;
        this._lbl05.Text = StringDecoder.Decode("ᒏᒻᓎᓊᓜᓘᓗᒣ");
        // 
        // _pnlUCenter
        // 
        this._pnlUCenter.Controls.Add(this._txtDescription);
        this._pnlUCenter.Controls.Add(this._lbl02);
        this._pnlUCenter.Location = new System.Drawing.Point(0, 16);
        this._pnlUCenter.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
        this._pnlUCenter.Size = new System.Drawing.Size(504, 80);
        this._pnlUCenter.TabIndex = 0;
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
        // _lbl02
        // 
        this._lbl02.Location = new System.Drawing.Point(8, 8);
        this._lbl02.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
        this._lbl02.TabIndex = 0;
        this._lbl02.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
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
        // ReasonEditForm
        // 
        this.AcceptButton = _btnOK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = _btnCancel;
        this.ClientSize = new System.Drawing.Size(504, 283);
        this.Controls.Add(this._btnCancel);
        this.Controls.Add(this._btnOK);
        this.Controls.Add(this._pnlMain);
        this.Controls.Add(this._txtTitle);
        this.Controls.Add(this._lbl01);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(512, 320);
        this.Name = StringDecoder.Decode("ᒰᒲᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒭᓒᓊᓕᓘᓐ");
        this.ShowInTaskbar = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝ");
        this._pnlMain.ResumeLayout(false);
        this._pnlLCenter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._txtReason)).EndInit();
        this._pnlUCenter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._txtDescription)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion // form code

}
