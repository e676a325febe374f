/*
 * Contract for a container that wraps a Control, can be activated, raises view activation events
 * and links to a parent container.
 */
using System.Windows.Forms;

public interface IViewContainer
{
    System.Windows.Forms.Control Control { get; }
    void ActivateViewContainer();
    event ViewEventHandler ViewActivated;
    event ViewEventHandler ViewDeactivated;
    IViewContainer ParentViewContainer { get; set; }
    IView ActiveView { get; }
}
