/// <summary>
/// Contract to read the active item and to ask for another item to become active, with a bool
/// result.
/// </summary>
public interface IActiveItemTracker {
    IElementInteraction GetActiveItem();
    bool ActivateItem(IElementInteraction item);
}
