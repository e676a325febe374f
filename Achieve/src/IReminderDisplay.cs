/// <summary>
/// A single method that shows reminder tasks and is given only the sender.
/// </summary>
public interface IReminderDisplay
{

    void DisplayReminderTasks(object sender);
}
