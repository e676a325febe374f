using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// The floating window that lists the reminders that have come due.
/// </summary>
public class ReminderWindow : Form
{
	private ListBox reminderList;
	private ArrayList reminders = new ArrayList();

	public ReminderWindow()
	{
		reminderList = new ListBox();
		reminderList.Dock = DockStyle.Fill;
		Controls.Add(reminderList);
	}

	public void AddReminder(IReminder reminder)
	{
		if (!reminders.Contains(reminder))
		{
			reminders.Add(reminder);
			RefreshReminders();
		}
	}

	/// <summary>
	/// Takes the reminders of the given kind off the list.
	/// </summary>
	public void ClearReminders(Type reminderType)
	{
		for (int i = reminders.Count - 1; i >= 0; i--)
		{
			if (reminderType.IsInstanceOfType(reminders[i]))
				reminders.RemoveAt(i);
		}
		RefreshReminders();
	}

	/// <summary>
	/// Lists the reminders again, the earliest first, with their texts as they are now.
	/// </summary>
	public void RefreshReminders()
	{
		reminders.Sort();
		reminderList.BeginUpdate();
		reminderList.Items.Clear();
		foreach (IReminder reminder in reminders)
			reminderList.Items.Add(reminder.DisplayText + "\t" + reminder.DueInText);
		reminderList.EndUpdate();
	}

	public ArrayList Reminders
	{
		get { return reminders; }
	}
}
