/*
 * Checks RecurrenceRule date arithmetic directly on fixed dates, with no window or document.
 */
using System;
using Xunit;

namespace Achieve.Tests
{
    public class RecurrenceTests
    {
        [Fact]
        public void WeeklyRuleGivesItsOccurrences()
        {
            RecurrenceRule rule = new RecurrenceRule(new DateTime(2024, 1, 1));
            // 2024-01-01 is a Monday. The asserted dates make the four occurrences Mon Jan 1, Wed
            // Jan 3, Mon Jan 8 and Wed Jan 10, at a one-week interval.
            rule.SetWeekly(new DateTime(2024, 1, 1), 1, false, true, false, true, false, false, false);
            rule.SetEndAfterOccurrences(4);

            DateTime occurrence = DateTime.MinValue;
            Assert.True(rule.TryGetNthOccurrence(0, ref occurrence));
            Assert.Equal(new DateTime(2024, 1, 1), occurrence.Date);
            Assert.True(rule.TryGetNthOccurrence(1, ref occurrence));
            Assert.Equal(new DateTime(2024, 1, 3), occurrence.Date);
            Assert.True(rule.TryGetNthOccurrence(3, ref occurrence));
            Assert.Equal(new DateTime(2024, 1, 10), occurrence.Date);
            // The rule ends after four occurrences; CountOccurrences counts the pattern's days between two dates.
            Assert.False(rule.TryGetNthOccurrence(4, ref occurrence));
            // The count of 4 runs from Jan 1 to Jan 10, including both end dates.
            Assert.Equal(4, rule.CountOccurrences(new DateTime(2024, 1, 1), new DateTime(2024, 1, 10)));
        }

        [Fact]
        public void YearlyFloatingCountKeepsTheFinalYearAfterItsDate()
        {
            RecurrenceRule rule = new RecurrenceRule(new DateTime(2030, 1, 1));
            // The counted span starts on 2030-03-12, which is itself the second Tuesday of March
            // 2030, so it opens on an occurrence.
            rule.SetYearlyFloating(new DateTime(2030, 1, 1), Dalriza.Common.Recurrence.RecurrenceWeek.Second, Dalriza.Common.Recurrence.RecurrenceWeekday.Tuesday, 3, 1);

            // The second Tuesday of March 2032 is March 9; a day in May of that year is past it.
            int atDate = rule.CountOccurrences(new DateTime(2030, 3, 12), new DateTime(2032, 3, 9));
            // Both counts end in 2032. The later end date is past that year's occurrence and must
            // neither add nor drop one.
            Assert.Equal(atDate, rule.CountOccurrences(new DateTime(2030, 3, 12), new DateTime(2032, 5, 5)));
        }
    }
}
