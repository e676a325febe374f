using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;


#region ProjectItemEditor class definition

/// <summary>
/// Wizard page stepping through projects to edit their purpose and items
/// </summary>
public partial class ProjectItemEditor : WizardMainForm.WizardFormAccessor
{
	#region ProjectItemEditor class initialization

	/// <summary>
	/// Constructor
	/// </summary>
	public ProjectItemEditor()
	{
		m_projects = new ArrayList();

		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}
	#endregion

	/// <summary>
	/// Applies the filter check boxes to the project items
	/// </summary>
	public void DetailSyncEnabled()
	{
		ApplyFilters(filterCheckBox1.Checked, filterCheckBox2.Checked, filterCheckBox3.Checked, filterCheckBox4.Checked);
	}

	/// <summary>
	/// Set up the grid and controls
	/// </summary>
	protected override void InitializeControls()
	{
		base.InitializeControls();

		RegisterRecordGrid(projectGrid);
		OwnerForm().RegisterNonModifyControl(itemInfoBox);
		CurrentDocument.RegisterGrid(projectGrid.GetGridLayout());
		projectGrid.InitializeLayout();
	}

	/// <summary>
	/// Data loading for page
	/// </summary>
	/// <param name="bInitial">First time loaded</param>
	protected override void LoadData(bool bInitial)
	{
		base.LoadData(bInitial);
		// Calls the base class member, not this class's filter method of the same name.
		base.DetailSyncEnabled;

		// Table registration, data source and item type are set up once; later loads reuse
		// m_projectItems.
		if(bInitial)
		{
			RegisterRecordTable((AppointmentCollection)((DatabaseContext)CurrentDocument.GetDatabase()).GetDataStore().GetTable());
			m_projectItems = new ProjectItemSource(CurrentDocument.GetDatabase(), null);
			projectGrid.SetDataSource(m_projectItems);
			projectGrid.SetDatabaseItemType(CurrentDocument.GetDatabaseItemType(8030L));
			// Applies the initial check box filters once the data source exists.
			DetailSyncEnabled();
		}
	}

	/// <summary>
	/// Save data
	/// </summary>
	protected override void SaveData()
	{
		base.SaveData();
		projectGrid.UpdateData();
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
	/// Show the information of the current project
	/// </summary>
	protected override void UpdateItemInfo()
	{
		base.UpdateItemInfo();

		// The grid stays hidden unless the current entry is a valid project.
		projectGrid.Visible = false;
		itemInfoBox.Clear();

		// The bound comes from SelectedItems.Count while the project is read from m_projects, so
		// both lists must stay the same length and order.
		if(SelectedItems != null && CurrentItemNumber < SelectedItems.Count)
		{
			ProjectRecord3 project = (ProjectRecord3)m_projects[CurrentItemNumber];

			if(project != null && project.IsValid)
			{
				projectGrid.Visible = true;
				m_projectItems.FilterOnProjectId(project.ProjectId);
				projectGrid.ExpandAllRows(false);
				purposeEditor.Text = project.Purpose;

				// CurrentItemNumber is zero-based, so the first of five projects is shown with 1
				// and 5.
				itemInfoBox.Text = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᓘᓏᒉᓤᒚᓦᒗᒗᒗᒉᓤᒛᓦᒣᒉᓤᒜᓦ"),
					CurrentItemNumber + 1, SelectedItems.Count, project.ProjectType.ToString(), project.GetParentPathName(true, true));

				purposeEditor.Focus();
				return;
			}

			// An invalid or null entry is skipped by advancing when possible; otherwise the page
			// stays with the grid hidden and the info box empty.
			if(CanMoveToNextItem)
			{
				NextItem();
			}
		}
	}

	/// <summary>
	/// Store the information of the current project
	/// </summary>
	protected override void SaveItemInfo()
	{
		base.SaveItemInfo();

		// Uses the same bounds and validity checks as UpdateItemInfo, so the purpose text is
		// written back only to a project that was shown.
		if(SelectedItems != null && CurrentItemNumber < SelectedItems.Count)
		{
			ProjectRecord3 project = (ProjectRecord3)m_projects[CurrentItemNumber];

			if(project != null && project.IsValid)
			{
				project.Purpose = purposeEditor.Text;
			}
		}
	}

	/// <summary>
	/// Destructor
	/// </summary>
	/// <param name="bExplicitDisposing">Whether this is being called explicitly</param>
	protected override void Dispose(bool bExplicitDisposing)
	{
		if(bExplicitDisposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(bExplicitDisposing);
	}

	/// <summary>
	/// Opens the task of the chosen grid record
	/// </summary>
	/// <param name="sender">Object of event</param>
	/// <param name="args">Event arguments</param>
	private void ProjectGrid_RecordOpened(object sender, RecordDetailForm4 args)
	{
		// Rows that are not tasks are ignored.
		TaskRecord task = args.GetRecord() as TaskRecord;

		if(task != null)
		{
			GridTaskView.OpenTask(CurrentDocument, task, true);
		}
	}

	private void FilterCheckBox1_CheckedChanged(object sender, EventArgs args)
	{
		DetailSyncEnabled();
	}

	private void FilterCheckBox2_CheckedChanged(object sender, EventArgs args)
	{
		DetailSyncEnabled();
	}

	private void FilterCheckBox3_CheckedChanged(object sender, EventArgs args)
	{
		DetailSyncEnabled();
	}

	private void FilterCheckBox4_CheckedChanged(object sender, EventArgs args)
	{
		DetailSyncEnabled();
	}
}
#endregion
