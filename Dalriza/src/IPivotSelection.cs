/// <summary>
/// Contract holding a pivot item and selecting the range between two items, with a bool result.
/// </summary>
public interface IPivotSelection {
    IElementInteraction GetPivotItem();
    void SetPivotItem(IElementInteraction pivotItem);
    bool SelectRange(IElementInteraction startItem, IElementInteraction endItem, bool isMouseDrag);
}
