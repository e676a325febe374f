using System;
using System.Data;

using Dalriza.Common.Recurrence;

#region RecurrenceOccurrence

public class RecurrenceOccurrence : RecurrenceRecord
{
	public RecurrenceOccurrence(ProjectDataSet database ) : base(database) { }
	public RecurrenceOccurrence(RecurrenceOccurrence baseRecord) : base(baseRecord) { }
	public RecurrenceOccurrence(DataRowView dataView, DataViewRecordList columns) : base( dataView, columns) { }
	public RecurrenceOccurrence(DataRow record) : base( record) {}

	#region StartCalculator

	private RecurrenceRule m_workingMaster = null;
	/// <summary>
	/// Caches a working master so several lookups can share it; each lookup creates and releases
	/// its own when none is cached.
	/// </summary>
	public void StartCalculator()
	{
		m_workingMaster = this.CreateWorkingMaster();
	}

	/// <summary>
	/// The rule this record stores: pattern, interval, the two pattern values and the range.
	/// </summary>
	public RecurrenceRule CreateWorkingMaster()
	{
		DateTime rangeEnd = this.HasRangeEnd ? this.RangeEnd : DateTime.MaxValue;
		return new RecurrenceRule(this.RangeStart, this.RecurrencePattern, this.Period, this.Data1, this.Data2, this.RangeType, this.RangePeriod, rangeEnd);
	}

	#endregion

	#region TypedInformationForm

	public void TypedInformationForm()
	{
		m_workingMaster = null;
	}
	#endregion		

	#region TryFindOccurrence

	/// <summary>
	/// Returns true on the first occurrence that is neither deleted nor replaced by a breaking
	/// appointment; occurrenceDate then holds it. False means the rule ran out before rangeEnd.
	/// </summary>
	public bool TryFindOccurrence(DateTime start, TimeSpan duration, DateTime rangeStart, 
		DateTime rangeEnd, ref DateTime occurrenceDate)
	{
		bool createdMaster = false;
		if (m_workingMaster == null)
		{
			createdMaster = true;
			this.StartCalculator();
		}

		try
		{
			bool hasNext = m_workingMaster.TryGetOccurrenceInWindow(start, duration, rangeStart, rangeEnd, ref occurrenceDate);

			// Loop through the next occurrence dates 
			while (hasNext)
			{
				// SetStartTime returns true when the date is excluded, so the loop continues past
				// exceptions and stops at the first usable date.
				if (!SetStartTime(occurrenceDate))
					return true;

				// Get the next occurrence start time
				hasNext = m_workingMaster.TryGetNextOccurrence(rangeEnd, ref occurrenceDate);
			}

			// We have no more occurrences.
			return false;
		}

		finally
		{
			// Releases the master only when this call created it, leaving one started by the
			// caller in place.
			if (createdMaster)
			{
				this.TypedInformationForm();
			}
		}
	}

	#endregion

	#region TryFindNextOccurrenceAfter

	public bool TryFindNextOccurrenceAfter(DateTime rangeStart, ref DateTime occurrenceDate)
	{
		bool createdMaster = false;
		if (m_workingMaster == null)
		{
			createdMaster = true;
			this.StartCalculator();
		}
		try
		{
			bool hasMore = m_workingMaster.TryGetNextOccurrence(rangeStart, ref occurrenceDate);

			// Loop through the next occurrence dates 
			while (hasMore)
			{
				if (!SetStartTime(occurrenceDate))
					return true;

				// Get the next occurrence start time
				hasMore = m_workingMaster.TryGetNextOccurrence(rangeStart, ref occurrenceDate);
			}

			// We have no more occurrences.
			return false;
		}

		finally
		{
			if (createdMaster)
			{
				this.TypedInformationForm();
			}
		}
	}

	#endregion

	#region HasNextDate

	/// <summary>
	/// Finds the first occurrence on or after today that comes after nextDate (or, when fromLast
	/// is false, on or after the start of the range); nextDate then holds it.
	/// </summary>
	public bool HasNextDate(bool fromLast, ref DateTime nextDate, DateTime today)
	{
		DateTime searchFrom = fromLast ? nextDate.Date : this.RangeStart.Date.AddDays(-1);
		if (searchFrom < today.Date.AddDays(-1))
		{
			searchFrom = today.Date.AddDays(-1);
		}
		nextDate = searchFrom;
		return this.TryFindNextOccurrenceAfter(DateTime.MaxValue, ref nextDate);
	}

	#endregion

	#region DoesRangeIntersect

	/// <summary>
	/// True when the date ranges of the two recurrences overlap; a range with no end runs on for
	/// ever.
	/// </summary>
	public bool DoesRangeIntersect(RecurrenceOccurrence other)
	{
		RecurrenceRule thisRule = this.CreateWorkingMaster();
		RecurrenceRule otherRule = other.CreateWorkingMaster();
		thisRule.UpdateEndDate();
		otherRule.UpdateEndDate();
		DateTime thisEnd = (thisRule.Range == RecurrenceRange.NoEnd) ? DateTime.MaxValue : thisRule.EndDate;
		DateTime otherEnd = (otherRule.Range == RecurrenceRange.NoEnd) ? DateTime.MaxValue : otherRule.EndDate;
		return thisRule.StartDate <= otherEnd && otherRule.StartDate <= thisEnd;
	}

