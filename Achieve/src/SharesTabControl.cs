/*
 * Shows a project's team roles in an editable grid that allows new rows. On first load the roles
 * are copied into a cloned database connection, and on save the grid's edits are pushed back to
 * its bound list. Committing a team role row opens that role's information form.
 */
using Dalriza.Record;

/// <summary>
/// The Team page of a project's information form: the project's team roles.
/// </summary>
public class SharesTabControl : ProjectRecordForm.FormAccessor
{
	private RecordGrid gridRecords;
	private ProjectTeamRoleList m_projectRecords;

	public SharesTabControl()
	{
		InitializeComponent();
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();
		RegisterRecordGrid(gridRecords);
		gridRecords.AddRecordCommittingHandler(new RecordGrid.RecordCommittingEventHandler(gridRecords_RecordActivated));
	}

	/// <summary>
	/// A role row opened (double click, Enter or Open) opens the role's form, as on the goal form's Team page.
	/// </summary>
	private void gridRecords_RecordActivated(object sender, RecordGrid.RowOpenEventArgs record)
	{
		DataRecord currentRecord = gridRecords.GetRecord(record.Row);
		// Rows of any other record type, and rows with no record, open nothing.
		if (currentRecord is TeamRoleRecord)
			OpenInformationForm(160, currentRecord.RecordId, DetailSyncEnabled, CurrentDocument(), ClonedDatabaseConnection(), typeof(RecordMainForm), false);
	}

	protected override void LoadData(bool newControl)
	{
		base.LoadData(newControl);
		// Data sources are built only on first load; grid edits go to the cloned database.
		if (newControl)
		{
			ClonedDatabaseConnection().ProjectTeamRoles.LoadRecords(CurrentDocument().GetDatabase().ProjectTeamRoles, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().ProjectTeamRoles);
			RegisterDetailRecordType(12, ClonedDatabaseConnection().ProjectTeamRoles);
			m_projectRecords = new ProjectTeamRoleList(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
			// The bound list keeps only the roles whose project is the record this page belongs
			// to.
			m_projectRecords.FilterOnProjectId(CurrentRecordId());
			gridRecords.SetDataSource(m_projectRecords);
			gridRecords.ApplyGridLayout(CurrentDocument().GetGridLayout(3060L));
		}
	}

	protected override void SaveData()
	{
		base.SaveData();
		// Commits the grid's pending row edits to its bound list, after the base class's save has
		// run.
		gridRecords.UpdateData();
	}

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
		this.gridRecords.TabIndex = 0;
		this.gridRecords.Text = StringDecoder.Decode("ᒽᓎᓊᓖ");
		// 
		// SharesTabControl
		// 
		this.Controls.Add(this.gridRecords);
		this.Name = "SharesTabControl";
		this.Size = new System.Drawing.Size(448, 192);
		((System.ComponentModel.ISupportInitialize)(this.gridRecords)).EndInit();
		this.ResumeLayout(false);
	}
}
