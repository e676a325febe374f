/*
 * Wraps one Outlook task COM object and moves data between it and a linked planner task or
 * project. A sync pass compares the planner record's modification date and the Outlook item's
 * LastModificationTime through a SyncRecord, then turns the two results and the user preferences
 * into a resolution. When the preference is Manual, a dialog asks the user. The resolution then
 * writes planner fields into the Outlook item and saves it, hands the Outlook data to
 * UpdateAchieveRecord, or flags the planner record. Field writing maps status, priority range,
 * sensitivity and dates onto Outlook values and stores extra values as user-defined properties.
 * The COM reference is released once, through Dispose or the finalizer, after which the wrapper
 * holds null.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Office.Interop.Outlook;
using Dalriza.Achieve.Outlook;
using Dalriza.Achieve.PTA;
using Dalriza.Record;
using OutlookTaskItem = Microsoft.Office.Interop.Outlook.TaskItem;

/// <summary>
/// Wraps an Outlook task record and keeps it synchronized with the planner task or project it is linked to
/// </summary>
public partial class TaskItem : IDisposable
{
  /// <summary>
  /// The wrapped COM reference, which every property and write method reads; Dispose sets it to
  /// null after releasing it.
  /// </summary>
  private OutlookTaskItem outlookItem;
  /// <summary>
  /// Set by the first Dispose call so that later calls do nothing.
  /// </summary>
  private bool disposed;

  /// <summary>
  /// The wrapper owns this reference from here on: Dispose(bool) passes it to
  /// Marshal.ReleaseComObject.
  /// </summary>
  public TaskItem(OutlookTaskItem npcOutlookItem)
  {
    outlookItem = npcOutlookItem;
  }

  ~TaskItem()
  {
    // Dispose(bool) does not branch on its argument, so the finalizer path also releases the COM
    // object.
    Dispose(false);
  }

  public void Dispose()
  {
    Dispose(true);
    // The COM reference is already released at this point, so the finalizer would only repeat a
    // no-op pass.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes the Outlook task after the user confirms the deletion
  /// </summary>
  /// <param name="robPreferences">User preferences for handling Outlook data syncrhonization events</param>
  /// <returns>True if the user confirmed the deletion</returns>
  public bool TryDeleteTask(OutlookPreferences robPreferences)
  {
    // The Outlook subject is passed to the confirmation request; nothing is deleted unless that
    // request returns true.
    if (robPreferences.RequestOutlookDataDeleteConfirmation(StringDecoder.Decode("ᒽᓊᓜᓔ"), outlookItem.Subject))
    {
      try
      {
        outlookItem.Delete();
      }
      catch (System.Exception e)
      {
        robPreferences.Logger.LogException(StringDecoder.Decode("ᒭᓎᓕᓎᓝᓒᓗᓐᒉᓝᓊᓜᓔ"), e);
      }
      // Returns true whenever the user confirmed, even if Delete threw; that failure only reaches
      // the log.
      return true;
    }
    return false;
  }

  /// <summary>
  /// Writes the planner task into the Outlook record and saves it
  /// </summary>
  public void PushTask(TaskRecord npcTask, OutlookPreferences robPreferences)
  {
    // WriteTaskFields catches and logs its own exceptions, so Save still runs after a partial
    // write and keeps whatever fields were assigned before the failure.
    WriteTaskFields(npcTask, outlookItem, robPreferences);
    outlookItem.Save();
  }

  /// <summary>
  /// Writes the planner project into the Outlook record and saves it
  /// </summary>
  public void PushProject(ProjectEntity npcProject, OutlookPreferences robPreferences)
  {
    // As in PushTask, Save runs even if WriteProjectFields stopped partway and logged the error.
    WriteProjectFields(npcProject, outlookItem, robPreferences);
    outlookItem.Save();
  }

  /// <summary>
  /// Marks the Outlook task as complete and saves it
  /// </summary>
  public void MarkComplete()
  {
    // Sets only the Complete flag; Status, DateCompleted and PercentComplete are left for Outlook
    // to handle.
    outlookItem.Complete = true;
    outlookItem.Save();
  }

  /// <summary>
  /// Updates the planner task with the data of the Outlook record
  /// </summary>
  public void SyncTask(TaskRecord npcTask, OutlookPreferences robPreferences, ref bool resultWasModified)
  {
    // Applies the Outlook data directly, with no time comparison, no conflict policy and no update
    // to any SyncRecord.
    UpdateAchieveRecord(npcTask, outlookItem, robPreferences, ref resultWasModified);
  }

  /// <summary>
  /// Synchronizes the Outlook task record with the corresponding planner task or project.
  /// </summary>
  /// <param name="npcDocument">Planner document</param>
  /// <param name="npcRecord">Planner task or project linked to the Outlook task</param>
  /// <param name="rlcLocalResult">Local tracking record for the Outlook link</param>
  /// <param name="robPreferences">User preferences for handling Outlook data syncrhonization events</param>
  /// <param name="resultWasModified">Flag whether the planner data was modified</param>
  public void SynchronizeTask(DocumentModel npcDocument, DataRecord npcRecord, SyncRecord rlcLocalResult, OutlookPreferences robPreferences, ref bool resultWasModified)
  {
    // Records that are neither a TaskRecord nor a ProjectEntity are skipped entirely, and the
    // sync record is not touched.
    if (npcRecord is TaskRecord)
    {
      // The task and project branches follow the same steps and differ only in the compare, dialog
      // and update overloads they call.
      TaskRecord lclTask = (TaskRecord)npcRecord;

      // determine if changes exist
      bool lclSyncAchieveWins, lclSyncOutlookWins;
      // Both flags true means both sides were edited since the last recorded sync, and
      // ResolveConflictPolicy then returns the stored TaskConflictResolution.
      CompareTaskTimes(rlcLocalResult, lclTask, out lclSyncAchieveWins, out lclSyncOutlookWins);

      // sync if needed
      if (lclSyncAchieveWins || lclSyncOutlookWins || robPreferences.PerformFullSync)
      {
        // With both flags false, this point is reached only under PerformFullSync, and the policy
        // then returns UseAchievePlannerData.
        OutlookSyncConflictResolution lclResolution = ResolveConflictPolicy(robPreferences, lclSyncAchieveWins, lclSyncOutlookWins);
        if (lclResolution == OutlookSyncConflictResolution.Manual)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒶᓊᓗᓞᓊᓕᒉᒻᓎᓜᓘᓕᓞᓝᓒᓘᓗ"));
          // The dialog's choice replaces Manual. If the user ticked the confirm box, the choice is
          // also stored in the preferences and applies to later records without asking again.
          lclResolution = ShowTaskConflictDialog(npcDocument, lclTask, rlcLocalResult, robPreferences);
        }

        if (lclResolution == OutlookSyncConflictResolution.UseAchievePlannerData)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒬᒻᒣᒉᒾᓜᓎᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒭᓊᓝᓊ"));
        }
        else if (lclResolution == OutlookSyncConflictResolution.UseOutlookData)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒬᒻᒣᒉᒾᓜᓎᒉᒸᓞᓝᓕᓘᓘᓔᒉᒭᓊᓝᓊ"));
          UpdateAchieveRecord(lclTask, outlookItem, robPreferences, ref resultWasModified);
        }
        else if (lclResolution == OutlookSyncConflictResolution.FlagAndIgnore)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒬᒻᒣᒉᒯᓕᓊᓐᒉᓊᓗᓍᒉᒲᓐᓗᓘᓛᓎ"));
          lclTask.FlagForSyncIssue();
        }
      }

      // The sync record is stamped after every task pass, including when no side changed and
      // nothing was resolved, so the next comparison starts from this moment.
      rlcLocalResult.LastSyncDate = DateTime.Now;
      // Clearing this flag marks the link as seen in this pass.
      rlcLocalResult.ReadyForSyncCleanup = false;
    }
    else if (npcRecord is ProjectEntity) 
    {
      ProjectEntity lclProject = (ProjectEntity)npcRecord;

      // determine if changes exist
      bool lclSyncAchieveWins, lclSyncOutlookWins;
      CompareProjectTimes(rlcLocalResult, lclProject, out lclSyncAchieveWins, out lclSyncOutlookWins);


      // sync if needed
      if (lclSyncAchieveWins || lclSyncOutlookWins || robPreferences.PerformFullSync)
      {
        // The project branch logs before resolving, whereas the task branch logs only for Manual.
        robPreferences.Logger.Info(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒼᓢᓗᓌᒉᒻᓎᓚᓞᓒᓛᓎᓍ"));
        OutlookSyncConflictResolution lclResolution = ResolveConflictPolicy(robPreferences, lclSyncAchieveWins, lclSyncOutlookWins);
        if (lclResolution == OutlookSyncConflictResolution.Manual)
        {
          lclResolution = ShowProjectConflictDialog(npcDocument, lclProject, rlcLocalResult, robPreferences);
        }

        if (lclResolution == OutlookSyncConflictResolution.UseAchievePlannerData)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒬᒻᒣᒉᒾᓜᓎᒉᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒭᓊᓝᓊ"));
        }
        else if (lclResolution == OutlookSyncConflictResolution.UseOutlookData)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒬᒻᒣᒉᒾᓜᓎᒉᒸᓞᓝᓕᓘᓘᓔᒉᒭᓊᓝᓊ"));
          UpdateAchieveRecord(lclProject, outlookItem, robPreferences, ref resultWasModified);
        }
        else if (lclResolution == OutlookSyncConflictResolution.FlagAndIgnore)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒬᒻᒣᒉᒯᓕᓊᓐᒉᓊᓗᓍᒉᒲᓐᓗᓘᓛᓎ"));
          // FlagForSyncIssue marks the planner record and leaves both sides' data as they are.
          lclProject.FlagForSyncIssue();
        }
      }

      rlcLocalResult.LastSyncDate = DateTime.Now;
      rlcLocalResult.ReadyForSyncCleanup = false;
    }
  }

  /// <summary>
  /// Synchronizes the Outlook task record with the corresponding planner task or project. When the planner data wins
  /// the Outlook record is updated and saved; Outlook data is only taken over when <see cref="OutlookPreferences.ImportTasks"/> is set.
  /// </summary>
  /// <param name="npcDocument">Planner document</param>
  /// <param name="npcRecord">Planner task or project linked to the Outlook task</param>
  /// <param name="rlcLocalResult">Local tracking record for the Outlook link</param>
  /// <param name="robPreferences">User preferences for handling Outlook data syncrhonization events</param>
  /// <param name="resultWasModified">Flag whether the planner data was modified</param>
  public void SynchronizeTaskWithLog(DocumentModel npcDocument, DataRecord npcRecord, SyncRecord rlcLocalResult, OutlookPreferences robPreferences, ref bool resultWasModified)
  {
    if (npcRecord is TaskRecord)
    {
      TaskRecord lclTask = (TaskRecord)npcRecord;

      // determine if changes exist
      bool lclSyncAchieveWins, lclSyncOutlookWins;
      CompareTaskTimes(rlcLocalResult, lclTask, out lclSyncAchieveWins, out lclSyncOutlookWins);

      // sync if needed
      if (lclSyncAchieveWins || lclSyncOutlookWins || robPreferences.PerformFullSync)
      {
        // Logs both win flags and the full-sync flag, formatted in that order, before any
        // resolution is made.
        robPreferences.Logger.Info(string.Format(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓊᓗᓐᓎᒭᓎᓝᓎᓌᓝᓎᓍᒣᒉᓤᒙᓦᒉᒘᒉᓤᒚᓦᒉᒘᒉᓤᒛᓦ"), lclSyncAchieveWins.ToString(), lclSyncOutlookWins.ToString(), robPreferences.PerformFullSync.ToString()));
        OutlookSyncConflictResolution lclResolution = ResolveConflictPolicy(robPreferences, lclSyncAchieveWins, lclSyncOutlookWins);
        if (lclResolution == OutlookSyncConflictResolution.Manual)
        {
          lclResolution = ShowTaskConflictDialog(npcDocument, lclTask, rlcLocalResult, robPreferences);
        }

        if (lclResolution == OutlookSyncConflictResolution.UseAchievePlannerData)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒾᓜᓒᓗᓐᒉᒪᒹᒉᒭᓊᓝᓊᒉᓏᓘᓛᒉᒽᓊᓜᓔᒉᒼᓢᓗᓌ"));
          // In this variant the planner-wins case writes the fields and saves straight away, so
          // the Outlook LastModificationTime moves forward after the push.
          WriteTaskFields(lclTask, outlookItem, robPreferences);
          outlookItem.Save();
        }
        else if (lclResolution == OutlookSyncConflictResolution.UseOutlookData)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒾᓜᓒᓗᓐᒉᒸᓞᓝᓕᓘᓘᓔᒉᓍᓊᓝᓊᒉᓏᓘᓛᒉᒽᓊᓜᓔᒉᒼᓢᓗᓌ"));
          // When ImportTasks is off, the Outlook-wins case logs and changes nothing, but
          // LastSyncDate is still stamped below.
          if (robPreferences.ImportTasks)
          {
            UpdateAchieveRecord(lclTask, outlookItem, robPreferences, ref resultWasModified);
          }
        }
        else if (lclResolution == OutlookSyncConflictResolution.FlagAndIgnore)
        {
          robPreferences.Logger.Info(StringDecoder.Decode("ᒯᓕᓊᓐᒉᓊᓗᓍᒉᓒᓐᓗᓘᓛᓎᒉᓛᓎᓜᓘᓕᓞᓝᓒᓘᓗ"));
          lclTask.FlagForSyncIssue();
        }
      }

      // Stamped regardless of which resolution ran or whether the import was skipped.
      rlcLocalResult.LastSyncDate = DateTime.Now;
      rlcLocalResult.ReadyForSyncCleanup = false;
    }
    else if (npcRecord is ProjectEntity)
    {
      ProjectEntity lclProject = (ProjectEntity)npcRecord;

      // determine if changes exist
      bool lclSyncAchieveWins, lclSyncOutlookWins;
      CompareProjectTimes(rlcLocalResult, lclProject, out lclSyncAchieveWins, out lclSyncOutlookWins);


      // sync if needed
      if (lclSyncAchieveWins || lclSyncOutlookWins || robPreferences.PerformFullSync)
      {
        robPreferences.Logger.Info(string.Format(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓑᓊᓗᓐᓎᒭᓎᓝᓎᓌᓝᓎᓍᒣᒉᓤᒙᓦᒉᒘᒉᓤᒚᓦᒉᒘᒉᓤᒛᓦ"), lclSyncAchieveWins.ToString(), lclSyncOutlookWins.ToString(), robPreferences.PerformFullSync.ToString()));
        OutlookSyncConflictResolution lclResolution = ResolveConflictPolicy(robPreferences, lclSyncAchieveWins, lclSyncOutlookWins);
        if (lclResolution == OutlookSyncConflictResolution.Manual)
        {
          lclResolution = ShowProjectConflictDialog(npcDocument, lclProject, rlcLocalResult, robPreferences);
        }

        if (lclResolution == OutlookSyncConflictResolution.UseAchievePlannerData)
        {
          // The project path writes and saves with no log line, unlike the task path.
          WriteProjectFields(lclProject, outlookItem, robPreferences);
          outlookItem.Save();
        }
        else if (lclResolution == OutlookSyncConflictResolution.UseOutlookData)
        {
          if (robPreferences.ImportTasks)
          {
            UpdateAchieveRecord(lclProject, outlookItem, robPreferences, ref resultWasModified);
          }
        }
        else if (lclResolution == OutlookSyncConflictResolution.FlagAndIgnore)
        {
          // Flags the project without logging, unlike the task branch of this method.
          lclProject.FlagForSyncIssue();
        }
      }

      rlcLocalResult.LastSyncDate = DateTime.Now;
      rlcLocalResult.ReadyForSyncCleanup = false;
    }
  }

  /// <summary>
  /// Determines if the records are modified based on the modification times of the records
  /// </summary>
  /// <param name="npcLocalResult">Local record</param>
  /// <param name="npcTask">Task record</param>
  /// <param name="rblAchieveWins">Flag whether the planner side wins</param>
  /// <param name="rblOutlookWins">Flag whether the Outlook side wins</param>
  protected void CompareTaskTimes(SyncRecord npcLocalResult, TaskRecord npcTask, out bool rblAchieveWins, out bool rblOutlookWins)
  {
    // Falls back to DateTime.MinValue when reading the COM property throws, so the comparison can
    // still run on the planner date.
    DateTime lclOutlookModificationTime = DateTime.MinValue;
    try
    {
      lclOutlookModificationTime = outlookItem.LastModificationTime;
    }
    catch { }
    // ClassifySyncDates judges both dates against the sync record and sets the two flags; the
    // argument order pairs each date with its own flag.
    npcLocalResult.ClassifySyncDates(npcTask.DateModified, out rblAchieveWins, lclOutlookModificationTime, out rblOutlookWins);
  }

  /// <summary>
  /// Determines if the records are modified based on the modification times of the records
  /// </summary>
  /// <param name="npcLocalResult">Local record</param>
  /// <param name="npcProject">Project record</param>
  /// <param name="rblAchieveWins">Flag whether the planner side wins</param>
  /// <param name="rblOutlookWins">Flag whether the Outlook side wins</param>
  protected void CompareProjectTimes(SyncRecord npcLocalResult, ProjectEntity npcProject, out bool rblAchieveWins, out bool rblOutlookWins)
  {
    // Same fallback as CompareTaskTimes: a failed read gives DateTime.MinValue.
    DateTime lclOutlookModificationTime = DateTime.MinValue;
    try
    {
      lclOutlookModificationTime = outlookItem.LastModificationTime;
    }
    catch { }
    npcLocalResult.ClassifySyncDates(npcProject.DateModified, out rblAchieveWins, lclOutlookModificationTime, out rblOutlookWins);
  }

  /// <summary>
  /// Determines the sync action for the pair of records if the data was determined to be synchronized (i.e. modified on at least one side).
  /// The behavior of this method will depend on the user preferences.
  /// </summary>
  /// <param name="npcPreferences">User preferences about the synchronization operation</param>
  /// <param name="npcAchieveWins">Flag indicating if the planner side wins</param>
  /// <param name="npcOutlookWins">Flag indicating if the Outlook side wins</param>
  protected OutlookSyncConflictResolution ResolveConflictPolicy(OutlookPreferences npcPreferences, bool npcAchieveWins, bool npcOutlookWins)
  {
    // The three preferences are read once, so every branch below works on the same snapshot.
    bool lclImportTasks = npcPreferences.ImportTasks;
    bool lclExportTasks = npcPreferences.ExportTasks;
    bool lclPerformFullSync = npcPreferences.PerformFullSync;
    
    // if both are modified...
    if (npcAchieveWins && npcOutlookWins)
    {
      // A change on both sides is always left to the stored policy, whatever the import and export
      // settings say.
      return npcPreferences.TaskConflictResolution;
    }
    
    // if one side wins..
    if (npcAchieveWins)
    {
      // Planner-only change with import and export both on: the planner data wins outright.
      if (lclImportTasks && lclExportTasks)
      {
        return OutlookSyncConflictResolution.UseAchievePlannerData;
      }
      if (lclImportTasks)
      {
        // With import on and export off, a planner-only change is not pushed automatically. The
        // stored policy decides, for example Manual opens the dialog.
        return npcPreferences.TaskConflictResolution;
      }
      // Export-only or neither flag set: the planner data wins.
      return OutlookSyncConflictResolution.UseAchievePlannerData;
    }
    // the Outlook side wins
    else if (npcOutlookWins)
    {
      if (lclImportTasks && lclExportTasks)
      {
        // Import and export both on: an Outlook-only change wins outright unless a full sync is
        // running. With full sync on, execution falls through to the export check, which returns
        // the stored policy.
        if (!lclPerformFullSync)
        {
          return OutlookSyncConflictResolution.UseOutlookData; 
        } 
      }
      if (lclExportTasks)
      {
        // Export on with import off: an Outlook-only change is handed to the stored policy.
        return npcPreferences.TaskConflictResolution;
      }
      // Import-only or neither flag set: the Outlook data wins. SynchronizeTaskWithLog still
      // applies it only when ImportTasks is on.
      return OutlookSyncConflictResolution.UseOutlookData;
    }
    // else neither side wins
    else
    {
      if (lclPerformFullSync)
      {
        // Nothing changed, but a full sync was requested, so the planner data is pushed.
        return OutlookSyncConflictResolution.UseAchievePlannerData;
      }
      return OutlookSyncConflictResolution.FlagAndIgnore; // simply flag it and do not process
    }
  }

  /// <summary>
  /// Shows a form that asks the user how to resolve a conflict between a planner task and the Outlook task
  /// </summary>
  /// <returns>The resolution chosen by the user</returns>
  protected OutlookSyncConflictResolution ShowTaskConflictDialog(DocumentModel npcDocument, TaskRecord npcTask, SyncRecord rlcLocalResult, OutlookPreferences robPreferences)
  {
    // show form
    string lclMessage;
    // The form is disposed when the using block ends, after its ConflictResolution has been read.
    using (SyncOptionsForm lclForm = new SyncOptionsForm())
    {
      // The details text lists the planner task name, project name and modified date, then a line
      // separator, then the Outlook subject and its LastModificationTime.
      lclMessage = string.Format(StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒽᓊᓜᓔᒣᒉᓤᒙᓦᒉᒑᓤᒚᓦᒒᒉᓖᓘᓍᓒᓏᓒᓎᓍᒉᓘᓗᒉᓤᒛᓦᓤᒜᓦᒸᓞᓝᓕᓘᓘᓔᒉᒽᓊᓜᓔᒣᒉᓤᒝᓦᒉᓖᓘᓍᓒᓏᓒᓎᓍᒉᓘᓗᒉᓤᒞᓦ"),
        npcTask.Name, npcTask.FullProjectName, npcTask.DateModified, AppInfo.LineSeparator, outlookItem.Subject, outlookItem.LastModificationTime);
      lclForm.DetailsText = lclMessage;
      // Shown modally with no owner, so the sync pass waits here for the user.
      AppInfo.ShowDialog(lclForm, null);
      if (lclForm.IsConfirmChecked)
      {
        // Storing the choice changes what ResolveConflictPolicy returns for later conflicts that
        // use this preferences object.
        robPreferences.TaskConflictResolution = lclForm.ConflictResolution;
      }
      // Returned whether or not the confirm box was ticked.
      return lclForm.ConflictResolution;
    }
  }

  /// <summary>
  /// Shows a form that asks the user how to resolve a conflict between a planner project and the Outlook task
  /// </summary>
  /// <returns>The resolution chosen by the user</returns>
  protected OutlookSyncConflictResolution ShowProjectConflictDialog(DocumentModel npcDocument, ProjectEntity npcProject, SyncRecord rlcLocalResult, OutlookPreferences robPreferences)
  {
    // show form
    string lclMessage;
    using (SyncOptionsForm lclForm = new SyncOptionsForm())
    {
      // Same layout as the task dialog, with LAP and ResultAreaName in the slots where the task
      // dialog puts the task and project names.
      lclMessage = string.Format(StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒉᒹᓕᓊᓗᓗᓎᓛᒉᒹᓛᓘᓓᓎᓌᓝᒣᒉᓤᒙᓦᒉᒑᓤᒚᓦᒒᒉᓖᓘᓍᓒᓏᓒᓎᓍᒉᓘᓗᒉᓤᒛᓦᓤᒜᓦᒸᓞᓝᓕᓘᓘᓔᒉᒽᓊᓜᓔᒣᒉᓤᒝᓦᒉᓖᓘᓍᓒᓏᓒᓎᓍᒉᓘᓗᒉᓤᒞᓦ"),
        npcProject.LAP, npcProject.ResultAreaName, npcProject.DateModified, AppInfo.LineSeparator, outlookItem.Subject, outlookItem.LastModificationTime);
      lclForm.DetailsText = lclMessage;
      AppInfo.ShowDialog(lclForm, null);
      if (lclForm.IsConfirmChecked)
      {
        robPreferences.TaskConflictResolution = lclForm.ConflictResolution;
      }
      return lclForm.ConflictResolution;
    }
  }

  /// <summary>
  /// Update the Outlook data from the planner project
  /// </summary>
  /// <param name="npcTask">Planner project</param>
  /// <param name="rcmOutlookTask">Outlook record</param>
  /// <param name="robPreferences">User preferences for synchronization</param>
  protected void WriteProjectFields(ProjectEntity npcTask, OutlookTaskItem rcmOutlookTask, OutlookPreferences robPreferences)
  {
    // A single try wraps every field. The first exception stops the rest of the writes, gets
    // logged, and leaves the fields already assigned in place for the caller's Save.
    try
    {
      // Outlook work fields take minutes, so a 1 h 30 min TimeSpan becomes 90.
      rcmOutlookTask.ActualWork = npcTask.ActualEffort.TotalMinutes;
      rcmOutlookTask.BillingInformation = npcTask.BillingInformation;

      // The body is exported only when enabled: the Description by default, or the Notes passed
      // through RtfConverter.ToPlainText.
      if (robPreferences.ExportTaskNotes)
      {
        if (robPreferences.TaskSyncNotesInsteadOfDescription == false)
        {
          rcmOutlookTask.Body = npcTask.Description;
        }
        else
        {
          rcmOutlookTask.Body = RtfConverter.ToPlainText(npcTask.Notes);
        }
      }

      // Categories come from CalculateOutlookCategories using the preferences.
      rcmOutlookTask.Categories = CalculateOutlookCategories(npcTask, robPreferences);
      rcmOutlookTask.Companies = npcTask.Company;
      rcmOutlookTask.Complete = npcTask.IsCompleted;
      if (npcTask.HasCompletedDate)
      {
        // DateCompleted is only assigned when the project has one, so an earlier value on the
        // Outlook item is otherwise kept.
        rcmOutlookTask.DateCompleted = npcTask.CompletedDate;
      }

      // set importance
      switch (DataRecord.GetPriorityRange(npcTask.Priority))
      {
        // High maps to high importance and Medium to normal. Every other range, None included,
        // falls to the default case and becomes low.
        case PriorityRange.High:
          rcmOutlookTask.Importance = OlImportance.olImportanceHigh;
          break;
        
        case PriorityRange.Medium:
          rcmOutlookTask.Importance = OlImportance.olImportanceNormal;
          break;

        default:
          rcmOutlookTask.Importance = OlImportance.olImportanceLow;
          break;
      }
      rcmOutlookTask.Mileage = npcTask.Mileage;
      // The parsed value is scaled by 100 and truncated by the int cast: 0.5 becomes 50 and 0.999
      // becomes 99.
      rcmOutlookTask.PercentComplete = (int)((ParsePercentComplete(npcTask.PercentCompleted) * 100d));

      // control the status settings
      switch (npcTask.Status)
      {
        // Several planner statuses share one Outlook status, so the mapping cannot be reversed
        // exactly. A status with no case leaves the Outlook Status as it was.
        case ProjectStatus.Completed:
        case ProjectStatus.Cancelled:
          rcmOutlookTask.Status = OlTaskStatus.olTaskComplete;
          break;

        case ProjectStatus.InProgress:
        case ProjectStatus.Delegated:
          rcmOutlookTask.Status = OlTaskStatus.olTaskInProgress;
          break;

        case ProjectStatus.NotStarted:
        case ProjectStatus.ShouldDelegate:
          rcmOutlookTask.Status = OlTaskStatus.olTaskNotStarted;
          break;

        case ProjectStatus.Postponed:
        case ProjectStatus.Proposed:
          rcmOutlookTask.Status = OlTaskStatus.olTaskDeferred;
          break;

        case ProjectStatus.Waiting:
          rcmOutlookTask.Status = OlTaskStatus.olTaskWaiting;
          break;
      }

      // control the task dates
      if (robPreferences.SyncTaskDates)
      {
        DateTime lclDeadlineDateTime = npcTask.Deadline;
        bool lclDeadlineIsValid = ScheduleRecordBase.HasDate(lclDeadlineDateTime);
        // The start is reset to the default first, so if the later start assignment fails, the
        // item keeps the default instead of its old start date.
        rcmOutlookTask.StartDate = SyncEngine.DefaultStartDate;

        try
        {
          if (lclDeadlineIsValid)
          {
            // When the deadline has no date, DueDate gets the same default value as the start.
            rcmOutlookTask.DueDate = lclDeadlineDateTime;
          }
          else
          {
            rcmOutlookTask.DueDate = SyncEngine.DefaultStartDate;
          }
        }
        catch (System.Exception e)
        {
          robPreferences.Logger.LogException(e);
        }

        // A target start is used only when a valid deadline also exists; otherwise the start stays
        // at the default.
        var lclTargetStartDateIsValid = npcTask.HasTargetStartDate;
        try
        {
          if (lclTargetStartDateIsValid && lclDeadlineIsValid)
          {
            var lclTargetStartDateTime = npcTask.TargetStartDate;
            if (lclDeadlineIsValid && (lclDeadlineDateTime < lclTargetStartDateTime))
            {
              // A target start later than the deadline is clamped to it. For example, a target
              // start on the 10th with a deadline on the 8th gives a start on the 8th.
              lclTargetStartDateTime = lclDeadlineDateTime;
            }
            rcmOutlookTask.StartDate = lclTargetStartDateTime;
          }
          else
          {
            rcmOutlookTask.StartDate = SyncEngine.DefaultStartDate;
          }
        }
        catch (System.Exception e)
        {
          robPreferences.Logger.LogException(e);
        }
      }

      if (robPreferences.SyncTaskReminders)
      {
        try
        {
          // Each reminder and date write has its own try, so a failure there is logged and the
          // remaining fields are still written.
          rcmOutlookTask.ReminderSet = npcTask.ReminderSet;
        }
        catch (System.Exception e)
        {
          robPreferences.Logger.LogException(e);
        }
      }

      // set sensitivity
      switch (npcTask.Sensitivity)
      {
        // A sensitivity value with no case leaves the Outlook Sensitivity unchanged.
        case ProjectSensitivity.Confidentail:
          rcmOutlookTask.Sensitivity = OlSensitivity.olConfidential;
          break;
        case ProjectSensitivity.Normal:
          rcmOutlookTask.Sensitivity = OlSensitivity.olNormal;
          break;
        case ProjectSensitivity.Personal:
          rcmOutlookTask.Sensitivity = OlSensitivity.olPersonal;
          break;
        case ProjectSensitivity.Private:
          rcmOutlookTask.Sensitivity = OlSensitivity.olPrivate;
          break;
      }

      // The subject carries the priority decoration chosen in the preferences, so the visible
      // Outlook title can differ from the project name.
      rcmOutlookTask.Subject = BuildProjectSubject(npcTask, robPreferences);

      // Projects fill TotalWork from ExpectedEffort, while tasks use TotalEffort.
      rcmOutlookTask.TotalWork = npcTask.ExpectedEffort.TotalMinutes;

      if (robPreferences.ExportTaskCustomFields)
      {
        // Stays empty when the project has no result area, so the category property is still
        // written, with an empty string.
        string lclResultAreaCategoryName = string.Empty;
        ResultArea lclResultArea = npcTask.ResultArea;
        if (lclResultArea != null)
        {
          lclResultAreaCategoryName = lclResultArea.CategoryName;
        }
        
        // The priority is stored twice: once as formatted text and once as the raw int, which
        // becomes a number property when first created.
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒹᓛᓒᓘᓛᓒᓝᓢ"), FormatPriority(npcTask.Priority, robPreferences.UseLeadingZerosInPriority));
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒷᓞᓖᒹᓛᓒᓘᓛᓒᓝᓢ"), npcTask.Priority);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒹᓛᓘᓓᓎᓌᓝ"), npcTask.LAP);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒮᓗᓍᒭᓊᓝᓎ"), npcTask.TargetEndDate);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"), npcTask.ResultAreaName);
        // The boolean written here is true for projects; WriteTaskFields writes false into the
        // same property, so the two kinds can be told apart in Outlook.
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒲᓜᒹᓛᓘᓓᓎᓌᓝ"), true);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒯᓞᓕᓕᒹᓊᓝᓑ"), npcTask.GetParentPathName(false, true));
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒪᓜᓜᓒᓐᓗᓎᓎ"), npcTask.AssignedTo);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ"), lclResultAreaCategoryName);
      }
    }
    catch (System.Exception e)
    {
      // Catches any failure not handled by an inner try and logs it; nothing is rethrown to the
      // caller.
      robPreferences.Logger.LogException(StringDecoder.Decode("ᒮᓡᓙᓘᓛᓝᒽᓊᓜᓔᒭᓊᓝᓊ"), e);
    }
  }

  /// <summary>
  /// Update the Outlook data from the planner task
  /// </summary>
  /// <param name="npcTask">Planner task</param>
  /// <param name="rcmOutlookTask">Outlook record</param>
  /// <param name="robPreferences">User preferences for synchronization</param>
  protected void WriteTaskFields(TaskRecord npcTask, OutlookTaskItem rcmOutlookTask, OutlookPreferences robPreferences)
  {
    try
    {
      // Mirrors WriteProjectFields field for field. Differences are the TaskStatus and
      // TaskSensitivity mappings, the effort source, the subject builder and some custom-property
      // values.
      rcmOutlookTask.ActualWork = npcTask.ActualEffort.TotalMinutes;
      rcmOutlookTask.BillingInformation = npcTask.BillingInformation;

      if (robPreferences.ExportTaskNotes)
      {
        if (robPreferences.TaskSyncNotesInsteadOfDescription == false)
        {
          rcmOutlookTask.Body = npcTask.Description;
        }
        else
        {
          rcmOutlookTask.Body = RtfConverter.ToPlainText(npcTask.Notes);
        }
      }

      rcmOutlookTask.Categories = CalculateOutlookCategories(npcTask, robPreferences);
      rcmOutlookTask.Companies = npcTask.Company;
      rcmOutlookTask.Complete = npcTask.IsCompleted;
      if (npcTask.HasCompletedDate)
      {
        rcmOutlookTask.DateCompleted = npcTask.CompletedDate;
      }

      // set importance
      switch (DataRecord.GetPriorityRange(npcTask.Priority))
      {
        case PriorityRange.High:
          rcmOutlookTask.Importance = OlImportance.olImportanceHigh;
          break;
        
        case PriorityRange.Medium:
          rcmOutlookTask.Importance = OlImportance.olImportanceNormal;
          break;

        default:
          rcmOutlookTask.Importance = OlImportance.olImportanceLow;
          break;
      }
      rcmOutlookTask.Mileage = npcTask.Mileage;
      rcmOutlookTask.PercentComplete = (int)((ParsePercentComplete(npcTask.PercentCompleted) * 100d));

      // control the status settings
      switch (npcTask.Status)
      {
        // TaskStatus uses the same groupings as the ProjectStatus mapping in WriteProjectFields.
        case TaskStatus.Completed:
        case TaskStatus.Cancelled:
          rcmOutlookTask.Status = OlTaskStatus.olTaskComplete;
          break;

        case TaskStatus.InProgress:
        case TaskStatus.Delegated:
          rcmOutlookTask.Status = OlTaskStatus.olTaskInProgress;
          break;

        case TaskStatus.NotStarted:
        case TaskStatus.ShouldDelegate:
          rcmOutlookTask.Status = OlTaskStatus.olTaskNotStarted;
          break;

        case TaskStatus.Postponed:
        case TaskStatus.Proposed:
          rcmOutlookTask.Status = OlTaskStatus.olTaskDeferred;
          break;

        case TaskStatus.Waiting:
          rcmOutlookTask.Status = OlTaskStatus.olTaskWaiting;
          break;
      }

      // control the task dates
      if (robPreferences.SyncTaskDates)
      {
        DateTime lclDeadlineDateTime = npcTask.Deadline;
        bool lclDeadlineIsValid = ScheduleRecordBase.HasDate(lclDeadlineDateTime);
        rcmOutlookTask.StartDate = SyncEngine.DefaultStartDate;

        try
        {
          if (lclDeadlineIsValid)
          {
            rcmOutlookTask.DueDate = lclDeadlineDateTime;
          }
          else
          {
            rcmOutlookTask.DueDate = SyncEngine.DefaultStartDate;
          }
        }
        catch (System.Exception e)
        {
          robPreferences.Logger.LogException(e);
        }

        var lclTargetStartDateIsValid = npcTask.HasTargetStartDate;
        try
        {
          if (lclTargetStartDateIsValid && lclDeadlineIsValid)
          {
            var lclTargetStartDateTime = npcTask.TargetStartDate;
            if (lclDeadlineIsValid && (lclDeadlineDateTime < lclTargetStartDateTime))
            {
              lclTargetStartDateTime = lclDeadlineDateTime;
            }
            rcmOutlookTask.StartDate = lclTargetStartDateTime;
          }
          else
          {
            rcmOutlookTask.StartDate = SyncEngine.DefaultStartDate;
          }
        }
        catch (System.Exception e)
        {
          robPreferences.Logger.LogException(e);
        }
      }

      // set sensitivity
      switch (npcTask.Sensitivity)
      {
        case TaskSensitivity.Confidentail:
          rcmOutlookTask.Sensitivity = OlSensitivity.olConfidential;
          break;

        case TaskSensitivity.Normal:
          rcmOutlookTask.Sensitivity = OlSensitivity.olNormal;
          break;

        case TaskSensitivity.Personal:
          rcmOutlookTask.Sensitivity = OlSensitivity.olPersonal;
          break;

        case TaskSensitivity.Private:
          rcmOutlookTask.Sensitivity = OlSensitivity.olPrivate;
          break;
      }

      if (robPreferences.SyncTaskReminders)
      {
        try
        {
          rcmOutlookTask.ReminderSet = npcTask.ReminderSet;
        }
        catch (System.Exception e)
        {
          robPreferences.Logger.LogException(e);
        }
      }

      rcmOutlookTask.Subject = BuildTaskSubject(npcTask, robPreferences);

      // TotalEffort feeds TotalWork here, in minutes, as ActualWork does above.
      rcmOutlookTask.TotalWork = npcTask.TotalEffort.TotalMinutes;

      if (robPreferences.ExportTaskCustomFields)
      {
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒹᓛᓒᓘᓛᓒᓝᓢ"), FormatPriority(npcTask.Priority, robPreferences.UseLeadingZerosInPriority));
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒷᓞᓖᒹᓛᓒᓘᓛᓒᓝᓢ"), npcTask.Priority);
        // Tasks fill this property with the full project name, whereas projects put their LAP in
        // it.
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒹᓛᓘᓓᓎᓌᓝ"), npcTask.FullProjectName);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒮᓗᓍᒭᓊᓝᓎ"), npcTask.TargetEndDate);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"), npcTask.ResultAreaName);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒲᓜᒹᓛᓘᓓᓎᓌᓝ"), false);
        // Tasks store the primary resource text in this property; projects store their parent path
        // name instead.
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒯᓞᓕᓕᒹᓊᓝᓑ"), npcTask.GetPrimaryResourceText(_ignoreInactiveInNaturalLanguge: false, _useContactLookup: true, _useFullNameForMatch: true));
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒪᓜᓜᓒᓐᓗᓎᓎ"), npcTask.TaskResourceAssignmentText);
        SetUserProperty(rcmOutlookTask, StringDecoder.Decode("ᒪᒹᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢ"), npcTask.ResultAreaCategoryName);
      }
    }
    catch (System.Exception e)
    {
      robPreferences.Logger.LogException(StringDecoder.Decode("ᒮᓡᓙᓘᓛᓝᒽᓊᓜᓔᒭᓊᓝᓊ"), e);
    }
  }

  /// <summary>
  /// Constrcut the record name based on the preferences
  /// </summary>
  /// <param name="_task">Task record</param>
  /// <param name="_prefs">User preferences</param>
  /// <returns></returns>
  protected string BuildTaskSubject(TaskRecord _task, OutlookPreferences _prefs)
  {
    // The builder starts empty, and the name part is appended first so the priority can later be
    // appended or inserted at index 0.
    StringBuilder lclBuilder = new StringBuilder();

    // attach the project namem if required
    ProjectEntity lclProject = _task.Project;
    if (lclProject != null)
    {
      // Each encoding passes the task and project names in a fixed order to its own pattern: the
      // After cases pass the task name first, the Before cases the project name first.
      switch (_prefs.TaskProjectNameEncodingType)
      {
        case ProjectNameEncodingType.AfterAngle:
          lclBuilder.AppendFormat(StringDecoder.Decode("ᓤᒙᓦᒉᒥᓤᒚᓦᒧ"), _task.Name, lclProject.Name);
          break;

        case ProjectNameEncodingType.AfterBracket:
          lclBuilder.AppendFormat(StringDecoder.Decode("ᓤᒙᓦᒉᓄᓤᒚᓦᓆ"), _task.Name, lclProject.Name);
          break;

        case ProjectNameEncodingType.BeforeAngle:
          lclBuilder.AppendFormat(StringDecoder.Decode("ᒥᓤᒙᓦᒧᒉᓤᒚᓦ"), lclProject.Name, _task.Name);
          break;

        case ProjectNameEncodingType.BeforeBracket:
          lclBuilder.AppendFormat(StringDecoder.Decode("ᓄᓤᒙᓦᓆᒉᓤᒚᓦ"), lclProject.Name, _task.Name);
          break;

        case ProjectNameEncodingType.NoEncoding:
          // NoEncoding drops the project name even though a project exists.
          lclBuilder.Append(_task.Name);
          break;
      }
    }
    else
    {
      // Tasks with no project get the plain name, with no project decoration.
      lclBuilder.Append(_task.Name);
    }

    // attach the priority level
    int lclPriority = _task.Priority;
    // No priority decoration is added when the priority falls in PriorityRange.None.
    if (DataRecord.GetPriorityRange(lclPriority) != PriorityRange.None)
    {
      switch (_prefs.TaskPriorityNameEncodingType)
      {
        case PriorityNameEncodingType.AfterDash:
          lclBuilder.AppendFormat(StringDecoder.Decode("ᒉᒖᒉᓤᒙᓦ"), FormatPriority(_task.Priority, _prefs.UseLeadingZerosInPriority));
          break;

        case PriorityNameEncodingType.AfterParen:
          lclBuilder.AppendFormat(StringDecoder.Decode("ᒉᒑᓤᒙᓦᒒ"), FormatPriority(_task.Priority, _prefs.UseLeadingZerosInPriority));
          break;

        case PriorityNameEncodingType.BeforeDash:
          // The Before variants insert at position 0, so the priority comes ahead of any project
          // name already in the builder.
          lclBuilder.Insert(0, string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉ"), FormatPriority(_task.Priority, _prefs.UseLeadingZerosInPriority)));
          break;

        case PriorityNameEncodingType.BeforeParen:
          lclBuilder.Insert(0, string.Format(StringDecoder.Decode("ᒑᓤᒙᓦᒒᒉ"), FormatPriority(_task.Priority, _prefs.UseLeadingZerosInPriority)));
          break;
      }
    }

    return lclBuilder.ToString();
  }


  /// <summary>
  /// Constrcut the record name based on the preferences
  /// </summary>
  /// <param name="_task">Project record</param>
  /// <param name="_prefs">User preferences</param>
  /// <returns></returns>
  protected string BuildProjectSubject(ProjectEntity _task, OutlookPreferences _prefs)
  {
    // Projects start from their own name with no project-name encoding; only the priority
    // decoration below applies.
    StringBuilder lclBuilder = new StringBuilder(_task.Name);

    // attach the priority level
    int lclPriority = _task.Priority;
    if (DataRecord.GetPriorityRange(lclPriority) != PriorityRange.None)
    {
      switch (_prefs.TaskPriorityNameEncodingType)
      {
        case PriorityNameEncodingType.AfterDash:
          lclBuilder.AppendFormat(StringDecoder.Decode("ᒉᒖᒉᓤᒙᓦ"), FormatPriority(_task.Priority, _prefs.UseLeadingZerosInPriority));
          break;

        case PriorityNameEncodingType.AfterParen:
          lclBuilder.AppendFormat(StringDecoder.Decode("ᒉᒑᓤᒙᓦᒒ"), FormatPriority(_task.Priority, _prefs.UseLeadingZerosInPriority));
          break;

        case PriorityNameEncodingType.BeforeDash:
          lclBuilder.Insert(0, string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉ"), FormatPriority(_task.Priority, _prefs.UseLeadingZerosInPriority)));
          break;

        case PriorityNameEncodingType.BeforeParen:
          lclBuilder.Insert(0, string.Format(StringDecoder.Decode("ᒑᓤᒙᓦᒒᒉ"), FormatPriority(_task.Priority, _prefs.UseLeadingZerosInPriority)));
          break;
      }
    }

    return lclBuilder.ToString();
  }

  /// <summary>
  /// Stores a value in a user-defined property of the Outlook record, creating the property if needed
  /// </summary>
  /// <param name="rcmOutlookTask">Outlook record</param>
  /// <param name="npcName">Property name</param>
  /// <param name="npcValue">Property value</param>
  protected void SetUserProperty(OutlookTaskItem rcmOutlookTask, string npcName, object npcValue)
  {
    // The collection is a COM object of its own and is released in the outer finally once the
    // write is done.
    UserProperties lclProperties = rcmOutlookTask.UserProperties;
    if (lclProperties != null)
    {
      try
      {
        try
        {
          bool lclStoreAsText = false;
          // The name is looked up first, and a new property is added only if none exists, so an
          // existing property keeps the type it was created with.
          UserProperty lclProperty = lclProperties.Find(npcName, true);
          try
          {
            if (lclProperty == null)
            {
              // The Outlook type is chosen from the value's runtime type: DateTime gives a date,
              // bool gives yes/no, int or long gives a number, and anything else gives text.
              if (npcValue is DateTime)
              {
                lclProperty = lclProperties.Add(npcName, OlUserPropertyType.olDateTime, true, Missing.Value);
              }
              else if (npcValue is bool)
              {
                lclProperty = lclProperties.Add(npcName, OlUserPropertyType.olYesNo, true, Missing.Value);
              }
              else if (npcValue is int || npcValue is long)
              {
                lclProperty = lclProperties.Add(npcName, OlUserPropertyType.olNumber, true, Missing.Value);
              }
              else
              {
                // The text flag is set only when the property is created in this call; an existing
                // property receives the raw value on the path below.
                lclStoreAsText = true;
                lclProperty = lclProperties.Add(npcName, OlUserPropertyType.olText, true, Missing.Value);
              }
            }

            if (lclProperty != null)
            {
              if (lclStoreAsText)
              {
                // Text properties get the string form, so a string value goes in as is and other
                // types use their ToString output.
                lclProperty.Value = npcValue.ToString();
              }
              else
              {
                // A DateTime that carries no date is replaced by SyncEngine.DefaultStartDate
                // before it is stored.
                if (npcValue is DateTime && !ScheduleRecordBase.HasDate((DateTime)npcValue))
                {
                  npcValue = SyncEngine.DefaultStartDate;
                }
                lclProperty.Value = npcValue;
              }
            }
          }
          finally
          {
            // The property reference is released even when Add or the value assignment throws.
            SyncEngine.ReleaseComObject(lclProperty);
          }
        }
        catch { }
      }
      finally
      {
        // Runs after the property release, so both COM references are let go in every path.
        SyncEngine.ReleaseComObject(lclProperties);
      }
    }
  }

  protected virtual void Dispose(bool npcDisposing)
  {
    // Only the first call releases the reference; each later call only sets the flag again.
    if (!disposed)
    {
      try
      {
        if (outlookItem != null)
        {
          // Releasing and then nulling the field means no member can reach the released COM object
          // through this wrapper.
          Marshal.ReleaseComObject(outlookItem);
          outlookItem = null;
        }
      }
      catch (System.Exception) { }
    }
    // Set outside the guard, so the flag is true even when the release threw and was swallowed.
    disposed = true;
  }

  /// <summary>
  /// Reads the Outlook EntryID of the wrapped item.
  /// </summary>
  public string EntryId
  {
    get { return outlookItem.EntryID; }
  }

  public bool IsPrivate
  {
    get { return outlookItem.Sensitivity == OlSensitivity.olPrivate; }
    // Only private and normal are written here: setting false turns a confidential or personal
    // item into normal.
    set
    {
      if (value)
      {
        outlookItem.Sensitivity = OlSensitivity.olPrivate;
        return;
      }
      outlookItem.Sensitivity = OlSensitivity.olNormal;
    }
  }

  /// <summary>
  /// Checks whether the Outlook record lives in a task folder, and in the session's folder when a session is given
  /// </summary>
  public bool IsInTaskFolder(SyncSession npcSession)
  {
    // Parent is read once; when it is not a MAPIFolder the method returns false without further
    // checks.
    object lclParent = outlookItem.Parent;
    bool lclResult;
    if (lclParent is MAPIFolder)
    {
      // The folder is wrapped in a SyncSession that the using block disposes.
      using (SyncSession lclFolderSession = new SyncSession((MAPIFolder)lclParent))
      {
        // True when the folder's default item type is task and either no session was given or both
        // folders have the same EntryID.
        lclResult = lclFolderSession.Folder.DefaultItemType == OlItemType.olTaskItem && (npcSession == null || lclFolderSession.Folder.EntryID == npcSession.Folder.EntryID);
      }
    }
    else
    {
      return false;
    }
    return lclResult;
  }

  /// <summary>
  /// Reads and writes Complete directly on the Outlook item; the setter does not call Save, unlike
  /// MarkComplete.
  /// </summary>
  public bool Complete
  {
    get { return outlookItem.Complete; }
    set { outlookItem.Complete = value; }
  }

  /// <summary>
  /// Live value from the Outlook item, the same one CompareTaskTimes and CompareProjectTimes read.
  /// </summary>
  public DateTime LastModificationTime
  {
    get { return outlookItem.LastModificationTime; }
  }

  /// <summary>
  /// The setter changes the Outlook subject without calling Save.
  /// </summary>
  public string Subject
  {
    get { return outlookItem.Subject; }
    set { outlookItem.Subject = value; }
  }

  /// <summary>
  /// Reports whether Dispose has run; after that the wrapped item is null.
  /// </summary>
  public bool IsDisposed
  {
    get { return disposed; }
  }
}
