/*
 * Runs one two-way synchronisation between the planner document and Outlook, and holds the rules
 * for each item. Synchronize first marks the Outlook links for cleanup. The engine then walks
 * selected mail, tasks, appointments and contacts, handing each Outlook item to an
 * OutlookImportProcessor, which unmarks links it meets or makes new unmarked ones. If the run was
 * not stopped, the processor exports unlinked planner records and removes links still marked, and
 * the run then stamps the sync times and saves. The marks on the SyncRecord links are the state
 * shared across these steps, so marking must come first and cleanup last.
 */
using System;
using System.Collections;
using Dalriza.Achieve.Outlook;
using Dalriza.Achieve.PTA;
using Dalriza.Achieve.Sync;
using Dalriza.Record;

/// <summary>
/// One Outlook synchronisation run: the Outlook items are taken in through the import processor,
/// then the planner records not yet in Outlook are sent there, and the links whose Outlook item
/// was not met any more are cleaned up.
/// </summary>
public partial class SyncEngine
{
    /// <summary>
    /// Every step writes to the same document database and passes
    /// pShouldContinueWithIntensiveTestsIfPossible on by reference, so any step can change it for
    /// the ones after it. pSyncContext is asked before the appointment, contact and final steps;
    /// the task step runs whenever its preferences and options allow.
    /// </summary>
    public void Synchronize(
        string pStatusMessage,
        bool pImportSelectedMail,
        SyncMailItemType pMailItemType,
        DocumentModel pDocument,
        OutlookPreferences pPreferences,
        ref bool pShouldContinueWithIntensiveTestsIfPossible,
        ISyncContinuation pSyncContext)
    {
        pPreferences.Logger.Info(pStatusMessage);
        this.EnsureOutlookConnected();

        ProjectDataSet lDatabase = pDocument.GetDatabase();
        OutlookImportProcessor lProcessor = new OutlookImportProcessor(this, pDocument);

        // Every Outlook link is marked first; each one met during the run clears its mark.
        foreach (SyncRecord lRecord in lDatabase.SyncRecords.SelectBase(null))
        {
            // Google calendar and mail links are left unmarked, so this run never takes them for
            // cleanup.
            if (lRecord.SyncItemType != SyncItemType.GoogleCalendarEvent && lRecord.SyncItemType != SyncItemType.Email)
            {
                lRecord.ReadyForSyncCleanup = true;
            }
        }

        // Selected mail is taken in before tasks, and each unlinked mail becomes a task through
        // ProcessImportEmail.
        if (pImportSelectedMail)
        {
            this.SyncSelectedMailItems(pMailItemType, lProcessor, pPreferences);
        }

        // A kind of item is synchronised only when the preferences import or export it and the
        // document's Outlook options turn it on.
        if ((pPreferences.ImportTasks || pPreferences.ExportTasks) && pDocument.Options.Outlook.SyncTasks)
        {
            this.SyncTasks(lProcessor, pPreferences, ref pShouldContinueWithIntensiveTestsIfPossible, pSyncContext);
        }

        if (pSyncContext.ShouldContinueWithSync() && (pPreferences.ImportAppointments || pPreferences.ExportAppointments) && pDocument.Options.Outlook.SyncAppointments)
        {
            // A full sync looks back 14 days from today. Otherwise it starts at the last
            // appointment sync time, which is set at the end of a completed run.
            DateTime lStart = pPreferences.PerformFullSync ? DateTime.Today.AddDays(-14) : pPreferences.LastAppointmentOutlookSyncDateTime;
            this.SyncAppointmentsFromDate(lStart, lProcessor, pPreferences, ref pShouldContinueWithIntensiveTestsIfPossible, pSyncContext);
            // Recurring appointments are walked from the same start date, after the single ones.
            this.SyncRecurringAppointments(lStart, lProcessor, pPreferences, ref pShouldContinueWithIntensiveTestsIfPossible, pSyncContext);
        }

        if (pSyncContext.ShouldContinueWithSync() && (pPreferences.ImportContacts || pPreferences.ExportContacts) && pDocument.Options.Outlook.SyncContacts)
        {
            this.SyncContacts(lProcessor, pPreferences, ref pShouldContinueWithIntensiveTestsIfPossible, pSyncContext);
        }

        // A stopped run leaves the links as they are: unmet links are not taken for deletions.
        if (!pSyncContext.ShouldContinueWithSync())
        {
            return;
        }

        // Export comes first: links created there start unmarked, so the cleanup that follows
        // leaves them alone.
        lProcessor.ExportNewRecords(pPreferences);
        lProcessor.CleanUpUnmetLinks(pPreferences);

        // Both times are set only after a run that was not stopped, so the next run after a
        // stopped one starts again from the old times.
        pPreferences.LastTaskOutlookSyncDateTime = DateTime.Now;
        pPreferences.LastAppointmentOutlookSyncDateTime = DateTime.Now;
        // Reached only at the end of a completed run; a stopped run returns above without saving
        // here.
        pDocument.SaveChanges();
    }
}

