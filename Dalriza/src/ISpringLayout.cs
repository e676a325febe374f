/// <summary>
/// Contract that moves a layout to a new target position.
/// </summary>
public interface ISpringLayout {
    void Spring(int newTargetPosition);
}
