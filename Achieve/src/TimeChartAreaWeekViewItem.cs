using System;
using System.Drawing;

/// <summary>
/// One day's showing of a weekly time chart area (a ChartItem record) in the week view: the area's
/// time of day and length on the given date.
/// </summary>
public class TimeChartAreaWeekViewItem : WeekViewAppointment
{
	private ChartItem record;
	private DateTime date;
	private DateTime rangeStart;

	public TimeChartAreaWeekViewItem(Dalriza.WeekView.CompositeKey key, ChartItem record, DateTime date, DateTime rangeStart)
		: base(key)
	{
		this.record = record;
		this.date = date.Date;
		this.rangeStart = rangeStart;
		Update();
	}

	/// <summary>
	/// The time chart area shown.
	/// </summary>
	public ChartItem Record
	{
		get { return record; }
	}

	/// <summary>
	/// The first day of the range the area was asked for.
	/// </summary>
	public DateTime RangeStart
	{
		get { return rangeStart; }
	}

	/// <summary>
	/// Takes the area's time of day, length and text again, on this instance's date.
	/// </summary>
	public virtual void Update()
	{
		if (record.IsValid)
		{
			DateTime start = date + record.StartTime.TimeOfDay;
			SetStartDateTime(start, false);
			SetEndDateTime(start + record.Duration, true);
			SetText(record.Text);
		}
	}

	/// <summary>
	/// A new brush for the area's background (from its label); the caller disposes it.
	/// </summary>
	public virtual Brush CreateBackgroundBrush()
	{
		if (!record.IsValid)
		{
			return (Brush)Brushes.Transparent.Clone();
		}
		return record.CreateBackgroundBrush();
	}
}
