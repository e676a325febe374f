using System;
using System.Collections;
using System.Data;

using Dalriza.Record;

#region ReminderManager
/// <summary>
/// Manages the reminders for the entire business manager.
/// </summary>
public partial class ReminderManager : IDisposable
{
	#region Members

	private DocumentModel		_manager;
	private ReminderService				_service;
	private Hashtable						_remindersTable;
	private bool							_ignoreListChange;
	private bool							_reminderChanged;

	#endregion

	#region Constructor

	/// <summary>
	/// Watches the document's metrics and registers their reminders with a reminder service.
	/// </summary>
	public ReminderManager (DocumentModel manager)
	{
		_manager = manager;
		_remindersTable = new Hashtable ();
		_service = new ReminderService ();
		_service.ReminderExpired += new ReminderExpiredHandler (_service_ReminderExpired);
		_manager.Database.Metrics.RecordChanged += new RecordChangeHandler (_manager_RecordChanged);
		// A change of an appointment reloads the reminders (UpdateReminders), appointments' included.
		_manager.Database.Appointments.RecordChanged += new RecordChangeHandler (_manager_RecordChanged);
		_manager.Database.Tasks.RecordChanged += new RecordChangeHandler (_manager_RecordChanged);
	}

	/// <summary>
	/// The service that times the registered reminders.
	/// </summary>
	public ReminderService Service
	{
		get
		{
			return _service;
		}
	}
	#endregion

	#region Destructor

	/// <summary>
	/// Disposes resources on destruction of a ReminderManager.
	/// </summary>
	~ReminderManager ()
	{
		Dispose (false);
	}
	#endregion

	#region Methods

	/// <summary>
	/// Shows the floating Reminders window.
	/// </summary>
	public virtual void ShowRemindersWindow ()
	{
		AddExpiredReminders (_manager.FindRemindersWindow (true));
		_manager.ShowWindow (false, true, true);
	}


	/// <summary>
	/// Updates all of the reminders loaded from the data source.
	/// </summary>
	public virtual void RefreshReminders ()
	{
		ClearRemindersFromManager ();
		RecordSelectCriteria sc = new RecordSelectCriteria (true);
		// Only records whose reminder filter equals true are loaded; the existing registrations
		// were already cleared, so each reminder is registered at most once after a reload.
		sc.AddFilter (StringDecoder.Decode ("ᒱᓊᓜᒻᓎᓖᓒᓗᓍᓎᓛ"), RecordFilterOperator.Equal, true);
		ArrayList list = _manager.Database.Metrics.SelectBase (sc);
		// A fresh table is filled and swapped in at the end, so records missing from the list drop
		// out of the manager. Existing Reminder objects are still reused through
		// GetOrCreateReminder.
		Hashtable reminders = new Hashtable (_remindersTable.Count);

		foreach (MetricRecord metric in list)
		{
			Reminder reminder = GetOrCreateReminder(metric);
			reminder.Refresh();

			// Expired reminders are not registered again; they are only listed in the window.
			if (!reminder.IsExpired)
			{
				_service.RegisterReminder(reminder);
			}

			// Keyed by RecordId, so a duplicate id keeps only the last reminder.
			reminders[metric.RecordId] = reminder;
		}

		// The appointments with a reminder set are timed the same way.
		foreach (AppointmentRecord appointment in _manager.Database.Appointments.SelectBase (null))
		{
			if (!appointment.HasReminder)
				continue;
			Reminder reminder = (Reminder) _remindersTable [appointment.RecordId];
			if (reminder == null)
				reminder = new Reminder (appointment, this);
			reminder.Refresh ();
			if (!reminder.IsExpired)
				_service.RegisterReminder (reminder);
			reminders[appointment.RecordId] = reminder;
		}

		// So are the tasks with a reminder date set.
		foreach (TaskRecord task in _manager.Database.Tasks.SelectBase (null))
		{
			if (!task.ReminderSet || !task.HasReminderDateTime)
				continue;
			Reminder reminder = (Reminder) _remindersTable [task.RecordId];
			if (reminder == null)
				reminder = new Reminder (task, this);
			reminder.Refresh ();
			if (!reminder.IsExpired)
				_service.RegisterReminder (reminder);
			reminders[task.RecordId] = reminder;
		}

		_remindersTable = reminders;

		// Passing false here means a reload never opens the window; it only updates one that is
		// already open.
		ReminderWindow window = _manager.FindRemindersWindow (false);

		if (window != null)
		{
			AddExpiredReminders (window);
		}
	}


