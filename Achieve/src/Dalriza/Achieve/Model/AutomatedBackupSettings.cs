/*
 * Holds the persisted options for automated backups: a target path, an on/off switch, a file-count
 * warning threshold and a daily rotation count. Each value is stored through a PersistedField
 * attribute on its backing field, and the defaults are enabled, 25 and 10.
 */
using System;
using System.Xml.Serialization;

using Dalriza.Model;
using Dalriza.Model.Persistence;

using lib = Dalriza.Record;

namespace Dalriza.Achieve.Model
{
	[Serializable]
	[PersistentClass("{16B348BA-BF4F-4a4e-825C-3BED79BE4422}", 1, StoreStructureLayout.Fixed)]
	public class AutomatedBackupSettings 
	{
		[PersistedField("BackupPath", 0)]
		private string mBackupPath;
			
		[PersistedField("Enabled", 0)]
		private bool mEnabled = true;
			
		[PersistedField("BackupFileCountWarning", 0)]
		private int mBackupFileCountWarning = 25;
			
		[PersistedField("DailyBackupRotation", 0)]
		private int mDailyBackupRotation = 10;
		
        public AutomatedBackupSettings()
		{

		}

		public bool Enabled
		{
			get { return mEnabled;}
			set { mEnabled = value;}
		}
		
		public string BackupPath
		{
			get{ return mBackupPath;}
			set{ mBackupPath = value;}
		}

		public int BackupFileCountWarning
		{
			get { return mBackupFileCountWarning;}
			// Clamps the value to at least 1, so setting 0 or -3 stores 1; DailyBackupRotation
			// below clamps the same way.
			set { mBackupFileCountWarning = Math.Max(1, value);}
		}

		public int DailyBackupRotation
		{
			get { return mDailyBackupRotation;}
			set { mDailyBackupRotation = Math.Max(1, value);}
		}


	}
}
