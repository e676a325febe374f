using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// The controls of the project summary page (built in BuildForm), and the writing back of what
/// the user typed.
/// </summary>
public partial class WorkOrderDetailPanel
{
	private System.ComponentModel.IContainer components = null;
	private Label m_ExtraTextLabel;
	private TextBox m_ExtraTextArea;
	private Label m_TypeLabel;
	private TextBox m_CompanyEditor;
	private Label m_CompanyLabel;
	private TextBox m_MileageEditor;
	private Label m_MileageLabel;
	private MultilineTextEditor m_DescriptionEditor;
	private Label m_DateCreatedLabel;
	private TextBox m_DateCreatedEditor;
	private Label m_DateModifiedLabel;
	private TextBox m_DateModifiedEditor;
	private Label m_CompletedDateLabel;
	private DatePicker m_CompletedDateEditor;
	private CostBox m_ActualCostEditor;
	private Label m_ActualCostLabel;
	private CostBox m_EstimatedCostHighEditor;
	private Label m_EstimatedCostHighLabel;
	private CostBox m_EstimatedCostLowEditor;
	private Label m_EstimatedCostLowLabel;
	private CostBox m_EstimatedCostEditor;
	private Label m_EstimatedCostLabel;
	// The description as loaded: the general page edits it too, so it is written back only when
	// changed here.
	private string m_LoadedDescription;

	/// <summary>
	/// Writes the editors back into the project. The cost fields locked by LoadData (the project
	/// has tasks or sub-projects, so they are sums) are not written.
	/// </summary>
	protected override void SaveData()
	{
		base.SaveData();
		ProjectEntity promise = base.TypedInformationForm;
		promise.BillingInformation = this.m_ExtraTextArea.Text;
		promise.Mileage = this.m_MileageEditor.Text;
		promise.Company = this.m_CompanyEditor.Text;
		if (this.m_DescriptionEditor.Text != this.m_LoadedDescription)
			promise.Description = this.m_DescriptionEditor.Text;
		if (!this.m_EstimatedCostEditor.ReadOnly)
		{
			promise.ExpectedCostText = this.m_EstimatedCostEditor.Text;
			promise.ExpectedCostLowText = this.m_EstimatedCostLowEditor.Text;
			promise.ExpectedCostHighText = this.m_EstimatedCostHighEditor.Text;
			promise.ActualCostText = this.m_ActualCostEditor.Text;
		}
		// An empty picker clears the date (the records keep "no date" as DataRecord.MinDateTime).
		promise.CompletedDate = this.m_CompletedDateEditor.GetDate(DataRecord.MinDateTime);
	}

	/// <summary>
	/// A low estimate above the high one is taken as typed the wrong way round: the two are
	/// swapped.
	/// </summary>
	private void HousekeepEstimatedCosts()
	{
		decimal low, high;
		if (decimal.TryParse(this.m_EstimatedCostLowEditor.Text, NumberStyles.Currency, CultureInfo.CurrentCulture, out low)
			&& decimal.TryParse(this.m_EstimatedCostHighEditor.Text, NumberStyles.Currency, CultureInfo.CurrentCulture, out high)
			&& low > high)
		{
			string text = this.m_EstimatedCostLowEditor.Text;
			this.m_EstimatedCostLowEditor.Text = this.m_EstimatedCostHighEditor.Text;
			this.m_EstimatedCostHighEditor.Text = text;
		}
	}
}
