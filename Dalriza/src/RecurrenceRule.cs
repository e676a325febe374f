/// <summary>
/// Encapsulates a recurring pattern as described by RecurrencePattern.
/// </summary>
public class RecurrenceRule
{
    private System.Int32 interval = 1;
    private Dalriza.Common.Recurrence.RecurrencePattern pattern;
    private System.Int32 primaryValue;
    private System.Int32 secondaryValue;
    private System.DateTime startDate = System.DateTime.MinValue;
    private Dalriza.Common.Recurrence.RecurrenceRange range;
    private System.Int32 occurrenceCount;
    private System.DateTime endDate = System.DateTime.MaxValue;
    private System.Boolean endDateComputed;

    /// <summary>
    /// Constructs a weekly pattern that recurs on the weekday of the given start date.
    /// </summary>
    public RecurrenceRule(System.DateTime start)
    {
        startDate = start;
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.Weekly;
        // primaryValue is still zero here, so this sets exactly the start's weekday bit.
        this.primaryValue |= (int) ToWeekdayBitmap(start.DayOfWeek);
        this.interval = 1;
    }

    /// <summary>
    /// Constructs a pattern from all of its stored values.
    /// </summary>
    /// <param name="start">The start date.</param>
    /// <param name="recurrencePattern">The kind of pattern.</param>
    /// <param name="every">The interval between occurrences.</param>
    /// <param name="primary">The first pattern value.</param>
    /// <param name="secondary">The second pattern value.</param>
    /// <param name="recurrenceRange">How the pattern ends.</param>
    /// <param name="count">The number of occurrences.</param>
    /// <param name="end">The end date.</param>
    public RecurrenceRule(System.DateTime start, Dalriza.Common.Recurrence.RecurrencePattern recurrencePattern, int every, int primary, int secondary, Dalriza.Common.Recurrence.RecurrenceRange recurrenceRange, int count, System.DateTime end)
    {
        startDate = start;
        pattern = recurrencePattern;
        interval = every;
        primaryValue = primary;
        secondaryValue = secondary;
        range = recurrenceRange;
        occurrenceCount = count;
        endDate = end;
        ComputeFirstOccurrence();
    }

    /// <summary>
    /// Constructs a daily regenerating pattern.
    /// </summary>
    public RecurrenceRule()
    {
        startDate = System.DateTime.MinValue;
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.RegenerateDaily;
        interval = 1;
    }

    public void AlignStart(System.DateTime date)
    {
        // For YearlyFloatingNew the start must remain the 1st of the pattern's month. A date later
        // in its year than that month moves it to the next year. Example: a March pattern aligned to a date
        // in May of the start year starts from March 1 of the following year.
        if (this.Pattern == Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew)
        {
            int year = date.Year;
            int month = date.Month;
            if (month > startDate.Month)
            {
                year++;
            }
            startDate = new System.DateTime(year, startDate.Month, 1);
        }
        else
        {
            startDate = date;
        }
        ComputeFirstOccurrence();
    }

    /// <summary>
    /// Performs a comparison of changeable fields of the RecurrenceRule and returns whether they are the
    /// same.
    /// </summary>
    /// <param name="other">The rule to compare with.</param>
    /// <returns>Whether the two rules have the same recurrence pattern.</returns>
    public bool MatchesRule(RecurrenceRule other)
    {
        UpdateEndDate();
        other.UpdateEndDate();
        // Both end dates are refreshed first, so rules with a count compare their derived end
        // dates, not stale values.
        return primaryValue == other.primaryValue && secondaryValue == other.secondaryValue && pattern == other.pattern && interval == other.interval && occurrenceCount == other.occurrenceCount && range == other.range && startDate == other.startDate && endDate == other.endDate;
    }
    #region Serialization

