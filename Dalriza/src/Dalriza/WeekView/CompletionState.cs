using System;

namespace Dalriza.WeekView
{
	/// <summary>
	/// Completion mark of an item in the week view; Unspecified until the user marks it.
	/// </summary>
	public enum CompletionState
	{
		Unspecified = 0,
		Completed = 1,
		NotCompleted = 2
	}
}
