
/// <summary>
/// Shows detail records for the current goal in a sortable grid on a page of the goal main form,
/// and lets the user edit a row in a dialog. InitializeControls registers the grid with the base
/// class. When forReal is true, LoadData loads and registers the rewards table, then binds the grid
/// to a record source filtered on CurrentRecordId. SaveData pushes pending grid edits after the
/// base save.
/// </summary>
public class GoalGridView : GoalMainForm.GoalInformation
{
	public GoalGridView()
	{
		InitializeComponent();
	}

	#region Overridden Methods
	protected override void InitializeControls()
	{
		base.InitializeControls();

		RegisterRecordGrid(recordGrid);
	}

	protected override void LoadData(bool forReal)
	{
		base.LoadData(forReal);

		// When forReal is false, only the base load runs, so the grid stays unbound.
		if (forReal)
		{
			ClonedDatabaseConnection().Rewards.LoadRecords(CurrentDocument().GetDatabase().Rewards, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().Rewards);

			// Create a list context
			//
			goalRecordSource = new GoalRecordSource(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
			goalRecordSource.FilterOnGoalId(CurrentRecordId);

			recordGrid.SetDataSource(goalRecordSource);
			recordGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(580L));
		}
	}

	protected override void SaveData()
	{
		base.SaveData();

		this.recordGrid.UpdateData();
	}

	protected override bool ValidateData()
	{
		if(!base.ValidateData())
			return false;

		return true;
	}

	protected override void OnGridRowOpen(RecordGrid sender, Infragistics.Win.UltraWinGrid.UltraGridRow row)
	{
		if(sender == this.recordGrid)
		{
			MetricTrackingGroup item = (MetricTrackingGroup)this.recordGrid.GetRecord(row);
			if(item != null)
			{
				using(ItemEditForm objForm = new ItemEditForm())
				{
					objForm.LoadItem(item);
					// Edits are copied back to the item only when the dialog returns OK, so
					// cancelling leaves the row unchanged.
					if(AppInfo.ShowDialog(objForm, null) == System.Windows.Forms.DialogResult.OK)
					{
						objForm.SaveItem(item);
						recordGrid.Refresh();
					}
				}
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			if(components4 != null)
				components4.Dispose();
		}

		base.Dispose(disposing);
	}
	#endregion

	#region Private Methods
	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.recordGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.recordGrid)).BeginInit();
		this.SuspendLayout();

		// 
		// recordGrid
		// 
		this.recordGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.recordGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.recordGrid.SetHintText(StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓎᓠᓊᓛᓍᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
		this.recordGrid.Location = new System.Drawing.Point(8, 8);
		this.recordGrid.Name = StringDecoder.Decode("ᓖᒻᓎᓠᓊᓛᓍᓜᒰᓛᓒᓍ");
		this.recordGrid.SetCaption(StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᓜ"));
		this.recordGrid.SetAllowSort(true);
		this.recordGrid.SetShowRecordNumbers(true);
		this.recordGrid.Size = new System.Drawing.Size(552, 256);
		StatusBarHelper.SetStatusBarText(this.recordGrid, StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᓜᒉᓏᓘᓛᒉᓊᓌᓑᓒᓎᓟᓒᓗᓐᒉᓘᓛᒉᓖᓊᓔᓒᓗᓐᒉᓙᓛᓘᓐᓛᓎᓜᓜᒉᓝᓘᓠᓊᓛᓍᓜᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.recordGrid.TabIndex = 0;
		this.recordGrid.Text = StringDecoder.Decode("ᒻᓎᓠᓊᓛᓍᓜ");


		// 
		// GoalGridView
		// 
		this.Controls.Add(this.recordGrid);
		this.Name = StringDecoder.Decode("ᒰᒲᒻᓎᓠᓊᓛᓍᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(568, 272);
		StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));

		((System.ComponentModel.ISupportInitialize)(this.recordGrid)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion
	#endregion

	#region Private Data Members
	RecordGrid recordGrid;
	GoalRecordSource goalRecordSource;
	System.ComponentModel.IContainer components4;
	#endregion
}
