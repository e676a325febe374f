/*
 * Edits a project's ideal and sufficient outcomes in two multiline boxes. LoadData fills both
 * boxes from TypedInformationForm after the base load, SaveData copies both back after the base
 * save, and any edit marks the owning form dirty.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The vision page of a project's information form: the ideal outcome and the outcome that would still be sufficient.
/// </summary>
public class ProjectVisionPage : ProjectRecordForm.FormAccessor
{
	private System.Windows.Forms.Label idealVisionLabel;
	private System.Windows.Forms.TextBox idealVisionBox;
	private System.Windows.Forms.Label sufficientVisionLabel;
	private System.Windows.Forms.TextBox sufficientVisionBox;

	public ProjectVisionPage()
	{
		InitializeComponent();
	}

	protected override void LoadData(bool primary)
	{
		base.LoadData(primary);

		// Both fields are read from the same ProjectEntity instance, which is fetched once.
		ProjectEntity project = TypedInformationForm;
		idealVisionBox.Text = project.IdealVision;
		sufficientVisionBox.Text = project.SufficientVision;
	}

	protected override void SaveData()
	{
		base.SaveData();

		// Both boxes are written to a single entity, so the two values are always saved together.
		ProjectEntity project = TypedInformationForm;
		project.IdealVision = idealVisionBox.Text;
		project.SufficientVision = sufficientVisionBox.Text;
	}

	private void OnFieldChanged(object sender, EventArgs e)
	{
		// Either box triggers this handler, and changes made during a data update are ignored.
		if (!IsDataUpdating && InformationForm != null)
			InformationForm.SetDirty(true);
	}

	private void InitializeComponent()
	{
		this.idealVisionLabel = new System.Windows.Forms.Label();
		this.idealVisionBox = new System.Windows.Forms.TextBox();
		this.sufficientVisionLabel = new System.Windows.Forms.Label();
		this.sufficientVisionBox = new System.Windows.Forms.TextBox();
		this.SuspendLayout();
		// 
		// idealVisionLabel
		// 
		this.idealVisionLabel.Location = new System.Drawing.Point(8, 8);
		this.idealVisionLabel.Name = "idealVisionLabel";
		this.idealVisionLabel.Size = new System.Drawing.Size(96, 20);
		this.idealVisionLabel.Text = "&Ideal outcome:";
		this.idealVisionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// idealVisionBox
		// 
		this.idealVisionBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.idealVisionBox.Location = new System.Drawing.Point(112, 8);
		this.idealVisionBox.Multiline = true;
		this.idealVisionBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.idealVisionBox.Name = "idealVisionBox";
		this.idealVisionBox.Size = new System.Drawing.Size(344, 96);
		this.idealVisionBox.TabIndex = 1;
		this.idealVisionBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.idealVisionBox, "What the ideal result of the project looks like");
		// 
		// sufficientVisionLabel
		// 
		this.sufficientVisionLabel.Location = new System.Drawing.Point(8, 112);
		this.sufficientVisionLabel.Name = "sufficientVisionLabel";
		this.sufficientVisionLabel.Size = new System.Drawing.Size(96, 20);
		this.sufficientVisionLabel.Text = "&Sufficient outcome:";
		this.sufficientVisionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// sufficientVisionBox
		// 
		this.sufficientVisionBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.sufficientVisionBox.Location = new System.Drawing.Point(112, 112);
		this.sufficientVisionBox.Multiline = true;
		this.sufficientVisionBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.sufficientVisionBox.Name = "sufficientVisionBox";
		this.sufficientVisionBox.Size = new System.Drawing.Size(344, 96);
		this.sufficientVisionBox.TabIndex = 3;
		this.sufficientVisionBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.sufficientVisionBox, "What result would still be good enough");
		// 
		// ProjectVisionPage
		// 
		this.Controls.Add(this.idealVisionLabel);
		this.Controls.Add(this.idealVisionBox);
		this.Controls.Add(this.sufficientVisionLabel);
		this.Controls.Add(this.sufficientVisionBox);
		this.Name = "ProjectVisionPage";
		this.Size = new System.Drawing.Size(464, 272);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
