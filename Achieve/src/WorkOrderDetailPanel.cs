/*
 * Shows and fills one project record's details in a panel, and adds a record class built from data
 * rows. The constructor calls BuildForm, which creates, places and wires every label and editor.
 * Later, LoadData reloads the base class, reads the current ProjectEntity and copies its billing
 * text, mileage, company, four cost texts, description and three dates into those editors. It then
 * locks or unlocks the cost boxes based on whether the project has child projects or tasks.
 * Leaving the low or high cost box calls the inherited HousekeepEstimatedCosts. WorkOrderRow wraps
 * a DataRow, a copy of itself or a DataRowView, and every one of its constructors ends in the same
 * shared hook.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;

using Layout = Infragistics.Win.Layout;

using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Excel;
using Infragistics.Shared;

using Application = System.Windows.Forms.Application;
using UIElementCollection = Infragistics.Win.UIElementsCollection;

/// <summary>
/// This UserControl shows the summary details of a project.
/// </summary>
public partial class WorkOrderDetailPanel : ProjectRecordForm.FormAccessor
{
	/// <summary>
	/// BuildForm runs here, once per instance, so every editor exists before LoadData writes into
	/// it; LoadData does no null checks on its controls.
	/// </summary>
	public WorkOrderDetailPanel()
	{
		this.BuildForm();
	}

	/// <summary>
	/// Adds nothing beyond the base class, so controls built in BuildForm get only what the base
	/// initialization gives them.
	/// </summary>
	protected override void InitializeControls()
	{
		base.InitializeControls();
	}

	protected override void LoadData(bool change)
	{
		// Reload the base class data first.
		base.LoadData(change);

		// Retrieve the current data object
		ProjectEntity promise = base.TypedInformationForm;
		
		// Each editor takes the entity's value as given; the four cost boxes receive the entity's
		// ready-made text properties, so their formatting comes from the entity and not from this
		// panel.
		this.m_ExtraTextArea.Text = promise.BillingInformation;
		this.m_MileageEditor.Text = promise.Mileage;
		this.m_CompanyEditor.Text = promise.Company;
		this.m_EstimatedCostEditor.Text = promise.ExpectedCostText;
        this.m_EstimatedCostLowEditor.Text = promise.ExpectedCostLowText;
        this.m_EstimatedCostHighEditor.Text = promise.ExpectedCostHighText;
        this.m_ActualCostEditor.Text = promise.ActualCostText;
		this.m_DescriptionEditor.Text = promise.Description;
		// Stores the editor's Text after the assignment rather than promise.Description, so the
		// saved value matches exactly what the editor holds at load time and any later comparison
		// with the editor reflects only changes made after loading.
		this.m_LoadedDescription = this.m_DescriptionEditor.Text;
		
		DateTime date = promise.DateCreated;
		// A date that fails IsValidDate is shown as an empty box. This also replaces the
		// "mm/dd/yyyy hh:mm" placeholder set in BuildForm, so that text never survives a load.
		if (DataRecord.IsValidDate(date))
			this.m_DateCreatedEditor.Text = date.ToString("g");
		else
			this.m_DateCreatedEditor.Text = string.Empty;

        // Same rule as the created date: a valid date is shown with "g", the current culture's
        // short date plus short time, and an invalid one gives an empty box, which also replaces
        // the BuildForm placeholder.
        DateTime modified = promise.DateModified;
		if (DataRecord.IsValidDate(modified))
			this.m_DateModifiedEditor.Text = modified.ToString("g");
		else
			this.m_DateModifiedEditor.Text = string.Empty;

		// The value and the HasCompletedDate flag go in together, so the picker decides from the
		// flag, not from the date value alone, whether to show a date or its null text.
		this.m_CompletedDateEditor.SetDate(promise.CompletedDate, promise.HasCompletedDate);

		// Cannot edit certain fields if there are Tasks or Childs under the Promise.
		int childCount = promise.ChildProjects.Count;
		// Example: 0 child projects and 3 tasks gives cannotEdit true, so all four cost boxes
		// become read-only and drop out of the Tab order; with 0 and 0 they become editable again.
		int taskCount = promise.Tasks.Count;
		bool cannotEdit = childCount > 0 || taskCount > 0;
		// ReadOnly and TabStop are set on every load rather than only when locking, so switching
		// to a record with no children or tasks undoes an earlier lock.
		this.m_EstimatedCostEditor.ReadOnly = cannotEdit;
		this.m_ActualCostEditor.ReadOnly = cannotEdit;
        this.m_EstimatedCostLowEditor.ReadOnly = cannotEdit;
        this.m_EstimatedCostHighEditor.ReadOnly = cannotEdit;
		// TabStop is the inverse of ReadOnly so keyboard users skip boxes they cannot change; the
		// actual cost box is locked by the same rule as the three estimate boxes.
		this.m_EstimatedCostEditor.TabStop = !cannotEdit;
		this.m_ActualCostEditor.TabStop = !cannotEdit;
        this.m_EstimatedCostLowEditor.TabStop = !cannotEdit;
        this.m_EstimatedCostHighEditor.TabStop = !cannotEdit;
	}

	protected override void Dispose(bool disposing)
	{
		// Managed parts are released only when disposing is true; components is checked for null
		// before use, and base.Dispose always runs last.
		if(disposing)
		{
			if (this.components != null)
				this.components.Dispose();
		}

		base.Dispose(disposing);
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void BuildForm()
	{
        // Creates every control first, then calls BeginInit on the two editors that support
        // ISupportInitialize, and then calls SuspendLayout, so the property settings below are
        // applied as one batch and finished by the EndInit and ResumeLayout calls at the end.
        this.m_ExtraTextLabel = new System.Windows.Forms.Label();
        this.m_ExtraTextArea = new System.Windows.Forms.TextBox();
        this.m_TypeLabel = new System.Windows.Forms.Label();
        this.m_CompanyEditor = new System.Windows.Forms.TextBox();
        this.m_CompanyLabel = new System.Windows.Forms.Label();
        this.m_MileageEditor = new System.Windows.Forms.TextBox();
        this.m_MileageLabel = new System.Windows.Forms.Label();
        this.m_DescriptionEditor = new MultilineTextEditor();
        this.m_DateCreatedLabel = new System.Windows.Forms.Label();
        this.m_DateCreatedEditor = new System.Windows.Forms.TextBox();
        this.m_DateModifiedLabel = new System.Windows.Forms.Label();
        this.m_DateModifiedEditor = new System.Windows.Forms.TextBox();
        this.m_CompletedDateLabel = new System.Windows.Forms.Label();
        this.m_CompletedDateEditor = new DatePicker();
        this.m_ActualCostEditor = new CostBox();
        this.m_ActualCostLabel = new System.Windows.Forms.Label();
        this.m_EstimatedCostHighEditor = new CostBox();
        this.m_EstimatedCostHighLabel = new System.Windows.Forms.Label();
        this.m_EstimatedCostLowEditor = new CostBox();
        this.m_EstimatedCostLowLabel = new System.Windows.Forms.Label();
        this.m_EstimatedCostEditor = new CostBox();
        this.m_EstimatedCostLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.m_DescriptionEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_CompletedDateEditor)).BeginInit();
        this.SuspendLayout();
        // 
        // m_ExtraTextLabel
        // 
        this.m_ExtraTextLabel.Location = new System.Drawing.Point(8, 8);
        this.m_ExtraTextLabel.Name = "m_ExtraTextLabel";
        this.m_ExtraTextLabel.Size = new System.Drawing.Size(104, 23);
        StatusBarHelper.SetStatusBarText(this.m_ExtraTextLabel, "");
        this.m_ExtraTextLabel.TabIndex = 0;
        this.m_ExtraTextLabel.Text = "Billing Information:";
        this.m_ExtraTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_ExtraTextArea
        // 
        this.m_ExtraTextArea.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right;
        // Top, Left and Right anchoring makes this box stretch with the panel's width; at design
        // size, 104 plus 600 ends at 704, leaving 8 px inside the 712 px wide panel. The company
        // and mileage boxes follow the same rule.
        this.m_ExtraTextArea.Location = new System.Drawing.Point(104, 8);
        this.m_ExtraTextArea.Name = "m_ExtraTextArea";
        this.m_ExtraTextArea.Size = new System.Drawing.Size(600, 20);
        StatusBarHelper.SetStatusBarText(this.m_ExtraTextArea, "");
        this.m_ExtraTextArea.TabIndex = 1;
        // 
        // m_type_label
        // 
        this.m_TypeLabel.Location = new System.Drawing.Point(8, 34);
        // The Name string differs from the field name; lookups by Name have to use "m_type_label".
        this.m_TypeLabel.Name = "m_type_label";
        this.m_TypeLabel.Size = new System.Drawing.Size(56, 23);
        StatusBarHelper.SetStatusBarText(this.m_TypeLabel, "");
        this.m_TypeLabel.TabIndex = 2;
        this.m_TypeLabel.Text = "Category:";
        this.m_TypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_company_text
        // 
        this.m_CompanyEditor.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right;
        this.m_CompanyEditor.Location = new System.Drawing.Point(104, 34);
        this.m_CompanyEditor.Name = "m_company_text";
        this.m_CompanyEditor.Size = new System.Drawing.Size(600, 20);
        StatusBarHelper.SetStatusBarText(this.m_CompanyEditor, "");
        this.m_CompanyEditor.TabIndex = 3;
        // 
        // m_CompanyLabel
        // 
        this.m_CompanyLabel.Location = new System.Drawing.Point(8, 60);
        this.m_CompanyLabel.Name = "m_CompanyLabel";
        this.m_CompanyLabel.Size = new System.Drawing.Size(48, 23);
        StatusBarHelper.SetStatusBarText(this.m_CompanyLabel, "");
        this.m_CompanyLabel.TabIndex = 4;
        this.m_CompanyLabel.Text = "Agency:";
        this.m_CompanyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_MileageEditor
        // 
        this.m_MileageEditor.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right;
        this.m_MileageEditor.Location = new System.Drawing.Point(104, 60);
        this.m_MileageEditor.Name = "m_MileageEditor";
        this.m_MileageEditor.Size = new System.Drawing.Size(600, 20);
        StatusBarHelper.SetStatusBarText(this.m_MileageEditor, "");
        this.m_MileageEditor.TabIndex = 5;
        // 
        // m_MileageLabel
        // 
        this.m_MileageLabel.Location = new System.Drawing.Point(8, 109);
        this.m_MileageLabel.Name = "m_MileageLabel";
        this.m_MileageLabel.Size = new System.Drawing.Size(72, 23);
        StatusBarHelper.SetStatusBarText(this.m_MileageLabel, "");
        this.m_MileageLabel.TabIndex = 8;
        this.m_MileageLabel.Text = "Description:";
        this.m_MileageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_DescriptionEditor
        // 
        this.m_DescriptionEditor.AcceptsReturn = true;
        // AlwaysInEditMode, AcceptsReturn and Multiline keep the editor ready for typing and let
        // Enter add a new line inside it.
        this.m_DescriptionEditor.AlwaysInEditMode = true;
        // Anchored on all four sides, so this editor absorbs both width and height changes. At
        // design size, 128 plus 227 ends at 355, leaving 8 px above the date row at 363.
        this.m_DescriptionEditor.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.m_DescriptionEditor.Location = new System.Drawing.Point(8, 128);
        this.m_DescriptionEditor.Multiline = true;
        this.m_DescriptionEditor.Name = "m_DescriptionEditor";
        this.m_DescriptionEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.m_DescriptionEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.m_DescriptionEditor.Size = new System.Drawing.Size(696, 227);
        StatusBarHelper.SetStatusBarText(this.m_DescriptionEditor, "");
        this.m_DescriptionEditor.TabIndex = 9;
        // 
        // m_DateCreatedLabel
        // 
        this.m_DateCreatedLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.m_DateCreatedLabel.Location = new System.Drawing.Point(8, 363);
        this.m_DateCreatedLabel.Name = "m_DateCreatedLabel";
        this.m_DateCreatedLabel.Size = new System.Drawing.Size(48, 23);
        StatusBarHelper.SetStatusBarText(this.m_DateCreatedLabel, "");
        this.m_DateCreatedLabel.TabIndex = 10;
        this.m_DateCreatedLabel.Text = "Date Created:";
        this.m_DateCreatedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_DateCreatedEditor
        // 
        this.m_DateCreatedEditor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.m_DateCreatedEditor.Location = new System.Drawing.Point(56, 363);
        this.m_DateCreatedEditor.Name = "m_DateCreatedEditor";
        // The created and modified boxes are read-only and skipped by Tab here, and LoadData never
        // changes that, so they only display the dates.
        this.m_DateCreatedEditor.ReadOnly = true;
        this.m_DateCreatedEditor.Size = new System.Drawing.Size(176, 20);
        StatusBarHelper.SetStatusBarText(this.m_DateCreatedEditor, "");
        this.m_DateCreatedEditor.TabIndex = 11;
        this.m_DateCreatedEditor.TabStop = false;
        // The placeholder only shows until the first LoadData, which always overwrites it with a
        // date or an empty string.
        this.m_DateCreatedEditor.Text = "mm/dd/yyyy hh:mm";
        // 
        // m_DateModifiedLabel
        // 
        this.m_DateModifiedLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.m_DateModifiedLabel.Location = new System.Drawing.Point(240, 363);
        this.m_DateModifiedLabel.Name = "m_DateModifiedLabel";
        this.m_DateModifiedLabel.Size = new System.Drawing.Size(56, 23);
        StatusBarHelper.SetStatusBarText(this.m_DateModifiedLabel, "");
        this.m_DateModifiedLabel.TabIndex = 12;
        this.m_DateModifiedLabel.Text = "Date Modified:";
        this.m_DateModifiedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_DateModifiedEditor
        // 
        this.m_DateModifiedEditor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.m_DateModifiedEditor.Location = new System.Drawing.Point(296, 363);
        this.m_DateModifiedEditor.Name = "m_DateModifiedEditor";
        this.m_DateModifiedEditor.ReadOnly = true;
        this.m_DateModifiedEditor.Size = new System.Drawing.Size(176, 20);
        StatusBarHelper.SetStatusBarText(this.m_DateModifiedEditor, "");
        this.m_DateModifiedEditor.TabIndex = 13;
        this.m_DateModifiedEditor.TabStop = false;
        this.m_DateModifiedEditor.Text = "mm/dd/yyyy hh:mm";
        // 
        // m_CompletedDateLabel
        // 
        this.m_CompletedDateLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.m_CompletedDateLabel.Location = new System.Drawing.Point(480, 363);
        this.m_CompletedDateLabel.Name = "m_CompletedDateLabel";
        this.m_CompletedDateLabel.Size = new System.Drawing.Size(64, 23);
        StatusBarHelper.SetStatusBarText(this.m_CompletedDateLabel, "");
        this.m_CompletedDateLabel.TabIndex = 14;
        this.m_CompletedDateLabel.Text = "Date Marked Complete:";
        this.m_CompletedDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_CompletedDateEditor
        // 
        this.m_CompletedDateEditor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        // AllowNull lets the user remove a completion date. NullText "None" is what the picker
        // shows when HasCompletedDate is false.
        this.m_CompletedDateEditor.AllowNull = true;
        this.m_CompletedDateEditor.Location = new System.Drawing.Point(544, 363);
        this.m_CompletedDateEditor.Name = "m_CompletedDateEditor";
        this.m_CompletedDateEditor.NullText = "None";
        this.m_CompletedDateEditor.Size = new System.Drawing.Size(144, 21);
        StatusBarHelper.SetStatusBarText(this.m_CompletedDateEditor, "");
        this.m_CompletedDateEditor.TabIndex = 15;
        // 
        // m_ActualCostEditor
        // 
        this.m_ActualCostEditor.Location = new System.Drawing.Point(600, 86);
        this.m_ActualCostEditor.Name = "m_ActualCostEditor";
        this.m_ActualCostEditor.Size = new System.Drawing.Size(104, 20);
        // The four cost editors are the only controls given non-empty status bar text; every other
        // call in BuildForm passes an empty string.
        StatusBarHelper.SetStatusBarText(this.m_ActualCostEditor, "Sum of all tasks under the project, or the actual cost entered by you, if no tasks.");
        this.m_ActualCostEditor.TabIndex = 35;
        // 
        // m_ActualCostLabel
        // 
        this.m_ActualCostLabel.Location = new System.Drawing.Point(528, 86);
        this.m_ActualCostLabel.Name = "m_ActualCostLabel";
        this.m_ActualCostLabel.Size = new System.Drawing.Size(72, 23);
        StatusBarHelper.SetStatusBarText(this.m_ActualCostLabel, "");
        this.m_ActualCostLabel.TabIndex = 34;
        this.m_ActualCostLabel.Text = "Actual Cost:";
        this.m_ActualCostLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_EstimatedCostHighEditor
        // 
        this.m_EstimatedCostHighEditor.Location = new System.Drawing.Point(440, 86);
        this.m_EstimatedCostHighEditor.Name = "m_EstimatedCostHighEditor";
        this.m_EstimatedCostHighEditor.Size = new System.Drawing.Size(88, 20);
        StatusBarHelper.SetStatusBarText(this.m_EstimatedCostHighEditor, "Sum of all high cost estimates for tasks under the project, or the high cost estimate entered by you, if no tasks");
        this.m_EstimatedCostHighEditor.TabIndex = 33;
        // Only the low and high estimate boxes get a Leave handler; the estimated and actual cost
        // boxes run no code when focus leaves them.
        this.m_EstimatedCostHighEditor.Leave += new System.EventHandler(this.m_EstimatedCostHighEditor_Leave);
        // 
        // m_EstimatedCostHighLabel
        // 
        this.m_EstimatedCostHighLabel.Location = new System.Drawing.Point(374, 86);
        this.m_EstimatedCostHighLabel.Name = "m_EstimatedCostHighLabel";
        this.m_EstimatedCostHighLabel.Size = new System.Drawing.Size(64, 23);
        StatusBarHelper.SetStatusBarText(this.m_EstimatedCostHighLabel, "");
        this.m_EstimatedCostHighLabel.TabIndex = 32;
        this.m_EstimatedCostHighLabel.Text = "Cost High:";
        this.m_EstimatedCostHighLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_EstimatedCostLowEditor
        // 
        this.m_EstimatedCostLowEditor.Location = new System.Drawing.Point(272, 86);
        this.m_EstimatedCostLowEditor.Name = "m_EstimatedCostLowEditor";
        this.m_EstimatedCostLowEditor.Size = new System.Drawing.Size(96, 20);
        StatusBarHelper.SetStatusBarText(this.m_EstimatedCostLowEditor, "Sum of all low cost estimates for tasks under the project, or the low cost estimate entered by you, if no tasks");
        this.m_EstimatedCostLowEditor.TabIndex = 31;
        this.m_EstimatedCostLowEditor.Leave += new System.EventHandler(this.m_EstimatedCostLowEditor_Leave);
        // 
        // m_EstimatedCostLowLabel
        // 
        this.m_EstimatedCostLowLabel.Location = new System.Drawing.Point(210, 86);
        this.m_EstimatedCostLowLabel.Name = "m_EstimatedCostLowLabel";
        this.m_EstimatedCostLowLabel.Size = new System.Drawing.Size(56, 23);
        StatusBarHelper.SetStatusBarText(this.m_EstimatedCostLowLabel, "");
        this.m_EstimatedCostLowLabel.TabIndex = 30;
        this.m_EstimatedCostLowLabel.Text = "Cost Low:";
        this.m_EstimatedCostLowLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_EstimatedCostEditor
        // 
        this.m_EstimatedCostEditor.Location = new System.Drawing.Point(104, 86);
        this.m_EstimatedCostEditor.Name = "m_EstimatedCostEditor";
        this.m_EstimatedCostEditor.Size = new System.Drawing.Size(88, 20);
        StatusBarHelper.SetStatusBarText(this.m_EstimatedCostEditor, "Sum of all cost estimates for tasks under the project, or the cost estimate enter" +
                "ed by you, if no tasks.");
        // Tab indexes 28 to 35 are higher than the date row's 10 to 15. Tab order therefore goes
        // billing, company, mileage, description, completed date, and only then the cost row, even
        // though the cost row sits higher on screen.
        this.m_EstimatedCostEditor.TabIndex = 29;
        // 
        // m_EstimatedCostLabel
        // 
        this.m_EstimatedCostLabel.Location = new System.Drawing.Point(10, 86);
        this.m_EstimatedCostLabel.Name = "m_EstimatedCostLabel";
        this.m_EstimatedCostLabel.Size = new System.Drawing.Size(88, 23);
        StatusBarHelper.SetStatusBarText(this.m_EstimatedCostLabel, "");
        this.m_EstimatedCostLabel.TabIndex = 28;
        this.m_EstimatedCostLabel.Text = "Estimated Cost:";
        this.m_EstimatedCostLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // cuCompletionPromiseSummary
        // 
        this.Controls.Add(this.m_ActualCostEditor);
        this.Controls.Add(this.m_ActualCostLabel);
        this.Controls.Add(this.m_EstimatedCostHighEditor);
        this.Controls.Add(this.m_EstimatedCostHighLabel);
        this.Controls.Add(this.m_EstimatedCostLowEditor);
        this.Controls.Add(this.m_EstimatedCostLowLabel);
        this.Controls.Add(this.m_EstimatedCostEditor);
        this.Controls.Add(this.m_EstimatedCostLabel);
        this.Controls.Add(this.m_CompletedDateEditor);
        this.Controls.Add(this.m_CompletedDateLabel);
        this.Controls.Add(this.m_DateCreatedEditor);
        this.Controls.Add(this.m_DateCreatedLabel);
        this.Controls.Add(this.m_DescriptionEditor);
        this.Controls.Add(this.m_MileageLabel);
        this.Controls.Add(this.m_MileageEditor);
        this.Controls.Add(this.m_CompanyLabel);
        this.Controls.Add(this.m_CompanyEditor);
        this.Controls.Add(this.m_TypeLabel);
        this.Controls.Add(this.m_ExtraTextArea);
        this.Controls.Add(this.m_ExtraTextLabel);
        this.Controls.Add(this.m_DateModifiedLabel);
        this.Controls.Add(this.m_DateModifiedEditor);
        this.Name = "cuCompletionPromiseSummary";
        // 712 by 395 is the design size against which every anchor distance above is measured.
        this.Size = new System.Drawing.Size(712, 395);
        StatusBarHelper.SetStatusBarText(this, "");
        ((System.ComponentModel.ISupportInitialize)(this.m_DescriptionEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_CompletedDateEditor)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

	}
	#endregion

    /// <summary>
    /// Leave fires each time focus leaves the box, whether or not its text changed, so
    /// HousekeepEstimatedCosts runs on every exit.
    /// </summary>
    private void m_EstimatedCostLowEditor_Leave(object sender, EventArgs e)
    {
        this.HousekeepEstimatedCosts();
    }

    /// <summary>
    /// Both handlers make the same call, so it does not matter which estimate box the user leaves
    /// first.
    /// </summary>
    private void m_EstimatedCostHighEditor_Leave(object sender, EventArgs e)
    {
        this.HousekeepEstimatedCosts();
    }

}

/// <summary>
/// Represents a single record.
/// </summary>		
public class WorkOrderRow : ProjectCategory
{
	/// <summary>
	/// Constructor from a single data row
	/// </summary>
	/// <param name="promise">The data row to construct from</param>		
	public WorkOrderRow(DataRow promise) : base(promise)
	{
		// Runs after the base constructor has taken the DataRow, so the base state is already set
		// when the shared hook runs.
		this.VirginConstructor();
	}

	/// <summary>
	///	Copy constructor 
	/// </summary>
	/// <param name="promise">The object to copy from</param>		
	public WorkOrderRow(WorkOrderRow promise) : base(promise)
	{
		// The copy path goes through the same hook as the other constructors, so a copy gets the
		// same post-construction steps as a record built from a row.
		this.VirginConstructor();
	}

	/// <summary>
	/// Constructor from a DataRowView, typically as returned from a
	/// DataGrid bound directly to a datatable.
	/// </summary>
	/// <param name="promise">The DataRowView to construct from.</param>
	/// <param name="dataObjectManager">The object that manages this range of
	/// records.</param>
	public WorkOrderRow(DataRowView promise, DataViewRecordList dataObjectManager)
		: base(promise, dataObjectManager)
	{
		// The base class receives both the view row and its DataViewRecordList before the hook
		// runs.
		this.VirginConstructor();
	}

	/// <summary>
	/// Empty, but called as the last step of all three constructors, so anything added here runs
	/// for every way a WorkOrderRow is built.
	/// </summary>
	private void VirginConstructor()
	{
	}

    /// <summary>
    /// Derives from ProjectCategory.EmptyCategoryState and adds no members, so it behaves as its
    /// base apart from its type.
    /// </summary>
    public class SubItem : ProjectCategory.EmptyCategoryState
    {
        /// <summary>
        /// A public parameterless constructor that lets code outside this class create instances
        /// directly.
        /// </summary>
        public SubItem()
        {
        }
    }

}
