using System;

public partial class ResourceCalendar
{
	public static readonly Guid DefaultResourceId;
	public static TimeDuration DefaultMondayHours;
	public static TimeDuration DefaultTuesdayHours;
	public static TimeDuration DefaultWednesdayHours;
	public static TimeDuration DefaultThursdayHours;
	public static TimeDuration DefaultFridayHours;
	public static TimeDuration DefaultSaturdayHours;
	public static TimeDuration DefaultSundayHours;
	private TimeDuration mondayHours;
	private TimeDuration tuesdayHours;
	private TimeDuration wednesdayHours;
	private TimeDuration thursdayHours;
	private TimeDuration fridayHours;
	private TimeDuration saturdayHours;
	private TimeDuration sundayHours;

	private int effectiveness;
	private int maxUnits;
	private TimeDuration weeklyHours;

	private System.Collections.Hashtable cache;
	// The resource and its calendar; both null for the default resource.
	private Resource resource;
	private CalendarRecord calendar;

	private static DateTime maxDate;

	/// <summary>
	/// With a null resource every per-day hours field and weeklyHours stay unset, so only the
	/// static defaults and the members that check resource can be used.
	/// </summary>
	public ResourceCalendar(Resource resource)
	{
		cache = new System.Collections.Hashtable();
		this.resource = resource;
		if (resource != null)
		{
			mondayHours = resource.GetMondayHours();
			tuesdayHours = resource.GetTuesdayHours();
			wednesdayHours = resource.GetWednesdayHours();
			thursdayHours = resource.GetThursdayHours();
			fridayHours = resource.GetFridayHours();
			saturdayHours = resource.GetSaturdayHours();
			sundayHours = resource.GetSundayHours();
			// Weekly total is the sum of the seven day values; GetWeightedEffort divides by it.
			weeklyHours = new TimeDuration(mondayHours.TotalMinutes + tuesdayHours.TotalMinutes + wednesdayHours.TotalMinutes + thursdayHours.TotalMinutes + fridayHours.TotalMinutes + saturdayHours.TotalMinutes + sundayHours.TotalMinutes);
			effectiveness = resource.Effectiveness;
			maxUnits = resource.MaxUnits;
			calendar = resource.Calendar;
		}
	}

	/// <summary>
	/// Delegates to the resource when there is one; otherwise scans forward day by day from the day
	/// after the given date.
	/// </summary>
	public virtual DateTime GetNextAvailableFutureWorkDate(DateTime date)
	{
		if (resource != null)
		{
			return resource.GetNextAvailableFutureWorkDate(date);
		}
		DateTime limit = maxDate;
		while (date < limit)
		{
			date = date.AddDays(1.0).Date;
			// Skips at most a week of days with no default available effort, so a calendar with no
			// working days cannot loop here forever.
			for (int day = 0; day < 7; day++)
			{
				if (GetDefaultAvailableEffort(date.DayOfWeek).HasValue)
				{
					break;
				}
				date = date.AddDays(1.0);
			}
			DateTime availableDate = date;
			// resource is always null on this path, so availableDate equals date and the first working
			// day found is returned.
			if (resource != null)
			{
				availableDate = resource.SetStartTime(date);
			}
			if (date == availableDate)
			{
				return date;
			}
		}
		return date;
	}

	/// <summary>
	/// Scales effort by the day's share of the week, truncating toward zero. Example: 40 units on
	/// an 8 hour day of a 40 hour week gives 40 * 8 / 40 = 8.
	/// </summary>
	public int GetWeightedEffort(int effort, DateTime date)
	{
		double dayHours = GetDefaultAvailableEffort(date.DayOfWeek).TotalMinutes;
		double ratio = dayHours / weeklyHours.TotalMinutes;
		return (int)(effort * ratio);
	}

