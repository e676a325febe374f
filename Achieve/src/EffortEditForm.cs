/*
 * Shows a task's or project's effort and cost figures and collects the user's effort left, cost
 * left, description and completion choice. A caller first runs LoadTask or LoadProject to fill the
 * controls from a record, then reads the user's entries back through the string and bool
 * properties. A false hasCompletionDate hides the completion date picker and its label.
 * LoadProject also runs CollapseDescription, which hides the description section and shrinks the
 * form. EffortLeftValue parses the typed effort-left text each time it is read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dalriza.Achieve.Resources;


public partial class EffortEditForm : Form
{
    private Label taskTitleLabel;
    private Label expectedEffortLabel;
    private TextBox expectedEffortTextBox;
    private Label actualEffortLabel;
    private TextBox actualEffortTextBox;
    private Label effortLeftInputLabel;
    private TextBox effortLeftInputTextBox;
    private Label effortLeftTextLabel;
    private TextBox effortLeftTextBox;
    private Label expectedCostLabel;
    private CostBox expectedCostBox;
    private Label actualCostLabel;
    private CostBox actualCostBox;
    private Label costLeftLabel;
    private CostBox costLeftBox;
    private Infragistics.Win.Misc.UltraButton okButton;
    private Infragistics.Win.Misc.UltraButton cancelButton;
    private TextBox taskTitleTextBox;
    private TextBox descriptionTextBox;
    private Label descriptionLabel;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor completedCheckEditor;
    private DatePicker completedDatePicker;
    private Label completedLabel;
    private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Hold Hours and a zero duration until LoadTask or LoadProject replaces them with the record's
    /// own effort-left value and units.
    /// </summary>
    private Dalriza.TimeDurationUnits effortLeftUnits              = 
                                               Dalriza.TimeDurationUnits.Hours;
    private TimeDuration effortLeft = new TimeDuration(0);

    public EffortEditForm()
    {
        this.InitializeComponent();
        // Clears the description box, so a form that never gets typed input reports an empty
        // string.
        this.Description = string.Empty;
    }

    /// <summary>
    /// initializes the controls to contain task
    /// information
    /// </summary>
    /// <param name="theTask"></param>
    /// <param name="hasCompletionDate"></param>
    public virtual void LoadTask(TaskRecord theTask, bool hasCompletionDate)
    {
        // Each field takes the record's already formatted text, so the form shows figures exactly
        // as the record formats them and converts no units itself.
        this.TaskTitle = theTask.Name;
        this.ExpectedEffort = theTask.ExpectedEffortText;
        this.ActualEffort = theTask.ActualEffortText;
        this.EffortLeftText = theTask.EffortLeftText;
        this.ExpectedCost = theTask.ExpectedCostText;
        this.ActualCost = theTask.ActualCostText;
        this.effortLeft                  = theTask.EffortLeft;
        this.effortLeftUnits             = theTask.EffortLeftUnits;

        // With a completion date, the picker shows the stored completed date, or the current time
        // when the record has none. Without one, the picker and its label are hidden and keep
        // whatever value they had.
        if (hasCompletionDate)
        {
            if (theTask.HasCompletedDate)
            {
                this.completedDatePicker.SetDate(theTask.CompletedDate, true);
            }
            else
            {
                this.completedDatePicker.SetDate(DateTime.Now, true);
            }
        }
        else
        {
            this.completedDatePicker.Visible = false;
            this.completedLabel.Visible = false;
        }
    }
    
    /// <summary>
    /// initializes the controls to contain project
    /// information
    /// </summary>
    /// <param name="theProject"></param>
    /// <param name="hasCompletionDate"></param>
    public virtual void LoadProject(ProjectEntity theProject, bool hasCompletionDate)
    {
        this.TaskTitle = theProject.Name;
        this.ExpectedEffort = theProject.ExpectedEffortText;
        this.ActualEffort = theProject.ActualEffortText;
        this.EffortLeftText = theProject.EffortLeftText;
        this.ExpectedCost = theProject.ExpectedCostText;
        this.ActualCost = theProject.ActualCostText;
        this.effortLeft                  = theProject.EffortLeft;
        this.effortLeftUnits             = theProject.EffortLeftUnits;

        if (hasCompletionDate)
        {
            if (theProject.HasCompletedDate)
            {
                this.completedDatePicker.SetDate(theProject.CompletedDate, true);
            }
            else
            {
                this.completedDatePicker.SetDate(DateTime.Now, true);
            }
        }
        else
        {
            this.completedDatePicker.Visible = false;
            this.completedLabel.Visible = false;
        }

        // Unlike LoadTask, a project load always hides the description box, its label and the
        // completed check editor.
        this.CollapseDescription();
    }

    public void CollapseDescription()
    {
        this.descriptionTextBox.Visible = false;
        this.descriptionLabel.Visible = false;
        this.completedCheckEditor.Visible = false;

        // The width stays the same and the height drops by the three hidden controls' heights. For
        // example, a 300-high form with heights of 60, 20 and 20 becomes 200 high.
        this.Size = new System.Drawing.Size(this.Width, this.Height -
            this.descriptionTextBox.Height - this.descriptionLabel.Height - this.completedCheckEditor.Height);
    }

    #region Utility Methods

    protected override void Dispose(bool disposing)
    {
        // The designer's component container is released only on an explicit dispose. The base
        // form is disposed in every case.
        if(disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    public string TaskTitle
    {
        get { return this.taskTitleTextBox.Text; }
        set { this.taskTitleTextBox.Text = value; }
    }

    public string ExpectedEffort
    {
        get { return this.expectedEffortTextBox.Text; }
        set { this.expectedEffortTextBox.Text = value; }
    }

    public string ActualEffort
    {
        get { return this.actualEffortTextBox.Text; }
        set { this.actualEffortTextBox.Text = value; }
    }

    public bool HasEffortLeftInput
    {
        get
        {
            string val = this.effortLeftInputTextBox.Text;
            // Any nonempty text counts as input, including text of spaces only. Only an empty box
            // means no input.
            return val != null && val.Length > 0;
        }
    }

    #region Effort Left
    public TimeDuration EffortLeftValue
    {
        get
        {
            Dalriza.TimeDurationUnits units;
            // The units found by Parse are dropped, so callers get the duration alone. Text that
            // Parse rejects is not checked here, so its outcome reaches the caller unchanged.
            return TimeDuration.Parse(this.EffortLeftInput, out units);
        }
    }

    public string EffortLeftInput
    {
        get { return this.effortLeftInputTextBox.Text; }
        set { this.effortLeftInputTextBox.Text = value; }
    }

    public string EffortLeftText
    {
        get { return this.effortLeftTextBox.Text; }
        set { this.effortLeftTextBox.Text = value; }
    }

    /// <summary>
    /// This enables the read-only display box, effortLeftTextBox, and not the box where effort left
    /// is typed.
    /// </summary>
    public bool EffortLeftEnabled
    {
        get { return this.effortLeftTextBox.Enabled; }
        set { this.effortLeftTextBox.Enabled = value; }
    }
    #endregion Effort Left

    public string ExpectedCost
    {
        get { return this.expectedCostBox.Text; }
        set { this.expectedCostBox.Text = value; }
    }

    public string ActualCost
    {
        get { return this.actualCostBox.Text; }
        set { this.actualCostBox.Text = value; }
    }

    public bool HasCostLeft
    {
        get
        {
            string val = this.costLeftBox.Text;
            // Same rule as HasEffortLeftInput: any nonempty text in the cost-left box counts as a
            // cost left.
            return val != null && val.Length > 0;
        }
    }

    public string CostLeft
    {
        get { return this.costLeftBox.Text; }
        set { this.costLeftBox.Text = value; }
    }

    public string Description
    {
        get { return this.descriptionTextBox.Text; }
        set { this.descriptionTextBox.Text = value; }
    }

    public bool MarkCompleted
    {
        // Reads the check editor directly, even after CollapseDescription has hidden it for a
        // project.
        get { return this.completedCheckEditor.Checked; }
        set { this.completedCheckEditor.Checked = value; }
    }
    #endregion Utility Methods
}
