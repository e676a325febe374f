/*
 * Holds the Outlook synchronisation settings as serializable auto-properties, with one log object
 * created along with each instance. The constructor gives most properties a starting value.
 * Callers then change them as the user chooses. The only behaviour is
 * RequestOutlookDataDeleteConfirmation. It reads ConfirmOutlookDataDeletes and either approves a
 * delete at once or asks the user in a modal message box.
 */
using System;
using System.Windows.Forms;

namespace Dalriza.Achieve.Outlook
{
	/// <summary>
	/// The user's choices for the Outlook synchronisation: which kinds of items go which way, how
	/// tasks are named and filtered on export, how conflicts and deletions are handled, and the
	/// log the run writes to.
	/// </summary>
	[Serializable]
	public class OutlookPreferences
	{
		/// <summary>
		/// Set once per instance and never replaced in this class, so every read of Logger returns
		/// the same object.
		/// </summary>
		private SyncLogger logger = new SyncLogger();

		/// <summary>
		/// Properties not set here keep their C# defaults. PerformFullSync, ImportCompletedTasks
		/// and all three Propagate flags start false, and OutlookTaskSyncFolder and the category
		/// keywords start null.
		/// </summary>
		public OutlookPreferences()
		{
			ImportTasks = true;
			ExportTasks = true;
			ImportAppointments = true;
			ExportAppointments = true;
			ImportContacts = true;
			ExportContacts = true;
			ReimportAppointmentChanges = true;
			ReimportContactChanges = true;
			IncludeTasksInTaskExport = true;
			ExportWorkPTs = true;
			ExportPersonalPTs = true;
			SyncTaskDates = true;
			ExportTaskNotes = true;
			ConfirmOutlookDataDeletes = true;
			TaskConflictResolution = OutlookSyncConflictResolution.Manual;
			TaskProjectNameEncodingType = ProjectNameEncodingType.NoEncoding;
			TaskPriorityNameEncodingType = PriorityNameEncodingType.NoEncoding;
			TaskExportPriorityFilter = TaskExportPriorityFilter.AllPriorities;
			// DateTime.MinValue is earlier than any real date, so any real timestamp compares
			// later than these starting values.
			LastTaskOutlookSyncDateTime = DateTime.MinValue;
			LastAppointmentOutlookSyncDateTime = DateTime.MinValue;
		}

		public SyncLogger Logger
		{
			get { return logger; }
		}

		/// <summary>
		/// Asks whether an item may be deleted on the other side. Without confirmation switched on
		/// the deletion goes ahead.
		/// </summary>
		public bool RequestOutlookDataDeleteConfirmation(string dataType, string name)
		{
			// With confirmation off, nothing is shown and the delete is approved.
			if (!ConfirmOutlookDataDeletes)
			{
				return true;
			}
			// Button2 (No) is the default, so pressing Enter declines. Only an explicit Yes
			// returns true, and any other answer returns false.
			return MessageBox.Show(string.Format("Delete the {0} \"{1}\"?", dataType, name), "Outlook Synchronization",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
		}

		#region Directions
		public bool ImportTasks { get; set; }
		public bool ExportTasks { get; set; }
		public bool ImportAppointments { get; set; }
		public bool ExportAppointments { get; set; }
		public bool ImportContacts { get; set; }
		public bool ExportContacts { get; set; }
		public bool ReimportAppointmentChanges { get; set; }
		public bool ReimportContactChanges { get; set; }
		public bool PropagateImportAppointmentDelete { get; set; }
		public bool PropagateExportAppointmentDelete { get; set; }
		public bool PropagateExportContactDelete { get; set; }
		public bool ConfirmOutlookDataDeletes { get; set; }
		public bool PerformFullSync { get; set; }
		public bool ReminderToStartOutlook { get; set; }
		public DateTime LastTaskOutlookSyncDateTime { get; set; }
		public DateTime LastAppointmentOutlookSyncDateTime { get; set; }
		#endregion

		#region Tasks
		public OutlookSyncConflictResolution TaskConflictResolution { get; set; }
		public ProjectNameEncodingType TaskProjectNameEncodingType { get; set; }
		public PriorityNameEncodingType TaskPriorityNameEncodingType { get; set; }
		public TaskExportPriorityFilter TaskExportPriorityFilter { get; set; }
		public string OutlookTaskSyncFolder { get; set; }
		public string OutlookTaskImportProjectName { get; set; }
		public bool TaskSyncNotesInsteadOfDescription { get; set; }
		public bool ImportCompletedTasks { get; set; }
		public bool SyncTaskDates { get; set; }
		public bool SyncTaskReminders { get; set; }
		public bool ExportTaskNotes { get; set; }
		public bool ExportTaskCustomFields { get; set; }
		public bool UseLeadingZerosInPriority { get; set; }
		public bool IncludeProjectsInTaskExport { get; set; }
		public bool IncludeTasksInTaskExport { get; set; }
		public bool OnlyExportLeafTasks { get; set; }
		public bool ExportWorkPTs { get; set; }
		public bool ExportPersonalPTs { get; set; }
		public bool ExportCompletedTasksToOutlook { get; set; }
		public bool DeleteNonExportedTasksInOutlook { get; set; }
		public bool DeleteTasksInAPWhenDeletedInOutlook { get; set; }
		public bool IncludeProjectNameInExportedCategories { get; set; }
		public string ProjectIdentifierCategoryKeyword { get; set; }
		public string ParentIdentifierCategoryKeyword { get; set; }
		#endregion
	}
}
