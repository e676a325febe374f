/*
 * ChartItem is a TimeChartArea entry that gets a duration from a start and end time, supplies
 * brushes for painting, and copies content from another item. Its LabelDataRecord override always
 * returns a ColorRecord, so CreateBackgroundBrush and CopyContent can use the label without a null
 * check.
 */
using System;
using System.Data;
using System.Drawing;

public class ChartItem : TimeChartArea
{
	public class ChartItemState : TimeChartArea.TimeChartAreaInfo
	{
	}

	public ChartItem(ProjectDataSet database)
		: base(database)
	{
		InitializeMembers();
	}

	public ChartItem(ChartItem record)
		: base(record)
	{
		InitializeMembers();
	}

	public ChartItem(DataRowView dataRowView, DataViewRecordList schemaProvider)
		: base(dataRowView, schemaProvider)
	{
		InitializeMembers();
	}

	public ChartItem(DataRow dataRow)
		: base(dataRow)
	{
	}

	private void InitializeMembers()
	{
	}

	public Dalriza.WeekView.CompositeKey SetStartTime(DateTime dateValue)
	{
		return new Dalriza.WeekView.CompositeKey(TimeChartAreaId, Guid.Empty, dateValue);
	}

	/// <summary>
	/// Duration is end minus start only when start is strictly earlier. For example, 9:00 to 10:30
	/// gives 1h30, while 10:30 to 9:00, or equal times, gives zero, so a duration is never
	/// negative.
	/// </summary>
	public virtual void SetDuration(DateTime startTime, DateTime endTime)
	{
		if (startTime < endTime)
		{
			Duration = endTime - startTime;
		}
		else
		{
			Duration = new TimeSpan(0L);
		}
	}

	/// <summary>
	/// A valid label colour wins when HasLabel is true. Without a label, the result area's label
	/// brush is used. A label that exists but is invalid does not fall back to the result area; it
	/// goes straight to white, as does any exception. White is cloned so the caller owns a brush it
	/// can dispose without touching the shared stock one.
	/// </summary>
	public virtual Brush CreateBackgroundBrush()
	{
		try
		{
			if (HasLabel)
			{
				ColorRecord labelDataRecord = LabelDataRecord;
				if (labelDataRecord != null && labelDataRecord.IsValid)
				{
					return labelDataRecord.CreateBrush();
				}
			}
			else
			{
				ResultArea resultArea = ResultArea;
				if (resultArea != null)
				{
					return resultArea.CreateLabelBrush();
				}
			}
		}
		catch (Exception)
		{
			return (Brush)Brushes.White.Clone();
		}
		return (Brush)Brushes.White.Clone();
	}

	public virtual Brush CreateTimeBarBrush()
	{
		return (Brush)Brushes.Blue.Clone();
	}

	/// <summary>
	/// Text, description, result area and chart id are always copied, while the four time fields
	/// are copied only with copyTimeData. The label's colours go into this item's own
	/// LabelDataRecord (created by its getter if needed), so the two items do not share one colour
	/// record.
	/// </summary>
	public virtual void CopyContent(ChartItem timeBarRecord, bool copyTimeData)
	{
		Text = timeBarRecord.Text;
		Description = timeBarRecord.Description;
		ResultAreaId = timeBarRecord.ResultAreaId;
		if (copyTimeData)
		{
			StartTime = timeBarRecord.StartTime;
			Duration = timeBarRecord.Duration;
			Weekday = timeBarRecord.Weekday;
			WeekOffset = timeBarRecord.WeekOffset;
		}
		TimeChartId = timeBarRecord.TimeChartId;
		if (timeBarRecord.HasLabel)
		{
			LabelDataRecord.CopyContent(timeBarRecord.LabelDataRecord);
		}
	}

	public virtual bool HasLabel => DataRecord.IsValidId(LabelDataId);

	/// <summary>
	/// A null or invalid base record is replaced with a new white-on-transparent, unhatched
	/// ColorRecord that is stored back into the base. Later reads then return that same instance
	/// rather than a fresh default each time.
	/// </summary>
	public override ColorRecord LabelDataRecord
	{
		get
		{
			if (base.LabelDataRecord == null || !base.LabelDataRecord.IsValid)
			{
				ColorRecord dTRecord = new ColorRecord(Database);
				dTRecord.ForeColor = Color.White;
				dTRecord.BackColor = Color.Transparent;
				dTRecord.IsHatch = false;
				base.LabelDataRecord = dTRecord;
				return dTRecord;
			}
			return base.LabelDataRecord;
		}
		set
		{
			base.LabelDataRecord = value;
		}
	}
}
