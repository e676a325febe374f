using System;

/// <summary>
/// An entry that can be put in a reminder list.
/// </summary>
public interface IReminder: IReminderTiming, IComparable
{
	/// <summary>
	/// Matches against another timing rather than by reference. This lets a reminder be found again
	/// from its timing data.
	/// </summary>
	bool Matches(IReminderTiming reminderDescriptor);
	bool IsDue { get; }
	bool IsExpired { get; }
	/// <summary>
	/// Check this flag before reading ReminderWavFileName.
	/// </summary>
	bool HasReminderWavFileName { get; }
	string ReminderWavFileName { get; }

	/// <summary>
	/// The descriptive text for the remindable item.
	/// </summary>
	string DisplayText { get; }

	/// <summary>
	/// A countdown of the time remaining for when this reminder will become due.
	/// </summary>
	string DueInText { get; }

	/// <summary>
	/// The due date and reminder time status as a piece of formatted text.
	/// </summary>
	string ReminderInfoText { get; }

	/// <summary>
	/// ProjectId only has meaning when HasAssociatedProject is true.
	/// </summary>
	bool HasAssociatedProject { get; }
	object ProjectId { get; }

	/// <summary>
	/// The snooze delay is given in minutes.
	/// </summary>
	void Snooze(int minutes);

	/// <summary>
	/// Display the item associated with this remindable item.
	/// </summary>
	/// <param name="model"></param>
	void OpenItem(IModel model);

	/// <summary>
	/// The flag passed here is exposed again by DismissOnViewTasks.
	/// </summary>
	void Dismiss(bool dismissOnViewTasks);
	bool DismissOnViewTasks { get; }
}
