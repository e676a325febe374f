using System.Data;

/// <summary>
/// Concrete keyword type, the record of the Keywords table. The copy methods on KeywordRecord
/// cast to this class.
/// </summary>
public class TrackingEntryItem : KeywordRecord
{
	public TrackingEntryItem(ProjectDataSet database) : base(database)
	{
	}

	public TrackingEntryItem(TrackingEntryItem record) : base(record)
	{
	}

	public TrackingEntryItem(DataRowView view, DataViewRecordList recordCollection) : base(view, recordCollection)
	{
	}

	public TrackingEntryItem(DataRow row) : base(row)
	{
	}
}
