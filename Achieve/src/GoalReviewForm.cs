/// <summary>
/// Page for a goal's review schedule and scorecard flag, with two record grids stacked in a panel
/// that resizes them vertically.
/// </summary>
public class GoalReviewForm : GoalMainForm.GoalInformation {
    private RecordGrid upperGrid;
    private System.Windows.Forms.Panel layoutPanel;
    private System.Windows.Forms.Panel lowerGridPanel;
    private RecordGrid lowerGrid;
    private System.Windows.Forms.Panel upperGridPanel;
    private System.Windows.Forms.Label reviewLabel;
    private System.Windows.Forms.RadioButton noneOption;
    private System.Windows.Forms.RadioButton dailyOption;
    private System.Windows.Forms.RadioButton weeklyOption;
    private Infragistics.Win.Misc.UltraButton goalActionButton;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor scorecardCheckEditor;
    private System.ComponentModel.IContainer layoutComponents;
    private Dalriza.Common.Layout.Springer springer;
    /// <summary>
    /// upperSource and lowerSource are replaced on each LoadData(true) call, and each grid is
    /// pointed at its new list.
    /// </summary>
    private ProgressEntryList upperSource;
    private ProgressEntryList lowerSource;

    public GoalReviewForm() : base() {
        this.InitializeComponent();
        // The Springer is set up after InitializeComponent because it needs layoutPanel and both
        // grid panels to exist already.
        springer = new Dalriza.Common.Layout.Springer(layoutComponents);
        springer.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
        springer.ContainerControl = layoutPanel;
        // Both grid panels get weight 1, so they split the layout panel's height equally as it
        // resizes.
        springer.AddControl(this.upperGridPanel, 1d);
        springer.AddControl(this.lowerGridPanel, 1d);
    }
    protected override void InitializeControls() {
        base.InitializeControls();
        // Each grid is registered once per InitializeControls call, after the base setup.
        RegisterRecordGrid(upperGrid);
        RegisterRecordGrid(lowerGrid);
    }
    /// <summary>
    /// The radio buttons and scorecard reload on every call. The grid sources are rebuilt only when
    /// on is true.
    /// </summary>
    protected override void LoadData(bool on) {
        base.LoadData(on);
        // This passes true, as SaveData does, so both methods work on the same goal record even
        // when the project had none before this page opened.
        ProjectRecord goal = this.TypedInformationForm.GetOrCreateGoalRecord(true);
        // All three options are cleared first. A schedule value outside these three cases then
        // leaves no option checked instead of keeping the previous goal's choice.
        dailyOption.Checked = false;
        noneOption.Checked = false;
        weeklyOption.Checked = false;
        switch (goal.ProgressReviewSchedule) {
        case Dalriza.Achieve.DGP.GoalReviewSchedule.None:
            noneOption.Checked = true;
            break;
        case Dalriza.Achieve.DGP.GoalReviewSchedule.Daily:
            dailyOption.Checked = true;
            break;
        case Dalriza.Achieve.DGP.GoalReviewSchedule.Weekly:
            weeklyOption.Checked = true;
            break;
        }
        scorecardCheckEditor.Checked = goal.Scorecard;
        // Rows for the current document are copied into the cloned connection before the sources
        // are built. This lets both grids edit the clone rather than the main document.
        if (on) {
            ClonedDatabaseConnection().ProgressEntries.LoadRecords(this.CurrentDocument().GetDatabase().ProgressEntries, this.DetailRecordSelectCriteria());
            RegisterRecordTable(ClonedDatabaseConnection().ProgressEntries);
            // The two sources use the same criteria and goal filter. They differ only in the flag
            // set just after construction.
            upperSource = new ProgressEntryList(ClonedDatabaseConnection(), this.DetailRecordSelectCriteria());
            upperSource.ShowScoredOnly(true);
            upperSource.FilterOnGoalId(this.CurrentRecordId);
            upperGrid.SetDataSource(upperSource);
            // Each grid gets its own stored layout: 604 for the upper grid and 605 for the lower
            // one.
            upperGrid.ApplyGridLayout(this.CurrentDocument().GetGridLayout(604L));
            lowerSource = new ProgressEntryList(ClonedDatabaseConnection(), this.DetailRecordSelectCriteria());
            lowerSource.ShowWinsOnly(true);
            lowerSource.FilterOnGoalId(this.CurrentRecordId);
            lowerGrid.SetDataSource(lowerSource);
            lowerGrid.ApplyGridLayout(this.CurrentDocument().GetGridLayout(605L));
        }
    }
    /// <summary>
    /// With neither Daily nor Weekly checked, including when no option is checked, the goal is
    /// saved as None.
    /// </summary>
    protected override void SaveData() {
        base.SaveData();
        ProjectRecord goal = this.TypedInformationForm.GetOrCreateGoalRecord(true);
        // Daily is tested before Weekly, so Daily wins if both are checked.
        if (dailyOption.Checked) {
            goal.ProgressReviewSchedule = Dalriza.Achieve.DGP.GoalReviewSchedule.Daily;
        } else if (weeklyOption.Checked) {
            goal.ProgressReviewSchedule = Dalriza.Achieve.DGP.GoalReviewSchedule.Weekly;
        } else {
            goal.ProgressReviewSchedule = Dalriza.Achieve.DGP.GoalReviewSchedule.None;
        }
        goal.Scorecard = scorecardCheckEditor.Checked;
        // The grids are updated last, after the goal's own fields are written.
        upperGrid.UpdateData();
        lowerGrid.UpdateData();
    }
    protected override bool ValidateData() {
        // Adds no checks of its own, so the result is whatever the base validation returns.
        if (!base.ValidateData()) return false;
        return true;
    }
    protected override void Dispose(bool disposing) {
        if (disposing) {
            // layoutComponents is the container the Springer was created with. It is disposed only
            // on an explicit dispose, before the base disposal.
            if (layoutComponents != null) layoutComponents.Dispose();
        }
        base.Dispose( disposing );
    }
    private void InitializeComponent() {
        upperGrid = new RecordGrid();
        layoutPanel = new System.Windows.Forms.Panel();
        this.lowerGridPanel = new System.Windows.Forms.Panel();
        lowerGrid = new RecordGrid();
        this.upperGridPanel = new System.Windows.Forms.Panel();
        reviewLabel = new System.Windows.Forms.Label();
        noneOption = new System.Windows.Forms.RadioButton();
        dailyOption = new System.Windows.Forms.RadioButton();
        weeklyOption = new System.Windows.Forms.RadioButton();
        goalActionButton = new Infragistics.Win.Misc.UltraButton();
        scorecardCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        ((System.ComponentModel.ISupportInitialize)(upperGrid)).BeginInit();
        layoutPanel.SuspendLayout();
        this.lowerGridPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(lowerGrid)).BeginInit();
        this.upperGridPanel.SuspendLayout();
        this.SuspendLayout();
        this.upperGrid.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
        this.upperGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
        this.upperGrid.Cursor = System.Windows.Forms.Cursors.Default;
        this.upperGrid.SetHeadersShown(true);
        this.upperGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell; 
        this.upperGrid.SetHintText(StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓎᓗᓝᓛᓢᒒ"));
        this.upperGrid.Location = new System.Drawing.Point(8, 8);
        this.upperGrid.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒰᓛᓒᓍ");
        this.upperGrid.SetCaption(StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜ"));
        this.upperGrid.SetAllowSort(true);
        this.upperGrid.SetShowRecordNumbers(true);
        this.upperGrid.Size = new System.Drawing.Size(632, 120);
        StatusBarHelper.SetStatusBarText(this.upperGrid, StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜ"));
        this.upperGrid.SyncWithCurrencyManager = false;
        this.upperGrid.TabIndex = 0;
        this.upperGrid.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜ");
        this.layoutPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this.layoutPanel.Controls.Add(this.lowerGridPanel);
        this.layoutPanel.Controls.Add(this.upperGridPanel);
        this.layoutPanel.Location = new System.Drawing.Point(8, 40);
        this.layoutPanel.Name = StringDecoder.Decode("ᓖᒼᓙᓛᓒᓗᓐᓎᓛᒹᓊᓗᓎᓕ");
        this.layoutPanel.Size = new System.Drawing.Size(648, 368);
        StatusBarHelper.SetStatusBarText(this.layoutPanel, StringDecoder.Decode(""));
        this.layoutPanel.TabIndex = 0;
        this.lowerGridPanel.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.lowerGridPanel.Controls.Add(this.lowerGrid);
        this.lowerGridPanel.Location = new System.Drawing.Point(0, 228);
        this.lowerGridPanel.Name = StringDecoder.Decode("ᓖᓀᓒᓗᓜᒹᓊᓗᓎᓕ");
        this.lowerGridPanel.Size = new System.Drawing.Size(648, 128);
        StatusBarHelper.SetStatusBarText(this.lowerGridPanel, StringDecoder.Decode(""));
        this.lowerGridPanel.TabIndex = 1;
        this.lowerGrid.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
        this.lowerGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
        this.lowerGrid.Cursor = System.Windows.Forms.Cursors.Default;
        this.lowerGrid.SetHeadersShown(true);
        this.lowerGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell; 
        this.lowerGrid.SetHintText(StringDecoder.Decode("ᒰᓘᓊᓕᒉᓀᓒᓗᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓎᓗᓝᓛᓢᒕᒉᒥᒬᓝᓛᓕᒔᒮᓗᓝᓎᓛᒧᒉᓝᓘᒉᓎᓍᓒᓝᒉᓛᓘᓠᒒ"));
        this.lowerGrid.Location = new System.Drawing.Point(8, 8);
        this.lowerGrid.Name = StringDecoder.Decode("ᓖᓀᓒᓗᓜᒰᓛᓒᓍ");
        this.lowerGrid.SetCaption(StringDecoder.Decode("ᒰᓘᓊᓕᒉᓀᓒᓗᓜ"));
        this.lowerGrid.SetAllowSort(true);
        this.lowerGrid.SetShowRecordNumbers(true);
        this.lowerGrid.Size = new System.Drawing.Size(632, 112);
        StatusBarHelper.SetStatusBarText(this.lowerGrid, StringDecoder.Decode("ᒰᓘᓊᓕᒉᓀᓒᓗᓜ"));
        this.lowerGrid.SyncWithCurrencyManager = false;
        this.lowerGrid.TabIndex = 0;
        this.lowerGrid.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᓀᓒᓗᓜ");
        this.upperGridPanel.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.upperGridPanel.Controls.Add(this.upperGrid);
        this.upperGridPanel.Location = new System.Drawing.Point(0, 76);
        this.upperGridPanel.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒹᓊᓗᓎᓕ");
        this.upperGridPanel.Size = new System.Drawing.Size(648, 136);
        StatusBarHelper.SetStatusBarText(this.upperGridPanel, StringDecoder.Decode(""));
        this.upperGridPanel.TabIndex = 0;
        this.reviewLabel.Location = new System.Drawing.Point(8, 8);
        this.reviewLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.reviewLabel.Size = new System.Drawing.Size(128, 23);
        StatusBarHelper.SetStatusBarText(this.reviewLabel, StringDecoder.Decode(""));
        this.reviewLabel.TabIndex = 1;
        this.reviewLabel.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜᒉᒻᓎᓟᓒᓎᓠᓜᒣ");
        this.reviewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.noneOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.noneOption.Location = new System.Drawing.Point(136, 8);
        this.noneOption.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒻᓎᓟᓒᓎᓠᓜᒷᓘᓗᓎᒻᓊᓍᓒᓘ");
        this.noneOption.Size = new System.Drawing.Size(56, 24);
        StatusBarHelper.SetStatusBarText(this.noneOption, StringDecoder.Decode(""));
        this.noneOption.TabIndex = 2;
        this.noneOption.Text = StringDecoder.Decode("ᒏᒷᓘᓗᓎ");
        this.dailyOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.dailyOption.Location = new System.Drawing.Point(208, 8);
        this.dailyOption.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒻᓎᓟᓒᓎᓠᓜᒭᓊᓒᓕᓢᒻᓊᓍᓒᓘ");
        this.dailyOption.Size = new System.Drawing.Size(56, 24);
        StatusBarHelper.SetStatusBarText(this.dailyOption, StringDecoder.Decode(""));
        this.dailyOption.TabIndex = 3;
        this.dailyOption.Text = StringDecoder.Decode("ᒏᒭᓊᓒᓕᓢ");
        this.weeklyOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.weeklyOption.Location = new System.Drawing.Point(280, 8);
        this.weeklyOption.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓐᓛᓎᓜᓜᒻᓎᓟᓒᓎᓠᓜᓀᓎᓎᓔᓕᓢᒻᓊᓍᓒᓘ");
        this.weeklyOption.Size = new System.Drawing.Size(64, 24);
        StatusBarHelper.SetStatusBarText(this.weeklyOption, StringDecoder.Decode(""));
        this.weeklyOption.TabIndex = 4;
        this.weeklyOption.Text = StringDecoder.Decode("ᒏᓀᓎᓎᓔᓕᓢ");
        this.goalActionButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.goalActionButton.Location = new System.Drawing.Point(560, 8);
        this.goalActionButton.Name = StringDecoder.Decode("ᓖᒮᓡᓙᓘᓛᓝᒫᓞᓝᓝᓘᓗ");
        this.goalActionButton.Size = new System.Drawing.Size(96, 23);
        StatusBarHelper.SetStatusBarText(this.goalActionButton, StringDecoder.Decode("ᒮᓡᓙᓘᓛᓝᒉᓐᓘᓊᓕᒉᓙᓛᓘᓐᓛᓎᓜᓜᒉᓍᓊᓝᓊᒉᓝᓘᒉᒬᒼᒿᒉᓏᓘᓛᓖᓊᓝ"));
        this.goalActionButton.TabIndex = 6;
        this.goalActionButton.Text = StringDecoder.Decode("ᒮᒏᓡᓙᓘᓛᓝᒉᓝᓘᒉᒬᒼᒿᒗᒗᒗ");
        this.goalActionButton.Click += new System.EventHandler(this.goalActionButton_Click);
        this.scorecardCheckEditor.Location = new System.Drawing.Point(352, 8);
        this.scorecardCheckEditor.Name = StringDecoder.Decode("ᓖᒼᓌᓘᓛᓎᓌᓊᓛᓍᒫᓘᓡ");
        this.scorecardCheckEditor.Size = new System.Drawing.Size(80, 20);
        StatusBarHelper.SetStatusBarText(this.scorecardCheckEditor, StringDecoder.Decode("ᒬᓑᓎᓌᓔᒉᓝᓘᒉᓖᓊᓛᓔᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕᒉᓊᓜᒉᓊᒉᓜᓌᓘᓛᓎᓌᓊᓛᓍᒉᓖᓎᓊᓜᓞᓛᓎᓖᓎᓗᓝ"));
        this.scorecardCheckEditor.TabIndex = 5;
        this.scorecardCheckEditor.Text = StringDecoder.Decode("ᒏᒼᓌᓘᓛᓎᓌᓊᓛᓍ");
        this.scorecardCheckEditor.UseMnemonics = true;
        this.Controls.Add(this.scorecardCheckEditor);
        this.Controls.Add(this.goalActionButton);
        this.Controls.Add(this.noneOption);
        this.Controls.Add(this.reviewLabel);
        this.Controls.Add(this.layoutPanel);
        this.Controls.Add(this.dailyOption);
        this.Controls.Add(this.weeklyOption);
        this.Name = StringDecoder.Decode("ᒰᒲᒹᓛᓘᓐᓛᓎᓜᓜᒹᓊᓐᓎ");
        this.Size = new System.Drawing.Size(664, 416);
        StatusBarHelper.SetStatusBarText(this, StringDecoder.Decode(""));
        ((System.ComponentModel.ISupportInitialize)(upperGrid)).EndInit();
        layoutPanel.ResumeLayout( false );
        this.lowerGridPanel.ResumeLayout( false );
        ((System.ComponentModel.ISupportInitialize)(lowerGrid)).EndInit();
        this.upperGridPanel.ResumeLayout( false );
        this.ResumeLayout( false );
    }
    /// <summary>
    /// The export receives the cloned connection, which the grids edit, rather than the main
    /// document's database.
    /// </summary>
    private void goalActionButton_Click(object sender, System.EventArgs e) {
        // Passing true means a goal record is created here if the project has none yet.
        this.TypedInformationForm.GetOrCreateGoalRecord(true).ExportProgress(null, ClonedDatabaseConnection());
    }
}
