/// <summary>
/// Contract with two read-only flags: whether a drag can be cancelled, and whether the right button
/// can start one.
/// </summary>
public interface IDragOptions {
    bool IsDragCancellable { get; }
    bool IsRightButtonDraggable { get; }
}
