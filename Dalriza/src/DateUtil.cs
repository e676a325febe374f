/*
 * Date, time and duration helpers shared as static methods. Most are pure calculations on DateTime
 * and TimeSpan. ParseDuration reads duration text through a regex that is built once and cached,
 * then turns the total into a TimeSpan. FormatShortTime caches a short time pattern derived from
 * the current culture's long time pattern, and rebuilds it when that pattern changes.
 * RoundUpToQuarterHour goes through AddMinutesSafe, so a result past the DateTime range gives back
 * the input.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

public class DateUtil {

    /// <summary>
    /// Built on first use by DurationRegex and kept for the life of the process.
    /// </summary>
    private static Regex durationRegex;
    /// <summary>
    /// Short time pattern derived from shortTimeSource; the pair works as a one-entry cache in
    /// FormatShortTime.
    /// </summary>
    private static string shortTimeFormat;
    private static string shortTimeSource;

    public static DateTime Min(DateTime first, DateTime second) {
        if (first < second) {
            return first;
        }
        return second;
    }

    public static DateTime Max(DateTime first, DateTime second) {
        if (first < second) {
            return second;
        }
        return first;
    }

    /// <summary>
    /// Moves forward to the next Sunday, keeping the time of day; a Sunday is returned unchanged.
    /// For example, a Wednesday adds 4 days.
    /// </summary>
    public static DateTime AdvanceToSunday(DateTime date) {
        switch (date.DayOfWeek) {
        case DayOfWeek.Friday:
            return date.AddDays(2d);
        case DayOfWeek.Monday:
            return date.AddDays(6d);
        case DayOfWeek.Saturday:
            return date.AddDays(1d);
        case DayOfWeek.Sunday:
            return date;
        case DayOfWeek.Thursday:
            return date.AddDays(3d);
        case DayOfWeek.Tuesday:
            return date.AddDays(5d);
        case DayOfWeek.Wednesday:
            return date.AddDays(4d);
        default:
            return date;
        }
    }

    public static DateTime RetreatToSunday(DateTime date) {
        if (date.DayOfWeek == DayOfWeek.Sunday) {
            return date;
        }
        // For any other day, the previous Sunday is the next Sunday minus a week. A Tuesday goes
        // forward 5 days and then back 7, a net move of 2 days back.
        return AdvanceToSunday(date).AddDays(-7d);
    }

    public static DateTime CombineDateAndTime(DateTime date, DateTime time) {
        // Takes the date part from the first argument and the time part, down to milliseconds,
        // from the second. Any ticks below a millisecond in time are dropped.
        return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
    }

    public static string GetMonthName(int month) {
        // MonthNames is zero-based, so month 1 maps to index 0; a month of 0 or below throws
        // IndexOutOfRangeException.
        return DateTimeFormatInfo.InvariantInfo.MonthNames[month - 1];
    }

    public static DateTime EndOfDay(DateTime date) {
        // MaxValue is passed back as is, so IsSentinel still recognises it; rebuilding it at
        // millisecond 999 would give a slightly smaller value.
        if (date == DateTime.MaxValue) {
            return DateTime.MaxValue;
        }
        // Other dates are set to the last millisecond of their own day, so ticks finer than a
        // millisecond are lost.
        return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, 999);
    }

    /// <summary>
    /// Adds 15 - minute % 15 minutes. At 10:07 this adds 8, giving 10:15. At 10:30 it adds a full
    /// 15, giving 10:45. Seconds are left as they are.
    /// </summary>
    public static DateTime RoundUpToQuarterHour(DateTime date) {
        int minute = date.Minute;
        return AddMinutesSafe(date, 15 - minute % 15);
    }

    public static int DaysBetween(DateTime start, DateTime end) {
        // TimeSpan.Days counts whole days and truncates toward zero, so 1.9 days gives 1 and an
        // end before the start gives a negative count.
        return (end - start).Days;
    }

    /// <summary>
    /// Chooses a unit by size. Below 60 the minute count is shown as an integer. Below 1440 it is
    /// shown as hours, so 90 minutes becomes 1.5 passed to FormatFraction with 2 digits. Anything
    /// larger is shown as days. Each value is paired with a label from MessageFormatter.GetText.
    /// </summary>
    public static string FormatMinutes(int minutes) {
        if (minutes < 60) {
            return string.Format(StringDecryptor.Decrypt("ᓤᒙᓦᒉᓤᒚᓦ"), minutes.ToString(), MessageFormatter.GetText(StringDecryptor.Decrypt("ᒾᓝᓒᓕᓜᓈᒶᓒᓗᓞᓝᓎᓜ"), StringDecryptor.Decrypt("ᓖᓒᓗᓞᓝᓎᓜ")));
        }
        if (minutes < 1440) {
            double hours = minutes / 60d;
            return string.Format(StringDecryptor.Decrypt("ᓤᒙᓦᒉᓤᒚᓦ"), DecimalFormatter.FormatFraction(hours, 2), MessageFormatter.GetText(StringDecryptor.Decrypt("ᒾᓝᓒᓕᓜᓈᒱᓘᓞᓛᓜ"), StringDecryptor.Decrypt("ᓑᓘᓞᓛᓜ")));
        }
        double days = minutes / 1440d;
        return string.Format(StringDecryptor.Decrypt("ᓤᒙᓦᒉᓤᒚᓦ"), DecimalFormatter.FormatFraction(days, 2), MessageFormatter.GetText(StringDecryptor.Decrypt("ᒾᓝᓒᓕᓜᓈᒭᓊᓢᓜ"), StringDecryptor.Decrypt("ᓍᓊᓢᓜ")));
    }

    private static Regex DurationRegex {
        get {
            if (durationRegex == null) {
                durationRegex = new Regex(StringDecryptor.Decrypt("ᒑᒑᒨᒥᓖᓘᓜᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᓖᓘᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᓅᓜᒓᒑᒑᒨᒥᓠᓎᓎᓔᓜᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᓠᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᓅᓜᒓᒑᒑᒨᒥᓍᓊᓢᓜᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᓍᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᓅᓜᒓᒑᒑᒨᒥᓑᓘᓞᓛᓜᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᒑᓑᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒒᒨᓅᓜᒓᒑᒑᒑᒑᒨᒥᓑᓘᓞᓛᓜᒶᓒᓗᒱᒱᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᒒᒣᒑᒨᒥᓑᓘᓞᓛᓜᒶᓒᓗᒶᒶᒿᓊᓕᓞᓎᒧᓅᓍᒔᒒᒒᓅᓜᒓᒑᓑᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᒒᓥᒑᒑᒨᒥᓖᓒᓗᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒔᒒᓅᓜᒓᓖᒑᓒᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᒒᒒᒨ"));
            }
            return durationRegex;
        }
    }

    /// <summary>
    /// Null or blank text gives a zero span. Text the cached regex does not match falls back to
    /// TimeSpan.Parse. Errors give a zero span unless throwOnError is set.
    /// </summary>
    public static TimeSpan ParseDuration(string text, bool throwOnError) {
        if (text == null) {
            return new TimeSpan(0L);
        }
        // Lowercased before matching, so the regex and the error message both see the lowercased
        // text.
        text = text.ToLower();
        if (StringUtil.IsBlank(text)) {
            return new TimeSpan(0L);
        }
        try {
            Match match = DurationRegex.Match(text);
            if (!match.Success) {
                return TimeSpan.Parse(text);
            }
            // Each capture is read by substituting into the decrypted group reference. A group
            // that did not take part comes back blank and is skipped below.
            string monthsText = match.Result(StringDecryptor.Decrypt("ᒍᓤᓖᓘᓜᒿᓊᓕᓞᓎᓦ"));
            string weeksText = match.Result(StringDecryptor.Decrypt("ᒍᓤᓠᓎᓎᓔᓜᒿᓊᓕᓞᓎᓦ"));
            string daysText = match.Result(StringDecryptor.Decrypt("ᒍᓤᓍᓊᓢᓜᒿᓊᓕᓞᓎᓦ"));
            string clockHoursText = match.Result(StringDecryptor.Decrypt("ᒍᓤᓑᓘᓞᓛᓜᒶᓒᓗᒱᒱᒿᓊᓕᓞᓎᓦ"));
            string clockMinutesText = match.Result(StringDecryptor.Decrypt("ᒍᓤᓑᓘᓞᓛᓜᒶᓒᓗᒶᒶᒿᓊᓕᓞᓎᓦ"));
            string hoursText = match.Result(StringDecryptor.Decrypt("ᒍᓤᓑᓘᓞᓛᓜᒿᓊᓕᓞᓎᓦ"));
            string minutesText = match.Result(StringDecryptor.Decrypt("ᒍᓤᓖᓒᓗᒿᓊᓕᓞᓎᓦ"));
            double months = 0d;
            double totalSeconds = 0d;
            double amount = 0d;
            // A minutes capture takes over from the clock hour and minute captures; those two are
            // used only when it is blank.
            if (!StringUtil.IsBlank(minutesText)) {
                totalSeconds += int.Parse(minutesText) * 60;
            } else {
                if (!StringUtil.IsBlank(clockHoursText)) {
                    totalSeconds += int.Parse(clockHoursText) * 3600;
                }
                if (!StringUtil.IsBlank(clockMinutesText)) {
                    totalSeconds += int.Parse(clockMinutesText) * 60;
                }
            }
            if (!StringUtil.IsBlank(hoursText)) {
                amount = double.Parse(hoursText);
                totalSeconds += amount * 3600d;
            }
            if (!StringUtil.IsBlank(daysText)) {
                amount = double.Parse(daysText);
                totalSeconds += amount * 86400d;
            }
            if (!StringUtil.IsBlank(weeksText)) {
                amount = double.Parse(weeksText);
                totalSeconds += amount * 86400d * 7d;
            }
            if (!StringUtil.IsBlank(monthsText)) {
                months = double.Parse(monthsText);
            }
            // Months are added as their real length on the calendar, from today to the same day N
            // months ahead. The result therefore depends on the current date, and the (int) cast
            // drops any fraction of a month.
            if (months != 0d) {
                DateTime today = DateTime.Today;
                DateTime later = DateTime.Today.AddMonths((int)months);
                TimeSpan span = later - today;
                totalSeconds += span.TotalSeconds;
            }
            // Splits the total seconds into parts by subtraction. For 90061.5 seconds this gives 1
            // day, 1 hour, 1 minute, 1 second and 500 ms.
            int days = (int)(totalSeconds / 86400d);
            totalSeconds -= days * 86400;
            int hours = (int)(totalSeconds / 3600d);
            totalSeconds -= hours * 3600;
            int minutes = (int)(totalSeconds / 60d);
            totalSeconds -= minutes * 60;
            int seconds = (int)totalSeconds;
            totalSeconds -= seconds;
            int milliseconds = (int)(totalSeconds * 1000d);
            return new TimeSpan(days, hours, minutes, seconds, milliseconds);
        } catch (Exception ex) {
            if (throwOnError) {
                // An existing DataFormatException is rethrown as is. Every other failure is
                // wrapped in one that carries the lowercased text.
                if (ex is DataFormatException) {
                    throw;
                }
                throw new DataFormatException(StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᓍᓞᓛᓊᓝᓒᓘᓗᒉᓟᓊᓕᓞᓎᒣᒉᒐᓤᒙᓦᒐ"), text);
            }
            return new TimeSpan(0L);
        }
    }

    public static DateTime Now {
        get {
            return DateTime.Now;
        }
    }

    public static string FormatShortTime(DateTime time) {
        try {
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            string longPattern = format.LongTimePattern;
            // Rebuilds the cached pattern only when there is none yet or the culture's long time
            // pattern has changed since it was derived.
            if (shortTimeFormat == null || shortTimeSource != longPattern) {
                string separator = format.TimeSeparator;
                // The regex is built around the culture's TimeSeparator, and Replace with a count
                // of 1 removes only its first match from the long pattern.
                Regex secondsPattern = new Regex(string.Format(StringDecryptor.Decrypt("ᒑᓤᒙᓦᒒᒨᓅᓜᒓᓜᒔᒑᓅᓜᒓᓅᒗᒨᓅᓜᒓᓏᒔᒒᒨ"), separator));
                shortTimeFormat = secondsPattern.Replace(longPattern, string.Empty, 1);
                shortTimeSource = longPattern;
            }
            if (shortTimeFormat != null) {
                return time.ToString(shortTimeFormat);
            }
            return time.ToShortTimeString();
        } catch {
            return time.ToShortTimeString();
        }
    }

    public static bool IsSentinel(DateTime date) {
        return date == DateTime.MaxValue || date == DateTime.MinValue;
    }

    public static DateTime AddMinutesSafe(DateTime date, int minutes) {
        try {
            // AddMinutes throws when the result leaves the DateTime range; the catch gives back
            // the unchanged input instead.
            return date.AddMinutes(minutes);
        } catch (Exception) {
            return date;
        }
    }

    public static int RoundToMinutes(TimeSpan span) {
        // Math.Round with no mode argument rounds halves to even, so 2.5 minutes gives 2 and 3.5
        // gives 4.
        return (int)Math.Round(span.TotalMinutes, 0);
    }

    public static int TruncateToMinutes(TimeSpan span) {
        // The cast truncates toward zero, so -1.9 minutes gives -1.
        return (int)span.TotalMinutes;
    }

    public static DateTime PreviousDayStart(DateTime date) {
        // Midnight at the start of the previous day, whatever the time of the input.
        return date.AddDays(-1d).Date;
    }

    public static DateTime NextDay(DateTime date) {
        // Keeps the time of day, unlike PreviousDayStart.
        return date.AddDays(1d);
    }
}
