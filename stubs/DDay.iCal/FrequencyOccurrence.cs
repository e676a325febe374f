// Working replacement: which occurrence of a weekday within a month or year a rule means; the
// value is the ordinal written in BYDAY (Last is -1).
namespace DDay.iCal
{
	public enum FrequencyOccurrence
	{
		None = 0,
		Last = -1,
		SecondToLast = -2,
		ThirdToLast = -3,
		FourthToLast = -4,
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4,
		Fifth = 5
	}
}
