using System;
using Dalriza.Achieve.Sync;
using OutlookMailItem = Microsoft.Office.Interop.Outlook.MailItem;

/// <summary>
/// Wraps an Outlook mail that is to become a task; the sync item type says whether the task waits
/// for a reply or is postponed. Dispose releases the mail.
/// </summary>
public class EmailItem : IDisposable
{
	private OutlookMailItem mailItem;
	private SyncMailItemType type;

	public EmailItem(OutlookMailItem mailItem)
	{
		this.mailItem = mailItem;
	}

	public void SetSyncItemType(SyncMailItemType type)
	{
		this.type = type;
	}

	public SyncMailItemType Type
	{
		get { return type; }
	}

	public OutlookMailItem MailItem
	{
		get { return mailItem; }
	}

	public string EntryId
	{
		get { return mailItem.EntryID; }
	}

	/// <summary>
	/// Who the mail is from.
	/// </summary>
	public string Name
	{
		get { return mailItem.SenderName; }
	}

	public string Subject
	{
		get { return mailItem.Subject; }
	}

	public string Body
	{
		get { return mailItem.Body; }
	}

	/// <summary>
	/// A task waiting for a reply carries the date the mail was sent.
	/// </summary>
	public bool HasReplyDate
	{
		get { return type == SyncMailItemType.WaitingFor; }
	}

	public DateTime ReplyDate
	{
		get { return mailItem.SentOn; }
	}

	/// <summary>
	/// A mail has no due date of its own in the synchronisation; the task keeps its deadline.
	/// </summary>
	public bool HasDeadline
	{
		get { return false; }
	}

	public DateTime Deadline
	{
		get { return DateTime.MinValue; }
	}

	public void Dispose()
	{
		if (mailItem != null)
		{
			SyncEngine.ReleaseComObject(mailItem);
			mailItem = null;
		}
	}
}
