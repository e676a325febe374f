/*
 * Contract returning the view manager layout as a FormLayout.
 */
using Dalriza.Common;

public interface IViewManagerLayoutProvider
{

    FormLayout GetViewManagerLayout();
}
