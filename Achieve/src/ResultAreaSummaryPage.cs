using System;
using Dalriza.Record;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;


#region ResultAreaSummaryPage class definition

/// <summary>
/// Page listing the records of the selected result area
/// </summary>
public partial class ResultAreaSummaryPage : ResultAreaForm.ResultAreaPage
{
    #region ResultAreaSummaryPage class initialization

    /// <summary>
    /// Constructor
    /// </summary>
    public ResultAreaSummaryPage()
    {
        InitializeComponent();
    }
    #endregion

    /// <summary>
    /// Registers the grid and marks the combo and description box as non-modify controls, so
    /// changing the selected result area or its description text is not treated as an edit of the
    /// page data.
    /// </summary>
    protected override void InitializeControls()
    {
        base.InitializeControls();
        RegisterRecordGrid(recordGrid);

        DetailSyncEnabled.RegisterNonModifyControl(resultAreaCombo);
        DetailSyncEnabled.RegisterNonModifyControl(descriptionBox);
    }

    /// <summary>
    /// Rebuilds the result-area combo on every load, then picks the owner's selected result area or
    /// falls back to the first entry, and filters the grid on whatever ended up selected.
    /// </summary>
    protected override void LoadData(bool bInitial)
    {
        base.LoadData(bInitial);

        //Load up options list
        RecordSet lstAvailableResultAreas = new RecordSet(MainDatabaseConnection(), null);
        lstAvailableResultAreas.AddSort(StringDecoder.Decode("ᒷᓊᓖᓎ"), true);
        lstAvailableResultAreas.Refresh();

        // Cleared first so repeated loads do not append a second copy of every result area.
        resultAreaCombo.Items.Clear();
        ComboLoader.FillRecords(resultAreaCombo, lstAvailableResultAreas, StringDecoder.Decode("ᒷᓊᓖᓎ"));

        //Now set the items in the combos
        if(DataRecord.IsValidId(DetailSyncEnabled.SelectedResultAreaId))
        {
            resultAreaCombo.SelectMatchingItem(DetailSyncEnabled.SelectedResultAreaId, 0);
        }
        else if(resultAreaCombo.Items.Count > 0)
        {
            // With no result area chosen yet, the first entry in sorted order becomes the default
            // so the grid always has a filter when any result area exists.
            resultAreaCombo.SelectItemAt(0);
        }
        
        //Specific filters for appropriate grid
        if(resultAreaCombo.SelectedItem != null)
        {
            DetailSyncEnabled.FilterOnResultAreaId(resultAreaCombo.SelectedItem.DataValue);
        }
        
        if(DetailSyncEnabled.SelectedResultArea != null)
        {
            descriptionBox.Text = DetailSyncEnabled.SelectedResultArea.Description;
        }

        // The grid's deepest level and item type are set only on the first load; later loads only
        // refresh the selection and filter.
        if(bInitial)
        {
            recordGrid.SetDataSource(DetailSyncEnabled.SecondaryFilter);
            recordGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(5020L));
        }
    }

    /// <summary>
    /// Save data
    /// </summary>
    protected override void SaveData()
    {
        base.SaveData();
        recordGrid.UpdateData();
    }

    /// <summary>
    /// Validate data
    /// </summary>
    /// <returns>True if valid</returns>
    protected override bool ValidateData()
    {
        if(!base.ValidateData())
        {
            return(false);
        }

        return(true);
    }

    /// <summary>
    /// Priority color of cell
    /// </summary>
    /// <param name="record">Row object being tested</param>
    /// <param name="levelNumber">Level of the row being tested</param>
    /// <param name="priority">Returns Priority</param>
    /// <param name="fixedColor">Returns fixed color</param>
    /// <param name="excludeSelectedObject">Returns whether color applies to selected objects</param>
    /// <param name="activeOnly">Returns whether color applies only to active rows</param>
    protected override void GetRecordCellAppearancePriorityInfo(DataRecord record, long levelNumber, ref int priority, ref bool fixedColor, ref bool excludeSelectedObject, ref bool activeOnly)
    {
        // Only MotivationWish rows get a priority color; other records leave the ref values as the
        // caller passed them.
        MotivationWish wish = record as MotivationWish;

        if(wish != null)
        {
            priority = wish.Priority;
            fixedColor = false;
        }
    }

    /// <summary>
    /// User has selected another result area
    /// </summary>
    protected override void SelectedResultAreaChanged()
    {
        //Just reset the cell
        CurrentItemNumber = 0;

        if(DetailSyncEnabled.SelectedResultArea != null)
        {
            descriptionBox.Text = DetailSyncEnabled.SelectedResultArea.Description;
        }

        // The flag suppresses SelectedResultAreaComboChanged while the combo is moved
        // programmatically, so the change does not feed back into FilterOnResultAreaId; the
        // finally clause clears it even if selection throws.
        try
        {
            isSyncingSelection = true;
            resultAreaCombo.SelectMatchingItem(DetailSyncEnabled.SelectedResultAreaId, 0);
        }
        finally
        {
            isSyncingSelection = false;
        }
    }

    /// <summary>
    /// Destructor
    /// </summary>
    /// <param name="bExplicitDisposing">Whether this is being called explicitly</param>
    protected override void Dispose(bool bExplicitDisposing)
    {
        if(bExplicitDisposing && disposableResource != null)
        {
            disposableResource.Dispose();
        }

        base.Dispose(bExplicitDisposing);
    }

    /// <summary>
    /// Selected value of combo has changed
    /// </summary>
    /// <param name="sender">Object of event</param>
    /// <param name="args">Event arguments</param>
    private void SelectedResultAreaComboChanged(object sender, EventArgs args)
    {
        // Ignores combo changes raised during detail sync, navigation or programmatic
        // resynchronisation, so only a user's choice refilters the owner.
        if(((DetailRecordController)this).DetailSyncEnabled || IsDataUpdating || isSyncingSelection)
        {
            return;
        }

        if(resultAreaCombo.SelectedItem != null)
        {
            DetailSyncEnabled.FilterOnResultAreaId(resultAreaCombo.SelectedItem.DataValue);
        }
    }
}
#endregion
