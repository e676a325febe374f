/*
 * Edits a metric record on one page of the appointment information form. LoadData copies the
 * record into the controls and two fields, ValidateData checks the reminder time, and SaveData
 * writes everything back. Owner and recurrence live in fields rather than editable controls,
 * change only through their buttons' pickers, and reach the record only when SaveData runs. The
 * description and reason panels share the lower area through a vertical springer layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Dalriza.Achieve.DGP;
using Dalriza.Common.Layout;

public partial class MetricGeneralPage : AppointmentInfoForm.EditFormBase
{
	private IContainer components = new Container();
	private Dalriza.Common.Layout.Springer springer;
	/// <summary>
	/// Owner chosen for the metric. Set by LoadData and by OnSetOwnerClick, and read only by
	/// SaveData.
	/// </summary>
	private Guid ownerId;
	/// <summary>
	/// Recurrence rule being edited; null means the metric has none. Every change to it is followed
	/// by UpdateRecurrenceText, so the read-only box stays in step.
	/// </summary>
	private RecurrenceRule recurrence;

	private Label titleLabel;
	private TextBox titleEditor;
	private Label ownerLabel;
	private TextBox ownerEditor;
	private UltraButton setOwnerButton;
	private Label categoryLabel;
	private TextBox categoryEditor;
	private Panel springerPanel;
	private Panel reasonPanel;
	private MultilineTextEditor reasonEditor;
	private Label reasonLabel;
	private Panel descriptionPanel;
	private MultilineTextEditor descriptionEditor;
	private Label descriptionLabel;
	private Label recurrenceLabel;
	private TextBox recurrenceEditor;
	private UltraButton setRecurrenceButton;
	private CheckBox hasReminderCheckBox;
	private Label reminderTimeLabel;
	private TimeOfDayComboBox reminderTimeEditor;

	//************************************************************
	public MetricGeneralPage()
	{
		this.InitializeComponent();

		// The view takes the form's container, so disposing the form also disposes it.
		this.springer = new Dalriza.Common.Layout.Springer(this.components);
		this.springer.ContainerControl = this.springerPanel;
		this.springer.Orientation = SpringerOrientation.Vertical;
		// Equal weights of 1 give description and reason the same share of the panel's height.
		this.springer.AddControl(this.descriptionPanel, 1d);
		this.springer.AddControl(this.reasonPanel, 1d);
	}

	//************************************************************
	protected override void InitializeControls()
	{
		base.InitializeControls();
		// The list values are loaded after the base initialization, before LoadData sets a value
		// from them.
		this.reminderTimeEditor.RefreshListValues();
	}

	//************************************************************
	protected override void LoadData(bool refresh)
	{
		base.LoadData(refresh);

		// The record comes from the host form's typed base property, and SaveData writes to the
		// same record.
		MetricRecord metric = base.TypedInformationForm;

		this.titleEditor.Text = metric.Title;
		this.ownerEditor.Text = metric.OwnerText;
		// The id is kept apart from the text because the owner box is read-only and only shows a
		// name.
		this.ownerId = metric.OwnerId;
		this.categoryEditor.Text = metric.Category;
		this.hasReminderCheckBox.Checked = metric.HasReminder;
		this.reminderTimeEditor.SetTime(metric.ReminderTime);
		// Kept as a rule object, not as text: the text box only shows its description, and
		// OnSetRecurrenceClick hands this object to the dialog.
		this.recurrence = metric.GetRecurrence();
		this.UpdateRecurrenceText(this.recurrence);
		this.descriptionEditor.Text = metric.Description;
		this.reasonEditor.Text = metric.Reason;
	}

	//************************************************************
	protected override void SaveData()
	{
		base.SaveData();

		MetricRecord metric = base.TypedInformationForm;

		metric.Title = this.titleEditor.Text;
		metric.Category = this.categoryEditor.Text;
		// A null rule is passed on as it stands, which is the case after the dialog ended the
		// recurrence.
		metric.SetRecurrence(this.recurrence);
		metric.Description = this.descriptionEditor.Text;
		metric.Reason = this.reasonEditor.Text;
		metric.ReminderTime = this.reminderTimeEditor.ReactivateValueListOwner();
		metric.HasReminder = this.hasReminderCheckBox.Checked;
		// The owner is saved from the stored id, never from the displayed text.
		metric.OwnerId = this.ownerId;
	}

	//************************************************************
	protected override bool ValidateData()
	{
		// The base checks run first; if they fail, the reminder time is not examined and no
		// message is shown.
		if(!base.ValidateData())
		{
			return false;
		}

		// This check runs even when the reminder box is unchecked, so a bad time blocks saving
		// either way.
		if(!this.reminderTimeEditor.ExitEditModeIfActive())
		{
			// Warns with an OK button only, then the page keeps focus on the time box and returns
			// false.
			AppInfo.ShowMessage(StringDecoder.Decode("ᒲᓗᓟᓊᓕᓒᓍᒉᓝᓒᓖᓎᒉᓟᓊᓕᓞᓎ"), StringDecoder.Decode("ᒽᓒᓖᓎᒉᒿᓊᓕᓞᓎ"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.reminderTimeEditor.Focus();
			// Focus and select the bad value so the user can retype it at once.
			this.reminderTimeEditor.SelectionStart = 0;
			this.reminderTimeEditor.SelectionLength = this.reminderTimeEditor.Text.Length;
			return false;
		}

		return true;
	}

	//************************************************************
	protected override void Dispose(bool disposing)
	{
		if(disposing && this.components != null)
		{
			this.components.Dispose();
		}

		base.Dispose(disposing);
	}

	//************************************************************
	public string Title
	{
		// Reads the live text box, so it reflects edits not yet saved to the record.
		get { return this.titleEditor.Text; }
	}

	//************************************************************
	private void InitializeComponent()
	{
		this.titleLabel = new Label();
		this.titleEditor = new TextBox();
		this.ownerLabel = new Label();
		this.ownerEditor = new TextBox();
		this.setOwnerButton = new UltraButton();
		this.categoryLabel = new Label();
		this.categoryEditor = new TextBox();
		this.springerPanel = new Panel();
		this.reasonPanel = new Panel();
		this.reasonEditor = new MultilineTextEditor();
		this.reasonLabel = new Label();
		this.descriptionPanel = new Panel();
		this.descriptionEditor = new MultilineTextEditor();
		this.descriptionLabel = new Label();
		this.recurrenceLabel = new Label();
		this.recurrenceEditor = new TextBox();
		this.setRecurrenceButton = new UltraButton();
		this.hasReminderCheckBox = new CheckBox();
		this.reminderTimeLabel = new Label();
		this.reminderTimeEditor = new TimeOfDayComboBox();
		this.springerPanel.SuspendLayout();
		this.reasonPanel.SuspendLayout();
		((ISupportInitialize)this.reasonEditor).BeginInit();
		this.descriptionPanel.SuspendLayout();
		((ISupportInitialize)this.descriptionEditor).BeginInit();
		((ISupportInitialize)this.reminderTimeEditor).BeginInit();
		this.SuspendLayout();
		// 
		// titleLabel
		// 
		this.titleLabel.Location = new Point(8, 8);
		this.titleLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.titleLabel.Size = new Size(32, 23);
		StatusBarHelper.SetStatusBarText(this.titleLabel, StringDecoder.Decode(""));
		this.titleLabel.TabIndex = 0;
		this.titleLabel.Text = StringDecoder.Decode("ᒏᒽᓒᓝᓕᓎᒣ");
		this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// titleEditor
		// 
		this.titleEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.titleEditor.Location = new Point(72, 8);
		this.titleEditor.Name = StringDecoder.Decode("ᓖᒽᓒᓝᓕᓎᒮᓍᓒᓝᓘᓛ");
		this.titleEditor.Size = new Size(384, 20);
		StatusBarHelper.SetStatusBarText(this.titleEditor, StringDecoder.Decode("ᒽᓒᓝᓕᓎᒉᓘᓏᒉᓝᓑᓎᒉᓖᓎᓝᓛᓒᓌ"));
		this.titleEditor.TabIndex = 1;
		this.titleEditor.Text = StringDecoder.Decode("");
		// 
		// ownerLabel
		// 
		this.ownerLabel.Location = new Point(8, 40);
		this.ownerLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.ownerLabel.Size = new Size(48, 23);
		StatusBarHelper.SetStatusBarText(this.ownerLabel, StringDecoder.Decode(""));
		this.ownerLabel.TabIndex = 2;
		this.ownerLabel.Text = StringDecoder.Decode("ᒏᒸᓠᓗᓎᓛᒣ");
		this.ownerLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// ownerEditor
		// 
		this.ownerEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.ownerEditor.Location = new Point(72, 40);
		this.ownerEditor.Name = StringDecoder.Decode("ᓖᒸᓠᓗᓎᓛᒮᓍᓒᓝᓘᓛ");
		this.ownerEditor.ReadOnly = true;
		this.ownerEditor.Size = new Size(328, 20);
		StatusBarHelper.SetStatusBarText(this.ownerEditor, StringDecoder.Decode("ᒸᓠᓗᓎᓛᒉᓘᓏᒉᓝᓑᓎᒉᓖᓎᓝᓛᓒᓌ"));
		this.ownerEditor.TabIndex = 3;
		this.ownerEditor.TabStop = false;
		this.ownerEditor.Text = StringDecoder.Decode("");
		// 
		// setOwnerButton
		// 
		this.setOwnerButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.setOwnerButton.Location = new Point(408, 40);
		this.setOwnerButton.Name = StringDecoder.Decode("ᓖᒸᓠᓗᓎᓛᒼᓎᓝᒫᓞᓝᓝᓘᓗ");
		this.setOwnerButton.Size = new Size(48, 23);
		StatusBarHelper.SetStatusBarText(this.setOwnerButton, StringDecoder.Decode("ᒼᓎᓝᒉᓝᓑᓎᒉᓘᓠᓗᓎᓛᒉᓘᓏᒉᓝᓑᓎᒉᓖᓎᓝᓛᓒᓌ"));
		this.setOwnerButton.TabIndex = 4;
		this.setOwnerButton.Text = StringDecoder.Decode("ᒏᒼᓎᓝᒗᒗᒗ");
		this.setOwnerButton.Click += new EventHandler(this.OnSetOwnerClick);
		// 
		// categoryLabel
		// 
		this.categoryLabel.Location = new Point(8, 72);
		this.categoryLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.categoryLabel.Size = new Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.categoryLabel, StringDecoder.Decode(""));
		this.categoryLabel.TabIndex = 5;
		this.categoryLabel.Text = StringDecoder.Decode("ᒏᒬᓊᓝᓎᓐᓘᓛᓢᒣ");
		this.categoryLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// categoryEditor
		// 
		this.categoryEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.categoryEditor.Location = new Point(72, 72);
		this.categoryEditor.Name = StringDecoder.Decode("ᓖᒬᓊᓝᓎᓐᓘᓛᓢᒮᓍᓒᓝᓘᓛ");
		this.categoryEditor.Size = new Size(384, 20);
		StatusBarHelper.SetStatusBarText(this.categoryEditor, StringDecoder.Decode("ᒬᓊᓝᓎᓐᓘᓛᓢᒉᓏᓘᓛᒉᓝᓑᓎᒉᓖᓎᓝᓛᓒᓌ"));
		this.categoryEditor.TabIndex = 6;
		this.categoryEditor.Text = StringDecoder.Decode("");
		// 
		// springerPanel
		// 
		this.springerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.springerPanel.Controls.Add(this.reasonPanel);
		this.springerPanel.Controls.Add(this.descriptionPanel);
		this.springerPanel.Location = new Point(0, 168);
		this.springerPanel.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		this.springerPanel.Size = new Size(464, 240);
		StatusBarHelper.SetStatusBarText(this.springerPanel, StringDecoder.Decode(""));
		this.springerPanel.TabIndex = 13;
		// 
		// reasonPanel
		// 
		this.reasonPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
		this.reasonPanel.Controls.Add(this.reasonEditor);
		this.reasonPanel.Controls.Add(this.reasonLabel);
		this.reasonPanel.Location = new Point(0, 128);
		this.reasonPanel.Name = StringDecoder.Decode("ᓖᒻᓎᓊᓜᓘᓗᒹᓊᓗᓎᓕ");
		this.reasonPanel.Size = new Size(464, 100);
		StatusBarHelper.SetStatusBarText(this.reasonPanel, StringDecoder.Decode(""));
		this.reasonPanel.TabIndex = 1;
		// 
		// reasonEditor
		// 
		this.reasonEditor.AcceptsReturn = true;
		this.reasonEditor.AlwaysInEditMode = true;
		this.reasonEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.reasonEditor.Location = new Point(8, 24);
		this.reasonEditor.Multiline = true;
		this.reasonEditor.Name = StringDecoder.Decode("ᓖᒻᓎᓊᓜᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.reasonEditor.Scrollbars = ScrollBars.Vertical;
		this.reasonEditor.ScrollBarVisibility = ScrollBars.Vertical;
		this.reasonEditor.Size = new Size(448, 72);
		StatusBarHelper.SetStatusBarText(this.reasonEditor, StringDecoder.Decode("ᒻᓎᓊᓜᓘᓗᒉᓏᓘᓛᒉᓝᓛᓊᓌᓔᓒᓗᓐᒉᓝᓑᓒᓜᒉᓖᓎᓝᓛᓒᓌ"));
		this.reasonEditor.TabIndex = 1;
		// 
		// reasonLabel
		// 
		this.reasonLabel.Location = new Point(8, 8);
		this.reasonLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
		this.reasonLabel.Size = new Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.reasonLabel, StringDecoder.Decode(""));
		this.reasonLabel.TabIndex = 0;
		this.reasonLabel.Text = StringDecoder.Decode("ᒏᒻᓎᓊᓜᓘᓗᒣ");
		// 
		// descriptionPanel
		// 
		this.descriptionPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
		this.descriptionPanel.Controls.Add(this.descriptionEditor);
		this.descriptionPanel.Controls.Add(this.descriptionLabel);
		this.descriptionPanel.Location = new Point(0, 16);
		this.descriptionPanel.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.descriptionPanel.Size = new Size(464, 100);
		StatusBarHelper.SetStatusBarText(this.descriptionPanel, StringDecoder.Decode(""));
		this.descriptionPanel.TabIndex = 0;
		// 
		// descriptionEditor
		// 
		this.descriptionEditor.AcceptsReturn = true;
		this.descriptionEditor.AlwaysInEditMode = true;
		this.descriptionEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.descriptionEditor.Location = new Point(8, 24);
		this.descriptionEditor.Multiline = true;
		this.descriptionEditor.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.descriptionEditor.Scrollbars = ScrollBars.Vertical;
		this.descriptionEditor.ScrollBarVisibility = ScrollBars.Vertical;
		this.descriptionEditor.Size = new Size(448, 72);
		StatusBarHelper.SetStatusBarText(this.descriptionEditor, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒉᓘᓏᒉᓝᓑᓎᒉᓖᓎᓝᓛᓒᓌ"));
		this.descriptionEditor.TabIndex = 1;
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new Point(8, 8);
		this.descriptionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		StatusBarHelper.SetStatusBarText(this.descriptionLabel, StringDecoder.Decode(""));
		this.descriptionLabel.TabIndex = 0;
		this.descriptionLabel.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
		// 
		// recurrenceLabel
		// 
		this.recurrenceLabel.Location = new Point(8, 104);
		this.recurrenceLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒟ");
		this.recurrenceLabel.Size = new Size(72, 23);
		StatusBarHelper.SetStatusBarText(this.recurrenceLabel, StringDecoder.Decode(""));
		this.recurrenceLabel.TabIndex = 7;
		this.recurrenceLabel.Text = StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒣ");
		this.recurrenceLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// recurrenceEditor
		// 
		this.recurrenceEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.recurrenceEditor.Location = new Point(72, 104);
		this.recurrenceEditor.Name = StringDecoder.Decode("ᓖᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒮᓍᓒᓝᓘᓛ");
		this.recurrenceEditor.ReadOnly = true;
		this.recurrenceEditor.Size = new Size(272, 20);
		StatusBarHelper.SetStatusBarText(this.recurrenceEditor, StringDecoder.Decode("ᒽᓎᓡᓝᓞᓊᓕᒉᓍᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒉᓘᓏᒉᓝᓑᓎᒉᓛᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓙᓊᓝᓝᓎᓛᓗ"));
		this.recurrenceEditor.TabIndex = 8;
		this.recurrenceEditor.TabStop = false;
		this.recurrenceEditor.Text = StringDecoder.Decode("");
		// 
		// setRecurrenceButton
		// 
		this.setRecurrenceButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.setRecurrenceButton.Location = new Point(352, 104);
		this.setRecurrenceButton.Name = StringDecoder.Decode("ᓖᒼᓎᓝᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒫᓞᓝᓝᓘᓗ");
		this.setRecurrenceButton.Size = new Size(104, 23);
		StatusBarHelper.SetStatusBarText(this.setRecurrenceButton, StringDecoder.Decode("ᒼᓎᓝᒉᓝᓑᓎᒉᓛᓎᓌᓞᓛᓛᓎᓗᓌᓎᒉᓙᓊᓝᓝᓎᓛᓗᒉᓏᓘᓛᒉᓝᓑᓎᒉᓖᓎᓝᓛᓒᓌ"));
		this.setRecurrenceButton.TabIndex = 9;
		this.setRecurrenceButton.Text = StringDecoder.Decode("ᒼᓎᓝᒉᒏᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒗᒗᒗ");
		this.setRecurrenceButton.Click += new EventHandler(this.OnSetRecurrenceClick);
		// 
		// hasReminderCheckBox
		// 
		this.hasReminderCheckBox.FlatStyle = FlatStyle.System;
		this.hasReminderCheckBox.Location = new Point(8, 136);
		this.hasReminderCheckBox.Name = StringDecoder.Decode("ᓖᒱᓊᓜᒻᓎᓖᓒᓗᓍᓎᓛᒫᓘᓡ");
		StatusBarHelper.SetStatusBarText(this.hasReminderCheckBox, StringDecoder.Decode("ᒲᓗᓍᓒᓌᓊᓝᓎᓜᒉᓒᓏᒉᓝᓑᓎᒉᓖᓎᓝᓛᓒᓌᒉᓑᓊᓜᒉᓊᓗᒉᓊᓌᓝᓒᓟᓎᒉᓛᓎᓖᓒᓗᓍᓎᓛ"));
		this.hasReminderCheckBox.TabIndex = 10;
		this.hasReminderCheckBox.Text = StringDecoder.Decode("ᒏᒱᓊᓜᒉᒻᓎᓖᓒᓗᓍᓎᓛ");
		// 
		// reminderTimeLabel
		// 
		this.reminderTimeLabel.Location = new Point(112, 136);
		this.reminderTimeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒠ");
		this.reminderTimeLabel.Size = new Size(88, 23);
		StatusBarHelper.SetStatusBarText(this.reminderTimeLabel, StringDecoder.Decode(""));
		this.reminderTimeLabel.TabIndex = 11;
		this.reminderTimeLabel.Text = StringDecoder.Decode("ᒻᓎᓖᓒᓗᓍᓎᓛᒉᒽᓒᒏᓖᓎᒣ");
		this.reminderTimeLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// reminderTimeEditor
		// 
		this.reminderTimeEditor.AutoSize = true;
		this.reminderTimeEditor.Location = new Point(192, 136);
		this.reminderTimeEditor.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒹᓒᓌᓔᓎᓛ");
		this.reminderTimeEditor.Size = new Size(96, 21);
		StatusBarHelper.SetStatusBarText(this.reminderTimeEditor, StringDecoder.Decode("ᒽᓒᓖᓎᒉᓠᓑᓎᓗᒉᓝᓑᓎᒉᓛᓎᓖᓒᓗᓍᓎᓛᒉᓜᓑᓘᓞᓕᓍᒉᓐᓘᒉᓘᓏᓏ"));
		this.reminderTimeEditor.TabIndex = 12;
		// 
		// MetricGeneralPage
		// 
		this.Controls.Add(this.reminderTimeEditor);
		this.Controls.Add(this.reminderTimeLabel);
		this.Controls.Add(this.hasReminderCheckBox);
		this.Controls.Add(this.setRecurrenceButton);
		this.Controls.Add(this.recurrenceEditor);
		this.Controls.Add(this.recurrenceLabel);
		this.Controls.Add(this.springerPanel);
		this.Controls.Add(this.categoryEditor);
		this.Controls.Add(this.categoryLabel);
		this.Controls.Add(this.setOwnerButton);
		this.Controls.Add(this.ownerEditor);
		this.Controls.Add(this.ownerLabel);
		this.Controls.Add(this.titleEditor);
		this.Controls.Add(this.titleLabel);
		this.Name = StringDecoder.Decode("ᒶᒲᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
		this.Size = new Size(464, 408);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
		this.springerPanel.ResumeLayout(false);
		this.reasonPanel.ResumeLayout(false);
		((ISupportInitialize)this.reasonEditor).EndInit();
		this.descriptionPanel.ResumeLayout(false);
		((ISupportInitialize)this.descriptionEditor).EndInit();
		((ISupportInitialize)this.reminderTimeEditor).EndInit();
		this.ResumeLayout(false);
	}

	//************************************************************
	/// <summary>
	/// Shows the metric's recurrence as text; empty when it has none.
	/// </summary>
	private void UpdateRecurrenceText(RecurrenceRule rule)
	{
		// Example: with no recurrence the box is cleared instead of keeping the previous text.
		this.recurrenceEditor.Text = rule != null ? rule.ToDescription() : string.Empty;
	}

	//************************************************************
	/// <summary>
	/// Edits the recurrence (a new one from today when the metric has none); the remove button
	/// ends it. It is saved with the page.
	/// </summary>
	private void OnSetRecurrenceClick(object sender, EventArgs e)
	{
		// A fresh rule starting today is built only when none exists. If the dialog is not
		// confirmed, the field keeps its old value, so that rule is dropped.
		RecurrenceRule rule = this.recurrence != null ? this.recurrence : new RecurrenceRule(DateTime.Today);
		using (RecurrenceDialog dialog = new RecurrenceDialog(rule))
		{
			if (AppInfo.ShowDialog(dialog, null) == DialogResult.OK)
			{
				// On OK, a requested regenerate clears the recurrence to null. Otherwise the field
				// points at the very rule object the dialog was given.
				this.recurrence = dialog.RegenerateRequested ? null : rule;
				this.UpdateRecurrenceText(this.recurrence);
			}
		}
	}

	//************************************************************
	private void OnSetOwnerClick(object sender, EventArgs e)
	{
		Guid selectedOwnerId;

		// If the selection is cancelled, the current owner id and text are kept.
		if(MetricRecord.SelectOwner(this.CurrentDocument(), out selectedOwnerId))
		{
			this.ownerId = selectedOwnerId;
			// The shown name is rebuilt from the newly picked id through the main database
			// connection, with owner type None.
			this.ownerEditor.Text = MetricRecord.GetOwnerText(this.MainDatabaseConnection(), this.ownerId, MetricOwnerType.None);
		}
	}
}
