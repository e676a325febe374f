/*
 * Contract to capture an opaque navigation memento and later navigate back to one.
 */
using System.Windows.Forms;

public interface INavigationMemento
{
    object GetViewNavigationMemento();
    void NavigateToViewMemento(object memento);
}
