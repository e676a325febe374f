using System;
using System.Windows.Forms;

public partial class MainForm2
{
    /// <summary>
    /// Shows a found record in the view that lists records of its kind.
    /// </summary>
    public void SelectFindObject(object findObject, object sender)
    {
        IInformationFormProvider provider = findObject as IInformationFormProvider;
        if (provider == null || !provider.CanDisplayInMainForm)
        {
            return;
        }
        IFindObjectDisplay display = DisplayViewContainer(provider.FindDisplayViewContainerId) as IFindObjectDisplay;
        if (display != null)
        {
            display.ShowFindObject(findObject);
        }
    }

    /// <summary>
    /// Opens a found record's information form from the view that lists records of its kind.
    /// </summary>
    public void OpenFindObject(object findObject, object sender)
    {
        IInformationFormProvider provider = findObject as IInformationFormProvider;
        DataRecord record = findObject as DataRecord;
        if (provider == null || record == null || !provider.CanOpenInformationForm)
        {
            return;
        }
        ViewContainerForm container = DisplayViewContainer(provider.FindDisplayViewContainerId) as ViewContainerForm;
        if (container != null)
        {
            container.ChildView.OpenRecordForm(record, false);
        }
    }
}
