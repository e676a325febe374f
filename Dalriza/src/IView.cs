/*
 * Contract for a view bound to a model. It can be activated and deactivated with matching events,
 * and links to a parent view and a view container.
 */
using System.Windows.Forms;

public interface IView
{
    IModel Model {get; }
    bool IsViewValid {get; }
    void ActivateView();
    event ViewEventHandler ViewActivated;
    void DeactivateView();
    event ViewEventHandler ViewDeactivated;
    IView ParentView { get; set; }
    IViewContainer ViewContainer { get; set; }
}
