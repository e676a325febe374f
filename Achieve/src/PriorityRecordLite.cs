/*
 * Subtype of PriorityRecord with pass-through constructors only; PriorityRecord's CopyShallow and
 * LoadById yield this type, and its marker extends PriorityRecordMarker.
 */
using System.Data;
using System.Data.SqlClient;
using Dalriza;
using Dalriza.Record;

public class PriorityRecordLite : PriorityRecord
{
	public PriorityRecordLite(PriorityRecordLite record) : base(record)
	{
	}

	public PriorityRecordLite(DataRowView view, DataViewRecordList recordCollection) : base(view, recordCollection)
	{
	}

	public PriorityRecordLite(DataRow row) : base(row)
	{
	}


	public class PriorityRecordLiteMarker : PriorityRecord.PriorityRecordMarker
	{
	}
#region custom
#endregion
}
