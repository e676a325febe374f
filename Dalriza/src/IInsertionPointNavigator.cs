/*
 * Contract for moving a text-like insertion position. It looks up a position from a point, keeps a
 * current and a pivot position, and computes moves in eight directions. It can select or unselect
 * the range between positions and bracket a drag started from a position. The move methods mirror
 * IActiveItemNavigator but work on positions instead of items.
 */
using System.Drawing;

public interface IInsertionPointNavigator {
    IInsertionPosition GetInsertionPosition(Point hitLoc, bool forFeedback);
    IInsertionPosition GetCurrentInsertionPosition();
    /// <summary>
    /// One overload carries a forFeedback flag, matching GetInsertionPosition, and the other omits
    /// it.
    /// </summary>
    void SetCurrentInsertionPosition(IInsertionPosition insertionPosition, bool forFeedback);
    void SetCurrentInsertionPosition(IInsertionPosition insertionPosition);
    void SetPivotInsertionPosition(IInsertionPosition insertionPosition);
    IInsertionPosition GetPivotInsertionPosition();

    /// <summary>
    /// Each move receives a position and returns a position instead of changing the current one
    /// itself.
    /// </summary>
    IInsertionPosition MoveInsertionPositionUp(IInsertionPosition insertionPosition, bool extendSelection, bool moveByPage);
    IInsertionPosition MoveInsertionPositionDown(IInsertionPosition insertionPosition, bool extendSelection, bool moveByPage);
    IInsertionPosition MoveInsertionPositionLeft(IInsertionPosition insertionPosition, bool extendSelection, bool moveByPage);
    IInsertionPosition MoveInsertionPositionRight(IInsertionPosition insertionPosition, bool extendSelection, bool moveByPage);
    IInsertionPosition MoveInsertionPositionPageUp(IInsertionPosition insertionPosition, bool extendSelection, bool moveByPage);
    IInsertionPosition MoveInsertionPositionPageDown(IInsertionPosition insertionPosition, bool extendSelection, bool moveByPage);
    IInsertionPosition MoveInsertionPositionHome(IInsertionPosition insertionPosition, bool extendSelection, bool moveByPage);
    IInsertionPosition MoveInsertionPositionEnd(IInsertionPosition insertionPosition, bool extendSelection, bool moveByPage);
    /// <summary>
    /// Select and unselect take the same arguments: start, end and pivot positions plus drag and
    /// deselect-others flags.
    /// </summary>
    bool SelectPositionRange(
        IInsertionPosition fromPosition, IInsertionPosition toPosition, IInsertionPosition pivotPosition,
        bool isMouseDrag, bool deselectOthers);
    bool UnselectPositionRange(
        IInsertionPosition fromPosition, IInsertionPosition toPosition,
        IInsertionPosition pivotPosition, bool isMouseDrag, bool deselectOthers);

    /// <summary>
    /// Drag start returns a bool, and completion takes and returns nothing.
    /// </summary>
    bool InsertionPositionDragStarted();
    void InsertionPositionDragCompleted();
}
