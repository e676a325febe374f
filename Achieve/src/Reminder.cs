using System;

/// <summary>
/// The reminder of a metric with a reminder set: it comes due at the metric's next reminder
/// time, can be snoozed (then it comes due again that many minutes later) and dismissed.
/// </summary>
public class Reminder : IReminder
{
	private MetricRecord metric;
	private AppointmentRecord appointment;
	private TaskRecord task;
	private ReminderManager manager;
	private DateTime dueDateTime;
	private DateTime reminderTime;
	private bool isActive;
	private bool isExpired;
	private bool dismissOnViewTasks;

	public Reminder(MetricRecord metric, ReminderManager manager)
	{
		this.metric = metric;
		this.manager = manager;
		Refresh();
	}

	/// <summary>
	/// The reminder of an appointment with a reminder set: it comes due the appointment's reminder
	/// minutes before its start (a series': before its next occurrence).
	/// </summary>
	public Reminder(AppointmentRecord appointment, ReminderManager manager)
	{
		this.appointment = appointment;
		this.manager = manager;
		Refresh();
	}

	/// <summary>
	/// The reminder of a task with a reminder set: it comes due at the task's reminder date and time.
	/// </summary>
	public Reminder(TaskRecord task, ReminderManager manager)
	{
		this.task = task;
		this.manager = manager;
		Refresh();
	}

	/// <summary>
	/// Takes the reminder time over from the metric (or appointment) again; a snooze stays while the due time is the same.
	/// </summary>
	public void Refresh()
	{
		if (appointment != null)
		{
			// A series reminds of its next occurrence after the one last dismissed; a dismissed
			// occurrence (or appointment) reminds no more.
			DateTime start = appointment.StartDateTime;
			DateTime next = appointment.LastExpiredReminder.Date;
			RecurrenceOccurrence recurrence = appointment.IsRecurring ? appointment.RecurrenceRecord : null;
			if (recurrence != null && recurrence.HasNextDate(appointment.HasLastExpiredReminder, ref next, DateTime.Today))
				start = next.Date + start.TimeOfDay;
			isActive = appointment.HasReminder && !(appointment.HasLastExpiredReminder && appointment.LastExpiredReminder >= start);
			SetDue(start.AddMinutes(-appointment.ReminderTime));
			return;
		}
		if (task != null)
		{
			isActive = task.ReminderSet;
			SetDue(task.ReminderDateTime);
			return;
		}
		isActive = metric.HasReminder;
		SetDue(metric.GetReminderTime());
	}

	private void SetDue(DateTime due)
	{
		if (due != dueDateTime || reminderTime < due)
			reminderTime = due;
		dueDateTime = due;
	}

	public bool Matches(IReminderTiming reminderDescriptor)
	{
		return reminderDescriptor != null
			&& reminderDescriptor.IsReminderActive == IsReminderActive
			&& reminderDescriptor.ReminderTime == ReminderTime
			&& reminderDescriptor.DueDateTime == DueDateTime;
	}

	public int CompareTo(object obj)
	{
		IReminderTiming other = obj as IReminderTiming;
		if (other == null)
			return 1;
		return ReminderTime.CompareTo(other.ReminderTime);
	}

	/// <summary>
	/// Moves the reminder time to that many minutes from now and times it again.
	/// </summary>
	public void Snooze(int minutes)
	{
		reminderTime = DateTime.Now.AddMinutes(minutes);
		isExpired = false;
		manager.Snoozed(this);
	}

	/// <summary>
	/// Opens the appointment in the appointment form, a metric in the metric form.
	/// </summary>
	public void OpenItem(IModel model)
	{
		if (appointment != null)
			Dalriza.Achieve.MainForm.CommandRoutingHelper.OpenAppointmentForm((DocumentModel)model, appointment);
		else if (task != null)
			ViewFactory.OpenInformationForm((DocumentModel)model, 120, task.TaskId, typeof(TaskRecordForm), false);
		else
			ViewFactory.OpenInformationForm((DocumentModel)model, 250, metric.RecordId, typeof(AppointmentInfoForm), false);
	}

	/// <summary>
	/// Closes this occurrence of the reminder: the metric moves on to its next reminder date.
	/// </summary>
	public void Dismiss(bool dismissOnViewTasks)
	{
		this.dismissOnViewTasks = dismissOnViewTasks;
		isExpired = false;
		if (appointment != null)
		{
			// The occurrence reminded of is kept as the last one dismissed.
			appointment.LastExpiredReminder = dueDateTime.AddMinutes(appointment.ReminderTime);
			Refresh();
			return;
		}
		if (task != null)
		{
			// A task reminds once: dismissed, its reminder is switched off.
			task.ReminderSet = false;
			Refresh();
			return;
		}
		metric.TypedInformationForm();
		Refresh();
	}

	public bool IsReminderActive
	{
		get { return isActive; }
	}

	public DateTime ReminderTime
	{
		get { return reminderTime; }
	}

	public DateTime DueDateTime
	{
		get { return dueDateTime; }
	}

	public bool IsDue
	{
		get { return isActive && reminderTime <= DateTime.Now; }
	}

	public bool IsExpired
	{
		get { return isExpired; }
		set { isExpired = value; }
	}

	public bool HasReminderWavFileName
	{
		get { return false; }
	}

	public string ReminderWavFileName
	{
		get { return string.Empty; }
	}

	public string DisplayText
	{
		get { return appointment != null ? appointment.Subject : task != null ? task.Name : metric.Title; }
	}

	/// <summary>
	/// The time left until the reminder is due, zero once it is.
	/// </summary>
	public string DueInText
	{
		get
		{
			TimeSpan left = dueDateTime - DateTime.Now;
			if (left < TimeSpan.Zero)
				left = TimeSpan.Zero;
			return new TimeDuration(left).FormatWithUnitNameAuto();
		}
	}

	public string ReminderInfoText
	{
		get { return dueDateTime.ToString("g"); }
	}

	public bool HasAssociatedProject
	{
		get { return task != null && DataRecord.IsValidId(task.ProjectId); }
	}

	public object ProjectId
	{
		get { return task != null ? (object)task.ProjectId : null; }
	}

	public bool DismissOnViewTasks
	{
		get { return dismissOnViewTasks; }
	}
}