/// <summary>
/// Takes each Outlook item the engine meets into the document: an item already linked is
/// synchronised through its link, a new one is imported (or linked to a matching record).
/// </summary>
public class OutlookImportProcessor : ITaskImportProcessor, IAppointmentImportProcessor, IContactImportProcessor, IEmailImportProcessor
{
    private SyncEngine engine;
    private DocumentModel document;
    /// <summary>
    /// Taken from the document once, at construction; every lookup and new record in this class
    /// uses it.
    /// </summary>
    private ProjectDataSet database;

    public OutlookImportProcessor(SyncEngine engine, DocumentModel document)
    {
        this.engine = engine;
        this.document = document;
        this.database = document.GetDatabase();
    }

    /// <summary>
    /// The link of an Outlook item, or null.
    /// </summary>
    protected SyncRecord FindLink(string entryId)
    {
        // Finds links by Outlook entry id alone, across all item types; if several match, the
        // first one returned is used.
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        criteria.AddFilter("ExternalItemId", RecordFilterOperator.Equal, entryId);
        ArrayList records = database.SyncRecords.SelectBase(criteria);
        return records.Count > 0 ? (SyncRecord)records[0] : null;
    }

    /// <summary>
    /// The project of the given name, made when there is none yet; null for no name.
    /// </summary>
    protected ProjectEntity FindProject(string name)
    {
        // An empty name counts as no name, just like null.
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        RecordSelectCriteria criteria = new RecordSelectCriteria(true);
        criteria.AddFilter(StringDecoder.Decode("ᒷᓊᓖᓎ"), RecordFilterOperator.Equal, name);
        ArrayList records = database.Projects.SelectBase(criteria);
        if (records.Count > 0)
        {
            return (ProjectEntity)records[0];
        }
        // The new project gets only its name here; ProcessImportTask then uses its ProjectId.
        ProjectEntity project = new ProjectEntity(database);
        project.Name = name;
        return project;
    }

    protected SyncRecord CreateLink(SyncItemType itemType, SyncDirection direction, Guid internalId, string entryId, DateTime outlookModified)
    {
        // A new link starts unmarked and stamped with the current time, so the cleanup at the end
        // of this run passes over it.
        SyncRecord link = new SyncRecord(database);
        link.SyncItemType = itemType;
        link.SyncDirection = direction;
        link.InternalItemId = internalId;
        link.ExternalItemId = entryId;
        link.LastExternalItemModificationDate = outlookModified;
        link.LastSyncDate = DateTime.Now;
        link.ReadyForSyncCleanup = false;
        return link;
    }

    public void ProcessImportTask(TaskItem importTask, OutlookPreferences userOutlookPreferences, ref bool forceUpdateOutlook)
    {
        bool modified = false;
        SyncRecord link = FindLink(importTask.EntryId);
        if (link != null)
        {
            // A Project link is looked up among projects; any other link is looked up among tasks.
            DataRecord record = link.SyncItemType == SyncItemType.Project
                ? database.Projects.FindById(link.InternalItemId)
                : (DataRecord)database.Tasks.FindById(link.InternalItemId);
            // A task that came from Outlook and was marked complete there goes, when the preferences ask.
            TaskRecord imported = record as TaskRecord;
            // All of these must hold: the record is a planner task (not a project), it was
            // imported from Outlook, the delete option is on, the Outlook task is complete, the
            // planner task is not yet complete, and the user confirms.
            if (imported != null && link.IsImport() && userOutlookPreferences.DeleteTasksInAPWhenDeletedInOutlook && importTask.Complete && !imported.IsCompleted
                && userOutlookPreferences.RequestOutlookDataDeleteConfirmation(StringDecoder.Decode("ᒽᓊᓜᓔ"), imported.Name))
            {
                imported.DeleteRecord(false, true);
                // Unmarked so CleanUpUnmetLinks passes over this link; the Outlook task is left as
                // it is and nothing is synchronised.
                link.ReadyForSyncCleanup = false;
                return;
            }
            importTask.SynchronizeTaskWithLog(document, record, link, userOutlookPreferences, ref modified);
            link.LastSyncDate = DateTime.Now;
        }
        else if (userOutlookPreferences.ImportTasks && (!importTask.Complete || userOutlookPreferences.ImportCompletedTasks))
        {
            TaskRecord task = new TaskRecord(database);
            importTask.SyncTask(task, userOutlookPreferences, ref modified);
            // An Outlook task brings no project: it goes under the project the preferences name.
            ProjectEntity project = FindProject(userOutlookPreferences.OutlookTaskImportProjectName);
            if (project != null)
            {
                task.ProjectId = project.ProjectId;
            }
            CreateLink(SyncItemType.Task, SyncDirection.Import, task.TaskId, importTask.EntryId, importTask.LastModificationTime);
        }
    }