	#endregion

	#region HasDeletions

	public bool HasDeletions()
	{
		return (this.RecurrenceDeletions.Count > 0);
	}

	#endregion

	#region HasBreakingAppointments

	public bool HasBreakingAppointments()
	{
		foreach (AppointmentRecord recurrenceAppointment in this.Appointments)
		{
			if (recurrenceAppointment.BreaksRecurrence)
				return true;
		}

		return false;
	}

	#endregion

	#region SetStartTime

	/// <summary>
	/// Returns true when the occurrence's day is excluded, either by a valid deletion or by a
	/// breaking appointment on that day; only the date part is compared. Without a database nothing
	/// is excluded.
	/// </summary>
	public bool SetStartTime(DateTime occurrenceDate)
	{
		occurrenceDate = occurrenceDate.Date;

		ProjectDataSet db = this.Database;
		if (db != null)
		{
			foreach (DeletionRecord recurrenceDeletion in this.RecurrenceDeletions)
			{
				if (recurrenceDeletion.IsValid)
				{
					if (recurrenceDeletion.Date.Date == occurrenceDate)
						return true;
				}
			}

			foreach (AppointmentRecord recurrenceAppointment in this.Appointments)
			{
				if (recurrenceAppointment.BreaksRecurrence)
				{
					if (recurrenceAppointment.RecurrenceDate.Date == occurrenceDate)
						return true;
				}
			}
		}

		return false;
	}

	#endregion

	#region IsWithinRecurrenceRange

	public bool IsWithinRecurrenceRange(DateTime rangeStart, DateTime rangeEnd)
	{
		bool createdMaster = false;
		if (m_workingMaster == null)
		{
			createdMaster = true;
			this.StartCalculator();
		}

		try
		{
			// MinValue and MaxValue stand for an open bound and skip their check.
			if (rangeStart > DateTime.MinValue && rangeStart > m_workingMaster.StartDate)
				return false;

			if (rangeEnd < DateTime.MaxValue)
			{
				if (m_workingMaster.Range == RecurrenceRange.NoEnd)
					return false;

				if (rangeEnd < m_workingMaster.EndDate)
					return false;
			}

			return true;
		}
		finally
		{
			if (createdMaster)
			{
				this.TypedInformationForm();
			}
		}
	}

	#endregion

	#region Edit

	/// <summary>
	/// Readies the series for a new pattern: unless keepExceptions, its exceptions (the deleted
	/// days and the occurrences moved off the series) are dropped, since the new pattern makes its
	/// own occurrences. Every caller passes createUndo false; no undo step is made here.
	/// </summary>
	public virtual void Edit(bool keepExceptions, bool createUndo)
	{
		if (keepExceptions)
			return;

		foreach (DeletionRecord recurrenceDeletion in new System.Collections.ArrayList(this.RecurrenceDeletions))
		{
			if (recurrenceDeletion.IsValid)
				recurrenceDeletion.DeleteRecord(false, false);
		}

		foreach (AppointmentRecord recurrenceAppointment in new System.Collections.ArrayList(this.Appointments))
		{
			if (recurrenceAppointment.IsValid && recurrenceAppointment.BreaksRecurrence)
				recurrenceAppointment.DeleteRecord(false, false);
		}
	}

	#endregion

	#region AssignData

	/// <summary>
	/// Takes over the rule of the given record: pattern, interval, the two pattern values and the
	/// range.
	/// </summary>
	public virtual void AssignData(RecurrenceRecord source)
	{
		this.BeginEdit();
		this.RecurrencePattern = source.RecurrencePattern;
		this.Period = source.Period;
		this.Data1 = source.Data1;
		this.Data2 = source.Data2;
		this.RangeStart = source.HasRangeStart ? source.RangeStart : DataRecord.MinDateTime;
		this.RangeType = source.RangeType;
		this.RangePeriod = source.RangePeriod;
		this.RangeEnd = source.HasRangeEnd ? source.RangeEnd : DataRecord.MinDateTime;
		this.EndEdit();
		this.TypedInformationForm();
	}

	#endregion

	#region OnRecordChanged

	protected override void OnRecordChanged()
	{
		this.DateModified = DateTime.Now;
	}

	#endregion
	
	#region OccurrenceStub

	/// <summary>
	/// Unused by the members here.
	/// </summary>
	private static readonly DateTime RecurrenceFloor = new DateTime(2000, 1, 1, 0, 0, 0);

	public class OccurrenceStub : RecurrenceRecord.RecurrenceStub
	{
		public OccurrenceStub()
		{
		}
	}

	#endregion

}
#endregion
