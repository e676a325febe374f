using System;
using System.Collections;
using Dalriza.Record;

public class AppointmentList: AppointmentCollection
{
	/// <summary>
	/// Constructor
	/// </summary>
	public AppointmentList(ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria):base(dataSet,criteria)
	{
	}

	/// <summary>
	/// Returns a collection of EventBase objects in the specified date range for the specified event type
	/// </summary>
	/// <param name="dtStart">Start date</param>
	/// <param name="dtEnd">End date</param>
	/// <param name="allDayFilterValue">Whether to match all day events</param>
	/// <param name="recurringFilterValue">Whether to match recurring events</param>
	public virtual ArrayList FastSelect(DateTime dtStart, DateTime dtEnd, bool allDayFilterValue, bool recurringFilterValue)
	{
		ArrayList arlEvents = new ArrayList();

		DateTime dtEventStart;
		DateTime dtEventEnd;


        // Each entry is cast to AppointmentRecord, so any other record type in InnerList throws
        // InvalidCastException.
        foreach (AppointmentRecord eventdg in InnerList)
        {
			// Both flags must match exactly, so passing false selects only timed or one-off
			// events, never "either kind".
			if((eventdg.IsRecurring == recurringFilterValue) && (eventdg.IsAllDayEvent == allDayFilterValue))
				{

                dtEventStart = eventdg.StartDateTime;

                //+ Case 1: The event started on or after dtStart, and on or before dtEnd:
                // Add to the results
                //
                if (dtEventStart >= dtStart)
                {
                    // The bounds are inclusive, so an event starting exactly at dtEnd is included.
                    if (dtEventStart <= dtEnd)
                    {
                        arlEvents.Add(eventdg);
                    }
                }

                //+ Case 2: The event must have started before dtStart.
                // If the events end time is after dtStart, add it to the list
                // because it is occuring at some point during the interval
                //     [-------------]
                //  <-------><---->
                else
                {
                    dtEventEnd = eventdg.EndDateTime;
                    // An event ending exactly at dtStart still counts. One that spans the whole
                    // range is caught here too.
                    if (dtEventEnd >= dtStart)
                    {
                        arlEvents.Add(eventdg);
                    }
                }

			}
        }

        return arlEvents;
	}
    
    /// <summary>
    /// No date range applies here. Every repeating event of the given kind is returned.
    /// </summary>
    public virtual ArrayList FastSelectRecurring(bool allDayFilterValue)
    {
        ArrayList arlEvents = new ArrayList();
        foreach (AppointmentRecord eventdg in InnerList)
        {
            if ( (eventdg.IsRecurring == true) && (eventdg.IsAllDayEvent == allDayFilterValue))
            {
                arlEvents.Add(eventdg);
            }
        }

        return arlEvents;
    }

}
