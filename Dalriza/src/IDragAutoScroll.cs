/*
 * Contract for scrolling during a drag. It decides from an item and point whether a vertical or
 * horizontal scroll is needed, returns the amount and skip flag through out parameters, and
 * performs the scroll.
 */
using System.Drawing;

public interface IDragAutoScroll {
    void DoDragScrollVertical(int amount, bool allowSkip);
    void DoDragScrollHorizontal(int amount, bool allowSkip);
    bool DoesDragNeedScrollVertical(IElementInteraction item, Point pointPos, out int amount, out bool allowSkip);
    bool DoesDragNeedScrollHorizontal(IElementInteraction item, Point pointPos, out int amount, out bool allowSkip);
    Point AdjustDragScrollPoint(IElementInteraction item, Point point);
}
