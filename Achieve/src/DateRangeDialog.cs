/*
 * Shows a fixed-size modal dialog with two date pickers for the start and end of a period, four
 * check boxes that all start checked, and a run button and a cancel button. The constructor builds
 * the controls, keeps the DocumentModel it was given and loads both dates into the pickers. The
 * run button sets the OK result and closes the dialog. The cancel button closes it with Cancel.
 * The caller then reads the chosen dates and options from the controls. Control names and captions
 * are produced at run time by StringDecoder.Decode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;

public partial class DateRangeDialog : System.Windows.Forms.Form
{
    #region UltraGroupBox Declartion
    /// <summary>
    /// It carries DialogResult.Cancel and is the form's CancelButton, so both a click and Escape
    /// close the dialog with Cancel without any handler.
    /// </summary>
    private Infragistics.Win.Misc.UltraButton cancelBtn;
    private Infragistics.Win.Misc.UltraGroupBox dateGB;
    private System.Windows.Forms.Label csi_lblMoveEndOfPeriodDate;
    private System.Windows.Forms.Label csi_lblMoveStartOFPeriodDate;
    /// <summary>
    /// Both pickers show their NullText when they hold no date.
    /// </summary>
    private DatePicker csi_MoveStartOfPeriodDate;
    private DatePicker csi_MoveEndOfPeriodDate;
    private Infragistics.Win.Misc.UltraButton csi_Run;
    /// <summary>
    /// The four check boxes start checked. The dialog only displays them, and the caller reads
    /// their state after OK.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor csi_Attendances;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor csi_TimeSheets;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor csi_AppointmentNotation;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor csi_Seminars;
    #endregion UltraGroupBox declarations

    #region Required designer variable.
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    #endregion

    #region CopyFormFields
    DocumentModel formProducer;
    #endregion
    #region Constructors and Destructors
    /// <summary>
    /// Both dates are pushed into the pickers after InitializeComponent, so the pickers already
    /// exist when SetDate runs.
    /// </summary>
    public DateRangeDialog(DocumentModel formProducer, DateTime MoveDateStartOrg, DateTime MoveDateEndOrg)
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        // Kept so later handlers can reach the model the dialog was opened for.
        this.formProducer = formProducer;
        this.csi_MoveStartOfPeriodDate.SetDate(MoveDateStartOrg, true);
        this.csi_MoveEndOfPeriodDate.SetDate(MoveDateEndOrg, true);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components stays null unless the designer adds container-owned parts, so the check
        // avoids a null dereference.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        // Always called so the base form releases its own handle and child controls.
        base.Dispose(disposing);
    }
    #endregion Constructor and Destructors

    /// <summary>
    /// Accepts the chosen range and options; the caller reads them from the dialog.
    /// </summary>
    private void RunBtnClick(object sender, EventArgs e)
    {
        // csi_Run is the form's AcceptButton, so pressing Enter also lands here. With ShowDialog,
        // the caller receives this OK result.
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.cancelBtn = new Infragistics.Win.Misc.UltraButton();
        this.dateGB = new Infragistics.Win.Misc.UltraGroupBox();
        this.csi_MoveEndOfPeriodDate = new DatePicker();
        this.csi_MoveStartOfPeriodDate = new DatePicker();
        this.csi_lblMoveStartOFPeriodDate = new System.Windows.Forms.Label();
        this.csi_lblMoveEndOfPeriodDate = new System.Windows.Forms.Label();
        this.csi_Run = new Infragistics.Win.Misc.UltraButton();
        this.csi_Attendances = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.csi_TimeSheets = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.csi_AppointmentNotation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.csi_Seminars = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        ((System.ComponentModel.ISupportInitialize)(this.dateGB)).BeginInit();
        this.dateGB.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.csi_MoveEndOfPeriodDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.csi_MoveStartOfPeriodDate)).BeginInit();
        this.SuspendLayout();
        // cancelBtn
        // 
        this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelBtn.Location = new System.Drawing.Point(320, 104);
        this.cancelBtn.Name = StringDecoder.Decode("ᓖᒬᓕᓘᓜᓎᒫᓞᓝᓝᓘᓗ");
        this.cancelBtn.TabIndex = 6;
        this.cancelBtn.Text = StringDecoder.Decode("ᒬᓕᓘᓜᓎ");
        // 
        // dateGB
        // 
        this.dateGB.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this.dateGB.Controls.Add(this.csi_MoveEndOfPeriodDate);
        this.dateGB.Controls.Add(this.csi_MoveStartOfPeriodDate);
        this.dateGB.Controls.Add(this.csi_lblMoveStartOFPeriodDate);
        this.dateGB.Controls.Add(this.csi_lblMoveEndOfPeriodDate);
        this.dateGB.Location = new System.Drawing.Point(8, 8);
        this.dateGB.Name = StringDecoder.Decode("ᓖᒭᓊᓝᓎᓜᒽᓒᓖᓎᓜ");
        this.dateGB.Size = new System.Drawing.Size(384, 56);
        this.dateGB.TabIndex = 0;
        this.dateGB.Text = StringDecoder.Decode("ᒼᓌᓘᓛᓎᓌᓊᓛᓍᒉᒭᓊᓝᓎᓜ");
        // 
        // csi_MoveEndOfPeriodDate
        // 
        this.csi_MoveEndOfPeriodDate.AutoSize = true;
        this.csi_MoveEndOfPeriodDate.Location = new System.Drawing.Point(256, 24);
        this.csi_MoveEndOfPeriodDate.Name = StringDecoder.Decode("ᓖᒽᓘᒭᓊᓝᓎᒮᓍᓒᓝᓘᓛ");
        this.csi_MoveEndOfPeriodDate.NullText = StringDecoder.Decode("ᒷᓘᓗᓎ");
        this.csi_MoveEndOfPeriodDate.Size = new System.Drawing.Size(120, 21);
        this.csi_MoveEndOfPeriodDate.TabIndex = 3;
        // 
        // csi_MoveStartOfPeriodDate
        // 
        this.csi_MoveStartOfPeriodDate.AutoSize = true;
        this.csi_MoveStartOfPeriodDate.Location = new System.Drawing.Point(72, 24);
        this.csi_MoveStartOfPeriodDate.Name = StringDecoder.Decode("ᓖᒯᓛᓘᓖᒭᓊᓝᓎᒮᓍᓒᓝᓘᓛ");
        this.csi_MoveStartOfPeriodDate.NullText = StringDecoder.Decode("ᒷᓘᓗᓎ");
        this.csi_MoveStartOfPeriodDate.Size = new System.Drawing.Size(120, 21);
        this.csi_MoveStartOfPeriodDate.TabIndex = 1;
        // 
        // csi_lblMoveStartOFPeriodDate
        // 
        this.csi_lblMoveStartOFPeriodDate.Location = new System.Drawing.Point(16, 24);
        this.csi_lblMoveStartOFPeriodDate.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.csi_lblMoveStartOFPeriodDate.Size = new System.Drawing.Size(72, 23);
        this.csi_lblMoveStartOFPeriodDate.TabIndex = 0;
        this.csi_lblMoveStartOFPeriodDate.Text = StringDecoder.Decode("ᒏᒯᓛᓘᓖᒉᒭᓊᓝᓎᒣ");
        this.csi_lblMoveStartOFPeriodDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // csi_lblMoveEndOfPeriodDate
        // 
        this.csi_lblMoveEndOfPeriodDate.Location = new System.Drawing.Point(200, 24);
        this.csi_lblMoveEndOfPeriodDate.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
        this.csi_lblMoveEndOfPeriodDate.Size = new System.Drawing.Size(72, 23);
        this.csi_lblMoveEndOfPeriodDate.TabIndex = 2;
        this.csi_lblMoveEndOfPeriodDate.Text = StringDecoder.Decode("ᒏᒽᓘᒉᒭᓊᓝᓎᒣ");
        this.csi_lblMoveEndOfPeriodDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // csi_Run
        // 
        this.csi_Run.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.csi_Run.Location = new System.Drawing.Point(216, 104);
        this.csi_Run.Name = StringDecoder.Decode("ᓖᒮᓡᓙᓘᓛᓝᒫᓞᓝᓝᓘᓗ");
        this.csi_Run.Size = new System.Drawing.Size(96, 23);
        this.csi_Run.TabIndex = 5;
        this.csi_Run.Text = StringDecoder.Decode("ᒏᒮᓡᓙᓘᓛᓝᒉᓝᓘᒉᒬᒼᒿᒗᒗᒗ");
        this.csi_Run.Click += new System.EventHandler(this.RunBtnClick);
        // 
        // csi_Attendances
        // 
        this.csi_Attendances.Checked = true;
        this.csi_Attendances.CheckState = System.Windows.Forms.CheckState.Checked;
        this.csi_Attendances.Location = new System.Drawing.Point(8, 72);
        this.csi_Attendances.Name = StringDecoder.Decode("ᓖᒸᓗᓕᓢᒼᓌᓘᓛᓎᓌᓊᓛᓍᒰᓘᓊᓕᓜᒫᓘᓡ");
        this.csi_Attendances.Size = new System.Drawing.Size(128, 20);
        this.csi_Attendances.TabIndex = 1;
        this.csi_Attendances.Text = StringDecoder.Decode("ᒸᓗᓕᓢᒉᓜᓌᓘᓛᓎᓌᓊᓛᓍᒉᓐᓘᓊᓕᓜ");
        // 
        // csi_TimeSheets
        // 
        this.csi_TimeSheets.Checked = true;
        this.csi_TimeSheets.CheckState = System.Windows.Forms.CheckState.Checked;
        this.csi_TimeSheets.Location = new System.Drawing.Point(136, 72);
        this.csi_TimeSheets.Name = StringDecoder.Decode("ᓖᒸᓗᓕᓢᒪᓌᓝᓒᓟᓎᒰᓘᓊᓕᓜᒫᓘᓡ");
        this.csi_TimeSheets.Size = new System.Drawing.Size(112, 20);
        this.csi_TimeSheets.TabIndex = 2;
        this.csi_TimeSheets.Text = StringDecoder.Decode("ᒸᓗᓕᓢᒉᓊᓌᓝᓒᓟᓎᒉᓐᓘᓊᓕᓜ");
        // 
        // csi_AppointmentNotation
        // 
        this.csi_AppointmentNotation.Checked = true;
        this.csi_AppointmentNotation.CheckState = System.Windows.Forms.CheckState.Checked;
        this.csi_AppointmentNotation.Location = new System.Drawing.Point(248, 72);
        this.csi_AppointmentNotation.Name = StringDecoder.Decode("ᓖᒸᓙᓎᓗᒯᓒᓕᓎᒪᓏᓝᓎᓛᒮᓡᓙᓘᓛᓝᒫᓘᓡ");
        this.csi_AppointmentNotation.Size = new System.Drawing.Size(128, 20);
        this.csi_AppointmentNotation.TabIndex = 3;
        this.csi_AppointmentNotation.Text = StringDecoder.Decode("ᒸᓙᓎᓗᒉᓏᓒᓕᓎᒉᓊᓏᓝᓎᓛᒉᓎᓡᓙᓘᓛᓝ");
        // 
        // csi_Seminars
        // 
        this.csi_Seminars.Checked = true;
        this.csi_Seminars.CheckState = System.Windows.Forms.CheckState.Checked;
        this.csi_Seminars.Location = new System.Drawing.Point(8, 104);
        this.csi_Seminars.Name = StringDecoder.Decode("ᓖᒸᓗᓕᓢᒹᓛᓘᓐᓛᓎᓜᓜᒻᓎᓟᓒᓎᓠᒰᓘᓊᓕᓜ");
        this.csi_Seminars.Size = new System.Drawing.Size(160, 20);
        this.csi_Seminars.TabIndex = 4;
        this.csi_Seminars.Text = StringDecoder.Decode("ᒸᓗᓕᓢᒉᓙᓛᓘᓐᓛᓎᓜᓜᒉᓛᓎᓟᓒᓎᓠᒉᓐᓘᓊᓕᓜ");
        // 
        // DateRangeDialog
        // 
        this.AcceptButton = this.csi_Run;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cancelBtn;
        this.ClientSize = new System.Drawing.Size(402, 133);
        this.Controls.Add(this.csi_Seminars);
        this.Controls.Add(this.csi_AppointmentNotation);
        this.Controls.Add(this.csi_TimeSheets);
        this.Controls.Add(this.csi_Attendances);
        this.Controls.Add(this.csi_Run);
        this.Controls.Add(this.dateGB);
        this.Controls.Add(this.cancelBtn);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode("ᒼᓌᓘᓛᓎᓌᓊᓛᓍᒻᓎᓙᓘᓛᓝᒭᓒᓊᓕᓘᓐ");
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒼᓌᓘᓛᓎᓌᓊᓛᓍᒉᒻᓎᓙᓘᓛᓝ");
        ((System.ComponentModel.ISupportInitialize)(this.dateGB)).EndInit();
        this.dateGB.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.csi_MoveEndOfPeriodDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.csi_MoveStartOfPeriodDate)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
}
