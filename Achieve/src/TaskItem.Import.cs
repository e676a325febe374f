using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using Dalriza.Achieve.Outlook;
using Dalriza.Achieve.PTA;
using OutlookTaskItem = Microsoft.Office.Interop.Outlook.TaskItem;

/// <summary>
/// Takes the Outlook task's changes into the planner task or project, and names the categories
/// an exported task carries.
/// </summary>
public partial class TaskItem
{
  /// <summary>
  /// Update the planner task from the Outlook data
  /// </summary>
  protected void UpdateAchieveRecord(TaskRecord rcmTask, OutlookTaskItem npcOutlookTask, OutlookPreferences robPreferences, ref bool resultWasModified)
  {
    try
    {
      // The subject is taken over only when it differs from what the export would write, so the
      // project and priority added to it on export do not come back into the name.
      string lclSubject = npcOutlookTask.Subject;
      if (lclSubject != BuildTaskSubject(rcmTask, robPreferences) && lclSubject != rcmTask.Name)
      {
        rcmTask.Name = lclSubject;
        resultWasModified = true;
      }

      if (robPreferences.ExportTaskNotes && !robPreferences.TaskSyncNotesInsteadOfDescription && npcOutlookTask.Body != rcmTask.Description)
      {
        rcmTask.Description = npcOutlookTask.Body;
        resultWasModified = true;
      }

      if (npcOutlookTask.Complete != rcmTask.IsCompleted)
      {
        rcmTask.Status = npcOutlookTask.Complete ? TaskStatus.Completed : TaskStatus.InProgress;
        if (npcOutlookTask.Complete && IsValidOutlookDate(npcOutlookTask.DateCompleted))
        {
          rcmTask.CompletedDate = npcOutlookTask.DateCompleted;
        }
        resultWasModified = true;
      }

      if (robPreferences.SyncTaskDates && IsValidOutlookDate(npcOutlookTask.DueDate) && npcOutlookTask.DueDate != rcmTask.Deadline)
      {
        rcmTask.Deadline = npcOutlookTask.DueDate;
        resultWasModified = true;
      }
    }
    catch (System.Exception e)
    {
      robPreferences.Logger.LogException(e);
    }
  }

  /// <summary>
  /// Update the planner project from the Outlook data
  /// </summary>
  protected void UpdateAchieveRecord(ProjectEntity rcmProject, OutlookTaskItem npcOutlookTask, OutlookPreferences robPreferences, ref bool resultWasModified)
  {
    try
    {
      string lclSubject = npcOutlookTask.Subject;
      if (lclSubject != BuildProjectSubject(rcmProject, robPreferences) && lclSubject != rcmProject.Name)
      {
        rcmProject.Name = lclSubject;
        resultWasModified = true;
      }

      if (robPreferences.ExportTaskNotes && !robPreferences.TaskSyncNotesInsteadOfDescription && npcOutlookTask.Body != rcmProject.Description)
      {
        rcmProject.Description = npcOutlookTask.Body;
        resultWasModified = true;
      }

      if (npcOutlookTask.Complete != rcmProject.IsCompleted)
      {
        rcmProject.Status = npcOutlookTask.Complete ? ProjectStatus.Completed : ProjectStatus.InProgress;
        resultWasModified = true;
      }

      if (robPreferences.SyncTaskDates && IsValidOutlookDate(npcOutlookTask.DueDate) && npcOutlookTask.DueDate != rcmProject.Deadline)
      {
        rcmProject.Deadline = npcOutlookTask.DueDate;
        resultWasModified = true;
      }
    }
    catch (System.Exception e)
    {
      robPreferences.Logger.LogException(e);
    }
  }

  /// <summary>
  /// The categories of an exported task: its project's name and the identifier keywords, as the
  /// preferences ask.
  /// </summary>
  protected string CalculateOutlookCategories(TaskRecord npcTask, OutlookPreferences robPreferences)
  {
    return JoinCategories(npcTask.Project == null ? null : npcTask.Project.Name, robPreferences);
  }

  protected string CalculateOutlookCategories(ProjectEntity npcProject, OutlookPreferences robPreferences)
  {
    return JoinCategories(npcProject.Name, robPreferences);
  }

  private static string JoinCategories(string projectName, OutlookPreferences robPreferences)
  {
    List<string> lclCategories = new List<string>();
    if (robPreferences.IncludeProjectNameInExportedCategories && !string.IsNullOrEmpty(projectName))
    {
      lclCategories.Add(projectName);
    }
    if (!string.IsNullOrEmpty(robPreferences.ProjectIdentifierCategoryKeyword))
    {
      lclCategories.Add(robPreferences.ProjectIdentifierCategoryKeyword);
    }
    if (!string.IsNullOrEmpty(robPreferences.ParentIdentifierCategoryKeyword))
    {
      lclCategories.Add(robPreferences.ParentIdentifierCategoryKeyword);
    }
    return string.Join(", ", lclCategories.ToArray());
  }

  /// <summary>
  /// Outlook marks an unset date with a day far in the future.
  /// </summary>
  private static bool IsValidOutlookDate(DateTime npcDate)
  {
    return npcDate.Year < 4501 && npcDate != SyncEngine.DefaultStartDate;
  }

  /// <summary>
  /// A priority as its band letter and place, the place written with two digits when leading
  /// zeros are asked for ("A01" rather than "A1").
  /// </summary>
  private static string FormatPriority(int priority, bool useLeadingZeros)
  {
    string text = ScheduleRecordBase.PriorityToText(priority);
    if (useLeadingZeros && text.Length == 2)
    {
      text = text.Substring(0, 1) + "0" + text.Substring(1);
    }
    return text;
  }

  /// <summary>
  /// The task's percent complete as the fraction Outlook's percent is computed from.
  /// </summary>
  private static double ParsePercentComplete(int percentCompleted)
  {
    return Math.Max(0, Math.Min(100, percentCompleted)) / 100d;
  }
}
