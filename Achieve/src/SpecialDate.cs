using System;
using System.Collections;
using System.Data;
using System.Reflection;

using Dalriza.Achieve.CRM;
using Dalriza.Record;

/// <summary>
/// Business object for a special date of a working-hours calendar: a date range that is a
/// holiday, a vacation or a day with other than the default working hours.
/// </summary>
public class SpecialDate : ScheduleRecordBase
{
	private CalendarRecord cachedCalendar;
	private object cachedCalendarId;

	/// <summary>
	/// Constructor: a new special date in the database.
	/// </summary>
	/// <param name="database">Database context.</param>
	public SpecialDate(ProjectDataSet database)
	{
		database.CalendarSpecialDates.InitializeRecord(this);

		if (!DataRecord.IsValidId(this.SpecialDateId))
		{
			this.SpecialDateId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Copy Constructor.
	/// </summary>
	/// <param name="other">Special date to copy from.</param>
	public SpecialDate(SpecialDate other)
	{
		ProjectDataSet database = other.Database;
		if (database != null)
		{
			database.CalendarSpecialDates.CopyRecord(other, this);

			if (!DataRecord.IsValidId(this.SpecialDateId))
			{
				this.SpecialDateId = Guid.NewGuid();
			}
		}
		else
		{
			throw new ArgumentException(StringDecoder.Decode("ᒼᓘᓞᓛᓌᓎᒉᓛᓎᓌᓘᓛᓍᒉᓗᓘᓝᒉᓒᓗᒉᓊᒉᓍᓊᓝᓊᓋᓊᓜᓎ"));
		}
	}

	/// <summary>
	/// Constructor from DataRowView.
	/// </summary>
	public SpecialDate(DataRowView dataRowView, DataViewRecordList parentCollection)
		: base(dataRowView, parentCollection)
	{
		if (!DataRecord.IsValidId(this.SpecialDateId))
		{
			this.SpecialDateId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// Constructor from DataRow.
	/// </summary>
	public SpecialDate(DataRow dataRow)
		: base(dataRow)
	{
		if (!DataRecord.IsValidId(this.SpecialDateId))
		{
			this.SpecialDateId = Guid.NewGuid();
		}
	}

	/// <summary>
	/// A shallow copy (fields only).
	/// </summary>
	public override DataRecord CopyShallow()
	{
		return new SpecialDate(this);
	}

	/// <summary>
	/// A special date holds no other records, so the deep copy is the shallow one.
	/// </summary>
	public override DataRecord CopyDeep(Hashtable objMap)
	{
		if (objMap == null)
		{
			objMap = new Hashtable();
		}
		DataRecord copy = CopyShallow();
		objMap[this] = copy;
		return copy;
	}

	#region Business methods

	/// <summary>
	/// Whether the date falls in this special date's range (both ends included, time of day ignored).
	/// </summary>
	public bool MatchesDate(DateTime date)
	{
		DateTime day = date.Date;
		return day >= this.StartDate.Date && day <= this.EndDate.Date;
	}

	/// <summary>
	/// The working time of a day in this special date: none on a holiday or vacation, the work hours
	/// otherwise.
	/// </summary>
	public TimeDuration GetProperties()
	{
		if (this.DateType == SpecialDateType.NonDefault)
		{
			return new TimeDuration(this.WorkHours, Dalriza.TimeDurationUnits.Hours);
		}
		return new TimeDuration(0);
	}

	#endregion

	#region Table

	public override PropertyInfo GetProperty(string name)
	{
		return Database.CalendarSpecialDates.GetPropertyInfo(name);
	}

	public override PropertyInfo[] GetProperties(params string[] names)
	{
		return Database.CalendarSpecialDates.GetPropertyInfos(names);
	}

	protected override ArrayList GetIDFieldNames()
	{
		return new ArrayList(new string[] { "SpecialDateId", DatabaseConstants.CALENDAR_ID_FIELD });
	}

	protected override void InitializeDatabaseTable()
	{
		DataSet dataSet = DataSet;
		if (dataSet != null)
		{
			ProjectDataSet database = (ProjectDataSet)dataSet.ExtendedProperties[DatabaseConstants.DATABASE_FIELD];
			if (database != null)
			{
				SetDatabaseTable(database.CalendarSpecialDates);
			}
		}
	}

	#endregion

	#region Properties

	[Label("RecordId")]
	public override object RecordId
	{
		get { return SpecialDateId; }
		set { SpecialDateId = (Guid)value; }
	}

	[FieldName("SpecialDateId")]
	[Column("SpecialDateId")]
	public virtual Guid SpecialDateId
	{
		get { return ScheduleRecordBase.ToGuid(this[0]); }
		set { this[0] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	[FieldName("CalendarId")]
	[Column("CalendarId")]
	public virtual Guid CalendarId
	{
		get { return ScheduleRecordBase.ToGuid(this[1]); }
		set { this[1] = DataRecord.IsValidId(value) ? (object)value : DBNull.Value; }
	}

	[SearchableField("StartDate", SearchableFieldType.Date)]
	[FieldName("StartDate")]
	[Column("StartDate")]
	public virtual DateTime StartDate
	{
		get { return ScheduleRecordBase.ToDateTime(this[2]); }
		set { this[2] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
	}

	[SearchableField("EndDate", SearchableFieldType.Date)]
	[FieldName("EndDate")]
	[Column("EndDate")]
	public virtual DateTime EndDate
	{
		get { return ScheduleRecordBase.ToDateTime(this[3]); }
		set { this[3] = ScheduleRecordBase.HasDate(value) ? (object)value : DBNull.Value; }
	}

	[FieldName("DateType")]
	[Column("DateType")]
	public virtual SpecialDateType DateType
	{
		get { return (SpecialDateType)ScheduleRecordBase.ValueOrDefault(this[4], (int)SpecialDateType.NonDefault); }
		set { this[4] = (int)value; }
	}

	/// <summary>
	/// The working time of each day of a non-default special date, in hours (as the special date
	/// dialog takes and the dates list shows it).
	/// </summary>
	[FieldName("WorkHours")]
	[Column("WorkHours")]
	public virtual int WorkHours
	{
		get { return ScheduleRecordBase.ValueOrDefault(this[5], 0); }
		set { this[5] = value; }
	}

	/// <summary>
	/// The calendar this special date belongs to.
	/// </summary>
	public virtual CalendarRecord Calendar
	{
		get
		{
			object id = this.CalendarId;
			if (cachedCalendar != null && id.Equals(cachedCalendarId))
			{
				return cachedCalendar;
			}
			cachedCalendar = null;
			ProjectDataSet database = Database;
			if (database != null)
			{
				cachedCalendar = database.Calendars.FindById(id);
				cachedCalendarId = id;
			}
			return cachedCalendar;
		}
		set { CalendarId = (null == value) ? Guid.Empty : (Guid)value.RecordId; }
	}

	public override int RecordType
	{
		get { return 63; }
	}

	public virtual ProjectDataSet Database
	{
		get { return (ProjectDataSet)DatabaseBase; }
	}

	public override string RecordTypeDisplayName
	{
		get { return "Special Date"; }
	}

	public override string RecordDisplayName
	{
		get { return string.Empty; }
	}

	#endregion
}
