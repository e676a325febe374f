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
        // The designer controls must exist before the layout attaches to the top panel and adds
        // the side panels.
        InitializeComponent();

        //Layout the screen
        //
        rootLayout = new Springer(Components);
        // The orientation is set before the panel is attached, in the opposite order to the
        // motivation form, and both panels get equal weight.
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
        // The title inserts the start object's description into the decoded format string.
        titleLabel.Text = string.Format(StringDecoder.Decode("ᒏᓤᒙᓦ"), TypedInformationForm.RecordTypeDisplayName);

        //
        // Init the parent structure
        //
        base.InitializeControls();

        //
        // Fill our statuses.
        //
        projectStatusCombo.Items.Clear();
        // The items are cleared first so that running this again does not list each enum value
        // twice.
        ComboLoader.FillEnum(projectStatusCombo, typeof(ProjectStatus));
        goalRangeCombo.Items.Clear();
        // The goal range choices come straight from the GoalRange enum values.
        ComboLoader.FillEnum(goalRangeCombo, typeof(GoalRange));
    }
    #endregion 	

    #region Event Handlers
    private void EnvisionedGoalLabel_Click(object sender, System.EventArgs e)
    {
        // Clicking the label replaces the title text with its trimmed form.
        titleTextBox.Text = titleTextBox.Text.Trim();
    }
    #endregion

    #region Load, Save, Validate
    protected override void LoadData(bool initializing)
    {
        base.LoadData(initializing);
        ProjectRecord3 project = TypedInformationForm;
        ProjectRecord goal = project.GetOrCreateGoalRecord(true);
        valueBox.Text = project.Name;
        titleTextBox.Text = goal.Definition;
        projectStatusCombo.SelectMatchingItem(project.Status, 0);
        goalRangeCombo.SelectMatchingItem(project.Range, 0);
    }

    protected override void SaveData()
    {
        base.SaveData();
        ProjectRecord3 project = TypedInformationForm;
        ProjectRecord goal = project.GetOrCreateGoalRecord(true);
        project.Name = valueBox.Text;
        goal.Definition = titleTextBox.Text;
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
        // Only the base validation applies here.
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
        // This returns the raw text of the value box, so it may be empty.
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
            // The Components container is disposed only when disposing explicitly.
            if (Components != null) Components.Dispose();
        }
        base.Dispose(on);
    }
    #endregion
}
