namespace Dalriza.Common.Recurrence
{
	#region RecurrenceWeek

	/// <summary>
	/// The RecurrenceWeek used in the Pattern step of the recurring appointment wizard.
	/// </summary>
	public enum RecurrenceWeek
	{
		First,
		Second,
		Third,
		Fourth,
		/// <summary>
		/// Last follows Fourth and selects the final matching week of the period.
		/// </summary>
		Last
	}
	#endregion // RecurrenceWeek
}
