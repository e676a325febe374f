using System;
using System.Drawing;
using System.Windows.Forms;

public partial class AppointmentPanel
{
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Label subjectLabel;
	private System.Windows.Forms.TextBox subjectBox;
	private System.Windows.Forms.Label locationLabel;
	private System.Windows.Forms.TextBox locationBox;
	private System.Windows.Forms.Label labelLabel;
	private LabelComboEditor calendarCombo;
	private System.Windows.Forms.Button labelChoiceButton;
	private System.Windows.Forms.Label startLabel;
	private DatePicker startDatePicker;
	private TimeOfDayComboBox startTimeList;
	private System.Windows.Forms.Label endLabel;
	private DatePicker endDatePicker;
	private TimeOfDayComboBox endTimeList;
	private System.Windows.Forms.CheckBox allDayCheckBox;
	private System.Windows.Forms.CheckBox reminderCheckBox;
	private AutoCompleteCombo reminderCombo;
	private System.Windows.Forms.Label showTimeAsLabel;
	private LabelComboEditor showTimeAsCombo;
	private System.Windows.Forms.CheckBox overrideCheckBox;
	private System.Windows.Forms.TextBox notesBox;

	#region Component Designer generated code
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.subjectLabel = new System.Windows.Forms.Label();
		this.subjectBox = new System.Windows.Forms.TextBox();
		this.locationLabel = new System.Windows.Forms.Label();
		this.locationBox = new System.Windows.Forms.TextBox();
		this.labelLabel = new System.Windows.Forms.Label();
		this.calendarCombo = new LabelComboEditor();
		this.labelChoiceButton = new System.Windows.Forms.Button();
		this.startLabel = new System.Windows.Forms.Label();
		this.startDatePicker = new DatePicker();
		this.startTimeList = new TimeOfDayComboBox();
		this.endLabel = new System.Windows.Forms.Label();
		this.endDatePicker = new DatePicker();
		this.endTimeList = new TimeOfDayComboBox();
		this.allDayCheckBox = new System.Windows.Forms.CheckBox();
		this.reminderCheckBox = new System.Windows.Forms.CheckBox();
		this.reminderCombo = new AutoCompleteCombo();
		this.showTimeAsLabel = new System.Windows.Forms.Label();
		this.showTimeAsCombo = new LabelComboEditor();
		this.overrideCheckBox = new System.Windows.Forms.CheckBox();
		this.notesBox = new System.Windows.Forms.TextBox();
		((System.ComponentModel.ISupportInitialize)(this.calendarCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.startDatePicker)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.startTimeList)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.endDatePicker)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.endTimeList)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.reminderCombo)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.showTimeAsCombo)).BeginInit();
		this.SuspendLayout();
		//
		// subjectLabel / subjectBox
		//
		this.subjectLabel.Location = new System.Drawing.Point(8, 11);
		this.subjectLabel.Name = "subjectLabel";
		this.subjectLabel.Size = new System.Drawing.Size(80, 16);
		this.subjectLabel.Text = "Subject:";
		this.subjectBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.subjectBox.Location = new System.Drawing.Point(96, 8);
		this.subjectBox.Name = "subjectBox";
		this.subjectBox.Size = new System.Drawing.Size(552, 20);
		this.subjectBox.TabIndex = 0;
		//
		// locationLabel / locationBox
		//
		this.locationLabel.Location = new System.Drawing.Point(8, 39);
		this.locationLabel.Name = "locationLabel";
		this.locationLabel.Size = new System.Drawing.Size(80, 16);
		this.locationLabel.Text = "Location:";
		this.locationBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.locationBox.Location = new System.Drawing.Point(96, 36);
		this.locationBox.Name = "locationBox";
		this.locationBox.Size = new System.Drawing.Size(304, 20);
		this.locationBox.TabIndex = 1;
		this.locationBox.Leave += new System.EventHandler(this.LocationBox_Leave);
		//
		// labelLabel / calendarCombo / labelChoiceButton
		//
		this.labelLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.labelLabel.Location = new System.Drawing.Point(408, 39);
		this.labelLabel.Name = "labelLabel";
		this.labelLabel.Size = new System.Drawing.Size(40, 16);
		this.labelLabel.Text = "Label:";
		this.calendarCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.calendarCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
		this.calendarCombo.Location = new System.Drawing.Point(448, 36);
		this.calendarCombo.Name = "calendarCombo";
		this.calendarCombo.Size = new System.Drawing.Size(168, 21);
		this.calendarCombo.TabIndex = 2;
		this.labelChoiceButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.labelChoiceButton.Location = new System.Drawing.Point(620, 35);
		this.labelChoiceButton.Name = "labelChoiceButton";
		this.labelChoiceButton.Size = new System.Drawing.Size(28, 22);
		this.labelChoiceButton.TabIndex = 3;
		this.labelChoiceButton.Text = "...";
		this.labelChoiceButton.Click += new System.EventHandler(this.LabelChoiceButton_Click);
		//
		// startLabel / startDatePicker / startTimeList
		//
		this.startLabel.Location = new System.Drawing.Point(8, 75);
		this.startLabel.Name = "startLabel";
		this.startLabel.Size = new System.Drawing.Size(80, 16);
		this.startLabel.Text = "Start time:";
		this.startDatePicker.AllowNull = false;
		this.startDatePicker.Location = new System.Drawing.Point(96, 72);
		this.startDatePicker.Name = "startDatePicker";
		this.startDatePicker.Size = new System.Drawing.Size(120, 21);
		this.startDatePicker.TabIndex = 4;
		this.startDatePicker.ValueChanged += new System.EventHandler(this.StartEndDate_Changed);
		this.startTimeList.Location = new System.Drawing.Point(224, 72);
		this.startTimeList.Name = "startTimeList";
		this.startTimeList.Size = new System.Drawing.Size(96, 21);
		this.startTimeList.TabIndex = 5;
		this.startTimeList.ValueChanged += new System.EventHandler(this.StartEndTime_Changed);
		//
		// allDayCheckBox
		//
		this.allDayCheckBox.Location = new System.Drawing.Point(336, 72);
		this.allDayCheckBox.Name = "allDayCheckBox";
		this.allDayCheckBox.Size = new System.Drawing.Size(104, 21);
		this.allDayCheckBox.TabIndex = 6;
		this.allDayCheckBox.Text = "All day event";
		this.allDayCheckBox.CheckedChanged += new System.EventHandler(this.AllDayCheck_Changed);
		//
		// endLabel / endDatePicker / endTimeList
		//
		this.endLabel.Location = new System.Drawing.Point(8, 103);
		this.endLabel.Name = "endLabel";
		this.endLabel.Size = new System.Drawing.Size(80, 16);
		this.endLabel.Text = "End time:";
		this.endDatePicker.AllowNull = false;
		this.endDatePicker.Location = new System.Drawing.Point(96, 100);
		this.endDatePicker.Name = "endDatePicker";
		this.endDatePicker.Size = new System.Drawing.Size(120, 21);
		this.endDatePicker.TabIndex = 7;
		this.endDatePicker.ValueChanged += new System.EventHandler(this.EndEndDate_Changed);
		this.endTimeList.Location = new System.Drawing.Point(224, 100);
		this.endTimeList.Name = "endTimeList";
		this.endTimeList.Size = new System.Drawing.Size(96, 21);
		this.endTimeList.TabIndex = 8;
		this.endTimeList.ValueChanged += new System.EventHandler(this.EndEndTime_Changed);
		//
		// reminderCheckBox / reminderCombo
		//
		this.reminderCheckBox.Location = new System.Drawing.Point(8, 136);
		this.reminderCheckBox.Name = "reminderCheckBox";
		this.reminderCheckBox.Size = new System.Drawing.Size(84, 21);
		this.reminderCheckBox.TabIndex = 9;
		this.reminderCheckBox.Text = "Reminder:";
		this.reminderCheckBox.CheckedChanged += new System.EventHandler(this.EnableReminderControl);
		this.reminderCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
		this.reminderCombo.Location = new System.Drawing.Point(96, 136);
		this.reminderCombo.Name = "reminderCombo";
		this.reminderCombo.Size = new System.Drawing.Size(120, 21);
		this.reminderCombo.TabIndex = 10;
		//
		// showTimeAsLabel / showTimeAsCombo
		//
		this.showTimeAsLabel.Location = new System.Drawing.Point(240, 139);
		this.showTimeAsLabel.Name = "showTimeAsLabel";
		this.showTimeAsLabel.Size = new System.Drawing.Size(80, 16);
		this.showTimeAsLabel.Text = "Show time as:";
		this.showTimeAsCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
		this.showTimeAsCombo.Location = new System.Drawing.Point(320, 136);
		this.showTimeAsCombo.Name = "showTimeAsCombo";
		this.showTimeAsCombo.Size = new System.Drawing.Size(120, 21);
		this.showTimeAsCombo.TabIndex = 11;
		//
		// overrideCheckBox
		//
		this.overrideCheckBox.Location = new System.Drawing.Point(456, 136);
		this.overrideCheckBox.Name = "overrideCheckBox";
		this.overrideCheckBox.Size = new System.Drawing.Size(96, 21);
		this.overrideCheckBox.TabIndex = 12;
		this.overrideCheckBox.Text = "Completed";
		this.overrideCheckBox.ThreeState = true;
		this.overrideCheckBox.CheckStateChanged += new System.EventHandler(this.OverrideCheck_Changed);
		//
		// notesBox
		//
		this.notesBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.notesBox.Location = new System.Drawing.Point(8, 168);
		this.notesBox.Multiline = true;
		this.notesBox.Name = "notesBox";
		this.notesBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.notesBox.Size = new System.Drawing.Size(640, 196);
		this.notesBox.TabIndex = 13;
		//
		// AppointmentPanel
		//
		this.Controls.Add(this.subjectLabel);
		this.Controls.Add(this.subjectBox);
		this.Controls.Add(this.locationLabel);
		this.Controls.Add(this.locationBox);
		this.Controls.Add(this.labelLabel);
		this.Controls.Add(this.calendarCombo);
		this.Controls.Add(this.labelChoiceButton);
		this.Controls.Add(this.startLabel);
		this.Controls.Add(this.startDatePicker);
		this.Controls.Add(this.startTimeList);
		this.Controls.Add(this.allDayCheckBox);
		this.Controls.Add(this.endLabel);
		this.Controls.Add(this.endDatePicker);
		this.Controls.Add(this.endTimeList);
		this.Controls.Add(this.reminderCheckBox);
		this.Controls.Add(this.reminderCombo);
		this.Controls.Add(this.showTimeAsLabel);
		this.Controls.Add(this.showTimeAsCombo);
		this.Controls.Add(this.overrideCheckBox);
		this.Controls.Add(this.notesBox);
		this.Name = "AppointmentPanel";
		this.Size = new System.Drawing.Size(656, 372);
		((System.ComponentModel.ISupportInitialize)(this.calendarCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.startDatePicker)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.startTimeList)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.endDatePicker)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.endTimeList)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.reminderCombo)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.showTimeAsCombo)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion
}
