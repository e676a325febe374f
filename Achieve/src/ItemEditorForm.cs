/*
 * Edits an IssueRecord2 in the same way: PopulateFields fills the controls, the dialog is shown,
 * and ApplyToItem copies the values back. Besides summary, priority and description, it adds a
 * resolved check box and a second multiline editor for the resolution. The constructor hands the
 * description and resolution panels to a Springer that stacks them vertically inside infoPanel.
 * Control names, captions and the layout key are all produced by StringDecoder.Decode at run time.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

/// <summary>
/// Dialog that edits an issue's summary, priority, resolved flag, description and resolution.
/// </summary>
public class ItemEditorForm : DialogFormBase
{
	private Label summaryLabel;
	private Label priorityLabel;
	private TextBox priorityTextBox;
	private Panel infoPanel;
	private Label descriptionLabel;
	private MultilineTextEditor descriptionEditor;
	private Panel descriptionPanel;
	private Label resolutionLabel;
	private UltraButton okButton;
	private UltraButton cancelButton;
	private CheckBox resolvedCheckBox;
	private Panel resolutionPanel;
	private MultilineTextEditor resolutionEditor;
	private TextBox summaryTextBox;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components;
	/// <summary>
	/// Created in the constructor rather than in InitializeComponent; it sizes the description and
	/// resolution panels within infoPanel.
	/// </summary>
	private Dalriza.Common.Layout.Springer layoutPanel;

	public ItemEditorForm()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// This runs after InitializeComponent because it needs the panels created there; the
		// description and resolution panels both have weight 1.0, so they share extra height
		// equally.
		layoutPanel = new Dalriza.Common.Layout.Springer(components);
		layoutPanel.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		layoutPanel.ContainerControl = infoPanel;
		layoutPanel.AddControl(descriptionPanel, 1.0);
		layoutPanel.AddControl(resolutionPanel, 1.0);
	}

	/// <summary>
	/// Copies the same five fields that ApplyToItem writes back, so a new field must be added to
	/// both methods.
	/// </summary>
	public void PopulateFields(IssueRecord2 issue)
	{
		summaryTextBox.Text = issue.Summary;
		priorityTextBox.Text = issue.PriorityText;
		resolvedCheckBox.Checked = issue.Resolved;
		descriptionEditor.Text = issue.Description;
		resolutionEditor.Text = issue.Resolution;
	}

	/// <summary>
	/// Writes all five fields back, including Resolved from the check box, whatever the dialog
	/// result was, so the caller decides when to call it.
	/// </summary>
	public void ApplyToItem(IssueRecord2 issue)
	{
		issue.Summary = summaryTextBox.Text;
		issue.PriorityText = priorityTextBox.Text;
		issue.Resolved = resolvedCheckBox.Checked;
		issue.Description = descriptionEditor.Text;
		issue.Resolution = resolutionEditor.Text;
	}

	protected override string FormLayoutPrefPath
	{
		get
		{
			// The key is whatever StringDecoder.Decode yields for this literal, so editing the
			// literal changes the key.
			return StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓗᓏᓘᓛᓖᓊᓝᓒᓘᓗᒯᓘᓛᓖᒘᒹᓛᓘᓓᓎᓌᓝᒲᓜᓜᓞᓎᓜᒭᓒᓊᓕᓘᓐᒘᒵᓊᓢᓘᓞᓝ");
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Components are disposed only on an explicit Dispose, not when called from the finalizer.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.summaryLabel = new System.Windows.Forms.Label();
		this.summaryTextBox = new System.Windows.Forms.TextBox();
		this.priorityLabel = new System.Windows.Forms.Label();
		this.priorityTextBox = new System.Windows.Forms.TextBox();
		this.infoPanel = new System.Windows.Forms.Panel();
		this.resolutionPanel = new System.Windows.Forms.Panel();
		this.resolutionEditor = new MultilineTextEditor();
		this.resolutionLabel = new System.Windows.Forms.Label();
		this.descriptionPanel = new System.Windows.Forms.Panel();
		this.descriptionEditor = new MultilineTextEditor();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.okButton = new Infragistics.Win.Misc.UltraButton();
		this.cancelButton = new Infragistics.Win.Misc.UltraButton();
		this.resolvedCheckBox = new System.Windows.Forms.CheckBox();
		this.infoPanel.SuspendLayout();
		this.resolutionPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.resolutionEditor)).BeginInit();
		this.descriptionPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.descriptionEditor)).BeginInit();
		this.SuspendLayout();
		// 
		// summaryLabel
		// 
		this.summaryLabel.Location = new System.Drawing.Point(8, 8);
		this.summaryLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.summaryLabel.Size = new System.Drawing.Size(56, 23);
		this.summaryLabel.TabIndex = 0;
		this.summaryLabel.Text = StringDecoder.Decode("ᒏᒼᓞᓖᓖᓊᓛᓢᒣ");
		this.summaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// summaryTextBox
		// 
		this.summaryTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.summaryTextBox.Location = new System.Drawing.Point(64, 8);
		this.summaryTextBox.Name = StringDecoder.Decode("ᓖᒼᓞᓖᓖᓊᓛᓢᒮᓍᓒᓝᓘᓛ");
		this.summaryTextBox.Size = new System.Drawing.Size(224, 20);
		this.summaryTextBox.TabIndex = 1;
		this.summaryTextBox.Text = StringDecoder.Decode("");
		// 
		// priorityLabel
		// 
		this.priorityLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.priorityLabel.Location = new System.Drawing.Point(296, 8);
		this.priorityLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.priorityLabel.Size = new System.Drawing.Size(48, 23);
		this.priorityLabel.TabIndex = 2;
		this.priorityLabel.Text = StringDecoder.Decode("ᒏᒹᓛᓒᓘᓛᓒᓝᓢᒣ");
		this.priorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// priorityTextBox
		// 
		this.priorityTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.priorityTextBox.Location = new System.Drawing.Point(336, 8);
		this.priorityTextBox.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓘᓛᓒᓝᓢᒮᓍᓒᓝᓘᓛ");
		this.priorityTextBox.Size = new System.Drawing.Size(72, 20);
		this.priorityTextBox.TabIndex = 3;
		this.priorityTextBox.Text = StringDecoder.Decode("");
		// 
		// infoPanel
		// 
		this.infoPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.infoPanel.Controls.Add(this.resolutionPanel);
		this.infoPanel.Controls.Add(this.descriptionPanel);
		this.infoPanel.Location = new System.Drawing.Point(0, 40);
		this.infoPanel.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		this.infoPanel.Size = new System.Drawing.Size(504, 176);
		this.infoPanel.TabIndex = 5;
		// 
		// resolutionPanel
		// 
		this.resolutionPanel.Controls.Add(this.resolutionEditor);
		this.resolutionPanel.Controls.Add(this.resolutionLabel);
		this.resolutionPanel.Location = new System.Drawing.Point(0, 104);
		this.resolutionPanel.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓕᓞᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.resolutionPanel.Size = new System.Drawing.Size(504, 64);
		this.resolutionPanel.TabIndex = 1;
		// 
		// resolutionEditor
		// 
		this.resolutionEditor.AcceptsReturn = true;
		this.resolutionEditor.AlwaysInEditMode = true;
		this.resolutionEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.resolutionEditor.Location = new System.Drawing.Point(8, 24);
		this.resolutionEditor.Multiline = true;
		this.resolutionEditor.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓕᓞᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.resolutionEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.resolutionEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.resolutionEditor.Size = new System.Drawing.Size(488, 32);
		this.resolutionEditor.TabIndex = 1;
		// 
		// resolutionLabel
		// 
		this.resolutionLabel.Location = new System.Drawing.Point(8, 8);
		this.resolutionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		this.resolutionLabel.Size = new System.Drawing.Size(64, 23);
		this.resolutionLabel.TabIndex = 0;
		this.resolutionLabel.Text = StringDecoder.Decode("ᒻᓎᓜᓘᒏᓕᓞᓝᓒᓘᓗᒣ");
		// 
		// descriptionPanel
		// 
		this.descriptionPanel.Controls.Add(this.descriptionEditor);
		this.descriptionPanel.Controls.Add(this.descriptionLabel);
		this.descriptionPanel.Location = new System.Drawing.Point(0, 16);
		this.descriptionPanel.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.descriptionPanel.Size = new System.Drawing.Size(504, 80);
		this.descriptionPanel.TabIndex = 0;
		// 
		// descriptionEditor
		// 
		this.descriptionEditor.AcceptsReturn = true;
		this.descriptionEditor.AlwaysInEditMode = true;
		this.descriptionEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.descriptionEditor.Location = new System.Drawing.Point(8, 24);
		this.descriptionEditor.Multiline = true;
		this.descriptionEditor.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.descriptionEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionEditor.Size = new System.Drawing.Size(488, 48);
		this.descriptionEditor.TabIndex = 1;
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new System.Drawing.Point(8, 8);
		this.descriptionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.descriptionLabel.TabIndex = 0;
		this.descriptionLabel.Text = StringDecoder.Decode("ᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
		// 
		// okButton
		// 
		this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(164, 224);
		this.okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.okButton.TabIndex = 6;
		this.okButton.Text = StringDecoder.Decode("ᒏᒸᒴ");
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(268, 224);
		this.cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		this.cancelButton.TabIndex = 7;
		this.cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		// 
		// resolvedCheckBox
		// 
		this.resolvedCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.resolvedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.resolvedCheckBox.Location = new System.Drawing.Point(416, 8);
		this.resolvedCheckBox.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓕᓟᓎᓍᒫᓘᓡ");
		this.resolvedCheckBox.Size = new System.Drawing.Size(80, 24);
		this.resolvedCheckBox.TabIndex = 4;
		this.resolvedCheckBox.Text = StringDecoder.Decode("ᒏᒻᓎᓜᓘᓕᓟᓎᓍ");
		// 
		// ItemEditorForm
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(504, 251);
		this.Controls.Add(this.resolvedCheckBox);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.infoPanel);
		this.Controls.Add(this.priorityTextBox);
		this.Controls.Add(this.summaryTextBox);
		this.Controls.Add(this.priorityLabel);
		this.Controls.Add(this.summaryLabel);
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(512, 288);
		this.Name = StringDecoder.Decode("ᒹᒲᒲᓜᓜᓞᓎᒭᓒᓊᓕᓘᓐ");
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒲᓜᓜᓞᓎ");
		this.infoPanel.ResumeLayout(false);
		this.resolutionPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.resolutionEditor)).EndInit();
		this.descriptionPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.descriptionEditor)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
}
