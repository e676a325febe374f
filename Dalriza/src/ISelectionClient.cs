/*
 * Contract that answers selection queries and changes selection for items. It covers hit testing
 * with a fallback item, checks for whether selection may change or items can join the current one,
 * a maximum-count check, and item translation.
 */
using System.Drawing;

public interface ISelectionClient {
    bool HasSelection { get; }
    bool IsItemSelected(IElementInteraction item);
    System.Collections.ArrayList GetSelectedItems();
    bool IsItemSelectableWithCurrentSelection(IElementInteraction item);
    IElementInteraction SelectItemHitTest(Point hitLoc, IElementInteraction fallbackItem);
    /// <summary>
    /// mayHaveObstructedSelection is passed by ref, so an implementation can report it alongside
    /// the bool result.
    /// </summary>
    bool CanChangeSelection(ref bool mayHaveObstructedSelection);
    bool SelectItem(IElementInteraction item, bool bHavePriorMultiSelection);
    bool UnselectItem(IElementInteraction item, bool bHaveRemainingSelection);
    bool IsMaxSelectedItemsExceeded(IElementInteraction item);
    IElementInteraction TranslateItem(IElementInteraction item);
}