	/// <summary>
	/// The work time of the resource on a date: its hours for the weekday, as its calendar has
	/// them that date, at its units and effectiveness. Kept per date.
	/// </summary>
	public virtual TimeDuration GetAvailableEffort(DateTime date)
	{
		date = date.Date;
		object cached = cache[date];
		if (cached != null)
		{
			return (TimeDuration)cached;
		}
		TimeDuration effort = GetDefaultAvailableEffort(date.DayOfWeek);
		if (resource != null)
		{
			effort = resource.ApplyCalendarHours(date, calendar, effort, maxUnits, effectiveness);
		}
		cache[date] = effort;
		return effort;
	}

	/// <summary>
	/// The resource's hours for a weekday, the default hours for the default resource.
	/// </summary>
	public virtual TimeDuration GetDefaultAvailableEffort(DayOfWeek day)
	{
		switch (day)
		{
			case DayOfWeek.Monday:
				return (resource != null) ? mondayHours : DefaultMondayHours;
			case DayOfWeek.Tuesday:
				return (resource != null) ? tuesdayHours : DefaultTuesdayHours;
			case DayOfWeek.Wednesday:
				return (resource != null) ? wednesdayHours : DefaultWednesdayHours;
			case DayOfWeek.Thursday:
				return (resource != null) ? thursdayHours : DefaultThursdayHours;
			case DayOfWeek.Friday:
				return (resource != null) ? fridayHours : DefaultFridayHours;
			case DayOfWeek.Saturday:
				return (resource != null) ? saturdayHours : DefaultSaturdayHours;
			default:
				return (resource != null) ? sundayHours : DefaultSundayHours;
		}
	}

	/// <summary>
	/// Whether the resource works on any day of the week after the date; a resource without
	/// units or effectiveness never does.
	/// </summary>
	public virtual bool HasAvailableFutureWorkEffort(DateTime date)
	{
		if (resource != null && (maxUnits <= 0 || effectiveness <= 0))
		{
			return false;
		}
		for (int day = 1; day <= 7; day++)
		{
			if (GetDefaultAvailableEffort(date.AddDays(day).DayOfWeek).HasValue)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The resource's work time today.
	/// </summary>
	public virtual TimeDuration DailySlot
	{
		get
		{
			return GetAvailableEffort(DateTime.Today);
		}
	}

	public virtual bool IsDefaultResource
	{
		get
		{
			return resource == null;
		}
	}

	public virtual Guid ResourceId
	{
		get
		{
			if (resource != null)
			{
				return resource.ResourceId;
			}
			return DefaultResourceId;
		}
	}

	public virtual string Name
	{
		get
		{
			if (resource != null)
			{
				return resource.ResourceName;
			}
			return StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝᒉᒻᓎᓜᓘᓞᓛᓌᓎ");
		}
	}

	/// <summary>
	/// Defaults are five 8 hour weekdays and zero hours at the weekend, 40 hours a week.
	/// </summary>
	static ResourceCalendar()
	{
		DefaultResourceId = new Guid(StringDecoder.Decode("ᓤᒯᒫᒪᒠᒮᒢᒢᒭᒖᒠᒫᒯᒡᒖᒝᓋᒡᒜᒖᒢᒝᒡᒟᒖᒢᒙᒛᒪᒛᒬᒭᒮᒝᒠᒟᒪᓦ"));
		DefaultMondayHours = new TimeDuration(8d, Dalriza.TimeDurationUnits.Hours);
		DefaultTuesdayHours = new TimeDuration(8d, Dalriza.TimeDurationUnits.Hours);
		DefaultWednesdayHours = new TimeDuration(8d, Dalriza.TimeDurationUnits.Hours);
		DefaultThursdayHours = new TimeDuration(8d, Dalriza.TimeDurationUnits.Hours);
		DefaultFridayHours = new TimeDuration(8d, Dalriza.TimeDurationUnits.Hours);
		DefaultSaturdayHours = new TimeDuration(0d, Dalriza.TimeDurationUnits.Hours);
		DefaultSundayHours = new TimeDuration(0d, Dalriza.TimeDurationUnits.Hours);
		DateTime maxValue = DateTime.MaxValue;
		// Keeping the date part of DateTime.MaxValue caps the search so AddDays cannot step past
		// the largest representable date.
		maxDate = maxValue.Date;
	}
}
