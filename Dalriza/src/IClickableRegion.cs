/*
 * Contract for a region that hit-tests a point and handles single and double clicks, given the
 * controller client.
 */
using System.Drawing;

public interface IClickableRegion {
    bool IsClickRegion(Point hitLoc, bool isMouseDrag, IControllerClient controllerClient);
    void ItemClicked(Point clientLocation, bool isDragging, IControllerClient controllerClient);
    void ItemDoubleClicked(Point hitLoc, bool isMouseDrag, IControllerClient controllerClient);
}
