/*
 * Extends the issue record with a read-only text form of its id: when IssueId is valid, a decoded
 * prefix is prepended to the Guid text; otherwise a decoded fallback string is returned.
 */
using System;
using System.Data;

public class
IssueRecord2
: IssueRecord
{
	// Constructors
	public IssueRecord2(DataRowView dataRowView, DataViewRecordList collection)
		: base(dataRowView, collection)
	{
	}
	public IssueRecord2(IssueRecord2 record)
		: base(record)
	{
	}
	public IssueRecord2(DataRow dataRow)
		: base(dataRow)
	{
	}
	// Properties
	[Label("IssueIdText")]
	public virtual String IssueIdText
	{
		get
		{
			Guid id = IssueId;
			if (DataRecord.IsValidId(id))
			{
				return StringDecoder.Decode("ᒹᒲ") + id.ToString();
			}
			return StringDecoder.Decode("ᒹᒲᒨ");
		}
	}
	// Helper classes
	public class IssueRecordSettings : IssueRecord.Placeholder
	{
		public IssueRecordSettings()
		{
		}
	}
}
