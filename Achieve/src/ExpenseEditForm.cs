/*
 * Plugs into the load, save and validate cycle of TaskRecordForm. Each override calls the base
 * first and then maps between TaskRecord fields and this form's boxes, with TypedInformationForm
 * supplying the same record in both directions. Dates appear in the current culture's short date
 * and short time pattern.
 */
using System;

/// <summary>
/// Edits one task record's billing, company, mileage and description, and shows its created and
/// updated dates.
/// </summary>
public class ExpenseEditForm:TaskRecordForm.OwnerFormAccessor {

	protected System.Windows.Forms.Label labelBillingInformation;
	protected System.Windows.Forms.TextBox textBillingInformation;
	protected System.Windows.Forms.Label labelCompany;
	protected System.Windows.Forms.TextBox textCompany;
	protected System.Windows.Forms.Label labelMileage;
	protected System.Windows.Forms.TextBox textMileage;
	protected System.Windows.Forms.Label labelDescription;
	protected MultilineTextEditor textDescription;
	protected System.Windows.Forms.Label labelCreatedOn;
	protected System.Windows.Forms.TextBox textCreatedOn;
	protected System.Windows.Forms.Label labelUpdatedOn;
	protected System.Windows.Forms.TextBox textUpdatedOn;
	private System.ComponentModel.IContainer components = null;

	public ExpenseEditForm() {
		InitializeComponent();
	}

	/// <summary>
	/// Adds no setup beyond the base.
	/// </summary>
	protected override void InitializeControls() {
		base.InitializeControls();
	}

	protected override void LoadData(bool Called) {
		base.LoadData(Called);

		// Fields are filled from the record every time data loads, so text typed since the last
		// load is overwritten; the base load runs first.
		TaskRecord obj = TypedInformationForm();
		this.textBillingInformation.Text = obj.BillingInformation;
		// Mileage is a text field on the record, so it is copied as a string without parsing.
		this.textMileage.Text = obj.Mileage;
		this.textCompany.Text = obj.Company;
		this.textDescription.Text = obj.Description;
		DateTime dt = obj.DateCreated;
		// A date that fails DataRecord.IsValidDate shows as an empty box rather than as formatted text.
		if (DataRecord.IsValidDate(dt)) { 
			// The "g" format gives the current culture's short date followed by its short time.
			this.textCreatedOn.Text = dt.ToString("g"); 
		} else {
			this.textCreatedOn.Text = string.Empty;
		}
		// The updated date is read from DateModified and gets the same
		// empty-on-invalid rule.
		dt = obj.DateModified;
		if (DataRecord.IsValidDate(dt)) { 
			this.textUpdatedOn.Text = dt.ToString("g"); 
		} else {
			this.textUpdatedOn.Text = string.Empty;
		}
	}

	/// <summary>
	/// Writes the boxes back into the task (the mirror of LoadData); the two dates are only shown.
	/// </summary>
	protected override void SaveData() {
		base.SaveData();

		TaskRecord obj = TypedInformationForm();
		obj.BillingInformation = this.textBillingInformation.Text;
		// The mileage text is stored exactly as typed; nothing here checks that it is numeric.
		obj.Mileage = this.textMileage.Text;
		obj.Company = this.textCompany.Text;
		obj.Description = this.textDescription.Text;
	}

	/// <summary>
	/// Only the base checks apply; a false from the base stops validation before this form's own
	/// result.
	/// </summary>
	protected override bool ValidateData() {
		if (!base.ValidateData()) { return false; }

		return true;
	}

