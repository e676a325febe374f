/*
 * Converts between a series' iCalendar recurrence text and the RecurrenceOccurrence model, and
 * writes VTIMEZONE blocks from .NET time zones. FormatRecurrence writes DTSTART, DTEND and an
 * RRULE with CRLF line ends. ApplyRecurrenceRule reads such text back: ParseICalStart hands the
 * text to DDay.iCal for the start, and the RRULE parts are split by hand. Weekdays travel as a
 * seven-bit map with Sunday in bit 0, written by AppendWeekdays and read by ParseWeekdays, both
 * through ToDayAbbreviation. All members are static and share no state.
 */
using System;
using System.Text;
using System.IO;

using DDay.iCal;
using DDay.iCal.Serialization.iCalendar;

using Google.GData.Extensions;
using Dalriza.Common.Recurrence;

internal class CalendarFormatter
{
	public static DateTime ParseICalStart(String text)
	{
		StringBuilder sb = new StringBuilder();
		// Wraps the recurrence text (its DTSTART, DTEND and RRULE lines) in a minimal VEVENT so the
		// DDay.iCal event serializer can parse it.
		sb.Append("BEGIN:VEVENT\n");
		sb.Append(text);
		sb.Append("\nEND:VEVENT");

		EventSerializer es = new EventSerializer();
		Event evt = es.Deserialize(new StringReader(sb.ToString())) as Event;
		if (evt != null)
		{
			return evt.Start.Value;
		}

		// When deserialization yields no Event, DateTime.MinValue comes back instead of an
		// exception, and ApplyRecurrenceRule would then store that value's date as RangeStart.
		return DateTime.MinValue;
	}

	/// <summary>
	/// Uses the same VEVENT wrapping as ParseICalStart, but builds a When from the parsed start,
	/// end and all-day flag.
	/// </summary>
	public static When ParseICalWhen(String text)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("BEGIN:VEVENT\n");
		sb.Append(text);
		sb.Append("\nEND:VEVENT");

		EventSerializer es = new EventSerializer();
		Event evt = es.Deserialize(new StringReader(sb.ToString())) as Event;
		if (evt != null)
		{
			// End and all-day come from the DTEND (or DURATION) of the text; without either, they
			// are whatever DDay.iCal derives from DTSTART alone.
			return new When(evt.Start.Value, evt.End.Value, evt.IsAllDay);
		}

