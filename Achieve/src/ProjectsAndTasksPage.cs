/*
 * A page that shows projects in one grid and tasks in a second grid beneath it, inside a panel
 * container that lays the two panels out vertically. When data loads it builds a project
 * collection and a task collection from the main database connection, binds each to its grid and
 * applies a stored grid layout. The task list follows the project selected in the projects grid:
 * activating a cell there calls DetailSyncEnabled, which refilters the tasks on that project's id.
 * Row appearance colors a named cell, when present, from the row record's schedule status.
 */
using System;
using System.ComponentModel;
using Dalriza.Common.Layout;
using Infragistics.Win.UltraWinGrid;


/// <summary>
/// Interaction between the user and the projects and their tasks in grid form.
/// </summary>
public class ProjectsAndTasksPage
	: WeekPlannerForm.WeekPlannerInfo
{
#region Construction

	/// <summary>
	/// Class constructor.
	/// </summary>
	public ProjectsAndTasksPage()
		// The process of constructing the Control. (InitializeComponent)
	{
		InitializeComponent();
		// Make the projects panel and the tasks panel fill up the panel container.
		_panelLayoutManager = new Springer(components);
		// Both panels are added with the same weight, 1.0, under vertical orientation.
		_panelLayoutManager.ContainerControl = _panelContainer;
		_panelLayoutManager.Orientation = SpringerOrientation.Vertical;
		_panelLayoutManager.AddControl(_projectsPanel, 1.0);
		_panelLayoutManager.AddControl(_tasksPanel, 1.0);
	}

#endregion


#region Control Init

	protected override void InitializeControls()
	{
		base.InitializeControls();

		RegisterRecordGrid(_projectsGrid);
		RegisterRecordGrid(_tasksGrid);
	}
#endregion


#region Events

	protected override void LoadData(bool on)
	{
		base.LoadData(on);
		// This first sync runs before the new collections are built, so it works on whatever
		// collections the page already holds.
		DetailSyncEnabled();

		// When on is false, only the base class's work and the sync above run; the collections and
		// grid bindings are left as they are.
		if(on)
		{
			//
			// Projects Grid.
			//
			_projectsRecords = new ProjectCollection(
				MainDatabaseConnection(), null);
			_projectsGrid.SetDataSource(_projectsRecords);
			_projectsGrid.ApplyGridLayout(
				CurrentDocument().GetGridLayout(7000L));

			//
			// Tasks Grid.
			//
			_tasksRecords = new TaskCollection(
				MainDatabaseConnection(), null);
			_tasksGrid.SetDataSource(_tasksRecords);
			_tasksGrid.ApplyGridLayout(
				CurrentDocument().GetGridLayout(7010L));

			// Syncing again once both grids are bound makes the fresh tasks collection follow the
			// project selected in the fresh projects grid.
			DetailSyncEnabled();
		}
	}


	protected override void SaveData() 
	{
		base.SaveData();
		// only needed for Active Cell Editors defined in the grid that must be
		// "forced" to update their data to the database
		_projectsGrid.UpdateData();
		// Both grids are pushed after the base save, so their pending cell edits reach the
		// records.
		_tasksGrid.UpdateData();
	}

	protected override bool ValidateData()
	{
		// This adds no checks of its own; the result is just the base result.
		if(! base.ValidateData() )
			return false;

		return true;
	}
#endregion


#region Appearances
	/// <summary>
	/// Update the ForeColor.
	/// </summary>
	/// <param name="grid"></param>
	/// <param name="args"></param>
	protected override void UpdateRowCellAppearance(
		RecordGrid grid, RecordGrid.RecordInsertEventArgs args)
	{
		base.UpdateRowCellAppearance(grid, args);
		// The same override serves both grids, so the grid decides whether the row holds a
		// ProjectEntity or a TaskRecord.
		if(grid == _projectsGrid)
		{
			ProjectEntity project = (ProjectEntity)args.Position;
			if( project != null
				&& args.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")) )
			{
				args.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")
					].Appearance.ForeColor = ProjectEntity.GetScheduleStatusColor(
					project.GetScheduleStatus(), CurrentDocument());
				return;
			}
		}
		else if ( grid == _tasksGrid)
		{
			TaskRecord task = (TaskRecord)args.Position;
			if( task != null
				&& args.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")) )
			{
				args.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ")
					].Appearance.ForeColor = TaskRecord.GetScheduleColor(task.GetScheduleStatus(), CurrentDocument());
			}
		}
	}


	/// <summary>
	/// Follow the selected project in the projects grid.
	/// This will update the tasks shown in the tasks grid.
	/// </summary>
	protected new void DetailSyncEnabled()
	{
		// The selected project is looked up with true passed, and a row that is not a
		// ProjectEntity yields null and leaves the tasks unchanged.
		ProjectEntity selectedProject = _projectsGrid.GetSelectedRecord(true) as ProjectEntity;
		if(selectedProject != null)
		{
			// Comparing against the current DefaultProjectId skips refiltering, and clearing the
			// task selection, when another cell of the already selected project is activated.
			if(! selectedProject.ProjectId.Equals(_tasksRecords.DefaultProjectId))
			{
				_tasksRecords.FilterOnProjectId(selectedProject.ProjectId);
				// Cleanup.
				_tasksGrid.ClearSelectionAndRefreshRecords(false);
			}
		}
	}
#endregion


#region Disposal

	/// <summary>
	/// Dispose of resources used by this Control.
	/// </summary>
	/// <param name="disposing"></param>
	protected override void Dispose(bool disposing)
	{
		// Dispose if possible.
		if(disposing)
			if (components != null) components.Dispose();
		// Dispose common resources.
		base.Dispose(disposing);
	}
#endregion


#region Controls
	/// <summary>
	/// Focus moves only when the projects grid does not hold it yet, so a cell already focused
	/// there keeps it.
	/// </summary>
	protected override void OnEnter(EventArgs e)
	{
		base.OnEnter(e);
		// Give focus to the grid.
		if(! _projectsGrid.ContainsFocus )
			_projectsGrid.Focus();
	}

	private void InitializeComponent()
	{
		_descriptionLabel = new System.Windows.Forms.Label();
		_projectsGrid = new RecordGrid();
		_panelContainer = new System.Windows.Forms.Panel();
		_tasksPanel = new System.Windows.Forms.Panel();
		_tasksGrid = new RecordGrid();
		_tasksLabel = new System.Windows.Forms.Label();
		_projectsPanel = new System.Windows.Forms.Panel();
		_projectsLabel = new System.Windows.Forms.Label();
		((ISupportInitialize)_projectsGrid).BeginInit();
		_panelContainer.SuspendLayout();
		_tasksPanel.SuspendLayout();
		((ISupportInitialize)_tasksGrid).BeginInit();
		_projectsPanel.SuspendLayout();
		SuspendLayout();
		//
		// _descriptionLabel
		//
		_descriptionLabel.Location = new System.Drawing.Point(8, 8);
		_descriptionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		_descriptionLabel.Size = new System.Drawing.Size(288, 23);
		StatusBarHelper.SetStatusBarText(_descriptionLabel, StringDecoder.Decode(""));
		_descriptionLabel.TabIndex = 0;
		_descriptionLabel.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒜᒉᒖᒉᒻᓎᓟᓒᓎᓠᒉᓊᓗᓍᒉᓞᓙᓍᓊᓝᓎᒉᓙᓛᓘᓓᓎᓌᓝᒉᓙᓛᓒᓘᓛᓒᓝᓒᓎᓜᒉᓊᓜᒉᓗᓎᓎᓍᓎᓍ");
		//
		// _projectsGrid
		//
		_projectsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		_projectsGrid.DisplayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;
		_projectsGrid.SetHintText(null);
		_projectsGrid.Location = new System.Drawing.Point(8, 24);
		_projectsGrid.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᓜᒰᓛᓒᓍ");
		_projectsGrid.SetCaption(null);
		_projectsGrid.SetAllowSort(true);
		_projectsGrid.SetShowRecordNumbers(true);
		_projectsGrid.Size = new System.Drawing.Size(512, 160);
		StatusBarHelper.SetStatusBarText(_projectsGrid, StringDecoder.Decode(""));
		_projectsGrid.TabIndex = 1;
		_projectsGrid.Text = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜ");
		_projectsGrid.AfterCellActivate += new EventHandler(OnProjectsGridAfterCellActivate);
		//
		// _panelContainer
		//
		_panelContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		_panelContainer.Controls.Add(_tasksPanel);
		_panelContainer.Controls.Add(_projectsPanel);
		_panelContainer.Location = new System.Drawing.Point(0, 32);
		_panelContainer.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		_panelContainer.Size = new System.Drawing.Size(528, 472);
		StatusBarHelper.SetStatusBarText(_panelContainer, StringDecoder.Decode(""));
		_panelContainer.TabIndex = 1;
		//
		// _tasksPanel
		//
		_tasksPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
			| System.Windows.Forms.AnchorStyles.Right;
		_tasksPanel.Controls.Add(_tasksGrid);
		_tasksPanel.Controls.Add(_tasksLabel);
		_tasksPanel.Location = new System.Drawing.Point(0, 224);
		_tasksPanel.Name = StringDecoder.Decode("ᓖᒽᓊᓜᓔᓜᒹᓊᓗᓎᓕ");
		_tasksPanel.Size = new System.Drawing.Size(528, 160);
		StatusBarHelper.SetStatusBarText(_tasksPanel, StringDecoder.Decode(""));
		_tasksPanel.TabIndex = 1;
		//
		// _tasksGrid
		//
		_tasksGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		_tasksGrid.Cursor = System.Windows.Forms.Cursors.Default;
		_tasksGrid.DisplayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;
		_tasksGrid.SetHintText(null);
		_tasksGrid.Location = new System.Drawing.Point(8, 24);
		_tasksGrid.Name = StringDecoder.Decode("ᓖᒽᓊᓜᓔᓜᒰᓛᓒᓍ");
		_tasksGrid.SetCaption(null);
		_tasksGrid.SetAllowSort(true);
		_tasksGrid.SetShowRecordNumbers(true);
		_tasksGrid.Size = new System.Drawing.Size(512, 128);
		StatusBarHelper.SetStatusBarText(_tasksGrid, StringDecoder.Decode("ᒽᓊᓜᓔᓜᒉᓏᓘᓛᒉᓝᓑᓎᒉᓊᓌᓝᓒᓟᓎᒉᓙᓛᓘᓓᓎᓌᓝ"));
		_tasksGrid.TabIndex = 1;
		_tasksGrid.Text = StringDecoder.Decode("ᒽᓊᓜᓔᓜ");
		//
		// _tasksLabel
		//
		_tasksLabel.Location = new System.Drawing.Point(8, 8);
		_tasksLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		StatusBarHelper.SetStatusBarText(_tasksLabel, StringDecoder.Decode(""));
		_tasksLabel.TabIndex = 0;
		_tasksLabel.Text = StringDecoder.Decode("ᒏᒽᓊᓜᓔᓜᒣ");
		//
		// _projectsPanel
		//
		_projectsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
			| System.Windows.Forms.AnchorStyles.Right;
		_projectsPanel.Controls.Add(_projectsGrid);
		_projectsPanel.Controls.Add(_projectsLabel);
		_projectsPanel.Location = new System.Drawing.Point(0, 8);
		_projectsPanel.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕ");
		_projectsPanel.Size = new System.Drawing.Size(528, 192);
		StatusBarHelper.SetStatusBarText(_projectsPanel, StringDecoder.Decode(""));
		_projectsPanel.TabIndex = 0;
		//
		// _projectsLabel
		//
		_projectsLabel.Location = new System.Drawing.Point(8, 8);
		_projectsLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		StatusBarHelper.SetStatusBarText(_projectsLabel, StringDecoder.Decode(""));
		_projectsLabel.TabIndex = 0;
		_projectsLabel.Text = StringDecoder.Decode("ᒏᒹᓛᓘᓓᓎᓌᓝᓜᒣ");
		//
		// ProjectsAndTasksPage
		//
		Controls.Add(_panelContainer);
		Controls.Add(_descriptionLabel);
		Name = StringDecoder.Decode("ᓀᒹᓃᒹᓛᓘᓓᓎᓌᓝᒹᓛᓒᓘᓛᓒᓝᓒᓣᓊᓝᓒᓘᓗᒹᓊᓐᓎ");
		Size = new System.Drawing.Size(528, 504);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
		((ISupportInitialize)_projectsGrid).EndInit();
		_panelContainer.ResumeLayout(false);
		_tasksPanel.ResumeLayout(false);
		((ISupportInitialize)_tasksGrid).EndInit();
		_projectsPanel.ResumeLayout(false);
		ResumeLayout(false);
	}

	private void OnProjectsGridAfterCellActivate(object sender, EventArgs e)
	{
		// Wired to the projects grid's AfterCellActivate in InitializeComponent, so moving between
		// projects updates the task list.
		DetailSyncEnabled();
	}
#endregion

// Fields.
	private System.Windows.Forms.Label _descriptionLabel;
	private RecordGrid _projectsGrid;
	private System.Windows.Forms.Panel _panelContainer;
	private System.Windows.Forms.Panel _tasksPanel;
	private RecordGrid _tasksGrid;
	private System.Windows.Forms.Panel _projectsPanel;
	private System.Windows.Forms.Label _projectsLabel;
	private System.Windows.Forms.Label _tasksLabel;
	private IContainer components = null;
	private Springer _panelLayoutManager;
	protected ProjectCollection _projectsRecords;
	protected TaskCollection _tasksRecords;
}
