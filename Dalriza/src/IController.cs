/*
 * Contract for an input controller that is hooked onto and unhooked from a Control. It receives
 * mouse, wheel, key, double-click, cancel, capture-loss and dispose notifications, and is bound to
 * an IControllerClient.
 */
using System.Windows.Forms;

public interface IController {
    /// <summary>
    /// Mouse-down and the key handlers return a bool, while move, up and leave only take the event
    /// by reference.
    /// </summary>
    bool OnMouseDown(ref ControllerMouseEvent state);

    void OnMouseMove(ref ControllerMouseEvent state);

    void OnMouseUp(ref ControllerMouseEvent state);

    void OnMouseWheel(MouseEventArgs e);

    void OnMouseLeave(ref ControllerMouseEvent state);

    bool OnKeyDown(KeyEventArgs e);

    bool OnKeyUp(KeyEventArgs e);

    void OnDoubleClick();
    void OnCancelMode();
    void OnLostCapture();
    void OnClientDisposed();

    void HookControl(Control control);
    void UnhookControl(Control control);

    IControllerClient ControllerClient { get; set; }
    void SetCurrentControllerItem(IElementInteraction item);

    bool HasCapture  { get; }
}
