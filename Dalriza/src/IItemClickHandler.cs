/*
 * Contract handling a click and a double click on an item at a client point.
 */
using System.Drawing;

public interface IItemClickHandler {
    void ItemClicked(IElementInteraction item, Point clientLocation, bool isDragging);
    void ItemDoubleClicked(IElementInteraction item, Point hitLoc, bool isMouseDrag);
}
