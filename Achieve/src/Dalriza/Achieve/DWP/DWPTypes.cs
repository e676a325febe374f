using System;

namespace Dalriza.Achieve.DWP
{
	/// <summary>
	/// How an appointment's time shows to others. A stored null reads as Busy.
	/// </summary>
	public enum ShowTimeAs
	{
		[FieldName("Free")]
		Free = 0,
		[FieldName("Busy")]
		Busy = 1,
		[FieldName("Tentative")]
		Tentative = 2,
		[FieldName("Out of Office")]
		OutOfOffice = 3
	}

	/// <summary>
	/// Whether an appointment was marked done; Unspecified until the user marks it.
	/// </summary>
	public enum AppointmentCompletionState
	{
		[FieldName("Unspecified")]
		Unspecified = 0,
		[FieldName("Completed")]
		Completed = 1,
		[FieldName("Not Completed")]
		NotCompleted = 2
	}
}
