/*
 * Shows the team role records of the project being edited in an editable grid. On first load, the
 * rows for that project are copied from the current document's database into a cloned connection.
 * The form registers that table and binds the grid to a list built from the clone and filtered on
 * the project id. Saving runs the base save and then the grid's UpdateData. The grid handler opens
 * an information form for a team role row against the same clone.
 */
using Dalriza.Record;

public partial class ProjectRecordsForm : GoalMainForm.GoalInformation
{
    public ProjectRecordsForm()
    {
        this.InitializeComponent();
    }
    protected override void InitializeControls()
    {
        base.InitializeControls();

        RegisterRecordGrid(this.gridRecords);
        // The grid is passed as sender, and the handler casts it back to RecordGrid to find the
        // row's record.
        this.gridRecords.AddRecordCommittingHandler(new RecordGrid.RecordCommittingEventHandler(this.gridRecords_RecordActivated));
    }

    protected override void LoadData(bool newControl)
    {
        base.LoadData(newControl);
        // Data sources are built only on first load, so reloading does not rebuild the grid.
        if (newControl) {
            ProjectEntity editedComponent = this.TypedInformationForm;
            // One criteria object drives both the copy into the clone and the list built below, so
            // both select the same project's rows.
            RecordSelectCriteria criteria1 = new RecordSelectCriteria(true);
            // Copies the matching projects from the current document's database into the cloned
            // connection, so grid edits go to the clone.
            criteria1.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.EqualTo, editedComponent.ProjectId);
            this.ClonedDatabaseConnection().ProjectTeamRoles.LoadRecords(this.CurrentDocument().GetDatabase().ProjectTeamRoles, criteria1);
            RegisterRecordTable(this.ClonedDatabaseConnection().ProjectTeamRoles);
            RegisterDetailRecordType(12, this.ClonedDatabaseConnection().ProjectTeamRoles);
            this.m_projectRecords = new ProjectTeamRoleList(this.ClonedDatabaseConnection(), criteria1);
            // The list is narrowed to the project id again after it is built, so new rows added in
            // the grid fall under the same project.
            this.m_projectRecords.FilterOnProjectId(editedComponent.ProjectId);
            this.gridRecords.SetDataSource(this.m_projectRecords);
            this.gridRecords.ApplyGridLayout(this.CurrentDocument().GetGridLayout(3060L));
        }
    }

    protected override void SaveData()
    {
        base.SaveData();
        // The base save runs first, and then the grid writes its pending edits to its data source.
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

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.m_refreshTask != null)
        {
            this.m_refreshTask.Dispose();
        }
        base.Dispose (disposing);
    }
    #region Initialization
    private RecordGrid gridRecords;
    private ProjectTeamRoleList m_projectRecords;
    private System.ComponentModel.Container m_refreshTask = null;

    private void InitializeComponent()
    {
        this.gridRecords = new RecordGrid();
        ((System.ComponentModel.ISupportInitialize)(this.gridRecords)).BeginInit();
        this.SuspendLayout();
        // 
        // gridRecords
        // 
        this.gridRecords.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
        this.gridRecords.SetHintText(StringDecoder.Decode("ᒽᓎᓊᓖᒉᒥᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓘᓠᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒧ"));
        this.gridRecords.Location = new System.Drawing.Point(8, 8);
        this.gridRecords.Name = StringDecoder.Decode("ᓖᒽᓎᓊᓖᒰᓛᓒᓍ");
        this.gridRecords.SetCaption(StringDecoder.Decode("ᒽᓎᓊᓖ"));
        this.gridRecords.SetEditable(true);
        this.gridRecords.SetAllowAddNew(true);
        this.gridRecords.Size = new System.Drawing.Size(432, 176);
        StatusBarHelper.SetStatusBarText(this.gridRecords, "");
        this.gridRecords.TabIndex = 0;
        this.gridRecords.Text = StringDecoder.Decode("ᒽᓎᓊᓖ");
        this.Controls.Add(this.gridRecords);
        this.Name = StringDecoder.Decode("ᒰᒲᒽᓎᓊᓖᒹᓊᓐᓎ");
        this.Size = new System.Drawing.Size(448, 192);
        StatusBarHelper.SetStatusBarText(this, "");
        ((System.ComponentModel.ISupportInitialize)(this.gridRecords)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion // Initialization

    #region Record Grid Events
    /// <summary>
    /// Opens an information form only for TeamRoleRecord rows; other rows do nothing on activation.
    /// </summary>
    private void gridRecords_RecordActivated(object sender, RecordGrid.RowOpenEventArgs record)
    {
        RecordGrid grid1 = (RecordGrid)sender;
        DataRecord currentRecord = grid1.GetRecord(record.Row);

        if ((currentRecord != null) && (currentRecord is TeamRoleRecord))
        {
            // The cloned connection is passed on, so the opened form works on the same copy as
            // this grid and not on the document's database.
            OpenInformationForm(160, currentRecord.RecordId, base.DetailSyncEnabled, this.CurrentDocument(), this.ClonedDatabaseConnection(),
                typeof(RecordMainForm), false);
        }
    }
    #endregion // Record Grid Events
}
