/// <summary>
/// Handles one imported EmailItem, returns a SyncItemResultStatus, and can change the caller's
/// forceUpdateOutlook through ref.
/// </summary>
public interface IEmailImportProcessor
{

    Dalriza.Achieve.Sync.SyncItemResultStatus ProcessImportEmail(EmailItem importEmail,
        Dalriza.Achieve.Outlook.OutlookPreferences userOutlookPreferences,
        ref bool forceUpdateOutlook);
}
