using Dalriza.Record;
using System.Windows.Forms;
public partial class ProjectStrategiesForm : ProjectForm.ProjectFormInformation {
    public ProjectStrategiesForm() : base() {
        InitializeComponent();
    }
    /// <summary>
    /// Grid wiring happens only when on is true. The source is filtered to the host form's project.
    /// </summary>
    protected override void LoadData(bool on) {
        base.LoadData(on);
        base.DetailSyncEnabled();
        if (on) {
            RegisterRecordTable(ClonedDatabaseConnection().Tasks);

            // The source starts with no criteria. Until the project filter below is applied, it is
            // not narrowed.
            tasks = new TaskCollection(ClonedDatabaseConnection(), null);
            tasks.FilterOnProjectId(base.DetailSyncEnabled().GetProjectId());

            tasksGrid.SetDataSource(tasks);
            tasksGrid.ApplyGridLayout(this.CurrentDocument().GetGridLayout(8000L));
        }
        // The wizard's items are the document's open projects (as in the next action capture
        // wizard); it starts on the project it was opened on.
        if (GetItemList() == null) {
            System.Collections.ArrayList projects = new System.Collections.ArrayList();
            int start = 0;
            foreach (ProjectEntity project in MainDatabaseConnection().Projects.SelectBase(null)) {
                if (project.IsClosed) continue;
                if (project.ProjectId == base.DetailSyncEnabled().GetProjectId()) start = projects.Count;
                projects.Add(project);
            }
            SetItemList(projects);
            CurrentItemNumber = start;
        }
    }
    protected override void SaveData() {
        base.SaveData();
        // Pushes pending grid edits to the source after the base save.
        tasksGrid.UpdateData();
    }
    protected override bool ValidateData() {
        if (!base.ValidateData()) return false;
        return true;
    }

    /// <summary>
    /// The tasks typed for a project are its before the wizard moves to another.
    /// </summary>
    protected override void SaveItemInfo() {
        base.SaveItemInfo();
        tasksGrid.UpdateData();
    }

    /// <summary>
    /// Shows the tasks of the project at the current item; its tasks are copied into the wizard's
    /// data the first time it is shown.
    /// </summary>
    protected override void UpdateItemInfo() {
        base.UpdateItemInfo();
        if (tasks == null || GetItemList() == null || GetItemList().Count == 0) return;
        ProjectEntity project = (ProjectEntity)GetItemList()[CurrentItemNumber];
        base.DetailSyncEnabled().SetProjectId(project.ProjectId);
        RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
        selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equals, project.ProjectId);
        if (ClonedDatabaseConnection().Tasks.SelectBase(selectCriteria).Count == 0) {
            // Copying the tasks in is no change of the user's.
            base.DetailSyncEnabled().BeginLoadData();
            ClonedDatabaseConnection().Tasks.LoadRecords(MainDatabaseConnection().Tasks, selectCriteria);
            base.DetailSyncEnabled().EndLoadData();
        }
        tasks.FilterOnProjectId(project.ProjectId);
    }
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) components.Dispose();
        }
        base.Dispose( disposing );
    }

    private void OnRecordUpdated(object sender, ContextArgs form)
    {
        TaskRecord task = form.GetRecord() as TaskRecord;
        if (task != null) {
            GridTaskView.SetInheritedTaskData(this.CurrentDocument(), task, true);
        }
    }
}

/// <summary>
/// The controls of the project task capture wizard's page: the grid of the project's tasks, which
/// fills the page.
/// </summary>
public partial class ProjectStrategiesForm
{
	private System.ComponentModel.IContainer components;
	private RecordGrid tasksGrid;
	private TaskCollection tasks;

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.tasksGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.tasksGrid)).BeginInit();
		this.SuspendLayout();
		this.tasksGrid.Dock = DockStyle.Fill;
		this.tasksGrid.Name = "tasksGrid";
		this.tasksGrid.TabIndex = 0;
		this.tasksGrid.SetCaption("Tasks");
		this.tasksGrid.AddCellEditCompletedHandler(new ContextEventHandler(this.OnRecordUpdated));
		this.Controls.Add(this.tasksGrid);
		this.Name = "ProjectStrategiesForm";
		this.Size = new System.Drawing.Size(496, 392);
		((System.ComponentModel.ISupportInitialize)(this.tasksGrid)).EndInit();
		this.ResumeLayout(false);
	}
}
