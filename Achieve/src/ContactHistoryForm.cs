/*
 * Edits one contact history entry inside a parent entry form. InitializeControls fills the type,
 * context, duration and time lists. LoadData copies the entry from TypedInformationForm into the
 * controls, ValidateData checks the start time, and SaveData writes the control values back to the
 * same entry. Every override calls its base method first. Type and context are overwritten only
 * when an item is selected, and the start date and time only when the date editor holds a date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;


#region ContactHistoryForm class definition

/// <summary>
/// Panel showing a single contact history entry
/// </summary>
public class ContactHistoryForm : ContactHistoryEntryForm.ChildFormContext
{
	private System.Windows.Forms.Label subjectLabel;
	private System.Windows.Forms.TextBox subjectEdit;
	private System.Windows.Forms.Label startDateLabel;
	private DatePicker startDateEditor;
	private System.Windows.Forms.Label timeLabel;
	private TimeOfDayComboBox startTimeEditor;
	private System.Windows.Forms.Label typeLabel;
	private AutoCompleteCombo typeCombo;
	private System.Windows.Forms.Label contextLabel;
	private AutoCompleteCombo contextCombo;
	private System.Windows.Forms.Label durationLabel;
	private DurationComboEditor durationEditor;
	private System.Windows.Forms.Label notesLabel;
	private RichNotesEditor notesEditor;
	private System.Windows.Forms.Panel notesPanel;
	private System.ComponentModel.Container components = null;

	#region ContactHistoryForm class initialization... Constructors

	/// <summary>
	/// Constructor
	/// </summary>
	public ContactHistoryForm()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

	/// <summary>
	/// Set up the list values of the controls
	/// </summary>
	protected override void InitializeControls()
	{
		// The list controls are filled before LoadData runs, so the entry's type and context can
		// be matched against items that already exist.
		base.InitializeControls();

		// Both combos are filled from enum members, so SaveData can cast the selected value
		// straight back to the enum type.
		ComboLoader.FillEnum(typeCombo, typeof(Dalriza.Achieve.CRM.ContactHistoryType));
		ComboLoader.FillEnum(contextCombo, typeof(Dalriza.Achieve.CRM.ContactHistoryContext));
		durationEditor.RefreshListValues();
		startTimeEditor.RefreshListValues();
	}
	#endregion

	#region Contact history methods

	/// <summary>
	/// Data loading for form
	/// </summary>
	/// <param name="bInitial">First time loaded</param>
	protected override void LoadData(bool bInitial)
	{
		base.LoadData(bInitial);

		// Copies the entry's values into the controls; SaveData writes them back.
		ContactHistoryEntry entry = TypedInformationForm();
		subjectEdit.Text = entry.Subject;
		typeCombo.SelectMatchingItem(entry.Type, 0);
		contextCombo.SelectMatchingItem(entry.Context, 0);
		// The date and time editors both take StartDateTime; HasStartDateTime tells the date
		// editor whether a date is set at all.
		startDateEditor.SetDate(entry.StartDateTime, entry.HasStartDateTime);
		startTimeEditor.SetTime(entry.StartDateTime);
		// The duration becomes display text with an automatically chosen unit, and SaveData parses
		// that text back through GetTimeDuration.
		durationEditor.Text = new TimeDuration(entry.Duration).FormatWithUnitNameAuto();
		notesEditor.SetRtfText(entry.Notes);
	}

	/// <summary>
	/// Writes the controls back into the entry that LoadData read from.
	/// </summary>
	protected override void SaveData()
	{
		base.SaveData();

		ContactHistoryEntry entry = TypedInformationForm();
		entry.Subject = subjectEdit.Text;
		// With no item selected, the entry keeps its previous Type; the same applies to Context
		// below.
		if (typeCombo.HasSelectedItem())
			entry.Type = (Dalriza.Achieve.CRM.ContactHistoryType)typeCombo.GetSelectedValue();
		if (contextCombo.HasSelectedItem())
			entry.Context = (Dalriza.Achieve.CRM.ContactHistoryContext)contextCombo.GetSelectedValue();
		// Without a date, StartDateTime is left untouched and any time typed alone is ignored.
		// Otherwise the date part is taken at midnight and the time of day is added, so a chosen
		// day plus 14:30 gives that day at 14:30.
		if (startDateEditor.HasDate)
			entry.StartDateTime = startDateEditor.GetDate(entry.StartDateTime).Date + startTimeEditor.ReactivateValueListOwner().TimeOfDay;
		Dalriza.TimeDurationUnits units;
		// The units reported by the editor are discarded and only total minutes are kept, so one
		// and a half hours is stored as 90 minutes.
		entry.Duration = TimeSpan.FromMinutes(durationEditor.GetTimeDuration(out units).TotalMinutes);
		entry.Notes = notesEditor.GetRtfText();
	}

	protected override bool ValidateData()
	{
		// A failure in the base checks returns at once, before the start time is examined.
		if (!base.ValidateData())
			return false;
		// A start time that does not parse blocks saving instead of failing half way through SaveData.
		if (startDateEditor.HasDate && !startTimeEditor.ExitEditModeIfActive())
		{
			// Shows a warning box, then moves focus to the time editor so the user can correct the
			// value before saving again.
			AppInfo.ShowMessage(StringDecoder.Decode("ᒲᓗᓟᓊᓕᓒᓍᒉᓝᓒᓖᓎᒉᓟᓊᓕᓞᓎ"), StringDecoder.Decode("ᒽᓒᓖᓎᒉᒿᓊᓕᓞᓎ"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			startTimeEditor.Focus();
			return false;
		}
		return true;
	}
	#endregion
	#region Clean up methods

	/// <summary>
	/// Clean up method
	/// </summary>
	/// <param name="explicitDisposing">Whether this is being explicitly called</param>
	protected override void Dispose(bool explicitDisposing)
	{
		// Only an explicit dispose releases the designer components; finalizer calls go straight
		// to the base.
		if(explicitDisposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose (explicitDisposing);
	}
	#endregion

	/// <summary>
	/// Subject text of the entry
	/// </summary>
	public string DetailSyncEnabled
	{
		// Despite the name, this returns the subject text box's current text.
		get
		{
			return(subjectEdit.Text);
		}
	}

	#region Component Designer generated code

	/// <summary>
	/// Builds the fixed layout. All names, captions and status bar texts come from
	/// StringDecoder.Decode, and the notes editor sits inside notesPanel rather than directly on
	/// the form.
	/// </summary>
	private void InitializeComponent()
	{
		this.subjectLabel = new System.Windows.Forms.Label();
		this.subjectEdit = new System.Windows.Forms.TextBox();
		this.startDateLabel = new System.Windows.Forms.Label();
		this.startDateEditor = new DatePicker();
		this.timeLabel = new System.Windows.Forms.Label();
		this.startTimeEditor = new TimeOfDayComboBox();
		this.typeLabel = new System.Windows.Forms.Label();
		this.typeCombo = new AutoCompleteCombo();
		this.contextLabel = new System.Windows.Forms.Label();
		this.contextCombo = new AutoCompleteCombo();
		this.durationLabel = new System.Windows.Forms.Label();
		this.durationEditor = new DurationComboEditor();
		this.notesLabel = new System.Windows.Forms.Label();
		this.notesEditor = new RichNotesEditor();
		this.notesPanel = new System.Windows.Forms.Panel();
		((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.startTimeEditor)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.typeCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.contextCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.durationEditor)).BeginInit();
		this.notesPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// subjectLabel
		// 
		this.subjectLabel.Location = new System.Drawing.Point(8, 8);
		this.subjectLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.subjectLabel.Size = new System.Drawing.Size(48, 23);
		StatusBarHelper.SetStatusBarText(this.subjectLabel, StringDecoder.Decode(""));
		this.subjectLabel.TabIndex = 0;
		this.subjectLabel.Text = StringDecoder.Decode("ᒏᒼᓞᓋᓓᓎᓌᓝᒣ");
		this.subjectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// subjectEdit
		// 
		this.subjectEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.subjectEdit.Location = new System.Drawing.Point(72, 8);
		this.subjectEdit.Name = StringDecoder.Decode("ᓖᒼᓞᓋᓓᓎᓌᓝᒮᓍᓒᓝᓘᓛ");
		this.subjectEdit.Size = new System.Drawing.Size(432, 20);
		StatusBarHelper.SetStatusBarText(this.subjectEdit, StringDecoder.Decode("ᒼᓞᓋᓓᓎᓌᓝᒉᓘᓏᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝᒉᓕᓘᓐᒉᓎᓗᓝᓛᓢ"));
		this.subjectEdit.TabIndex = 1;
		this.subjectEdit.Text = StringDecoder.Decode("");
		// 
		// startDateLabel
		// 
		this.startDateLabel.Location = new System.Drawing.Point(8, 72);
		this.startDateLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.startDateLabel.Size = new System.Drawing.Size(64, 23);
		StatusBarHelper.SetStatusBarText(this.startDateLabel, StringDecoder.Decode(""));
		this.startDateLabel.TabIndex = 6;
		this.startDateLabel.Text = StringDecoder.Decode("ᒏᒼᓝᓊᓛᓝᒉᒭᓊᓝᓎᒣ");
		this.startDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// startDateEditor
		// 
		this.startDateEditor.AutoSize = true;
		this.startDateEditor.Location = new System.Drawing.Point(72, 72);
		this.startDateEditor.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓛᓝᒭᓊᓝᓎᒮᓍᓒᓝᓘᓛ");
		this.startDateEditor.NullText = StringDecoder.Decode("ᒷᓘᓗᓎ");
		this.startDateEditor.Size = new System.Drawing.Size(104, 21);
		StatusBarHelper.SetStatusBarText(this.startDateEditor, StringDecoder.Decode("ᒼᓝᓊᓛᓝᒉᓍᓊᓝᓎᒉᓏᓘᓛᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝ"));
		this.startDateEditor.TabIndex = 7;
		// 
		// timeLabel
		// 
		this.timeLabel.Location = new System.Drawing.Point(184, 72);
		this.timeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.timeLabel.Size = new System.Drawing.Size(40, 23);
		StatusBarHelper.SetStatusBarText(this.timeLabel, StringDecoder.Decode(""));
		this.timeLabel.TabIndex = 8;
		this.timeLabel.Text = StringDecoder.Decode("ᒽᓒᓖᓎᒣ");
		this.timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// startTimeEditor
		// 
		this.startTimeEditor.AutoSize = true;
		this.startTimeEditor.Location = new System.Drawing.Point(216, 72);
		this.startTimeEditor.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓛᓝᒽᓒᓖᓎᒮᓍᓒᓝᓘᓛ");
		this.startTimeEditor.Size = new System.Drawing.Size(96, 21);
		StatusBarHelper.SetStatusBarText(this.startTimeEditor, StringDecoder.Decode("ᒼᓝᓊᓛᓝᒉᓝᓒᓖᓎᒉᓏᓘᓛᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝ"));
		this.startTimeEditor.TabIndex = 9;
		// 
		// typeLabel
		// 
		this.typeLabel.Location = new System.Drawing.Point(8, 40);
		this.typeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		this.typeLabel.Size = new System.Drawing.Size(40, 23);
		StatusBarHelper.SetStatusBarText(this.typeLabel, StringDecoder.Decode(""));
		this.typeLabel.TabIndex = 2;
		this.typeLabel.Text = StringDecoder.Decode("ᒏᒽᓢᓙᓎᒣ");
		this.typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// typeCombo
		// 
		this.typeCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.typeCombo.AutoSize = true;
		this.typeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
		this.typeCombo.Location = new System.Drawing.Point(72, 40);
		this.typeCombo.Name = StringDecoder.Decode("ᓖᒽᓢᓙᓎᒮᓍᓒᓝᓘᓛ");
		this.typeCombo.Size = new System.Drawing.Size(240, 21);
		this.typeCombo.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
		StatusBarHelper.SetStatusBarText(this.typeCombo, StringDecoder.Decode("ᒽᓢᓙᓎᒉᓘᓏᒉᓌᓘᓗᓝᓊᓌᓝᒉᓕᓘᓐ"));
		this.typeCombo.TabIndex = 3;
		// 
		// contextLabel
		// 
		this.contextLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.contextLabel.Location = new System.Drawing.Point(320, 40);
		this.contextLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
		this.contextLabel.Size = new System.Drawing.Size(48, 23);
		StatusBarHelper.SetStatusBarText(this.contextLabel, StringDecoder.Decode(""));
		this.contextLabel.TabIndex = 4;
		this.contextLabel.Text = StringDecoder.Decode("ᒏᒬᓘᓗᓝᓎᓡᓝᒣ");
		this.contextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// contextCombo
		// 
		this.contextCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.contextCombo.AutoSize = true;
		this.contextCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
		this.contextCombo.Location = new System.Drawing.Point(376, 40);
		this.contextCombo.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓝᓎᓡᓝᒮᓍᓒᓝᓘᓛ");
		this.contextCombo.Size = new System.Drawing.Size(128, 21);
		this.contextCombo.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
		StatusBarHelper.SetStatusBarText(this.contextCombo, StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝᒉᓒᓗᒉᓠᓑᓒᓌᓑᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝᒉᓕᓘᓐᒉᓘᓌᓌᓞᓛᓛᓎᓍ"));
		this.contextCombo.TabIndex = 5;
		// 
		// durationLabel
		// 
		this.durationLabel.Location = new System.Drawing.Point(320, 72);
		this.durationLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒟ");
		this.durationLabel.Size = new System.Drawing.Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.durationLabel, StringDecoder.Decode(""));
		this.durationLabel.TabIndex = 10;
		this.durationLabel.Text = StringDecoder.Decode("ᒏᒭᓞᓛᓊᓝᓒᓘᓗᒣ");
		this.durationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// durationEditor
		// 
		this.durationEditor.AutoSize = true;
		this.durationEditor.Location = new System.Drawing.Point(376, 72);
		this.durationEditor.Name = StringDecoder.Decode("ᓖᒭᓞᓛᓊᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.durationEditor.Size = new System.Drawing.Size(128, 21);
		StatusBarHelper.SetStatusBarText(this.durationEditor, StringDecoder.Decode("ᒭᓞᓛᓊᓝᓒᓘᓗᒉᓘᓏᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝ"));
		this.durationEditor.TabIndex = 11;
		// 
		// notesLabel
		// 
		this.notesLabel.Location = new System.Drawing.Point(8, 104);
		this.notesLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒠ");
		this.notesLabel.Size = new System.Drawing.Size(40, 23);
		StatusBarHelper.SetStatusBarText(this.notesLabel, StringDecoder.Decode(""));
		this.notesLabel.TabIndex = 12;
		this.notesLabel.Text = StringDecoder.Decode("ᒏᒷᓘᓝᓎᓜᒣ");
		// 
		// notesEditor
		// 
		this.notesEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.notesEditor.AutoExpand = true;
		this.notesEditor.AutoScroll = true;
		this.notesEditor.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
		this.notesEditor.Font = new System.Drawing.Font(StringDecoder.Decode("ᒪᓛᓒᓊᓕ"), 10f);
		this.notesEditor.Location = new System.Drawing.Point(2, 2);
		this.notesEditor.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒮᓍᓒᓝᓘᓛ");
		this.notesEditor.Size = new System.Drawing.Size(493, 133);
		StatusBarHelper.SetStatusBarText(this.notesEditor, StringDecoder.Decode("ᒷᓘᓝᓎᓜᒉᓏᓘᓛᒉᓝᓑᓎᒉᓌᓘᓗᓝᓊᓌᓝᒉᓕᓘᓐ"));
		this.notesEditor.TabIndex = 13;
		// 
		// notesPanel
		// 
		this.notesPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.notesPanel.BackColor = System.Drawing.SystemColors.Window;
		this.notesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.notesPanel.Controls.Add(this.notesEditor);
		this.notesPanel.Location = new System.Drawing.Point(8, 120);
		this.notesPanel.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᒮᓍᓒᓝᓘᓛᒹᓊᓗᓎᓕ");
		this.notesPanel.Size = new System.Drawing.Size(496, 136);
		StatusBarHelper.SetStatusBarText(this.notesPanel, StringDecoder.Decode(""));
		this.notesPanel.TabIndex = 13;
		// 
		// ContactHistoryForm
		// 
		this.Controls.Add(this.durationEditor);
		this.Controls.Add(this.durationLabel);
		this.Controls.Add(this.contextCombo);
		this.Controls.Add(this.contextLabel);
		this.Controls.Add(this.typeCombo);
		this.Controls.Add(this.typeLabel);
		this.Controls.Add(this.startTimeEditor);
		this.Controls.Add(this.timeLabel);
		this.Controls.Add(this.startDateEditor);
		this.Controls.Add(this.startDateLabel);
		this.Controls.Add(this.subjectEdit);
		this.Controls.Add(this.subjectLabel);
		this.Controls.Add(this.notesPanel);
		this.Controls.Add(this.notesLabel);
		this.Name = StringDecoder.Decode("ᒬᒱᒲᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(512, 264);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
		((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.startTimeEditor)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.typeCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.contextCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.durationEditor)).EndInit();
		this.notesPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion
}
#endregion
