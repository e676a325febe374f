/*
 * Collects the details of a new project made from a template. The template button and the parent
 * button open record pickers and keep the user's choice in fields. A caller can read the template
 * with GetSelectedItem and then pass the project to fill to ApplyDetails, which writes the typed
 * name, priority, deadline and purpose and the chosen parent. ApplySelection can preset the parent
 * before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

public partial class ResourceAssignmentForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.TextBox templateTextBox;

	private System.Windows.Forms.Label nameLabel;

	private System.Windows.Forms.TextBox nameTextBox;

	private System.Windows.Forms.Label deadlineLabel;

	private DatePicker deadlinePicker;

	private System.Windows.Forms.Label priorityLabel;

	private System.Windows.Forms.TextBox priorityTextBox;

	private Infragistics.Win.Misc.UltraButton okButton;

	private Infragistics.Win.Misc.UltraButton cancelButton;

	private Infragistics.Win.Misc.UltraButton templateButton;

	private Infragistics.Win.Misc.UltraButton parentButton;

	private System.Windows.Forms.TextBox parentTextBox;

	private System.Windows.Forms.Label templateLabel;

	private System.Windows.Forms.Label purposeLabel;

	private MultilineTextEditor purposeEditor;

	private System.Windows.Forms.Panel detailsPanel;

	private System.ComponentModel.Container components;

	private DocumentModel document;

	/// <summary>
	/// Guid.Empty means no result area is chosen. ApplySelection keeps it empty whenever a parent
	/// project is set, so ApplyDetails uses at most one of the two.
	/// </summary>
	private Guid resultAreaId;

	private System.Drawing.Point savedLocation;

	private System.Drawing.Size savedSize;

	// The parent project set by ApplySelection, the template picked in the template dialog, and
	// the projects that dialog lists.
	private ProjectEntity parentProject;

	private ProjectEntity template;

	private ProjectCollection projects;

	public ResourceAssignmentForm(DocumentModel document)
	{
		// The controls are created first, because ApplyDetails and ApplySelection read and write
		// them.
		InitializeComponent();
		this.document = document;
	}

	/// <summary>
	/// Gives the new project (the template's copy) the name, priority, deadline and purpose
	/// entered, and puts it under the parent project or into the result area chosen; what is
	/// left empty keeps the template's value.
	/// </summary>
	public void ApplyDetails(ProjectEntity project)
	{
		if (nameTextBox.Text.Length > 0)
			project.Name = nameTextBox.Text;
		if (priorityTextBox.Text.Length > 0)
			project.PriorityText = priorityTextBox.Text;
		// GetDate's argument is only a fallback. Because of the HasDate check, a cleared picker,
		// which allows null, leaves the deadline unchanged.
		if (deadlinePicker.HasDate)
			project.Deadline = deadlinePicker.GetDate(DateTime.MinValue);
		if (purposeEditor.Text.Length > 0)
			project.Purpose = purposeEditor.Text;
		if (parentProject != null)
			project.TrySetParentProject(parentProject);
		else if (resultAreaId != Guid.Empty)
			project.ResultAreaId = resultAreaId;
	}

	/// <summary>
	/// A project takes precedence over a result area; when a project is given, resultAreaId stays
	/// Guid.Empty, and with neither the parent text is cleared.
	/// </summary>
	public void ApplySelection(ProjectEntity project, ResultArea resultArea)
	{
		// Both are cleared first, so a new choice drops the old one even when the new choice is of
		// the other kind.
		parentProject = null;
		resultAreaId = Guid.Empty;
		if (project != null)
		{
			parentProject = project;
			parentTextBox.Text = project.GetParentPathName(true, true);
		}
		else if (resultArea != null)
		{
			resultAreaId = resultArea.ResultAreaId;
			parentTextBox.Text = resultArea.DetailSyncEnabled;
		}
		else
		{
			parentTextBox.Text = string.Empty;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Returns the template picked in the template dialog, not the parent set by ApplySelection.
	/// </summary>
	public ProjectEntity GetSelectedItem()
	{
		return template;
	}

	public bool GetChooseEnabled()
	{
		// The "Choose" pair reports and sets the parent picker button, and the "Search" pair the
		// template picker button.
		return parentButton.Enabled;
	}

	public void SetChooseEnabled(bool enabled)
	{
		parentButton.Enabled = enabled;
	}

	public bool GetSearchEnabled()
	{
		return templateButton.Enabled;
	}

	public void SetSearchEnabled(bool enabled)
	{
		templateButton.Enabled = enabled;
	}

	/// <summary>
	/// Places the template row at the top of the form and the name, priority, parent, deadline and
	/// purpose fields in a panel below it. OK and Cancel carry dialog results and are the form's
	/// accept and cancel buttons, so Enter and Escape close the form with those results. The
	/// BeginInit/EndInit and SuspendLayout/ResumeLayout pairs bracket the setup so the controls
	/// take it in as one batch.
	/// </summary>
	private void InitializeComponent()
	{
		templateLabel = new System.Windows.Forms.Label();
		templateTextBox = new System.Windows.Forms.TextBox();
		nameLabel = new System.Windows.Forms.Label();
		nameTextBox = new System.Windows.Forms.TextBox();
		deadlineLabel = new System.Windows.Forms.Label();
		deadlinePicker = new DatePicker();
		priorityLabel = new System.Windows.Forms.Label();
		priorityTextBox = new System.Windows.Forms.TextBox();
		okButton = new Infragistics.Win.Misc.UltraButton();
		cancelButton = new Infragistics.Win.Misc.UltraButton();
		templateButton = new Infragistics.Win.Misc.UltraButton();
		parentButton = new Infragistics.Win.Misc.UltraButton();
		parentTextBox = new System.Windows.Forms.TextBox();
		purposeLabel = new System.Windows.Forms.Label();
		purposeEditor = new MultilineTextEditor();
		detailsPanel = new System.Windows.Forms.Panel();
		((System.ComponentModel.ISupportInitialize)deadlinePicker).BeginInit();
		((System.ComponentModel.ISupportInitialize)purposeEditor).BeginInit();
		detailsPanel.SuspendLayout();
		base.SuspendLayout();
		templateLabel.Location = new System.Drawing.Point(8, 8);
		templateLabel.Name = StringDecoder.Decode("ᓖᒽᓎᓖᓙᓕᓊᓝᓎᒵᓊᓋᓎᓕ");
		templateLabel.Size = new System.Drawing.Size(56, 23);
		templateLabel.TabIndex = 3;
		templateLabel.Text = StringDecoder.Decode("ᒽᓎᓖᓙᓕᓊᓝᓎᒣ");
		templateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		templateTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		templateTextBox.Location = new System.Drawing.Point(64, 8);
		templateTextBox.Name = StringDecoder.Decode("ᓖᒽᓎᓖᓙᓕᓊᓝᓎᒷᓊᓖᓎᒮᓍᓒᓝᓘᓛ");
		templateTextBox.ReadOnly = true;
		templateTextBox.Size = new System.Drawing.Size(624, 20);
		templateTextBox.TabIndex = 4;
		templateTextBox.TabStop = false;
		templateTextBox.Text = StringDecoder.Decode("");
		nameLabel.Location = new System.Drawing.Point(8, 8);
		nameLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		nameLabel.Size = new System.Drawing.Size(48, 23);
		nameLabel.TabIndex = 0;
		nameLabel.Text = StringDecoder.Decode("ᒏᒷᓊᓖᓎᒣ");
		nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		nameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		nameTextBox.Location = new System.Drawing.Point(64, 8);
		nameTextBox.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒷᓊᓖᓎᒮᓍᓒᓝᓘᓛ");
		nameTextBox.Size = new System.Drawing.Size(704, 20);
		nameTextBox.TabIndex = 1;
		nameTextBox.Text = StringDecoder.Decode("");
		deadlineLabel.Location = new System.Drawing.Point(8, 72);
		deadlineLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		deadlineLabel.Size = new System.Drawing.Size(80, 23);
		deadlineLabel.TabIndex = 6;
		deadlineLabel.Text = StringDecoder.Decode("ᒏᒭᓎᓊᓍᓕᓒᓗᓎᒣ");
		deadlineLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		deadlinePicker.AllowNull = true;
		deadlinePicker.Location = new System.Drawing.Point(64, 72);
		deadlinePicker.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒭᓎᓊᓍᓕᓒᓗᓎᒮᓍᓒᓝᓘᓛ");
		deadlinePicker.NullText = StringDecoder.Decode("ᒷᓘᓗᓎ");
		deadlinePicker.TabIndex = 7;
		priorityLabel.Location = new System.Drawing.Point(8, 40);
		priorityLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		priorityLabel.Size = new System.Drawing.Size(72, 23);
		priorityLabel.TabIndex = 2;
		priorityLabel.Text = StringDecoder.Decode("ᒹᒏᓛᓒᓘᓛᓒᓝᓢᒣ");
		priorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		priorityTextBox.Location = new System.Drawing.Point(64, 40);
		priorityTextBox.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒹᓛᓒᓘᓛᓒᓝᓢᒮᓍᓒᓝᓘᓛ");
		priorityTextBox.Size = new System.Drawing.Size(64, 20);
		priorityTextBox.TabIndex = 3;
		priorityTextBox.Text = StringDecoder.Decode("");
		okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		okButton.Location = new System.Drawing.Point(304, 248);
		okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		okButton.TabIndex = 1;
		okButton.Text = StringDecoder.Decode("ᒸᒴ");
		cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(400, 248);
		cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		cancelButton.TabIndex = 2;
		cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
		templateButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		templateButton.Location = new System.Drawing.Point(696, 8);
		templateButton.Name = StringDecoder.Decode("ᓖᒽᓎᓖᓙᓕᓊᓝᓎᒫᓞᓝᓝᓘᓗ");
		templateButton.TabIndex = 5;
		templateButton.Text = StringDecoder.Decode("ᒏᒽᓎᓖᓙᓕᓊᓝᓎᒗᒗᒗ");
		templateButton.Click += new System.EventHandler(this.TemplateButton_Click);
		parentButton.Location = new System.Drawing.Point(136, 40);
		parentButton.Name = StringDecoder.Decode("ᓖᒹᓊᓛᓎᓗᓝᒫᓞᓝᓝᓘᓗ");
		parentButton.TabIndex = 4;
		parentButton.Text = StringDecoder.Decode("ᒏᒹᓊᓛᓎᓗᓝᒗᒗᒗ");
		parentButton.Click += new System.EventHandler(this.ParentButton_Click);
		parentTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		parentTextBox.Location = new System.Drawing.Point(216, 40);
		parentTextBox.Name = StringDecoder.Decode("ᓖᒹᓊᓛᓎᓗᓝᒮᓍᓒᓝᓘᓛ");
		parentTextBox.ReadOnly = true;
		parentTextBox.Size = new System.Drawing.Size(552, 20);
		parentTextBox.TabIndex = 5;
		parentTextBox.TabStop = false;
		parentTextBox.Text = StringDecoder.Decode("");
		purposeLabel.Location = new System.Drawing.Point(8, 104);
		purposeLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		purposeLabel.TabIndex = 8;
		purposeLabel.Text = StringDecoder.Decode("ᒹᒏᓞᓛᓙᓘᓜᓎᒣ");
		purposeEditor.AcceptsReturn = true;
		purposeEditor.AlwaysInEditMode = true;
		purposeEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		purposeEditor.Location = new System.Drawing.Point(8, 120);
		purposeEditor.Multiline = true;
		purposeEditor.Name = StringDecoder.Decode("ᓖᒹᓞᓛᓙᓘᓜᓎᒮᓍᓒᓝᓘᓛ");
		purposeEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		purposeEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		purposeEditor.Size = new System.Drawing.Size(760, 88);
		purposeEditor.TabIndex = 9;
		detailsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		detailsPanel.Controls.Add(purposeEditor);
		detailsPanel.Controls.Add(purposeLabel);
		detailsPanel.Controls.Add(deadlinePicker);
		detailsPanel.Controls.Add(deadlineLabel);
		detailsPanel.Controls.Add(parentTextBox);
		detailsPanel.Controls.Add(parentButton);
		detailsPanel.Controls.Add(priorityTextBox);
		detailsPanel.Controls.Add(priorityLabel);
		detailsPanel.Controls.Add(nameTextBox);
		detailsPanel.Controls.Add(nameLabel);
		detailsPanel.Location = new System.Drawing.Point(0, 32);
		detailsPanel.Name = StringDecoder.Decode("ᓖᒷᓘᓗᒽᓎᓖᓙᓕᓊᓝᓎᒹᓊᓗᓎᓕ");
		detailsPanel.Size = new System.Drawing.Size(784, 208);
		detailsPanel.TabIndex = 0;
		AcceptButton = okButton;
		AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(778, 276);
		Controls.Add(templateTextBox);
		Controls.Add(templateButton);
		Controls.Add(cancelButton);
		Controls.Add(okButton);
		Controls.Add(templateLabel);
		Controls.Add(detailsPanel);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringDecoder.Decode("ᒷᓎᓠᒹᓛᓘᓓᓎᓌᓝᒭᓎᓝᓊᓒᓕᓜᒯᓘᓛᓖ");
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = StringDecoder.Decode("ᒷᓎᓠᒉᒹᓛᓘᓓᓎᓌᓝᒉᒭᓎᓝᓊᓒᓕᓜ");
		((System.ComponentModel.ISupportInitialize)deadlinePicker).EndInit();
		((System.ComponentModel.ISupportInitialize)purposeEditor).EndInit();
		detailsPanel.ResumeLayout(performLayout: false);
		base.ResumeLayout(performLayout: false);
	}

	/// <summary>
	/// The project collection is built once, on first use, and reused on later clicks.
	/// </summary>
	private void TemplateButton_Click(object sender, System.EventArgs e)
	{
		if (projects == null)
		{
			// The collection is built from the document's database on the first click and is then
			// reused.
			projects = new ProjectCollection(document.GetDatabase(), null);
		}
		using (RecordPickerForm picker = new RecordPickerForm())
		{
			picker.SetDocument(document);
			picker.AddPane(projects, true);
			picker.SetAllowSubmit(false);
			picker.SetAllowAwayFromOffice(false);
			picker.SetAllowOutOfOffice(false);
			picker.SetAllowSetToDefault(false);
			if (AppInfo.ShowDialog(picker, null) == System.Windows.Forms.DialogResult.OK)
			{
				// A picked item that is not a ProjectEntity clears the template; a cancelled
				// dialog leaves the previous choice as it was.
				template = picker.GetActivePane() as ProjectEntity;
				if (template != null)
				{
					// The template is shown by its path name, the same way ApplySelection shows a
					// parent project.
					templateTextBox.Text = template.GetParentPathName(true, true);
				}
				else
				{
					templateTextBox.Text = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Parent...: the new project's parent, a project or a result area, picked from both lists.
	/// </summary>
	private void ParentButton_Click(object sender, System.EventArgs e)
	{
		using (RecordPickerForm picker = new RecordPickerForm())
		{
			// The current parent project is preselected when the picker opens; a chosen result
			// area is not.
			if (parentProject != null)
				picker.SelectRecord(parentProject.ProjectId);
			picker.SetDocument(document);
			picker.AddPane(document.GetDatabase().ResultAreas.SelectBase(null), false);
			picker.AddPane(document.GetDatabase().Projects.SelectBase(null), true);
			if (AppInfo.ShowDialog(picker, this) == System.Windows.Forms.DialogResult.OK)
			{
				// The active item is cast to both types. ApplySelection checks the project first,
				// and an item of neither type clears the parent.
				ApplySelection(picker.GetActivePane() as ProjectEntity, picker.GetActivePane() as ResultArea);
			}
		}
	}
}
