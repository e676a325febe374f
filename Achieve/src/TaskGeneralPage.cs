using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;

using Dalriza.Record;
using Infragistics.Win.UltraWinGrid;
using Dalriza.Achieve.PTA;

	/// <summary>
	/// Displayable form for a <see cref="TaskRecord">TaskRecord</see> object.
	/// </summary>
	/// <remarks>
	/// This class represents the ui used to display and manage single
	/// instances of <see cref="TaskRecord">TaskRecord</see> objects.
	/// </remarks>
	public partial class TaskGeneralPage : TaskRecordForm.OwnerFormAccessor
	{

		#region ctor

		/// <summary>
		/// Creates the form.
		/// </summary>
		public TaskGeneralPage()
		{
            InitializeComponent();
		}

		#endregion ctor

		#region overrides
		
		/// <summary>
		/// Override of InitializeControls that initializes the various controls used by this entry form.
		/// </summary>
		protected override void InitializeControls()
		{
			base.InitializeControls();

			// The combos are cleared before filling so that re-initialization does not duplicate
			// the enum entries.
			cbStatus.Items.Clear();
			ComboLoader.FillEnum(cbStatus, typeof(TaskStatus));
			dtpReminderTime.RefreshListValues();

			cbDeadlineLeadSource.Items.Clear();
			ComboLoader.FillEnum(cbDeadlineLeadSource, typeof(DeadlineLeadTimeSource));
		}
		
		/// <summary>
		/// LoadData is the function that copies the data from the record
		/// into the controls on the form taking into account custom display issues.
		///
		/// When overriding this function make sure you call the base class'
		/// version.
		/// </summary>
		/// <param name="initialLoad">True indicates that this form is being loaded
		/// initially and the controls should ignore events they receive due to
		/// data being loaded.  Pass in False if this is not the initial load.</param>
		protected override void LoadData(bool initialLoad)
		{
			base.LoadData (initialLoad);

			// The task's stored values are copied into the controls after the base load.
			TaskRecord task = base.TypedInformationForm();
			txtName.Text = task.Name;
			txtPriority.Text = task.PriorityText;
			txtProjectId.Text = task.ProjectName;
			chkFocus.Checked = task.Focus;
			txtLeadTime.Text = task.LeadTime >= 0 ? task.LeadTime.ToString() : string.Empty;
			dtpTargetStart.SetDate(task.TargetStartDate, task.HasTargetStartDate);
			dtpTargetEnd.SetDate(task.TargetEndDate, task.HasTargetEndDate);
			dtpDeferUntil.SetDate(task.DeferredDate, task.HasDeferredDate);
			_dueOn = task.Deadline;
			dtpDue.SetDate(_dueOn, ScheduleRecordBase.HasDate(_dueOn));
			txtPercAssignment.Text = task.GetPercentAssignmentText (false);
			cbDeadlineLeadSource.SelectMatchingItem(task.DeadlineLeadTimeSource, 0);
			chkSetReminder.Checked = task.ReminderSet;
			// The reminder flag is taken from the task so the checkbox handler starts from the
			// stored state.
			_fUserChangingReminder = task.ReminderSetUO;
			DateTime rd = task.ReminderDateTime;
			// When no reminder date is set, the date control is shown as unset and the time falls
			// back to the document's default reminder time.
			if (ScheduleRecordBase.HasDate(rd))
			{
				dtpReminderDate.SetDate(rd, true);
				dtpReminderTime.SetTime (rd);
			}
			else
			{
				dtpReminderDate.SetDate(rd, false);
				dtpReminderTime.SetTime (CurrentDocument().GetDefaultReminderTime());
			}
			txtPercCompleted.Text = task.PercentCompleted.ToString();
			ParseTaskChoices(task.RolesAssigned);
			_projectId = task.ProjectId;
			chkPrivate.Checked = task.Sensitivity == TaskSensitivity.Private;
			cbStatus.SelectMatchingItem(task.Status, 0);
			TaskScheduleStatus sched = task.ScheduleStatus;
			// The color is reset to black before the text changes, then set from the schedule
			// status.
			m_label20.ForeColor = Color.Black;
			m_label20.Text = task.ScheduleStatusText;
			m_label20.ForeColor = TaskRecord.GetScheduleColor(sched, CurrentDocument());
			if (task.ParentTask != null)
				m_label11.Text = task.ParentTask.Name;
			else
				m_label11.Text = StringDecoder.Decode("ᒷᓘᓗᓎ");
			m_txtBusyHrsPerDay.Text = task.BusinessHrsPerDay.ToString ();
			ntcNotes.SetRtfText(task.Notes);
			txtKeywords.Text = task.Keywords;
			txtPlace.Text = task.Place;

			// For summary tasks the target dates and percent completed are made read-only in this
			// form.
			if (task.IsSummary)
			{
				dtpTargetEnd.ReadOnly = true;
				dtpTargetStart.ReadOnly = true;
				txtPercCompleted.ReadOnly = true;
			}
		}

		/// <summary>
		/// Writes the controls back into the task (the mirror of LoadData).
		/// </summary>
		protected override void SaveData()
		{
			base.SaveData ();
			TaskRecord task = base.TypedInformationForm();
			task.Name = txtName.Text;
			task.PriorityText = txtPriority.Text;
			task.Focus = chkFocus.Checked;
			// An empty box is no lead time (-1).
			int leadTime;
			if (txtLeadTime.Text.Trim().Length == 0)
				task.LeadTime = -1;
			else if (int.TryParse(txtLeadTime.Text, out leadTime))
				task.LeadTime = leadTime;
			if (!task.IsSummary)
			{
				task.TargetStartDate = dtpTargetStart.GetDate(DataRecord.MinDateTime);
				task.TargetEndDate = dtpTargetEnd.GetDate(DataRecord.MinDateTime);
				int percentCompleted;
				if (int.TryParse(txtPercCompleted.Text, out percentCompleted))
					task.PercentCompleted = Math.Max(0, Math.Min(100, percentCompleted));
			}
			task.DeferredDate = dtpDeferUntil.GetDate(DataRecord.MinDateTime);
			task.Deadline = dtpDue.GetDate(DataRecord.MinDateTime);
			if (cbDeadlineLeadSource.HasSelectedItem())
				task.DeadlineLeadTimeSource = (DeadlineLeadTimeSource)cbDeadlineLeadSource.GetSelectedValue();
			task.ReminderSet = chkSetReminder.Checked;
			task.ReminderSetUO = _fUserChangingReminder;
			// The reminder is the date of the date box at the time of the time box.
			DateTime reminderDate = dtpReminderDate.GetDate(DataRecord.MinDateTime);
			task.ReminderDateTime = ScheduleRecordBase.HasDate(reminderDate)
				? reminderDate.Date + dtpReminderTime.ReactivateValueListOwner().TimeOfDay
				: DataRecord.MinDateTime;
			// Only the private flag is edited here; a personal task stays personal while the box is clear.
			if (chkPrivate.Checked)
				task.Sensitivity = TaskSensitivity.Private;
			else if (task.Sensitivity == TaskSensitivity.Private)
				task.Sensitivity = TaskSensitivity.Normal;
			if (cbStatus.HasSelectedItem())
				task.Status = (TaskStatus)cbStatus.GetSelectedValue();
			task.Notes = ntcNotes.GetRtfText();
			task.Keywords = txtKeywords.Text;
			task.Place = txtPlace.Text;
		}

        /// <summary>
		/// Function to validate the task fields on this form.
		/// </summary>
		/// <returns>True or False depending on the edit field information.</returns>
		protected override bool ValidateData()
		{
            if (!base.ValidateData())
                return false;
            // A reminder time that does not parse blocks saving instead of failing half way through SaveData.
            if (ScheduleRecordBase.HasDate(dtpReminderDate.GetDate(DataRecord.MinDateTime)) && !dtpReminderTime.ExitEditModeIfActive())
            {
                AppInfo.ShowMessage(StringDecoder.Decode("ᒲᓗᓟᓊᓕᓒᓍᒉᓝᓒᓖᓎᒉᓟᓊᓕᓞᓎ"), StringDecoder.Decode("ᒽᓒᓖᓎᒉᒿᓊᓕᓞᓎ"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtpReminderTime.Focus();
                return false;
            }
            return true;
        }

		/// <summary>
		/// Releases the components of this form.
		/// </summary>
		/// <param name="disposing">True if managed resources should be released.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
            {
				components.Dispose();
            }
			base.Dispose(disposing);
		}

        #endregion overrides

		#region props

		/// <summary>
		/// Gets the name that is in the name textbox.
		/// </summary>
		/// <returns>
		/// String which represents the name of the Task.
		/// </returns>
		public new string DetailSyncEnabled()
		{
		    return txtName.Text;
		}

        /// <summary>
        /// Gets the status that is in the status combo.
        /// </summary>
        /// <returns>
        /// The current status for this task.
        /// </returns>
        public TaskStatus CurrentRecordId()
        {
            // When the form has no task record, NotStarted is returned.
            TaskStatus status = TaskStatus.NotStarted;
            if (base.TypedInformationForm() != null)
            {
                status = base.TypedInformationForm().Status;
                // A selection in the combo takes precedence over the task's stored status.
                if (cbStatus.SelectedItem != null)
                    status = (TaskStatus) cbStatus.GetSelectedValue();
            }
            return status;
        }

		/// <summary>
		/// Shows the project team roles the task's resources fill as the tool tip of the
		/// assignment box.
		/// </summary>
		private void ParseTaskChoices(string roles)
		{
			if (rolesToolTip == null)
				rolesToolTip = new ToolTip(components);
			rolesToolTip.SetToolTip(txtPercAssignment, roles);
		}

		private ToolTip rolesToolTip;

		#endregion props

		#region handlers

		private void cmbKeywords_Validating(object sender,
		                                    EventArgs e)
		{
			txtKeywords.Text = CurrentDocument().ValidateKeywords (txtKeywords.Text);
		}

		private void chkSetReminder_CheckedChanged(object sender,
		                                           EventArgs e)
		{
		    // The flag is updated only while base.DetailSyncEnabled() is false. Turning the
		    // reminder off sets it to true, and turning it on sets it to false.
		    if (!IsDataUpdating)
		    {
                if (!chkSetReminder.Checked)        //Task is turning OFF its reminder
                {
                    _fUserChangingReminder = true;
                }
                else                                //ON
                {
                    _fUserChangingReminder = false;
                }
		    }

			// The reminder date and time controls are enabled only while the checkbox is checked,
			// on every change.
			bool enable = chkSetReminder.Checked;
			dtpReminderDate.Enabled = enable;
			dtpReminderTime.Enabled = enable;
		}

        #endregion handlers
    }