	/// <summary>
	/// Re-registers the reminder, which will cause it to pop up again when the time comes.
	/// </summary>
	/// <param name="reminder">The Reminder to snooze.</param>
	public virtual void Snoozed (Reminder reminder)
	{
		_service.RegisterReminder(reminder);
	}


	/// <summary>
	/// Gets the reminder for the given metric if it exists.
	/// </summary>
	protected virtual Reminder GetReminder (MetricRecord metric)
	{
		return (Reminder) _remindersTable [metric.RecordId];
	}


	/// <summary>
	/// Gets the reminder for the given metric, creating it if it doesn't already exist.
	/// </summary>
	protected virtual Reminder GetOrCreateReminder (MetricRecord metric)
	{
		Reminder reminder = GetReminder (metric);

		if (reminder == null)
		{
			reminder = new Reminder (metric, this);
			_remindersTable [metric.RecordId] = reminder;
		}

		return reminder;
	}


	/// <summary>
	/// Updates the given metric's reminder details.
	/// </summary>
	/// <param name="metric">The metric that has been changed.</param>
	/// <param name="updatetype">The update type for the metric.</param>
	protected virtual void UpdateMetric (MetricRecord metric, DataRowAction updatetype)
	{
		if (updatetype == DataRowAction.Delete)
		{
			Reminder reminder = GetReminder (metric);

			if (reminder != null)
			{
				reminder.IsExpired = false;
				_service.RemoveReminder (reminder);
				_remindersTable.Remove (metric.RecordId);
			}
		}
		else if (updatetype == DataRowAction.Add)
		{
			if (metric.HasReminder)
			{
				Reminder reminder = GetOrCreateReminder (metric);
		
				reminder.Refresh();
				
				if (!reminder.IsExpired)
				{
					_service.RegisterReminder (reminder);
				}
			}
		}
		else if (updatetype == DataRowAction.Change)
		{
			if (metric.HasReminder)
			{
				Reminder reminder = GetOrCreateReminder (metric);
			
				reminder.Refresh();
				
				if (!reminder.IsExpired)
				{
					// Register the reminder for new values.
					_service.RegisterReminder (reminder);
				}
			}
			else
			{
				Reminder reminder = GetReminder (metric);

				if (reminder != null)
				{
					reminder.IsExpired = false;
					_service.RemoveReminder (reminder);
					_remindersTable.Remove (metric.RecordId);
				}
			}
		}
	}


	/// <summary>
	/// Removes all active reminders from the reminder manager.
	/// </summary>
	protected virtual void ClearRemindersFromManager ()
	{
		foreach (Reminder r in _remindersTable.Values)
		{
			_service.RemoveReminder (r);
		}
	}


	/// <summary>
	/// Refreshes the expired reminders in the reminder tree by clearing out all existing reminders
	/// of type Reminder, and adding in the new expired reminders from the reminder manager.
	/// </summary>
	/// <param name="window">The ReminderWindow to refresh.</param>
	protected void AddExpiredReminders (ReminderWindow window)
	{
		// Only entries of type Reminder are cleared, so other kinds of entry in the window stay.
		window.ClearReminders (typeof (Reminder));

		foreach (Reminder	r in _remindersTable.Values)
		{
			if (r.IsExpired)
			{
				window.AddReminder (r);
			}
		}
	}


