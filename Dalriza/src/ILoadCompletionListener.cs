/// <summary>
/// A single callback, OnLoadCompleted, with no arguments and no return value.
/// </summary>
public interface ILoadCompletionListener
{
	void OnLoadCompleted();
}
