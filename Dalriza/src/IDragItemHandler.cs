/*
 * Contract for dragging an item. The sequence is prepare, start (both returning bool), move, end
 * with a moved flag, and a no-drag outcome, plus key handling while a drag runs.
 */
using System.Drawing;
using System.Windows.Forms;

public interface IDragItemHandler {
    bool PrepareForDragItem(IElementInteraction item, ref ControllerMouseEvent state, bool bMouseDrag);
    bool OnDragItemStart(Point startPoint, bool bMouseDrag);
    void OnDragItemMove(Point point, bool bMouseDrag);
    void OnDragItemEnd(Point point, bool bMouseDrag, bool dragMoved);
    void NoDragPerformed();
    void DragKeyDown(KeyEventArgs e);
    void DragKeyUp(KeyEventArgs e);
}
