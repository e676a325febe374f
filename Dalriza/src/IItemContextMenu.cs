/*
 * Contract for item context menus from mouse or keyboard, plus the end of a context drag.
 */
using System.Drawing;

public interface IItemContextMenu {
    void ShowContextMenu(Point point, IElementInteraction item, object targetMemento);
    void ShowKeyboardContextMenu();
    void ContextDragEnd(Point p, bool cancelled);
}
