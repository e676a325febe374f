/*
 * Shows a project's name, status and range and its goal record's definition text, and writes them
 * back on save. The constructor builds the designer controls and then has a Springer stack the two
 * panels inside topPanel. InitializeControls sets the caption text and fills both combos from
 * their enum types. LoadData copies the project and goal values into the controls, and SaveData
 * copies them back the same way.
 */
using System;

using Dalriza.Common.Layout;
using Dalriza.Achieve.PTA;

/// <summary>
/// Form used to enter the required details about the plan
/// </summary>
public partial class ProjectDetailsForm : GoalMainForm.GoalInformation
{
    #region Constructor

    /// <summary>
    /// Present a form to view and edit the details of the plan
    /// </summary>
    public ProjectDetailsForm() : base()
    {
        InitializeComponent();

        //Layout the screen
        //
        rootLayout = new Springer(Components);
        // The vertical Springer stacks leftPanel (name, status, range) above rightPanel (goal
        // text) in topPanel, which the designer docks to fill the form.
        rootLayout.Orientation = SpringerOrientation.Vertical;
        rootLayout.ContainerControl = topPanel;
        rootLayout.AddControl(leftPanel, 1.0);
        rootLayout.AddControl(rightPanel, 1.0);
    }
    #endregion

    #region Control Initialization
    /// <summary>
    /// Allows the form to initialize just about any machinery it may 
    /// need or ought
    /// </summary>
    protected override void InitializeControls() 
    {
        // The designer sets no text for titleLabel, so its caption is built here from a decoded
        // format string and the record type's display name.
        titleLabel.Text = string.Format(StringDecoder.Decode("ᒏᓤᒙᓦ"), TypedInformationForm.RecordTypeDisplayName);

        //
        // Init the parent structure
        //
        base.InitializeControls();

        //
        // Fill our statuses.
        //
        projectStatusCombo.Items.Clear();
        // The combo is cleared first so that running this more than once does not add each enum
        // item twice.
        ComboLoader.FillEnum(projectStatusCombo, typeof(ProjectStatus));
        goalRangeCombo.Items.Clear();
        ComboLoader.FillEnum(goalRangeCombo, typeof(GoalRange));
    }
    #endregion 	

    #region Event Handlers
    private void EnvisionedGoalLabel_Click(object sender, System.EventArgs e)
    {
        // Clicking the caption only trims spaces from both ends of the goal text box.
        titleTextBox.Text = titleTextBox.Text.Trim();
    }
    #endregion

    #region Load, Save, Validate
    protected override void LoadData(bool initializing)
    {
        base.LoadData(initializing);
        ProjectEntity project = TypedInformationForm;
        // Load and save make the same call with the same argument, so the definition is read from
        // and written to the goal record it returns.
        ProjectRecord goal = project.GetOrCreateGoalRecord(true);
        valueBox.Text = project.Name;
        titleTextBox.Text = goal.Definition;
        projectStatusCombo.SelectMatchingItem(project.Status, 0);
        goalRangeCombo.SelectMatchingItem(project.Range, 0);
    }

    protected override void SaveData()
    {
        base.SaveData();
        ProjectEntity project = TypedInformationForm;
        ProjectRecord goal = project.GetOrCreateGoalRecord(true);
        project.Name = valueBox.Text;
        goal.Definition = titleTextBox.Text;
        // The type test skips the assignment when the selection is null or not a ProjectStatus,
        // which leaves the old status in place.
        if (projectStatusCombo.GetSelectedValue() is ProjectStatus)
            project.Status = (ProjectStatus)projectStatusCombo.GetSelectedValue();
        if (goalRangeCombo.GetSelectedValue() is GoalRange)
            project.Range = (GoalRange)goalRangeCombo.GetSelectedValue();
    }

    /// <summary>
    /// Allow the form to validate it's data.
    /// </summary>
    /// <returns>'TRUE' if all is well.</returns>
    protected override bool ValidateData()
    {
        // No checks of this form's own are made; the result is whatever the base validation
        // returns.
        if (!base.ValidateData()) return (false);
        return (true);
    }
    #endregion

    #region Accessors
    /// <summary>
    /// Get at the text of the value box.
    /// </summary>
    public string DetailSyncEnabled
    {
        // Returns the same name text that SaveData writes to the project.
        get { return valueBox.Text; }
    }
    #endregion

    #region Dispose & Clean-Up
    /// <summary>
    /// Dispose of the resources if we did not get a normal shutdown.
    /// </summary>
    protected override void Dispose(bool on)
    {
        if (on)
        {
            // Components was handed to the Springer in the constructor.
            if (Components != null) Components.Dispose();
        }
        base.Dispose(on);
    }
    #endregion
}


/// <summary>
/// Designer half of the goal information form's details page: the goal's name, status and range on
/// the upper panel, its envisioned goal statement on the lower one (both stacked by rootLayout).
/// </summary>
public partial class ProjectDetailsForm
{
    /// <summary>
    /// Created when the field is initialized, before the constructor body runs, so it already
    /// exists when the Springer receives it.
    /// </summary>
    private System.ComponentModel.Container Components = new System.ComponentModel.Container();
    private Springer rootLayout;
    private System.Windows.Forms.Panel topPanel;
    private System.Windows.Forms.Panel leftPanel;
    private System.Windows.Forms.Panel rightPanel;
    private System.Windows.Forms.Label valueLabel;
    private System.Windows.Forms.TextBox valueBox;
    private System.Windows.Forms.Label statusLabel;
    private AutoCompleteCombo projectStatusCombo;
    private System.Windows.Forms.Label rangeLabel;
    private AutoCompleteCombo goalRangeCombo;
    private System.Windows.Forms.Label titleLabel;
    private MultilineTextEditor titleTextBox;