    /// <summary>
    /// See the <see cref="ToBytes"/> method.
    /// </summary>
    /// <param name="data">the blob to deserialize</param>
    /// <returns>the deserialized blob</returns>
    public static RecurrenceRule FromBytes(byte[] data)
    {
        // null, empty, unknown-version and malformed input all give null rather than an exception.
        if (data == null || data.Length == 0)
        {
            return null;
        }

        try
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
            {
                // The layout read here must match ToBytes field for field. It is a ushort version,
                // a byte pattern, interval, primary value, secondary value, start ticks, a byte
                // range, count and end ticks.
                ushort version = reader.ReadUInt16();
                if (version == 1)
                {
                    RecurrenceRule rule = new RecurrenceRule();
                    rule.pattern = (Dalriza.Common.Recurrence.RecurrencePattern) reader.ReadByte();
                    rule.interval = reader.ReadInt32();
                    rule.primaryValue = reader.ReadInt32();
                    rule.secondaryValue = reader.ReadInt32();
                    rule.startDate = new System.DateTime(reader.ReadInt64());
                    rule.range = (Dalriza.Common.Recurrence.RecurrenceRange) reader.ReadByte();
                    rule.occurrenceCount = reader.ReadInt32();
                    rule.endDate = new System.DateTime(reader.ReadInt64());
                    // Loading re-aligns the start, so a stored start that does not match the
                    // pattern comes back moved to its first occurrence.
                    rule.ComputeFirstOccurrence();
                    return rule;
                }
                return null;
            }
        }
        catch (System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Serializes a RecurrenceRule into a byte array.
    /// </summary>
    /// <returns>The serialized byte array.</returns>
    public byte[] ToBytes()
    {
        try
        {
            // The capacity of 36 equals the bytes written: 2 + 1 + 4 + 4 + 4 + 8 + 1 + 4 + 8.
            // GetBuffer then returns exactly the written bytes. If the layout grows past the
            // capacity, the buffer can carry unused trailing bytes.
            System.IO.MemoryStream stream = new System.IO.MemoryStream(36);
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            // Version 1 is the only one FromBytes accepts.
            writer.Write((ushort) 1);
            writer.Write((byte) pattern);
            writer.Write(interval);
            writer.Write(primaryValue);
            writer.Write(secondaryValue);
            writer.Write(startDate.Ticks);
            writer.Write((byte) range);
            writer.Write(occurrenceCount);
            writer.Write(endDate.Ticks);
            writer.Close();
            return stream.GetBuffer();
        }
        catch (System.Exception)
        {
            return null;
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Determines whether or not a given recurrence pattern should cause the recurring data
    /// to be automatically regenerated.
    /// </summary>
    /// <param name="recurrencePattern">The recurrence pattern.</param>
    /// <returns>True if the given recurrence pattern should cause the recurring data to be automatically
    /// regenerated, false otherwise.</returns>
    public static bool IsRegeneratingPattern(Dalriza.Common.Recurrence.RecurrencePattern recurrencePattern)
    {
        switch (recurrencePattern)
        {
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateDaily:
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateWeekly:
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateMonthly:
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateYearly:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Builds a DateTime by using the year, month, and day. If you give the day count as 29 or 30 but the month is February, 
    /// this method will give you Feb 28th or 29th.
    /// </summary>
    /// <param name="year">The year to build with.</param>
    /// <param name="month">The month to build with. If this is out of range, it is clamped to 1 to 12.</param>
    /// <param name="day">The day to build with.</param>
    /// <returns></returns>
    public static System.DateTime MakeDate(int year, int month, int day)
    {
        if (month <= 0)
        {
            month = 1;
        }
        if (month > 12)
        {
            month = 12;
        }
        if (day <= 0)
        {
            day = 1;
        }
        // Only days past 28 can overflow a month. They are clamped to its length. Example: (2023,
        // 2, 31) gives February 28.
        if (day > 28)
        {
            int daysInMonth = System.DateTime.DaysInMonth(year, month);
            return new System.DateTime(year, month, day <= daysInMonth ? day : daysInMonth);
        }
        else
        {
            return new System.DateTime(year, month, day);
        }
    }

    /// <summary>
    /// Builds a DateTime by using the month, and day.     
    /// </summary>
    /// <param name="date">The DateTime to use as a reference.</param>
    /// <param name="months">The month offset. This value can exceed 12, in order to carry to the next year or even the next
    /// decade. Negative values are okay as well.</param>
    /// <returns></returns>
    public static System.DateTime AddMonths(System.DateTime date, int months)
    {
        // Any out-of-range month is folded into years. Example: March with -5 months gives years
        // -1 and month 10, so October of the previous year. January 31 plus one month is clamped
        // by MakeDate to the end of February.
        int years = months / 12;
        months %= 12;
        if (date.Month + months > 12)
        {
            years++;
            months -= 12;
        }
        else if (date.Month + months < 1)
        {
            years--;
            months += 12;
        }
        return MakeDate(date.Year + years, date.Month + months, date.Day);
    }

    /// <summary>
    /// Calculates how many months have passed between the two dates.
    /// </summary>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <returns></returns>
    public static int MonthsBetween(System.DateTime first, System.DateTime second)
    {
        return MonthsBetweenAdjusted(first, second, true);
    }

    /// <summary>
    /// Calculates how many months have passed between the two dates.
    /// </summary>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <param name="punctual"></param>
    /// <returns></returns>
    public static int MonthsBetweenAdjusted(System.DateTime first, System.DateTime second, bool punctual)
    {
        int yearMonths = (second.Year - first.Year) * 12;
        int months = (second.Month - first.Month) + yearMonths;
        if (punctual)
        {
            // With punctual counting, a month is not complete until the day of the month is
            // reached. Example: Jan 31 to Feb 15 gives 1 - 1 = 0.
            if (months > 0 && second.Day < first.Day)
            {
                months--;
            }
            if (months < 0 && second.Day > first.Day)
            {
                months++;
            }
        }
        return months;
    }

    /// <summary>
    /// Calculates how many years have passed between the two dates.
    /// </summary>
    /// <param name="first">date1</param>
    /// <param name="second">date2</param>
    /// <param name="punctual">should we use the "punctual" method</param>
    /// <returns>an integer.</returns>
    public static int YearsBetween(System.DateTime first, System.DateTime second, bool punctual)
    {
        int years = (second.Year - first.Year);
        if (punctual)
        {
            if (years > 0)
            {
                // Example: 2020-06-15 to 2023-06-14 gives 3, reduced to 2 because the anniversary
                // is not yet reached.
                if (second.Month < first.Month || (second.Month == first.Month && second.Day < first.Day))
                {
                    years--;
                }
            }
            if (years < 0)
            {
                if (second.Month > first.Month || (second.Month == first.Month && second.Day > first.Day))
                {
                    years++;
                }
            }
        }
        return years;
    }

    /// <summary>
    /// Converts from RecurrenceWeekday to DayOfWeek
    /// </summary>
    /// <param name="weekday">The RecurrenceWeekday to convert.</param>
    /// <returns>The corresponding DayOfWeek.</returns>
    public static System.DayOfWeek ToDayOfWeek(Dalriza.Common.Recurrence.RecurrenceWeekday weekday)
    {
        switch (weekday)
        {
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Sunday:
                return System.DayOfWeek.Sunday;
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Monday:
                return System.DayOfWeek.Monday;
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Tuesday:
                return System.DayOfWeek.Tuesday;
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Wednesday:
                return System.DayOfWeek.Wednesday;
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Thursday:
                return System.DayOfWeek.Thursday;
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Friday:
                return System.DayOfWeek.Friday;
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Saturday:
                return System.DayOfWeek.Saturday;
            default:
                return System.DayOfWeek.Sunday;
        }
    }

    /// <summary>
    /// Converts from DayOfWeek to RecurrenceWeekdayBitmap.
    /// </summary>
    /// <param name="day">The DayOfWeek to convert.</param>
    /// <returns>The corresponding RecurrenceWeekdayBitmap.</returns>
    public static Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap ToWeekdayBitmap(System.DayOfWeek day)
    {
        switch (day)
        {
            case System.DayOfWeek.Sunday:
                return Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap.Sunday;
            case System.DayOfWeek.Monday:
                return Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap.Monday;
            case System.DayOfWeek.Tuesday:
                return Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap.Tuesday;
            case System.DayOfWeek.Wednesday:
                return Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap.Wednesday;
            case System.DayOfWeek.Thursday:
                return Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap.Thursday;
            case System.DayOfWeek.Friday:
                return Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap.Friday;
            case System.DayOfWeek.Saturday:
                return Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap.Saturday;
            default:
                return Dalriza.Common.Recurrence.RecurrenceWeekdayBitmap.Sunday;
        }
    }

    /// <summary>
    /// A function to get the day on which a given week affects.
    /// </summary>
    /// <param name="month">Since the week parameter is relative to any given month, we pass in a date in that month. The day of the month is irrelevant.</param>
    /// <param name="week">A recurrence week, for example Third.</param>
    /// <param name="day">A day of the 7 day week.</param>
    /// <returns></returns>
    public static int NthWeekdayOfMonth(System.DateTime month, Dalriza.Common.Recurrence.RecurrenceWeek week, System.DayOfWeek day)
    {
        month = new System.DateTime(month.Year, month.Month, 1);
        int weekIndex = (int) week;

        // "last" could be in the 4th or 5th week.
        int offset = ((int) day) - ((int) month.DayOfWeek);
        if (week == Dalriza.Common.Recurrence.RecurrenceWeek.Last)
        {
            int daysInMonth = System.DateTime.DaysInMonth(month.Year, month.Month);
            if (daysInMonth >= 29)
            {
                // For "last" the fifth occurrence is tried first and kept only if it still fits in
                // the month. Example: a 31-day month starting on a Wednesday, asking for Monday.
                // offset is -2, so 36 - 2 = 34, which is past 31, so day 27 is used. The Mondays
                // are the 6th, 13th, 20th and 27th.
                if (offset < 0)
                {
                    if ((36 + offset) <= daysInMonth)
                    {
                        return 36 + offset;
                    }
                    else
                    {
                        return 29 + offset;
                    }
                }
                else
                {
                    if ((29 + offset) <= daysInMonth)
                    {
                        return 29 + offset;
                    }
                    else
                    {
                        return 22 + offset;
                    }
                }
            }
            else
            {
                // With 28 days every weekday occurs exactly four times, so "last" is the fourth.
                weekIndex = 3; // a 28 day month has only four weeks
            }
        }
        if (offset < 0)
        {
            // Example: a month starting on a Wednesday (3), asking for the first Monday (1).
            // offset is -2, giving 1 + 7 - 2 = day 6.
            return (1 + (7 * (weekIndex + 1)) + offset);
        }
        else
        {
            return (1 + (7 * weekIndex) + offset);
        }
    }

    /// <summary>
    /// Finds the first occurrence that overlaps the date range (inclusive)
    /// </summary>
    /// <param name="start">The start of the recurring item; only its time of day is combined with each occurrence.</param>
    /// <param name="duration">The length of the time we are looking for in the recurrence. For example, a 1 hour meeting on the 10th
    /// would still count as being on the 10th.</param>
    /// <param name="windowStart">The beginning of the range.</param>
    /// <param name="windowEnd">The end of the range.</param>
    /// <param name="occurrence">The first date in the range that the recurring event would occur on.</param>
    /// <returns>True if an occurrence was found.</returns>
    public bool TryGetOccurrenceInWindow(System.DateTime start, System.TimeSpan duration, System.DateTime windowStart, System.DateTime windowEnd, ref System.DateTime occurrence)
    {
        UpdateEndDate();
        System.DateTime searchFrom = windowStart;
        if (duration.Ticks > 0)
        {
            // Searching starts one duration before the window, at midnight. An occurrence that
            // began earlier but still runs into the window is found.
            searchFrom = windowStart.Subtract(duration).Date;
        }
        occurrence = AlignToPattern(searchFrom);
        // For a range with an end, an aligned date past endDate means no occurrence can lie in the
        // window.
        if (this.Range != Dalriza.Common.Recurrence.RecurrenceRange.NoEnd && occurrence > endDate)
        {
            return false;
        }
        while (occurrence <= windowEnd)
        {
            System.DateTime occurrenceStart = DateUtil.CombineDateAndTime(occurrence, start);
            // An occurrence counts once its end reaches windowStart. A zero-length item exactly at
            // windowStart is still included.
            if (occurrenceStart.Add(duration) >= windowStart)
            {
                return true;
            }
            if (this.TryAdvance(ref occurrence, true, true) == false)
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Finds the next occurrence within the specified range, if any.
    /// </summary>
    /// <param name="limit">The latest date an occurrence may have.</param>
    /// <param name="occurrence">Returns an occurrence of the recurrence pattern.</param>
    /// <returns>True if there is an occurrence, false if there is not.</returns>
    public bool TryGetNextOccurrence(System.DateTime limit, ref System.DateTime occurrence)
    {
        if (!endDateComputed)
        {
            UpdateEndDate();
        }
        // Only the date part is compared. A time of day on the incoming value would otherwise
        // never equal an aligned candidate.
        occurrence = occurrence.Date;
        System.DateTime candidate = occurrence;
        if (!TryStepToward(ref candidate, true))
        {
            return false;
        }
        // When the date is already an occurrence, the next one is wanted, so it steps one
        // occurrence further. Otherwise the aligned later date is the answer.
        if (candidate == occurrence)
        {
            bool advanced = TryAdvance(ref occurrence, true, true);
            return advanced && occurrence <= limit;
        }
        if (candidate > occurrence)
        {
            occurrence = candidate;
            return occurrence <= limit;
        }
        return false;
    }

    /// <summary>
    /// Skips over some number of occurrences. If the recurrence pattern has ended, false is returned.
    /// </summary>
    /// <param name="index">The number of occurrences to skip.</param>
    /// <param name="occurrence">The first occurrence, plus the number of occurrences in the first parameter.</param>
    /// <returns>True if the skip was successful. False if it has ended.</returns>
    public bool TryGetNthOccurrence(int index, ref System.DateTime occurrence)
    {
        // Regenerating patterns move exactly one interval from the given date whatever the index.
        // index is only compared against the occurrence count.
        if (this.IsRegenerating)
        {
            // are we using an ending range defined by # of occurrences?
            if (this.Range == Dalriza.Common.Recurrence.RecurrenceRange.AfterOccurrences)
            {
                if (index >= this.Occurrences)
                {
                    return false;
                }
            }

            switch (this.Pattern)
            {
                case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateDaily:
                    occurrence = occurrence.AddDays(this.Interval);
                    break;
                case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateWeekly:
                    occurrence = occurrence.AddDays((this.Interval * 7));
                    break;
                case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateMonthly:
                    occurrence = AddMonths(occurrence, this.Interval);
                    break;
                case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateYearly:
                    occurrence = occurrence.AddYears(this.Interval);
                    break;
            }
            return true;
        }
        else
        {
            // OccurrenceAt counts from 1, so the result is the index-th occurrence and
            // TryGetNextOccurrence then returns the one after it.
            occurrence = OccurrenceAt(index);
            return TryGetNextOccurrence(System.DateTime.MaxValue, ref occurrence);
        }
    }

    /// <summary>
    /// Caches the range so it doesn't have to be recomputed every time. Call before using.
    /// </summary>
    public void UpdateEndDate()
    {
        endDateComputed = true;
        if (this.range != Dalriza.Common.Recurrence.RecurrenceRange.NoEnd)
        {
            // For AfterDate and regenerating patterns ComputeEndDate returns endDate as stored.
            // Only AfterOccurrences derives a date from the count.
            endDate = this.ComputeEndDate(this.Occurrences); // compute the displayable end date
        }
        else
        {
            endDate = System.DateTime.MaxValue;
        }
    }

    /// <summary>
    /// Computes the given occurrence
    /// </summary>
    /// <param name="index">1 based index of occurrence. ie. 1 for the 1st occurrence</param>
    /// <returns>The DateTime of the occurrence.</returns>
    public System.DateTime ComputeEndDate(int index)
    {
        endDateComputed = true;
        // The returned date is the index-th occurrence (1-based). Example: daily from the 1st with
        // count 5 ends on the 5th.
        if (this.Range != Dalriza.Common.Recurrence.RecurrenceRange.AfterDate && !this.IsRegenerating)
        {
            return OccurrenceAt(index);
        }
        else
        {
            return endDate;
        }
    }

    /// <summary>
    /// Counts the number of occurrences between the given dates inclusive.
    /// </summary>
    /// <param name="first">The first date.</param>
    /// <param name="last">The second date.</param>
    /// <returns>The number of occurrences.</returns>
    public int CountOccurrences(System.DateTime first, System.DateTime last)
    {
        int count = 0;
        int step = System.Math.Max(1, this.Interval);
        int days = DateUtil.DaysBetween(first, last);
        // A negative span has no occurrences. A same-day span counts as one, whatever the pattern.
        if (days < 0)
        {
            return 0;
        }
        else if (days == 0)
        {
            return 1;
        }
        int weeks, remainder, months;
        int years;
        System.DateTime floating;
        switch (this.Pattern)
        {
            case Dalriza.Common.Recurrence.RecurrencePattern.Daily:
                // Example: 10 days apart with step 3 gives 3 + 1 = 4 occurrences, including the
                // first day.
                count = days / step;
                return count + 1;
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekdays:
                // Both distances are measured from first's weekday (Sunday = 0), so the remainder
                // of a partial week can be split into weekdays and skipped weekend days.
                int daysToNextWeek = 8 - (int) first.DayOfWeek;
                int daysToSaturday = 6 - (int) first.DayOfWeek;
                weeks = days / 7;
                remainder = days - (weeks * 7);
                if (remainder < daysToSaturday)
                {
                    return 1 + (weeks * 5) + remainder;
                }
                else if (remainder < daysToNextWeek)
                {
                    return 1 + (weeks * 5) + (daysToSaturday - 1);
                }
                return 1 + (weeks * 5) + (remainder - 2);
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekends:
                int weekendDays = 2;
                // A start on Sunday leaves only one weekend day in its first week.
                if (this.startDate.DayOfWeek == System.DayOfWeek.Sunday)
                {
                    weekendDays = 1;
                }
                weeks = days / 7;
                remainder = days - (weeks * 7);
                if (remainder < weekendDays)
                {
                    return 1 + (weeks * 2) + remainder;
                }
                else
                {
                    return 1 + (weeks * 2) + (weekendDays - 1);
                }
            case Dalriza.Common.Recurrence.RecurrencePattern.Weekly:
                int daysPerWeek = this.DayCount;
                weeks = days / (7 * step);
                int extraDays = 0;
                // Whole periods give DayCount each. The leftover part of a week is counted by
                // included weekdays between the two ends, wrapping past Saturday when needed.
                extraDays = this.CountIncludedDays(first.DayOfWeek, last.DayOfWeek);
                return (weeks * daysPerWeek) + extraDays;
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyDate:
                months = MonthsBetweenAdjusted(first, last, true) / step;
                return months;
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyFloating:
                floating = ResolveFloatingDate(last, this.MonthlyWeek, this.MonthlyWeekday);
                months = MonthsBetweenAdjusted(first, last, false) / step;
                // The final month counts only once last has reached that month's floating date.
                // Otherwise one is taken off, never going below 0.
                if (last.Day >= floating.Day)
                {
                    return months;
                }
                return System.Math.Max(0, months - 1);
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate:
                years = YearsBetween(first, last, true) / step;
                return years;
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingOld:
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew:
                years = YearsBetween(first, last, false) / step;
                floating = FloatingDateOfYear(last.Year);
                if (last.Month > floating.Month || (last.Month == floating.Month && last.Day >= floating.Day))
                {
                    return years;
                }
                return System.Math.Max(0, years - 1);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Determines whether a day lands on a weekend. If it does, it returns the first day that does not.
    /// </summary>
    /// <remarks>Going forward, Saturday and Sunday become Monday; going back, they become Friday.</remarks>
    /// <param name="date">The day to check.</param>
    /// <param name="forward">Whether we are going forward or back.</param>
    /// <returns>The changed day, or the same day if that day is not a weekend.</returns>
    public static System.DateTime AdjustToWeekday(System.DateTime date, bool forward)
    {
        if (!RecurrenceRule.IsWeekday(date))
        {
            if (forward)
            {
                switch (date.DayOfWeek)
                {
                    case System.DayOfWeek.Sunday:
                        date = date.AddDays(1);
                        break;
                    case System.DayOfWeek.Saturday:
                        date = date.AddDays(2);
                        break;
                }
            }
            else
            {
                switch (date.DayOfWeek)
                {
                    case System.DayOfWeek.Sunday:
                        date = date.AddDays(-2);
                        break;
                    case System.DayOfWeek.Saturday:
                        date = date.AddDays(-1);
                        break;
                }
            }
        }
        return date;
    }

    /// <summary>
    /// Determines whether a day lands on a weekday. If it does, it returns the nearest weekend day.
    /// </summary>
    /// <remarks>Going forward, a weekday becomes the following Saturday; going back, the preceding Sunday.</remarks>
    /// <param name="date">The day to check.</param>
    /// <param name="forward">Whether we are going forward or back.</param>
    /// <returns>The weekend day, or the same day if that day is not a weekday.</returns>
    public static System.DateTime AdjustToWeekend(System.DateTime date, bool forward)
    {
        // Going forward moves to the following Saturday (6 - dow days). Going back moves to the
        // Sunday that started the week.
        if (RecurrenceRule.IsWeekday(date))
        {
            if (forward)
            {
                date = date.AddDays(6 - (int) date.DayOfWeek);
            }
            else
            {
                date = date.AddDays(0 - (int) date.DayOfWeek);
            }
        }
        return date;
    }

    /// <summary>
    /// Determines whether a date is on a weekday
    /// </summary>
    /// <param name="date">The date to test.</param>
    /// <returns>True if it is a weekday, false if it is a weekend.</returns>
    public static bool IsWeekday(System.DateTime date)
    {
        System.DayOfWeek day = date.DayOfWeek;
        if (day == System.DayOfWeek.Sunday || day == System.DayOfWeek.Saturday)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Gets the week equivalent of the day part of the DateTime.
    /// </summary>
    /// <param name="date">The DateTime to find the week of.</param>
    /// <returns></returns>
    public static Dalriza.Common.Recurrence.RecurrenceWeek WeekOfMonthFor(System.DateTime date)
    {
        int day = date.Day;
        // Days 1-7, 8-14, 15-21 and 22-28 are the four numbered weeks. 29 to 31 are reported as
        // Last.
        if (day < 8)
        {
            return Dalriza.Common.Recurrence.RecurrenceWeek.First;
        }
        else if (day < 15)
        {
            return Dalriza.Common.Recurrence.RecurrenceWeek.Second;
        }
        else if (day < 22)
        {
            return Dalriza.Common.Recurrence.RecurrenceWeek.Third;
        }
        else if (day < 29)
        {
            return Dalriza.Common.Recurrence.RecurrenceWeek.Fourth;
        }
        else
        {
            return Dalriza.Common.Recurrence.RecurrenceWeek.Last;
        }
    }

    /// <summary>
    /// Adds a recurrence by day to the RecurrenceRule.
    /// </summary>
    /// <param name="start">The start date of the recurring pattern</param>
    /// <param name="every">Indicates that this is a recurring pattern for every "n" number of days.</param>
    public void SetDaily(System.DateTime start, int every)
    {
        startDate = start;
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.Daily;
        interval = every;
        primaryValue = 0;
        secondaryValue = 0;
    }

    /// <summary>
    /// Adds a recurrence for every weekday to the RecurrenceRule
    /// </summary>
    /// <param name="start">The start date of the pattern</param>
    public void SetDailyOnWeekdays(System.DateTime start)
    {
        startDate = start;
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekdays;
        interval = 0;
        primaryValue = 0;
        secondaryValue = 0;
        ComputeFirstOccurrence();
    }

    /// <summary>
    /// Adds a recurrence for every weekend day to the RecurrenceRule
    /// </summary>
    /// <param name="start">The start date of the pattern</param>
    public void SetDailyOnWeekends(System.DateTime start)
    {
        startDate = start;
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekends;
        interval = 0;
        primaryValue = 0;
        secondaryValue = 0;
        ComputeFirstOccurrence();
    }

    /// <summary>
    /// Adds a recurrence by week to the RecurrenceRule.
    /// </summary>
    /// <param name="start">The start date of the recurring pattern</param>
    /// <param name="every">Indicates that this is a recurring pattern for every "n" number of weeks. If this is zero or less, 1 is used.</param>
    /// <param name="sunday">Whether the event occurs on Sunday.</param>
    /// <param name="monday">Whether the event occurs on Monday.</param>
    /// <param name="tuesday">Whether the event occurs on Tuesday.</param>
    /// <param name="wednesday">Whether the event occurs on Wednesday.</param>
    /// <param name="thursday">Whether the event occurs on Thursday.</param>
    /// <param name="friday">Whether the event occurs on Friday.</param>
    /// <param name="saturday">Whether the event occurs on Saturday.</param>
    public bool SetWeekly(System.DateTime start, int every, bool sunday, bool monday, bool tuesday, bool wednesday, bool thursday, bool friday, bool saturday)
    {
        startDate = start;
        // With no day selected, nothing else changes apart from startDate and the method reports
        // false.
        if (!sunday && !monday && !tuesday && !wednesday && !thursday && !friday && !saturday)
        {
            // none of the weekdays are selected
            return false; // don't add it
        }
        this.interval = 0;
        this.primaryValue = 0;
        this.secondaryValue = 0;
        // Intervals below 1 become 1, so weekly steps always move forward by at least a week.
        every = System.Math.Max(1, every);
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.Weekly;
        interval = every;
        primaryValue = 0;
        primaryValue |= sunday ? 1 : 0;
        primaryValue |= monday ? 2 : 0;
        primaryValue |= tuesday ? 4 : 0;
        primaryValue |= wednesday ? 8 : 0;
        primaryValue |= thursday ? 16 : 0;
        primaryValue |= friday ? 32 : 0;
        primaryValue |= saturday ? 64 : 0;
        ComputeFirstOccurrence();
        return true;
    }

    /// <summary>
    /// If the recurrence pattern is weekly, this returns the weekday information.
    /// </summary>
    /// <param name="sunday"></param>
    /// <param name="monday"></param>
    /// <param name="tuesday"></param>
    /// <param name="wednesday"></param>
    /// <param name="thursday"></param>
    /// <param name="friday"></param>
    /// <param name="saturday"></param>
    /// <returns>The interval in weeks.</returns>
    public int GetWeeklyDays(out bool sunday, out bool monday, out bool tuesday, out bool wednesday, out bool thursday, out bool friday, out bool saturday)
    {
        sunday = !((primaryValue & 1) == 0);
        monday = !((primaryValue & 2) == 0);
        tuesday = !((primaryValue & 4) == 0);
        wednesday = !((primaryValue & 8) == 0);
        thursday = !((primaryValue & 16) == 0);
        friday = !((primaryValue & 32) == 0);
        saturday = !((primaryValue & 64) == 0);
        return interval;
    }

    /// <summary>
    /// Checks if the pattern's weekday bitmask has a certain day.
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public bool IsDayIncluded(System.DayOfWeek day)
    {
        switch (day)
        {
            case System.DayOfWeek.Sunday:
                return !((primaryValue & 1) == 0);
            case System.DayOfWeek.Monday:
                return !((primaryValue & 2) == 0);
            case System.DayOfWeek.Tuesday:
                return !((primaryValue & 4) == 0);
            case System.DayOfWeek.Wednesday:
                return !((primaryValue & 8) == 0);
            case System.DayOfWeek.Thursday:
                return !((primaryValue & 16) == 0);
            case System.DayOfWeek.Friday:
                return !((primaryValue & 32) == 0);
            case System.DayOfWeek.Saturday:
                return !((primaryValue & 64) == 0);
            default:
                return !((primaryValue & ((int) ToWeekdayBitmap(day))) == 0);
        }
    }

    /// <summary>
    /// Finds the number of times an item will occur between two days of the week.
    /// </summary>
    /// <param name="from">The start day of the week.</param>
    /// <param name="to">The end day of the week.</param>
    /// <returns>A count of the weekdays between the given days that are in the recurrence pattern.</returns>
    public int CountIncludedDays(System.DayOfWeek from, System.DayOfWeek to)
    {
        // When to is earlier in the week than from, the span wraps. Example: Friday to Tuesday
        // counts Friday and Saturday, then Sunday to Tuesday.
        if (from <= to)
        {
            int count = 0;
            for (int last = ((int) to), current = ((int) from); current <= last; current++)
            {
                if (this.IsDayIncluded((System.DayOfWeek) current))
                {
                    count++;
                }
            }
            return count;
        }
        return this.CountIncludedDays(from, System.DayOfWeek.Saturday) + this.CountIncludedDays(System.DayOfWeek.Sunday, to);
    }

    /// <summary>
    /// Sets the RecurrenceRule to recur monthly by day.
    /// </summary>
    /// <param name="start">The starting day of the RecurrenceRule.</param>
    /// <param name="every">The amount of months in between recurrences.</param>
    /// <param name="dayOfMonth">Which day of the month to recur on. If this is past the end of a month, it's the last day. For example,
    /// if this was 31, February would have Feb. 28/29 and all the other months with 31 days would have the 31st.</param>
    public void SetMonthlyDate(System.DateTime start, int every, int dayOfMonth)
    {
        this.startDate = start;
        this.secondaryValue = 0;
        this.pattern = Dalriza.Common.Recurrence.RecurrencePattern.MonthlyDate;
        this.interval = every;
        this.primaryValue = dayOfMonth;
        this.ComputeFirstOccurrence();
    }

    /// <summary>
    /// Changes the recurrence pattern to have to occur on a certain week and day of every "n" months.
    /// </summary>
    /// <param name="start">The start day.</param>
    /// <param name="every">The amount of months in between recurrences.</param>
    /// <param name="week">The week of the month.</param>
    /// <param name="weekday">The day of the week.</param>
    public void SetMonthlyFloating(System.DateTime start, int every, Dalriza.Common.Recurrence.RecurrenceWeek week, Dalriza.Common.Recurrence.RecurrenceWeekday weekday)
    {
        this.startDate = start;
        this.pattern = Dalriza.Common.Recurrence.RecurrencePattern.MonthlyFloating;
        this.interval = every;
        this.primaryValue = (int) week;
        this.secondaryValue = (int) weekday;
        this.ComputeFirstOccurrence();
    }

    /// <summary>
    /// Sets the RecurrenceRule to recur yearly on a certain date.
    /// </summary>
    /// <param name="start">The start date.</param>
    /// <param name="day">The day of the month on which to recur.</param>
    /// <param name="month">The month to recur on.</param>
    /// <param name="every">Every "n" years, the pattern recurs.</param>
    public void SetYearlyDate(System.DateTime start, int day, int month, int every)
    {
        startDate = start;
        interval = every;
        primaryValue = 0;
        secondaryValue = 0;
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate;
        primaryValue = day;
        secondaryValue = month;
        ComputeFirstOccurrence();
    }

    public void SetYearlyFloating(System.DateTime start, Dalriza.Common.Recurrence.RecurrenceWeek week, Dalriza.Common.Recurrence.RecurrenceWeekday weekday, int month, int every)
    {
        startDate = start;
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew;
        interval = every;
        primaryValue = (int) week;
        secondaryValue = (int) weekday;
        // The start becomes the 1st of the chosen month. The old start is passed as the lower
        // bound so the first occurrence is not earlier than the date the caller gave.
        System.DateTime previousStart = startDate;
        // YearlyFloatingNew has no field for the month: YearlyFloatingMonth reads it back from
        // startDate.Month, so the start must stay in that month.
        startDate = new System.DateTime(start.Year, month, 1);
        ComputeOccurrenceFrom(previousStart);
    }

    /// <summary>
    /// Sets the pattern to regenerate every # amount of days.
    /// </summary>
    /// <param name="every">An integer indicating the time interval between regenerations. Values below 1 are treated as 1.</param>
    public void SetRegenerateDaily(int every)
    {
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.RegenerateDaily;
        interval = System.Math.Max(1, every);
        primaryValue = 0;
        secondaryValue = 0;
    }

    /// <summary>
    /// Sets the pattern to regenerate every # amount of weeks.
    /// </summary>
    /// <param name="every">An integer indicating the time interval between regenerations. Values below 1 are treated as 1.</param>
    public void SetRegenerateWeekly(int every)
    {
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.RegenerateWeekly;
        interval = System.Math.Max(1, every);
        primaryValue = 0;
        secondaryValue = 0;
    }

    /// <summary>
    /// Sets the pattern to regenerate every # amount of months.
    /// </summary>
    /// <param name="every">An integer indicating the time interval between regenerations. Values below 1 are treated as 1.</param>
    public void SetRegenerateMonthly(int every)
    {
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.RegenerateMonthly;
        interval = System.Math.Max(1, every);
        primaryValue = 0;
        secondaryValue = 0;
    }

    /// <summary>
    /// Sets the pattern to regenerate every # amount of years.
    /// </summary>
    /// <param name="every">An integer indicating the time interval between regenerations. Values below 1 are treated as 1.</param>
    public void SetRegenerateYearly(int every)
    {
        pattern = Dalriza.Common.Recurrence.RecurrencePattern.RegenerateYearly;
        interval = System.Math.Max(1, every);
        primaryValue = 0;
        secondaryValue = 0;
    }

    /// <summary>
    /// Sets the ending range of a recurrence pattern to have no end.
    /// </summary>
    public void SetNoEnd()
    {
        range = Dalriza.Common.Recurrence.RecurrenceRange.NoEnd;
        occurrenceCount = 0;
        endDate = System.DateTime.MaxValue;
        endDateComputed = false;
    }

    /// <summary>
    /// Sets the ending range of the recurrence pattern to have an end based on the number of recurrences.
    /// </summary>
    /// <param name="count">The number of recurrences in this pattern.</param>
    public void SetEndAfterOccurrences(int count)
    {
        range = Dalriza.Common.Recurrence.RecurrenceRange.AfterOccurrences;
        occurrenceCount = count;
        endDate = System.DateTime.MaxValue;
        endDateComputed = false;
    }

    /// <summary>
    /// Sets the ending range of the recurrence pattern to end on this date.
    /// </summary>
    /// <param name="end">Occurrences of the pattern can occur up to the date given. If a day falls on the given date, it may recur on that day.</param>
    public void SetEndDate(System.DateTime end)
    {
        endDate = end;
        range = Dalriza.Common.Recurrence.RecurrenceRange.AfterDate;
        occurrenceCount = 0;
        endDateComputed = false;
    }

    /// <summary>
    /// Provides a string describing the recurrence pattern in english.
    /// </summary>
    /// <returns>A string describing the recurring pattern.</returns>
    public string ToDescription()
    {
        string text = string.Empty, suffix;
        System.DateTime end;
        switch (this.pattern)
        {
            case Dalriza.Common.Recurrence.RecurrencePattern.Daily:
                if (this.interval <= 1)
                {
                    text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓍᓊᓒᓕᓢᒉ");
                }
                else
                {
                    text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓎᓟᓎᓛᓢᒉ") + this.interval.ToString() + StringDecryptor.Decrypt("ᒉᓍᓊᓢᓜᒉ");
                }
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekdays:
                if (this.interval <= 1)
                {
                    text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓎᓟᓎᓛᓢᒉᓠᓎᓎᓔᓍᓊᓢᒉ");
                }
                else
                {
                    text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓎᓟᓎᓛᓢᒉ") + this.interval.ToString() + StringDecryptor.Decrypt("ᒉᓠᓎᓎᓔᓍᓊᓢᓜᒉ");
                }
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekends:
                if (this.interval <= 1)
                {
                    text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓎᓟᓎᓛᓢᒉᓠᓎᓎᓔᓎᓗᓍᒉᓍᓊᓢᒉ");
                }
                else
                {
                    text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓎᓟᓎᓛᓢᒉ") + this.interval.ToString() + StringDecryptor.Decrypt("ᒉᓠᓎᓎᓔᓎᓗᓍᒉᓍᓊᓢᓜᒉ");
                }
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.Weekly:
                if (this.interval <= 1)
                {
                    text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓠᓎᓎᓔᓕᓢᒉ");
                }
                else
                {
                    text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓎᓟᓎᓛᓢᒉ") + this.interval.ToString() + StringDecryptor.Decrypt("ᒉᓠᓎᓎᓔᓜᒉᓘᓗᒉ");
                }
                text += BuildWeekdayList();
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyDate:
                text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓘᓗᒉᓍᓊᓢᒉ") + this.DayOfMonth.ToString() + StringDecryptor.Decrypt("ᒉᓘᓏᒉᓎᓟᓎᓛᓢᒉ");
                if (this.interval <= 1)
                {
                    text += StringDecryptor.Decrypt("ᓖᓘᓗᓝᓑᒉ");
                }
                else
                {
                    text += this.interval.ToString() + StringDecryptor.Decrypt("ᒉᓖᓘᓗᓝᓑᓜᒉ");
                }
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyFloating:
                text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓘᓗᒉᓝᓑᓎᒉ") + this.MonthlyWeek.ToString().ToLower() + StringDecryptor.Decrypt("ᒉ") + this.MonthlyWeekday.ToString() + StringDecryptor.Decrypt("ᒉᓘᓏᒉᓎᓟᓎᓛᓢᒉ");
                if (this.interval <= 1)
                {
                    text += StringDecryptor.Decrypt("ᓖᓘᓗᓝᓑᒉ");
                }
                else
                {
                    text += this.interval.ToString() + StringDecryptor.Decrypt("ᒉᓖᓘᓗᓝᓑᓜᒉ");
                }
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate:
                text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓘᓗᒉ") + DateUtil.GetMonthName(this.YearlyMonth) + StringDecryptor.Decrypt("ᒉ") + this.YearlyDay + StringDecryptor.Decrypt("ᒉᓎᓟᓎᓛᓢᒉ");
                if (this.interval <= 1)
                {
                    text += StringDecryptor.Decrypt("ᓢᓎᓊᓛᒉ");
                }
                else
                {
                    text += this.interval.ToString() + StringDecryptor.Decrypt("ᒉᓢᓎᓊᓛᓜᒉ");
                }
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingOld:
                text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓘᓗᒉᓝᓑᓎᒉ") + this.YearlyWeek.ToString().ToLower() + StringDecryptor.Decrypt("ᒉ") + this.YearlyWeekday.ToString();
                text += StringDecryptor.Decrypt("ᒉᓘᓏᒉ") + DateUtil.GetMonthName(this.YearlyFloatingMonth) + StringDecryptor.Decrypt("ᒉᓎᓟᓎᓛᓢᒉᓢᓎᓊᓛᒉ");
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew:
                text = StringDecryptor.Decrypt("ᒸᓌᓌᓞᓛᓜᒉᓘᓗᒉᓝᓑᓎᒉ") + this.YearlyWeek.ToString().ToLower() + StringDecryptor.Decrypt("ᒉ") + this.YearlyWeekday.ToString();
                text += StringDecryptor.Decrypt("ᒉᓘᓏᒉ") + DateUtil.GetMonthName(this.YearlyFloatingMonth) + StringDecryptor.Decrypt("ᒉᓎᓟᓎᓛᓢᒉ");
                if (this.interval <= 1)
                {
                    text += StringDecryptor.Decrypt("ᓢᓎᓊᓛᒉ");
                }
                else
                {
                    text += this.interval.ToString() + StringDecryptor.Decrypt("ᒉᓢᓎᓊᓛᓜᒉ");
                }
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateDaily:
                text = string.Format(StringDecryptor.Decrypt("ᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒉᓗᓎᓠᒉᓒᓝᓎᓖᒉᓤᒙᓦᒉᓍᓊᓢᒑᓜᒒᒉᓊᓏᓝᓎᓛ"), this.interval.ToString());
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateWeekly:
                text = string.Format(StringDecryptor.Decrypt("ᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒉᓗᓎᓠᒉᓒᓝᓎᓖᒉᓤᒙᓦᒉᓠᓎᓎᓔᒑᓜᒒᒉᓊᓏᓝᓎᓛ"), this.interval.ToString());
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateMonthly:
                text = string.Format(StringDecryptor.Decrypt("ᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒉᓗᓎᓠᒉᓒᓝᓎᓖᒉᓤᒙᓦᒉᓖᓘᓗᓝᓑᒑᓜᒒᒉᓊᓏᓝᓎᓛ"), this.interval.ToString());
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateYearly:
                text = string.Format(StringDecryptor.Decrypt("ᒻᓎᓐᓎᓗᓎᓛᓊᓝᓎᒉᓗᓎᓠᒉᓒᓝᓎᓖᒉᓤᒙᓦᒉᓢᓎᓊᓛᒑᓜᒒᒉᓊᓏᓝᓎᓛ"), this.interval.ToString());
                break;
        }
        suffix = string.Empty;
        // Regenerating patterns have no fixed start, so only calendar patterns show their
        // effective date.
        if (!IsRegeneratingPattern(this.pattern))
        {
            suffix = StringDecryptor.Decrypt("ᒉᓎᓏᓏᓎᓌᓝᓒᓟᓎᒉ") + this.startDate.ToShortDateString();
        }
        switch (this.range)
        {

            case Dalriza.Common.Recurrence.RecurrenceRange.AfterOccurrences:
            case Dalriza.Common.Recurrence.RecurrenceRange.AfterDate:
                if (IsRegeneratingPattern(this.pattern))
                {
                    suffix += string.Format(StringDecryptor.Decrypt("ᒉᓏᓘᓛᒉᓤᒙᓦᒉᓘᓌᓌᓞᓛᓛᓎᓗᓌᓎᓜ"), this.occurrenceCount);
                }
                else
                {
                    end = this.ComputeEndDate(this.occurrenceCount);
                    suffix += StringDecryptor.Decrypt("ᒉᓞᓗᓝᓒᓕᒉ") + end.ToShortDateString();
                }
                break;
        }
        return text + suffix;
    }

    /// <summary>
    /// Advances the given date by one interval of a regenerating pattern.
    /// </summary>
    /// <param name="date">The date to advance.</param>
    /// <returns>The advanced date, or the same date for other patterns.</returns>
    public System.DateTime AdvanceOnce(System.DateTime date)
    {
        switch (this.Pattern)
        {
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateDaily:
                return date.AddDays(this.interval);
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateWeekly:
                return date.AddDays((7 * this.interval));
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateMonthly:
                return AddMonths(date, this.interval);
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateYearly:
                return date.AddYears(this.interval);
            default:
                return date;
        }
    }

    /// <summary>
    /// Converts from a 1 based index into a week of the month.
    /// </summary>
    /// <param name="index">A natural number.</param>
    /// <returns>The first to fourth week, or "last" if the natural number is greater than 4.</returns>
    public static Dalriza.Common.Recurrence.RecurrenceWeek WeekFromIndex(int index)
    {
        switch (index)
        {
            // 0 is also treated as the first week. Anything above 4 is Last.
            case 0:
            case 1:
                return Dalriza.Common.Recurrence.RecurrenceWeek.First;
            case 2:
                return Dalriza.Common.Recurrence.RecurrenceWeek.Second;
            case 3:
                return Dalriza.Common.Recurrence.RecurrenceWeek.Third;
            case 4:
                return Dalriza.Common.Recurrence.RecurrenceWeek.Fourth;
            default:
                return Dalriza.Common.Recurrence.RecurrenceWeek.Last;
        }
    }

    /// <summary>
    /// Converts from DayOfWeek to a RecurrenceWeekday.
    /// </summary>
    /// <param name="day">The day of the week.</param>
    /// <returns>The corresponding RecurrenceWeekday.</returns>
    public static Dalriza.Common.Recurrence.RecurrenceWeekday WeekdayFromDayOfWeek(System.DayOfWeek day)
    {
        switch (day)
        {
            case System.DayOfWeek.Sunday:
                return Dalriza.Common.Recurrence.RecurrenceWeekday.Sunday;
            case System.DayOfWeek.Monday:
                return Dalriza.Common.Recurrence.RecurrenceWeekday.Monday;
            case System.DayOfWeek.Tuesday:
                return Dalriza.Common.Recurrence.RecurrenceWeekday.Tuesday;
            case System.DayOfWeek.Wednesday:
                return Dalriza.Common.Recurrence.RecurrenceWeekday.Wednesday;
            case System.DayOfWeek.Thursday:
                return Dalriza.Common.Recurrence.RecurrenceWeekday.Thursday;
            case System.DayOfWeek.Friday:
                return Dalriza.Common.Recurrence.RecurrenceWeekday.Friday;
            case System.DayOfWeek.Saturday:
                return Dalriza.Common.Recurrence.RecurrenceWeekday.Saturday;
            default:
                return Dalriza.Common.Recurrence.RecurrenceWeekday.Sunday;
        }
    }

    /// <summary>
    /// Makes sure the start date is the first day that matches the pattern 
    /// </summary>
    /// <returns>The starting DateTime.</returns>
    public System.DateTime ComputeFirstOccurrence()
    {
        return ComputeOccurrenceFrom(System.DateTime.MinValue);
    }

    /// <summary>
    /// Adjusts the start date to be the first date that matches the pattern and is not earlier than the
    /// provided date or this pattern's previous start date.
    /// </summary>
    public System.DateTime ComputeOccurrenceFrom(System.DateTime notBefore)
    {
        // Regenerating patterns have no fixed calendar, so their start is left as given.
        if (this.IsRegenerating)
        {
            return this.startDate;
        }

        System.DateTime originalStart = this.startDate;
        System.DateTime candidate = AlignToPattern(originalStart);

        // The loop also stops when TryAdvance fails or does not move forward. That guarantees
        // termination for patterns whose step cannot progress.
        while (candidate < originalStart || candidate < notBefore)
        {
            System.DateTime previous = candidate;

            if (!this.TryAdvance(ref candidate, false, false) || candidate <= previous)
            {
                break;
            }
        }
        // startDate is written only when alignment changed it, so an already aligned start keeps
        // its exact value, including its time of day.
        if (originalStart != candidate)
        {
            this.startDate = candidate;
        }
        return this.startDate;
    }

    public System.DateTime RefreshStart()
    {
        ComputeFirstOccurrence();
        return this.startDate;
    }

    /// <summary>
    /// Computes an occurrence of the pattern near the given date, from which later occurrences can be stepped to.
    /// </summary>
    protected System.DateTime AlignToPattern(System.DateTime from)
    {
        int count;
        System.DateTime anchor;
        // Each monthly or yearly branch below steps back one whole interval from the interval
        // count (the "- 1"). This keeps the anchor on or before the wanted date, so callers only
        // ever advance forward with TryAdvance. A date before startDate always anchors at the
        // start itself.
        System.TimeSpan elapsed = from - startDate;
        switch (this.Pattern)
        {
            case Dalriza.Common.Recurrence.RecurrencePattern.Daily:
                if (from <= startDate)
                {
                    return startDate;
                }
                // Integer division floors to the last occurrence not after from. Example: start on
                // the 1st, interval 3, from the 11th gives 10 / 3 = 3 steps, so the 10th.
                count = elapsed.Days / this.Interval;
                return this.startDate.AddDays((count * this.Interval));
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekdays:
                if (from < startDate)
                {
                    from = startDate;
                }
                return RecurrenceRule.AdjustToWeekday(from, true);
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekends:
                if (from < startDate)
                {
                    from = startDate;
                }
                return RecurrenceRule.AdjustToWeekend(from, true);
            case Dalriza.Common.Recurrence.RecurrencePattern.Weekly:
                // Example: interval 2, 30 days elapsed gives 30 / 7 / 2 = 2, minus 1, so one
                // period of 14 days is skipped before looking for an included weekday.
                count = System.Math.Max(0, (elapsed.Days / 7 / this.Interval) - 1);
                if (from < startDate)
                {
                    count = 0;
                }
                return NextIncludedDay(startDate.AddDays(7 * this.Interval * count));
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyDate:
                count = System.Math.Max(0, RecurrenceRule.MonthsBetween(startDate, from) / this.Interval - 1);
                if (from < startDate)
                {
                    count = 0;
                }
                anchor = RecurrenceRule.AddMonths(startDate, count * this.Interval);
                return RecurrenceRule.MakeDate(anchor.Year, anchor.Month, this.DayOfMonth);
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyFloating:
                count = System.Math.Max(0, RecurrenceRule.MonthsBetween(startDate, from) / this.Interval - 1);
                if (from < startDate)
                {
                    count = 0;
                }
                anchor = RecurrenceRule.AddMonths(startDate, count * this.Interval);
                return this.FloatingDateInMonth(anchor);
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate:
                count = System.Math.Max(0, RecurrenceRule.MonthsBetween(startDate, from) / (12 * this.Interval) - 1);
                if (from < startDate)
                {
                    count = 0;
                }
                anchor = RecurrenceRule.AddMonths(startDate, count * this.Interval * 12);
                return RecurrenceRule.MakeDate(anchor.Year, this.YearlyMonth, this.YearlyDay);
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingOld:
                // This branch ignores startDate and always uses the floating date in from's year.
                return FloatingDateOfYear(from.Year);
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew:
                count = System.Math.Max(0, RecurrenceRule.MonthsBetween(startDate, from) / ((12) * this.Interval) - 1);
                if (from < startDate)
                {
                    count = 0;
                }
                anchor = RecurrenceRule.AddMonths(startDate, count * this.Interval * 12);
                return FloatingDateOfYear(anchor.Year);
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateDaily:
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateWeekly:
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateMonthly:
            case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateYearly:
                return from;
            default:
                return from;
        }
    }

    /// <summary>
    /// Adjusts to the first occurrence on or after the given date. You specify the pattern by member variables.
    /// </summary>
    /// <param name="date">The date to advance.</param>
    /// <param name="checkRange">Whether or not to check against the end range.</param>
    protected bool TryStepToward(ref System.DateTime date, bool checkRange)
    {
        if (!this.endDateComputed)
        {
            UpdateEndDate();
        }
        if (date > this.EndDate)
        {
            return false;
        }
        date = date.Date;
        System.DateTime candidate = AlignToPattern(date).Date;
        while (candidate < date)
        {
            if (!this.TryAdvance(ref candidate, true, checkRange))
            {
                return false;
            }
        }
        date = candidate;
        return true;
    }

    /// <summary>
    /// Builds the recurrence pattern description for weekly events.
    /// </summary>
    /// <remarks>"every 3 weeks on ..."</remarks>
    protected string BuildWeekdayList()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        int dayCount = this.DayCount;
        int appended = 0;
        if (dayCount == 0)
        {
            return string.Empty;
        }
        appended = this.AppendWeekdayName(builder, System.DayOfWeek.Sunday, appended, dayCount);
        appended = this.AppendWeekdayName(builder, System.DayOfWeek.Monday, appended, dayCount);
        appended = this.AppendWeekdayName(builder, System.DayOfWeek.Tuesday, appended, dayCount);
        appended = this.AppendWeekdayName(builder, System.DayOfWeek.Wednesday, appended, dayCount);
        appended = this.AppendWeekdayName(builder, System.DayOfWeek.Thursday, appended, dayCount);
        appended = this.AppendWeekdayName(builder, System.DayOfWeek.Friday, appended, dayCount);
        appended = this.AppendWeekdayName(builder, System.DayOfWeek.Saturday, appended, dayCount);
        return builder.ToString();
    }

    /// <summary>
    /// A helper function to build the string description for weekly recurring events. 
    /// </summary>
    /// <param name="builder"></param>
    /// <param name="day"></param>
    /// <param name="appended"></param>
    /// <param name="total"></param>
    protected int AppendWeekdayName(System.Text.StringBuilder builder, System.DayOfWeek day, int appended, int total)
    {
        if (this.IsDayIncluded(day))
        {
            appended++;
            // "and" goes before the final name only when more than one day is listed, and a
            // separator follows every name except the last.
            if (appended == total && total > 1)
            {
                builder.Append(StringDecryptor.Decrypt("ᓊᓗᓍᒉ"));
            }
            builder.Append(System.Globalization.DateTimeFormatInfo.InvariantInfo.DayNames[((int) day)]);
            if (appended < total)
            {
                builder.Append(StringDecryptor.Decrypt("ᒕᒉ"));
            }
        }
        return appended;
    }

    /// <summary>
    /// Recomputes the date of the pattern to have the earliest date that has the weekday
    /// restriction satisfied.
    /// </summary>
    /// <param name="date">An effective date to start from.</param>
    protected System.DateTime NextIncludedDay(System.DateTime date)
    {
        // An empty mask has no included day, so the date is returned unchanged instead of being
        // scanned.
        if (this.primaryValue == 0)
        {
            return date;
        }
        int lastBit = 0x40;
        int bit = (int) RecurrenceRule.ToWeekdayBitmap(date.DayOfWeek);
        int offset = 0;
        // Walks forward day by day through the weekday bits, wrapping from Saturday (0x40) back to
        // Sunday (1). Example: a Thursday with only Monday set gives offset 4.
        while ((bit & this.primaryValue) == 0)
        {
            offset++;
            bit <<= 1;
            if (bit > lastBit)
            {
                bit = 1;
            }
        }
        if (offset > 0)
        {
            return date.AddDays(offset);
        }
        return date;
    }

    /// <summary>
    /// Finds the included weekday that lies the given number of included days after the start date.
    /// </summary>
    /// <param name="date">The start date. The result will be the same or later.</param>
    /// <param name="count">How many included days to skip.</param>
    protected System.DateTime NthIncludedDay(System.DateTime date, int count)
    {
        System.DateTime result = date;
        // count + 1 included days are taken, so count 0 gives the first included day on or after
        // the date.
        for (; count >= 0; count--)
        {
            result = NextIncludedDay(date);
            date = result.AddDays(1);
        }
        return result;
    }

    /// <summary>
    /// Computes the resulting date for a monthly floating date.
    /// </summary>
    protected System.DateTime FloatingDateInMonth(System.DateTime date)
    {
        Dalriza.Common.Recurrence.RecurrenceWeek week = this.MonthlyWeek;
        Dalriza.Common.Recurrence.RecurrenceWeekday weekday = this.MonthlyWeekday;
        return ResolveFloatingDate(date, week, weekday);
    }

    /// <summary>
    /// Computes the resulting date for a yearly floating date.
    /// </summary>
    /// <param name="year">The year to compute dates for.</param>
    protected System.DateTime FloatingDateOfYear(int year)
    {
        return RecurrenceRule.ResolveFloatingDate(new System.DateTime(year, this.YearlyFloatingMonth, 1), this.YearlyWeek, this.YearlyWeekday);
    }

    /// <summary>
    /// Given a month, this will return a "counted" date. For example, given 2008/10/10, Saturday, and the 2nd week,
    /// it would result in 2008/10/11. A "weekday" or "weekend" flag can also be associated with the week pattern.
    /// </summary>
    /// <param name="month">Only the month and the year are used.</param>
    /// <param name="week">The week of the day being described.</param>
    /// <param name="weekday">The day that should be recurring.</param>
    /// <returns>The adjusted date.</returns>
    protected static System.DateTime ResolveFloatingDate(System.DateTime month, Dalriza.Common.Recurrence.RecurrenceWeek week, Dalriza.Common.Recurrence.RecurrenceWeekday weekday)
    {
        System.DateTime date = new System.DateTime(month.Year, month.Month, 1);
        bool toWeekend = weekday == Dalriza.Common.Recurrence.RecurrenceWeekday.Weekend;
        bool toWeekday = weekday == Dalriza.Common.Recurrence.RecurrenceWeekday.Weekday;
        bool forward = true;
        int day = 0;
        // Day, Weekday and Weekend use the week value as a day number (1-4, or the month's last
        // day). The result is then moved onto a weekday or weekend day, forward from the start or
        // backward from the end. Example: a month ending on a Sunday with "last weekday" gives the
        // Friday before.
        switch (weekday)
        {
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Day:
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Weekday:
            case Dalriza.Common.Recurrence.RecurrenceWeekday.Weekend:
                switch (week)
                {
                    case Dalriza.Common.Recurrence.RecurrenceWeek.First:
                        day = 1;
                        break;
                    case Dalriza.Common.Recurrence.RecurrenceWeek.Second:
                        day = 2;
                        break;
                    case Dalriza.Common.Recurrence.RecurrenceWeek.Third:
                        day = 3;
                        break;
                    case Dalriza.Common.Recurrence.RecurrenceWeek.Fourth:
                        day = 4;
                        break;
                    case Dalriza.Common.Recurrence.RecurrenceWeek.Last:
                        day = System.DateTime.DaysInMonth(month.Year, month.Month);
                        forward = false;
                        break;
                }
                date = RecurrenceRule.MakeDate(month.Year, month.Month, day);
                if (toWeekday)
                {
                    return RecurrenceRule.AdjustToWeekday(date, forward);
                }
                else if (toWeekend)
                {
                    return RecurrenceRule.AdjustToWeekend(date, forward);
                }
                return date;
            default:
                // Named weekdays go through NthWeekdayOfMonth, and MakeDate keeps the result
                // inside the month.
                day = RecurrenceRule.NthWeekdayOfMonth(month, week, RecurrenceRule.ToDayOfWeek(weekday));
                return RecurrenceRule.MakeDate(month.Year, month.Month, day);
        }
    }

    /// <summary>
    /// Adjusts to the next occurrence. You specify the pattern by member variables.
    /// </summary>
    /// <param name="date">The date to advance.</param>
    /// <param name="checkRange">Whether or not to check against the end range.</param>
    /// <param name="unused">Not used.</param>
    protected bool TryAdvance(ref System.DateTime date, bool checkRange, bool unused)
    {
        int step = System.Math.Max(1, this.Interval);

        // Regenerating patterns never advance here. Their next date comes from AdvanceOnce or
        // TryGetNthOccurrence, based on completion.
        if (RecurrenceRule.IsRegeneratingPattern(this.Pattern))
        {
            return false;
        }
        System.DateTime next = date;
        switch (this.Pattern)
        {
            case Dalriza.Common.Recurrence.RecurrencePattern.Daily:
                next = date.AddDays(step);
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekdays:
                next = RecurrenceRule.AdjustToWeekday(date.AddDays(1), true);
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekends:
                next = RecurrenceRule.AdjustToWeekend(date.AddDays(1), true);
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.Weekly:
                next = this.NextWeeklyOccurrence(next);
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyDate:
                next = RecurrenceRule.AddMonths(date, step);
                next = RecurrenceRule.MakeDate(next.Year, next.Month, this.DayOfMonth);
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyFloating:
                next = RecurrenceRule.AddMonths(date, step);
                next = this.FloatingDateInMonth(next);
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate:
                // next.Month is the month of the date passed in, not YearlyMonth. The date is
                // expected to already sit in the pattern's month.
                next = date.AddYears(this.Interval);
                next = RecurrenceRule.MakeDate(next.Year, next.Month, this.YearlyDay);
                break;
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingOld:
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew:
                next = FloatingDateOfYear(next.Year + this.Interval);
                break;
        }
        // A step that does not move forward (for example an interval of 0 on a floating pattern,
        // or a date clamped back to the same day) reports failure. Without this, callers' loops
        // would never end.
        if (next <= date)
        {
            return false;
        }
        // The end bound is inclusive. endDate must already be current, which callers arrange
        // through UpdateEndDate or endDateComputed.
        if (!checkRange || this.Range == Dalriza.Common.Recurrence.RecurrenceRange.NoEnd || next <= this.endDate)
        {
            date = next;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Advances a weekly repeating date. At the end or the beginning of a week, the resulting date can cross into a new week.
    /// This differs from simple addition.
    /// </summary>
    /// <param name="date">The date to advance.</param>
    /// <returns>The resulting date.</returns>
    protected System.DateTime NextWeeklyOccurrence(System.DateTime date)
    {
        // A "week" is measured from the weekday of startDate, not from Sunday. Only days left in
        // that rolling week count before the jump to the next period.
        System.DayOfWeek startDay = this.startDate.DayOfWeek;
        System.DayOfWeek currentDay = date.DayOfWeek;
        System.DayOfWeek day = startDay;
        int index = 0;
        index = 0;
        for (; index < 7; index++)
        {
            day = (System.DayOfWeek) (((int) startDay + index) % 7);
            if (day == currentDay)
            {
                break;
            }
        }
        index++;
        int offset = 1;
        for (; index < 7; index++)
        {
            day = (System.DayOfWeek) (((int) startDay + index) % 7);
            if (this.IsDayIncluded(day))
            {
                return date.AddDays(offset);
            }
            offset++;
        }
        // offset now reaches the start weekday of the following week, and 7 * (Interval - 1) skips
        // the weeks left out by the interval. Example: interval 2 from the last included day of a
        // week jumps to the same weekday two weeks after the period start, then on to the first
        // included day.
        date = date.AddDays(offset + 7 * (this.Interval - 1));
        return NextIncludedDay(date);
    }

    /// <summary>
    /// Computes the given occurrence
    /// </summary>
    /// <param name="index">1 based index of occurrence. ie. 1 for the 1st occurrence</param>
    protected System.DateTime OccurrenceAt(int index)
    {
        // Converted to a 0-based count of steps after the start.
        index--;
        int weeks;
        System.DateTime anchor;
        switch (this.Pattern)
        {
            case Dalriza.Common.Recurrence.RecurrencePattern.Daily:
                return this.startDate.AddDays((this.Interval * index));
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekdays:
                int firstWeekDays = 6 - (int) startDate.DayOfWeek;
                // Every five weekday occurrences make one calendar week. The remainder is mapped
                // onto the days left in the start's week, skipping the two weekend days after
                // them.
                weeks = index / 5;
                anchor = startDate.AddDays((7 * weeks));
                index %= 5;
                if (index < firstWeekDays)
                {
                    return anchor.AddDays(index);
                }
                return anchor.AddDays((index + 2));
            case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekends:
                // firstWeekendDays is how many weekend days remain in the start's week: 2 from
                // Saturday, 1 from Sunday, otherwise 0.
                int firstWeekendDays = 0;
                if (this.startDate.DayOfWeek == System.DayOfWeek.Saturday)
                {
                    firstWeekendDays = 2;
                }
                else if (this.startDate.DayOfWeek == System.DayOfWeek.Sunday)
                {
                    firstWeekendDays = 1;
                }
                weeks = index / 2;
                anchor = this.startDate.AddDays(7 * weeks);
                index %= 2;
                if (index < firstWeekendDays)
                {
                    return anchor.AddDays(index);
                }
                return anchor.AddDays(index + 5);
            case Dalriza.Common.Recurrence.RecurrencePattern.Weekly:
                int daysPerWeek = this.DayCount;
                // Whole groups of DayCount occurrences each take one interval period, and the
                // remainder picks the included day inside the period.
                weeks = index / daysPerWeek;
                anchor = startDate.AddDays(7 * this.Interval * weeks);
                index %= daysPerWeek;
                if (index < 0)
                {
                    // The step before the first (index -1) lies in the period before the start;
                    // integer division rounds it into the start's own period.
                    anchor = anchor.AddDays(-7 * this.Interval);
                    index += daysPerWeek;
                }
                return this.NthIncludedDay(anchor, index);
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyDate:
                anchor = RecurrenceRule.AddMonths(startDate, (this.Interval * index));
                return RecurrenceRule.MakeDate(anchor.Year, anchor.Month, this.DayOfMonth);
            case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyFloating:
                anchor = RecurrenceRule.AddMonths(startDate, (this.Interval * index));
                return RecurrenceRule.ResolveFloatingDate(anchor, this.MonthlyWeek, this.MonthlyWeekday);
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate:
                anchor = startDate.AddYears((index * this.Interval));
                return RecurrenceRule.MakeDate(anchor.Year, this.YearlyMonth, this.YearlyDay);
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingOld:
            case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew:
                anchor = this.startDate.AddYears((index * this.Interval));
                return FloatingDateOfYear(anchor.Year);
            default:
                return System.DateTime.Today;
        }
    }
    #endregion

    #region Properties

    // ------------------------------------------------------
    // *** Properties
    // ------------------------------------------------------
    /// <summary>
    /// Gets the type of recurrence being used.
    /// </summary>
    public Dalriza.Common.Recurrence.RecurrencePattern Pattern
    {
        get
        {
            return this.pattern;
        }
    }

    /// <summary>
    /// Gets an integer indicating the "every X days/weeks/whatever" functionality.
    /// </summary>
    public int Interval
    {
        get
        {
            switch (this.Pattern)
            {
                case Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate:
                    return System.Math.Max(1, interval);
                case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingOld:
                    // interval holds the month for this pattern (see YearlyFloatingMonth), so it
                    // must not be used as a step.
                    return 1;
                case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew:
                    return System.Math.Max(1, interval);
                default:
                    return interval;
            }
        }
    }

    /// <summary>
    /// Gets a combined bitmask with this data member. This bitmask is internal and may
    /// contain days of the week that are not needed for weekdays/weekends/other groupings.
    /// </summary>
    public int DayMask
    {
        get
        {
            return this.primaryValue;
        }
    }

    /// <summary>
    /// Gets the raw second value of the pattern.
    /// </summary>
    public int SecondaryValue
    {
        get
        {
            return this.secondaryValue;
        }
    }

    /// <summary>
    /// This is the date the recurrence pattern started.
    /// </summary>
    public System.DateTime StartDate
    {
        get
        {
            return this.startDate;
        }
    }

    /// <summary>
    /// Gets an indication of how the recurrence pattern ends.
    /// </summary>
    public Dalriza.Common.Recurrence.RecurrenceRange Range
    {
        get
        {
            return this.range;
        }
    }

    /// <summary>
    /// Used when the pattern ends after X occurrences. This property gets that X.
    /// </summary>
    public int Occurrences
    {
        get
        {
            return this.occurrenceCount;
        }
    }

    /// <summary>
    /// Gets the end date of the pattern, computing it first if needed.
    /// </summary>
    public System.DateTime EndDate
    {
        get
        {
            if (!this.endDateComputed)
            {
                UpdateEndDate();
            }
            return this.endDate;
        }
    }

    /// <summary>
    /// Gets the number of different days of the week that apply to this recurrence pattern.
    /// </summary>
    public int DayCount
    {
        get
        {
            int count = 0;
            // Only the seven weekday bits, 1 through 64, are counted.
            for (int bit = 1; bit < 128; bit <<= 1)
            {
                if ((this.primaryValue & bit) != 0)
                {
                    count++;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Gets the day of the month to recur on (1-31)
    /// </summary>
    public int DayOfMonth
    {
        get
        {
            return this.primaryValue;
        }
    }

    /// <summary>
    /// Gets the week of the month with which this Counted Date is associated.
    /// </summary>
    public Dalriza.Common.Recurrence.RecurrenceWeek MonthlyWeek
    {
        get
        {
            return (Dalriza.Common.Recurrence.RecurrenceWeek) this.primaryValue;
        }
    }

    /// <summary>
    /// Gets the day of week with which this Counted Date is associated.
    /// </summary>
    public Dalriza.Common.Recurrence.RecurrenceWeekday MonthlyWeekday
    {
        get
        {
            return (Dalriza.Common.Recurrence.RecurrenceWeekday) this.secondaryValue;
        }
    }

    /// <summary>
    /// Gets the day of the month to recur on each year
    /// </summary>
    public int YearlyDay
    {
        get
        {
            return this.primaryValue;
        }
    }

    /// <summary>
    /// Gets the month of the year to recur on
    /// </summary>
    public int YearlyMonth
    {
        get
        {
            return this.secondaryValue;
        }
    }

    /// <summary>
    /// Gets the week of the month with which this Counted Date is associated.
    /// </summary>
    public Dalriza.Common.Recurrence.RecurrenceWeek YearlyWeek
    {
        get
        {
            return (Dalriza.Common.Recurrence.RecurrenceWeek) this.primaryValue;
        }
    }

    /// <summary>
    /// Gets the day of week with which this Counted Date is associated.
    /// </summary>
    public Dalriza.Common.Recurrence.RecurrenceWeekday YearlyWeekday
    {
        get
        {
            return (Dalriza.Common.Recurrence.RecurrenceWeekday) this.secondaryValue;
        }
    }

    /// <summary>
    /// Gets the "floating" month for the yearly floating recurrence.
    /// </summary>
    public int YearlyFloatingMonth
    {
        get
        {
            if (this.pattern == Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingOld)
            {
                // In YearlyFloatingOld the month is stored in the interval field. This is why
                // Interval reports 1 for that pattern.
                return this.interval;
            }
            return this.startDate.Month;
        }
    }

    /// <summary>
    /// Whether this pattern will repeat for an indefinite time into the future.
    /// </summary>
    public bool HasNoEnd
    {
        get
        {
            return this.range == Dalriza.Common.Recurrence.RecurrenceRange.NoEnd;
        }
    }

    /// <summary>
    /// Whether this pattern will repeat for a fixed # of occurrences.
    /// </summary>
    public bool EndsAfterOccurrences
    {
        get
        {
            return this.range == Dalriza.Common.Recurrence.RecurrenceRange.AfterOccurrences;
        }
    }

    /// <summary>
    /// Whether this pattern will stop after a certain date.
    /// </summary>
    public bool EndsAfterDate
    {
        get
        {
            return this.range == Dalriza.Common.Recurrence.RecurrenceRange.AfterDate;
        }
    }

    /// <summary>
    /// Whether this pattern will automatically regenerate.
    /// </summary>
    public bool IsRegenerating
    {
        get
        {
            return IsRegeneratingPattern(this.Pattern);
        }
    }
    #endregion
}
