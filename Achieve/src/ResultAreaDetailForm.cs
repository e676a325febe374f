/*
 * Result-area detail page that lists records for one selected result area. LoadData fills the
 * result-area combo from a sorted record set, selects the last chosen area or else the first one,
 * filters the records by that area, and on first load binds the grid to the filtered view. Combo
 * changes made by the user re-filter through comboResultArea_ValueChanged, while selection changes
 * coming from elsewhere update the combo under m_ignoreComboChangedEvent so that the handler does
 * not filter again.
 */
using System;

public partial class ResultAreaDetailForm : ResultAreaForm.ResultAreaPage
{
    #region Constructor

    public ResultAreaDetailForm()
    {
        this.InitializeComponent();
    }

    #endregion // Constructor
    #region Initialization

    protected override void InitializeControls()
    {
        base.InitializeControls();

        this.RegisterRecordGrid(this.gridRecords);

        // The combo and description box are marked as non-modify controls for the detail sync.
        DetailSyncEnabled.RegisterNonModifyControl(this.comboResultArea);
        DetailSyncEnabled.RegisterNonModifyControl(this.textResultArea);
    }

    #endregion // Initialization
    #region Records

    protected override void LoadData(bool newControl)
    {
        base.LoadData(newControl);

        // The record set is refreshed after the sort is added, so its rows arrive in that order
        // before the combo is filled.
        RecordSet table1 = new RecordSet(this.MainDatabaseConnection(), null);
        table1.AddSort(StringDecoder.Decode("ᒷᓊᓖᓎ"), true);
        table1.Refresh();

        this.comboResultArea.Items.Clear();
        ComboLoader.FillRecords(this.comboResultArea, table1, StringDecoder.Decode("ᒷᓊᓖᓎ"));

        // An earlier valid selection takes precedence; otherwise the first entry is chosen, and an
        // empty combo leaves nothing selected and no filter applied.
        if (DataRecord.IsValidId(DetailSyncEnabled.SelectedResultAreaId))
        {
            this.comboResultArea.SelectMatchingItem(DetailSyncEnabled.SelectedResultAreaId, 0);
        }
        else if (this.comboResultArea.Items.Count > 0)
        {
            this.comboResultArea.SelectedIndex = 0;
        }

        if (this.comboResultArea.SelectedItem != null)
        {
            DetailSyncEnabled.FilterOnResultAreaId(this.comboResultArea.SelectedItem.DataValue);
        }

        if (DetailSyncEnabled.SelectedResultArea != null)
        {
            this.textResultArea.Text = DetailSyncEnabled.SelectedResultArea.Description;
        }

        // The data source and saved layout are set only on the first load; later reloads reuse the
        // existing grid binding.
        if (newControl)
        {
            this.gridRecords.SetDataSource(DetailSyncEnabled.PlainFilter);
            this.gridRecords.ApplyGridLayout(this.CurrentDocument().GetGridLayout(5010L));
        }
    }

    protected override void SaveData()
    {
        base.SaveData();
        // Runs after the base save and pushes the grid's pending cell edits to its data source.
        this.gridRecords.UpdateData();
    }

    protected override bool ValidateData()
    {
        if (!base.ValidateData())
        {
            return false;
        }
        return true;
    }

    protected override void GetRecordCellAppearancePriorityInfo(DataRecord outsideRecord, long colValue, ref int priority, ref bool highlightCell, ref bool italicizeCell, ref bool boldCell)
    {
        // Only MotivationWish records get their own priority and no highlight; for other records
        // the ref values keep what the caller passed in.
        MotivationWish note2 = outsideRecord as MotivationWish;
        if (note2 != null)
        {
            priority = note2.Priority;
            highlightCell = false;
        }
    }

    #endregion // Records
    #region Result Areas

    protected override void SelectedResultAreaChanged()
    {
        // Resets the current item to the first position whenever the area changes.
        this.CurrentItemNumber = 0;

        if (DetailSyncEnabled.SelectedResultArea != null)
        {
            this.textResultArea.Text = DetailSyncEnabled.SelectedResultArea.Description;
        }

        // The flag stays set while the combo is synced so that comboResultArea_ValueChanged
        // returns early; the finally block clears it even if the selection throws.
        m_ignoreComboChangedEvent = true;
        try
        {
            this.comboResultArea.SelectMatchingItem(DetailSyncEnabled.SelectedResultAreaId, 0);
        }
        finally
        {
            m_ignoreComboChangedEvent = false;
        }
    }

    #endregion // Result Areas
    #region Form Events

    protected override void Dispose(bool disposing)
    {
        // The refresh task is disposed only on an explicit dispose and only if one exists.
        if (disposing && this.m_refreshTask != null)
        {
            this.m_refreshTask.Dispose();
        }
        base.Dispose (disposing);
    }

    #endregion // Form Events
    #region Result Area Events

    private void comboResultArea_ValueChanged(object sender, EventArgs e)
    {
        // Returns early during data updates, during programmatic syncs from
        // SelectedResultAreaChanged, or when DetailSyncEnabled is true; otherwise the selected
        // area's value drives the filter.
        if (((DetailRecordController)this).DetailSyncEnabled || IsDataUpdating || m_ignoreComboChangedEvent)
        {
            return;
        }

        if (this.comboResultArea.SelectedItem != null)
        {
            DetailSyncEnabled.FilterOnResultAreaId(this.comboResultArea.SelectedItem.DataValue);
        }
    }

    #endregion // Result Area Events
}
