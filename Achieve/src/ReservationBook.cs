/*
 * Creates one ResourceDay for each calendar date on first request and returns that same object
 * afterwards; every day shares the calendar and calculator given to the book. The comparer sets a
 * date against a ResourceDay in either order. EntityKey holds two record ids and a sequence; until
 * they are set, the ids are empty and the sequence is -1.
 */
using System;
using System.Collections;

#region EntityKey
public class EntityKey
{
	#region Constructors
	public EntityKey() {}
	#endregion

	#region Properties
	public Guid ParentRecordId
	{
		get{ return _parentRecordId; }
		set{ _parentRecordId = value; }
	}

	public Guid RecordId
	{
		get{ return _recordId; }
		set{ _recordId = value; }
	}

	public int Sequence
	{
		get{ return _sequence; }
		set{ _sequence = value; }
	}
	#endregion

	#region Data members 
	private Guid _parentRecordId = Guid.Empty;
	private Guid _recordId = Guid.Empty;
	private int  _sequence = -1;
	#endregion
} 
#endregion

#region Class ReservationBook
/// <summary>
/// Keeps track of the resource reservations needed on a given date.
/// </summary>
public class ReservationBook
{
	#region Constructors

	public ReservationBook(ResourceCalendar calendar, AvailabilityCalculator calculator)
	{
		_calendar = calendar;
		_calculator = calculator;
	}

	#endregion

	#region Methods
	public void ClearReservations()
	{
		// Cleared days are rebuilt fresh on the next request.
		_reservations.Clear();
	}

	public virtual ResourceDay GetReservation(DateTime theDate)
	{
		// The time is removed, so 9:00 and 17:00 on one day share a single entry.
		theDate = theDate.Date;

		// This branch gives the same result as the general path below.
		if (_reservations.Count == 0)
		{
			ResourceDay firstDay = new ResourceDay(theDate, _calendar, _calculator);
			_reservations.Add(theDate, firstDay);
			return firstDay;
		}

		ResourceDay day = (ResourceDay) _reservations[theDate];
		if (day == null)
		{
			day = new ResourceDay(theDate, _calendar, _calculator);
			_reservations.Add(theDate, day);
		}
		return day;
	}
	#endregion

	#region Comparers
	public static readonly ReservationComparer Comparer = new ReservationComparer();

	public class ReservationComparer : IComparer
	{
		public ReservationComparer() {}

		public int Compare(object x, object y)
		{
			// With the ResourceDay in y, x is the date and the flag is true. Otherwise x must be
			// the ResourceDay and y the date, or the casts throw InvalidCastException.
			ResourceDay day = y as ResourceDay;
			if (day != null)
				return day.CompareDate((DateTime) x, true);

			day = (ResourceDay) x;
			return day.CompareDate((DateTime) y, false);
		}
	}
	#endregion

	#region Data members
	ResourceCalendar _calendar;
	AvailabilityCalculator _calculator;
	/// <summary>
	/// Keyed by date with no time part; starts with room for 90 days.
	/// </summary>
	Hashtable _reservations = new Hashtable(90);
	#endregion
}
#endregion
