using System;
using System.Collections;

public delegate void ReminderExpiredHandler(object sender, ReminderEventArgs e);

/// <summary>
/// The reminders that have come due, passed to the ReminderExpired handlers.
/// </summary>
public class ReminderEventArgs : EventArgs
{
	private ArrayList reminders;

	public ReminderEventArgs(ArrayList reminders)
	{
		this.reminders = reminders;
	}

	public ArrayList Reminders
	{
		get { return reminders; }
	}
}

/// <summary>
/// Times the registered reminders: once a minute (or when CheckReminders is called) the ones whose
/// reminder time has come are taken off the list and reported through ReminderExpired. A
/// reminder registered again (snoozed) is timed again.
/// </summary>
public class ReminderService : IDisposable
{
	private ArrayList reminders = new ArrayList();
	private System.Windows.Forms.Timer timer;

	public event ReminderExpiredHandler ReminderExpired;

	public ReminderService()
	{
		timer = new System.Windows.Forms.Timer();
		timer.Interval = 60000;
		timer.Tick += new EventHandler(OnTimerTick);
		timer.Start();
	}

	public void RegisterReminder(IReminder reminder)
	{
		if (!reminders.Contains(reminder))
			reminders.Add(reminder);
	}

	public void RemoveReminder(IReminder reminder)
	{
		reminders.Remove(reminder);
	}

	/// <summary>
	/// Reports the active reminders whose time is at or before now, and stops timing them.
	/// </summary>
	public void CheckReminders(DateTime now)
	{
		ArrayList due = new ArrayList();
		foreach (IReminder reminder in reminders)
		{
			if (reminder.IsReminderActive && reminder.ReminderTime <= now)
				due.Add(reminder);
		}
		if (due.Count == 0)
			return;
		foreach (IReminder reminder in due)
			reminders.Remove(reminder);
		if (ReminderExpired != null)
			ReminderExpired(this, new ReminderEventArgs(due));
	}

	public ICollection Reminders
	{
		get { return ArrayList.ReadOnly(reminders); }
	}

	private void OnTimerTick(object sender, EventArgs e)
	{
		CheckReminders(DateTime.Now);
	}

	public void Dispose()
	{
		if (timer != null)
		{
			timer.Stop();
			timer.Dispose();
			timer = null;
		}
	}
}
