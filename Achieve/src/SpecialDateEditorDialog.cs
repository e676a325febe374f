/*
 * A small modal editor for one special-date entry. The caller fills it with SetSpecificDateEntry,
 * shows it, and on OK copies the values back with GetSpecificDateEntry. The type combo keeps the
 * hours box's enabled state in step with the chosen type.
 */
using System;
using System.Windows.Forms;
using Dalriza.Achieve.CRM;

/// <summary>
/// Edits one special date of a calendar (SpecialDatesForm's New... and Edit...): its first and
/// last day, its kind, and the working hours of a non-default day.
/// </summary>
public class SpecialDateEditorDialog : DialogFormBase
{
	private DateTimePicker startDatePicker;
	private DateTimePicker endDatePicker;
	private ComboBox typeCombo;
	private NumericUpDown hoursEdit;
	private Button okButton;
	private Button cancelButton;

	public SpecialDateEditorDialog()
	{
		InitializeComponent();
		// Items go in enum value order, so a combo position is read as the enum value cast to int,
		// in both directions.
		foreach (SpecialDateType type in Enum.GetValues(typeof(SpecialDateType)))
			typeCombo.Items.Add(EnumDescription.GetName(type));
	}

	/// <summary>
	/// Shows the entry's values.
	/// </summary>
	public void SetSpecificDateEntry(SpecialDatesForm.SpecialDateEntry entry)
	{
		startDatePicker.Value = entry.StartDate;
		endDatePicker.Value = entry.EndDate;
		typeCombo.SelectedIndex = (int)entry.DateType;
		// Clamped to the box's range of 0 to 24, since NumericUpDown throws on a value outside it;
		// 30 becomes 24.
		hoursEdit.Value = Math.Max(hoursEdit.Minimum, Math.Min(hoursEdit.Maximum, entry.WorkHours));
		// Called directly because SelectedIndexChanged does not fire when the index set above is
		// already the selected one.
		UpdateHoursState();
	}

	/// <summary>
	/// Writes the edited values into the entry.
	/// </summary>
	public void GetSpecificDateEntry(SpecialDatesForm.SpecialDateEntry entry)
	{
		entry.StartDate = startDatePicker.Value.Date;
		entry.EndDate = endDatePicker.Value.Date;
		// With no type selected, -1 becomes 0, the type whose value is 0.
		entry.DateType = (SpecialDateType)Math.Max(0, typeCombo.SelectedIndex);
		entry.WorkHours = (int)hoursEdit.Value;
	}

	protected override string FormLayoutPrefPath
	{
		get { return "Forms/SpecialDateEditorDialog/Layout"; }
	}

	private void UpdateHoursState()
	{
		// Only a non-default day has its own working hours.
		hoursEdit.Enabled = typeCombo.SelectedIndex == (int)SpecialDateType.NonDefault;
	}

	private void typeCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		UpdateHoursState();
	}

	private void InitializeComponent()
	{
		Label startLabel = new Label();
		Label endLabel = new Label();
		Label typeLabel = new Label();
		Label hoursLabel = new Label();
		this.startDatePicker = new DateTimePicker();
		this.endDatePicker = new DateTimePicker();
		this.typeCombo = new ComboBox();
		this.hoursEdit = new NumericUpDown();
		this.okButton = new Button();
		this.cancelButton = new Button();
		((System.ComponentModel.ISupportInitialize)(this.hoursEdit)).BeginInit();
		this.SuspendLayout();
		startLabel.Location = new System.Drawing.Point(8, 8);
		startLabel.Size = new System.Drawing.Size(88, 21);
		startLabel.Text = "&Start:";
		this.startDatePicker.Format = DateTimePickerFormat.Short;
		this.startDatePicker.Location = new System.Drawing.Point(96, 8);
		this.startDatePicker.Size = new System.Drawing.Size(160, 21);
		this.startDatePicker.TabIndex = 0;
		endLabel.Location = new System.Drawing.Point(8, 36);
		endLabel.Size = new System.Drawing.Size(88, 21);
		endLabel.Text = "&End:";
		this.endDatePicker.Format = DateTimePickerFormat.Short;
		this.endDatePicker.Location = new System.Drawing.Point(96, 36);
		this.endDatePicker.Size = new System.Drawing.Size(160, 21);
		this.endDatePicker.TabIndex = 1;
		typeLabel.Location = new System.Drawing.Point(8, 64);
		typeLabel.Size = new System.Drawing.Size(88, 21);
		typeLabel.Text = "&Type:";
		this.typeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.typeCombo.Location = new System.Drawing.Point(96, 64);
		this.typeCombo.Size = new System.Drawing.Size(160, 21);
		this.typeCombo.TabIndex = 2;
		this.typeCombo.SelectedIndexChanged += new EventHandler(this.typeCombo_SelectedIndexChanged);
		hoursLabel.Location = new System.Drawing.Point(8, 92);
		hoursLabel.Size = new System.Drawing.Size(88, 21);
		hoursLabel.Text = "&Hours:";
		this.hoursEdit.Location = new System.Drawing.Point(96, 92);
		this.hoursEdit.Maximum = 24;
		this.hoursEdit.Size = new System.Drawing.Size(60, 21);
		this.hoursEdit.TabIndex = 3;
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(56, 128);
		this.okButton.TabIndex = 4;
		this.okButton.Text = "OK";
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(144, 128);
		this.cancelButton.TabIndex = 5;
		this.cancelButton.Text = "Cancel";
		this.AcceptButton = this.okButton;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(272, 160);
		this.Controls.AddRange(new Control[] { startLabel, this.startDatePicker, endLabel, this.endDatePicker, typeLabel, this.typeCombo, hoursLabel, this.hoursEdit, this.okButton, this.cancelButton });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SpecialDateEditorDialog";
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Special Date";
		((System.ComponentModel.ISupportInitialize)(this.hoursEdit)).EndInit();
		this.ResumeLayout(false);
	}
}
