/*
 * Contract for the surface a controller works against. It supplies hit testing, lists of all,
 * mouse and keyboard controllers, selection clearing, a mouse-up relay, the underlying Control and
 * client-to-logical point conversion.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

public interface IControllerClient {
    IElementInteraction HitTest(Point point);
    bool PerformHitTest(ref ControllerMouseEvent state);
    ArrayList GetAllControllers();
    ArrayList GetMouseControllers(IElementInteraction item, ref ControllerMouseEvent state);
    ArrayList GetKeyboardControllers();

    void ClearSelection();

    void OnMouseUp(ref ControllerMouseEvent state);

    Control GetControl();

    Point ConvertClientToLogical(Point clientPoint);
}
