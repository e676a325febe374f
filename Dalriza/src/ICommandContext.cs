/// <summary>
/// Contract supplying a long identifier for a command context.
/// </summary>
public interface ICommandContext {
    long GetCommandContextId();
}
