/*
 * Every action defaults to a no-op and every capability or state flag to false, so each row kind
 * overrides only what it offers; InformationFormId is the one member every kind must supply.
 */
using System;

/// <summary>
/// An outline row that has an information form and the actions of the outline's menus (view,
/// schedule, convert, recurrence, links); each kind of row says which of them it offers.
/// </summary>
public abstract class InformationRecord : OutlineRecord
{
	protected InformationRecord(RecordNode node, DataRecord record) : base(node, record)
	{
	}

	#region Actions

	public virtual void ViewDetailItem(AchieveMainForm presenter)
	{
	}

	public virtual void ViewTasks(AchieveMainForm presenter)
	{
	}

	public virtual void ScheduleBlock(AchieveMainForm presenter)
	{
	}

	/// <summary>
	/// A null result means this row kind builds no information form, whatever the record id or
	/// isNew flag.
	/// </summary>
	public virtual DocumentInformationForm CreateInformationForm(DocumentModel session, Guid recordId, bool isNew)
	{
		return null;
	}

	public virtual void SetRecurrence(DocumentModel session)
	{
	}

	/// <summary>
	/// Returns whether attachments were shown; the default shows nothing and reports false.
	/// </summary>
	public virtual bool ViewAttachments()
	{
		return false;
	}

	public virtual void AddPredecessor(InformationRecord predecessor)
	{
	}

	#endregion

	#region Properties

	public virtual bool IsTask
	{
		get { return false; }
	}

	public virtual bool HasRecordGridCellNotifications
	{
		get { return false; }
	}

	/// <summary>
	/// Null by default, in step with HasRecordGridCellNotifications returning false above.
	/// </summary>
	public virtual short[] RecordGridCellNotifications
	{
		get { return null; }
	}

	public virtual bool CanConvertToGoal
	{
		get { return false; }
	}

	public virtual bool CanConvertToProject
	{
		get { return false; }
	}

	public virtual bool CanConvertToTask
	{
		get { return false; }
	}

	public virtual bool CanRecordWorkExpenses
	{
		get { return false; }
	}

	public virtual bool CanScheduleBlock
	{
		get { return false; }
	}

	/// <summary>
	/// Abstract with no default, so every concrete row kind has to give the id of its information
	/// form.
	/// </summary>
	public abstract int InformationFormId
	{
		get;
	}

	public virtual bool CanSetRecurrence
	{
		get { return false; }
	}

	public virtual bool IsRecurring
	{
		get { return false; }
	}

	public virtual bool IsCompleted
	{
		get { return false; }
	}

	public virtual bool IsCancelled
	{
		get { return false; }
	}

	#endregion
}
