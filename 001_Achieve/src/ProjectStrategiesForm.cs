public partial class ProjectStrategiesForm : ProjectForm.ProjectFormInformation {
    public ProjectStrategiesForm() : base() {
        this.a();
    }
    /// <summary>
    /// Grid wiring happens only when on is true. The source is filtered to the host form's project.
    /// </summary>
    protected override void LoadData(bool on) {
        base.LoadData(on);
        base.DetailSyncEnabled();
        if (on) {
            RegisterRecordTable((AppointmentCollection)((DatabaseContext)ClonedDatabaseConnection()).a().a());

            // The source starts with no criteria. Until the project filter below is applied, it is
            // not narrowed.
            hed = new ProjectItemSource(ClonedDatabaseConnection(), null);
            hed.FilterOnProjectId(base.DetailSyncEnabled().GetProjectId());

            hea.a(hed);
            hea.a(this.CurrentDocument().a(8000L));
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

    private void OnRecordUpdated(object sender, RecordDetailForm4 form)
    {
        TaskRecord task = form.a() as TaskRecord;
        if (task != null) {
            GridTaskView.a(this.CurrentDocument(), task, true);
        }
    }
}
