/*
 * Shows a project's name, description, place and keywords in four text boxes, copies them from the
 * ProjectEntity on load and writes them back on save. Every box's TextChanged goes to one handler
 * that marks the owning form dirty. LoadData and SaveData each call the base first and then move
 * all four fields, so the base class decides when they run.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The general page of a project's information form: name, description, place and keywords. The form's caption and last-modified date come from here.
/// </summary>
public class ProjectGeneralPage : ProjectRecordForm.FormAccessor
{
	private System.Windows.Forms.Label nameLabel;
	private System.Windows.Forms.TextBox nameBox;
	private System.Windows.Forms.Label descriptionLabel;
	private System.Windows.Forms.TextBox descriptionBox;
	private System.Windows.Forms.Label placeLabel;
	private System.Windows.Forms.TextBox placeBox;
	private System.Windows.Forms.Label keywordsLabel;
	private System.Windows.Forms.TextBox keywordsBox;

	public ProjectGeneralPage()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The project's name as typed; the form's caption is built from it.
	/// </summary>
	public string DocumentCaption
	{
		get { return nameBox.Text; }
	}

	/// <summary>
	/// When the project was last changed, or DateTime.MinValue when that is not known.
	/// </summary>
	public DateTime LastModifiedDate
	{
		get
		{
			ProjectEntity project = TypedInformationForm;
			if (project == null || !project.HasDateModified)
				return DateTime.MinValue;
			return project.DateModified;
		}
	}

	/// <summary>
	/// A project needs a name.
	/// </summary>
	protected override bool ValidateData()
	{
		if (!base.ValidateData())
			return false;
		// Trim makes a name of only spaces count as empty, so "   " fails, yet SaveData stores the
		// untrimmed text.
		if (nameBox.Text.Trim().Length == 0)
		{
			AppInfo.ShowMessage("Please enter a name for the project.", "Project", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			nameBox.Focus();
			return false;
		}
		return true;
	}

	protected override void LoadData(bool primary)
	{
		base.LoadData(primary);

		ProjectEntity project = TypedInformationForm;
		// Each assignment raises TextChanged, so OnFieldChanged runs here too and marks the form
		// dirty unless IsDataUpdating is true.
		nameBox.Text = project.Name;
		descriptionBox.Text = project.Description;
		placeBox.Text = project.Place;
		keywordsBox.Text = project.Keywords;
	}

	protected override void SaveData()
	{
		base.SaveData();

		ProjectEntity project = TypedInformationForm;
		project.Name = nameBox.Text;
		project.Description = descriptionBox.Text;
		project.Place = placeBox.Text;
		project.Keywords = keywordsBox.Text;
	}

	/// <summary>
	/// This is the shared TextChanged handler of all four boxes. It only ever sets the dirty flag,
	/// never clears it, and does nothing when there is no InformationForm.
	/// </summary>
	private void OnFieldChanged(object sender, EventArgs e)
	{
		if (!IsDataUpdating && InformationForm != null)
			InformationForm.SetDirty(true);
	}

	private void InitializeComponent()
	{
		this.nameLabel = new System.Windows.Forms.Label();
		this.nameBox = new System.Windows.Forms.TextBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.descriptionBox = new System.Windows.Forms.TextBox();
		this.placeLabel = new System.Windows.Forms.Label();
		this.placeBox = new System.Windows.Forms.TextBox();
		this.keywordsLabel = new System.Windows.Forms.Label();
		this.keywordsBox = new System.Windows.Forms.TextBox();
		this.SuspendLayout();
		// 
		// nameLabel
		// 
		this.nameLabel.Location = new System.Drawing.Point(8, 8);
		this.nameLabel.Name = "nameLabel";
		this.nameLabel.Size = new System.Drawing.Size(96, 20);
		this.nameLabel.Text = "&Name:";
		this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nameBox
		// 
		this.nameBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.nameBox.Location = new System.Drawing.Point(112, 8);
		this.nameBox.Name = "nameBox";
		this.nameBox.Size = new System.Drawing.Size(344, 20);
		this.nameBox.TabIndex = 1;
		this.nameBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.nameBox, "The name of the project");
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new System.Drawing.Point(8, 36);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(96, 20);
		this.descriptionLabel.Text = "&Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// descriptionBox
		// 
		this.descriptionBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.descriptionBox.Location = new System.Drawing.Point(112, 36);
		this.descriptionBox.Multiline = true;
		this.descriptionBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionBox.Name = "descriptionBox";
		this.descriptionBox.Size = new System.Drawing.Size(344, 96);
		this.descriptionBox.TabIndex = 3;
		this.descriptionBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.descriptionBox, "What the project is about");
		// 
		// placeLabel
		// 
		this.placeLabel.Location = new System.Drawing.Point(8, 140);
		this.placeLabel.Name = "placeLabel";
		this.placeLabel.Size = new System.Drawing.Size(96, 20);
		this.placeLabel.Text = "&Place:";
		this.placeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// placeBox
		// 
		this.placeBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.placeBox.Location = new System.Drawing.Point(112, 140);
		this.placeBox.Name = "placeBox";
		this.placeBox.Size = new System.Drawing.Size(344, 20);
		this.placeBox.TabIndex = 5;
		this.placeBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.placeBox, "Where the project's work is done");
		// 
		// keywordsLabel
		// 
		this.keywordsLabel.Location = new System.Drawing.Point(8, 168);
		this.keywordsLabel.Name = "keywordsLabel";
		this.keywordsLabel.Size = new System.Drawing.Size(96, 20);
		this.keywordsLabel.Text = "&Keywords:";
		this.keywordsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// keywordsBox
		// 
		this.keywordsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.keywordsBox.Location = new System.Drawing.Point(112, 168);
		this.keywordsBox.Name = "keywordsBox";
		this.keywordsBox.Size = new System.Drawing.Size(344, 20);
		this.keywordsBox.TabIndex = 7;
		this.keywordsBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.keywordsBox, "Words to find the project by");
		// 
		// ProjectGeneralPage
		// 
		this.Controls.Add(this.nameLabel);
		this.Controls.Add(this.nameBox);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this.descriptionBox);
		this.Controls.Add(this.placeLabel);
		this.Controls.Add(this.placeBox);
		this.Controls.Add(this.keywordsLabel);
		this.Controls.Add(this.keywordsBox);
		this.Name = "ProjectGeneralPage";
		this.Size = new System.Drawing.Size(464, 272);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
