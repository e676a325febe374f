/*
 * Edits a project's strategy in one multiline box. LoadData copies the text from
 * TypedInformationForm after the base load, SaveData writes it back after the base save, and
 * typing in the box marks the form dirty.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The strategy page of a project's information form: how the project is to be carried out.
/// </summary>
public class ProjectStrategyPage : ProjectRecordForm.FormAccessor
{
	private System.Windows.Forms.Label strategyLabel;
	private System.Windows.Forms.TextBox strategyBox;

	public ProjectStrategyPage()
	{
		InitializeComponent();
	}

	protected override void LoadData(bool primary)
	{
		base.LoadData(primary);

		strategyBox.Text = TypedInformationForm.Strategy;
	}

	protected override void SaveData()
	{
		base.SaveData();

		TypedInformationForm.Strategy = strategyBox.Text;
	}

	private void OnFieldChanged(object sender, EventArgs e)
	{
		// Text set while data is updating is not treated as a user edit.
		if (!IsDataUpdating && InformationForm != null)
			InformationForm.SetDirty(true);
	}

	private void InitializeComponent()
	{
		this.strategyLabel = new System.Windows.Forms.Label();
		this.strategyBox = new System.Windows.Forms.TextBox();
		this.SuspendLayout();
		// 
		// strategyLabel
		// 
		this.strategyLabel.Location = new System.Drawing.Point(8, 8);
		this.strategyLabel.Name = "strategyLabel";
		this.strategyLabel.Size = new System.Drawing.Size(96, 20);
		this.strategyLabel.Text = "&Strategy:";
		this.strategyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// strategyBox
		// 
		this.strategyBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.strategyBox.Location = new System.Drawing.Point(112, 8);
		this.strategyBox.Multiline = true;
		this.strategyBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.strategyBox.Name = "strategyBox";
		this.strategyBox.Size = new System.Drawing.Size(344, 96);
		this.strategyBox.TabIndex = 1;
		this.strategyBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.strategyBox, "How the project is to be carried out");
		// 
		// ProjectStrategyPage
		// 
		this.Controls.Add(this.strategyLabel);
		this.Controls.Add(this.strategyBox);
		this.Name = "ProjectStrategyPage";
		this.Size = new System.Drawing.Size(464, 272);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
