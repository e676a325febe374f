using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

/// <summary>
/// user control to encapsulate the ui objective dialog 
/// </summary>
public class ObjectiveListControl : ProjectRecordForm.FormAccessor
{
    #region Constructors
    /// <summary>
    /// zero-arg constructor
    /// </summary>
    public ObjectiveListControl()
    {
		InitializeComponent();
    }
    #endregion


    #region Initialization
    /// <summary>
    /// callback to initialize component grid
    /// </summary>
    protected override void InitializeControls()
    {
        base.InitializeControls();

        RegisterRecordGrid(riskGrid);
    }


    /// <summary>
    /// callback top load data in the grid
    /// </summary>
    /// <param name="showingOnClassEntry">flag indicating whether the data is to be loaded</param>
    protected override void LoadData(bool showingOnClassEntry)
    {
        base.LoadData(showingOnClassEntry);
        // Risk rows are copied into the cloned database only when the dialog is first shown, so
        // grid edits go to the clone rather than the live document until they are saved.
        if (showingOnClassEntry)
        {
            ClonedDatabaseConnection().ProjectRisks.LoadRecords(CurrentDocument().GetDatabase().ProjectRisks, DetailRecordSelectCriteria());
            RegisterRecordTable(ClonedDatabaseConnection().ProjectRisks);
            filter = new ProjectRiskList(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
            // The filter narrows the grid to risks of the current record id.
            filter.FilterOnProjectId(CurrentRecordId());
            riskGrid.SetDataSource(filter);
            riskGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(3020L));
        }
    }


    /// <summary>
    /// callback to save the data from the grid
    /// </summary>
    protected override void SaveData()
    {
        base.SaveData();
        // Pending grid edits are written back after the base save has run.
        riskGrid.UpdateData();
    }


    /// <summary>
    /// callback to validate data in the form prior to saving it
    /// </summary>
    /// <returns>flag indicating whether the data in the form is valid or not</returns>
    protected override bool ValidateData()
    {
        if (!base.ValidateData())
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// callback to intercept grid open row event and open the record of the row in its dialog
    /// </summary>
    /// <param name="recordGrid">grid whose row is opened</param>
    /// <param name="row">row being opened</param>
    protected override void OnGridRowOpen(RecordGrid recordGrid, UltraGridRow row)
    {
        if (recordGrid == this.riskGrid)
        {
            LimitedRiskRecord risk = (LimitedRiskRecord) this.riskGrid.GetRecord(row);
            if (risk != null)
            {
                using (RiskDetailsForm dlg = new RiskDetailsForm())
                {
                    dlg.LoadRisk(risk);
                    // Changes are saved to the risk and the grid refreshed only when the editor
                    // closes with OK; cancelling leaves the risk unchanged.
                    if (AppInfo.ShowDialog(dlg, null) == DialogResult.OK)
                    {
                        dlg.SaveRisk(risk);
                        this.riskGrid.Refresh();
                    }
                }
            }
        }
    }


    /// <summary>
    /// Called when dispose is invoked on the control
    /// </summary>
    /// <param name="disposing">flag to indicate if we are undergoing a dispose</param>
    protected override void Dispose (bool disposing)
    {
		if( disposing )
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose (disposing);
	}
    #endregion


    #region Component Designer generated code
    private void InitializeComponent()
    {
        riskGrid = new RecordGrid();
        ((ISupportInitialize) riskGrid).BeginInit();
        SuspendLayout();
        riskGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        riskGrid.DisplayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;
        riskGrid.SetHintText(StringDecoder.Decode("ᒻᓒᓜᓔᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓒᓜᓔᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
        riskGrid.Location = new Point(8, 8);
        riskGrid.Name = StringDecoder.Decode("ᓖᒻᓒᓜᓔᓜᒰᓛᓒᓍ");
        riskGrid.SetCaption(StringDecoder.Decode("ᒻᓒᓜᓔᓜ"));
        riskGrid.SetAllowAddNew(true);
        riskGrid.SetAllowDelete(true);
        riskGrid.Size = new Size(552, 256);
        StatusBarHelper.SetStatusBarText(riskGrid, StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᓍᒉᓕᓒᓜᓝᒉᓘᓏᒉᓙᓛᓘᓓᓎᓌᓝᒉᓛᓒᓜᓔᓜ"));
        riskGrid.TabIndex = 0;
        riskGrid.Text = StringDecoder.Decode("ᒻᓒᓜᓔᓜ");
        Controls.Add(riskGrid);
        Name = StringDecoder.Decode("ᒹᒲᒻᓒᓜᓔᓜᒹᓊᓐᓎ");
        Size = new Size(568, 272);
        StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
        ((ISupportInitialize) riskGrid).EndInit();
        ResumeLayout(false);
    }
    #endregion


    #region FIELDS
    private RecordGrid riskGrid;
    private IContainer components;
    private ProjectRiskList filter;
    #endregion
}