		// When nothing parses, a default When is returned rather than null.
		return new When();
	}

	/// <summary>
	/// Writes yyyyMMddTHHmmss with no Z or TZID, so iCalendar reads the value as floating local
	/// time whatever the DateTime's Kind.
	/// </summary>
	protected static void AppendDateTime(StringBuilder builder, DateTime date)
	{
		builder.AppendFormat("{0:0000}{1:00}{2:00}T{3:00}{4:00}{5:00}", date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
	}

	protected static void AppendDate(StringBuilder builder, DateTime date)
	{
		builder.AppendFormat("{0:0000}{1:00}{2:00}", date.Year, date.Month, date.Day);
	}

	/// <summary>
	/// Only a year after 1, the year of DateTime.MinValue, passes, so FormatRecurrence treats an
	/// unset MinValue range end as having no end date.
	/// </summary>
	protected static Boolean IsYearAfterMinimum(DateTime date)
	{
		return date.Year > DateTime.MinValue.Year;
	}

	/// <summary>
	/// Maps a week of the month to a BYDAY ordinal; Last becomes -1, which counts back from the end
	/// of the month, and any unlisted value falls back to 1.
	/// </summary>
	protected static Int32 ToOrdinal(RecurrenceWeek week)
	{
		switch (week)
		{
			case RecurrenceWeek.First:
				return 1;
			case RecurrenceWeek.Second:
				return 2;
			case RecurrenceWeek.Third:
				return 3;
			case RecurrenceWeek.Fourth:
				return 4;
			case RecurrenceWeek.Last:
				return -1;
			default:
				return 1;
		}
	}

	/// <summary>
	/// Gives the same mapping into FrequencyOccurrence, with First as the fallback for unlisted
	/// values.
	/// </summary>
	protected static FrequencyOccurrence ToFrequencyOccurrence(RecurrenceWeek week)
	{
		switch (week)
		{
			case RecurrenceWeek.First:
				return FrequencyOccurrence.First;
			case RecurrenceWeek.Second:
				return FrequencyOccurrence.Second;
			case RecurrenceWeek.Third:
				return FrequencyOccurrence.Third;
			case RecurrenceWeek.Fourth:
				return FrequencyOccurrence.Fourth;
			case RecurrenceWeek.Last:
				return FrequencyOccurrence.Last;
			default:
				return FrequencyOccurrence.First;
		}
	}

	/// <summary>
	/// Writes a VTIMEZONE named by the zone's Id, with one DAYLIGHT and STANDARD pair for each
	/// adjustment rule whose date span covers today; a zone with no such rule gets only the TZID
	/// line.
	/// </summary>
	protected static void AppendTimeZone(StringBuilder builder, TimeZoneInfo zone, String newLine)
	{
		builder.Append("BEGIN:VTIMEZONE");
		builder.Append(newLine);
		builder.AppendFormat("TZID:{0}{1}", zone.Id, newLine);

		DateTime Now = DateTime.Today;

		foreach (TimeZoneInfo.AdjustmentRule r in zone.GetAdjustmentRules())
		{
			if (r.DateStart <= Now && r.DateEnd >= Now)
			{
				AppendAdjustmentRule(builder, zone, r, newLine);
			}
		}

		// AppendAdjustmentRule leaves END:STANDARD without a line end, so this newline ends it;
		// with no matching rule it instead gives an empty line after TZID.
		builder.Append(newLine);
		builder.Append("END:VTIMEZONE");
	}

	/// <summary>
	/// DAYLIGHT runs from the base offset to the base plus DaylightDelta, and STANDARD runs back
	/// again; both start at the rule's DateStart and recur yearly in the transition's month.
	/// </summary>
	protected static void AppendAdjustmentRule(StringBuilder builder, TimeZoneInfo zone, TimeZoneInfo.AdjustmentRule rule, String newLine)
	{
		builder.Append("BEGIN:DAYLIGHT");
		builder.Append(newLine);
		builder.Append("TZOFFSETFROM:");
		AppendUtcOffset(builder, zone.BaseUtcOffset);
		builder.Append(newLine);
		builder.Append("TZOFFSETTO:");
		// For a base of -05:00 and a one-hour delta, this writes -0400.
		AppendUtcOffset(builder, zone.BaseUtcOffset + rule.DaylightDelta);
		builder.Append(newLine);
		builder.AppendFormat("TZNAME:{0}{1}", zone.DaylightName, newLine);
		builder.Append("DTSTART:");
		AppendDateTime(builder, rule.DateStart);
		builder.Append(newLine);

		TimeZoneInfo.TransitionTime t = rule.DaylightTransitionStart;
		// A fixed-date transition recurs on a day of the month; a floating one recurs on the
		// Week-th given weekday, so Week 2 and Sunday give BYDAY=2SU.
		if (t.IsFixedDateRule)
		{
			builder.AppendFormat("RRULE:FREQ=YEARLY;BYMONTH={0:0};BYMONTHDAY={1:0};UNTIL={2}", rule.DaylightTransitionStart.Month, rule.DaylightTransitionStart.Day, newLine);
		}
		else
		{
			builder.AppendFormat("RRULE:FREQ=YEARLY;BYMONTH={0:0};BYDAY={1}{2};UNTIL={3}", rule.DaylightTransitionStart.Month, rule.DaylightTransitionStart.Week, ToDayAbbreviation(rule.DaylightTransitionStart.DayOfWeek), newLine);
		}

		builder.AppendFormat("END:DAYLIGHT{0}", newLine);
		builder.Append("BEGIN:STANDARD");
		builder.Append(newLine);
		builder.Append("TZOFFSETFROM:");
		AppendUtcOffset(builder, zone.BaseUtcOffset + rule.DaylightDelta);
		builder.Append(newLine);
		builder.Append("TZOFFSETTO:");
		AppendUtcOffset(builder, zone.BaseUtcOffset);
		builder.Append(newLine);
		builder.AppendFormat("TZNAME:{0}{1}", zone.StandardName, newLine);
		builder.Append("DTSTART:");
		AppendDateTime(builder, rule.DateStart);
		builder.Append(newLine);

		t = rule.DaylightTransitionEnd;
		if (t.IsFixedDateRule)
		{
			builder.AppendFormat("RRULE:FREQ=YEARLY;BYMONTH={0:0};BYMONTHDAY={1:0};UNTIL={2}", rule.DaylightTransitionEnd.Month, rule.DaylightTransitionEnd.Day, newLine);
		}
		else
		{
			builder.AppendFormat("RRULE:FREQ=YEARLY;BYMONTH={0:0};BYDAY={1}{2};UNTIL={3}", rule.DaylightTransitionEnd.Month, rule.DaylightTransitionEnd.Week, ToDayAbbreviation(rule.DaylightTransitionEnd.DayOfWeek), newLine);
		}

		builder.AppendFormat("END:STANDARD");
	}

	/// <summary>
	/// The sign comes from the whole offset, and hours and minutes are written unsigned, so -5:30
	/// becomes -0530 rather than -05-30.
	/// </summary>
	protected static void AppendUtcOffset(StringBuilder builder, TimeSpan offset)
	{
		builder.AppendFormat("{0}{1:00}{2:00}", offset.Ticks >= 0 ? "+" : "-", Math.Abs(offset.Hours), Math.Abs(offset.Minutes));
	}

	/// <summary>
	/// Gives the two-letter iCalendar weekday codes that AppendWeekdays and ParseWeekdays both rely
	/// on; any value outside the enum becomes MO.
	/// </summary>
	protected static String ToDayAbbreviation(DayOfWeek day)
	{
		switch (day)
		{
			case DayOfWeek.Sunday:
				return "SU";
			case DayOfWeek.Monday:
				return "MO";
			case DayOfWeek.Tuesday:
				return "TU";
			case DayOfWeek.Wednesday:
				return "WE";
			case DayOfWeek.Thursday:
				return "TH";
			case DayOfWeek.Friday:
				return "FR";
			case DayOfWeek.Saturday:
				return "SA";
			default:
				return "MO";
		}
	}

	/// <summary>
	/// The recurrence text of a series: its first start and end, and the rule (frequency,
	/// interval, weekdays of a weekly rule, and the end by date or count).
	/// </summary>
	public static String FormatRecurrence(DateTime start, DateTime end, Boolean allDay, RecurrenceOccurrence recurrence)
	{
		StringBuilder builder = new StringBuilder();
		if (allDay)
		{
			builder.Append("DTSTART;VALUE=DATE:");
			AppendDate(builder, start);
			builder.Append("\r\nDTEND;VALUE=DATE:");
			// An iCalendar DATE end is exclusive, so DTEND is the day after the last day: an event
			// ending on the 5th gets DTEND on the 6th.
			AppendDate(builder, end.Date.AddDays(1));
		}
		else
		{
			builder.Append("DTSTART:");
			AppendDateTime(builder, start);
			builder.Append("\r\nDTEND:");
			AppendDateTime(builder, end);
		}
		builder.Append("\r\nRRULE:FREQ=");
		// Regenerating patterns map to the same FREQ as their plain forms. Weekday-only and
		// weekend-only daily patterns become weekly rules with fixed BYDAY lists. Any pattern not
		// listed, yearly ones included, falls to YEARLY.
		switch (recurrence.RecurrencePattern)
		{
			case RecurrencePattern.Daily:
			case RecurrencePattern.RegenerateDaily:
				builder.Append("DAILY");
				break;
			case RecurrencePattern.DailyOnWeekdays:
				builder.Append("WEEKLY;BYDAY=MO,TU,WE,TH,FR");
				break;
			case RecurrencePattern.DailyOnWeekends:
				builder.Append("WEEKLY;BYDAY=SA,SU");
				break;
			case RecurrencePattern.Weekly:
			case RecurrencePattern.RegenerateWeekly:
				builder.Append("WEEKLY");
				// For weekly patterns, Data1 holds the weekday bitmap.
				AppendWeekdays(builder, recurrence.Data1);
				break;
			case RecurrencePattern.MonthlyDate:
			case RecurrencePattern.MonthlyFloating:
			case RecurrencePattern.RegenerateMonthly:
				builder.Append("MONTHLY");
				break;
			default:
				builder.Append("YEARLY");
				break;
		}
		// An interval of 1 is the iCalendar default, so INTERVAL is written only above 1.
		if (recurrence.Period > 1)
		{
			builder.AppendFormat(";INTERVAL={0}", recurrence.Period);
		}
		// UNTIL is written only for a date-bounded range whose end was set, and COUNT only for a
		// positive occurrence count; any other range writes no end, meaning the series never ends.
		if (recurrence.RangeType == RecurrenceRange.AfterDate && IsYearAfterMinimum(recurrence.RangeEnd))
		{
			builder.Append(";UNTIL=");
			AppendDate(builder, recurrence.RangeEnd);
		}
		else if (recurrence.RangeType == RecurrenceRange.AfterOccurrences && recurrence.RangePeriod > 0)
		{
			builder.AppendFormat(";COUNT={0}", recurrence.RangePeriod);
		}
		// The text ends with a CRLF after the RRULE.
		builder.Append("\r\n");
		return builder.ToString();
	}

	/// <summary>
	/// Reads the RRULE line of recurrence text into the recurrence: frequency, interval, weekdays
	/// and the end of the series.
	/// </summary>
	public static void ApplyRecurrenceRule(String text, RecurrenceOccurrence recurrence)
	{
		// Defaults are set first (daily, every 1, no end), so any RRULE part missing from the text
		// leaves its default in place; RangeStart takes the date of the DTSTART as parsed by
		// DDay.iCal.
		recurrence["RangeStart"] = ParseICalStart(text).Date;
		recurrence.RecurrencePattern = RecurrencePattern.Daily;
		recurrence.Period = 1;
		recurrence.RangeType = RecurrenceRange.NoEnd;
		// Lines are split on both CR and LF with empty entries dropped, so CRLF and LF text are
		// read alike.
		foreach (String line in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (!line.StartsWith("RRULE:", StringComparison.OrdinalIgnoreCase))
			{
				continue;
			}
			// Skips the six characters of RRULE: and splits the rule into NAME=VALUE parts; a part
			// without exactly one '=' is ignored.
			foreach (String part in line.Substring(6).Split(';'))
			{
				String[] pair = part.Split('=');
				if (pair.Length != 2)
				{
					continue;
				}
				String value = pair[1].Trim().ToUpperInvariant();
				switch (pair[0].Trim().ToUpperInvariant())
				{
					case "FREQ":
						// Any frequency other than WEEKLY, MONTHLY or YEARLY, such as DAILY or
						// HOURLY, becomes Daily.
						recurrence.RecurrencePattern = value == "WEEKLY" ? RecurrencePattern.Weekly : value == "MONTHLY" ? RecurrencePattern.MonthlyDate : value == "YEARLY" ? RecurrencePattern.YearlyDate : RecurrencePattern.Daily;
						break;
					case "INTERVAL":
						// Int32.Parse throws FormatException on a non-numeric INTERVAL, and the
						// same applies to COUNT below.
						recurrence.Period = Int32.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					case "BYDAY":
						recurrence.Data1 = ParseWeekdays(value);
						break;
					case "COUNT":
						recurrence.RangeType = RecurrenceRange.AfterOccurrences;
						recurrence.RangePeriod = Int32.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					case "UNTIL":
						recurrence.RangeType = RecurrenceRange.AfterDate;
						// The UNTIL value is dressed as a DTSTART line so DDay.iCal parses it like
						// a start, and only its date part is kept.
						recurrence["RangeEnd"] = ParseICalStart("DTSTART:" + value).Date;
						break;
				}
			}
		}
		// For a start on a Wednesday, DayOfWeek 3 gives the bitmap 1 << 3 = 8.
		if (recurrence.RecurrencePattern == RecurrencePattern.Weekly && recurrence.Data1 == 0)
		{
			// A weekly rule without BYDAY repeats on the weekday it starts on.
			recurrence.Data1 = 1 << (int)ParseICalStart(text).DayOfWeek;
		}
	}

	/// <summary>
	/// Writes ;BYDAY= before the first set day and commas before the rest, from Sunday to Saturday;
	/// weekdays 10 (bits 1 and 3) gives ;BYDAY=MO,WE, and 0 writes nothing.
	/// </summary>
	protected static void AppendWeekdays(StringBuilder builder, Int32 weekdays)
	{
		String separator = ";BYDAY=";
		for (Int32 day = 0; day < 7; day++)
		{
			// The bitmap keeps Sunday in its lowest bit, in the order of DayOfWeek.
			if ((weekdays & (1 << day)) != 0)
			{
				builder.Append(separator);
				builder.Append(ToDayAbbreviation((DayOfWeek)day));
				separator = ",";
			}
		}
	}

	/// <summary>
	/// Keeps the last two characters of each comma item, so an ordinal prefix such as 2MO or -1FR
	/// still sets the MO or FR bit while the ordinal is dropped. Items shorter than two characters,
	/// or not exactly matching an upper-case code, add nothing. Repeated days set the same bit
	/// once.
	/// </summary>
	protected static Int32 ParseWeekdays(String value)
	{
		Int32 weekdays = 0;
		foreach (String item in value.Split(','))
		{
			String day = item.Trim();
			if (day.Length < 2)
			{
				continue;
			}
			day = day.Substring(day.Length - 2);
			for (Int32 i = 0; i < 7; i++)
			{
				if (ToDayAbbreviation((DayOfWeek)i) == day)
				{
					weekdays |= 1 << i;
				}
			}
		}
		return weekdays;
	}
}