    #region Component Designer generated code
    private void InitializeComponent()
    {
        this.topPanel = new System.Windows.Forms.Panel();
        this.leftPanel = new System.Windows.Forms.Panel();
        this.rightPanel = new System.Windows.Forms.Panel();
        this.valueLabel = new System.Windows.Forms.Label();
        this.valueBox = new System.Windows.Forms.TextBox();
        this.statusLabel = new System.Windows.Forms.Label();
        this.projectStatusCombo = new AutoCompleteCombo();
        this.rangeLabel = new System.Windows.Forms.Label();
        this.goalRangeCombo = new AutoCompleteCombo();
        this.titleLabel = new System.Windows.Forms.Label();
        this.titleTextBox = new MultilineTextEditor();
        this.topPanel.SuspendLayout();
        this.leftPanel.SuspendLayout();
        this.rightPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.titleTextBox)).BeginInit();
        this.SuspendLayout();
        // 
        // valueLabel
        // 
        this.valueLabel.Location = new System.Drawing.Point(8, 8);
        this.valueLabel.Name = "valueLabel";
        this.valueLabel.Size = new System.Drawing.Size(64, 20);
        this.valueLabel.TabIndex = 0;
        this.valueLabel.Text = "&Name:";
        this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // valueBox
        // 
        this.valueBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.valueBox.Location = new System.Drawing.Point(80, 8);
        this.valueBox.Name = "valueBox";
        this.valueBox.Size = new System.Drawing.Size(360, 20);
        this.valueBox.TabIndex = 1;
        // 
        // statusLabel
        // 
        this.statusLabel.Location = new System.Drawing.Point(8, 40);
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Size = new System.Drawing.Size(64, 20);
        this.statusLabel.TabIndex = 2;
        this.statusLabel.Text = "&Status:";
        this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // projectStatusCombo
        // 
        this.projectStatusCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        this.projectStatusCombo.Location = new System.Drawing.Point(80, 40);
        this.projectStatusCombo.Name = "projectStatusCombo";
        this.projectStatusCombo.Size = new System.Drawing.Size(144, 21);
        this.projectStatusCombo.TabIndex = 3;
        // 
        // rangeLabel
        // 
        this.rangeLabel.Location = new System.Drawing.Point(232, 40);
        this.rangeLabel.Name = "rangeLabel";
        this.rangeLabel.Size = new System.Drawing.Size(56, 20);
        this.rangeLabel.TabIndex = 4;
        this.rangeLabel.Text = "&Range:";
        this.rangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // goalRangeCombo
        // 
        this.goalRangeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        this.goalRangeCombo.Location = new System.Drawing.Point(296, 40);
        this.goalRangeCombo.Name = "goalRangeCombo";
        this.goalRangeCombo.Size = new System.Drawing.Size(144, 21);
        this.goalRangeCombo.TabIndex = 5;
        // 
        // leftPanel
        // 
        this.leftPanel.Controls.Add(this.valueLabel);
        this.leftPanel.Controls.Add(this.valueBox);
        this.leftPanel.Controls.Add(this.statusLabel);
        this.leftPanel.Controls.Add(this.projectStatusCombo);
        this.leftPanel.Controls.Add(this.rangeLabel);
        this.leftPanel.Controls.Add(this.goalRangeCombo);
        this.leftPanel.Location = new System.Drawing.Point(0, 0);
        this.leftPanel.Name = "leftPanel";
        this.leftPanel.Size = new System.Drawing.Size(448, 72);
        this.leftPanel.TabIndex = 0;
        // 
        // titleLabel
        // 
        this.titleLabel.Location = new System.Drawing.Point(8, 8);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Size = new System.Drawing.Size(216, 20);
        this.titleLabel.TabIndex = 0;
        this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.titleLabel.Click += new System.EventHandler(this.EnvisionedGoalLabel_Click);
        // 
        // titleTextBox
        // 
        this.titleTextBox.AcceptsReturn = true;
        titleTextBox.AlwaysInEditMode = true;
        this.titleTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.titleTextBox.Location = new System.Drawing.Point(8, 32);
        this.titleTextBox.Multiline = true;
        this.titleTextBox.Name = "titleTextBox";
        this.titleTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.titleTextBox.Size = new System.Drawing.Size(432, 64);
        this.titleTextBox.TabIndex = 1;
        // 
        // rightPanel
        // 
        this.rightPanel.Controls.Add(this.titleLabel);
        this.rightPanel.Controls.Add(this.titleTextBox);
        this.rightPanel.Location = new System.Drawing.Point(0, 72);
        this.rightPanel.Name = "rightPanel";
        this.rightPanel.Size = new System.Drawing.Size(448, 104);
        this.rightPanel.TabIndex = 1;
        // 
        // topPanel
        // 
        this.topPanel.Controls.Add(this.leftPanel);
        this.topPanel.Controls.Add(this.rightPanel);
        this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.topPanel.Location = new System.Drawing.Point(0, 0);
        this.topPanel.Name = "topPanel";
        this.topPanel.Size = new System.Drawing.Size(448, 192);
        this.topPanel.TabIndex = 0;
        // 
        // ProjectDetailsForm
        // 
        this.Controls.Add(this.topPanel);
        this.Name = "ProjectDetailsForm";
        this.Size = new System.Drawing.Size(448, 192);
        this.topPanel.ResumeLayout(false);
        this.leftPanel.ResumeLayout(false);
        this.leftPanel.PerformLayout();
        this.rightPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.titleTextBox)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
}
