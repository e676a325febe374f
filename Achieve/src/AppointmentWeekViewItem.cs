/*
 * Presents one AppointmentRecord as an item in the week view. The constructor stores the record,
 * caches its recurrence flag and calls Update, which copies the record's start, end and subject
 * into the base item. Most members pass through to the record only while IsValid is true.
 * Otherwise they return fixed fallbacks: Busy, false, a white brush, empty text or Guid.Empty.
 * Equality and hashing are keyed on the appointment id from GetAppointmentId, and two records with
 * the same id are further compared with Matches.
 */
using System;
using Dalriza.Achieve.Model;
using Dalriza.Achieve.DWP;
using Dalriza.Command;
using Dalriza.WeekView;

public class AppointmentWeekViewItem : ScheduleWeekViewItem
{
	/// <summary>
	/// The recurrence flag is read only here and in the copy constructor. A later change to the
	/// record's recurrence is not seen by IsRecurring until a new item is built.
	/// </summary>
	public AppointmentWeekViewItem(Dalriza.WeekView.CompositeKey _Runtime, AppointmentRecord _Apt) : base(_Runtime)
	{
		m_Apt = _Apt;
		
		if (m_Apt.IsValid)
		{
			m_IsRecurring = m_Apt.IsRecurring;
		}
		Update();
	}
	/// <summary>
	/// CloneTimeChartArea uses this constructor. The clone holds the same AppointmentRecord object
	/// as the source, so changes made through either item reach both. Update is not called here.
	/// </summary>
	public AppointmentWeekViewItem(AppointmentWeekViewItem _Source) : base(_Source)
	{
		m_Apt = _Source.m_Apt;

		if (m_Apt.IsValid)
		{
			m_IsRecurring = m_Apt.IsRecurring;
		}
	}
	/// <summary>
	/// Items are equal when their ids are equal and either both records are null or Matches accepts
	/// them. An object that is not an AppointmentWeekViewItem falls back to base equality.
	/// </summary>
	public override bool Equals(object _Object)
	{
		AppointmentWeekViewItem WVA = _Object as AppointmentWeekViewItem;
		if (WVA != null)
		{
			object WVATag = WVA.GetAppointmentId();
			if (GetAppointmentId().Equals(WVATag))
			{
				if (m_Apt == null && WVA.m_Apt == null)
				{
					return true;
				}
				if (m_Apt != null && WVA.m_Apt != null)
				{
					return m_Apt.Matches(WVA.m_Apt);
				}
				return false;
			}
			else
			{
				return false;
			}
		}
		return base.Equals (_Object);
	}
	/// <summary>
	/// Only the id is hashed, which keeps equal items hashing alike, because Equals first requires
	/// equal ids.
	/// </summary>
	public override int GetHashCode()
	{
		return GetAppointmentId().GetHashCode();
	}
	public override ITimeChartAppointment CloneTimeChartArea()
	{
		return new AppointmentWeekViewItem(this);
	}
	/// <summary>
	/// An invalid record leaves the item's times and text as they were. A record without a start or
	/// an end leaves that bound unchanged.
	/// </summary>
	public override void Update()
	{
		if (m_Apt.IsValid)
		{
			if (m_Apt.HasStartDateTime)
			{
				SetStartDateTime(m_Apt.StartDateTime, false);
			}
			if (m_Apt.HasEndDateTime)
			{
				SetEndDateTime(m_Apt.EndDateTime, true);
			}
			// Recurring items move to the date of their occurrence (the key's range start).
			if (IsRecurring)
			{
				AdjustInstanceDate(GetAppointmentId().RangeStart);
			}
			SetText(m_Apt.Subject);
		}
	}
	/// <summary>
	/// This deletes the backing record when creating this item is abandoned. An invalid record is
	/// not touched.
	/// </summary>
	public override void CancelCreate()
	{
		if (m_Apt.IsValid)
		{
			m_Apt.DeleteRecord(false, true);
		}
	}
	public override bool IsRecurring
	{
		get
		{
			return m_IsRecurring;
		}
	}
	/// <summary>
	/// This exposes the backing record itself. The setter swaps the record without refreshing the
	/// cached recurrence flag or calling Update.
	/// </summary>
	public AppointmentRecord DetailSyncEnabled
	{
		get
		{
			return m_Apt;
		}
		set
		{
			m_Apt = value;
		}
	}
	/// <summary>
	/// An invalid record reports Busy, so it still shows as occupied time.
	/// </summary>
	public override Dalriza.Achieve.DWP.ShowTimeAs ShowTimeAs
	{
		get
		{
			if (m_Apt.IsValid == false)
			{
				return Dalriza.Achieve.DWP.ShowTimeAs.Busy;
			}
			return m_Apt.ShowTimeAs;
		}
	}
	public override bool HasReminder
	{
		get
		{
			if (m_Apt.IsValid == false)
			{
				return false;
			}
			return m_Apt.HasReminder;
		}
	}
	public override bool IsMVP
	{
		get
		{
			if (m_Apt.IsValid == false)
			{
				return false;
			}
			return m_Apt.IsMVP;
		}
	}
	public override bool BreaksRecurrence
	{
		get
		{
			if (m_Apt.IsValid == false)
			{
				return false;
			}
			return m_Apt.BreaksRecurrence;
		}
	}

