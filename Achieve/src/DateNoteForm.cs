/*
 * Shows a small dialog with a date picker that allows no date, a multiline text editor anchored on
 * all sides, and OK and Cancel buttons that close it with the matching DialogResult. The caller
 * builds it, calls LoadValues with a record to fill both controls, then shows it.
 * InitializeComponent creates every control once, from the constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Common.Layout;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

public class DateNoteForm : DialogFormBase {

    private Label _lbl01;
    private DatePicker _dtDate;
    private MultilineTextEditor _txtText;
    private UltraButton _btnOK;
    private UltraButton _btnCancel;

    #region " Windows Form Designer generated code "

    private System.ComponentModel.Container components = null;

    public DateNoteForm() {
        //This call is required by the Windows Form Designer.
        this.InitializeComponent();
    }

    #endregion

    /// <summary>
    /// Load only; this dialog has no save method, so changes to the date or text are not written
    /// back by this class.
    /// </summary>
    public void LoadValues(ScoredRecord point) {
        // HasDate is passed with the date so a record without one shows the picker's null text
        // rather than a default date.
        _dtDate.SetDate(point.Date, point.HasDate);
        _txtText.Text = point.Text;
    }

    /// <summary>
    /// Key under which this dialog's window layout is stored; it must stay distinct from the other
    /// dialogs' keys.
    /// </summary>
    protected override string FormLayoutPrefPath {
        get { return StringDecoder.Decode("ᒰᓘᓊᓕᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒰᓘᓊᓕᒹᓛᓘᓐᓛᓎᓜᓜᒮᓗᓝᓛᓢᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ"); }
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
    /// Each child is configured between BeginInit/EndInit and SuspendLayout/ResumeLayout, so its
    /// properties settle before any layout pass runs; AcceptButton and CancelButton tie Enter and
    /// Esc to the two buttons.
    /// </summary>
    void InitializeComponent() {
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DateNoteForm));
        this._lbl01 = new System.Windows.Forms.Label();
        this._dtDate = new DatePicker();
        this._txtText = new MultilineTextEditor();
        this._btnOK = new UltraButton();
        this._btnCancel = new UltraButton();
        ((System.ComponentModel.ISupportInitialize)(this._dtDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._txtText)).BeginInit();
        this.SuspendLayout();
        // 
        // _lbl01
        // 
        this._lbl01.Location = new System.Drawing.Point(8, 8);
        this._lbl01.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this._lbl01.Size = new System.Drawing.Size(32, 23);
        this._lbl01.TabIndex = 0;
        this._lbl01.Text = StringDecoder.Decode("ᒏᒭᓊᓝᓎᒣ");
        this._lbl01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _dtDate
        // 
        this._dtDate.AllowNull = true;
        this._dtDate.Location = new System.Drawing.Point(40, 8);
        this._dtDate.Name = StringDecoder.Decode("ᓖᒭᓊᓝᓎᒮᓍᓒᓝᓘᓛ");
        this._dtDate.NullText = StringDecoder.Decode("ᒷᓘᓗᓎ");
        this._dtDate.Size = new System.Drawing.Size(120, 21);
        this._dtDate.TabIndex = 1;
        // 
        // _txtText
        // 
        this._txtText.AcceptsReturn = true;
        this._txtText.AlwaysInEditMode = true;
        this._txtText.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this._txtText.Location = new System.Drawing.Point(8, 32);
        this._txtText.Multiline = true;
        this._txtText.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒮᓍᓒᓝᓘᓛ");
        this._txtText.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this._txtText.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this._txtText.Size = new System.Drawing.Size(432, 252);
        this._txtText.TabIndex = 2;
        // 
        // _btnOK
        // 
        this._btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this._btnOK.Location = new System.Drawing.Point(128, 292);
        this._btnOK.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
        this._btnOK.TabIndex = 3;
        this._btnOK.Text = StringDecoder.Decode("ᒏᒸᒴ");
        // 
        // _btnCancel
        // 
        this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._btnCancel.Location = new System.Drawing.Point(248, 292);
        this._btnCancel.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
        this._btnCancel.TabIndex = 4;
        this._btnCancel.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
        // 
        // DateNoteForm
        // 
        this.AcceptButton = _btnOK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = _btnCancel;
        this.ClientSize = new System.Drawing.Size(448, 323);
        this.Controls.Add(this._btnCancel);
        this.Controls.Add(this._btnOK);
        this.Controls.Add(this._txtText);
        this.Controls.Add(this._dtDate);
        this.Controls.Add(this._lbl01);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"))));
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode("ᒰᒲᒹᓛᓘᓐᓛᓎᓜᓜᒮᓗᓝᓛᓢᒭᓒᓊᓕᓘᓐ");
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᓀᓒᓗᓜᒉᒮᓗᓝᓛᓢ");
        ((System.ComponentModel.ISupportInitialize)(this._dtDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._txtText)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion // form code


}
