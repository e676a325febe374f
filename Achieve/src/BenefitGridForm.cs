/// <summary>
/// Presents one sortable, numbered record grid on a goal information page, backed by a cloned
/// database connection and filtered to the current goal. The initializing load copies the benefit
/// records chosen by the detail criteria from the document's database into the clone, registers
/// that table, binds a goal-filtered list to the grid and applies a stored layout. Saving runs the
/// base save and then commits grid edits, and opening a row edits it in a modal dialog.
/// </summary>
public class BenefitGridForm : GoalMainForm.GoalInformation {
	private RecordGrid recordGrid;
	private System.ComponentModel.Container components = null;
	private BenefitRecordList recordList;
	public BenefitGridForm() {
		this.InitializeComponent();
	}
	protected override void InitializeControls() {
		base.InitializeControls();
		this.RegisterRecordGrid(this.recordGrid);
	}
	protected override void LoadData(bool initializing) {
		base.LoadData(initializing);
		if (initializing) {
			ClonedDatabaseConnection().Benefits.LoadRecords(CurrentDocument().GetDatabase().Benefits, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().Benefits);
			this.recordList = new BenefitRecordList(this.ClonedDatabaseConnection(), this.DetailRecordSelectCriteria());
			this.recordList.FilterOnGoalId(CurrentRecordId);
			this.recordGrid.SetDataSource(this.recordList);
			this.recordGrid.ApplyGridLayout(this.CurrentDocument().GetGridLayout(590L));
		}
	}
	protected override void SaveData() {
		base.SaveData();
		recordGrid.UpdateData();
	}
	protected override bool ValidateData() {
		if (!base.ValidateData()) {
			return false;
		}
		return true;
	}
	protected override void OnGridRowOpen(RecordGrid grid, Infragistics.Win.UltraWinGrid.UltraGridRow row) {
		if (grid == this.recordGrid) {
			ActivityRecord k = (ActivityRecord)this.recordGrid.GetRecord(row);
			if (k != null) {
				using (TaskDetailsDialog d = new TaskDetailsDialog()) {
					d.CopyTaskToForm(k);
					// Changes are copied back into the record and the grid refreshed only when the
					// dialog closes with OK; any other result leaves the record untouched.
					if (AppInfo.ShowDialog(d, null) == System.Windows.Forms.DialogResult.OK) {
						d.CopyFormToTask(k);
						this.recordGrid.Refresh();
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
		this.recordGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.recordGrid)).BeginInit();
		this.SuspendLayout();
		this.recordGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		recordGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.recordGrid.SetHintText(StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓋᓎᓗᓎᓏᓒᓝᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
		this.recordGrid.Location = new System.Drawing.Point(8, 8);
		this.recordGrid.Name = StringDecoder.Decode("ᓖᒫᓎᓗᓎᓏᓒᓝᓜᒰᓛᓒᓍ");
		this.recordGrid.SetCaption(StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᓜ"));
		this.recordGrid.SetAllowSort(true);
		this.recordGrid.SetShowRecordNumbers(true);
		this.recordGrid.Size = new System.Drawing.Size(552, 256);
		StatusBarHelper.SetStatusBarText(this.recordGrid, StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᓜᒉᓏᓘᓛᒉᓊᓌᓑᓒᓎᓟᓒᓗᓐᒉᓘᓛᒉᓖᓊᓔᓒᓗᓐᒉᓙᓛᓘᓐᓛᓎᓜᓜᒉᓝᓘᓠᓊᓛᓍᓜᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.recordGrid.TabIndex = 0;
		this.recordGrid.Text = StringDecoder.Decode("ᒫᓎᓗᓎᓏᓒᓝᓜ");
		this.Controls.Add(this.recordGrid);
		this.Name = StringDecoder.Decode("ᒰᒲᒫᓎᓗᓎᓏᓒᓝᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(568, 272);
		StatusBarHelper.SetStatusBarText(this, "");
		((System.ComponentModel.ISupportInitialize)(this.recordGrid)).EndInit();
		this.ResumeLayout(false);
	}
}
