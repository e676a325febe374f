#define TRACE
using System;
using System.Diagnostics;
using System.Collections;

#region ResourceDay
/// <summary>
/// Resource-day information that helps to sort calendarSet
/// </summary>
public partial class ResourceDay : System.IComparable
{
	private AvailabilityCalculator _calculator;
	private bool _isWorkingDay;
	private ResourceCalendar _resource;
	private System.DateTime _date;
	private TimeDuration _availableEffort;
	private TimeDuration _calendarEffort;
	private System.Collections.Hashtable _dictEffort_IAssignments;
	private System.Collections.Hashtable _dictEffort_IAssignmentSpecs;
	private System.Collections.Hashtable _calEffort_Dictionary;
	private System.Collections.Hashtable _availEffort_Dictionary;
	private System.Collections.Hashtable _conflictDictionary;

	#region public ResourceDay(DateTime date, ResourceCalendar resource, AvailabilityCalculator calculator)

	public ResourceDay(DateTime date, ResourceCalendar resource, AvailabilityCalculator calculator)
	{
		_date = date.Date;
		_resource = resource;
		_calculator = calculator;
		_dictEffort_IAssignments = new Hashtable();
		_dictEffort_IAssignmentSpecs = new Hashtable();
		_calEffort_Dictionary = new Hashtable();
		_availEffort_Dictionary = new Hashtable();
		_conflictDictionary = new Hashtable();
		Reset();
	}
	#endregion

	#region Bookings

	/// <summary>
	/// A working day with all its time booked.
	/// </summary>
	public bool IsFullyBooked
	{
		get
		{
			return _calendarEffort.HasValue && !_availableEffort.HasValue;
		}
	}

	/// <summary>
	/// The time the allocation can still book on this day: its slot of the day less what its
	/// task already booked here, at most the day's time left. On a day the scheduler can use now
	/// (today), the hours already gone are not offered.
	/// </summary>
	protected TimeDuration GetAvailableEffort(ResourceAllocation allocation)
	{
		TimeDuration effort = allocation.GetSlotAt(_date);
		object booked = _dictEffort_IAssignments[allocation.Owner];
		if (booked != null)
		{
			effort.Subtract((int)booked);
		}
		TimeDuration left = _availableEffort;
		if (_isWorkingDay)
		{
			TimeDuration slot = _calculator.Scheduler.GetOrComputeCache(_date, allocation, _calendarEffort);
			slot.Subtract(_calendarEffort.TotalMinutes - _availableEffort.TotalMinutes);
			if (TimeDuration.IsLess(slot, left))
			{
				left = slot;
			}
		}
		if (TimeDuration.IsLess(left, effort))
		{
			effort = left;
		}
		return effort;
	}

	/// <summary>
	/// Books the time for the allocation's task on this day.
	/// </summary>
	protected void Book(TimeDuration effort, ResourceAllocation allocation)
	{
		_availableEffort.Subtract(effort);
		object booked = _dictEffort_IAssignments[allocation.Owner];
		_dictEffort_IAssignments[allocation.Owner] = ((booked != null) ? (int)booked : 0) + effort.TotalMinutes;
	}

	/// <summary>
	/// The share (0 to 100) of the day's work time the allocation can still book.
	/// </summary>
	public int GetPercentAvailableByTimeSlot(ResourceAllocation allocation)
	{
		if (!_calendarEffort.HasValue)
		{
			return 0;
		}
		TimeDuration effort = GetAvailableEffort(allocation);
		if (!effort.HasValue)
		{
			return 0;
		}
		return (effort.TotalMinutes * 100) / _calendarEffort.TotalMinutes;
	}
	#endregion

	#region public void Reset()

	public void Reset()
	{
		// Calendar effort starts equal to the available effort each time the day is reset.
		_availableEffort = _resource.GetAvailableEffort( _date );
		_calendarEffort = _availableEffort;
		_isWorkingDay = _calculator.Scheduler.CanUseResource( _date, _resource );
		// All four per-day tables are cleared, but the conflict table is not cleared here.
		_dictEffort_IAssignments.Clear();
		_dictEffort_IAssignmentSpecs.Clear();
		_availEffort_Dictionary.Clear();
		_calEffort_Dictionary.Clear();
	}
	#endregion

	#region public int CompareTo(object dayHourInfo)
	/// <summary>
	/// Compares using (date,resource) as key
	/// </summary>
	/// <param name="dayHourInfo"></param>
	/// <returns>
	///		1: if this greater than parameter
	///		0: if this equals to parameter
	///		-1: if this less than parameter
	/// </returns>
	public int CompareTo(object dayHourInfo)
	{
		ResourceDay otherObj = (ResourceDay) dayHourInfo;
	
		// Equal date and equal resource id give 0.
		if ((_date == otherObj._date))
		{
			Guid resId = _resource.ResourceId;
			if (resId.Equals(otherObj._resource.ResourceId))
			{
				return 0;
			}
		}

		int cmpratio = _date.CompareTo(otherObj._date);
		if (cmpratio == 0) //if dates are equal
		{
			// Equal dates with different ids are ordered by resource id. The ">= 0" branch only
			// ever sees ids that differ, because the equal case already returned 0.
			if (_resource.ResourceId.CompareTo(otherObj._resource.ResourceId) >= 0) 
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}
		return cmpratio;
	}
	#endregion

	#region public int CompareDate(DateTime dateTime,bool inverse)
	/// <summary>
	/// Compares by date
	/// </summary>
	public int CompareDate(DateTime dateTime, bool inverse)
	{
		// When inverse is set, the sign is flipped by comparing the argument against this day's
		// date.
		if (inverse)
		{
			return dateTime.CompareTo(_date);
		}
		return _date.CompareTo(dateTime);
	}
	#endregion

	#region public TimeDuration ResolveEffort(AssignmentSource ownerAgenda, ResourceAllocation calEffort, TimeDuration effort)
	/// <summary>
	/// Resolves the effort of the day for the given allocation
	/// </summary>
	public TimeDuration ResolveEffort(AssignmentSource ownerAgenda, ResourceAllocation calEffort, TimeDuration effort)
	{
		TimeDuration effortFromAllocation = this.GetAvailableEffort(calEffort);
		// The effort derived from the allocation replaces the passed effort when this test passes;
		// the result is then passed on only if effort.HasValue holds.
		if (TimeDuration.IsLess(effortFromAllocation, effort))
		{
			effort = effortFromAllocation;
		}
		if (effort.HasValue)
		{
			this.Book(effort, calEffort);
		}
		return effort;
	}
	#endregion

	#region public void TraceState()
	/// <summary>
	/// Show the dump of this object
	/// </summary>
	public void TraceState()
	{

		System.Diagnostics.Trace.WriteLine(string.Format(@"Date={0}, AvailableEffort={1}, CalendarEffort={2}",_date,_availableEffort.TotalMinutes,_calendarEffort.TotalMinutes));
		System.Diagnostics.Trace.WriteLine(@"----------------------------------------------");
		// Indent is immediately followed by Unindent, so no lines are written at the indented
		// level.
		System.Diagnostics.Trace.Indent();
		System.Diagnostics.Trace.Unindent();
		System.Diagnostics.Trace.WriteLine(@"*********************************************");
	}
	#endregion
}
#endregion
