using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Edit page for the name and description of a time chart.
/// </summary>
public class TimeChartEditDialog : RecordEditorForm.EditorFormAccessor
{
	/// <summary>
	/// Constructs the time chart edit page.
	/// </summary>
	public TimeChartEditDialog()
	{
		InitializeComponent();
	}
	
	#region Controls

	#region Private variables declarations.
	/// <summary>
	/// Label for the name field.
	/// </summary>
	private System.Windows.Forms.Label nameLabel;

	/// <summary>
	/// Text box for the name field.
	/// </summary>
	private System.Windows.Forms.TextBox nameTextBox;

	/// <summary>
	/// Label for the description field.
	/// </summary>
	private System.Windows.Forms.Label descriptionLabel;

	/// <summary>
	/// Text box for the description field.
	/// </summary>
	private MultilineTextEditor descriptionTextBox;

	/// <summary>
	/// Container for the page's components.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	#endregion

	#region Initializing controls.
	/// <summary>
	/// Initializes the controls for the page.
	/// </summary>
	private void InitializeComponent()
	{
		this.nameLabel = new System.Windows.Forms.Label();
		this.nameTextBox = new System.Windows.Forms.TextBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.descriptionTextBox = new MultilineTextEditor();
		((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).BeginInit();
		this.SuspendLayout();
		// 
		// nameLabel
		// 
		this.nameLabel.Location = new System.Drawing.Point(8, 8);
		this.nameLabel.Name = "labelName";
		this.nameLabel.Size = new System.Drawing.Size(40, 23);
		StatusBarHelper.SetStatusBarText(this.nameLabel, "");
		this.nameLabel.TabIndex = 0;
		this.nameLabel.Text = "Name";
		this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nameTextBox
		// 
		this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
		| System.Windows.Forms.AnchorStyles.Right);
		this.nameTextBox.Location = new System.Drawing.Point(48, 8);
		this.nameTextBox.Name = "textBoxName";
		this.nameTextBox.Size = new System.Drawing.Size(288, 20);
		StatusBarHelper.SetStatusBarText(this.nameTextBox, "Provides a name for the Time Chart Type.");
		this.nameTextBox.TabIndex = 1;
		this.nameTextBox.Text = "";
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new System.Drawing.Point(8, 40);
		this.descriptionLabel.Name = "labelDescription";
		this.descriptionLabel.Size = new System.Drawing.Size(64, 18);
		StatusBarHelper.SetStatusBarText(this.descriptionLabel, "");
		this.descriptionLabel.TabIndex = 2;
		this.descriptionLabel.Text = "Description";
		// 
		// descriptionTextBox
		// 
		this.descriptionTextBox.AcceptsReturn = true;
		this.descriptionTextBox.AlwaysInEditMode = true;
		this.descriptionTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
		| System.Windows.Forms.AnchorStyles.Left)
		| System.Windows.Forms.AnchorStyles.Right);
		this.descriptionTextBox.Location = new System.Drawing.Point(8, 56);
		this.descriptionTextBox.Multiline = true;
		this.descriptionTextBox.Name = "textBoxDescription";
		this.descriptionTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionTextBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionTextBox.Size = new System.Drawing.Size(328, 152);
		StatusBarHelper.SetStatusBarText(this.descriptionTextBox, "Provides a description for this Time Chart Type.");
		this.descriptionTextBox.TabIndex = 3;
		// 
		// TimeChartEditDialog
		// 
		this.Controls.Add(this.nameLabel);
		this.Controls.Add(this.nameTextBox);
		this.Controls.Add(this.descriptionTextBox);
		this.Controls.Add(this.descriptionLabel);
		this.Name = "TimeChartPropertyPage";
		this.Size = new System.Drawing.Size(344, 216);
		StatusBarHelper.SetStatusBarText(this, "");
		((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
	
	#endregion
	
	
	#region Methods
	
	/// <summary>
	/// Initializes the controls of the page.
	/// </summary>
	protected override void InitializeControls()
	{
		base.InitializeControls();
	}
	
	/// <summary>
	/// Loads the data into the controls.
	/// </summary>
	protected override void LoadData(bool setOldValues)
	{
		// The base load runs first so the page state is ready before the record's values are
		// copied into the controls; setOldValues is passed through unchanged.
		base.LoadData(setOldValues);
		
		TimeChart timeChart = TypedInformationForm;
		
		nameTextBox.Text = timeChart.Name;
		descriptionTextBox.Text = timeChart.Description;
	}

	/// <summary>
	/// Save the data from the controls.
	/// </summary>
	protected override void SaveData()
	{
		// Base save runs before the fields are written, so any base handling sees the record
		// before the new name and description are applied.
		base.SaveData();
		
		TimeChart timeChart = TypedInformationForm;
		// The text is stored as typed, with no trimming; an empty box stores an empty string.
		timeChart.Name = nameTextBox.Text;
		timeChart.Description = descriptionTextBox.Text;
		
	}
	
	/// <summary>
	/// Overriden to put additional field validation before saving the data.
	/// True is returned if the data is valid.
	/// </summary>
	protected override bool ValidateData()
	{
		// Only the base checks apply; this page adds no rule of its own, so an empty name passes.
		if(!base.ValidateData())
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Returns the name entered on this page.
	/// </summary>
	public string DetailSyncEnabled
	{
		get
		{
			// Reads the control directly, so it reflects unsaved edits rather than the stored
			// record.
			return nameTextBox.Text;
		}
	}
	
	#endregion
}
