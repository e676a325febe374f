/// <summary>
/// Handles one imported ContactItem, returns a SyncItemResultStatus, and can change the caller's
/// forceUpdateOutlook through ref.
/// </summary>
public interface IContactImportProcessor
{

    Dalriza.Achieve.Sync.SyncItemResultStatus ProcessImportContact(ContactItem importContact,
        Dalriza.Achieve.Outlook.OutlookPreferences userOutlookPreferences,
        ref bool forceUpdateOutlook);
}
