/*
 * View container that can also save and restore its layout as a ContainerRecord.
 */
using System.Windows.Forms;

public interface IContainerLayout : IViewContainer
{
    object ModelViewContainerId {get;}
    ContainerRecord GetContainerLayoutData();
    void RestoreLayout(ContainerRecord layout_data);
}
