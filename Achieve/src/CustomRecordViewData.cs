using System.Data;

/// <summary>
/// Concrete custom record view type, the record of the CustomRecordViews table. The copy methods
/// on CustomRecordView cast to this class.
/// </summary>
public class CustomRecordViewData : CustomRecordView
{
	public CustomRecordViewData(ProjectDataSet database) : base(database)
	{
	}

	public CustomRecordViewData(CustomRecordViewData record) : base(record)
	{
	}

	public CustomRecordViewData(DataRowView view, DataViewRecordList recordCollection) : base(view, recordCollection)
	{
	}

	public CustomRecordViewData(DataRow row) : base(row)
	{
	}
}
