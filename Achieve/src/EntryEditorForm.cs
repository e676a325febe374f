/*
 * Holds a quick-entry form that turns each non-blank line of its text box into a new task under a
 * chosen project, and a small dialog for editing an item's name and association. The entry form is
 * tied to a main form. Its constructor subscribes to that form's Closed and Closing events and
 * Dispose unsubscribes, so it closes with the owner and asks before the owner closes. Browse
 * stores the chosen record's ids, and OK reads them, opening browse first when no project is set.
 * Window placement and check box states live in static fields, written in OnClosed and applied in
 * OnLoad. The dialog copies a record into its controls with LoadItem and back with SaveItem.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTree;

/// <summary>
/// Form for entering items
/// </summary>
public partial class EntryEditorForm : System.Windows.Forms.Form
{
    private Infragistics.Win.Misc.UltraButton browseButton;
    private System.Windows.Forms.TextBox selectionTextBox;
    private System.Windows.Forms.TextBox detailsTextBox;
    private Infragistics.Win.Misc.UltraButton okButton;
    private Infragistics.Win.Misc.UltraButton closeButton;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor firstOptionCheckEditor;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor secondOptionCheckEditor;
    private System.Windows.Forms.Label detailsLabel;
    private System.Windows.Forms.Label shortFieldLabel;
    private System.Windows.Forms.TextBox shortFieldTextBox;
    private System.Windows.Forms.Label dateLabel;
    private DatePicker datePicker;
    private Infragistics.Win.Misc.UltraButton principleButton;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor thirdOptionCheckEditor;
    private System.Windows.Forms.Label middleFieldLabel;
    private System.Windows.Forms.TextBox middleFieldTextBox;
    private AutoCompleteCombo principleList;
    private Infragistics.Win.Misc.UltraButton syncButton;
    private System.Windows.Forms.Label noteLabel;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Both references come from the constructor and are dropped in Dispose. The browse, OK and
    /// keyword handlers read documentModel, and the sync handler reads mainForm.
    /// </summary>
    private AchieveMainForm mainForm;
    private DocumentModel documentModel;
    /// <summary>
    /// Only the browse handler sets these. Guid.Empty means nothing of that kind is chosen, and OK
    /// reads only the project id.
    /// </summary>
    private System.Guid selectedProjectId;
    private System.Guid selectedResultAreaId;
    private System.Guid thirdRecordId;

    #region Standard Windows Methods

    /// <summary>
    /// Called when the form has closed
    /// </summary>
    protected override void OnClosed(System.EventArgs e)
    {
        // Placement is kept in static fields so the next instance of this form reopens where this
        // one was closed. The flag marks that a real position now exists.
        savedPlacementValid = true;
        savedLocation = Location;
        savedSize = Size;

        base.OnClosed(e);

        // The check box states become the starting values for the next instance. They are read
        // after base.OnClosed, so the controls must still be readable at that point.
        firstOptionDefault = firstOptionCheckEditor.Checked;
        secondOptionDefault = secondOptionCheckEditor.Checked;
        thirdOptionDefault = thirdOptionCheckEditor.Checked;
    }

    /// <summary>
    /// Called when the form is loaded
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
        // The base load runs first. The saved placement and check states are then applied on top
        // of the designer's values.
        base.OnLoad(e);

        // On the first open the flag is false, so the designer's CenterScreen placement is used.
        // Later opens take the size and location from the last closed instance.
        if( savedPlacementValid )
        {
            Location = savedLocation;
            Size = savedSize;
        }

        // This always overwrites the designer's check states. The static defaults below start with
        // the same values: first checked, the others clear.
        firstOptionCheckEditor.Checked = firstOptionDefault;
        secondOptionCheckEditor.Checked = secondOptionDefault;
        thirdOptionCheckEditor.Checked = thirdOptionDefault;
    }

    /// <summary>
    /// Called when a key is pressed
    /// </summary>
    protected override bool ProcessDialogKey( Keys keyData )
    {
        // Escape closes the form, and the key is still passed on to the base handling below.
        if( keyData == Keys.Escape )
        {
            Close();
        }
        else if( keyData == Keys.Enter  &&  ActiveControl != detailsTextBox )
        {
            // Enter anywhere except the multi-line details box acts as OK. Inside that box it
            // still adds a new line. Returning true skips the base handling, which would otherwise
            // act on the AcceptButton, the same OK button.
            OnOkButtonClick( okButton, EventArgs.Empty );
            return true;
        }

        return base.ProcessDialogKey( keyData );
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            // Unhooking from the main form's events stops it from raising Closed or Closing into a
            // disposed dialog. It also stops it from keeping this form reachable.
            if( mainForm != null )
            {
                mainForm.Closed -= new EventHandler( OnMainFormClosed );
                mainForm.Closing -= new System.ComponentModel.CancelEventHandler( OnMainFormClosing );
                mainForm = null;
            }

            // Only the reference is dropped here; the model itself is not disposed by this form.
            documentModel = null;

            if( components != null )
            {
                components.Dispose();
            }
        }

        base.Dispose( disposing );
    }

    #endregion Standard Windows Methods

    #region Windows Form Designer

    /// <summary>
    /// Set up controls
    /// </summary>
    /// <remarks>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </remarks>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryEditorForm));
        this.browseButton = new Infragistics.Win.Misc.UltraButton();
        this.selectionTextBox = new System.Windows.Forms.TextBox();
        this.detailsTextBox = new System.Windows.Forms.TextBox();
        this.okButton = new Infragistics.Win.Misc.UltraButton();
        this.closeButton = new Infragistics.Win.Misc.UltraButton();
        this.firstOptionCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.secondOptionCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.detailsLabel = new System.Windows.Forms.Label();
        this.shortFieldLabel = new System.Windows.Forms.Label();
        this.shortFieldTextBox = new System.Windows.Forms.TextBox();
        this.dateLabel = new System.Windows.Forms.Label();
        this.datePicker = new DatePicker();
        this.principleButton = new Infragistics.Win.Misc.UltraButton();
        this.thirdOptionCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.middleFieldLabel = new System.Windows.Forms.Label();
        this.middleFieldTextBox = new System.Windows.Forms.TextBox();
        this.principleList = new AutoCompleteCombo();
        this.syncButton = new Infragistics.Win.Misc.UltraButton();
        this.noteLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.firstOptionCheckEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondOptionCheckEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.datePicker)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.thirdOptionCheckEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.principleList)).BeginInit();
        this.SuspendLayout();
        // 
        // browseButton
        // 
        this.browseButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.browseButton.Location = new System.Drawing.Point(8, 300);
        this.browseButton.Name = StringDecoder.Decode("ᓖᒹᓊᓛᓎᓗᓝᒫᓞᓝᓝᓘᓗ");
        this.browseButton.Size = new System.Drawing.Size(75, 23);
        this.browseButton.TabIndex = 11;
        this.browseButton.Text = StringDecoder.Decode("ᒏᒹᓛᓘᓓᓎᓌᓝᒗᒗᒗ");
        this.browseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);
        // 
        // selectionTextBox
        // 
        this.selectionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.selectionTextBox.Location = new System.Drawing.Point(88, 300);
        this.selectionTextBox.Name = StringDecoder.Decode("ᓖᒹᓊᓛᓎᓗᓝᒹᓊᓝᓑ");
        this.selectionTextBox.ReadOnly = true;
        this.selectionTextBox.Size = new System.Drawing.Size(472, 20);
        this.selectionTextBox.TabIndex = 12;
        this.selectionTextBox.TabStop = false;
        // 
        // detailsTextBox
        // 
        this.detailsTextBox.AcceptsReturn = true;
        this.detailsTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.detailsTextBox.Font = new System.Drawing.Font(StringDecoder.Decode("ᒬᓘᓞᓛᓒᓎᓛᒉᒷᓎᓠ"), 8.150944F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.detailsTextBox.Location = new System.Drawing.Point(8, 24);
        this.detailsTextBox.Multiline = true;
        this.detailsTextBox.Name = StringDecoder.Decode("ᓖᒽᓊᓜᓔᓜᒮᓍᓒᓝᓘᓛ");
        this.detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.detailsTextBox.Size = new System.Drawing.Size(552, 180);
        this.detailsTextBox.TabIndex = 1;
        // 
        // okButton
        // 
        this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.okButton.Location = new System.Drawing.Point(400, 399);
        this.okButton.Name = StringDecoder.Decode("ᓖᒪᓍᓍᒫᓞᓝᓝᓘᓗ");
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 16;
        this.okButton.Text = StringDecoder.Decode("ᒏᒪᓍᓍ");
        this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
        // 
        // closeButton
        // 
        this.closeButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.closeButton.Location = new System.Drawing.Point(488, 399);
        this.closeButton.Name = StringDecoder.Decode("ᓖᒬᓕᓘᓜᓎᒫᓞᓝᓝᓘᓗ");
        this.closeButton.Size = new System.Drawing.Size(75, 23);
        this.closeButton.TabIndex = 17;
        this.closeButton.Text = StringDecoder.Decode("ᒬᓕᓘᓜᓎ");
        this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClick);
        // 
        // firstOptionCheckEditor
        // 
        this.firstOptionCheckEditor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.firstOptionCheckEditor.Checked = true;
        this.firstOptionCheckEditor.CheckState = System.Windows.Forms.CheckState.Checked;
        this.firstOptionCheckEditor.Location = new System.Drawing.Point(8, 332);
        this.firstOptionCheckEditor.Name = StringDecoder.Decode("ᓖᒶᓞᓕᓝᓒᒽᓊᓜᓔᒮᓗᓝᓛᓢᒫᓘᓡ");
        this.firstOptionCheckEditor.Size = new System.Drawing.Size(352, 20);
        this.firstOptionCheckEditor.TabIndex = 13;
        this.firstOptionCheckEditor.Text = StringDecoder.Decode("ᒮᓗᓝᓎᓛᒉᒏᓖᓞᓕᓝᓒᓙᓕᓎᒉᓝᓊᓜᓔᓜᒉᒑᓘᓗᓎᒉᓙᓎᓛᒉᓕᓒᓗᓎᒒᒉᓠᓒᓝᓑᒉᓒᓗᓍᓎᓗᓝᒉᓝᓘᒉᓌᓛᓎᓊᓝᓎᒉᓜᓞᓋᓝᓊᓜᓔᓜ");
        this.firstOptionCheckEditor.UseMnemonics = true;
        // 
        // secondOptionCheckEditor
        // 
        this.secondOptionCheckEditor.Anchor= (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.secondOptionCheckEditor.Location = new System.Drawing.Point(8, 379);
        this.secondOptionCheckEditor.Name = StringDecoder.Decode("ᓖᒪᓌᓝᓒᓟᓊᓝᓎᒪᒹᒫᓘᓡ");
        this.secondOptionCheckEditor.Size = new System.Drawing.Size(352, 20);
        this.secondOptionCheckEditor.TabIndex = 15;
        this.secondOptionCheckEditor.Text = StringDecoder.Decode("ᒪᒏᓌᓝᓒᓟᓊᓝᓎᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᓠᓑᓎᓗᒉᓝᓊᓜᓔᓜᒉᓊᓍᓍᓎᓍ");
        this.secondOptionCheckEditor.UseMnemonics = true;
        // 
        // detailsLabel
        // 
        this.detailsLabel.Location = new System.Drawing.Point(8, 8);
        this.detailsLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.detailsLabel.Size = new System.Drawing.Size(100, 23);
        this.detailsLabel.TabIndex = 0;
        this.detailsLabel.Text = StringDecoder.Decode("ᒮᓗᓝᓎᓛᒉᓗᓎᓠᒉᒏᓝᓊᓜᓔᓜᒣ");
        // 
        // shortFieldLabel
        // 
        this.shortFieldLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.shortFieldLabel.Location = new System.Drawing.Point(40, 236);
        this.shortFieldLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
        this.shortFieldLabel.Size = new System.Drawing.Size(56, 23);
        this.shortFieldLabel.TabIndex = 3;
        this.shortFieldLabel.Text = StringDecoder.Decode("ᒹᒏᓛᓒᓘᓛᓒᓝᓢᒣ");
        this.shortFieldLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // shortFieldTextBox
        // 
        this.shortFieldTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.shortFieldTextBox.Location = new System.Drawing.Point(88, 236);
        this.shortFieldTextBox.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓢᒮᓍᓒᓝᓘᓛ");
        this.shortFieldTextBox.Size = new System.Drawing.Size(56, 20);
        this.shortFieldTextBox.TabIndex = 4;
        // 
        // dateLabel
        // 
        this.dateLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.dateLabel.Location = new System.Drawing.Point(344, 236);
        this.dateLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
        this.dateLabel.Size = new System.Drawing.Size(56, 23);
        this.dateLabel.TabIndex = 7;
        this.dateLabel.Text = StringDecoder.Decode("ᒏᒭᓎᓊᓍᓕᓒᓗᓎᒣ");
        this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // datePicker
        // 
        this.datePicker.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.datePicker.DateTime = new System.DateTime(2001, 1, 1, 0, 0, 0, 0);
        this.datePicker.AutoSize = true;
        this.datePicker.Location = new System.Drawing.Point(400, 236);
        this.datePicker.Name = StringDecoder.Decode("ᓖᒭᓎᓊᓍᓕᓒᓗᓎᒮᓍᓒᓝᓘᓛ");
        this.datePicker.NullText = StringDecoder.Decode("ᒷᓘᓗᓎ");
        this.datePicker.Size = new System.Drawing.Size(160, 21);
        this.datePicker.TabIndex = 8;
        // 
        // principleButton
        // 
        this.principleButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.principleButton.Location = new System.Drawing.Point(8, 268);
        this.principleButton.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓝᓎᓡᓝᒫᓞᓝᓝᓘᓗ");
        this.principleButton.Size = new System.Drawing.Size(75, 23);
        this.principleButton.TabIndex = 9;
        this.principleButton.TabStop = false;
        this.principleButton.Text = StringDecoder.Decode("ᒏᒬᓘᓗᓝᓎᓡᓝᒗᒗᒗ");
        this.principleButton.Click += new System.EventHandler(this.OnPrincipleButtonClick);
        // 
        // thirdOptionCheckEditor
        // 
        this.thirdOptionCheckEditor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.thirdOptionCheckEditor.Location = new System.Drawing.Point(8, 356);
        this.thirdOptionCheckEditor.Name = StringDecoder.Decode("ᓖᒸᓙᓎᓗᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒫᓘᓡ");
        this.thirdOptionCheckEditor.Size = new System.Drawing.Size(352, 20);
        this.thirdOptionCheckEditor.TabIndex = 14;
        this.thirdOptionCheckEditor.Text = StringDecoder.Decode("ᒸᓙᓎᓗᒉᒏᓒᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒉᓏᓘᓛᓖᒉᓊᓏᓝᓎᓛᒉᓊᓍᓍᓒᓗᓐᒉᓝᓊᓜᓔᓜ");
        this.thirdOptionCheckEditor.UseMnemonics = true;
        // 
        // middleFieldLabel
        // 
        this.middleFieldLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.middleFieldLabel.Location = new System.Drawing.Point(152, 236);
        this.middleFieldLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
        this.middleFieldLabel.Size = new System.Drawing.Size(40, 23);
        this.middleFieldLabel.TabIndex = 5;
        this.middleFieldLabel.Text = StringDecoder.Decode("ᒏᒮᓏᓏᓘᓛᓝᒣ");
        this.middleFieldLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // middleFieldTextBox
        // 
        this.middleFieldTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.middleFieldTextBox.Location = new System.Drawing.Point(192, 236);
        this.middleFieldTextBox.Name = StringDecoder.Decode("ᓖᒮᓏᓏᓘᓛᓝᒮᓍᓒᓝᓘᓛ");
        this.middleFieldTextBox.Size = new System.Drawing.Size(144, 20);
        this.middleFieldTextBox.TabIndex = 6;
        // 
        // principleList
        // 
        this.principleList.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right;
        this.principleList.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
        this.principleList.AutoSize = true;
        this.principleList.MaxDropDownItems = 16;
        this.principleList.Location = new System.Drawing.Point(88, 268);
        this.principleList.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓝᓎᓡᓝᒮᓍᓒᓝᓘᓛ");
        this.principleList.Size = new System.Drawing.Size(472, 21);
        this.principleList.TabIndex = 10;
        // 
        // syncButton
        // 
        this.syncButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.syncButton.Location = new System.Drawing.Point(456, 332);
        this.syncButton.Name = StringDecoder.Decode("ᓖᒬᓛᓎᓊᓝᓎᒹᓛᓘᓓᓎᓌᓝᒫᓞᓝᓝᓘᓗ");
        this.syncButton.Size = new System.Drawing.Size(104, 23);
        this.syncButton.TabIndex = 18;
        this.syncButton.Text = StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒉᒹᓛᓘᒏᓓᓎᓌᓝᒗᒗᒗ");
        this.syncButton.Click += new System.EventHandler(this.OnSyncButtonClick);
        // 
        // noteLabel
        // 
        this.noteLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right;
        this.noteLabel.AutoSize = true;
        this.noteLabel.Location = new System.Drawing.Point(5, 207);
        this.noteLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
        this.noteLabel.Size = new System.Drawing.Size(527, 13);
        this.noteLabel.TabIndex = 2;
        this.noteLabel.Text = StringDecoder.Decode("ᓂᓘᓞᒉᓌᓊᓗᒉᓊᓍᓍᒉᓊᒉᒷᓘᓝᓎᒉᓏᓘᓛᒉᓎᓊᓌᓑᒉᓝᓊᓜᓔᒉᓞᓜᓒᓗᓐᒉᒌᒌᒉᓝᓘᒉᓜᓎᓙᓊᓛᓊᓝᓎᒉᓝᓑᓎᒉᓝᓊᓜᓔᒉᓗᓊᓖᓎᒉᓊᓗᓍᒉᓗᓘᓝᓎᒉᒑᓖᓞᓕᓝᓒᓕᓒᓗᓎᒉᓗᓘᓝᓎᓜᒉᓗᓘᓝᒉᓜᓞᓙᓙᓘᓛᓝᓎᓍᒒ");
        // 
        // EntryEditorForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(568, 430);
        this.Controls.Add(this.noteLabel);
        this.Controls.Add(this.syncButton);
        this.Controls.Add(this.principleList);
        this.Controls.Add(this.middleFieldTextBox);
        this.Controls.Add(this.middleFieldLabel);
        this.Controls.Add(this.principleButton);
        this.Controls.Add(this.datePicker);
        this.Controls.Add(this.dateLabel);
        this.Controls.Add(this.shortFieldTextBox);
        this.Controls.Add(this.shortFieldLabel);
        this.Controls.Add(this.secondOptionCheckEditor);
        this.Controls.Add(this.firstOptionCheckEditor);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.detailsTextBox);
        this.Controls.Add(this.selectionTextBox);
        this.Controls.Add(this.browseButton);
        this.Controls.Add(this.detailsLabel);
        this.Controls.Add(this.thirdOptionCheckEditor);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"))));
        this.Name = StringDecoder.Decode("ᒺᓞᓒᓌᓔᒽᓊᓜᓔᒮᓗᓝᓛᓢᒯᓘᓛᓖ");
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringDecoder.Decode("ᒺᓞᓒᓌᓔᒉᒽᓊᓜᓔᒉᒮᓗᓝᓛᓢᒉᒖᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛ");
        ((System.ComponentModel.ISupportInitialize)(this.firstOptionCheckEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondOptionCheckEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.datePicker)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.thirdOptionCheckEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.principleList)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Closes this form when the main form has closed
    /// </summary>
    private void OnMainFormClosed(object sender, System.EventArgs e)
    {
        // When the owning window goes away, this dialog goes with it.
        Close();
    }
    /// <summary>
    /// Closes the dialog box
    /// </summary>
    private void OnCloseButtonClick(object sender, System.EventArgs e)
    {
        // Close goes through OnClosed, so placement and option states are saved just as on any
        // other way of closing.
        Close();
    }
    /// <summary>
    /// Updates the list text through the document model
    /// </summary>
    private void OnPrincipleButtonClick(object sender, System.EventArgs e)
    {
        // This needs documentModel to be set before the button is used. The list text is replaced
        // by whatever the model returns for the current text.
        principleList.Text = documentModel.EditKeywords( principleList.Text );
    }
    /// <summary>
    /// Forwards the request to the main form
    /// </summary>
    private void OnSyncButtonClick(object sender, System.EventArgs e)
    {
        // This needs mainForm to be set before the button is used.
        mainForm.DetailSyncEnabled();
    }

    /// <summary>
    /// Opens the quick entry for a document; it closes with the main window.
    /// </summary>
    public EntryEditorForm( AchieveMainForm mainForm, DocumentModel documentModel )
    {
        // The controls are created before the references are stored, so the event handlers below
        // never run on a form without controls.
        InitializeComponent();
        this.mainForm = mainForm;
        this.documentModel = documentModel;
        // With no main form, nothing is hooked, and Dispose checks the same field before
        // unhooking.
        if( mainForm != null )
        {
            mainForm.Closed += new EventHandler( OnMainFormClosed );
            mainForm.Closing += new System.ComponentModel.CancelEventHandler( OnMainFormClosing );
        }
    }

    /// <summary>
    /// Browse: picks the project (or result area) the entered tasks go into.
    /// </summary>
    private void OnBrowseButtonClick( object sender, System.EventArgs e )
    {
        // The using block disposes the selection dialog on every path, including the early return.
        using( RecordSelectionDialog dialog = new RecordSelectionDialog( documentModel ) )
        {
            // A cancel, or an OK with nothing selected, leaves the earlier ids and the selection
            // text as they were.
            if( AppInfo.ShowDialog( dialog, this ) != DialogResult.OK || dialog.SelectedRecord == null )
            {
                return;
            }
            // The as casts give null for a type that does not match. For example, choosing a
            // result area sets selectedProjectId to Guid.Empty, stores the area's id and shows the
            // area's name. A record of any other type empties both ids and the text.
            ProjectEntity project = dialog.SelectedRecord as ProjectEntity;
            ResultArea area = dialog.SelectedRecord as ResultArea;
            selectedProjectId = project != null ? project.ProjectId : Guid.Empty;
            selectedResultAreaId = area != null ? (Guid)area.RecordId : Guid.Empty;
            selectionTextBox.Text = project != null ? project.GetParentPathName(true, true) : area != null ? area.Name : string.Empty;
        }
    }

    /// <summary>
    /// OK: adds one task per line of the text to the chosen project, each as an undoable step.
    /// </summary>
    private void OnOkButtonClick( object sender, System.EventArgs e )
    {
        // With no project chosen, browse opens first. If the user then picks a result area, the
        // project id is still empty and the method returns without adding anything.
        if( selectedProjectId == Guid.Empty )
        {
            OnBrowseButtonClick( sender, e );
        }
        ProjectEntity project = selectedProjectId == Guid.Empty ? null : documentModel.GetDatabase().Projects.FindById( selectedProjectId );
        // A project id that no longer resolves to a record also stops here, and the typed text is
        // kept.
        if( project == null )
        {
            return;
        }
        foreach( string line in detailsTextBox.Lines )
        {
            // Each line is trimmed and blank lines are skipped. For example, "Call A", an empty
            // line and "  Draft B " give two tasks, titled "Call A" and "Draft B".
            string title = line.Trim();
            if( title.Length > 0 )
            {
                TaskRecord task = GridTaskView.NewTask( project, title );
                documentModel.ExecuteCommand( new CreateItemCommand( title, task ), true, this );
            }
        }
        // The text is cleared only after all lines are added. The project stays selected, so the
        // next batch goes to the same place.
        detailsTextBox.Clear();
        detailsTextBox.Focus();
    }

    #region Event handling methods

    /// <summary>
    /// The user is asked before the owning window closes while this form is open. The second
    /// button, No, is the default, so a stray Enter keeps both windows open.
    /// </summary>
    private void OnMainFormClosing( object sender, System.ComponentModel.CancelEventArgs e)
    {
        DialogResult cancelinitialise = AppInfo.ShowMessage( StringDecoder.Decode("ᒺᓞᓒᓌᓔᒉᒽᓊᓜᓔᒉᒮᓗᓝᓛᓢᒉᓏᓘᓛᓖᒉᓒᓜᒉᓘᓙᓎᓗᒗᒉᒬᓕᓘᓜᓎᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᓊᓗᓢᓠᓊᓢᒨ"), StringDecoder.Decode("ᒬᓕᓘᓜᓎᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒨ"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );

        // Answering No cancels the owner's close, so this form and the owner both stay open.
        if( cancelinitialise == DialogResult.No )
        {
            e.Cancel = true;
        }
    }

    #endregion Event handling methods

    #region Member storage for window positioning

    /// <summary>
    /// These fields are static, so one saved placement and one set of option defaults is shared by
    /// every instance for the life of the process.
    /// </summary>
    private static bool savedPlacementValid = false;
    /// <summary>
    /// savedSize starts at its default value. It is read only once savedPlacementValid is true,
    /// which is after a close has written it.
    /// </summary>
    private static System.Drawing.Point savedLocation = System.Drawing.Point.Empty;
    private static System.Drawing.Size savedSize;

    private static bool firstOptionDefault = true;
    private static bool secondOptionDefault = false;
    private static bool thirdOptionDefault = false;

    #endregion Member storage for window positioning
}

/// <summary>
/// Dialog for editing an item's name and association.
/// </summary>
public class ItemPropertiesDialog : DialogFormBase
{
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.Label associationLabel;
    /// <summary>
    /// The designer gives these two buttons DialogResult values and also makes them the Accept and
    /// Cancel buttons. Enter, Escape or a click therefore closes the dialog with OK or Cancel
    /// without any click handler.
    /// </summary>
    private Infragistics.Win.Misc.UltraButton okButton;
    private Infragistics.Win.Misc.UltraButton cancelButton;
    private System.Windows.Forms.TextBox nameTextBox;
    private MultilineTextEditor associationEditor;
    private System.Windows.Forms.Panel pagePanel;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;


    /// <summary>
    /// The controls are created here. LoadItem should be called after construction and before the
    /// dialog is shown.
    /// </summary>
    public ItemPropertiesDialog()
    {
        //
        // Required Windows Form Designer support
        //
        this.InitializeComponent();
    }

    #region Public methods

    /// <summary>
    /// Copy data from an object in to the dialog box
    /// </summary>
    /// <remarks>Prefills the data before displaying the dialog box</remarks>
    /// <param name="item">Object to read</param>
    public void LoadItem( ProjectContactRecord item )
    {
        // The item must be non-null; its name and association are copied straight into the
        // controls.
        nameTextBox.Text = item.Name;
        // When the entry is linked to a contact, the name is shown but locked. SaveItem skips
        // writing the name in the same case, so the two checks must stay in step.
        nameTextBox.ReadOnly = DataRecord.IsValidId(item.ContactId);

        associationEditor.Text = item.Association;
    }

    /// <summary>
    /// Copy data from the dialog box in to an object
    /// </summary>
    /// <remarks>Copies the data once the dialog box has closed</remarks>
    /// <param name="item">Object to set</param>
    public void SaveItem( ProjectContactRecord item )
    {
        // This keeps the object's existing name whenever it is linked to a contact, even if the
        // text box somehow changed.
        if( !DataRecord.IsValidId(item.ContactId) )
        {
            // The name is written only for an entry with no valid contact id, which matches the
            // read-only rule in LoadItem.
            item.Name = nameTextBox.Text;
        }
        // The association is always written back, whatever the sync state.
        item.Association = associationEditor.Text;
    }

    /// <summary>
    /// The name used for saving layout preferences
    /// </summary>
    protected override string FormLayoutPrefPath
    {
        get
        {
            // The key is a constant, so every instance of this dialog reads and writes the same
            // stored layout.
            return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᓜᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ");
        }
    }

    #endregion Public methods

    #region Standard Windows Methods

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

        // The base disposal runs last, after the designer components are released.
        base.Dispose( disposing );
    }

    #endregion Standard Windows Methods

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.nameLabel = new System.Windows.Forms.Label();
        this.nameTextBox = new System.Windows.Forms.TextBox();
        this.pagePanel = new System.Windows.Forms.Panel();
        this.associationEditor = new MultilineTextEditor();
        this.associationLabel = new System.Windows.Forms.Label();
        this.okButton = new Infragistics.Win.Misc.UltraButton();
        this.cancelButton = new Infragistics.Win.Misc.UltraButton();
        this.pagePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.associationEditor)).BeginInit();
        this.SuspendLayout();
        // 
        // nameLabel
        // 
        this.nameLabel.Location = new System.Drawing.Point(8, 8);
        this.nameLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.nameLabel.Size = new System.Drawing.Size(40, 23);
        this.nameLabel.TabIndex = 0;
        this.nameLabel.Text = StringDecoder.Decode("ᒏᒷᓊᓖᓎᒣ");
        this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // nameTextBox
        // 
        this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.nameTextBox.Location = new System.Drawing.Point(48, 8);
        this.nameTextBox.Name = StringDecoder.Decode("ᓖᒷᓊᓖᓎᒮᓍᓒᓝᓘᓛ");
        this.nameTextBox.Size = new System.Drawing.Size(400, 20);
        this.nameTextBox.TabIndex = 1;
        this.nameTextBox.Text = "";
        // 
        // pagePanel
        // 
        this.pagePanel.Anchor = (System.Windows.Forms.AnchorStyles.Top
        | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left
        | System.Windows.Forms.AnchorStyles.Right;
        this.pagePanel.Controls.Add(this.associationEditor);
        this.pagePanel.Controls.Add(this.associationLabel);
        this.pagePanel.Location = new System.Drawing.Point(0, 32);
        this.pagePanel.Name = StringDecoder.Decode("ᓖᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
        this.pagePanel.Size = new System.Drawing.Size(456, 168);
        this.pagePanel.TabIndex = 2;
        // 
        // associationEditor
        // 
        this.associationEditor.AcceptsReturn = true;
        this.associationEditor.AlwaysInEditMode = true;
        this.associationEditor.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.associationEditor.Location = new System.Drawing.Point(8, 24);
        this.associationEditor.Multiline = true;
        this.associationEditor.Name = StringDecoder.Decode("ᓖᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
        this.associationEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.associationEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.associationEditor.Size = new System.Drawing.Size(440, 136);
        this.associationEditor.TabIndex = 1;
        // 
        // associationLabel
        // 
        this.associationLabel.Location = new System.Drawing.Point(8, 8);
        this.associationLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
        this.associationLabel.TabIndex = 0;
        this.associationLabel.Text = StringDecoder.Decode("ᒏᒪᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒣ");
        // 
        // okButton
        // 
        this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(140, 200);
        this.okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
        this.okButton.TabIndex = 3;
        this.okButton.Text = StringDecoder.Decode("ᒏᒸᒴ");
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(244, 200);
        this.cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
        this.cancelButton.TabIndex = 4;
        this.cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
        // 
        // ItemPropertiesDialog
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(456, 227);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.nameTextBox);
        this.Controls.Add(this.nameLabel);
        this.Controls.Add(this.pagePanel);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(464, 264);
        this.Name = StringDecoder.Decode("ᒹᒲᒬᓘᓗᓝᓊᓌᓝᒭᓒᓊᓕᓘᓐ");
        this.ShowInTaskbar = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒬᓘᓗᓝᓊᓌᓝ");
        this.pagePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.associationEditor)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion Windows Form Designer generated code
}
