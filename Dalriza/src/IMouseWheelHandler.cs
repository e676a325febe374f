/// <summary>
/// Contract that scrolls or zooms by a wheel delta and a minutes-per-click factor.
/// </summary>
public interface IMouseWheelHandler {
    void MouseWheelScroll(int delta, double minutesPerWheelClick);

    void MouseWheelZoom(int delta, double minutesPerWheelClick);
}