	/// <summary>
	/// For an invalid record a new white SolidBrush is built on every call.
	/// </summary>
	public override System.Drawing.Brush CreateBackgroundBrush()
	{
		if (m_Apt.IsValid == false)
		{
			return new System.Drawing.SolidBrush(System.Drawing.Color.White);
		}
		return m_Apt.CreateBackgroundBrush();
	}
	public override System.Drawing.Brush CreateTimeBarBrush()
	{
		if (m_Apt.IsValid == false)
		{
			return new System.Drawing.SolidBrush(System.Drawing.Color.White);
		}
		return m_Apt.CreateTimeBarBrush();
	}
	/// <summary>
	/// This joins the base text, which Update set from Subject, with the project, task and location
	/// through BuildDisplayText.
	/// </summary>
	public override string DisplayText
	{
		get
		{
			if (m_Apt.IsValid)
			{
				return AppointmentRecord.BuildDisplayText(base.DisplayText, m_Apt.MasterProject, m_Apt.AssociatedTask, m_Apt.Location);
			}
			return "";
		}
	}
	public override void InitializeReminder(int _MinutesPriorToStart)
	{
		if (m_Apt.IsValid)
		{
			m_Apt.InitializeReminder(_MinutesPriorToStart);
		}
	}
	/// <summary>
	/// On an invalid record the getter returns Guid.Empty and the setter does nothing.
	/// </summary>
	public override Guid AppointmentPTCTag
	{
		get
		{
			if (m_Apt.IsValid == false)
			{
				return Guid.Empty;
			}
			return m_Apt.PTCTag;
		}
		set
		{
			if (m_Apt.IsValid)
			{
				m_Apt.PTCTag = value; 
			}
		}
	}
	/// <summary>
	/// The id must pass IsValidId and the record must be valid before ProjectId is compared. For
	/// example, an id that fails IsValidId never matches, even if it equals the record's ProjectId.
	/// </summary>
	public override bool IsForProject(Guid _GUID)
	{
		return DataRecord.IsValidId(_GUID) && m_Apt.IsValid && _GUID.Equals(m_Apt.ProjectId);
	}
	public override bool IsForTask(Guid _GUID)
	{
		return DataRecord.IsValidId(_GUID) && m_Apt.IsValid && _GUID.Equals(m_Apt.TaskId);
	}

	/// <summary>
	/// This guards against a null record as well as an invalid one, as HasTask and CompletionState
	/// do.
	/// </summary>
	public override bool HasProject
	{
		get
		{
			if (m_Apt == null || !m_Apt.IsValid)
			{
				return false;
			}
			return DataRecord.IsValidId(m_Apt.ProjectId);
		}
	}

	public override bool HasTask
	{
		get
		{
			if (m_Apt == null || !m_Apt.IsValid)
			{
				return false;
			}
			return DataRecord.IsValidId(m_Apt.TaskId);
		}
	}
	/// <summary>
	/// The record's three states map one to one onto the week view's. Any other value reads as
	/// Unspecified and is ignored when written.
	/// </summary>
	public override Dalriza.WeekView.CompletionState CompletionState
	{
		get
		{
			if (m_Apt != null && m_Apt.IsValid)
			{
				switch (m_Apt.CompletionState)
				{
					case AppointmentCompletionState.Unspecified:
						{
							return CompletionState.Unspecified;
						}
					case AppointmentCompletionState.Completed:
						{
							return CompletionState.Completed;
						}
					case AppointmentCompletionState.NotCompleted:
						{
							return CompletionState.NotCompleted;
						}
				}
			}
			return CompletionState.Unspecified;
		}
		set
		{
			if (m_Apt != null && m_Apt.IsValid)
			{
				switch (value)
				{
					case CompletionState.Unspecified:
						{
							m_Apt.CompletionState = AppointmentCompletionState.Unspecified;
							break;
						}
					case CompletionState.Completed:
						{
							m_Apt.CompletionState = AppointmentCompletionState.Completed;
							break;
						}
					case CompletionState.NotCompleted:
						{
							m_Apt.CompletionState = AppointmentCompletionState.NotCompleted;
							break;
						}
				}
			}
		}
	}
	/// <summary>
	/// This is true regardless of the record, so appointments always take part in completion
	/// tracking.
	/// </summary>
	public override bool HasCompletionState
	{
		get
		{
			return true;
		}
	}
	public override bool IsTentative
	{
		get
		{
			return m_Apt.ShowTimeAs == Dalriza.Achieve.DWP.ShowTimeAs.Tentative;
		}
	}
	private AppointmentRecord m_Apt;
	/// <summary>
	/// This stays false when the record was invalid at construction.
	/// </summary>
	private bool m_IsRecurring = false;
}
