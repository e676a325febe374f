/// <summary>
/// Six capability flags plus Matches, which compares this interaction with another.
/// </summary>
public interface IElementInteraction
{
	bool IsSelectable { get; }
	bool IsActivatable { get; }
	bool IsDraggable { get; }
	bool IsEditable { get; }
	bool IsClickable { get; }
	bool IsDoubleClickable { get; }
	bool Matches(IElementInteraction other);
}
