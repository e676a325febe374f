/*
 * Binds one NoteItem to the editing controls on the note detail tab. LoadData first rebuilds the
 * subject choices from every stored note, then copies the record's fields into the controls and
 * loads the rich-text body last. SaveData copies title, subject, keywords, the flag when one is
 * selected, and the body as both RTF and plain text. Both reach the record through
 * TypedInformationForm, so the page must be hosted by a NoteRecordForm. That form also reads the
 * title through DetailSyncEnabled for its caption.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Dalriza.Achieve.EFL;
using Dalriza.Record;
public class NoteRecordPage:NoteRecordForm.NoteRecordFormPageBase{
    public NoteRecordPage() {
        InitializeComponent();
    }
    protected override void InitializeControls() {
        base.InitializeControls();
        // The flag list is filled once here from the NoteFlag values. LoadData only selects among
        // these items and never refills them.
        ComboLoader.FillEnum(flagCombo, typeof(NoteFlag));
    }
    protected override void LoadData(bool loadDisplayCaptionOnly) {
        base.LoadData(loadDisplayCaptionOnly);
        // Keys are subject strings, so notes with subjects "Work", "Home" and "Work" yield two
        // items.
        Hashtable distinctSubjects = new Hashtable();
        // Loads every note with no filter, because subject choices come from subjects already used
        // on any note.
        global::System.Collections.ArrayList subjectRecords = MainDatabaseConnection().Notes.SelectBase(null);
        // The list is cleared first so that repeated loads do not append the same subjects again.
        subjectCombo.Items.Clear();
        foreach (NoteItem subjectRecord in subjectRecords) {
            string subject = subjectRecord.Subject;
            // The Hashtable drops repeated subjects, so each subject is listed once however many
            // notes share it.
            if (!distinctSubjects.ContainsKey(subject)) {
                distinctSubjects[subject] = true;
                // Each subject serves as both the item value and its display text. The combo sorts
                // items in ascending order.
                subjectCombo.Items.Add(subject, subject);
            }
        }
        // Fields are filled after the subject list is rebuilt, so the current subject is set
        // against the fresh list.
        NoteItem record = TypedInformationForm();
        titleBox.Text = record.Title;
        subjectCombo.Text = record.Subject;
        keywordsBox.Text = record.Keywords;
        dateEditor.SetDate(record.Date, record.HasDate);
        // The editor is cleared and given Arial 9 before the body is parsed, so body text with no
        // font of its own uses that default.
        notesEditor.Clear();
        notesEditor.Selection.FontName = "Arial";
        notesEditor.Selection.FontSize = 9F;
        // The second argument is the fallback item index when the record's flag has no match.
        flagCombo.SelectMatchingItem(record.Flag, 0);
        notesEditor.SetRtfText(record.Notes);
    }
    protected override void SaveData() {
        base.SaveData();
        NoteItem record = TypedInformationForm();
        record.Title = titleBox.Text;
        record.Subject = subjectCombo.Text;
        record.Keywords = keywordsBox.Text;
        // The note's date has no setter, so the date shown is not written back.
        if (flagCombo.HasSelectedItem()) {
            // With no selected item, the record keeps the flag it already had.
            record.Flag = (NoteFlag)flagCombo.GetSelectedValue();
        }
        // One editor feeds two fields: Notes keeps the formatted RTF and NoteText takes the plain
        // text.
        record.Notes = notesEditor.GetRtfText();
        record.NoteText = notesEditor.Text;
    }
    protected override bool ValidateData() {
        // The page adds no checks of its own, so its result is exactly the base result.
        if (!base.ValidateData()) {
            return false;
        }
        return true;
    }
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// NoteRecordForm.UpdateCaption builds its window caption from this value.
    /// </summary>
    public string DetailSyncEnabled() {
        return titleBox.Text;
    }
    private void InitializeComponent() {
        this.titleLabel = new System.Windows.Forms.Label();
        this.titleBox = new System.Windows.Forms.TextBox();
        this.subjectLabel = new System.Windows.Forms.Label();
        this.subjectCombo = new AutoCompleteCombo();
        this.keywordsBox = new System.Windows.Forms.TextBox();
        this.dateLabel = new System.Windows.Forms.Label();
        this.dateEditor = new DatePicker();
        this.bodyPanel = new System.Windows.Forms.Panel();
        this.bodyInnerPanel = new System.Windows.Forms.Panel();
        this.notesHost = new System.Windows.Forms.Panel();
        this.notesEditor = new RichNotesEditor();
        this.notesLabel = new System.Windows.Forms.Label();
        this.suggestButton = new Infragistics.Win.Misc.UltraButton();
        this.flagLabel = new System.Windows.Forms.Label();
        this.flagCombo = new AutoCompleteCombo();
        ((System.ComponentModel.ISupportInitialize)(this.subjectCombo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEditor)).BeginInit();
        this.bodyPanel.SuspendLayout();
        this.bodyInnerPanel.SuspendLayout();
        this.notesHost.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.flagCombo)).BeginInit();
        this.SuspendLayout();
        this.titleLabel.Location = new System.Drawing.Point(8, 8);
        this.titleLabel.Name = "n_Label_Title";
        this.titleLabel.Size = new System.Drawing.Size(32, 23);
        StatusBarHelper.SetStatusBarText(this.titleLabel, "");
        this.titleLabel.TabIndex = 0;
        this.titleLabel.Text = "Title:";
        this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.titleBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.titleBox.Location = new System.Drawing.Point(96, 8);
        this.titleBox.Name = "n_TextBox_Title";
        this.titleBox.Size = new System.Drawing.Size(376, 20);
        StatusBarHelper.SetStatusBarText(this.titleBox, "");
        this.titleBox.TabIndex = 1;
        this.titleBox.Text = "";
        this.subjectLabel.Location = new System.Drawing.Point(8, 40);
        this.subjectLabel.Name = "n_Label_Subject";
        this.subjectLabel.Size = new System.Drawing.Size(48, 23);
        StatusBarHelper.SetStatusBarText(this.subjectLabel, "");
        this.subjectLabel.TabIndex = 2;
        this.subjectLabel.Text = "Subject:";
        this.subjectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.subjectCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.subjectCombo.AutoSize = true;
        this.subjectCombo.Location = new System.Drawing.Point(96, 40);
        this.subjectCombo.Name = "n_UltraComboEditor_Subject";
        this.subjectCombo.Size = new System.Drawing.Size(376, 21);
        this.subjectCombo.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
        StatusBarHelper.SetStatusBarText(this.subjectCombo, "");
        this.subjectCombo.TabIndex = 3;
        this.keywordsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.keywordsBox.Location = new System.Drawing.Point(96, 72);
        this.keywordsBox.Name = "n_TextBox_Keywords";
        this.keywordsBox.Size = new System.Drawing.Size(376, 20);
        StatusBarHelper.SetStatusBarText(this.keywordsBox, "");
        this.keywordsBox.TabIndex = 5;
        this.keywordsBox.Text = "";
        this.dateLabel.Location = new System.Drawing.Point(8, 104);
        this.dateLabel.Name = "n_Label_Keywords";
        this.dateLabel.Size = new System.Drawing.Size(64, 23);
        StatusBarHelper.SetStatusBarText(this.dateLabel, "");
        this.dateLabel.TabIndex = 6;
        this.dateLabel.Text = "Keywords:";
        this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.dateEditor.AutoSize = true;
        this.dateEditor.Location = new System.Drawing.Point(96, 104);
        this.dateEditor.Name = "n_DateEditor_Date";
        this.dateEditor.NullText = "Empty";
        this.dateEditor.Size = new System.Drawing.Size(120, 21);
        StatusBarHelper.SetStatusBarText(this.dateEditor, "");
        this.dateEditor.TabIndex = 7;
        this.bodyPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.bodyPanel.Controls.Add(this.bodyInnerPanel);
        this.bodyPanel.Location = new System.Drawing.Point(0, 128);
        this.bodyPanel.Name = "n_Panel1";
        this.bodyPanel.Size = new System.Drawing.Size(480, 184);
        StatusBarHelper.SetStatusBarText(this.bodyPanel, "");
        this.bodyPanel.TabIndex = 10;
        this.bodyInnerPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.bodyInnerPanel.Controls.Add(this.notesHost);
        this.bodyInnerPanel.Controls.Add(this.notesLabel);
        this.bodyInnerPanel.Location = new System.Drawing.Point(0, 0);
        this.bodyInnerPanel.Name = "n_Panel2";
        this.bodyInnerPanel.Size = new System.Drawing.Size(480, 176);
        StatusBarHelper.SetStatusBarText(this.bodyInnerPanel, "");
        this.bodyInnerPanel.TabIndex = 0;
        this.notesHost.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.notesHost.BackColor = System.Drawing.SystemColors.Window;
        this.notesHost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.notesHost.Controls.Add(this.notesEditor);
        this.notesHost.Location = new System.Drawing.Point(8, 24);
        this.notesHost.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᒮᓍᓒᓝᓘᓛᒹᓊᓗᓎᓕ");
        this.notesHost.Size = new System.Drawing.Size(464, 144);
        StatusBarHelper.SetStatusBarText(this.notesHost, "");
        this.notesHost.TabIndex = 1;
        this.notesEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.notesEditor.AutoExpand = true;
        this.notesEditor.AutoScroll = true;
        this.notesEditor.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
        this.notesEditor.Font = new System.Drawing.Font("Arial", 8.150944F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.notesEditor.Location = new System.Drawing.Point(2, 2);
        this.notesEditor.Name = "n_TXTextControl_Notes";
        this.notesEditor.Size = new System.Drawing.Size(461, 141);
        StatusBarHelper.SetStatusBarText(this.notesEditor, "Click here to enter your notes.");
        this.notesEditor.TabIndex = 1;
        this.notesLabel.Location = new System.Drawing.Point(8, 8);
        this.notesLabel.Name = "n_Label_Note";
        this.notesLabel.Size = new System.Drawing.Size(48, 23);
        StatusBarHelper.SetStatusBarText(this.notesLabel, "");
        this.notesLabel.TabIndex = 0;
        this.notesLabel.Text = "Note:";
        this.suggestButton.Location = new System.Drawing.Point(8, 72);
        this.suggestButton.Name = "n_UltraButton_SpellCheckStringEditor";
        this.suggestButton.Size = new System.Drawing.Size(80, 23);
        StatusBarHelper.SetStatusBarText(this.suggestButton, "");
        this.suggestButton.TabIndex = 4;
        this.suggestButton.Text = "Spell Check...";
        this.suggestButton.Click += new System.EventHandler(this.n_UltraButton_SpellCheckStringEditor_Click);
        this.flagLabel.Location = new System.Drawing.Point(224, 104);
        this.flagLabel.Name = "n_Label_Flag";
        this.flagLabel.Size = new System.Drawing.Size(32, 23);
        StatusBarHelper.SetStatusBarText(this.flagLabel, "");
        this.flagLabel.TabIndex = 8;
        this.flagLabel.Text = "Flag:";
        this.flagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.flagCombo.AutoSize = true;
        this.flagCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.flagCombo.Location = new System.Drawing.Point(256, 104);
        this.flagCombo.MaxDropDownItems = 12;
        this.flagCombo.Name = "n_UltraComboEditor_Flag";
        this.flagCombo.Size = new System.Drawing.Size(128, 21);
        StatusBarHelper.SetStatusBarText(this.flagCombo, "");
        this.flagCombo.TabIndex = 9;
        this.Controls.Add(this.flagCombo);
        this.Controls.Add(this.flagLabel);
        this.Controls.Add(this.suggestButton);
        this.Controls.Add(this.bodyPanel);
        this.Controls.Add(this.dateEditor);
        this.Controls.Add(this.dateLabel);
        this.Controls.Add(this.keywordsBox);
        this.Controls.Add(this.subjectCombo);
        this.Controls.Add(this.subjectLabel);
        this.Controls.Add(this.titleBox);
        this.Controls.Add(this.titleLabel);
        this.Name = "NoteFormControl";
        this.Size = new System.Drawing.Size(480, 312);
        StatusBarHelper.SetStatusBarText(this, "");
        ((System.ComponentModel.ISupportInitialize)(this.subjectCombo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEditor)).EndInit();
        this.bodyPanel.ResumeLayout(false);
        this.bodyInnerPanel.ResumeLayout(false);
        this.notesHost.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.flagCombo)).EndInit();
        this.ResumeLayout(false);
    }
    /// <summary>
    /// This handler is wired to suggestButton.Click in InitializeComponent.
    /// </summary>
    private void n_UltraButton_SpellCheckStringEditor_Click(object sender, System.EventArgs e) {
        // The keywords text is replaced by whatever the document returns for it.
        keywordsBox.Text = CurrentDocument().EditKeywords(keywordsBox.Text);
    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.TextBox titleBox;
    private System.Windows.Forms.Label subjectLabel;
    private AutoCompleteCombo subjectCombo;
    private System.Windows.Forms.TextBox keywordsBox;
    private System.Windows.Forms.Label dateLabel;
    private DatePicker dateEditor;
    private System.Windows.Forms.Panel bodyPanel;
    private System.Windows.Forms.Panel bodyInnerPanel;
    private System.Windows.Forms.Panel notesHost;
    private RichNotesEditor notesEditor;
    private System.Windows.Forms.Label notesLabel;
    private Infragistics.Win.Misc.UltraButton suggestButton;
    private System.Windows.Forms.Label flagLabel;
    private AutoCompleteCombo flagCombo;
}
