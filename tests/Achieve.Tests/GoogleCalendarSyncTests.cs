/*
 * Runs GoogleCalendarSync between a document and the Google calendar named planner, and uses the
 * GData CalendarService to read and change the remote events between syncs. Before any record is
 * made, each test points the static CalendarService.StoreFolder at a temp folder named with a new
 * Guid and deletes that folder at the end. The first test changes and deletes events on the Google
 * side and checks that the next sync brings the rename and the deletion into the document. The
 * second sends a weekly series with one deleted and one moved occurrence up, then reads it into a
 * second, empty document.
 */
using System;
using System.IO;
using System.Threading;
using Dalriza.Common.Recurrence;
using Google.GData.Calendar;
using Google.GData.Client;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Has no fixture state. Each test sets the static StoreFolder itself, so tests running at the
    /// same time would share whichever folder was set last.
    /// </summary>
    public class GoogleCalendarSyncTests
    {
        /// <summary>
        /// Changes made in Google are applied on the next sync: the renamed event's title replaces
        /// the subject in the document, and the deleted event's appointment is removed.
        /// </summary>
        [Fact]
        public void EventsChangedAndDeletedInGoogleComeBackOnTheNextSync()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Calendar" + Guid.NewGuid().ToString("N"));
            CalendarService.StoreFolder = folder;
            DocumentModel document = new DocumentModel();
            document.Settings.Sync.EnableSso = true;
            document.Settings.Sync.EnableOAuth = true;
            document.Settings.Sync.EnableAutoResolve = true;
            document.Settings.Sync.EnableConflictNotify = false;
            AppointmentRecord review = new AppointmentRecord(document.Database);
            review.Subject = "Review";
            review.StartDateTime = DateTime.Today.AddDays(3).AddHours(14);
            review.EndDateTime = DateTime.Today.AddDays(3).AddHours(15);
            AppointmentRecord lunch = new AppointmentRecord(document.Database);
            lunch.Subject = "Lunch";
            lunch.StartDateTime = DateTime.Today.AddDays(4).AddHours(12);
            lunch.EndDateTime = DateTime.Today.AddDays(4).AddHours(13);
            // The lunch id is kept so that, after the second sync, the test can check that no
            // appointment with it remains.
            Guid lunchId = lunch.AppointmentId;

            // Synchronize must return true for the test to go on; every sync in this file passes
            // null and DateTime.MinValue the same way.
            Assert.True(new GoogleCalendarSync(document, null, "planner", new SyncLogger()).Synchronize(false, DateTime.MinValue));

            CalendarService service = new CalendarService("Achieve test");
            EventQuery query = new EventQuery("https://www.google.com/calendar/feeds/planner/private/full");
            EventFeed feed = service.Query(query);
            // Exactly two entries show that the first sync sent both appointments and nothing
            // else.
            Assert.Equal(2, feed.Entries.Count);
            Thread.Sleep(1100);
            // Review is renamed and every other entry is deleted; with only two entries, the
            // deleted one is Lunch.
            foreach (EventEntry entry in feed.Entries)
            {
                if (entry.Title.Text == "Review")
                {
                    entry.Title.Text = "Review (Google)";
                    service.Update(entry);
                }
                else
                {
                    entry.Delete();
                }
            }

            // A new GoogleCalendarSync over the same document pulls the remote rename and
            // deletion.
            Assert.True(new GoogleCalendarSync(document, null, "planner", new SyncLogger()).Synchronize(false, DateTime.MinValue));

            Assert.Equal("Review (Google)", review.Subject);
            Assert.Null(document.Database.Appointments.FindById(lunchId));
            Directory.Delete(folder, true);
        }

        // A weekly series with one occurrence deleted and one moved goes to Google as the
        // series and two exceptions, and another document taking the calendar in gets both back.
        [Fact]
        public void RecurrenceExceptionsGoToGoogleAndComeBackIntoAnotherDocument()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Calendar" + Guid.NewGuid().ToString("N"));
            CalendarService.StoreFolder = folder;
            // Starts from tomorrow and steps forward to the next Monday, so the series always
            // starts on a Monday at least a day ahead. If today is Sunday, the start is tomorrow;
            // if today is Monday, it is a week later.
            DateTime monday = DateTime.Today.AddDays(1);
            while (monday.DayOfWeek != DayOfWeek.Monday)
                monday = monday.AddDays(1);
            DocumentModel document = new DocumentModel();
            document.Settings.Sync.EnableOAuth = true;
            AppointmentRecord standup = new AppointmentRecord(document.Database);
            standup.Subject = "Standup";
            standup.StartDateTime = monday.AddHours(9);
            standup.EndDateTime = monday.AddHours(9.5);
            // The recurrence is its own record, linked to the appointment by id. It is then filled
            // from iCalendar DTSTART and RRULE text: weekly, six occurrences from that Monday at
            // 09:00.
            RecurrenceOccurrence recurrence = new RecurrenceOccurrence(document.Database);
            standup.RecurrenceId = recurrence.RecurrenceId;
            CalendarFormatter.ApplyRecurrenceRule("DTSTART:" + monday.ToString("yyyyMMdd") + "T090000\r\nRRULE:FREQ=WEEKLY;COUNT=6\r\n", recurrence);
            standup.IsRecurring = true;
            // Deletes the second occurrence, one week after the first.
            standup.DeleteAppointmentOccurrence(monday.AddDays(7).AddHours(9), false);
            // Moves the third occurrence, two weeks after the first, to the Tuesday after it at
            // the same time. This gives an exception record that gets its own subject.
            AppointmentRecord moved = standup.CreateRecurrenceExceptionRecord(monday.AddDays(14).AddHours(9), monday.AddDays(15).AddHours(9));
            moved.Subject = "Standup (Tuesday)";
            // The finally resets StoreFolder to null and removes the folder even when an assertion
            // fails.
            try
            {
                Assert.True(new GoogleCalendarSync(document, null, "planner", new SyncLogger()).Synchronize(false, DateTime.MinValue));
                EventFeed feed = new CalendarService("Achieve test").Query(new EventQuery("https://www.google.com/calendar/feeds/planner/private/full"));
                // Three entries: the series, plus one each for the deleted and the moved
                // occurrence.
                Assert.Equal(3, feed.Entries.Count);

                // The second document starts empty with SSO on, so everything it holds after the
                // sync came from Google.
                DocumentModel other = new DocumentModel();
                other.Settings.Sync.EnableSso = true;
                Assert.True(new GoogleCalendarSync(other, null, "planner", new SyncLogger()).Synchronize(false, DateTime.MinValue));

                AppointmentRecord series = null;
                // Only one appointment may not break the recurrence; a second one trips
                // Assert.Null, so the loop finds the series itself.
                foreach (AppointmentRecord appointment in other.Database.Appointments.SelectBase(null))
                {
                    if (!appointment.BreaksRecurrence)
                    {
                        Assert.Null(series);
                        series = appointment;
                    }
                }
                Assert.True(series.IsRecurring);
                RecurrenceOccurrence imported = series.GetRecurrencePattern();
                // COUNT=6 must come back as an after-occurrences range with a period of 6.
                Assert.Equal(RecurrenceRange.AfterOccurrences, imported.RangeType);
                Assert.Equal(6, imported.RangePeriod);
                Assert.Equal(1, imported.RecurrenceDeletions.Count);
                // The deletion is matched on its date only: the Monday one week after the start.
                foreach (DeletionRecord deletion in imported.RecurrenceDeletions)
                    Assert.Equal(monday.AddDays(7), deletion.Date.Date);
                int moves = 0;
                // Only appointments that break the recurrence are checked. The moved one keeps its
                // Tuesday start, while RecurrenceDate still holds the Monday it replaced.
                foreach (AppointmentRecord occurrence in imported.Appointments)
                {
                    if (!occurrence.BreaksRecurrence)
                        continue;
                    moves++;
                    Assert.Equal("Standup (Tuesday)", occurrence.Subject);
                    Assert.Equal(monday.AddDays(15).AddHours(9), occurrence.StartDateTime);
                    Assert.Equal(monday.AddDays(14), occurrence.RecurrenceDate.Date);
                }
                Assert.Equal(1, moves);
            }
            finally
            {
                CalendarService.StoreFolder = null;
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
