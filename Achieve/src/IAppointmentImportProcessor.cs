/// <summary>
/// Handles one imported AppointmentItem, returns a SyncItemResultStatus, and can change the
/// caller's forceUpdateOutlook through ref.
/// </summary>
public interface IAppointmentImportProcessor
{
    Dalriza.Achieve.Sync.SyncItemResultStatus ProcessImportAppointment(AppointmentItem importAppointment,
        Dalriza.Achieve.Outlook.OutlookPreferences userOutlookPreferences,
        ref bool forceUpdateOutlook);
}