    public SyncItemResultStatus ProcessImportAppointment(AppointmentItem importAppointment, OutlookPreferences userOutlookPreferences, ref bool forceUpdateOutlook)
    {
        bool skipNextAppCreated = false;
        SyncRecord link = FindLink(importAppointment.EntryId);
        if (link != null)
        {
            // A linked appointment is always synchronised and unmarked, whatever the import
            // preferences say.
            importAppointment.SyncAppointment(userOutlookPreferences, link, database, ref skipNextAppCreated);
            link.ReadyForSyncCleanup = false;
            link.LastSyncDate = DateTime.Now;
            return SyncItemResultStatus.Success;
        }
        // A private appointment is imported only when the document's options sync private items.
        if (!userOutlookPreferences.ImportAppointments || (importAppointment.IsPrivate && !document.Options.Outlook.SyncPrivate))
        {
            return SyncItemResultStatus.Skipped;
        }
        AppointmentRecord appointment = new AppointmentRecord(database);
        importAppointment.ImportAppointment(userOutlookPreferences, appointment, ref skipNextAppCreated);
        CreateLink(SyncItemType.Appointment, SyncDirection.Import, appointment.AppointmentId, importAppointment.EntryId, importAppointment.Appointment.LastModificationTime);
        return SyncItemResultStatus.Success;
    }

    public SyncItemResultStatus ProcessImportContact(ContactItem importContact, OutlookPreferences userOutlookPreferences, ref bool forceUpdateOutlook)
    {
        bool modified = false;
        SyncRecord link = FindLink(importContact.EntryId);
        if (link != null)
        {
            importContact.SyncContact(userOutlookPreferences, link, database, ref modified);
            link.ReadyForSyncCleanup = false;
            link.LastSyncDate = DateTime.Now;
            return SyncItemResultStatus.Success;
        }
        // Same rule as for appointments, with Outlook's sensitivity flag in place of the private
        // flag.
        if (!userOutlookPreferences.ImportContacts || (importContact.IsSensitive && !document.Options.Outlook.SyncPrivate))
        {
            return SyncItemResultStatus.Skipped;
        }
        Contact contact = importContact.CreateRecord(database, ref modified);
        CreateLink(SyncItemType.Contact, SyncDirection.Import, contact.ContactId, importContact.EntryId, importContact.Contact.LastModificationTime);
        return SyncItemResultStatus.Success;
    }

    /// <summary>
    /// A selected mail becomes a task named by its subject, with its text as the description.
    /// </summary>
    public SyncItemResultStatus ProcessImportEmail(EmailItem importEmail, OutlookPreferences userOutlookPreferences, ref bool forceUpdateOutlook)
    {
        // Any existing link for the mail, of whatever type, stops a second import, so selecting
        // the same mail again makes no second task.
        if (FindLink(importEmail.EntryId) != null)
        {
            return SyncItemResultStatus.Skipped;
        }
        TaskRecord task = new TaskRecord(database);
        task.Name = importEmail.Subject;
        task.Description = importEmail.Body;
        if (importEmail.HasDeadline)
        {
            task.Deadline = importEmail.Deadline;
        }
        // Email links get the current time, not the mail's own. Synchronize never marks them, so
        // CleanUpUnmetLinks never removes them.
        CreateLink(SyncItemType.Email, SyncDirection.Import, task.TaskId, importEmail.EntryId, DateTime.Now);
        return SyncItemResultStatus.Success;
    }

