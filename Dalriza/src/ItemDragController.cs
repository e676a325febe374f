/*
 * Turns left-button mouse gestures into item drags for a view that implements IDragItemHandler.
 * The base DragController drives the sequence: a mouse-down accepted here leads to PrepareForDrag,
 * then StartDrag, DragMove and EndDrag, or CancelDrag or NoDragPerformed. Each step is forwarded
 * to the drag client along with whether Ctrl is held at that moment.
 */
using System.Drawing;
using System.Windows.Forms;

public class ItemDragController : DragController
{
    public ItemDragController(IDragItemHandler view, bool selectionEnabled, bool controllerEnabled)
        : base(view as IControllerClient)
    {
        mSelectionEnabled = selectionEnabled;
        mControllerEnabled = controllerEnabled;
    }


    /// <summary>
    /// Double-clicks are never claimed. With the controller enabled and no current item, the item
    /// under the pointer is hit-tested and stored. The base handler starts drag tracking only for a
    /// draggable item that is not also selectable while selection is enabled; every other case
    /// returns false.
    /// </summary>
    protected override bool OnLeftMouseButtonDown(ref ControllerMouseEvent state)
    {
        if (state.IsDoubleClick)
        {
            return false;
        }

        IElementInteraction item = CurrentItem;
        if (mControllerEnabled && item == null)
        {
            item = Client.HitTest(state.Point);

            this.SetCurrentControllerItem(item);
        }
        
        if (item != null && item.IsDraggable)
        {
            if (!(item.IsSelectable && mSelectionEnabled))
            {
                return base.OnLeftMouseButtonDown(ref state);
            }
        }

        return false;
    }


    protected override bool PrepareForDrag(ref ControllerMouseEvent state, bool gestureIsValid)
    {
        return this.GetDragKeyClient().PrepareForDragItem(CurrentItem, ref state, gestureIsValid);
    }


    protected override void NoDragPerformed()
    {
        this.GetDragKeyClient().NoDragPerformed();
    }


    protected override bool StartDrag(ref ControllerMouseEvent state)
    {
        // Ctrl is read again at each drag step rather than at mouse-down, so pressing or releasing
        // it mid-drag changes how the client treats the drop.
        Keys keyData = Control.ModifierKeys;
        bool ctrlKey = ((keyData & Keys.Control) != 0);

        return this.GetDragKeyClient().OnDragItemStart(state.Point, ctrlKey);
    }


    protected override void DragMove(ref ControllerMouseEvent state)
    {
        Keys keyData = Control.ModifierKeys;
        bool ctrlKey = ((keyData & Keys.Control) != 0);

        this.GetDragKeyClient().OnDragItemMove(state.Point, ctrlKey);
    }


    protected override void EndDrag(ref ControllerMouseEvent state)
    {
        Keys keyData = Control.ModifierKeys;
        bool ctrlKey = ((keyData & Keys.Control) != 0);

        this.GetDragKeyClient().OnDragItemEnd(state.Point, ctrlKey, false);

        // Tells the caller the gesture ended as a drag rather than a click.
        state.DragPerformed = true;
    }


    protected override void CancelDrag()
    {
        // A cancel has no position, so Point.Empty is sent with the cancel flag set to true and
        // Ctrl reported as released.
        this.GetDragKeyClient().OnDragItemEnd(Point.Empty, false, true);
    }

    /// <summary>
    /// Virtual so a subclass can supply the dragged item from another source.
    /// </summary>
    protected virtual IElementInteraction CurrentItem
    {
        get { return this.CurrentItem2; }
    }

    private bool mSelectionEnabled = true;
    private bool mControllerEnabled = true;
}
