/// <summary>
/// A reference to one element that an ElementAction is applied to.
/// </summary>
public class ElementRef
{
}