    /// <summary>
    /// Sends the planner's tasks, appointments and contacts that have no link yet to Outlook.
    /// </summary>
    public void ExportNewRecords(OutlookPreferences preferences)
    {
        // A snapshot of every link's internal id, whatever its type or direction. Records linked
        // later in this call are not in it, but each record is visited only once anyway.
        Hashtable linked = new Hashtable();
        foreach (SyncRecord link in database.SyncRecords.SelectBase(null))
        {
            linked[link.InternalItemId] = link;
        }

        if (preferences.ExportAppointments && document.Options.Outlook.SyncAppointments)
        {
            foreach (AppointmentRecord appointment in database.Appointments.SelectBase(null))
            {
                // Skipped: anything already linked, private appointments unless private items
                // sync, and appointments outside SyncEngine.IsWithinSyncWindow.
                if (linked.ContainsKey(appointment.AppointmentId) || (appointment.IsPrivate && !document.Options.Outlook.SyncPrivate) || !SyncEngine.IsWithinSyncWindow(appointment.StartDateTime))
                {
                    continue;
                }
                // The Outlook item is disposed after its entry id and modification time have been
                // copied into the new link.
                using (AppointmentItem item = engine.CreateAppointment())
                {
                    item.ExportAppointment(preferences, appointment);
                    CreateLink(SyncItemType.Appointment, SyncDirection.Export, appointment.AppointmentId, item.EntryId, item.Appointment.LastModificationTime);
                }
            }
        }

        if (preferences.ExportTasks && document.Options.Outlook.SyncTasks)
        {
            foreach (TaskRecord task in database.Tasks.SelectBase(null))
            {
                // Completed tasks are sent only with ExportCompletedTasksToOutlook; IsExportedTask
                // applies the rest of the task export options.
                if (linked.ContainsKey(task.TaskId) || (task.IsCompleted && !preferences.ExportCompletedTasksToOutlook) || !IsExportedTask(task, preferences))
                {
                    continue;
                }
                using (TaskItem item = engine.CreateTask())
                {
                    item.PushTask(task, preferences);
                    CreateLink(SyncItemType.Task, SyncDirection.Export, task.TaskId, item.EntryId, item.LastModificationTime);
                }
            }
            foreach (ProjectEntity project in database.Projects.SelectBase(null))
            {
                // Goals and dreams are never sent; other projects follow the same rules as tasks.
                if (linked.ContainsKey(project.ProjectId) || project.IsGoalOrDream || (project.IsCompleted && !preferences.ExportCompletedTasksToOutlook) || !IsExportedTask(project, preferences))
                {
                    continue;
                }
                using (TaskItem item = engine.CreateTask())
                {
                    item.PushProject(project, preferences);
                    CreateLink(SyncItemType.Project, SyncDirection.Export, project.ProjectId, item.EntryId, item.LastModificationTime);
                }
            }
        }

        // An Outlook task sent for a task or project the options now leave out is deleted with its link.
        foreach (SyncRecord link in database.SyncRecords.SelectBase(null))
        {
            // Only task and project links are checked; for any other type the record stays null
            // and the link is skipped.
            DataRecord record = link.SyncItemType == SyncItemType.Project ? (DataRecord)database.Projects.FindById(link.InternalItemId)
                : link.SyncItemType == SyncItemType.Task ? database.Tasks.FindById(link.InternalItemId) : null;
            // This pass runs even when task export is off. Links made above already passed
            // IsExportedTask, so they are not undone here.
            if (record != null && preferences.DeleteNonExportedTasksInOutlook && link.SyncDirection == SyncDirection.Export && !IsExportedTask(record, preferences))
            {
                using (TaskItem item = engine.GetTaskById(link.ExternalItemId, null))
                {
                    // The link is removed only when the Outlook task was found and deleted;
                    // otherwise it stays and is checked again on the next run.
                    if (item != null && item.TryDeleteTask(preferences))
                    {
                        link.DeleteRecord(false, true);
                    }
                }
            }
        }

        if (preferences.ExportContacts && document.Options.Outlook.SyncContacts)
        {
            foreach (Contact contact in database.Contacts.SelectBase(null))
            {
                // Every unlinked contact is sent; unlike appointments, no private or sensitive
                // check applies.
                if (linked.ContainsKey(contact.ContactId))
                {
                    continue;
                }
                using (ContactItem item = engine.CreateContact())
                {
                    item.ApplyRecord(contact);
                    CreateLink(SyncItemType.Contact, SyncDirection.Export, contact.ContactId, item.EntryId, item.Contact.LastModificationTime);
                }
            }
        }
    }

