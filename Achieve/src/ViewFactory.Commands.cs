/// <summary>
/// The main window's part of ViewFactory: the key under which a command's tool stands in the menus
/// and toolbars, and the opening of a record's information form.
/// </summary>
public partial class ViewFactory
{
    /// <summary>
    /// A command's tool key is the command's name.
    /// </summary>
    public static string CommandIdString(Dalriza.Achieve.Commands command)
    {
        return command.ToString();
    }

    /// <summary>
    /// Opens the information form of the record: the form already open on it under the form id is
    /// activated, otherwise one of formType is made with the constructor (document, record id,
    /// isNew), registered with the document and shown.
    /// </summary>
    public static DocumentInformationForm OpenInformationForm(DocumentModel document, int formId, object recordId, System.Type formType, bool isNew)
    {
        DocumentInformationForm form = document.GetInformationForm(formId, recordId);
        if (form != null)
        {
            form.Activate();
            return form;
        }
        form = (DocumentInformationForm)System.Activator.CreateInstance(formType, new object[] { document, recordId, isNew });
        document.RegisterInformationForm(formId, recordId, form);
        form.Show();
        return form;
    }
}
