using System;
using System.Data;
using Dalriza.Record;

namespace Dalriza.Achieve.Sync
{
	/// <summary>
	/// A link between a planner record (InternalItemId) and an item of another program
	/// (ExternalItemId: an Outlook EntryID or a Google event id), with the times of the last sync
	/// and of the other side's last change.
	/// </summary>
	public class SyncRecordBase : ScheduleRecordBase
	{
		/// Public constructor
		public SyncRecordBase(ProjectDataSet database)
		{
			// Registers this record with the sync table before any field is read.
			database.SyncRecords.InitializeRecord(this);

			if (!DataRecord.IsValidId(SyncRecordId)) SyncRecordId = Guid.NewGuid();
		}

		/// Public copy constructor
		public SyncRecordBase(SyncRecordBase recordToCopy)
		{
			recordToCopy.Database.SyncRecords.CopyRecord(recordToCopy, this);
			SyncRecordId = Guid.NewGuid();
		}

		public SyncRecordBase(DataRowView rowView, DataViewRecordList list)
			: base(rowView, list)
		{
		}

		public SyncRecordBase(DataRow primaryRow)
			: base(primaryRow)
		{
		}

		protected override void InitializeDatabaseTable()
		{
			DataSet ds = this.DataSet;
			if (ds != null)
			{
				ProjectDataSet dal = (ProjectDataSet)ds.ExtendedProperties[StringDecoder.Decode("ᒭᓊᓝᓊᓋᓊᓜᓎ")];
				if (dal != null)
				{
					this.SetDatabaseTable(dal.SyncRecords);
				}
			}
		}

		public override object RecordId
		{
			get { return this.SyncRecordId; }
			set { this.SyncRecordId = (Guid)value; }
		}

		[FieldName("SyncRecordId")]
		[Column("SyncRecordId")]
		public virtual Guid SyncRecordId
		{
			get { return ScheduleRecordBase.ToGuid(this[0]); }
			set { this[0] = value; }
		}

		[FieldName("SyncItemType")]
		[Column("SyncItemType")]
		public virtual SyncItemType SyncItemType
		{
			get { return (SyncItemType)ScheduleRecordBase.ValueOrDefault(this[1], (int)SyncItemType.None); }
			set { this[1] = (int)value; }
		}

		[FieldName("SyncDirection")]
		[Column("SyncDirection")]
		public virtual SyncDirection SyncDirection
		{
			get { return (SyncDirection)ScheduleRecordBase.ValueOrDefault(this[2], (int)SyncDirection.None); }
			set { this[2] = (int)value; }
		}

		/// The id of the planner record.
		[FieldName("InternalItemId")]
		[Column("InternalItemId")]
		public virtual Guid InternalItemId
		{
			get { return ScheduleRecordBase.ToGuid(this[3]); }
			set { this[3] = value; }
		}

		/// The id of the other program's item.
		[FieldName("ExternalItemId")]
		[Column("ExternalItemId")]
		public virtual string ExternalItemId
		{
			get { return ScheduleRecordBase.ValueOrDefault(this[4], string.Empty); }
			set { this[4] = value; }
		}

		[FieldName("LastSyncDate")]
		[Column("LastSyncDate")]
		public virtual DateTime LastSyncDate
		{
			get { return ScheduleRecordBase.ToDateTime(this[5]); }
			set { this[5] = value; }
		}

		/// The other side's modification time as seen at the last sync.
		[FieldName("LastExternalItemModificationDate")]
		[Column("LastExternalItemModificationDate")]
		public virtual DateTime LastExternalItemModificationDate
		{
			get { return ScheduleRecordBase.ToDateTime(this[6]); }
			set { this[6] = value; }
		}

		/// Set on every record before a run and cleared on each record the run meets; what is
		/// still set afterwards was not found on one side.
		[FieldName("ReadyForSyncCleanup")]
		[Column("ReadyForSyncCleanup")]
		public virtual bool ReadyForSyncCleanup
		{
			get { return ScheduleRecordBase.ValueOrDefault(this[7], false); }
			set { this[7] = value; }
		}

		[FieldName("SkipSynchronization")]
		[Column("SkipSynchronization")]
		public virtual bool SkipSynchronization
		{
			get { return ScheduleRecordBase.ValueOrDefault(this[8], false); }
			set { this[8] = value; }
		}

		/// Return database containing this record.
		public virtual ProjectDataSet Database
		{
			get { return (ProjectDataSet)this.DatabaseBase; }
		}

		public class RecordProxyBase
		{
		}
	}
}