    /// <summary>
    /// The task export options take this task or project: tasks or projects are included, a task
    /// has no subtasks when only leaf tasks go, its project is a personal one or a work one as those
    /// are chosen, and its own priority or its project's passes the priority filter.
    /// </summary>
    public static bool IsExportedTask(DataRecord record, OutlookPreferences preferences)
    {
        TaskRecord task = record as TaskRecord;
        // A record that is neither a task nor a project fails this cast.
        ProjectEntity project = task != null ? task.Project : (ProjectEntity)record;
        if (task != null ? !preferences.IncludeTasksInTaskExport || (preferences.OnlyExportLeafTasks && task.GetChildRecords().Count > 0) : !preferences.IncludeProjectsInTaskExport)
        {
            return false;
        }
        // A task with no project skips this check; otherwise the project's sensitivity chooses
        // between ExportPersonalPTs and ExportWorkPTs.
        if (project != null && !(project.Sensitivity == ProjectSensitivity.Personal ? preferences.ExportPersonalPTs : preferences.ExportWorkPTs))
        {
            return false;
        }
        // Either priority passing is enough. Under HighAndMedium, a task whose own priority is
        // neither High nor Medium range is still sent when its project's priority is High range.
        return (task != null && IsWithinPriorityFilter(task.Priority, preferences)) || (project != null && IsWithinPriorityFilter(project.Priority, preferences));
    }

    private static bool IsWithinPriorityFilter(int priority, OutlookPreferences preferences)
    {
        // High range always passes, Medium passes under HighAndMedium, and every range passes
        // under AllPriorities; any other filter value lets only High pass.
        PriorityRange range = DataRecord.GetPriorityRange(priority);
        return preferences.TaskExportPriorityFilter == TaskExportPriorityFilter.AllPriorities || range == PriorityRange.High
            || (preferences.TaskExportPriorityFilter == TaskExportPriorityFilter.HighAndMedium && range == PriorityRange.Medium);
    }

    /// <summary>
    /// A link still marked after the run names an Outlook item that is gone: the planner record
    /// it imported is deleted when deletions are passed on, and the link is removed.
    /// </summary>
    public void CleanUpUnmetLinks(OutlookPreferences preferences)
    {
        foreach (SyncRecord link in database.SyncRecords.SelectBase(null))
        {
            if (!link.ReadyForSyncCleanup)
            {
                continue;
            }
            // An item the run did not meet (older than the last sync) may still be in Outlook.
            IDisposable item = link.SyncItemType == SyncItemType.Appointment ? (IDisposable)engine.GetAppointmentById(link.ExternalItemId, false, null)
                : link.SyncItemType == SyncItemType.Task || link.SyncItemType == SyncItemType.Project ? engine.GetTaskById(link.ExternalItemId, null) : null;
            // An item still in Outlook keeps its link: the wrapper is disposed and the mark
            // cleared, so nothing is deleted. Contacts and other types are never looked up, so a
            // marked one goes straight to the deletion steps.
            if (item != null)
            {
                item.Dispose();
                link.ReadyForSyncCleanup = false;
                continue;
            }
            // Appointment deletes follow PropagateImportAppointmentDelete whatever the link's
            // direction. Task deletes need an import link and DeleteTasksInAPWhenDeletedInOutlook.
            // Projects and contacts lose only their link.
            if (link.SyncItemType == SyncItemType.Appointment && preferences.PropagateImportAppointmentDelete)
            {
                AppointmentRecord appointment = database.Appointments.FindById(link.InternalItemId);
                if (appointment != null && preferences.RequestOutlookDataDeleteConfirmation("Appointment", appointment.Subject))
                {
                    appointment.DeleteRecord(false, true);
                }
            }
            else if (link.SyncItemType == SyncItemType.Task && link.IsImport() && preferences.DeleteTasksInAPWhenDeletedInOutlook)
            {
                TaskRecord task = database.Tasks.FindById(link.InternalItemId);
                if (task != null && preferences.RequestOutlookDataDeleteConfirmation(StringDecoder.Decode("ᒽᓊᓜᓔ"), task.Name))
                {
                    task.DeleteRecord(false, true);
                }
            }
            // The link is removed even when the user declines or the record was not found, so a
            // kept record counts as unlinked to later exports.
            link.DeleteRecord(false, true);
        }
    }
}
