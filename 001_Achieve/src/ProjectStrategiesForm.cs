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
            RegisterRecordTable((IRecordTable)ClonedDatabaseConnection().Tasks);

            // The source starts with no criteria. Until the project filter below is applied, it is
            // not narrowed.
            hed = new TaskCollection(ClonedDatabaseConnection(), null);
            hed.FilterOnProjectId(base.DetailSyncEnabled().GetProjectId());

            hea.SetDataSource(hed);
            hea.ApplyGridLayout(this.CurrentDocument().GetGridLayout(8000L));
        }
    }
    protected override void SaveData() {
        base.SaveData();
        // Pushes pending grid edits to the source after the base save.
        hea.UpdateData();
    }
    protected override bool ValidateData() {
        if (!base.ValidateData()) return false;
        return true;
    }

    protected override void UpdateItemInfo() {
        base.UpdateItemInfo();
    }
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (heb != null) heb.Dispose();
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
	private System.ComponentModel.IContainer heb;
	private RecordGrid hea;
	private TaskCollection hed;

	private void InitializeComponent()
	{
		this.heb = new System.ComponentModel.Container();
		this.hea = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.hea)).BeginInit();
		this.SuspendLayout();
		this.hea.Dock = DockStyle.Fill;
		this.hea.Name = "tasksGrid";
		this.hea.TabIndex = 0;
		this.hea.SetCaption("Tasks");
		this.hea.AddCellEditCompletedHandler(new ContextEventHandler(this.OnRecordUpdated));
		this.Controls.Add(this.hea);
		this.Name = "ProjectStrategiesForm";
		this.Size = new System.Drawing.Size(496, 392);
		((System.ComponentModel.ISupportInitialize)(this.hea)).EndInit();
		this.ResumeLayout(false);
	}
}
