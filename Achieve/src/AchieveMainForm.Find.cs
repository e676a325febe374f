using System;
using System.Windows.Forms;
using Dalriza.Achieve.MainForm;

public partial class AchieveMainForm
{
    /// <summary>
    /// Shows a found record in the view that lists records of its kind.
    /// </summary>
    public void SelectFindObject(object findObject, object sender)
    {
        // The find window passes a match's field, then its record: the record is the one shown.
        if (sender is IInformationFormProvider)
            findObject = sender;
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
    /// Opens a found record's information form: the form the record names, under its form id (an
    /// appointment opens in the appointment form).
    /// </summary>
    public void OpenFindObject(object findObject, object sender)
    {
        if (sender is IInformationFormProvider)
            findObject = sender;
        IInformationFormProvider provider = findObject as IInformationFormProvider;
        if (provider == null || !provider.CanOpenInformationForm)
        {
            return;
        }
        if (findObject is AppointmentRecord)
        {
            CommandRoutingHelper.OpenAppointmentForm(model, (AppointmentRecord)findObject);
            return;
        }
        object recordId;
        int formId;
        Type formType;
        provider.GetInformationFormDetails(out recordId, out formId, out formType);
        ViewFactory.OpenInformationForm(model, formId, recordId, formType, false);
    }
}
