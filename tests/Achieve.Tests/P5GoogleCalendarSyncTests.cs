using System;
using System.IO;
using System.Threading;
using Google.GData.Calendar;
using Google.GData.Client;
using Xunit;

namespace Achieve.Tests
{
    public class P5GoogleCalendarSyncTests
    {
        [Fact]
        public void EventsChangedAndDeletedInGoogleComeBackOnTheNextSync()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P5Calendar" + Guid.NewGuid().ToString("N"));
            CalendarService.StoreFolder = folder;
            DocumentModel document = new DocumentModel();
            document.Settings.Sync.EnableSso = true;
            document.Settings.Sync.EnableOAuth = true;
            document.Settings.Sync.EnableAutoResolve = true;
            document.Settings.Sync.EnableConflictNotify = false;
            Appointment3 review = new Appointment3(document.Database);
            review.Subject = "Review";
            review.StartDateTime = DateTime.Today.AddDays(3).AddHours(14);
            review.EndDateTime = DateTime.Today.AddDays(3).AddHours(15);
            Appointment3 lunch = new Appointment3(document.Database);
            lunch.Subject = "Lunch";
            lunch.StartDateTime = DateTime.Today.AddDays(4).AddHours(12);
            lunch.EndDateTime = DateTime.Today.AddDays(4).AddHours(13);
            Guid lunchId = lunch.AppointmentId;

            Assert.True(new GoogleCalendarSync(document, null, "planner", new SyncLogger()).Synchronize(false, DateTime.MinValue));

            CalendarService service = new CalendarService("P5 test");
            EventQuery query = new EventQuery("https://www.google.com/calendar/feeds/planner/private/full");
            EventFeed feed = service.Query(query);
            Assert.Equal(2, feed.Entries.Count);
            Thread.Sleep(1100);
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

            Assert.True(new GoogleCalendarSync(document, null, "planner", new SyncLogger()).Synchronize(false, DateTime.MinValue));

            Assert.Equal("Review (Google)", review.Subject);
            Assert.Null(document.Database.Appointments.FindById(lunchId));
            Directory.Delete(folder, true);
        }
    }
}
