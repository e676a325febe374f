/*
 * Binds one result area's name, description, importance and reason for that importance to the
 * page's editors. LoadData copies the record into the controls and SaveData copies them back, each
 * after the base class has run. ValidateData refuses a blank name before anything is saved. Every
 * edit marks the owning form dirty, except while the base reports a data update in progress, so
 * filling the controls during LoadData does not count as a change.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The information page of a result area's form: the area's name, description, importance and
/// the reason for that importance. The form's caption is built from the title shown here.
/// </summary>
public class ResultAreaInformationPage : RecordDetailForm.OwnerFormInformation
{
	private System.Windows.Forms.Label nameLabel;
	private System.Windows.Forms.TextBox nameBox;
	private System.Windows.Forms.Label descriptionLabel;
	private System.Windows.Forms.TextBox descriptionBox;
	private System.Windows.Forms.Label importanceLabel;
	private System.Windows.Forms.NumericUpDown importanceBox;
	private System.Windows.Forms.Label importanceReasonLabel;
	private System.Windows.Forms.TextBox importanceReasonBox;

	public ResultAreaInformationPage()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The name as typed, or the record's name before the page is loaded.
	/// </summary>
	public string GetTitle()
	{
		return nameBox.Text;
	}

	protected override void LoadData(bool primary)
	{
		base.LoadData(primary);

		ResultArea resultArea = TypedInformationForm;
		nameBox.Text = resultArea.Name;
		descriptionBox.Text = resultArea.Description;
		// The stored importance is clamped to the spin box range, 0 to 10 (Maximum is set in
		// InitializeComponent and Minimum keeps its default of 0). A stored 15 shows as 10 and -3
		// shows as 0, because assigning an out-of-range Value to a NumericUpDown throws.
		importanceBox.Value = Math.Max(importanceBox.Minimum, Math.Min(importanceBox.Maximum, resultArea.Importance));
		importanceReasonBox.Text = resultArea.ImportanceReason;
	}

	protected override void SaveData()
	{
		base.SaveData();

		ResultArea resultArea = TypedInformationForm;
		resultArea.Name = nameBox.Text;
		resultArea.Description = descriptionBox.Text;
		resultArea.Importance = (int)importanceBox.Value;
		resultArea.ImportanceReason = importanceReasonBox.Text;
	}

	/// <summary>
	/// A result area needs a name.
	/// </summary>
	protected override bool ValidateData()
	{
		if (!base.ValidateData())
			return false;
		// Trim makes a name of only spaces count as empty, so it is refused too. The message and
		// the focus call send the user back to the field.
		if (nameBox.Text.Trim().Length == 0)
		{
			AppInfo.ShowMessage("Please enter a name for the result area.", "Result Area", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			nameBox.Focus();
			return false;
		}
		return true;
	}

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
		this.importanceLabel = new System.Windows.Forms.Label();
		this.importanceBox = new System.Windows.Forms.NumericUpDown();
		this.importanceReasonLabel = new System.Windows.Forms.Label();
		this.importanceReasonBox = new System.Windows.Forms.TextBox();
		((System.ComponentModel.ISupportInitialize)(this.importanceBox)).BeginInit();
		this.SuspendLayout();
		// 
		// nameLabel
		// 
		this.nameLabel.Location = new System.Drawing.Point(8, 8);
		this.nameLabel.Name = "nameLabel";
		this.nameLabel.Size = new System.Drawing.Size(80, 20);
		this.nameLabel.Text = "&Name:";
		this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nameBox
		// 
		this.nameBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.nameBox.Location = new System.Drawing.Point(96, 8);
		this.nameBox.Name = "nameBox";
		this.nameBox.Size = new System.Drawing.Size(360, 20);
		this.nameBox.TabIndex = 1;
		this.nameBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.nameBox, "The name of the result area");
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new System.Drawing.Point(8, 36);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(80, 20);
		this.descriptionLabel.Text = "&Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// descriptionBox
		// 
		this.descriptionBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.descriptionBox.Location = new System.Drawing.Point(96, 36);
		this.descriptionBox.Multiline = true;
		this.descriptionBox.Name = "descriptionBox";
		this.descriptionBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionBox.Size = new System.Drawing.Size(360, 96);
		this.descriptionBox.TabIndex = 3;
		this.descriptionBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.descriptionBox, "What the result area covers");
		// 
		// importanceLabel
		// 
		this.importanceLabel.Location = new System.Drawing.Point(8, 140);
		this.importanceLabel.Name = "importanceLabel";
		this.importanceLabel.Size = new System.Drawing.Size(80, 20);
		this.importanceLabel.Text = "&Importance:";
		this.importanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// importanceBox
		// 
		this.importanceBox.Location = new System.Drawing.Point(96, 140);
		this.importanceBox.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
		this.importanceBox.Name = "importanceBox";
		this.importanceBox.Size = new System.Drawing.Size(56, 20);
		this.importanceBox.TabIndex = 5;
		this.importanceBox.ValueChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.importanceBox, "How important the result area is to you");
		// 
		// importanceReasonLabel
		// 
		this.importanceReasonLabel.Location = new System.Drawing.Point(8, 168);
		this.importanceReasonLabel.Name = "importanceReasonLabel";
		this.importanceReasonLabel.Size = new System.Drawing.Size(80, 20);
		this.importanceReasonLabel.Text = "&Why:";
		this.importanceReasonLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// importanceReasonBox
		// 
		this.importanceReasonBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.importanceReasonBox.Location = new System.Drawing.Point(96, 168);
		this.importanceReasonBox.Multiline = true;
		this.importanceReasonBox.Name = "importanceReasonBox";
		this.importanceReasonBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.importanceReasonBox.Size = new System.Drawing.Size(360, 96);
		this.importanceReasonBox.TabIndex = 7;
		this.importanceReasonBox.TextChanged += new EventHandler(this.OnFieldChanged);
		StatusBarHelper.SetStatusBarText(this.importanceReasonBox, "Why the result area matters");
		// 
		// ResultAreaInformationPage
		// 
		this.Controls.Add(this.nameLabel);
		this.Controls.Add(this.nameBox);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this.descriptionBox);
		this.Controls.Add(this.importanceLabel);
		this.Controls.Add(this.importanceBox);
		this.Controls.Add(this.importanceReasonLabel);
		this.Controls.Add(this.importanceReasonBox);
		this.Name = "ResultAreaInformationPage";
		this.Size = new System.Drawing.Size(464, 272);
		((System.ComponentModel.ISupportInitialize)(this.importanceBox)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
