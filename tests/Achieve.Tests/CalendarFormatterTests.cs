/*
 * Reads an iCalendar recurrence text for its start and end, taking the times from the DTSTART and
 * DTEND lines as written; timed values give an event that is not all day.
 */
using System;
using Google.GData.Extensions;
using Xunit;

namespace Achieve.Tests
{
    public class CalendarFormatterTests
    {
        [Fact]
        public void RecurrenceTextIsReadForItsStartAndEnd()
        {
            string rule = "DTSTART;TZID=Europe/Berlin:20100301T090000\r\nDTEND;TZID=Europe/Berlin:20100301T103000\r\nRRULE:FREQ=WEEKLY;BYDAY=MO;UNTIL=20100531\r\n";

            When when = CalendarFormatter.ParseICalWhen(rule);

            Assert.Equal(new DateTime(2010, 3, 1, 9, 0, 0), CalendarFormatter.ParseICalStart(rule));
            Assert.Equal(new DateTime(2010, 3, 1, 10, 30, 0), when.EndTime);
            Assert.False(when.AllDay);
        }
    }
}
