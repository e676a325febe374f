/// <summary>
/// The view-independent data that relates a reminder with the
/// model element that it is related to.
/// </summary>
public interface IReminderTiming
{
	/// <summary>
	/// TRUE here means that the reminder should appear if and when time is up.
	/// </summary>
	bool IsReminderActive { get; }

	/// <summary>
	/// The point at which an active reminder should appear. It is separate from DueDateTime.
	/// </summary>
	System.DateTime ReminderTime { get; }

	System.DateTime DueDateTime { get; }
}
