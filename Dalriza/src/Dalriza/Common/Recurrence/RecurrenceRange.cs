/*
 * How a recurrence ends; NoEnd is zero, so an unset range means no end.
 */
namespace Dalriza.Common.Recurrence
{
	#region RecurrenceRange

	public enum RecurrenceRange
	{
		NoEnd,
		AfterOccurrences,
		AfterDate,
	}
	#endregion // RecurrenceRange
}
