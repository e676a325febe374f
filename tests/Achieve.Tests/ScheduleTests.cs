/*
 * Exercises the scheduling engine directly on a new DocumentModel's database, with no window
 * shown. The tests cover the occurrences of a daily recurrence, priority levelling of two
 * projects' tasks, a metric reminder reaching its time, week-planner time commitments written and
 * read back, a navigator following a reloaded planner, and a resource pool. Each test builds its
 * own document, so no state passes between them. The planner tests pass NoFocusAreas as the
 * commitment owner, and the levelling test makes its tasks through AddTask.
 */
using System;
using Dalriza.Common.Recurrence;
using Xunit;

namespace Achieve.Tests
{
    public class ScheduleTests
    {
        [Fact]
        public void DailyRecurrenceGivesItsOccurrencesDayAfterDay()
        {
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            // Start falls on Monday 4 March 2030 at 09:00; Period 1 with the daily pattern means
            // every day, and NoEnd puts no last date on the series.
            DateTime start = new DateTime(2030, 3, 4, 9, 0, 0);
            RecurrenceOccurrence recurrence = new RecurrenceOccurrence(database);
            recurrence.RecurrencePattern = RecurrencePattern.Daily;
            recurrence.Period = 1;
            recurrence.RangeStart = start;
            recurrence.RangeType = RecurrenceRange.NoEnd;

            DateTime occurrence = DateTime.MinValue;
            Assert.True(recurrence.TryFindOccurrence(start, TimeSpan.FromHours(1), start.Date, start.Date.AddDays(10), ref occurrence));
            Assert.Equal(start.Date, occurrence.Date);
            // The following occurrences come as days (the appointment gives them its time of day).
            Assert.True(recurrence.TryFindNextOccurrenceAfter(start.Date.AddDays(10), ref occurrence));
            Assert.Equal(start.Date.AddDays(1), occurrence.Date);
            // Each call goes on from the occurrence it is given by ref, so this one moves from 5
            // March to 6 March rather than repeating 5 March.
            Assert.True(recurrence.TryFindNextOccurrenceAfter(start.Date.AddDays(10), ref occurrence));
            Assert.Equal(start.Date.AddDays(2), occurrence.Date);
        }

        [Fact]
        public void BlockSchedulerPlacesTheUrgentProjectFirstInTheFreeTime()
        {
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            ProjectEntity urgent = new ProjectEntity(database);
            urgent.Name = "Urgent";
            // A lower Priority number marks the more urgent project here: Urgent gets 5 and Later
            // 150, and their tasks take the same values.
            urgent.Priority = 5;
            urgent.Status = Dalriza.Achieve.PTA.ProjectStatus.NotStarted;
            ProjectEntity later = new ProjectEntity(database);
            later.Name = "Later";
            later.Priority = 150;
            later.Status = Dalriza.Achieve.PTA.ProjectStatus.NotStarted;
            // Each task carries 6 * 60 = 360 minutes of effort, which is six hours, so the two
            // together need twelve hours.
            TaskRecord first = AddTask(database, urgent, 5, 6 * 60);
            TaskRecord second = AddTask(database, later, 150, 6 * 60);

            ProjectScheduler scheduler = new ProjectScheduler(document);
            scheduler.Start(true);
            scheduler.ApplyLevelling(true);

            // The default resource works 8 hours a weekday, from today on: the urgent task is
            // placed first, the later one in the time left after it, so it ends on a later day.
            Assert.True(first.HasTargetStartDate && second.HasTargetStartDate);
            Assert.True(first.TargetStartDate >= DateTime.Today);
            Assert.True(first.TargetStartDate <= second.TargetStartDate);
            Assert.True(first.TargetEndDate <= second.TargetEndDate);
            Assert.True(second.TargetEndDate > first.TargetStartDate);
        }

        [Fact]
        public void MetricReminderComesDueAndIsReported()
        {
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            MetricRecord metric = new MetricRecord(database);
            metric.Title = "Weigh in";
            // With HasReminder on, RefreshReminders is expected to register a reminder for the
            // metric; the loop keeps the last one registered.
            metric.HasReminder = true;

            ReminderManager manager = new ReminderManager(document);
            manager.RefreshReminders();
            Reminder reminder = null;
            foreach (IReminder registered in manager.Service.Reminders)
                reminder = (Reminder)registered;
            Assert.NotNull(reminder);

            System.Collections.ArrayList reported = new System.Collections.ArrayList();
            // The handler is attached before CheckReminders because the reminders that come due
            // are reported through this event during that call.
            manager.Service.ReminderExpired += delegate(object sender, ReminderEventArgs e) { reported.AddRange(e.Reminders); };
            // Checking one minute past ReminderTime makes the reminder due; afterwards it is
            // marked expired and the service holds no reminders.
            manager.Service.CheckReminders(reminder.ReminderTime.AddMinutes(1));

            Assert.True(reported.Contains(reminder));
            Assert.True(reminder.IsExpired);
            Assert.Empty(manager.Service.Reminders);
            manager.Dispose();
        }

