using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

/// <summary>
/// Editor for result area records.
/// </summary>
public partial class ResultAreaEditor : WeekPlannerForm.WeekPlannerInfo
{
	#region Constructors

	public ResultAreaEditor()
	{
		InitializeForm();
		// Set up the layout managers.
		m_managerResultAreaEdit = new ResourceFilteredView(components);
		m_managerResultAreaEdit.ParentPanelContainer = textPanelResultAreaData;
		m_managerResultAreaEdit.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		m_managerResultAreaEdit.AddControl(panelDescription, 1d);
		m_managerResultAreaEdit.AddControl(panelButtons, 1d);
		m_managerFormLayout = new ResourceFilteredView(components);
		m_managerFormLayout.ParentPanelContainer = pageClientArea;
		m_managerFormLayout.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		m_managerFormLayout.AddControl(textPanelResultAreaData, 1d);
		// The data panel and the goals grid share the form height at a 1 to 0.75 ratio.
		m_managerFormLayout.AddControl(contentsGoals, 0.75);
	}

	#endregion

	#region Form Loading

	protected override void InitializeControls()
	{
		base.InitializeControls();
		RegisterRecordGrid(gridGoals);
		RegisterRecordGrid(m_gridResultAreaSubLinks);
		// These editors are written to the record by their own handlers, so they are kept from
		// marking the form modified.
		FormStateManager.RegisterNonModifyControl(editTitle);
		FormStateManager.RegisterNonModifyControl(checkBeginning);
		FormStateManager.RegisterNonModifyControl(editMissionStatement);
	}
	protected override void LoadData(bool isFirstLoad)
	{
		base.LoadData(isFirstLoad);
		base.DetailSyncEnabled;
		if (isFirstLoad)
		{
			// Table registration, filters and grid widths are set up only on first load; later
			// loads reuse them.
			RegisterRecordTable(((DatabaseContext)CurrentDataset).Tables.ResultAreasTable);
			// Load the child records grid.
			m_childrenFilter = new ProjectRecordSource(CurrentDataset, null);
			gridGoals.RowFilter = m_childrenFilter;
			gridGoals.SetNameWidth(CurrentCodeLookup.GetCodeLookup(210));

			// Load the sub result area links
			m_subResultAreaLinksFilter = new ProjectCollection(CurrentDataset, null);
			m_gridResultAreaSubLinks.RowFilter = m_subResultAreaLinksFilter;
			m_gridResultAreaSubLinks.SetNameWidth(CurrentCodeLookup.GetCodeLookup(7000));
		}
		// With no item passed in, the form lists the whole database starting at the first entry;
		// otherwise it shows the given result area.
		if (null == ((WizardForm.WizardPage)this).Item)
		{
			this.SetControlData(new ArrayListAdapter(FormStateManager.Database));
			this.CurrentItemNumber = 0;
		}
		else
		{
			this.SelectedResultAreaChanged();
		}
	}

	protected override void SaveData()
	{
		base.SaveData();
		// Focus is moved first so any editor still being edited commits its value before the
		// record is written.
		editDescription.Focus();
		if (m_currentResultArea != null)
		{
			m_currentResultArea.MissionStatement = editMissionStatement.Text;
			FormStateManager.SaveCheckBoxSubsetToRecord(m_currentResultArea, checkSubset.Checked);
		}
		// Both grids push pending edits after the result area fields are stored.
		gridGoals.UpdateData();
		m_gridResultAreaSubLinks.UpdateData();
	}

	#endregion

	#region Record Navigation/Manipulation

	public override bool NextItem()
	{
		if (m_currentResultArea != null)
		{
			// The area is added to the recent items before leaving it.
			ImportHelpers.AddRecentItem(CurrentCodeLookup, m_currentResultArea.ResultAreaId);
		}
		return base.NextItem();
	}

	#endregion

	#region Validation

	protected override bool ValidateData()
	{
		if (!(base.ValidateData()))
		{
			return false;
		}
		return true;
	}

	#endregion

	#region Protected Methods

	protected override void UpdateItemInfo()
	{
		base.UpdateItemInfo();
		// Update the changed result area information.
		SelectedResultAreaChanged();
	}

	#endregion

	#region Event Handlers

	protected override void UpdateRowCellAppearance(RecordGrid gridBase, RecordGrid.RecordInsertEventArgs row)
	{
		base.UpdateRowCellAppearance(gridBase, row);
		// Only the sub-links grid colours its schedule status cell; other grids keep the base
		// appearance.
		if ((object)gridBase == (object)m_gridResultAreaSubLinks)
		{
			ProjectRecord3 project = (ProjectRecord3)(object)row.Record;
			// The cell is checked first because the column may not exist in the grid layout.
			if (project != null && row.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")))
			{
				row.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")].Appearance.ForeColor = ProjectRecord3.GetScheduleStatusColor(project.ScheduleStatus, CurrentCodeLookup);
			}
		}
	}

	#endregion

	#region Methods

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#endregion

	#region Properties

	protected override string ToolbarItemName
	{
		get
		{
			return CurrentCodeLookup.GetResultAreasName();
		}
	}

	#endregion

	#region Event Handlers

	private void editMissionStatement_Leave(object sender, System.EventArgs e)
	{
		if (m_currentResultArea != null)
		{
			// Written on leave so the text reaches the record without waiting for SaveData.
			m_currentResultArea.MissionStatement = editMissionStatement.Text;
		}
	}

	private void checkSubset_CheckedChanged(object sender, System.EventArgs e)
	{
		if (m_currentResultArea != null)
		{
			FormStateManager.SaveCheckBoxSubsetToRecord(m_currentResultArea, checkSubset.Checked);
		}
	}

	private void detailForm_RecordSaved(object sender, RecordDetailForm4 e)
	{
		ProjectRecord3 project = e.MainRecord as ProjectRecord3;
		if (project != null)
		{
			// Project effort is recalculated after a project detail form saves; other record types
			// are ignored.
			ProjectGridView.UpdateProjectEffort(CurrentCodeLookup, project, true);
		}
	}
	
	#endregion
}
