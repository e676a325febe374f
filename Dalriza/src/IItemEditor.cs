/*
 * Contract for in-place editing. It decides whether an item should be edited for a given reason
 * and returns the edit Control. It then exits with a bool result, cancels or clears the edit for
 * that item and Control.
 */
using System.Windows.Forms;

public interface IItemEditor {
    bool ShouldEditItem(IElementInteraction item, Dalriza.Controller.EnterEditModeReason reason);

    Control EditItem(IElementInteraction item);

    bool ExitEditMode(IElementInteraction item, System.Windows.Forms.Control editControl);

    void CancelEdit(IElementInteraction item, Control editControl);

    void ClearEdit(IElementInteraction item, Control editControl);
}
