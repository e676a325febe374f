/*
 * Duration units numbered 0 to 5; an unset value reads as Minutes.
 */
namespace Dalriza
{
	public enum TimeDurationUnits
	{
		Minutes,
		Hours,
		Days,
		Weeks,
		Months,
		Percentage,
	}
}
