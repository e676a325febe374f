using System;
using System.Collections;

/// <summary>
/// What the block scheduler asks of the document: its clock, its scheduling options and which
/// resources are the plan's own people.
/// </summary>
public partial class DocumentModel
{
    private bool purgeSchedule = true;
    private bool effortDriven = true;
    private int identificationNumber = 15;

    /// <summary>
    /// The number the calendar views report as their instance number until they are given their own
    /// (CalendarSource.SetVisibleRecordCount).
    /// </summary>
    public int IdentificationNumber
    {
        get { return identificationNumber; }
        set { identificationNumber = value; }
    }

    /// <summary>
    /// The document's present moment.
    /// </summary>
    public DateTime Now
    {
        get { return DateTime.Now; }
    }

    /// <summary>
    /// Whether a scheduling run drops the hours of today already gone (and so schedules from now).
    /// </summary>
    public bool PurgeSchedule
    {
        get { return purgeSchedule; }
        set { purgeSchedule = value; }
    }

    /// <summary>
    /// Whether the scheduler places the tasks' effort left rather than their duration.
    /// </summary>
    public bool EffortDriven
    {
        get { return effortDriven; }
        set { effortDriven = value; }
    }

    /// <summary>
    /// A plan person is a resource that is a user's work or personal resource.
    /// </summary>
    public bool IsValidPlanPerson(Guid resourceId)
    {
        foreach (UserResourceRecord user in GetDatabase().Users.SelectBase(null))
        {
            if (resourceId.Equals(user.WorkResourceId) || resourceId.Equals(user.PersonalResourceId))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Runs the block scheduler over the document's projects: each project's work is placed in its
    /// resources' free time, in priority order, the dates are written into the tasks, and the views
    /// are told. The schedule commands (Actions > Schedule Block and the project block commands)
    /// call it after changing a project's block.
    /// </summary>
    public void ScheduleProjects()
    {
        ProjectScheduler scheduler = new ProjectScheduler(this);
        scheduler.Start(true);
        scheduler.ApplyLevelling(true);
        UpdateAllViews();
    }

    /// <summary>
    /// Makes sure the user has a work and a personal resource (the resource categories and the
    /// scheduler plan for both): a missing one is made and named after the user.
    /// </summary>
    public void IssueResourceCheck()
    {
        UserResourceRecord user = GetUserResources();
        bool created = false;
        if (user.WorkResource == null)
        {
            user.WorkResourceId = new Resource(GetDatabase()).ResourceId;
            created = true;
        }
        if (user.PersonalResource == null)
        {
            user.PersonalResourceId = new Resource(GetDatabase()).ResourceId;
            created = true;
        }
        if (created)
        {
            user.UpdateResourceNames();
        }
    }
}
