/*
 * A modal form for recording one tracking entry against a metric. Populate stores the metric's
 * target settings and the entry list, fills the read-only entity and metric boxes, the date and
 * the type list, then calls Recalculate. Recalculate passes all those stored values to
 * MetricRecord.GetContributionTarget and shows the result as the suggested amount, which Populate
 * also copies into points. Changing the date recalculates. OK checks the type, amount and points
 * fields in turn, stores the chosen date, type and both parsed numbers, and closes with
 * DialogResult.OK so the caller can read them through the four accessor methods.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Dalriza.Achieve.DGP;

public partial class MetricTargetDialog : Form
{
  private double baselineValue;

  private MetricType metricType;

  private MetricContributionTargetType contributionTargetType;

  /// <summary>
  /// Fields contributionValue1 through contributionValue8 arrive from Populate's value1 to value8
  /// in the same order and reach GetContributionTarget in that order too, so swapping two of them
  /// changes the computed amount.
  /// </summary>
  private double contributionValue1;

  private double contributionValue2;

  private double contributionValue3;

  private double contributionValue4;

  private double contributionValue5;

  private double contributionValue6;

  private double contributionValue7;

  private double contributionValue8;

  private MetricContributionTargetAutoIncreaseType autoIncreaseType;

  private double autoIncreaseAmount;

  private AutoContributionTargetIncreaseFrom autoIncreaseFrom;

  private double autoIncreaseValue1;

  private double autoIncreaseValue2;

  /// <summary>
  /// Holds the amount field parsed on a successful OK. PrimaryResult returns it.
  /// </summary>
  private double primaryResult;

  /// <summary>
  /// Holds the points field parsed on a successful OK. SecondaryResult returns it.
  /// </summary>
  private double secondaryResult;

  private Label metricLabel;

  private TextBox metricTextBox;

  private Label entityLabel;

  private TextBox entityTextBox;

  private Label dateLabel;


  private DatePicker datePicker;


  private Label typeLabel;


  private AutoCompleteCombo typeCombo;


  private Label amountLabel;


  private TextBox amountTextBox;


  private Label pointsLabel;


  private TextBox pointsTextBox;


  private Infragistics.Win.Misc.UltraButton okButton;


  private Infragistics.Win.Misc.UltraButton cancelButton;

  /// <summary>
  /// Recalculate hands this list to GetContributionTarget together with the target settings.
  /// </summary>
  private ArrayList entries;

  /// <summary>
  /// This is set from the metric type in Populate and replaced by the combo's selection on OK.
  /// </summary>
  private MetricTrackingEntryType trackingEntryType;

  private Container components;

  private string entityName = string.Empty;

  private System.Guid metricId = Guid.Empty;

  private string metricName;

  private bool targetEnabled;

  private double targetValue;

  private bool rangeEnabled;

  private System.DateTime rangeStart;

  private System.DateTime rangeEnd;

  /// <summary>
  /// Populate overwrites this default, each date change replaces it, and OK replaces it again.
  /// </summary>
  private System.DateTime trackingDate = DateTime.Now;

  private Label entryByLabel;

  private TextBox entryByTextBox;

  /// <summary>
  /// Controls exist only after InitializeComponent, so Populate must come after construction and
  /// before the dialog is shown.
  /// </summary>
  public MetricTargetDialog()
  {
    this.InitializeComponent();
  }

  /// <summary>
  /// Every parameter is stored in its matching field first, because the control updates and the
  /// recalculation at the end read those fields.
  /// </summary>
  public void Populate(string entity, Guid id, DateTime date, MetricType type, string metric, bool hasTarget, double target, bool hasRange, DateTime startDate, DateTime endDate, double baseline, MetricContributionTargetType targetType, double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, MetricContributionTargetAutoIncreaseType increaseType, double increaseAmount, AutoContributionTargetIncreaseFrom increaseFrom, double increaseValue1, double increaseValue2, ArrayList entryList)
  {
    this.entityName = entity;
    this.metricId = id;
    this.trackingDate = date;
    this.metricType = type;
    this.metricName = metric;
    this.targetEnabled = hasTarget;
    this.targetValue = target;
    this.rangeEnabled = hasRange;
    this.rangeStart = startDate;
    this.rangeEnd = endDate;
    this.baselineValue = baseline;
    this.contributionTargetType = targetType;
    this.contributionValue1 = value1;
    this.contributionValue2 = value2;
    this.contributionValue3 = value3;
    this.contributionValue4 = value4;
    this.contributionValue5 = value5;
    this.contributionValue6 = value6;
    this.contributionValue7 = value7;
    this.contributionValue8 = value8;
    this.autoIncreaseType = increaseType;
    this.autoIncreaseAmount = increaseAmount;
    this.autoIncreaseFrom = increaseFrom;
    this.autoIncreaseValue2 = increaseValue2;
    this.autoIncreaseValue1 = increaseValue1;
    // The caller's list is kept by reference, so later changes to it show up in later
    // recalculations.
    this.entries = entryList;
    // This picks the default entry type for the metric's type. Any other MetricType leaves
    // trackingEntryType unchanged.
    switch (type)
    {
      case MetricType.Cumulative:
        this.trackingEntryType = MetricTrackingEntryType.Cumulative;
        break;
      case MetricType.Instance:
        this.trackingEntryType = MetricTrackingEntryType.Instance;
        break;
      case MetricType.Total:
        this.trackingEntryType = MetricTrackingEntryType.NewTotal;
        break;
    }
    this.entityTextBox.Text = this.entityName;
    this.metricTextBox.Text = this.metricName;
    // The datePicker's ValueChanged event is wired to OnDateValueChanged, which also stores the
    // date and recalculates.
    this.datePicker.SetDate(this.trackingDate, true);
    this.typeCombo.Items.Clear();
    ComboLoader.FillEnum(this.typeCombo, typeof(MetricTrackingEntryType));
    // This can only run after FillFromEnum, because the combo has to hold the enum items before
    // one can be selected.
    this.typeCombo.SelectMatchingItem(this.trackingEntryType, 0);
    // Recalculate reads every field assigned above, so it has to run after all of them are stored.
    this.Recalculate();
    this.UpdateEntryInfo();
    // Points start out equal to the suggested amount. This must run after Recalculate, or the
    // points field would copy the empty text.
    this.pointsTextBox.Text = this.amountTextBox.Text;
  }

  /// <summary>
  /// The suggested amount is written into the amount field and replaces whatever the user typed
  /// there.
  /// </summary>
  protected void Recalculate()
  {
    double amount = MetricRecord.GetContributionTarget(this.trackingDate, this.metricId, this.metricType, this.targetEnabled, this.targetValue, this.rangeEnabled, this.rangeStart, this.rangeEnd, this.baselineValue, this.contributionTargetType, this.contributionValue1, this.contributionValue2, this.contributionValue3, this.contributionValue4, this.contributionValue5, this.contributionValue6, this.contributionValue7, this.contributionValue8, this.autoIncreaseType, this.autoIncreaseAmount, this.autoIncreaseFrom, this.autoIncreaseValue1, this.autoIncreaseValue2, this.entries);
    // Only the formatted text is kept. The number is read back from the text box by ParseNumber
    // when OK is pressed.
    this.amountTextBox.Text = MetricRecord.FormatNumber(amount);
  }

  /// <summary>
  /// Shows who makes the entry (the signed-in user) in the read-only "Entry by" box.
  /// </summary>
  private void UpdateEntryInfo()
  {
    this.entryByTextBox.Text = Environment.UserName;
  }

  protected override void Dispose(bool disposing)
  {
    // components may be null when the designer created no container.
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// TrackingDate and the result methods below are only meaningful after the dialog returns OK.
  /// Before that they hold the values from Populate or the defaults.
  /// </summary>
  public DateTime TrackingDate()
  {
    return this.trackingDate;
  }

  /// <summary>
  /// Populate sets this from the metric type. A successful OK replaces it with the combo's
  /// selection.
  /// </summary>
  public MetricTrackingEntryType TrackingEntryType()
  {
    return this.trackingEntryType;
  }

  public double PrimaryResult()
  {
    return this.primaryResult;
  }

  public double SecondaryResult()
  {
    return this.secondaryResult;
  }

  /// <summary>
  /// The okButton gets no DialogResult, so only OnOkButtonClick can close the dialog with OK, after
  /// validation. The cancelButton has DialogResult.Cancel and is also the form's CancelButton, so
  /// Esc or Cancel closes the dialog without any checks.
  /// </summary>
  private void InitializeComponent()
  {
    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MetricTargetDialog));
    this.metricLabel = new System.Windows.Forms.Label();
    this.metricTextBox = new System.Windows.Forms.TextBox();
    this.entityLabel = new System.Windows.Forms.Label();
    this.entityTextBox = new System.Windows.Forms.TextBox();
    this.dateLabel = new System.Windows.Forms.Label();
    this.datePicker = new DatePicker();
    this.typeLabel = new System.Windows.Forms.Label();
    this.typeCombo = new AutoCompleteCombo();
    this.amountLabel = new System.Windows.Forms.Label();
    this.amountTextBox = new System.Windows.Forms.TextBox();
    this.pointsLabel = new System.Windows.Forms.Label();
    this.pointsTextBox = new System.Windows.Forms.TextBox();
    this.okButton = new Infragistics.Win.Misc.UltraButton();
    this.cancelButton = new Infragistics.Win.Misc.UltraButton();
    this.entryByLabel = new System.Windows.Forms.Label();
    this.entryByTextBox = new System.Windows.Forms.TextBox();
    this.datePicker.BeginInit();
    this.typeCombo.BeginInit();
    this.SuspendLayout();
    //
    // metricLabel
    //
    this.metricLabel.Location = new System.Drawing.Point(8, 40);
    this.metricLabel.Name = "metricLabel";
    this.metricLabel.Size = new System.Drawing.Size(56, 23);
    this.metricLabel.TabIndex = 12;
    this.metricLabel.Text = "Metric:";
    this.metricLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // metricTextBox
    //
    this.metricTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
    this.metricTextBox.Location = new System.Drawing.Point(56, 40);
    this.metricTextBox.Name = "metricTextBox";
    this.metricTextBox.ReadOnly = true;
    this.metricTextBox.Size = new System.Drawing.Size(352, 20);
    this.metricTextBox.TabIndex = 13;
    this.metricTextBox.TabStop = false;
    this.metricTextBox.Text = "";
    //
    // entityLabel
    //
    this.entityLabel.Location = new System.Drawing.Point(8, 8);
    this.entityLabel.Name = "entityLabel";
    this.entityLabel.Size = new System.Drawing.Size(40, 23);
    this.entityLabel.TabIndex = 10;
    this.entityLabel.Text = "Entity:";
    this.entityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // entityTextBox
    //
    this.entityTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
    this.entityTextBox.Location = new System.Drawing.Point(56, 8);
    this.entityTextBox.Name = "entityTextBox";
    this.entityTextBox.ReadOnly = true;
    this.entityTextBox.Size = new System.Drawing.Size(352, 20);
    this.entityTextBox.TabIndex = 11;
    this.entityTextBox.TabStop = false;
    this.entityTextBox.Text = "";
    //
    // dateLabel
    //
    this.dateLabel.Location = new System.Drawing.Point(8, 136);
    this.dateLabel.Name = "dateLabel";
    this.dateLabel.Size = new System.Drawing.Size(40, 23);
    this.dateLabel.TabIndex = 4;
    this.dateLabel.Text = "Date:";
    this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // datePicker
    //
    this.datePicker.AutoSize = true;
    this.datePicker.Location = new System.Drawing.Point(56, 136);
    this.datePicker.Name = "datePicker";
    this.datePicker.NullText = "pick a date";
    this.datePicker.TabIndex = 5;
    this.datePicker.ValueChanged += new System.EventHandler(this.OnDateValueChanged);
    //
    // typeLabel
    //
    this.typeLabel.Location = new System.Drawing.Point(216, 136);
    this.typeLabel.Name = "typeLabel";
    this.typeLabel.Size = new System.Drawing.Size(40, 23);
    this.typeLabel.TabIndex = 6;
    this.typeLabel.Text = "Type:";
    this.typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // typeCombo
    //
    this.typeCombo.AutoSize = true;
    this.typeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
    this.typeCombo.Location = new System.Drawing.Point(264, 136);
    this.typeCombo.Name = "typeCombo";
    this.typeCombo.TabIndex = 7;
    //
    // amountLabel
    //
    this.amountLabel.Location = new System.Drawing.Point(216, 104);
    this.amountLabel.Name = "amountLabel";
    this.amountLabel.Size = new System.Drawing.Size(40, 23);
    this.amountLabel.TabIndex = 2;
    this.amountLabel.Text = "Amount:";
    this.amountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // amountTextBox
    //
    this.amountTextBox.Location = new System.Drawing.Point(264, 104);
    this.amountTextBox.Name = "amountTextBox";
    this.amountTextBox.Size = new System.Drawing.Size(144, 20);
    this.amountTextBox.TabIndex = 3;
    this.amountTextBox.Text = "";
    //
    // pointsLabel
    //
    this.pointsLabel.Location = new System.Drawing.Point(8, 104);
    this.pointsLabel.Name = "pointsLabel";
    this.pointsLabel.Size = new System.Drawing.Size(40, 23);
    this.pointsLabel.TabIndex = 0;
    this.pointsLabel.Text = "Points:";
    this.pointsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // pointsTextBox
    //
    this.pointsTextBox.Location = new System.Drawing.Point(56, 104);
    this.pointsTextBox.Name = "pointsTextBox";
    this.pointsTextBox.Size = new System.Drawing.Size(144, 20);
    this.pointsTextBox.TabIndex = 1;
    this.pointsTextBox.Text = "";
    //
    // okButton
    //
    this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
    this.okButton.Location = new System.Drawing.Point(112, 175);
    this.okButton.Name = "okButton";
    this.okButton.TabIndex = 8;
    this.okButton.Text = "OK";
    this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
    //
    // cancelButton
    //
    this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
    this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.cancelButton.Location = new System.Drawing.Point(232, 176);
    this.cancelButton.Name = "cancelButton";
    this.cancelButton.TabIndex = 9;
    this.cancelButton.Text = "Cancel";
    //
    // entryByLabel
    //
    this.entryByLabel.Location = new System.Drawing.Point(8, 72);
    this.entryByLabel.Name = "entryByLabel";
    this.entryByLabel.Size = new System.Drawing.Size(56, 23);
    this.entryByLabel.TabIndex = 14;
    this.entryByLabel.Text = "Entry by:";
    this.entryByLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    //
    // entryByTextBox
    //
    this.entryByTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
    this.entryByTextBox.Location = new System.Drawing.Point(56, 72);
    this.entryByTextBox.Name = "entryByTextBox";
    this.entryByTextBox.ReadOnly = true;
    this.entryByTextBox.Size = new System.Drawing.Size(352, 20);
    this.entryByTextBox.TabIndex = 15;
    this.entryByTextBox.TabStop = false;
    this.entryByTextBox.Text = "";
    //
    // MetricTargetDialog
    //
    this.AcceptButton = this.okButton;
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.CancelButton = this.cancelButton;
    this.ClientSize = new System.Drawing.Size(418, 204);
    this.Controls.Add(this.cancelButton);
    this.Controls.Add(this.okButton);
    this.Controls.Add(this.pointsTextBox);
    this.Controls.Add(this.pointsLabel);
    this.Controls.Add(this.amountTextBox);
    this.Controls.Add(this.amountLabel);
    this.Controls.Add(this.typeCombo);
    this.Controls.Add(this.typeLabel);
    this.Controls.Add(this.datePicker);
    this.Controls.Add(this.dateLabel);
    this.Controls.Add(this.entityLabel);
    this.Controls.Add(this.metricTextBox);
    this.Controls.Add(this.metricLabel);
    this.Controls.Add(this.entityTextBox);
    this.Controls.Add(this.entryByTextBox);
    this.Controls.Add(this.entryByLabel);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "MetricTargetDialog";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "Metric Tracking Entry";
    this.datePicker.EndInit();
    this.typeCombo.EndInit();
    this.ResumeLayout(false);
  }

  /// <summary>
  /// Each date change recomputes the suggested amount by calling Recalculate.
  /// </summary>
  private void OnDateValueChanged(object sender, EventArgs e)
  {
    // The stored tracking date is passed to GetDate here, while OK passes DateTime.Now.
    // Recalculate then replaces the amount field. The points field is not updated.
    this.trackingDate = this.datePicker.GetDate(this.trackingDate);
    this.Recalculate();
  }

  /// <summary>
  /// The checks run in tab order: type, amount, then points. Only the first failing field gets the
  /// message and focus, and the dialog stays open.
  /// </summary>
  private void OnOkButtonClick(object sender, EventArgs e)
  {
    // Every failing branch returns without setting DialogResult, so the user can correct the field
    // and press OK again.
    if (!this.typeCombo.HasSelectedItem())
    {
      AppInfo.ShowMessage("You must pick a type before saving.", "Missed Info!");
      this.typeCombo.Focus();
    }
    else if (!MetricRecord.ParseOwnerType(this.amountTextBox.Text))
    {
      AppInfo.ShowMessage("You must enter a valid point amount for the entry.", "Missed Info!");
      this.amountTextBox.Focus();
      this.amountTextBox.SelectAll();
    }
    else if (!MetricRecord.ParseOwnerType(this.pointsTextBox.Text))
    {
      AppInfo.ShowMessage("You must enter a valid amount adjustment for the entry.", "Missed Info!");
      this.pointsTextBox.Focus();
      this.pointsTextBox.SelectAll();
    }
    else
    {
      // Results are read only once every check has passed. After Cancel, primaryResult and
      // secondaryResult keep their default of zero.
      this.trackingDate = this.datePicker.GetDate(DateTime.Now);
      // The cast holds because the first check guarantees a selection and FillEnum loaded the
      // combo with MetricTrackingEntryType values.
      this.trackingEntryType = (MetricTrackingEntryType)this.typeCombo.GetSelectedValue();
      this.primaryResult = MetricRecord.ParseNumber(this.amountTextBox.Text, false);
      // The points field becomes the secondary result even though Populate filled it with a copy
      // of the amount, so the user can edit the two values separately.
      this.secondaryResult = MetricRecord.ParseNumber(this.pointsTextBox.Text, false);
      // Setting DialogResult closes the modal dialog and reports OK to the caller.
      base.DialogResult = System.Windows.Forms.DialogResult.OK;
    }
  }
}
