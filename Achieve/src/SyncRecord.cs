/*
 * Wraps a sync record's data and answers questions about it from two stored fields, the last sync
 * date and the sync direction. It compares caller-supplied dates against that last sync date and
 * flags records whose last sync is more than a year old.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dalriza.Achieve.Sync;

	public class SyncRecord : SyncRecordBase
	{
		public SyncRecord( ProjectDataSet dataItem) : base(dataItem)
		{
			Initialize();
		}

		public SyncRecord( SyncRecord target) : base(target)
		{
			Initialize();
		}

		public SyncRecord( System.Data.DataRowView view , DataViewRecordList parent ) : base ( view , parent )
		{
			Initialize();
		}
		

		public SyncRecord(DataRow row) : base(row)
		{
		}

		private void Initialize()
		{

		}

		/// <summary>
		/// Each out flag is true only when its date is strictly later than LastSyncDate, so a date
		/// equal to it yields false.
		/// </summary>
		public void ClassifySyncDates( System.DateTime changeableDate , out bool newerChangeableDate , System.DateTime readonlyDate , out bool newerReadonlyDate )
		{
			System.DateTime itemLastSyncDate = this.LastSyncDate;

			if ( changeableDate > itemLastSyncDate )
				newerChangeableDate = true;
			else
				newerChangeableDate = false;

			if ( readonlyDate > itemLastSyncDate )
				newerReadonlyDate = true;
			else
				newerReadonlyDate = false;

		}
		
		public bool IsImport()
		{
			return ( this.SyncDirection == SyncDirection.Import );
		}
		
		public bool IsExport()
		{
			return ( this.SyncDirection == SyncDirection.Export );
		}

		public bool IsStale()
		{
			System.DateTime itemLastSyncDate = this.LastSyncDate;

			// The age check runs only when HasDate accepts the last sync date. Otherwise the
			// record is never stale.
			if ( ScheduleRecordBase.HasDate( itemLastSyncDate ) )
			{
				// Days counts whole days of the local-time gap, so an age of 365 days and some
				// hours is not stale; 366 full days is.
				if (	( System.DateTime.Now - itemLastSyncDate ).Days > 365	)
					return true;
			}

			return false;
		}

		public class RecordProxy : SyncRecordBase.RecordProxyBase
		{
			public RecordProxy()
			{
			}
		}
	}
