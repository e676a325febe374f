/*
 * Steps through result areas one at a time, showing each area's name, description and mission
 * statement, whether it is a focus area, and the goals and projects tied to it. LoadData builds
 * the item list the first time. SelectedResultAreaChanged fills the controls and re-filters both
 * child lists for the current item. Edits to the mission statement and to the focus-area check box
 * are written back to that area on leaving the editor, on a check change, in SaveItemInfo and in
 * SaveData.
 */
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
		m_managerResultAreaEdit = new Dalriza.Common.Layout.Springer(components);
		m_managerResultAreaEdit.ContainerControl = textPanelResultAreaData;
		m_managerResultAreaEdit.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		m_managerResultAreaEdit.AddControl(panelDescription, 1d);
		m_managerResultAreaEdit.AddControl(panelButtons, 1d);
		m_managerFormLayout = new Dalriza.Common.Layout.Springer(components);
		m_managerFormLayout.ContainerControl = pageClientArea;
		m_managerFormLayout.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		m_managerFormLayout.AddControl(textPanelResultAreaData, 1d);
		m_managerFormLayout.AddControl(contentsGoals, 0.75);
	}

	#endregion

	#region Form Loading

	protected override void InitializeControls()
	{
		base.InitializeControls();
		RegisterRecordGrid(gridGoals);
		RegisterRecordGrid(m_gridResultAreaSubLinks);
		base.DetailSyncEnabled.RegisterNonModifyControl(editTitle);
		base.DetailSyncEnabled.RegisterNonModifyControl(checkBeginning);
		base.DetailSyncEnabled.RegisterNonModifyControl(editMissionStatement);
	}
	protected override void LoadData(bool isFirstLoad)
	{
		base.LoadData(isFirstLoad);
		_ = base.DetailSyncEnabled;
		if (isFirstLoad)
		{
			// This runs only on the first load: it registers the table, then creates each child
			// list with no criteria and binds it to its grid before applying that grid's stored
			// layout.
			RegisterRecordTable(MainDatabaseConnection().ResultAreas);
			// Load the child records grid.
			m_childrenFilter = new PrincipleList(MainDatabaseConnection(), null);
			gridGoals.SetDataSource(m_childrenFilter);
			gridGoals.ApplyGridLayout(CurrentDocument().GetGridLayout(210L));

			// Load the sub result area links
			m_subResultAreaLinksFilter = new ProjectCollection(MainDatabaseConnection(), null);
			m_gridResultAreaSubLinks.SetDataSource(m_subResultAreaLinksFilter);
			m_gridResultAreaSubLinks.ApplyGridLayout(CurrentDocument().GetGridLayout(7000L));
		}
		// With no item list yet, every result area is loaded and the first one becomes current.
		// Otherwise the existing list is kept and the controls are refreshed for the current item.
		if (null == this.GetItemList())
		{
			this.SetItemList(MainDatabaseConnection().ResultAreas.SelectBase(null));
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
		// Focus leaves the editors first. The mission statement and focus-area state are then
		// copied straight from the controls, and both grids commit their pending edits.
		editDescription.Focus();
		if (m_currentResultArea != null)
		{
			m_currentResultArea.MissionStatement = editMissionStatement.Text;
			base.DetailSyncEnabled.SetFocusArea(m_currentResultArea, checkSubset.Checked);
		}
		gridGoals.UpdateData();
		m_gridResultAreaSubLinks.UpdateData();
	}

	#endregion

	#region Record Navigation/Manipulation

	public override bool NextItem()
	{
		if (m_currentResultArea != null)
		{
			// The area's motivating images are shown before leaving it.
			ImportHelpers.ShowOwnerImages(CurrentDocument(), m_currentResultArea.ResultAreaId);
		}
		return base.NextItem();
	}

	/// <summary>
	/// Keeps the mission statement typed for the area before the wizard moves to another.
	/// </summary>
	protected override void SaveItemInfo()
	{
		base.SaveItemInfo();
		// The handler ignores its sender and arguments, so calling it directly copies the mission
		// statement text into the current area.
		editMissionStatement_Leave(this, EventArgs.Empty);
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

	/// <summary>
	/// Shows the result area at the current item number: its name, description and mission
	/// statement, whether it is a focus area of the planned week, and its goals and projects.
	/// </summary>
	protected virtual void SelectedResultAreaChanged()
	{
		System.Collections.IList items = this.GetItemList();
		// An empty or missing list clears every field and leaves no current area. Otherwise
		// CurrentItemNumber must be a valid index and the item a ResultArea, or the indexer or the
		// cast throws.
		m_currentResultArea = items != null && items.Count > 0 ? (ResultArea)items[this.CurrentItemNumber] : null;
		editTitle.Text = m_currentResultArea != null ? m_currentResultArea.Name : string.Empty;
		editDescription.Text = m_currentResultArea != null ? m_currentResultArea.Description : string.Empty;
		editMissionStatement.Text = m_currentResultArea != null ? m_currentResultArea.MissionStatement : string.Empty;
		checkSubset.Checked = base.DetailSyncEnabled.IsFocusArea(m_currentResultArea);
		// When no area is current, Guid.Empty is passed to both child filters instead of null.
		object resultAreaId = m_currentResultArea != null ? m_currentResultArea.ResultAreaId : Guid.Empty;
		// The child lists stay null until the first LoadData creates them, so an earlier call only
		// updates the text fields and the check box.
		if (m_childrenFilter != null)
			m_childrenFilter.FilterOnResultAreaId(resultAreaId);
		if (m_subResultAreaLinksFilter != null)
			m_subResultAreaLinksFilter.FilterOnResultAreaId(resultAreaId);
	}

	#endregion

	#region Event Handlers

	protected override void UpdateRowCellAppearance(RecordGrid gridBase, RecordGrid.RecordInsertEventArgs row)
	{
		base.UpdateRowCellAppearance(gridBase, row);
		// Only the sub-link grid is recoloured. The row's Position must be a ProjectEntity or
		// null, and the cell is looked up only after checking it exists, so layouts without that
		// column are left alone.
		if (gridBase == m_gridResultAreaSubLinks)
		{
			ProjectEntity project = (ProjectEntity)(object)row.Position;
			if (project != null && row.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")))
			{
				row.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")].Appearance.ForeColor = ProjectEntity.GetScheduleStatusColor(project.ScheduleStatus, CurrentDocument());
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
			return CurrentDocument().GetResultAreasName();
		}
	}

	#endregion

	#region Event Handlers

	private void editMissionStatement_Leave(object sender, System.EventArgs e)
	{
		if (m_currentResultArea != null)
		{
			m_currentResultArea.MissionStatement = editMissionStatement.Text;
		}
	}

	/// <summary>
	/// The change is written at once, so toggling the box changes the area's focus state without
	/// waiting for SaveData.
	/// </summary>
	private void checkSubset_CheckedChanged(object sender, System.EventArgs e)
	{
		if (m_currentResultArea != null)
		{
			base.DetailSyncEnabled.SetFocusArea(m_currentResultArea, checkSubset.Checked);
		}
	}

	private void detailForm_RecordSaved(object sender, ProjectRecordForm e)
	{
		// Only saved projects trigger RecalculateEffort(true); any other saved record is ignored.
		ProjectEntity project = e.Record as ProjectEntity;
		if (project != null)
		{
			project.RecalculateEffort(true);
		}
	}
	
	#endregion
}
