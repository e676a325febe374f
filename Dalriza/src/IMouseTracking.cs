/*
 * Contract notified of mouse enter, leave and movement over a point with its controller client.
 */
using System.Drawing;

public interface IMouseTracking
{
    void OnMouseEnter();
    void OnMouseLeave();
    void OnMouseOver(Point pnt, IControllerClient cc);
}
