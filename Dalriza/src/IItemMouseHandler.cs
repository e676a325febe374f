/*
 * Contract notified when the mouse enters, leaves or moves over an item.
 */
using System.Drawing;

public interface IItemMouseHandler {
    void MouseEnterItem(IElementInteraction item);
    void MouseLeaveItem(IElementInteraction item);
    void MouseOverItem(IElementInteraction item, Point point);
}
