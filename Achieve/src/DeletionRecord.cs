using System;
using Dalriza;
using System.Data;
using Dalriza.Record;

public partial class DeletionRecord : DeletionRecordBase
{
	public DeletionRecord(ProjectDataSet dal) : base(dal)
	{
		Initialize();
	}

	public DeletionRecord(DeletionRecord recordToCopy)
		: base(recordToCopy)
	{
		Initialize();
	}

	public DeletionRecord(DataRowView rowView, DataViewRecordList sc) : base(rowView, sc)
	{
		Initialize();
	}

	public DeletionRecord(DataRow primaryRow) : base(primaryRow)
	{
		Initialize();
	}

	private void Initialize()
	{
	}

	public override Guid RecurrenceId
	{
		get { return base.RecurrenceId; }
		set 
		{ 
			// Before the id changes, the deletions of the occurrence that the old id points to are
			// reloaded on their next read.
			if (DataRecord.IsValidId(base.RecurrenceId))
			{
				RecurrenceOccurrence recurrenceRecord = RecurrenceRecord;
				if (recurrenceRecord != null)
					recurrenceRecord.RecurrenceDeletions.CacheValid = false;
			}
			base.RecurrenceId = value;
			// After the new id is stored, the new occurrence's deletions are reloaded too, so both
			// occurrences see the change.
			if (DataRecord.IsValidId(value))
			{
				RecurrenceOccurrence recurrenceRecord = RecurrenceRecord;
				if (recurrenceRecord != null)
					recurrenceRecord.RecurrenceDeletions.CacheValid = false;
			}
		}
	}

	public class DeletionRecordTag : DeletionRecordBase.DeletionTag
	{
		public DeletionRecordTag()
		{
		}
	}
}
