/// <summary>
/// Holds an editable set of weekday work hours for the default resource. The null passed to the
/// base constructor makes it the default resource, and each day starts with the matching static
/// default: eight hours Monday to Friday, zero at the weekend. The seven properties read and write
/// only these fields, while the base class's effort and date methods still read the static
/// defaults.
/// </summary>
public class DefaultResourceCalendar : ResourceCalendar
{
	private TimeDuration mondayHours;
	private TimeDuration tuesdayHours;
	private TimeDuration wednesdayHours;
	private TimeDuration thursdayHours;
	private TimeDuration fridayHours;
	private TimeDuration saturdayHours;
	private TimeDuration sundayHours;

	/// <summary>
	/// The defaults are taken at construction, so reassigning a static default later does not
	/// change an existing instance.
	/// </summary>
	public DefaultResourceCalendar()
		: base(null)
	{
		mondayHours = DefaultMondayHours;
		tuesdayHours = DefaultTuesdayHours;
		wednesdayHours = DefaultWednesdayHours;
		thursdayHours = DefaultThursdayHours;
		fridayHours = DefaultFridayHours;
		saturdayHours = DefaultSaturdayHours;
		sundayHours = DefaultSundayHours;
	}

	public virtual TimeDuration WorkHoursMonday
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

	public virtual TimeDuration WorkHoursTuesday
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

	public virtual TimeDuration WorkHoursWednesday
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

	public virtual TimeDuration WorkHoursThursday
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

	public virtual TimeDuration WorkHoursFriday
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

	public virtual TimeDuration WorkHoursSaturday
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

	public virtual TimeDuration WorkHoursSunday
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
