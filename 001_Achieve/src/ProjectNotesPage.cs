using System;
using System.Windows.Forms;

/// <summary>
/// The notes page of a project's information form.
/// </summary>
public class ProjectNotesPage : RecordDetailForm4.FormAccessor
{
	private System.Windows.Forms.Label notesLabel;
	private System.Windows.Forms.TextBox notesBox;

	public ProjectNotesPage()
	{
		InitializeComponent();
	}

	protected override void LoadData(bool primary)
	{
		base.LoadData(primary);

		ProjectRecord3 project = TypedInformationForm;
		notesBox.Text = project.Notes;
	}

	protected override void SaveData()
	{
		base.SaveData();

		ProjectRecord3 project = TypedInformationForm;
		project.Notes = notesBox.Text;
	}

	private void OnFieldChanged(object sender, EventArgs e)
	{
		if (!IsDataUpdating && InformationForm != null)
			InformationForm.SetDirty(true);
	}

	private void InitializeComponent()
	{
		this.notesLabel = new System.Windows.Forms.Label();
		this.notesBox = new System.Windows.Forms.TextBox();
		this.SuspendLayout();
		// 
		// notesLabel
		// 
		this.notesLabel.Location = new System.Drawing.Point(8, 8);
		this.notesLabel.Name = "notesLabel";
		this.notesLabel.Size = new System.Drawing.Size(96, 20);
		this.notesLabel.Text = "&Notes:";
		this.notesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// notesBox
		// 
		this.notesBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.notesBox.Location = new System.Drawing.Point(112, 8);
		this.notesBox.Multiline = true;
		this.notesBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.notesBox.Name = "notesBox";
		this.notesBox.Size = new System.Drawing.Size(344, 96);
		this.notesBox.TabIndex = 1;
		this.notesBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.notesBox, "Notes about the project");
		// 
		// ProjectNotesPage
		// 
		this.Controls.Add(this.notesLabel);
		this.Controls.Add(this.notesBox);
		this.Name = "ProjectNotesPage";
		this.Size = new System.Drawing.Size(464, 272);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
