namespace Dalriza.Common.Recurrence
{
	#region RecurrenceWeekday

	/// <summary>
	/// The RecurrenceWeekday used in the Pattern step of the recurring appointment wizard.
	/// </summary>
	public enum RecurrenceWeekday
	{
		/// <summary>
		/// The first three members are the day groups Day, Weekday and Weekend; the named days
		/// follow.
		/// </summary>
		Day,
		Weekday,
		Weekend,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
		Sunday
	}
	#endregion // RecurrenceWeekday
}
