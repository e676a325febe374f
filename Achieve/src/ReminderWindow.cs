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
	private NumericUpDown snoozeMinutesBox;
	private Button snoozeButton;
	private Button dismissButton;
	private Button openButton;
	private Button viewTasksButton;
	private IModel model;

	public ReminderWindow(IModel model)
	{
		this.model = model;
		reminderList = new ListBox();
		reminderList.Dock = DockStyle.Fill;
		reminderList.DoubleClick += new EventHandler(OnOpenClick);
		FlowLayoutPanel buttons = new FlowLayoutPanel();
		buttons.Dock = DockStyle.Bottom;
		buttons.AutoSize = true;
		dismissButton = new Button();
		dismissButton.Text = "Dismiss";
		dismissButton.Click += new EventHandler(OnDismissClick);
		snoozeButton = new Button();
		snoozeButton.Text = "Snooze";
		snoozeButton.Click += new EventHandler(OnSnoozeClick);
		openButton = new Button();
		openButton.Text = "Open Item";
		openButton.Click += new EventHandler(OnOpenClick);
		viewTasksButton = new Button();
		viewTasksButton.Text = "View Tasks";
		viewTasksButton.Click += new EventHandler(OnViewTasksClick);
		snoozeMinutesBox = new NumericUpDown();
		snoozeMinutesBox.Minimum = 1;
		snoozeMinutesBox.Maximum = 1440;
		snoozeMinutesBox.Value = 5;
		buttons.Controls.Add(dismissButton);
		buttons.Controls.Add(snoozeButton);
		buttons.Controls.Add(snoozeMinutesBox);
		buttons.Controls.Add(openButton);
		buttons.Controls.Add(viewTasksButton);
		Controls.Add(reminderList);
		Controls.Add(buttons);
		Text = "Reminders";
	}

	/// <summary>
	/// The selected reminder is closed for this time (its item moves on to its next reminder) and
	/// taken off the list.
	/// </summary>
	private void OnDismissClick(object sender, EventArgs e)
	{
		IReminder reminder = SelectedReminder;
		if (reminder == null)
			return;
		reminder.Dismiss(false);
		reminders.Remove(reminder);
		RefreshReminders();
	}

	/// <summary>
	/// The selected reminder comes due again after the minutes in the box and leaves the list
	/// until then.
	/// </summary>
	private void OnSnoozeClick(object sender, EventArgs e)
	{
		IReminder reminder = SelectedReminder;
		if (reminder == null)
			return;
		reminder.Snooze((int)snoozeMinutesBox.Value);
		reminders.Remove(reminder);
		RefreshReminders();
	}

	/// <summary>
	/// Opens the item the selected reminder reminds of in its information form.
	/// </summary>
	private void OnOpenClick(object sender, EventArgs e)
	{
		IReminder reminder = SelectedReminder;
		if (reminder != null)
			reminder.OpenItem(model);
	}

	/// <summary>
	/// Shows the tasks of the selected reminder's project in the task view of the document's main
	/// window (its IReminderDisplay).
	/// </summary>
	private void OnViewTasksClick(object sender, EventArgs e)
	{
		IReminder reminder = SelectedReminder;
		if (reminder == null || !reminder.HasAssociatedProject)
			return;
		IReminderDisplay display = null;
		foreach (Form form in Application.OpenForms)
			if (form is IReminderDisplay && ((DocumentMainForm)form).GetModel() == model)
				display = (IReminderDisplay)form;
		if (display != null)
			display.DisplayReminderTasks(reminder.ProjectId);
	}

	private IReminder SelectedReminder
	{
		get
		{
			int index = reminderList.SelectedIndex;
			return index >= 0 && index < reminders.Count ? (IReminder)reminders[index] : null;
		}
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
