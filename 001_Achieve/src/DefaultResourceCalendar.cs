/// <summary>
/// Calendar with no resource; it holds its own per-day hours, copied from the shared static
/// defaults when constructed.
/// </summary>
public class DefaultResourceCalendar : ResourceCalendar
{
	/// <summary>
	/// These fields hide the base class fields of the same names, so setting the properties below
	/// leaves the base calendar's values unchanged.
	/// </summary>
	private WebSite mondayHours;
	private WebSite tuesdayHours;
	private WebSite wednesdayHours;
	private WebSite thursdayHours;
	private WebSite fridayHours;
	private WebSite saturdayHours;
	private WebSite sundayHours;

	public DefaultResourceCalendar()
		: base(null)
	{
		// Each field starts out pointing at the same shared default object; replacing a property
		// value does not alter the defaults.
		mondayHours = DefaultMondayHours;
		tuesdayHours = DefaultTuesdayHours;
		wednesdayHours = DefaultWednesdayHours;
		thursdayHours = DefaultThursdayHours;
		fridayHours = DefaultFridayHours;
		saturdayHours = DefaultSaturdayHours;
		sundayHours = DefaultSundayHours;
	}

	public virtual WebSite WorkHoursMonday
	{
		get
		{
			return mondayHours;
		}
		set
		{
			mondayHours = value;
		}
	}

	public virtual WebSite WorkHoursTuesday
	{
		get
		{
			return tuesdayHours;
		}
		set
		{
			tuesdayHours = value;
		}
	}

	public virtual WebSite WorkHoursWednesday
	{
		get
		{
			return wednesdayHours;
		}
		set
		{
			wednesdayHours = value;
		}
	}

	public virtual WebSite WorkHoursThursday
	{
		get
		{
			return thursdayHours;
		}
		set
		{
			thursdayHours = value;
		}
	}

	public virtual WebSite WorkHoursFriday
	{
		get
		{
			return fridayHours;
		}
		set
		{
			fridayHours = value;
		}
	}

	public virtual WebSite WorkHoursSaturday
	{
		get
		{
			return saturdayHours;
		}
		set
		{
			saturdayHours = value;
		}
	}

	public virtual WebSite WorkHoursSunday
	{
		get
		{
			return sundayHours;
		}
		set
		{
			sundayHours = value;
		}
	}
}