	protected override void Dispose( bool disposing ) {
		// Clean up any resources being used
		if( disposing && components != null ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary>
	/// BeginInit and EndInit bracket the setup of textDescription so its properties take effect
	/// together.
	/// </summary>
	private void InitializeComponent() {
		this.labelBillingInformation = new System.Windows.Forms.Label();
		this.textBillingInformation = new System.Windows.Forms.TextBox();
		this.labelCompany = new System.Windows.Forms.Label();
		this.textCompany = new System.Windows.Forms.TextBox();
		this.labelMileage = new System.Windows.Forms.Label();
		this.textMileage = new System.Windows.Forms.TextBox();
		this.labelDescription = new System.Windows.Forms.Label();
		this.textDescription = new MultilineTextEditor();
		this.labelCreatedOn = new System.Windows.Forms.Label();
		this.textCreatedOn = new System.Windows.Forms.TextBox();
		this.labelUpdatedOn = new System.Windows.Forms.Label();
		this.textUpdatedOn = new System.Windows.Forms.TextBox();
		((System.ComponentModel.ISupportInitialize)(this.textDescription)).BeginInit();
		this.SuspendLayout();
		// 
		// labelBillingInformation
		// 
		this.labelBillingInformation.Location = new System.Drawing.Point(8, 8);
		this.labelBillingInformation.Name = "labelBillingInformation";
		this.labelBillingInformation.Size = new System.Drawing.Size(104, 23);
		StatusBarHelper.SetStatusBarText(this.labelBillingInformation, "");
		this.labelBillingInformation.TabIndex = 0;
		this.labelBillingInformation.Text = "Billing Information:";
		this.labelBillingInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textBillingInformation
		// 
		this.textBillingInformation.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right;
		this.textBillingInformation.Location = new System.Drawing.Point(104, 8);
		this.textBillingInformation.Name = "textBillingInformation";
		this.textBillingInformation.Size = new System.Drawing.Size(472, 20);
		StatusBarHelper.SetStatusBarText(this.textBillingInformation, "");
		this.textBillingInformation.TabIndex = 1;
		// 
		// labelCompany
		// 
		this.labelCompany.Location = new System.Drawing.Point(8, 40);
		this.labelCompany.Name = "labelCompany";
		this.labelCompany.Size = new System.Drawing.Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.labelCompany, "");
		this.labelCompany.TabIndex = 2;
		this.labelCompany.Text = "Company:";
		this.labelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textCompany
		// 
		this.textCompany.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right;
		this.textCompany.Location = new System.Drawing.Point(104, 40);
		this.textCompany.Name = "textCompany";
		this.textCompany.Size = new System.Drawing.Size(472, 20);
		StatusBarHelper.SetStatusBarText(this.textCompany, "");
		this.textCompany.TabIndex = 3;
		// 
		// labelMileage
		// 
		this.labelMileage.Location = new System.Drawing.Point(8, 72);
		this.labelMileage.Name = "labelMileage";
		this.labelMileage.Size = new System.Drawing.Size(48, 23);
		StatusBarHelper.SetStatusBarText(this.labelMileage, "");
		this.labelMileage.TabIndex = 4;
		this.labelMileage.Text = "Mileage:";
		this.labelMileage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textMileage
		// 
		this.textMileage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right;
		this.textMileage.Location = new System.Drawing.Point(104, 72);
		this.textMileage.Name = "textMileage";
		this.textMileage.Size = new System.Drawing.Size(472, 20);
		StatusBarHelper.SetStatusBarText(this.textMileage, "");
		this.textMileage.TabIndex = 5;
		// 
		// labelDescription
		// 
		this.labelDescription.Location = new System.Drawing.Point(8, 104);
		this.labelDescription.Name = "labelDescription";
		this.labelDescription.Size = new System.Drawing.Size(64, 23);
		StatusBarHelper.SetStatusBarText(this.labelDescription, "");
		this.labelDescription.TabIndex = 6;
		this.labelDescription.Text = "Description:";
		this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textDescription
		// 
		this.textDescription.AcceptsReturn = true;
		textDescription.AlwaysInEditMode = true;
		this.textDescription.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
		this.textDescription.Location = new System.Drawing.Point(8, 128);
		this.textDescription.Multiline = true;
		this.textDescription.Name = "textDescription";
		this.textDescription.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.textDescription.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.textDescription.Size = new System.Drawing.Size(568, 120);
		StatusBarHelper.SetStatusBarText(this.textDescription, "Contains miscellaneous text");
		this.textDescription.TabIndex = 7;
		// 
		// labelCreatedOn
		// 
		this.labelCreatedOn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.labelCreatedOn.Location = new System.Drawing.Point(8, 256);
		this.labelCreatedOn.Name = "labelCreatedOn";
		this.labelCreatedOn.Size = new System.Drawing.Size(48, 23);
		StatusBarHelper.SetStatusBarText(this.labelCreatedOn, "");
		this.labelCreatedOn.TabIndex = 8;
		this.labelCreatedOn.Text = "Created:";
		this.labelCreatedOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textCreatedOn
		// 
		this.textCreatedOn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.textCreatedOn.Location = new System.Drawing.Point(56, 256);
		this.textCreatedOn.Name = "textCreatedOn";
		this.textCreatedOn.Size = new System.Drawing.Size(168, 20);
		StatusBarHelper.SetStatusBarText(this.textCreatedOn, "");
		this.textCreatedOn.TabIndex = 9;
		this.textCreatedOn.TabStop = false;
		// 
		// labelUpdatedOn
		// 
		this.labelUpdatedOn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.labelUpdatedOn.Location = new System.Drawing.Point(232, 256);
		this.labelUpdatedOn.Name = "labelUpdatedOn";
		this.labelUpdatedOn.Size = new System.Drawing.Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.labelUpdatedOn, "");
		this.labelUpdatedOn.TabIndex = 8;
		this.labelUpdatedOn.Text = "Updated:";
		this.labelUpdatedOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// textUpdatedOn
		// 
		this.textUpdatedOn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.textUpdatedOn.Location = new System.Drawing.Point(288, 256);
		this.textUpdatedOn.Name = "textUpdatedOn";
		this.textUpdatedOn.ReadOnly = true;
		this.textUpdatedOn.Size = new System.Drawing.Size(168, 20);
		StatusBarHelper.SetStatusBarText(this.textUpdatedOn, "");
		this.textUpdatedOn.TabIndex = 9;
		this.textUpdatedOn.TabStop = false;
		// 
		// ExpenseEditForm
		// 
		this.Controls.Add(this.textCreatedOn);
		this.Controls.Add(this.labelCreatedOn);
		this.Controls.Add(this.textDescription);
		this.Controls.Add(this.labelDescription);
		this.Controls.Add(this.textMileage);
		this.Controls.Add(this.labelMileage);
		this.Controls.Add(this.textCompany);
		this.Controls.Add(this.labelCompany);
		this.Controls.Add(this.textBillingInformation);
		this.Controls.Add(this.labelBillingInformation);
		this.Controls.Add(this.labelUpdatedOn);
		this.Controls.Add(this.textUpdatedOn);
		this.Name = "BillingIDView";
		this.Size = new System.Drawing.Size(584, 288);
		StatusBarHelper.SetStatusBarText(this, "");
		((System.ComponentModel.ISupportInitialize)(this.textDescription)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

}
