partial class Record2
{
    private System.Windows.Forms.Panel headerPanel;
    private System.Windows.Forms.Panel toolbarPanel;
    private Infragistics.Win.Misc.UltraButton clearButton;
    private Infragistics.Win.Misc.UltraButton filterButton;
    private System.Windows.Forms.Label secondLabel;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor fieldCombo;
    private System.Windows.Forms.Label firstLabel;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor groupByCheck;
    private System.Windows.Forms.Label thirdLabel;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor operatorCombo;
    private Infragistics.Win.Misc.UltraButton applyButton;
    private RecordGrid grid;

    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
        this.headerPanel = new System.Windows.Forms.Panel();
        this.toolbarPanel = new System.Windows.Forms.Panel();
        this.clearButton = new Infragistics.Win.Misc.UltraButton();
        this.filterButton = new Infragistics.Win.Misc.UltraButton();
        this.secondLabel = new System.Windows.Forms.Label();
        this.fieldCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
        this.firstLabel = new System.Windows.Forms.Label();
        this.groupByCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.thirdLabel = new System.Windows.Forms.Label();
        this.operatorCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
        this.applyButton = new Infragistics.Win.Misc.UltraButton();
        this.grid = new RecordGrid();
        this.headerPanel.SuspendLayout();
        this.toolbarPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.fieldCombo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.operatorCombo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
        this.SuspendLayout();
        // 
        // headerPanel
        // 
        this.headerPanel.BackColor = System.Drawing.SystemColors.ControlDark;
        this.headerPanel.Controls.Add(this.toolbarPanel);
        this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.headerPanel.Location = new System.Drawing.Point(0, 0);
        this.headerPanel.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒹᓊᓗᓎᓕ");
        this.headerPanel.Size = new System.Drawing.Size(832, 32);
        this.headerPanel.TabIndex = 1;
        // 
        // toolbarPanel
        // 
        this.toolbarPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.toolbarPanel.Controls.Add(this.clearButton);
        this.toolbarPanel.Controls.Add(this.filterButton);
        this.toolbarPanel.Controls.Add(this.secondLabel);
        this.toolbarPanel.Controls.Add(this.fieldCombo);
        this.toolbarPanel.Controls.Add(this.firstLabel);
        this.toolbarPanel.Controls.Add(this.groupByCheck);
        this.toolbarPanel.Controls.Add(this.thirdLabel);
        this.toolbarPanel.Controls.Add(this.operatorCombo);
        this.toolbarPanel.Controls.Add(this.applyButton);
        this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
        this.toolbarPanel.Name = StringDecoder.Decode("ᓖᒯᓕᓘᓠᓎᓛᒹᓊᓗᓎᓕᒚ");
        this.toolbarPanel.Size = new System.Drawing.Size(832, 36);
        this.toolbarPanel.TabIndex = 9;
        // 
        // clearButton
        // 
        appearance1.BackColor = System.Drawing.SystemColors.Control;
        appearance1.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
        this.clearButton.Appearance = appearance1;
        this.clearButton.Location = new System.Drawing.Point(336, 8);
        this.clearButton.Name = StringDecoder.Decode("ᓖᒬᓕᓎᓊᓛᒯᓒᓕᓝᓎᓛᒫᓞᓝᓝᓘᓗ");
        this.clearButton.TabIndex = 4;
        this.clearButton.Text = StringDecoder.Decode("ᒏᒬᓕᓎᓊᓛᒉᒯᓒᓕᓝᓎᓛ");
        this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
        // 
        // filterButton
        // 
        appearance2.BackColor = System.Drawing.SystemColors.Control;
        appearance2.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
        this.filterButton.Appearance = appearance2;
        this.filterButton.Location = new System.Drawing.Point(264, 8);
        this.filterButton.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒫᓞᓝᓝᓘᓗ");
        this.filterButton.Size = new System.Drawing.Size(64, 23);
        this.filterButton.TabIndex = 3;
        this.filterButton.Text = StringDecoder.Decode("ᒏᒯᓒᓕᓝᓎᓛᒗᒗᒗ");
        this.filterButton.Click += new System.EventHandler(this.filterButton_Click);
        // 
        // secondLabel
        // 
        this.secondLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.secondLabel.ForeColor = System.Drawing.Color.White;
        this.secondLabel.Location = new System.Drawing.Point(192, 8);
        this.secondLabel.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒵᓊᓋᓎᓕ");
        this.secondLabel.Size = new System.Drawing.Size(72, 23);
        this.secondLabel.TabIndex = 2;
        this.secondLabel.Text = StringDecoder.Decode("ᒷᓘᒉᒯᓒᓕᓝᓎᓛ");
        this.secondLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // fieldCombo
        // 
        this.fieldCombo.AutoSize = true;
        this.fieldCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.fieldCombo.Location = new System.Drawing.Point(48, 8);
        this.fieldCombo.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒮᓍᓒᓝᓘᓛ");
        this.fieldCombo.Size = new System.Drawing.Size(136, 21);
        this.fieldCombo.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
        this.fieldCombo.TabIndex = 1;
        // 
        // firstLabel
        // 
        this.firstLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.firstLabel.ForeColor = System.Drawing.Color.White;
        this.firstLabel.Location = new System.Drawing.Point(8, 8);
        this.firstLabel.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒵᓊᓋᓎᓕ");
        this.firstLabel.Size = new System.Drawing.Size(40, 18);
        this.firstLabel.TabIndex = 0;
        this.firstLabel.Text = StringDecoder.Decode("ᒏᒿᓒᓎᓠᒣ");
        this.firstLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // groupByCheck
        // 
        appearance3.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
        appearance3.ForeColor = System.Drawing.Color.White;
        appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
        this.groupByCheck.Appearance = appearance3;
        this.groupByCheck.Location = new System.Drawing.Point(688, 8);
        this.groupByCheck.Name = StringDecoder.Decode("ᓖᒰᓛᓘᓞᓙᒫᓢᒫᓘᓡᒫᓘᓡ");
        this.groupByCheck.Size = new System.Drawing.Size(104, 20);
        this.groupByCheck.TabIndex = 8;
        this.groupByCheck.Text = StringDecoder.Decode("ᒰᒏᓛᓘᓞᓙᒉᒫᓢᒉᒫᓘᓡ");
        this.groupByCheck.UseMnemonics = true;
        this.groupByCheck.CheckedChanged += new System.EventHandler(this.groupByCheck_CheckedChanged);
        // 
        // thirdLabel
        // 
        this.thirdLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.thirdLabel.ForeColor = System.Drawing.Color.White;
        this.thirdLabel.Location = new System.Drawing.Point(424, 8);
        this.thirdLabel.Name = StringDecoder.Decode("ᓖᒺᓞᓒᓌᓔᒯᓒᓕᓝᓎᓛᒵᓊᓋᓎᓕ");
        this.thirdLabel.Size = new System.Drawing.Size(72, 23);
        this.thirdLabel.TabIndex = 5;
        this.thirdLabel.Text = StringDecoder.Decode("ᒏᒺᓞᓒᓌᓔᒉᒯᓒᓕᓝᓎᓛᒣ");
        this.thirdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // operatorCombo
        // 
        this.operatorCombo.AutoSize = true;
        this.operatorCombo.Location = new System.Drawing.Point(496, 8);
        this.operatorCombo.Name = StringDecoder.Decode("ᓖᒺᓞᓒᓌᓔᒯᓒᓕᓝᓎᓛᒮᓍᓒᓝᓘᓛ");
        this.operatorCombo.TabIndex = 6;
        // 
        // applyButton
        // 
        appearance4.BackColor = System.Drawing.SystemColors.Control;
        appearance4.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
        this.applyButton.Appearance = appearance4;
        this.applyButton.Location = new System.Drawing.Point(648, 8);
        this.applyButton.Name = StringDecoder.Decode("ᓖᒰᓘᒫᓞᓝᓝᓘᓗ");
        this.applyButton.Size = new System.Drawing.Size(32, 23);
        this.applyButton.TabIndex = 7;
        this.applyButton.Text = StringDecoder.Decode("ᒏᒰᓘ");
        this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
        // 
        // grid
        // 
        this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grid.SetHintText(null);
        this.grid.Location = new System.Drawing.Point(0, 32);
        this.grid.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓎᒲᓝᓎᓖᒰᓛᓒᓍ");
        this.grid.SetCaption(null);
        this.grid.SetAllowSort(true);
        this.grid.SetShowRecordNumbers(true);
        this.grid.Size = new System.Drawing.Size(832, 240);
        this.grid.SetMultiSelect(true);
        this.grid.TabIndex = 0;
        // 
        // Record2
        // 
        this.Controls.Add(this.grid);
        this.Controls.Add(this.headerPanel);
        this.Name = StringDecoder.Decode("ᒯᓒᓕᓎᒸᓛᓐᓊᓗᓒᓣᓎᓛᒿᓒᓎᓠ");
        this.Size = new System.Drawing.Size(832, 272);
        this.headerPanel.ResumeLayout(false);
        this.toolbarPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.fieldCombo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.operatorCombo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
        this.ResumeLayout(false);

    }
}
