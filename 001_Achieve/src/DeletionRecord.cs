using System;
using Dalriza;
using System.Data;
using Dalriza.Record;

public partial class DeletionRecord : DeletionRecordBase
{
	public DeletionRecord(ProjectDataSet dal) : base((ProjectDataSet)dal)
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
			// Before the id changes, the occurrence that the old id points to is deleted.
			if (DataRecord.IsValidId(base.RecurrenceId))
			{
				RecurrenceOccurrence recurrenceRecord = RecurrenceRecord;
				if (recurrenceRecord != null)
					recurrenceRecord.Delete();
			}
			base.RecurrenceId = value;
			// After the new id is stored, the occurrence it points to is deleted too, so both the
			// old and new referenced occurrences are removed.
			if (DataRecord.IsValidId(value))
			{
				RecurrenceOccurrence recurrenceRecord = RecurrenceRecord;
				if (recurrenceRecord != null)
					recurrenceRecord.Delete();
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
