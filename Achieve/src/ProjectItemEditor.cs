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
		base.DetailSyncEnabled.RegisterNonModifyControl(itemInfoBox);
		// The filter check boxes change what the grid shows, not the data.
		foreach (Control filterBox in filterPanel.Controls)
			base.DetailSyncEnabled.RegisterNonModifyControl(filterBox);
		projectGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(8030L));
	}

	/// <summary>
	/// Data loading for page
	/// </summary>
	/// <param name="bInitial">First time loaded</param>
	protected override void LoadData(bool bInitial)
	{
		base.LoadData(bInitial);
		// Calls the base class member, not this class's filter method of the same name.
		_ = base.DetailSyncEnabled;

		// Table registration, data source and item type are set up once; later loads reuse
		// m_projectItems.
		if(bInitial)
		{
			RegisterRecordTable(CurrentDocument().GetDatabase().Tasks);
			m_projectItems = new TaskCollection(CurrentDocument().GetDatabase(), null);
			projectGrid.SetDataSource(m_projectItems);
			projectGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(8030L));
			LoadProjectList();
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
		SaveItemInfo();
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
			ProjectEntity project = (ProjectEntity)m_projects[CurrentItemNumber];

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
			ProjectEntity project = (ProjectEntity)m_projects[CurrentItemNumber];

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
	private void ProjectGrid_RecordOpened(object sender, ContextArgs args)
	{
		// Rows that are not tasks are ignored.
		TaskRecord task = args.GetRecord() as TaskRecord;

		if(task != null)
		{
			GridTaskView.SetInheritedTaskData(CurrentDocument(), task, true);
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

/// <summary>
/// The projects the page steps through and the filters of its task grid.
/// </summary>
public partial class ProjectItemEditor
{
	private ArrayList m_projects;
	private TaskCollection m_projectItems;

	/// <summary>
	/// The items the wizard steps through: the page's item list, one entry per project in m_projects.
	/// </summary>
	protected IList SelectedItems
	{
		get { return ItemCollection; }
	}

	/// <summary>
	/// Steps through every open project of the document, in the order the table gives them.
	/// </summary>
	private void LoadProjectList()
	{
		m_projects.Clear();
		foreach (ProjectEntity project in CurrentDocument().GetDatabase().Projects.SelectBase(null))
		{
			if (!project.IsClosed)
			{
				m_projects.Add(project);
			}
		}
		SetItemList(m_projects);
		UpdateItemInfo();
	}

	/// <summary>
	/// Hides the project's completed, cancelled, summary (they have subtasks) or deferred tasks, as
	/// the four check boxes say.
	/// </summary>
	private void ApplyFilters(bool hideCompleted, bool hideCancelled, bool hideSummary, bool hideDeferred)
	{
		if (m_projectItems == null)
		{
			return;
		}
		m_projectItems.FilterObject = new ProjectItemFilter(hideCompleted, hideCancelled, hideSummary, hideDeferred);
	}

	/// <summary>
	/// The task grid's visibility filter.
	/// </summary>
	private class ProjectItemFilter : IRecordVisibilityFilter
	{
		private bool hideCompleted;
		private bool hideCancelled;
		private bool hideSummary;
		private bool hideDeferred;

		public ProjectItemFilter(bool hideCompleted, bool hideCancelled, bool hideSummary, bool hideDeferred)
		{
			this.hideCompleted = hideCompleted;
			this.hideCancelled = hideCancelled;
			this.hideSummary = hideSummary;
			this.hideDeferred = hideDeferred;
		}

		public bool IsRecordVisible(DataRecord record)
		{
			TaskRecord task = record as TaskRecord;
			if (task == null)
			{
				return true;
			}
			if (hideCancelled && task.IsCancelled)
			{
				return false;
			}
			if (hideCompleted && task.IsClosed && !task.IsCancelled)
			{
				return false;
			}
			if (hideSummary && task.IsSummary)
			{
				return false;
			}
			if (hideDeferred && task.HasDeferredDate && task.DeferredDate.Date > DateTime.Today)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The subtasks of a hidden summary task still show.
		/// </summary>
		public bool ShowChildrenOfHiddenParents
		{
			get { return true; }
		}
	}
}

/// <summary>
/// The controls of the next action capture wizard's page: the project's position and name, its
/// purpose, the grid of its tasks and the grid's four filter check boxes.
/// </summary>
public partial class ProjectItemEditor
{
	private System.ComponentModel.IContainer components;
	private TextBox itemInfoBox;
	private Label purposeLabel;
	private MultilineTextEditor purposeEditor;
	private RecordGrid projectGrid;
	private Panel filterPanel;
	private UltraCheckEditor filterCheckBox1;
	private UltraCheckEditor filterCheckBox2;
	private UltraCheckEditor filterCheckBox3;
	private UltraCheckEditor filterCheckBox4;

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.itemInfoBox = new TextBox();
		this.purposeLabel = new Label();
		this.purposeEditor = new MultilineTextEditor();
		this.projectGrid = new RecordGrid();
		this.filterPanel = new Panel();
		this.filterCheckBox1 = new UltraCheckEditor();
		this.filterCheckBox2 = new UltraCheckEditor();
		this.filterCheckBox3 = new UltraCheckEditor();
		this.filterCheckBox4 = new UltraCheckEditor();
		((System.ComponentModel.ISupportInitialize)(this.purposeEditor)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.projectGrid)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.filterCheckBox1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.filterCheckBox2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.filterCheckBox3)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.filterCheckBox4)).BeginInit();
		this.filterPanel.SuspendLayout();
		this.SuspendLayout();
		// itemInfoBox
		this.itemInfoBox.Dock = DockStyle.Top;
		this.itemInfoBox.Name = "itemInfoBox";
		this.itemInfoBox.ReadOnly = true;
		this.itemInfoBox.TabIndex = 0;
		this.itemInfoBox.TabStop = false;
		// purposeLabel
		this.purposeLabel.Dock = DockStyle.Top;
		this.purposeLabel.Name = "purposeLabel";
		this.purposeLabel.Size = new System.Drawing.Size(496, 20);
		this.purposeLabel.Text = "Purpose:";
		this.purposeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// purposeEditor
		this.purposeEditor.Dock = DockStyle.Top;
		this.purposeEditor.Name = "purposeEditor";
		this.purposeEditor.Size = new System.Drawing.Size(496, 64);
		this.purposeEditor.TabIndex = 1;
		// filterPanel
		this.filterPanel.Controls.Add(this.filterCheckBox4);
		this.filterPanel.Controls.Add(this.filterCheckBox3);
		this.filterPanel.Controls.Add(this.filterCheckBox2);
		this.filterPanel.Controls.Add(this.filterCheckBox1);
		this.filterPanel.Dock = DockStyle.Bottom;
		this.filterPanel.Name = "filterPanel";
		this.filterPanel.Size = new System.Drawing.Size(496, 28);
		this.filterPanel.TabIndex = 3;
		// filterCheckBox1
		this.filterCheckBox1.Checked = true;
		this.filterCheckBox1.Location = new System.Drawing.Point(4, 4);
		this.filterCheckBox1.Name = "filterCheckBox1";
		this.filterCheckBox1.Size = new System.Drawing.Size(120, 20);
		this.filterCheckBox1.TabIndex = 0;
		this.filterCheckBox1.Text = "Hide completed";
		this.filterCheckBox1.CheckedChanged += new EventHandler(this.FilterCheckBox1_CheckedChanged);
		// filterCheckBox2
		this.filterCheckBox2.Checked = true;
		this.filterCheckBox2.Location = new System.Drawing.Point(128, 4);
		this.filterCheckBox2.Name = "filterCheckBox2";
		this.filterCheckBox2.Size = new System.Drawing.Size(120, 20);
		this.filterCheckBox2.TabIndex = 1;
		this.filterCheckBox2.Text = "Hide cancelled";
		this.filterCheckBox2.CheckedChanged += new EventHandler(this.FilterCheckBox2_CheckedChanged);
		// filterCheckBox3
		this.filterCheckBox3.Location = new System.Drawing.Point(252, 4);
		this.filterCheckBox3.Name = "filterCheckBox3";
		this.filterCheckBox3.Size = new System.Drawing.Size(120, 20);
		this.filterCheckBox3.TabIndex = 2;
		this.filterCheckBox3.Text = "Hide summary tasks";
		this.filterCheckBox3.CheckedChanged += new EventHandler(this.FilterCheckBox3_CheckedChanged);
		// filterCheckBox4
		this.filterCheckBox4.Location = new System.Drawing.Point(376, 4);
		this.filterCheckBox4.Name = "filterCheckBox4";
		this.filterCheckBox4.Size = new System.Drawing.Size(116, 20);
		this.filterCheckBox4.TabIndex = 3;
		this.filterCheckBox4.Text = "Hide deferred";
		this.filterCheckBox4.CheckedChanged += new EventHandler(this.FilterCheckBox4_CheckedChanged);
		// projectGrid
		this.projectGrid.Dock = DockStyle.Fill;
		this.projectGrid.Name = "projectGrid";
		this.projectGrid.TabIndex = 2;
		this.projectGrid.SetCaption("Tasks");
		this.projectGrid.AddCellEditCompletedHandler(new ContextEventHandler(this.ProjectGrid_RecordOpened));
		// ProjectItemEditor
		this.Controls.Add(this.projectGrid);
		this.Controls.Add(this.filterPanel);
		this.Controls.Add(this.purposeEditor);
		this.Controls.Add(this.purposeLabel);
		this.Controls.Add(this.itemInfoBox);
		this.Name = "ProjectItemEditor";
		this.Size = new System.Drawing.Size(496, 392);
		((System.ComponentModel.ISupportInitialize)(this.purposeEditor)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.projectGrid)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.filterCheckBox1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.filterCheckBox2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.filterCheckBox3)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.filterCheckBox4)).EndInit();
		this.filterPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
