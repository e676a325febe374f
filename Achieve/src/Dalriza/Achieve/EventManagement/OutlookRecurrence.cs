/*
 * Converts recurrence kinds between Outlook's OlRecurrenceType and the planner's
 * RecurrencePattern, in both directions. The two switches are not inverses. Several planner kinds
 * collapse onto one Outlook kind, so a pattern sent to Outlook and read back can change. For
 * example, MonthlyFloating becomes olRecursMonthly, which comes back as MonthlyDate.
 */
using Dalriza.Common.Recurrence;
using Microsoft.Office.Interop.Outlook;

namespace Dalriza.Achieve.EventManagement
{
	/// <summary>
	/// Matches the kinds of recurrence of the planner and of Outlook. The planner's floating and
	/// regenerating kinds go to Outlook as the plain kind of the same period.
	/// </summary>
	public static class OutlookRecurrence
	{
		public static Dalriza.Common.Recurrence.RecurrencePattern ToRecurrencePattern(OlRecurrenceType type)
		{
			switch (type)
			{
				case OlRecurrenceType.olRecursDaily:
					return Dalriza.Common.Recurrence.RecurrencePattern.Daily;
				case OlRecurrenceType.olRecursWeekly:
					return Dalriza.Common.Recurrence.RecurrencePattern.Weekly;
				case OlRecurrenceType.olRecursMonthly:
					return Dalriza.Common.Recurrence.RecurrencePattern.MonthlyDate;
				case OlRecurrenceType.olRecursMonthNth:
					return Dalriza.Common.Recurrence.RecurrencePattern.MonthlyFloating;
				case OlRecurrenceType.olRecursYearNth:
					return Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew;
				// Every Outlook type not listed above ends here, including olRecursYearly, so it
				// becomes YearlyDate.
				default:
					return Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate;
			}
		}

		public static OlRecurrenceType ToOlRecurrenceType(Dalriza.Common.Recurrence.RecurrencePattern pattern)
		{
			switch (pattern)
			{
				case Dalriza.Common.Recurrence.RecurrencePattern.Weekly:
				// Weekday-only and weekend-only daily patterns are sent as weekly, not daily.
				case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekdays:
				case Dalriza.Common.Recurrence.RecurrencePattern.DailyOnWeekends:
				case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateWeekly:
					return OlRecurrenceType.olRecursWeekly;
				case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyDate:
				case Dalriza.Common.Recurrence.RecurrencePattern.MonthlyFloating:
				case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateMonthly:
					return OlRecurrenceType.olRecursMonthly;
				case Dalriza.Common.Recurrence.RecurrencePattern.YearlyDate:
				case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingOld:
				case Dalriza.Common.Recurrence.RecurrencePattern.YearlyFloatingNew:
				case Dalriza.Common.Recurrence.RecurrencePattern.RegenerateYearly:
					return OlRecurrenceType.olRecursYearly;
				// Daily and any planner kind not listed above go to olRecursDaily.
				default:
					return OlRecurrenceType.olRecursDaily;
			}
		}
	}
}
