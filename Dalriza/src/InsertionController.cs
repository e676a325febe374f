/*
 * Moves an insertion position through an IInsertionPointNavigator client, by keyboard and by
 * left-button click or drag, and keeps a pivot position as the fixed end of a range selection.
 * Keys and clicks ask the client for a new position and make it current. Then they either reset
 * the pivot and clear the selection, or, with Shift, select between the pivot and the new position
 * through SelectionRangeHelper. Dragging reuses DragController's states: StartDrag and the
 * drag-completed calls bracket the drag, and DragMove extends the selection as the pointer moves.
 * An ISelectionClient, when present, can veto changes through CanChangeSelection.
 */
using System.Windows.Forms; 

public class InsertionController : DragController {
    // Member objects.

    private bool myControlToSelect = true;

    // Constructor.
    public InsertionController(IInsertionPointNavigator provider, bool mouseSingleClickSelect, bool controlToSelect) 
        : base(provider as IControllerClient) {
        // The mouseSingleClickSelect argument decides whether a left press can arm a drag at all.
        DragEnabled = mouseSingleClickSelect;
        myControlToSelect = controlToSelect;
    }

    public override bool OnKeyDown(KeyEventArgs e) {
        // The base handles key forwarding and Escape during a drag. If it marked the key handled,
        // this method stops and reports false.
        base.OnKeyDown(e);
        
        if (e.Handled) {
            return false;
        }
        bool handled = false;
        
        // Each navigation key asks the client for a neighbouring position and passes the Ctrl and
        // Shift state. Keys not listed leave handled false, and nothing changes.
        IInsertionPosition oldCurrent = GetInsertionClient().GetCurrentInsertionPosition();
        IInsertionPosition newCurrent = oldCurrent;
        
        switch (e.KeyCode) {

            case Keys.Up:
                newCurrent = GetInsertionClient().MoveInsertionPositionUp(oldCurrent, e.Control, e.Shift);
                handled = true;
                break;

            case Keys.Down:
                newCurrent = GetInsertionClient().MoveInsertionPositionDown(oldCurrent, e.Control, e.Shift);
                handled = true;
                break;

            case Keys.Left:
                newCurrent = GetInsertionClient().MoveInsertionPositionLeft(oldCurrent, e.Control, e.Shift);
                handled = true;
                break;

            case Keys.Right:
                newCurrent = GetInsertionClient().MoveInsertionPositionRight(oldCurrent, e.Control, e.Shift);
                handled = true;
                break;

            case Keys.Prior:
                newCurrent = GetInsertionClient().MoveInsertionPositionPageUp(oldCurrent, e.Control, e.Shift);
                handled = true;
                break;

            case Keys.Next:
                newCurrent = GetInsertionClient().MoveInsertionPositionPageDown(oldCurrent, e.Control, e.Shift);
                handled = true;
                break;

            case Keys.Home:
                newCurrent = GetInsertionClient().MoveInsertionPositionHome(oldCurrent, e.Control, e.Shift);
                handled = true;
                break;

            case Keys.End:
                newCurrent = GetInsertionClient().MoveInsertionPositionEnd(oldCurrent, e.Control, e.Shift);
                handled = true;
                break;
            
            case Keys.Escape:
                // Escape leaves newCurrent equal to oldCurrent. When that position is non-null,
                // the block below sets the same position again and, without Shift, the pivot too,
                // then clears the selection a second time.
                handled = true;
                Client.ClearSelection();
                break;
        }
        // A null new position is still reported as handled, but nothing moves.
        if (handled && newCurrent != null) {
            bool canGetFocus = true;
            bool canChangeSelection = true;
            if (Client is ISelectionClient) {
                canGetFocus = GetSelectionClient().CanChangeSelection(ref canChangeSelection);
            }
            if (canGetFocus) {
                GetInsertionClient().SetCurrentInsertionPosition(newCurrent);
                // Without Shift, the pivot follows the new position and the selection is cleared.
                // With Shift, the pivot stays put and the range is adjusted.
                if (!e.Shift) {
                    GetInsertionClient().SetPivotInsertionPosition(newCurrent);
                    Client.ClearSelection();
                }
                else {
                    SelectionRangeHelper(oldCurrent, newCurrent, e.Control);
                }
            }
        }
        e.Handled = handled;
        return handled;
    }

    protected virtual void SelectionRangeHelper(IInsertionPosition oldCurrent, IInsertionPosition newCurrent, bool controlKey) {

        IInsertionPosition pivot = GetInsertionClient().GetPivotInsertionPosition();
        // The branch choice compares raw CompareTo results for equality. With results of 1, 0 and
        // -1: pivot 5, old 7, new 8 gives 1 and 1, so the range grows. Old 8 to new 7 gives 1, -1
        // and 1, so the range shrinks. Old 6 to new 3 crosses the pivot and takes the last branch.
        // An old position equal to the pivot always extends.
        int oldComparesToPivot = oldCurrent.CompareTo(pivot);
        int newComparesToOld = newCurrent.CompareTo(oldCurrent);
        int newComparesToPivot = newCurrent.CompareTo(pivot);

        if (oldComparesToPivot == newComparesToOld || oldComparesToPivot == 0) {
                    
            // Getting mode farther away from pivot - extend selection
            GetInsertionClient().SelectPositionRange(oldCurrent, newCurrent, pivot, controlKey, true);
        }
        else if (oldComparesToPivot == newComparesToPivot) {
                    
            // Getting closer to pivot - contract selection
            GetInsertionClient().UnselectPositionRange(oldCurrent, newCurrent, pivot, controlKey, false);
        }
        else {

            // Moved across pivot - flip the selection
            GetInsertionClient().UnselectPositionRange(oldCurrent, pivot, pivot, controlKey, false);
            // First clears the side that was selected, then selects from the pivot to the new
            // position on the other side.
            GetInsertionClient().SelectPositionRange(pivot, newCurrent, pivot, controlKey, true);
        }
    }