	#endregion

	#region Event Handlers

	private void _manager_RecordChanged (object sender, RecordChangeArgs e)
	{
		UpdateReminders (e);
	}

	private void _manager_RecordsRefreshed (object sender, EventArgs e)
	{
		RefreshReminders ();
	}

	private void _service_ReminderExpired (object sender, ReminderEventArgs e)
	{
		ArrayList expiredReminders = new ArrayList ();

		foreach (IReminder r in e.Reminders)
		{
			// The event may carry other kinds of reminder; only this manager's Reminder objects
			// are handled.
			if (r is Reminder)
			{
				expiredReminders.Add (r);
			}
		}

		ReminderWindow window;

		if (expiredReminders.Count > 0)
		{
			window = _manager.FindRemindersWindow (true);

			foreach (Reminder r in expiredReminders)
			{
				// The IsExpired check keeps a reminder that is already shown from being added to
				// the window twice.
				if (!r.IsExpired)
				{
					r.IsExpired = true;
					window.AddReminder (r);
				}
			}

			_manager.ShowWindow (true, true, true);
		}
	}

	private void _manager_BusinessManagerStateChange(object sender, EventArgs e)
	{
	}

	private void _manager_StateIsIdle(object sender, EventArgs e)
	{
		// The flag is reset before the refresh, so a change that arrives during the refresh sets
		// it again.
		if(_reminderChanged)
		{
			_reminderChanged = false;
			RefreshReminders();
		}
	}
	#endregion

	#region Properties

	/// <summary>
	/// The DocumentModel associated with this manager.
	/// </summary>
	public DocumentModel Host
	{
		get
		{
			return _manager;
		}
	}
	
	#endregion

	#region Protected Methods

	/// <summary>
	/// Updates the reminders for a metric if the metric has one, resets metrics without one.
	/// </summary>
	/// <param name="e">The record change received.</param>
	protected virtual void UpdateReminders (RecordChangeArgs e)
	{
		if (_ignoreListChange)
			return;

        // We don't want the entire application slowed down because the
        // reminder manager is refreshing its content.  Let's just do that
        // in the background.
        if (this._manager != null && this._manager.IsSaving)
        {
            // Changes made while saving are not applied one by one; a full reload runs on the next
            // idle state instead.
            _reminderChanged = true;
            return;
        }

		if (e.GetAction() == DataRowAction.Delete || e.GetAction() == DataRowAction.Change || e.GetAction() == DataRowAction.Add)
		{
			if (e.GetRecord() is MetricRecord)
			{
				UpdateMetric ((MetricRecord) e.GetRecord(), e.GetAction());
			}
			else
			{
				// Any record that is not a MetricRecord forces a full reload, because its effect on
				// reminders is not tracked.
				RefreshReminders ();					
			}
		}

		// The open window is redrawn after every change that was not skipped, even if no reminder
		// changed.
		ReminderWindow window = _manager.FindRemindersWindow (false);

		if (window != null)
		{
			window.RefreshReminders ();
		}
	}
	#endregion

	#region IDisposable Members

	/// <summary>
	/// Disposes resources for this object.
	/// </summary>
	protected virtual void Dispose (bool disposing)
	{
		if (disposing && _service != null)
		{
			_manager.Database.Metrics.RecordChanged -= new RecordChangeHandler (_manager_RecordChanged);
			_manager.Database.Appointments.RecordChanged -= new RecordChangeHandler (_manager_RecordChanged);
			_manager.Database.Tasks.RecordChanged -= new RecordChangeHandler (_manager_RecordChanged);
			_service.ReminderExpired -= new ReminderExpiredHandler (_service_ReminderExpired);
			_service.Dispose ();
			_service = null;
		}
	}

	public void Dispose ()
	{
		Dispose (true);
		GC.SuppressFinalize (this);
	}
	#endregion
}
#endregion
