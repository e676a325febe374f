namespace Dalriza.Common.Recurrence
{
	#region RecurrencePattern

	/// <summary>
	/// The RecurrencePattern used in the Pattern step of the recurring appointment wizard.
	/// </summary>
	public enum RecurrencePattern
	{
		Daily,
		DailyOnWeekdays,
		DailyOnWeekends,
		Weekly,
		MonthlyDate,
		MonthlyFloating,
		YearlyDate,
		YearlyFloatingOld,
		YearlyFloatingNew,
		
		// 9 is reserved.
		RegenerateDaily = 10,
		/// <summary>
		/// This continues from the explicit 10, so RegenerateWeekly is 11, Monthly is 12 and Yearly
		/// is 13.
		/// </summary>
		RegenerateWeekly,
		RegenerateMonthly,
		RegenerateYearly,

	}
	#endregion // RecurrencePattern
}
