/*
 * A record list of label rows, narrowed by an optional label-data id. FilterOnLabelDataId swaps a
 * single named criterion and refreshes the list; the same id then becomes the default given to
 * records added to the list. SelectRecords runs a query against the label table but returns only
 * matching records already held in this list.
 */
using Dalriza.Record;
using System;
using System.Collections;
using System.Data;

// A collection of records filtered by label data
public partial class
LabelDataListView
: DataViewRecordList
{
	private Object defaultLabelDataValue;
	private ProjectDataSet databaseHost;

	// Constructors
	public LabelDataListView(ProjectDataSet database, RecordSelectCriteria selectCriteria)
	{
		database.Labels.InitializeCollection(this, selectCriteria);
		Initialize();
	}
	public virtual void FilterOnLabelDataId(object labelDataId)
	{
		// The criterion is removed by name before it is added again, so repeated calls never stack
		// filters. Passing null simply clears the filter.
		this.RemoveSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"));
		if (labelDataId != null)
		{
			RecordSelectCriteria sc = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒶᓊᓜᓝᓎᓛᓈᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"), true);
			sc.AddRecordIdFilter(StringDecoder.Decode("ᒵᓊᓋᓎᓕᒭᓊᓝᓊᒲᓍ"), RecordFilterOperator.Equal, labelDataId);
			AddSelectCriteria(sc);
		}
		DefaultLabelDataId = labelDataId;
		Refresh();
	}
	public ArrayList SelectRecords(RecordSelectCriteria sc)
	{
		ArrayList selResults = Database.Labels.SelectBase(sc);
		ArrayList records = new ArrayList(selResults.Count);
		foreach (DataRecord res in selResults)
		{
			// Query results are mapped back to this list's own record instances. Rows that are not
			// in the list are dropped, so the result can be shorter than the query result.
			DataRecord rec = this.FindMatchingRecord(res.DataRow);
			if (null != rec)
			{
				records.Add(rec);
			}
		}
		return records;
	}
	protected override DataRecord CreateRecord(DataRowView dataRowView)
	{
		return new ColoredLabelRecord(dataRowView, this);
	}
	protected override Type GetRecordComponentType()
	{
		return typeof(ColoredLabelRecord);
	}
	protected override void AdjustNewRecord(DataRecord record)
	{
		LabelledRecord labelledRecord = (LabelledRecord)record;
		// A new record gets the default label-data id only when that id is valid, and this happens
		// before the base adjustment runs.
		if (DataRecord.IsValidId(DefaultLabelDataId))
		{
			labelledRecord.LabelDataId = (Guid)DefaultLabelDataId;
		}
		base.AdjustNewRecord(record);
	}
	// Properties
	public virtual Object DefaultLabelDataId
	{
		get
		{
			return this.defaultLabelDataValue;
		}
		set
		{
			this.defaultLabelDataValue = value;
		}
	}
	public virtual ProjectDataSet Database
	{
		get
		{
			return this.databaseHost;
		}
		set
		{
			this.databaseHost = value;
		}
	}
	public override IRecordTable DatabaseTable
	{
		get
		{
			// Reads through databaseHost without a null check, so Database must be set before the
			// table is used.
			return (databaseHost.Labels);
		}
	}
}
