using System;
using Dalriza.Achieve.Outlook;

/// <summary>
/// Filling the dialog from the preferences, and what the sync form learns from it after OK.
/// </summary>
public partial class OutlookTaskSettingsForm
{
	private string loadedTaskSyncFolder;
	private string loadedExportSelection;

	/// <summary>
	/// The dialog opened from the sync form, which finds the task folder for the Browse button.
	/// </summary>
	public OutlookTaskSettingsForm(OutlookSyncForm folderSelector)
		: this()
	{
		this.folderSelector = folderSelector;
	}

	/// <summary>
	/// The task folder now differs from the one the dialog was opened with.
	/// </summary>
	public bool TaskFolderChanged
	{
		get { return txtTaskSyncFolder.Text != loadedTaskSyncFolder; }
	}

	/// <summary>
	/// The choice of the tasks sent to Outlook now differs from the one the dialog was opened with.
	/// </summary>
	public bool TaskExportChanged
	{
		get { return GetExportSelection() != loadedExportSelection; }
	}

	public void LoadSettings(OutlookPreferences pref)
	{
		FillList(acbConflictResolution, typeof(OutlookSyncConflictResolution));
		FillList(acbProjectNameEncoding, typeof(ProjectNameEncodingType));
		FillList(acbPriorityEncoding, typeof(PriorityNameEncodingType));
		FillList(acbTaskPriorityFilter, typeof(TaskExportPriorityFilter));

		txtTaskSyncFolder.Text = pref.OutlookTaskSyncFolder;
		txtTaskProjectName.Text = pref.OutlookTaskImportProjectName;
		acbConflictResolution.SelectMatchingItem(pref.TaskConflictResolution, 0);
		acbProjectNameEncoding.SelectMatchingItem(pref.TaskProjectNameEncodingType, 0);
		acbPriorityEncoding.SelectMatchingItem(pref.TaskPriorityNameEncodingType, 0);
		acbTaskPriorityFilter.SelectMatchingItem(pref.TaskExportPriorityFilter, 0);
		chkStoreTaskNotesInOutlookNotes.Checked = pref.TaskSyncNotesInsteadOfDescription;
		chkImportCompletedTasks.Checked = pref.ImportCompletedTasks;
		chkSyncTaskDates.Checked = pref.SyncTaskDates;
		chkSyncTaskReminders.Checked = pref.SyncTaskReminders;
		chkExportTaskNotes.Checked = pref.ExportTaskNotes;
		chkIncludeProjects.Checked = pref.IncludeProjectsInTaskExport;
		chkIncludeTasks.Checked = pref.IncludeTasksInTaskExport;
		chkIncludeLeafTasksOnly.Checked = pref.OnlyExportLeafTasks;
		chkWorkProjectAssignments.Checked = pref.ExportWorkPTs;
		chkPersonalProjectAssignments.Checked = pref.ExportPersonalPTs;
		chkExportCompletedTasks.Checked = pref.ExportCompletedTasksToOutlook;
		chkDeleteNonExportedTasks.Checked = pref.DeleteNonExportedTasksInOutlook;
		chkProjectNameInTaskCategory.Checked = pref.IncludeProjectNameInExportedCategories;
		// An empty keyword is a keyword turned off (see SaveSettings).
		chkExportProjectIDKeyword.Checked = !string.IsNullOrEmpty(pref.ProjectIdentifierCategoryKeyword);
		txtProjectIDCategory.Text = pref.ProjectIdentifierCategoryKeyword;
		chkExportParentTaskIDKeyword.Checked = !string.IsNullOrEmpty(pref.ParentIdentifierCategoryKeyword);
		txtParentTaskIDCategory.Text = pref.ParentIdentifierCategoryKeyword;
		chkTransferCustomFieldsValues.Checked = pref.ExportTaskCustomFields;
		chkDeleteTasksInAPDeletedInOutlook.Checked = pref.DeleteTasksInAPWhenDeletedInOutlook;
		chkUseLeadingZeroesInPriority.Checked = pref.UseLeadingZerosInPriority;

		loadedTaskSyncFolder = txtTaskSyncFolder.Text;
		loadedExportSelection = GetExportSelection();
	}

	private static void FillList(LimitedListCombo combo, Type enumType)
	{
		combo.Items.Clear();
		foreach (object value in Enum.GetValues(enumType))
		{
			combo.Items.Add(value, EnumDescription.GetName((Enum)value));
		}
	}

	private string GetExportSelection()
	{
		return string.Join(",", new string[] {
			Convert.ToString(acbTaskPriorityFilter.Value), chkIncludeProjects.Checked.ToString(), chkIncludeTasks.Checked.ToString(),
			chkIncludeLeafTasksOnly.Checked.ToString(), chkWorkProjectAssignments.Checked.ToString(),
			chkPersonalProjectAssignments.Checked.ToString(), chkExportCompletedTasks.Checked.ToString() });
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		DialogResult = System.Windows.Forms.DialogResult.OK;
	}
}

/// <summary>
/// A drop-down whose text can be limited to the items of its list.
/// </summary>
public class LimitedListCombo : AutoCompleteCombo
{
	private bool limitToList;

	public void SetLimitToList(bool limitToList)
	{
		this.limitToList = limitToList;
	}

	/// <summary>
	/// The text names an item of the list (always so when the text is not limited to the list).
	/// </summary>
	public bool IsItemInList
	{
		get
		{
			if (SelectedItem != null)
			{
				return true;
			}
			if (!limitToList)
			{
				return true;
			}
			foreach (Infragistics.Win.ValueListItem item in Items)
			{
				if (string.Compare(item.DisplayText, Text, true) == 0)
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// The value of the item the text names.
	/// </summary>
	public override object Value
	{
		get
		{
			if (SelectedItem != null)
			{
				return SelectedItem.DataValue;
			}
			foreach (Infragistics.Win.ValueListItem item in Items)
			{
				if (string.Compare(item.DisplayText, Text, true) == 0)
				{
					return item.DataValue;
				}
			}
			return base.Value;
		}
		set { base.Value = value; }
	}
}
