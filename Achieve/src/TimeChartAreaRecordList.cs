using System;
using System.Collections;

using Dalriza.Record;

/// <summary>
/// The time chart areas (ChartItem records) of the data set, optionally limited to one time chart;
/// new areas get that time chart.
/// </summary>
public class TimeChartAreaRecordList : DataViewRecordList
{
	private ProjectDataSet database;
	private object defaultTimeChartId;

	public TimeChartAreaRecordList(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		this.database = database;
		database.TimeChartAreas.InitializeCollection(this, selectCriteria);

		Initialize();
	}

	/// <summary>
	/// Limits the list to the areas of one time chart (null: all areas). A new call replaces the
	/// filter of the last one.
	/// </summary>
	public virtual void FilterOnTimeChartId(object timeChartId)
	{
		RemoveSelectCriteria("__TimeChartId");

		if (timeChartId != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria("__TimeChartId", true);
			selectCriteria.AddRecordIdFilter("TimeChartId", RecordFilterOperator.Equal, timeChartId);
			AddSelectCriteria(selectCriteria);
		}

		DefaultTimeChartId = timeChartId;

		Refresh();
	}

	public ArrayList SelectRecords(RecordSelectCriteria selectCriteria)
	{
		ArrayList selectedRows = Database.TimeChartAreas.SelectBase(selectCriteria);
		ArrayList recordList = new ArrayList(selectedRows.Count);
		foreach (DataRecord view in selectedRows)
		{
			DataRecord record = FindMatchingRecord(view.DataRow);
			if (record != null)
			{
				recordList.Add(record);
			}
		}
		return recordList;
	}

	protected override DataRecord CreateRecord(System.Data.DataRowView rowView)
	{
		return new ChartItem(rowView, this);
	}

	protected override Type GetRecordComponentType()
	{
		return typeof(ChartItem);
	}

	protected override void AdjustNewRecord(DataRecord record)
	{
		ChartItem area = (ChartItem)record;
		if (DataRecord.IsValidId(DefaultTimeChartId))
		{
			area.TimeChartId = (Guid)DefaultTimeChartId;
		}
		base.AdjustNewRecord(record);
	}

	public virtual object DefaultTimeChartId
	{
		get { return this.defaultTimeChartId; }
		set { this.defaultTimeChartId = value; }
	}

	public virtual ProjectDataSet Database
	{
		get { return this.database; }
		set { this.database = value; }
	}

	public override IRecordTable DatabaseTable
	{
		get { return this.database.TimeChartAreas; }
	}
}
