/// <summary>
/// Receives a StatusBarController through a setter method rather than through a property.
/// </summary>
public interface IStatusBarConsumer
{
	void SetStatusBarTextManager(StatusBarController manager);
}
