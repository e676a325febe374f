using OutlookContact = Microsoft.Office.Interop.Outlook.ContactItem;
using OlSensitivity = Microsoft.Office.Interop.Outlook.OlSensitivity;

/// <summary>
/// Copies the fields of a contact between the planner and Outlook.
/// </summary>
public partial class ContactItem
{
    /// <summary>
    /// Outlook into the planner; modified is set when a field changed.
    /// </summary>
    protected void ImportContact(Contact record,OutlookContact contact,ref bool modified)
    {
        bool isPrivate=contact.Sensitivity==OlSensitivity.olPrivate;
        if(record.FirstName!=contact.FirstName||record.MiddleName!=contact.MiddleName||record.LastName!=contact.LastName
            ||record.Title!=contact.Title||record.JobTitle!=contact.JobTitle||record.Company!=contact.CompanyName
            ||record.Notes!=contact.Body||record.Private!=isPrivate)
        {
            record.FirstName=contact.FirstName;
            record.MiddleName=contact.MiddleName;
            record.LastName=contact.LastName;
            record.Title=contact.Title;
            record.JobTitle=contact.JobTitle;
            record.Company=contact.CompanyName;
            record.Notes=contact.Body;
            record.Private=isPrivate;
            modified=true;
        }
    }

    /// <summary>
    /// The planner into Outlook. A private planner contact is only made private in Outlook when
    /// its privacy is to be copied.
    /// </summary>
    protected void ExportContact(Contact record,OutlookContact contact,bool copyPrivacy)
    {
        contact.FirstName=record.FirstName;
        contact.MiddleName=record.MiddleName;
        contact.LastName=record.LastName;
        contact.Title=record.Title;
        contact.JobTitle=record.JobTitle;
        contact.CompanyName=record.Company;
        contact.Body=record.Notes;
        if(copyPrivacy)
            contact.Sensitivity=record.Private?OlSensitivity.olPrivate:OlSensitivity.olNormal;
    }
}
