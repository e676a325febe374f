/*
 * Shows the stakeholders of the current project in an editable grid inside a project record form.
 * For a new record, LoadData copies the matching stakeholders into a cloned database connection
 * and binds a list view filtered on the current record's id. Opening a row edits that stakeholder
 * in a dialog, and SaveData pushes pending grid edits after the base form has saved.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// This form allows the user to create or edit ProjectStakeholder records.
/// </summary>
public class StakeholderGridForm : ProjectRecordForm.FormAccessor
{
    private RecordGrid childStakeholdersGrid;
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// The list view bound to the grid; created in LoadData when a new record is loaded.
    /// </summary>
    private StakeholderListView projectStakeholders;


    public StakeholderGridForm()
    {
        InitializeComponent();
    }


    protected override void InitializeControls()
    {
        base.InitializeControls();
        // The grid is registered only after base initialization has run.
        RegisterRecordGrid(childStakeholdersGrid);
    }


    /// <summary>
    /// Load appropriate data into the form.
    /// </summary>
    /// <param name="newRecord">A bool that determines whether this is a new record or not.</param>
    protected override void LoadData(bool newRecord)
    {
        base.LoadData(newRecord);
        // The grid is filled only when newRecord is true; otherwise only the base loading runs.
        if (newRecord)
        {
            // The matching stakeholders are copied from the document's database into the cloned
            // connection, and that table is registered with the form, so the grid works on the
            // clone rather than on the document's tables.
            ClonedDatabaseConnection().ProjectStakeholders.LoadRecords(
                CurrentDocument().GetDatabase().ProjectStakeholders, DetailRecordSelectCriteria());
            RegisterRecordTable(ClonedDatabaseConnection().ProjectStakeholders);

            projectStakeholders = new StakeholderListView(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
            // Limits the view to stakeholders whose project id equals the current record's id.
            projectStakeholders.FilterOnProjectId(CurrentRecordId());
            childStakeholdersGrid.SetDataSource(projectStakeholders);

            childStakeholdersGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(3000L));
        }
    }


    /// <summary>
    /// Save data to the database.
    /// </summary>
    protected override void SaveData()
    {
        base.SaveData();
        // Grid edits are pushed after the base save.
        childStakeholdersGrid.UpdateData();
    }


    protected override bool ValidateData()
    {
        if (!base.ValidateData())
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Opens the specified grid row.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <param name="row">The row.</param>
    protected override void OnGridRowOpen(RecordGrid grid, Infragistics.Win.UltraWinGrid.UltraGridRow row)
    {
        // Rows from other grids are ignored. The dialog's changes are written to the stakeholder
        // and the grid is refreshed only on OK; the using block disposes the dialog in every case.
        if (grid == childStakeholdersGrid)
        {
            ProjectStakeholder stakeholder = (ProjectStakeholder)childStakeholdersGrid.GetRecord(row);

            if (stakeholder != null)
            {
                using (StakeholderDialog stakeholderDialog = new StakeholderDialog())
                {
                    stakeholderDialog.LoadItem(stakeholder);
                    if (AppInfo.ShowDialog(stakeholderDialog, null) == DialogResult.OK)
                    {
                        stakeholderDialog.SaveItem(stakeholder);
                        childStakeholdersGrid.Refresh();
                    }
                }
            }
        }
    }


    /// <summary>
    /// Releases the resources used by the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The components container is disposed only on an explicit dispose, not from a finalizer.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }


    #region Required Designer data - modifying it may cause problems with the Designer

    private void InitializeComponent()
    {
        this.childStakeholdersGrid = new RecordGrid();
        ((System.ComponentModel.ISupportInitialize)(this.childStakeholdersGrid)).BeginInit();
        this.SuspendLayout();
        // 
        // childStakeholdersGrid
        // 
        this.childStakeholdersGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.childStakeholdersGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
        this.childStakeholdersGrid.SetHintText(StringDecoder.Decode("ᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓜᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
        this.childStakeholdersGrid.Location = new System.Drawing.Point(8, 8);
        this.childStakeholdersGrid.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜᒰᓛᓒᓍ");
        this.childStakeholdersGrid.SetCaption(StringDecoder.Decode("ᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜ"));
        this.childStakeholdersGrid.SetAllowSort(true);
        this.childStakeholdersGrid.SetAutoSizing(true);
        this.childStakeholdersGrid.Size = new System.Drawing.Size(552, 256);
        StatusBarHelper.SetStatusBarText(this.childStakeholdersGrid, StringDecoder.Decode("ᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜᒉᓠᓑᓘᒉᓑᓊᓟᓎᒉᓊᒉᓜᓝᓊᓔᓎᒉᓒᓗᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝᒐᓜᒉᓘᓞᓝᓌᓘᓖᓎ"));
        this.childStakeholdersGrid.TabIndex = 0;
        this.childStakeholdersGrid.Text = StringDecoder.Decode("ᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜ");
        // 
        // StakeholderGridForm
        // 
        this.Controls.Add(this.childStakeholdersGrid);
        this.Name = StringDecoder.Decode("ᒹᒲᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᓜᒹᓊᓐᓎ");
        this.Size = new System.Drawing.Size(568, 272);
        StatusBarHelper.SetStatusBarText(this, "");
        ((System.ComponentModel.ISupportInitialize)(this.childStakeholdersGrid)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion
}
