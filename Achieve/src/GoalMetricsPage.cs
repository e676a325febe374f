using Infragistics.Win.UltraWinGrid;

public class GoalMetricsPage : GoalMainForm.GoalInformation
{
	public GoalMetricsPage()
	{
		InitializeComponent();
	}

	#region Overridden Methods
	protected override void InitializeControls()
	{
		base.InitializeControls();

		// Registered with the base class, so an opened row reaches OnGridRowOpen.
		RegisterRecordGrid(projectGrid);
	}

	protected override void LoadData(bool forReal)
	{
		base.LoadData(forReal);

		if (forReal)
		{
			// The project id read here filters both the table select and the grid's source.
			ProjectEntity objModelObj = TypedInformationForm;

			// Create a new record select request, the record select object handles is so that this view can selectively
			// request additional fields.  Filters can be applied to the record select object so that only particular 
			// fields are returned.

			Dalriza.Record.RecordSelectCriteria objAdditionalSelectFields = new Dalriza.Record.RecordSelectCriteria(true);
			objAdditionalSelectFields.AddFilter(StringDecoder.Decode("ᒸᓠᓗᓎᓛᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, objModelObj.ProjectId);

			ClonedDatabaseConnection().Metrics.LoadRecords(CurrentDocument().GetDatabase().Metrics, objAdditionalSelectFields);
			RegisterRecordTable(ClonedDatabaseConnection().Metrics);

			// Detail records of type 64 resolve against the same cloned project table that was
			// just registered.
			RegisterDetailRecordType(64, ClonedDatabaseConnection().Metrics);

			// Create a new grid with a context that shows capabilities that belong to a project (including all those beneath this project, if any).
			projectRecordSource = new MetricCollection(ClonedDatabaseConnection(), objAdditionalSelectFields);
			// The owner id reuses the project id from the filter, so the grid shows this project's
			// rows.
			projectRecordSource.SetOwnerFilter(objModelObj.ProjectId);

			projectGrid.SetDataSource(projectRecordSource);

			projectGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(10030L));
		}
	}

	protected override void SaveData()
	{
		base.SaveData();

		// Saves pending changes in grid rows
		this.projectGrid.UpdateData();
	}

	protected override bool ValidateData()
	{
		// Validate baseclass first
		if (!base.ValidateData())
			return false;

		return true;
	}

	protected override void OnGridRowOpen(RecordGrid sender, Infragistics.Win.UltraWinGrid.UltraGridRow row)
	{
		// Rows that are not a MetricRecord are ignored, so opening them does nothing.
		if (sender == this.projectGrid)
		{
			DataRecord objResult = sender.GetRecord(row);
			if (objResult != null)
			{
				MetricRecord objGoalItemMembership = objResult as MetricRecord;
				if (objGoalItemMembership != null)
				{
					// Make sure the previous edit is committed.
					bool force_commit = InformationForm.ForceCommit(true);
					// Navigation happens only if the pending edit commits; on failure the current
					// view stays shown.
					if (force_commit)
					{
						// If the edit was able to be successfully committed, switch content.
						ViewFactory.OpenInformationForm(CurrentDocument(), 250, objGoalItemMembership.RecordId, typeof(AppointmentInfoForm), false);
					}
				}
			}
		}
	}

	#endregion

	#region Private Methods

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.projectGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.projectGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// projectGrid
		// 
		this.projectGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.projectGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.projectGrid.SetHintText(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓖᓎᓝᓛᓒᓌᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
		this.projectGrid.Location = new System.Drawing.Point(8, 8);
		this.projectGrid.Name = StringDecoder.Decode("ᓖᒶᓎᓝᓛᓒᓌᓜᒰᓛᓒᓍ");
		this.projectGrid.SetCaption(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᓜ"));
		this.projectGrid.SetAllowSort(true);
		this.projectGrid.SetShowRecordNumbers(true);
		this.projectGrid.Size = new System.Drawing.Size(552, 256);
		StatusBarHelper.SetStatusBarText(this.projectGrid, StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᓜᒉᓊᓜᓜᓘᓌᓒᓊᓝᓎᓍᒉᓠᓒᓝᓑᒉᓝᓑᓎᒉᓐᓘᓊᓕᒉᓝᓘᒉᓔᓎᓎᓙᒉᓝᓛᓊᓌᓔᒉᓘᓏᒉᓙᓛᓘᓐᓛᓎᓜᓜ"));
		this.projectGrid.TabIndex = 0;
		this.projectGrid.Text = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᓜ");

		// 
		// GoalMetricsPage
		// 
		this.Controls.Add(this.projectGrid);
		this.Name = StringDecoder.Decode("ᒰᒲᒶᓎᓝᓛᓒᓌᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(568, 272);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));

		((System.ComponentModel.ISupportInitialize)(this.projectGrid)).EndInit();
		this.ResumeLayout(false);
	}

	#endregion
	#endregion

	#region Private Data Members
	RecordGrid projectGrid;

	MetricCollection projectRecordSource;
	#endregion
}
