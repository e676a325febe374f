namespace Dalriza.Common.Recurrence
{
	#region RecurrenceWeekdayBitmap

	/// <summary>
	/// The RecurrenceWeekdayBitmap used in the Pattern step of the recurring appointment wizard.
	/// </summary>
	public enum RecurrenceWeekdayBitmap
	{
		Sunday    = 0x01,
		Monday    = 0x02,
		Tuesday   = 0x04,
		Wednesday = 0x08,
		Thursday  = 0x10,
		Friday    = 0x20,
		Saturday  = 0x40,
	}
	#endregion // RecurrenceWeekdayBitmap
}