        [Fact]
        public void WeekPlannerCommitmentIsSavedAndReadBack()
        {
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            Resource resource = new Resource(database);
            resource.ResourceName = "Me";
            // Monday through Friday get 8 * 60 = 480 minutes each and the weekend none, so the
            // week holds 2400 minutes, or 40 hours.
            resource.SetMondayHours(new TimeDuration(8 * 60));
            resource.WorkHoursTuesday = 8 * 60;
            resource.WorkHoursWednesday = 8 * 60;
            resource.WorkHoursThursday = 8 * 60;
            resource.WorkHoursFriday = 8 * 60;
            resource.WorkHoursSaturday = 0;
            resource.WorkHoursSunday = 0;
            ProjectEntity project = new ProjectEntity(database);
            project.Name = "Garden";
            project.Status = Dalriza.Achieve.PTA.ProjectStatus.NotStarted;
            project.DefaultResourceId = resource.ResourceId;
            ProjectEntity other = new ProjectEntity(database);
            other.Name = "Someone else's";
            // 4 March 2030 is a Monday, the first of the five working days set above.
            DateTime weekStart = new DateTime(2030, 3, 4);
            ProjectCollection projects = new ProjectCollection(database, null);

            PIProjectCollection planner = new PIProjectCollection(document, projects, resource, weekStart, new NoFocusAreas());
            planner.Load();
            // Of the two projects, only Garden is loaded; it has a status and this resource as its
            // default, and the other project has neither set.
            Assert.Equal(1, planner.Count);
            ProjectScheduleEntry entry = planner.GetPIProjectFromId(project.ProjectId);
            Assert.NotNull(entry);
            int changes = 0;
            planner.Changed += delegate { changes++; };
            // 10 * 60 = 600 minutes of the week's 2400; GetPercentage gives hundredths of a
            // percent, so 25% reads as 2500.
            entry.SetCommittedTime(new TimeDuration(10 * 60));
            Assert.Equal(1, changes);
            // 10 of the resource's 40 hours in the week.
            Assert.Equal(2500, entry.GetPercentage());
            planner.Save();

            // A second planner over the same document, resource and week loads what Save wrote,
            // not the first planner's entries.
            PIProjectCollection again = new PIProjectCollection(document, projects, resource, weekStart, new NoFocusAreas());
            again.Load();
            ProjectScheduleEntry read = again.GetPIProjectFromId(project.ProjectId);
            Assert.Equal(10 * 60, read.GetCommittedTime().TotalMinutes);
            // SaveToDatabase on the first entry returns the id of its stored commitment row, which
            // must be the same row the second planner read back.
            Assert.Equal(entry.SaveToDatabase(), read.GetTimeCommitment().ProjectTimeCommitmentId);
        }

        [Fact]
        public void CommitmentNavigatorIsRebuiltBeforeItTellsOfAChange()
        {
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            Resource resource = new Resource(database);
            ProjectEntity project = new ProjectEntity(database);
            project.Name = "Garden";
            project.Status = Dalriza.Achieve.PTA.ProjectStatus.NotStarted;
            project.DefaultResourceId = resource.ResourceId;
            PIProjectCollection planner = new PIProjectCollection(document, new ProjectCollection(database, null), resource, new DateTime(2030, 3, 4), new NoFocusAreas());
            planner.Load();
            ScheduleNavigator navigator = new ScheduleNavigator();
            navigator.AddSource(planner);
            navigator.Initialize();
            // This change is made on an entry from the first load, before the reload below
            // replaces the entries.
            planner.GetPIProjectFromId(project.ProjectId).SetCommittedTime(new TimeDuration(60));

            // Reloading replaces the entries; the next change must show the new one as current.
            planner.Load();
            ProjectScheduleEntry fresh = planner.GetPIProjectFromId(project.ProjectId);
            ProjectScheduleEntry seen = null;
            // The handler is added after the reload, so it sees only the change made on the fresh
            // entry.
            navigator.AddChangedHandler(delegate { seen = navigator.GetCurrent(); });
            fresh.SetCommittedTime(new TimeDuration(60));
            Assert.Same(fresh, seen);
        }

        [Fact]
        public void ResourcePoolHoldsSeveralResources()
        {
            DocumentModel document = new DocumentModel();
            ProjectDataSet database = document.GetDatabase();
            ResourcePool pool = new ResourcePool(database);
            Resource first = new Resource(database);
            Resource second = new Resource(database);
            // Each Associate call links one resource to the pool, so two distinct resources give a
            // count of 2.
            pool.Resources.Associate(first);
            pool.Resources.Associate(second);
            Assert.Equal(2, pool.Resources.Count);
            Assert.True(pool.Resources.Contains(first) && pool.Resources.Contains(second));
        }

        private class NoFocusAreas : ITimeCommitmentOwner
        {
            /// <summary>
            /// Reports no result area as a focus area, whatever area it is given.
            /// </summary>
            public bool IsFocusArea(ResultArea resultArea)
            {
                return false;
            }
        }

        private static TaskRecord AddTask(ProjectDataSet database, ProjectEntity project, int priority, int minutes)
        {
            TaskRecord task = new TaskRecord(database);
            // The task is named after its project, as in "Urgent task", and takes the priority and
            // effort it is given, with the minutes turned into a TimeDuration.
            task.Name = project.Name + " task";
            task.ProjectId = project.ProjectId;
            task.Priority = priority;
            task.EffortLeft = new TimeDuration(minutes);
            return task;
        }
    }
}
