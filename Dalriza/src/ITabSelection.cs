/// <summary>
/// Selection client that adds tab-order navigation: next and previous items, scrolling into view
/// and a selected notification.
/// </summary>
public interface ITabSelection : ISelectionClient {
    IElementInteraction GetNextTabItem(IElementInteraction item);
    IElementInteraction GetPreviousTabItem(IElementInteraction item);
    void ScrollTabItemIntoView(IElementInteraction item);
    void TabItemSelected(IElementInteraction item, bool selectedBy);
}
