/// <summary>
/// Like the other import processors but returns nothing, so only the ref flag reports back.
/// </summary>
public interface ITaskImportProcessor
{

    void ProcessImportTask(TaskItem importTask,
        Dalriza.Achieve.Outlook.OutlookPreferences userOutlookPreferences,
        ref bool forceUpdateOutlook);
}
