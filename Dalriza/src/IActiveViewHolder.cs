/*
 * Contract exposing the current IView as a read-only property, with a separate setter method.
 */
using System.Windows.Forms;

public interface IActiveViewHolder
{
    IView ActiveView { get; }
    void SetActiveView(IView view);
}
