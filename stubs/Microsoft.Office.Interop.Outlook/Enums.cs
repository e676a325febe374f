// Plain stand-in for the Outlook host program: the kinds of folders, items and field values.
using System;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// The members are numbered from 0 here, unlike Outlook, which gives its default folders other
	/// fixed numbers (the Inbox is 6), so stored numbers do not carry over.
	/// </summary>
	public enum OlDefaultFolders
	{
		olFolderDeletedItems,
		olFolderOutbox,
		olFolderSentMail,
		olFolderInbox,
		olFolderCalendar,
		olFolderContacts,
		olFolderJournal,
		olFolderNotes,
		olFolderTasks,
		olFolderDrafts
	}

	public enum OlItemType
	{
		olMailItem,
		olAppointmentItem,
		olContactItem,
		olTaskItem,
		olJournalItem,
		olNoteItem,
		olPostItem
	}

	[Flags]
	public enum OlDaysOfWeek
	{
		olSunday = 1,
		olMonday = 2,
		olTuesday = 4,
		olWednesday = 8,
		olThursday = 16,
		olFriday = 32,
		olSaturday = 64
	}

	public enum OlSensitivity
	{
		olNormal,
		olPersonal,
		olPrivate,
		olConfidential
	}

	public enum OlImportance
	{
		olImportanceLow,
		olImportanceNormal,
		olImportanceHigh
	}

	public enum OlTaskStatus
	{
		olTaskNotStarted,
		olTaskInProgress,
		olTaskComplete,
		olTaskWaiting,
		olTaskDeferred
	}

	public enum OlMeetingStatus
	{
		olNonMeeting,
		olMeeting,
		olMeetingReceived,
		olMeetingCanceled
	}

	public enum OlBusyStatus
	{
		olFree,
		olTentative,
		olBusy,
		olOutOfOffice
	}

	public enum OlUserPropertyType
	{
		olText,
		olNumber,
		olDateTime,
		olYesNo,
		olInteger,
		olPercent,
		olCurrency,
		olDuration,
		olKeywords
	}

	/// <summary>
	/// Yearly is 4 and YearNth is 5 here, while Outlook numbers them 5 and 6, so numeric recurrence
	/// types differ between the two.
	/// </summary>
	public enum OlRecurrenceType
	{
		olRecursDaily,
		olRecursWeekly,
		olRecursMonthly,
		olRecursMonthNth,
		olRecursYearly,
		olRecursYearNth
	}

	public enum OlMailRecipientType
	{
		olOriginator,
		olTo,
		olCC,
		olBCC
	}
}
