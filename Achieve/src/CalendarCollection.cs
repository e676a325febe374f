/*
 * Keeps a list of calendar records drawn from a ProjectDataSet's Calendars table and can narrow it
 * to calendars with a given base calendar id. The constructor has that table set up the list from
 * the given select criteria and then initializes it. FilterOnBaseCalendarId swaps one named select
 * criterion, remembers the id as a default and refreshes the list. AdjustNewRecord later gives
 * that default to each new record as its base calendar. SelectRecords maps the rows the table
 * selects onto records this list already holds.
 */
using System;
using System.Collections;

using Dalriza.Record;

public partial class CalendarCollection : DataViewRecordList
{
	private ProjectDataSet database;
	private object defaultBaseCalendarId;

	public CalendarCollection(ProjectDataSet project_, RecordSelectCriteria selectCriteria_)
	{
		this.database = project_;
		project_.Calendars.InitializeCollection(this,selectCriteria_);

		Initialize();
	}		

	public virtual void FilterOnBaseCalendarId(object baseCalendarId_)
	{
		// The same criterion name is used when the filter is built below, so each call drops the
		// previous base-calendar filter before adding a new one, and passing null only clears it.
		RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒫᓊᓜᓎᒬᓊᓕᓎᓗᓍᓊᓛᒲᓍ"));
		
		if (baseCalendarId_ != null)
		{
			RecordSelectCriteria selectCriteria = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒫᓊᓜᓎᒬᓊᓕᓎᓗᓍᓊᓛᒲᓍ"),true);
			selectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒫᓊᓜᓎᒬᓊᓕᓎᓗᓍᓊᓛᒲᓍ"),RecordFilterOperator.Equal,baseCalendarId_);
			AddSelectCriteria(selectCriteria);
		}

		// The id is stored even when it is null, so clearing the filter also stops new records
		// from getting a base calendar.
		DefaultBaseCalendarId = baseCalendarId_;

		Refresh();
	}

	public System.Collections.ArrayList SelectRecords(Dalriza.Record.RecordSelectCriteria selectCriteria_)
	{
		System.Collections.ArrayList selectedRows = Database.Calendars.SelectBase(selectCriteria_);
		System.Collections.ArrayList recordList = new System.Collections.ArrayList(selectedRows.Count);
		DataRecord record;
		foreach (DataRecord view in selectedRows)
		{
			// Rows the table selects but this list does not hold are skipped, so the result can be
			// shorter than selectedRows.
			record = FindMatchingRecord(view.DataRow);
			if (record != null)
				recordList.Add(record);
		}
		return recordList;
	}

	protected override DataRecord CreateRecord(System.Data.DataRowView rowView_)
	{
		return new CalendarRecord(rowView_, this);
	}

	protected override System.Type GetRecordComponentType()
	{
		return typeof(CalendarRecord);
	}

	protected override void AdjustNewRecord(DataRecord record_)
	{
		CalendarBase calendar = (CalendarBase)record_;
		// The default is held as an object, and the Guid cast below runs only when IsValidId
		// accepts it.
		if (DataRecord.IsValidId(DefaultBaseCalendarId))
		{
			calendar.BaseCalendarId = (System.Guid)DefaultBaseCalendarId;
		}
		base.AdjustNewRecord(record_);
	}

	public virtual object DefaultBaseCalendarId
	{
		get
		{
			return this.defaultBaseCalendarId;
		}
		set
		{
			this.defaultBaseCalendarId = value;
		}
	}		

	public virtual ProjectDataSet Database
	{
		get
		{
			return this.database;
		}
		set
		{
			this.database = value;
		}
	}

	public override IRecordTable DatabaseTable
	{
		get
		{
			return this.database.Calendars;
		}
	}
}
