/*
 * Contract for rubber-band selection: select a rectangle, then start, move and end a region drag,
 * with end taking a cancel flag.
 */
using System.Drawing;
using System.Windows.Forms;

public interface IDragSelectionRegion {
    bool SelectRangeRegion(Rectangle sel, bool isMouseDrag);
    bool OnDragSelectionRegionStart(Point startPoint, Point dragPoint);
    void OnDragSelectionRegionMove(Point dragPoint);
    void OnDragSelectionRegionEnd(bool cancelDrag);
}
