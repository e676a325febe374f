/// <summary>
/// Shows two stacked record grids for the current goal, each in its own panel, with a vertical
/// springer arranging both panels inside an outer panel. On the initializing load each grid follows
/// the same order: load its table from the document's database into the cloned connection under the
/// detail criteria, register that table, build a list on the clone filtered to CurrentRecordId,
/// bind it and apply a stored layout. Saving commits both grids after the base save, and opening a
/// row routes to the dialog matching its grid.
/// </summary>
public class ProjectGoalsForm : GoalMainForm.GoalInformation {
	private System.Windows.Forms.Panel gridPanel;
	private System.Windows.Forms.Panel outcomeGridPanel;
	private RecordGrid outcomeGrid;
	private System.Windows.Forms.Panel benefitGridPanel;
	private RecordGrid benefitGrid;
	private System.ComponentModel.Container components = null;
	private Dalriza.Common.Layout.Springer springLayout;
	private GoalResourceList benefitRecordList;
	private GoalFilteredPrincipleList outcomeRecordList;
	public ProjectGoalsForm() {
		this.InitializeComponent();
		this.springLayout = new Dalriza.Common.Layout.Springer(this.components);
		this.springLayout.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		this.springLayout.ContainerControl = this.gridPanel;
		// Both panels are added with the same weight, 1.
		this.springLayout.AddControl(this.benefitGridPanel, 1);
		this.springLayout.AddControl(this.outcomeGridPanel, 1);
	}
	protected override void InitializeControls() {
		base.InitializeControls();
		// Both grids are registered; OnGridRowOpen later tells them apart by comparing references.
		this.RegisterRecordGrid(this.benefitGrid);
		this.RegisterRecordGrid(this.outcomeGrid);
	}
	protected override void LoadData(bool initializing) {
		base.LoadData(initializing);
		if (initializing) {
			// Each table is loaded into the clone and registered before its list is created over
			// that clone.
			this.ClonedDatabaseConnection().GoalResources.LoadRecords(base.CurrentDocument().GetDatabase().GoalResources, this.DetailRecordSelectCriteria());
			this.RegisterRecordTable(this.ClonedDatabaseConnection().GoalResources);
			this.benefitRecordList = new GoalResourceList(this.ClonedDatabaseConnection(), this.DetailRecordSelectCriteria());
			this.benefitRecordList.FilterOnGoalId(CurrentRecordId);
			this.benefitGrid.SetDataSource(this.benefitRecordList);
			this.benefitGrid.ApplyGridLayout(base.CurrentDocument().GetGridLayout(550L));
			// Same sequence for the second grid, on the GoalEnvironmentChanges table with its own
			// layout.
			this.ClonedDatabaseConnection().GoalEnvironmentChanges.LoadRecords(base.CurrentDocument().GetDatabase().GoalEnvironmentChanges, this.DetailRecordSelectCriteria());
			this.RegisterRecordTable(this.ClonedDatabaseConnection().GoalEnvironmentChanges);
			this.outcomeRecordList = new GoalFilteredPrincipleList(this.ClonedDatabaseConnection(), this.DetailRecordSelectCriteria());
			this.outcomeRecordList.FilterOnGoalId(CurrentRecordId);
			this.outcomeGrid.SetDataSource(this.outcomeRecordList);
			this.outcomeGrid.ApplyGridLayout(base.CurrentDocument().GetGridLayout(560L));
		}
	}
	protected override void SaveData() {
		base.SaveData();
		benefitGrid.UpdateData();
		outcomeGrid.UpdateData();
	}
	protected override bool ValidateData() {
		if (!base.ValidateData()) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// A grid matching neither field is ignored.
	/// </summary>
	protected override void OnGridRowOpen(RecordGrid grid, Infragistics.Win.UltraWinGrid.UltraGridRow row) {
		if (grid == this.outcomeGrid) {
			StrategyRecord k = (StrategyRecord)this.outcomeGrid.GetRecord(row);
			if (k != null) {
				using (ReasonEditForm d = new ReasonEditForm()) {
					d.LoadItem(k);
					// Changes are written back and the grid refreshed only on OK; the using block
					// disposes the dialog on every path.
					if (AppInfo.ShowDialog(d, null) == System.Windows.Forms.DialogResult.OK) {
						d.SaveItem(k);
						this.outcomeGrid.Refresh();
					}
				}
			}
		} else
		if (grid == this.benefitGrid) {
			GoalResourceCopy o = (GoalResourceCopy)this.benefitGrid.GetRecord(row);
			if (o != null) {
				using (GoalResourceEditDialog l = new GoalResourceEditDialog()) {
					l.LoadGoal(o);
					if (AppInfo.ShowDialog(l, null) == System.Windows.Forms.DialogResult.OK) {
						l.SaveGoal(o);
						this.benefitGrid.Refresh();
					}
				}
			}
		}
	}
	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent() {
		this.gridPanel = new System.Windows.Forms.Panel();
		this.outcomeGridPanel = new System.Windows.Forms.Panel();
		this.outcomeGrid = new RecordGrid();
		this.benefitGridPanel = new System.Windows.Forms.Panel();
		this.benefitGrid = new RecordGrid();
		this.gridPanel.SuspendLayout();
		this.outcomeGridPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.outcomeGrid)).BeginInit();
		this.benefitGridPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.benefitGrid)).BeginInit();
		this.SuspendLayout();
		this.gridPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.gridPanel.Controls.Add(this.outcomeGridPanel);
		this.gridPanel.Controls.Add(this.benefitGridPanel);
		this.gridPanel.Location = new System.Drawing.Point(0, 8);
		this.gridPanel.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
		this.gridPanel.Size = new System.Drawing.Size(568, 256);
		StatusBarHelper.SetStatusBarText(this.gridPanel, "");
		this.gridPanel.TabIndex = 0;
		this.outcomeGridPanel.Controls.Add(this.outcomeGrid);
		this.outcomeGridPanel.Location = new System.Drawing.Point(0, 80);
		this.outcomeGridPanel.Name = StringDecoder.Decode("ᓖᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒹᓊᓗᓎᓕ");
		this.outcomeGridPanel.Size = new System.Drawing.Size(568, 72);
		StatusBarHelper.SetStatusBarText(this.outcomeGridPanel, "");
		this.outcomeGridPanel.TabIndex = 1;
		this.outcomeGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		outcomeGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.outcomeGrid.SetHintText(StringDecoder.Decode("ᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒘᒵᓒᓏᓎᓜᓝᓢᓕᓎᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓎᓌᓘᓛᓍᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
		this.outcomeGrid.Location = new System.Drawing.Point(8, 8);
		this.outcomeGrid.Name = StringDecoder.Decode("ᓖᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒰᓛᓒᓍ");
		this.outcomeGrid.SetCaption(StringDecoder.Decode("ᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒘᒵᓒᓏᓎᓜᓝᓢᓕᓎ"));
		this.outcomeGrid.SetAllowSort(true);
		this.outcomeGrid.SetShowRecordNumbers(true);
		this.outcomeGrid.Size = new System.Drawing.Size(552, 56);
		StatusBarHelper.SetStatusBarText(this.outcomeGrid, StringDecoder.Decode("ᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒘᒵᓒᓏᓎᓜᓝᓢᓕᓎᒉᓌᓑᓊᓗᓐᓎᓜᒉᓝᓘᒉᓑᓎᓕᓙᒉᓢᓘᓞᒉᓊᓌᓌᓘᓖᓙᓕᓒᓜᓑᒉᓢᓘᓞᓛᒉᓐᓘᓊᓕ"));
		this.outcomeGrid.TabIndex = 0;
		this.outcomeGrid.Text = StringDecoder.Decode("ᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒘᒵᓒᓏᓎᓜᓝᓢᓕᓎ");
		this.benefitGridPanel.Controls.Add(this.benefitGrid);
		this.benefitGridPanel.Location = new System.Drawing.Point(0, 8);
		this.benefitGridPanel.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓞᓛᓌᓎᓜᒹᓊᓗᓎᓕ");
		this.benefitGridPanel.Size = new System.Drawing.Size(568, 56);
		StatusBarHelper.SetStatusBarText(this.benefitGridPanel, "");
		this.benefitGridPanel.TabIndex = 0;
		this.benefitGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		benefitGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.benefitGrid.SetHintText(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓊᒉᓗᓎᓠᒉᓛᓎᓜᓘᓞᓛᓌᓎᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
		this.benefitGrid.Location = new System.Drawing.Point(8, 8);
		this.benefitGrid.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓞᓛᓌᓎᓜᒰᓛᓒᓍ");
		this.benefitGrid.SetCaption(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᓜ"));
		this.benefitGrid.SetAllowSort(true);
		this.benefitGrid.SetShowRecordNumbers(true);
		this.benefitGrid.Size = new System.Drawing.Size(552, 40);
		StatusBarHelper.SetStatusBarText(this.benefitGrid, StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᓜᒉᓊᓝᒉᓢᓘᓞᓛᒉᓍᓒᓜᓙᓘᓜᓊᓕᒉᓝᓘᒉᓊᓌᓑᓒᓎᓟᓎᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.benefitGrid.TabIndex = 0;
		this.benefitGrid.Text = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᓜ");
		this.Controls.Add(this.gridPanel);
		this.Name = StringDecoder.Decode("ᒰᒲᒻᓎᓜᓘᓞᓛᓌᓎᓜᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(568, 272);
		StatusBarHelper.SetStatusBarText(this, "");
		this.gridPanel.ResumeLayout(false);
		this.outcomeGridPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.outcomeGrid)).EndInit();
		this.benefitGridPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.benefitGrid)).EndInit();
		this.ResumeLayout(false);
	}
}