    protected override bool OnLeftMouseButtonDown(ref ControllerMouseEvent mouse) {
        // If this press was already flagged as a drag, the insertion position is left alone.
        if (mouse.LastCheckDoneDrag) {
            return false;
        }
        bool controlKeyDown = (Control.ModifierKeys & Keys.Control) != 0;
        IInsertionPosition position = GetInsertionClient().GetInsertionPosition(mouse.Point, controlKeyDown);
        bool canGetFocus = true;
        bool canChangeSelection = true;
        bool selectable = false;
        ISelectionClient selectionClient = Client as ISelectionClient;
        if (position != null) {
            if (selectionClient != null && 
                selectionClient.HasSelection) {
                // The selection client is asked only when something is selected. The selectable
                // flag records that it was asked, so the branches below do not ask again.
                canGetFocus = selectionClient.CanChangeSelection(ref canChangeSelection);
                selectable = true;
            }
            if (canGetFocus) {

                if ((Control.ModifierKeys & Keys.Shift) != 0) {

                    // Shift-click - extend selection
                    GetInsertionClient().SetCurrentInsertionPosition(position);
                    IInsertionPosition pivot = GetInsertionClient().GetPivotInsertionPosition();
                    // A Shift-click with no pivot yet makes the clicked position the pivot, so the
                    // next Shift-click has an anchor.
                    if (pivot != null) {
                        if (selectionClient != null && !selectable) {
                            canGetFocus = selectionClient.CanChangeSelection(ref canChangeSelection);
                        }
                        if (canGetFocus) {
                            GetInsertionClient().SelectPositionRange(pivot, position, pivot, controlKeyDown, false);
                        }
                    } else {
                        GetInsertionClient().SetPivotInsertionPosition(position);
                    }
                } else {

                    // Non-shift-click - new selection or add to selection
                    if (myControlToSelect) {
                        // With controlToSelect set, a plain click clears the selection first.
                        // Without it, the old selection stays while current and pivot move.
                        if (selectionClient != null && !selectable) {
                            canGetFocus = selectionClient.CanChangeSelection(ref canChangeSelection);
                        }
                        if (canGetFocus) {
                            Client.ClearSelection();
                        }
                    }
                    if (canGetFocus) {
                        GetInsertionClient().SetCurrentInsertionPosition(position);
                        GetInsertionClient().SetPivotInsertionPosition(position);
                    }
                }
                
                // Handle as a mouse down is necessary
                if (canChangeSelection) {
                    // The press goes on to DragController only when the selection may change.
                    // DragController may then arm a drag and capture the mouse.
                    return base.OnLeftMouseButtonDown(ref mouse);
                }
            }
        }
        return false;
    }
    
    protected override bool PrepareForDrag(ref ControllerMouseEvent mouse, bool controlKeyDown) {
        return true;
    }

    protected override void NoDragPerformed() {
    }

    protected override bool StartDrag(ref ControllerMouseEvent mouse) {
        
        // The client decides whether a drag starts. A false result leaves DragController in
        // MouseButtonDown.
        return GetInsertionClient().InsertionPositionDragStarted();
    }

    protected override void DragMove(ref ControllerMouseEvent mouse) {
        bool controlKeyDown = (Control.ModifierKeys & Keys.Control) != 0;
        IInsertionPosition position = GetInsertionClient().GetInsertionPosition(mouse.Point, controlKeyDown);

        if (position != null) {
            IInsertionPosition oldCurrent = GetInsertionClient().GetCurrentInsertionPosition();
            // During drags the two-argument SetCurrentInsertionPosition is used. The selection
            // changes only when the position actually moved, that is when Matches returns false.
            GetInsertionClient().SetCurrentInsertionPosition(position, false);
            IInsertionPosition pivot = GetInsertionClient().GetPivotInsertionPosition();
            if (pivot != null) {
                if (!oldCurrent.Matches(position)) {
                    SelectionRangeHelper(oldCurrent, position, controlKeyDown);
                }
            } else {
                GetInsertionClient().SetPivotInsertionPosition(position);
            }
        }
    }

    protected override void EndDrag(ref ControllerMouseEvent mouse) {
        // The release point is applied once more before the client hears that the drag is
        // complete. CancelDrag sends the same notice without applying a final point.
        DragMove(ref mouse);
        GetInsertionClient().InsertionPositionDragCompleted();
    }

    protected override void CancelDrag() {
        GetInsertionClient().InsertionPositionDragCompleted();
    }

    public new bool IsLeftButtonDown() {
        // Hides the DragController member of the same name and returns the controlToSelect flag.
        // SetAdaptiveHorizontal below likewise writes that flag rather than the adaptive timer
        // flag.
        return myControlToSelect;
    }

    public new void SetAdaptiveHorizontal(bool value) {
        myControlToSelect = value;
    }
}
