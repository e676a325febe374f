using System.Data;

/// <summary>
/// Concrete view field type, the record of the RecordViewFields table. The copy methods on
/// ViewFieldRecord cast to this class.
/// </summary>
public class RecordCopy : ViewFieldRecord
{
	public RecordCopy(ProjectDataSet database) : base(database)
	{
	}

	public RecordCopy(RecordCopy record) : base(record)
	{
	}

	public RecordCopy(DataRowView view, DataViewRecordList recordCollection) : base(view, recordCollection)
	{
	}

	public RecordCopy(DataRow row) : base(row)
	{
	}
}
