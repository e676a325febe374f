/*
 * Builds a fixed-size two-tab dialog for Outlook task synchronization preferences and copies the
 * user's choices into an OutlookPreferences object on request. InitializeComponent creates every
 * control, places it on the Synchronization or Export page and wires the Browse, OK and Help
 * buttons. SaveSettings is the single path from controls to preferences: check boxes map straight
 * to booleans, text boxes are copied as typed, and each drop-down writes its enum only when a
 * listed item is selected. Enter triggers the OK button's handler and Esc closes the dialog with a
 * Cancel result. The Browse handler fills the folder box from a folder selector, and the Help
 * button and F1 on it open the same help topic.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.Misc;
using Dalriza.Achieve;
using Dalriza.Achieve.Outlook;
using Infragistics.Win.UltraWinEditors;

/// <summary>
/// Defines the settings used to customize the behavior of the Outlook Task Synchronization functionality.
/// </summary>

public partial class OutlookTaskSettingsForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Hosts the Synchronization and Export pages; the shared controls page added to it holds no
	/// controls.
	/// </summary>
	private Infragistics.Win.UltraWinTabControl.UltraTabControl ucPreferences;
	private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
	private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ucSynchronizationPage;
	private System.Windows.Forms.Label lblTaskSyncFolder;
	private System.Windows.Forms.TextBox txtTaskSyncFolder;
	private Infragistics.Win.Misc.UltraButton btnBrowseForFolder;
	private Infragistics.Win.Misc.UltraButton btnOK;
	private Infragistics.Win.Misc.UltraButton btnCancel;
	private Infragistics.Win.Misc.UltraButton btnHelp;
	private Label lblTaskProject;
	private TextBox txtTaskProjectName;
	private Label lblProjectNameEncoding;
	/// <summary>
	/// Its Value is cast to OutlookSyncConflictResolution in SaveSettings, so each item's value
	/// must unbox to that enum or the cast throws InvalidCastException; the other LimitedListCombo
	/// fields follow the same rule with their own enums.
	/// </summary>
	private LimitedListCombo acbConflictResolution;
	private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ucExportPage;
	private Label lblTaskPriorityFilter;
	private LimitedListCombo acbTaskPriorityFilter;
	private UltraCheckEditor chkExportCompletedTasks;
	private UltraCheckEditor chkDeleteNonExportedTasks;
	private UltraCheckEditor chkStoreTaskNotesInOutlookNotes;
	private Label lblConflictResolution;
	private LimitedListCombo acbProjectNameEncoding;
	private Label lblPriorityEncoding;
	private LimitedListCombo acbPriorityEncoding;
	private UltraCheckEditor chkProjectNameInTaskCategory;
	private UltraCheckEditor chkExportProjectIDKeyword;
	/// <summary>
	/// Starts with the text APProjectID, but that text reaches the preferences only while
	/// chkExportProjectIDKeyword is checked.
	/// </summary>
	private TextBox txtProjectIDCategory;
	private UltraCheckEditor chkTransferCustomFieldsValues;
	private UltraCheckEditor chkImportCompletedTasks;
	private UltraCheckEditor chkExportParentTaskIDKeyword;
	/// <summary>
	/// Starts with the text APParent and, like the project ID box, is stored only while its check
	/// box is checked.
	/// </summary>
	private TextBox txtParentTaskIDCategory;
	private UltraCheckEditor chkIncludeLeafTasksOnly;
	private UltraCheckEditor chkSyncTaskDates;
	private UltraCheckEditor chkExportTaskNotes;
	private UltraCheckEditor chkSyncTaskReminders;
	private UltraCheckEditor chkIncludeProjects;
	private UltraCheckEditor chkWorkProjectAssignments;
	private UltraCheckEditor chkPersonalProjectAssignments;
	private UltraCheckEditor chkIncludeTasks;
	private UltraCheckEditor chkDeleteTasksInAPDeletedInOutlook;
	private UltraCheckEditor chkUseLeadingZeroesInPriority;
	/// <summary>
	/// Nothing in InitializeComponent assigns this container, so it stays null and Dispose skips
	/// it.
	/// </summary>
	private System.ComponentModel.Container components = null;
	/// <summary>
	/// Supplies the path that replaces the folder text when Browse is clicked.
	/// </summary>
	private OutlookSyncForm folderSelector;

	/// <summary>
	/// Initializes a new instance of <see cref="OutlookTaskSettingsForm"/>.
	/// </summary>
	public OutlookTaskSettingsForm()
	{
		// Controls start with their designer values: empty folder and project name, unchecked
		// boxes, no drop-down items chosen, and the two keyword boxes prefilled.
		InitializeComponent();
	}

    /// <summary>
    /// Copies the dialog's current choices into the given preferences. Text boxes are copied as
    /// they stand, so an empty folder or project name is stored as empty. Nothing is written back
    /// to the controls.
    /// </summary>
    public void SaveSettings(Dalriza.Achieve.Outlook.OutlookPreferences pref)
    {
        pref.OutlookTaskSyncFolder = txtTaskSyncFolder.Text;
        pref.OutlookTaskImportProjectName = txtTaskProjectName.Text;
        
		// The drop-downs are limited to their lists but still accept typed text. A typed value
		// that matches no item leaves the stored preference unchanged rather than casting an
		// unlisted value to the enum.
		if (acbConflictResolution.IsItemInList)
			pref.TaskConflictResolution = (OutlookSyncConflictResolution)acbConflictResolution.Value;
		if (acbProjectNameEncoding.IsItemInList)
			pref.TaskProjectNameEncodingType = (ProjectNameEncodingType) acbProjectNameEncoding.Value;
		if (acbPriorityEncoding.IsItemInList)
			pref.TaskPriorityNameEncodingType = (PriorityNameEncodingType) acbPriorityEncoding.Value;
                    
        // Each check box writes exactly one boolean preference, so an unchecked box stores false
        // rather than leaving the old value.
        pref.TaskSyncNotesInsteadOfDescription = chkStoreTaskNotesInOutlookNotes.Checked;
    	pref.ImportCompletedTasks = chkImportCompletedTasks.Checked;
		pref.SyncTaskDates = chkSyncTaskDates.Checked;
		pref.SyncTaskReminders = chkSyncTaskReminders.Checked;
    	pref.ExportTaskNotes = chkExportTaskNotes.Checked;
		// Uses the same guard as the other drop-downs: the filter changes only when a listed item
		// is chosen.
		if (acbTaskPriorityFilter.IsItemInList)
			pref.TaskExportPriorityFilter = (TaskExportPriorityFilter) acbTaskPriorityFilter.Value;
    	// These export flags are stored independently; nothing here rejects combinations such as
    	// leaf tasks only while tasks are excluded.
    	pref.IncludeProjectsInTaskExport = chkIncludeProjects.Checked;
    	pref.IncludeTasksInTaskExport = chkIncludeTasks.Checked;
    	pref.OnlyExportLeafTasks = chkIncludeLeafTasksOnly.Checked;
    	pref.ExportWorkPTs = chkWorkProjectAssignments.Checked;
    	pref.ExportPersonalPTs = chkPersonalProjectAssignments.Checked;
    	pref.ExportCompletedTasksToOutlook = chkExportCompletedTasks.Checked;
    	pref.DeleteNonExportedTasksInOutlook = chkDeleteNonExportedTasks.Checked;
    	pref.IncludeProjectNameInExportedCategories = chkProjectNameInTaskCategory.Checked;
    	// An unchecked keyword box stores an empty keyword and discards any text typed into the
    	// box. The empty string, not null, is what marks the keyword as turned off.
    	if(chkExportProjectIDKeyword.Checked)
            pref.ProjectIdentifierCategoryKeyword = txtProjectIDCategory.Text;
        else
            pref.ProjectIdentifierCategoryKeyword = string.Empty;
        // Follows the same rule as the project ID keyword: unchecked stores an empty string.
        if (chkExportParentTaskIDKeyword.Checked)
            pref.ParentIdentifierCategoryKeyword = txtParentTaskIDCategory.Text;
        else
            pref.ParentIdentifierCategoryKeyword = string.Empty;
        // Written regardless of the keyword check boxes above, which only affect the two keyword
        // strings.
        pref.ExportTaskCustomFields = chkTransferCustomFieldsValues.Checked;
        // The label says tasks marked complete in Outlook are also removed, not only deleted ones.
        pref.DeleteTasksInAPWhenDeletedInOutlook = this.chkDeleteTasksInAPDeletedInOutlook.Checked;
        // Stored even when the priority encoding drop-down held unlisted text and its preference
        // was left unchanged.
        pref.UseLeadingZerosInPriority = this.chkUseLeadingZeroesInPriority.Checked;
    }

	/// <summary>
	/// Disposes the designer's component container along with the form's controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// On the finalizer path (disposing false) the container is left alone and only the base
		// class cleans up.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		// Runs in both paths so the form's own controls and window handle are released.
		base.Dispose(disposing);
	}

	#region Windows 窗体设计器生成的代码
	/// <summary>
	/// 设计器支持所需的方法 - 不要使用代码编辑器修改
	/// 此方法的内容。
	/// </summary>
	private void InitializeComponent()
	{
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        this.ucSynchronizationPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.chkImportCompletedTasks = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.lblConflictResolution = new System.Windows.Forms.Label();
        this.chkStoreTaskNotesInOutlookNotes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.acbConflictResolution = new LimitedListCombo();
        this.lblProjectNameEncoding = new System.Windows.Forms.Label();
        this.txtTaskProjectName = new System.Windows.Forms.TextBox();
        this.lblTaskProject = new System.Windows.Forms.Label();
        this.btnBrowseForFolder = new Infragistics.Win.Misc.UltraButton();
        this.txtTaskSyncFolder = new System.Windows.Forms.TextBox();
        this.lblTaskSyncFolder = new System.Windows.Forms.Label();
        this.acbProjectNameEncoding = new LimitedListCombo();
        this.lblPriorityEncoding = new System.Windows.Forms.Label();
        this.acbPriorityEncoding = new LimitedListCombo();
        this.chkSyncTaskDates = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkExportTaskNotes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkSyncTaskReminders = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.ucExportPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.txtParentTaskIDCategory = new System.Windows.Forms.TextBox();
        this.txtProjectIDCategory = new System.Windows.Forms.TextBox();
        this.chkExportCompletedTasks = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.acbTaskPriorityFilter = new LimitedListCombo();
        this.lblTaskPriorityFilter = new System.Windows.Forms.Label();
        this.chkDeleteNonExportedTasks = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkIncludeProjects = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkProjectNameInTaskCategory = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkExportProjectIDKeyword = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkTransferCustomFieldsValues = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkExportParentTaskIDKeyword = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkIncludeLeafTasksOnly = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkIncludeTasks = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkWorkProjectAssignments = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkPersonalProjectAssignments = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.chkDeleteTasksInAPDeletedInOutlook = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.ucPreferences = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
        this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
        this.btnOK = new Infragistics.Win.Misc.UltraButton();
        this.btnCancel = new Infragistics.Win.Misc.UltraButton();
        this.btnHelp = new Infragistics.Win.Misc.UltraButton();
        this.chkUseLeadingZeroesInPriority = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.ucSynchronizationPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.acbConflictResolution)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.acbProjectNameEncoding)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.acbPriorityEncoding)).BeginInit();
        this.ucExportPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.acbTaskPriorityFilter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ucPreferences)).BeginInit();
        this.ucPreferences.SuspendLayout();
        this.SuspendLayout();
        // 
        // ucSynchronizationPage
        // 
        this.ucSynchronizationPage.Controls.Add(this.chkImportCompletedTasks);
        this.ucSynchronizationPage.Controls.Add(this.lblConflictResolution);
        this.ucSynchronizationPage.Controls.Add(this.chkStoreTaskNotesInOutlookNotes);
        this.ucSynchronizationPage.Controls.Add(this.acbConflictResolution);
        this.ucSynchronizationPage.Controls.Add(this.lblProjectNameEncoding);
        this.ucSynchronizationPage.Controls.Add(this.txtTaskProjectName);
        this.ucSynchronizationPage.Controls.Add(this.lblTaskProject);
        this.ucSynchronizationPage.Controls.Add(this.btnBrowseForFolder);
        this.ucSynchronizationPage.Controls.Add(this.txtTaskSyncFolder);
        this.ucSynchronizationPage.Controls.Add(this.lblTaskSyncFolder);
        this.ucSynchronizationPage.Controls.Add(this.acbProjectNameEncoding);
        this.ucSynchronizationPage.Controls.Add(this.lblPriorityEncoding);
        this.ucSynchronizationPage.Controls.Add(this.acbPriorityEncoding);
        this.ucSynchronizationPage.Controls.Add(this.chkSyncTaskDates);
        this.ucSynchronizationPage.Controls.Add(this.chkExportTaskNotes);
        this.ucSynchronizationPage.Controls.Add(this.chkSyncTaskReminders);
        this.ucSynchronizationPage.Location = new System.Drawing.Point(-10000, -10000);
        this.ucSynchronizationPage.Name = "ucSynchronizationPage";
        this.ucSynchronizationPage.Size = new System.Drawing.Size(430, 310);
        // 
        // chkImportCompletedTasks
        // 
        this.chkImportCompletedTasks.BackColor = System.Drawing.Color.Transparent;
        this.chkImportCompletedTasks.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkImportCompletedTasks.Location = new System.Drawing.Point(8, 184);
        this.chkImportCompletedTasks.Name = "chkImportCompletedTasks";
        this.chkImportCompletedTasks.Size = new System.Drawing.Size(200, 20);
        this.chkImportCompletedTasks.TabIndex = 8;
        this.chkImportCompletedTasks.Text = "Import completed tasks";
        this.chkImportCompletedTasks.UseMnemonics = true;
        // 
        // lblConflictResolution
        // 
        this.lblConflictResolution.BackColor = System.Drawing.Color.Transparent;
        this.lblConflictResolution.Location = new System.Drawing.Point(8, 216);
        this.lblConflictResolution.Name = "lblConflictResolution";
        this.lblConflictResolution.Size = new System.Drawing.Size(200, 23);
        this.lblConflictResolution.TabIndex = 10;
        this.lblConflictResolution.Text = "Conflict resolution in synch merges:";
        this.lblConflictResolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // chkStoreTaskNotesInOutlookNotes
        // 
        this.chkStoreTaskNotesInOutlookNotes.BackColor = System.Drawing.Color.Transparent;
        this.chkStoreTaskNotesInOutlookNotes.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkStoreTaskNotesInOutlookNotes.Location = new System.Drawing.Point(8, 152);
        this.chkStoreTaskNotesInOutlookNotes.Name = "chkStoreTaskNotesInOutlookNotes";
        this.chkStoreTaskNotesInOutlookNotes.Size = new System.Drawing.Size(304, 20);
        this.chkStoreTaskNotesInOutlookNotes.TabIndex = 7;
        this.chkStoreTaskNotesInOutlookNotes.Text = "Transfer AP notes to Outlook notes instead";
        this.chkStoreTaskNotesInOutlookNotes.UseMnemonics = true;
        // 
        // acbConflictResolution
        // 
        this.acbConflictResolution.SetLimitToList(true);
        this.acbConflictResolution.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.acbConflictResolution.Location = new System.Drawing.Point(216, 216);
        this.acbConflictResolution.Name = "acbConflictResolution";
        this.acbConflictResolution.Size = new System.Drawing.Size(160, 21);
        this.acbConflictResolution.TabIndex = 11;
        // 
        // lblProjectNameEncoding
        // 
        this.lblProjectNameEncoding.BackColor = System.Drawing.Color.Transparent;
        this.lblProjectNameEncoding.Location = new System.Drawing.Point(8, 120);
        this.lblProjectNameEncoding.Name = "lblProjectNameEncoding";
        this.lblProjectNameEncoding.Size = new System.Drawing.Size(104, 23);
        this.lblProjectNameEncoding.TabIndex = 5;
        this.lblProjectNameEncoding.Text = "Project encoding:";
        this.lblProjectNameEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtTaskProjectName
        // 
        this.txtTaskProjectName.Location = new System.Drawing.Point(8, 88);
        this.txtTaskProjectName.Name = "txtTaskProjectName";
        this.txtTaskProjectName.Size = new System.Drawing.Size(376, 20);
        this.txtTaskProjectName.TabIndex = 4;
        this.txtTaskProjectName.Text = "";
        // 
        // lblTaskProject
        // 
        this.lblTaskProject.BackColor = System.Drawing.Color.Transparent;
        this.lblTaskProject.Location = new System.Drawing.Point(8, 64);
        this.lblTaskProject.Name = "lblTaskProject";
        this.lblTaskProject.Size = new System.Drawing.Size(368, 23);
        this.lblTaskProject.TabIndex = 3;
        this.lblTaskProject.Text = "If tasks have no project info, just assign them all to this project:";
        this.lblTaskProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnBrowseForFolder
        // 
        this.btnBrowseForFolder.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.btnBrowseForFolder.Location = new System.Drawing.Point(344, 32);
        this.btnBrowseForFolder.Name = "btnBrowseForFolder";
        this.btnBrowseForFolder.TabIndex = 2;
        this.btnBrowseForFolder.Text = "&Browse...";
        this.btnBrowseForFolder.Click += new System.EventHandler(this.btnBrowseForFolder_Click);
        // 
        // txtTaskSyncFolder
        // 
        this.txtTaskSyncFolder.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.txtTaskSyncFolder.Location = new System.Drawing.Point(8, 32);
        this.txtTaskSyncFolder.Name = "txtTaskSyncFolder";
        this.txtTaskSyncFolder.Size = new System.Drawing.Size(328, 20);
        this.txtTaskSyncFolder.TabIndex = 1;
        this.txtTaskSyncFolder.Text = "";
        // 
        // lblTaskSyncFolder
        // 
        this.lblTaskSyncFolder.BackColor = System.Drawing.Color.Transparent;
        this.lblTaskSyncFolder.Location = new System.Drawing.Point(8, 8);
        this.lblTaskSyncFolder.Name = "lblTaskSyncFolder";
        this.lblTaskSyncFolder.Size = new System.Drawing.Size(200, 23);
        this.lblTaskSyncFolder.TabIndex = 0;
        this.lblTaskSyncFolder.Text = "Select the folder that Outlook and AP will share tasks in:";
        this.lblTaskSyncFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // acbProjectNameEncoding
        // 
        this.acbProjectNameEncoding.SetLimitToList(true);
        this.acbProjectNameEncoding.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.acbProjectNameEncoding.Location = new System.Drawing.Point(112, 120);
        this.acbProjectNameEncoding.Name = "acbProjectNameEncoding";
        this.acbProjectNameEncoding.Size = new System.Drawing.Size(184, 21);
        this.acbProjectNameEncoding.TabIndex = 6;
        // 
        // lblPriorityEncoding
        // 
        this.lblPriorityEncoding.BackColor = System.Drawing.Color.Transparent;
        this.lblPriorityEncoding.Location = new System.Drawing.Point(8, 248);
        this.lblPriorityEncoding.Name = "lblPriorityEncoding";
        this.lblPriorityEncoding.Size = new System.Drawing.Size(200, 23);
        this.lblPriorityEncoding.TabIndex = 12;
        this.lblPriorityEncoding.Text = "Priority name encoding (save in AP):";
        this.lblPriorityEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // acbPriorityEncoding
        // 
        this.acbPriorityEncoding.SetLimitToList(true);
        this.acbPriorityEncoding.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.acbPriorityEncoding.Location = new System.Drawing.Point(216, 248);
        this.acbPriorityEncoding.Name = "acbPriorityEncoding";
        this.acbPriorityEncoding.Size = new System.Drawing.Size(160, 21);
        this.acbPriorityEncoding.TabIndex = 13;
        // 
        // chkSyncTaskDates
        // 
        this.chkSyncTaskDates.BackColor = System.Drawing.Color.Transparent;
        this.chkSyncTaskDates.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkSyncTaskDates.Location = new System.Drawing.Point(216, 184);
        this.chkSyncTaskDates.Name = "chkSyncTaskDates";
        this.chkSyncTaskDates.Size = new System.Drawing.Size(152, 20);
        this.chkSyncTaskDates.TabIndex = 9;
        this.chkSyncTaskDates.Text = "Synchronize task start/due dates between Outlook/AP";
        this.chkSyncTaskDates.UseMnemonics = true;
        // 
        // chkExportTaskNotes
        // 
        this.chkExportTaskNotes.BackColor = System.Drawing.Color.Transparent;
        this.chkExportTaskNotes.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkExportTaskNotes.Location = new System.Drawing.Point(8, 280);
        this.chkExportTaskNotes.Name = "chkExportTaskNotes";
        this.chkExportTaskNotes.Size = new System.Drawing.Size(200, 20);
        this.chkExportTaskNotes.TabIndex = 14;
        this.chkExportTaskNotes.Text = "Export task notes";
        this.chkExportTaskNotes.UseMnemonics = true;
        // 
        // chkSyncTaskReminders
        // 
        this.chkSyncTaskReminders.BackColor = System.Drawing.Color.Transparent;
        this.chkSyncTaskReminders.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkSyncTaskReminders.Location = new System.Drawing.Point(216, 280);
        this.chkSyncTaskReminders.Name = "chkSyncTaskReminders";
        this.chkSyncTaskReminders.Size = new System.Drawing.Size(200, 20);
        this.chkSyncTaskReminders.TabIndex = 15;
        this.chkSyncTaskReminders.Text = "Synchronize reminders";
        this.chkSyncTaskReminders.UseMnemonics = true;
        // 
        // ucExportPage
        // 
        this.ucExportPage.Controls.Add(this.txtParentTaskIDCategory);
        this.ucExportPage.Controls.Add(this.txtProjectIDCategory);
        this.ucExportPage.Controls.Add(this.chkExportCompletedTasks);
        this.ucExportPage.Controls.Add(this.acbTaskPriorityFilter);
        this.ucExportPage.Controls.Add(this.lblTaskPriorityFilter);
        this.ucExportPage.Controls.Add(this.chkDeleteNonExportedTasks);
        this.ucExportPage.Controls.Add(this.chkIncludeProjects);
        this.ucExportPage.Controls.Add(this.chkProjectNameInTaskCategory);
        this.ucExportPage.Controls.Add(this.chkExportProjectIDKeyword);
        this.ucExportPage.Controls.Add(this.chkTransferCustomFieldsValues);
        this.ucExportPage.Controls.Add(this.chkExportParentTaskIDKeyword);
        this.ucExportPage.Controls.Add(this.chkIncludeLeafTasksOnly);
        this.ucExportPage.Controls.Add(this.chkIncludeTasks);
        this.ucExportPage.Controls.Add(this.chkWorkProjectAssignments);
        this.ucExportPage.Controls.Add(this.chkPersonalProjectAssignments);
        this.ucExportPage.Controls.Add(this.chkDeleteTasksInAPDeletedInOutlook);
        this.ucExportPage.Controls.Add(this.chkUseLeadingZeroesInPriority);
        this.ucExportPage.Location = new System.Drawing.Point(1, 23);
        this.ucExportPage.Name = "ucExportPage";
        this.ucExportPage.Size = new System.Drawing.Size(430, 310);
        // 
        // txtParentTaskIDCategory
        // 
        this.txtParentTaskIDCategory.Location = new System.Drawing.Point(224, 216);
        this.txtParentTaskIDCategory.Name = "txtParentTaskIDCategory";
        this.txtParentTaskIDCategory.Size = new System.Drawing.Size(176, 20);
        this.txtParentTaskIDCategory.TabIndex = 13;
        this.txtParentTaskIDCategory.Text = "APParent";
        // 
        // txtProjectIDCategory
        // 
        this.txtProjectIDCategory.Location = new System.Drawing.Point(224, 184);
        this.txtProjectIDCategory.Name = "txtProjectIDCategory";
        this.txtProjectIDCategory.Size = new System.Drawing.Size(176, 20);
        this.txtProjectIDCategory.TabIndex = 11;
        this.txtProjectIDCategory.Text = "APProjectID";
        // 
        // chkExportCompletedTasks
        // 
        this.chkExportCompletedTasks.BackColor = System.Drawing.Color.Transparent;
        this.chkExportCompletedTasks.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkExportCompletedTasks.Location = new System.Drawing.Point(8, 88);
        this.chkExportCompletedTasks.Name = "chkExportCompletedTasks";
        this.chkExportCompletedTasks.Size = new System.Drawing.Size(184, 20);
        this.chkExportCompletedTasks.TabIndex = 4;
        this.chkExportCompletedTasks.Text = "Update completed tasks in AP when done in Outlook";
        this.chkExportCompletedTasks.UseMnemonics = true;
        // 
        // acbTaskPriorityFilter
        // 
        this.acbTaskPriorityFilter.SetLimitToList(true);
        this.acbTaskPriorityFilter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.acbTaskPriorityFilter.Location = new System.Drawing.Point(8, 24);
        this.acbTaskPriorityFilter.Name = "acbTaskPriorityFilter";
        this.acbTaskPriorityFilter.Size = new System.Drawing.Size(392, 21);
        this.acbTaskPriorityFilter.TabIndex = 1;
        // 
        // lblTaskPriorityFilter
        // 
        this.lblTaskPriorityFilter.BackColor = System.Drawing.Color.Transparent;
        this.lblTaskPriorityFilter.Location = new System.Drawing.Point(8, 8);
        this.lblTaskPriorityFilter.Name = "lblTaskPriorityFilter";
        this.lblTaskPriorityFilter.Size = new System.Drawing.Size(304, 23);
        this.lblTaskPriorityFilter.TabIndex = 0;
        this.lblTaskPriorityFilter.Text = "Export/merge tasks based on their own priority or their project\'s:";
        // 
        // chkDeleteNonExportedTasks
        // 
        this.chkDeleteNonExportedTasks.BackColor = System.Drawing.Color.Transparent;
        this.chkDeleteNonExportedTasks.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkDeleteNonExportedTasks.Location = new System.Drawing.Point(8, 120);
        this.chkDeleteNonExportedTasks.Name = "chkDeleteNonExportedTasks";
        this.chkDeleteNonExportedTasks.Size = new System.Drawing.Size(224, 20);
        this.chkDeleteNonExportedTasks.TabIndex = 6;
        this.chkDeleteNonExportedTasks.Text = "Delete nonexported tasks";
        this.chkDeleteNonExportedTasks.UseMnemonics = true;
        // 
        // chkIncludeProjects
        // 
        this.chkIncludeProjects.BackColor = System.Drawing.Color.Transparent;
        this.chkIncludeProjects.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkIncludeProjects.Location = new System.Drawing.Point(8, 56);
        this.chkIncludeProjects.Name = "chkIncludeProjects";
        this.chkIncludeProjects.Size = new System.Drawing.Size(184, 20);
        this.chkIncludeProjects.TabIndex = 2;
        this.chkIncludeProjects.Text = "Use Task ID and Parent Task ID categories";
        this.chkIncludeProjects.UseMnemonics = true;
        // 
        // chkProjectNameInTaskCategory
        // 
        this.chkProjectNameInTaskCategory.BackColor = System.Drawing.Color.Transparent;
        this.chkProjectNameInTaskCategory.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkProjectNameInTaskCategory.Location = new System.Drawing.Point(8, 152);
        this.chkProjectNameInTaskCategory.Name = "chkProjectNameInTaskCategory";
        this.chkProjectNameInTaskCategory.Size = new System.Drawing.Size(200, 20);
        this.chkProjectNameInTaskCategory.TabIndex = 8;
        this.chkProjectNameInTaskCategory.Text = "Include project names in categories";
        this.chkProjectNameInTaskCategory.UseMnemonics = true;
        // 
        // chkExportProjectIDKeyword
        // 
        this.chkExportProjectIDKeyword.BackColor = System.Drawing.Color.Transparent;
        this.chkExportProjectIDKeyword.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkExportProjectIDKeyword.Location = new System.Drawing.Point(8, 184);
        this.chkExportProjectIDKeyword.Name = "chkExportProjectIDKeyword";
        this.chkExportProjectIDKeyword.Size = new System.Drawing.Size(232, 20);
        this.chkExportProjectIDKeyword.TabIndex = 10;
        this.chkExportProjectIDKeyword.Text = "Project ID category keyword:";
        this.chkExportProjectIDKeyword.UseMnemonics = true;
        // 
        // chkTransferCustomFieldsValues
        // 
        this.chkTransferCustomFieldsValues.BackColor = System.Drawing.Color.Transparent;
        this.chkTransferCustomFieldsValues.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkTransferCustomFieldsValues.Location = new System.Drawing.Point(8, 248);
        this.chkTransferCustomFieldsValues.Name = "chkTransferCustomFieldsValues";
        this.chkTransferCustomFieldsValues.Size = new System.Drawing.Size(216, 20);
        this.chkTransferCustomFieldsValues.TabIndex = 14;
        this.chkTransferCustomFieldsValues.Text = "Transfer AP custom fields values to Outlook categories/notes";
        this.chkTransferCustomFieldsValues.UseMnemonics = true;
        // 
        // chkExportParentTaskIDKeyword
        // 
        this.chkExportParentTaskIDKeyword.BackColor = System.Drawing.Color.Transparent;
        this.chkExportParentTaskIDKeyword.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkExportParentTaskIDKeyword.Location = new System.Drawing.Point(8, 216);
        this.chkExportParentTaskIDKeyword.Name = "chkExportParentTaskIDKeyword";
        this.chkExportParentTaskIDKeyword.Size = new System.Drawing.Size(232, 20);
        this.chkExportParentTaskIDKeyword.TabIndex = 12;
        this.chkExportParentTaskIDKeyword.Text = "Parent task ID category keyword:";
        this.chkExportParentTaskIDKeyword.UseMnemonics = true;
        // 
        // chkIncludeLeafTasksOnly
        // 
        this.chkIncludeLeafTasksOnly.BackColor = System.Drawing.Color.Transparent;
        this.chkIncludeLeafTasksOnly.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkIncludeLeafTasksOnly.Location = new System.Drawing.Point(256, 88);
        this.chkIncludeLeafTasksOnly.Name = "chkIncludeLeafTasksOnly";
        this.chkIncludeLeafTasksOnly.Size = new System.Drawing.Size(136, 20);
        this.chkIncludeLeafTasksOnly.TabIndex = 5;
        this.chkIncludeLeafTasksOnly.Text = "Include leaf tasks only";
        this.chkIncludeLeafTasksOnly.UseMnemonics = true;
        // 
        // chkIncludeTasks
        // 
        this.chkIncludeTasks.BackColor = System.Drawing.Color.Transparent;
        this.chkIncludeTasks.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkIncludeTasks.Location = new System.Drawing.Point(240, 56);
        this.chkIncludeTasks.Name = "chkIncludeTasks";
        this.chkIncludeTasks.Size = new System.Drawing.Size(152, 20);
        this.chkIncludeTasks.TabIndex = 3;
        this.chkIncludeTasks.Text = "Include tasks";
        this.chkIncludeTasks.UseMnemonics = true;
        // 
        // chkWorkProjectAssignments
        // 
        this.chkWorkProjectAssignments.BackColor = System.Drawing.Color.Transparent;
        this.chkWorkProjectAssignments.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkWorkProjectAssignments.Location = new System.Drawing.Point(240, 120);
        this.chkWorkProjectAssignments.Name = "chkWorkProjectAssignments";
        this.chkWorkProjectAssignments.Size = new System.Drawing.Size(152, 20);
        this.chkWorkProjectAssignments.TabIndex = 7;
        this.chkWorkProjectAssignments.Text = "Work project tasks";
        this.chkWorkProjectAssignments.UseMnemonics = true;
        // 
        // chkPersonalProjectAssignments
        // 
        this.chkPersonalProjectAssignments.BackColor = System.Drawing.Color.Transparent;
        this.chkPersonalProjectAssignments.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkPersonalProjectAssignments.Location = new System.Drawing.Point(240, 152);
        this.chkPersonalProjectAssignments.Name = "chkPersonalProjectAssignments";
        this.chkPersonalProjectAssignments.Size = new System.Drawing.Size(152, 20);
        this.chkPersonalProjectAssignments.TabIndex = 9;
        this.chkPersonalProjectAssignments.Text = "Personal project tasks";
        this.chkPersonalProjectAssignments.UseMnemonics = true;
        // 
        // chkDeleteTasksInAPDeletedInOutlook
        // 
        this.chkDeleteTasksInAPDeletedInOutlook.BackColor = System.Drawing.Color.Transparent;
        this.chkDeleteTasksInAPDeletedInOutlook.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkDeleteTasksInAPDeletedInOutlook.Location = new System.Drawing.Point(8, 280);
        this.chkDeleteTasksInAPDeletedInOutlook.Name = "chkDeleteTasksInAPDeletedInOutlook";
        this.chkDeleteTasksInAPDeletedInOutlook.Size = new System.Drawing.Size(360, 20);
        this.chkDeleteTasksInAPDeletedInOutlook.TabIndex = 16;
        this.chkDeleteTasksInAPDeletedInOutlook.Text = "Delete Outlook tasks in AP when they are deleted or marked complete in Outlook";
        this.chkDeleteTasksInAPDeletedInOutlook.UseMnemonics = true;
        // 
        // ucPreferences
        // 
        this.ucPreferences.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.ucPreferences.Controls.Add(this.ultraTabSharedControlsPage1);
        this.ucPreferences.Controls.Add(this.ucSynchronizationPage);
        this.ucPreferences.Controls.Add(this.ucExportPage);
        this.ucPreferences.Location = new System.Drawing.Point(0, 0);
        this.ucPreferences.Name = "ucPreferences";
        this.ucPreferences.SharedControlsPage = this.ultraTabSharedControlsPage1;
        this.ucPreferences.Size = new System.Drawing.Size(434, 336);
        this.ucPreferences.TabIndex = 0;
        ultraTab1.TabPage = this.ucSynchronizationPage;
        ultraTab1.Text = "Synchronization";
        ultraTab2.Key = "Export";
        ultraTab2.TabPage = this.ucExportPage;
        ultraTab2.Text = "Export";
        this.ucPreferences.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
        ultraTab1,
        ultraTab2});
        // 
        // ultraTabSharedControlsPage1
        // 
        this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
        this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(430, 310);
        // 
        // btnOK
        // 
        this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.btnOK.Location = new System.Drawing.Point(176, 343);
        this.btnOK.Name = "btnOK";
        this.btnOK.TabIndex = 1;
        this.btnOK.Text = "OK";
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(264, 343);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.TabIndex = 2;
        this.btnCancel.Text = "Cancel";
        // 
        // btnHelp
        // 
        this.btnHelp.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.btnHelp.Location = new System.Drawing.Point(352, 343);
        this.btnHelp.Name = "btnHelp";
        this.btnHelp.TabIndex = 3;
        this.btnHelp.Text = "Help";
        this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
        this.btnHelp.HelpRequested += new HelpEventHandler(btnHelp_HelpRequested);
        // 
        // chkUseLeadingZeroesInPriority
        // 
        this.chkUseLeadingZeroesInPriority.BackColor = System.Drawing.Color.Transparent;
        this.chkUseLeadingZeroesInPriority.BackColorInternal = System.Drawing.Color.Transparent;
        this.chkUseLeadingZeroesInPriority.Location = new System.Drawing.Point(224, 248);
        this.chkUseLeadingZeroesInPriority.Name = "chkUseLeadingZeroesInPriority";
        this.chkUseLeadingZeroesInPriority.Size = new System.Drawing.Size(200, 20);
        this.chkUseLeadingZeroesInPriority.TabIndex = 15;
        this.chkUseLeadingZeroesInPriority.Text = "Use leading zeroes in task priority";
        this.chkUseLeadingZeroesInPriority.UseMnemonics = true;
        // 
        // OutlookTaskSettingsForm
        // 
        this.AcceptButton = this.btnOK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(434, 372);
        this.Controls.Add(this.btnHelp);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.ucPreferences);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "OutlookTaskSyncForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Achieve Outlook Task Synchronization Preferences";
        this.ucSynchronizationPage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.acbConflictResolution)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.acbProjectNameEncoding)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.acbPriorityEncoding)).EndInit();
        this.ucExportPage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.acbTaskPriorityFilter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ucPreferences)).EndInit();
        this.ucPreferences.ResumeLayout(false);
        this.ResumeLayout(false);
    }
	#endregion

	/// <summary>
	/// Overwrites the folder text with whatever the selector returns, replacing anything typed by
	/// hand.
	/// </summary>
	private void btnBrowseForFolder_Click(object sender, System.EventArgs e)
	{
        // Whatever the selector returns replaces the text as is, with no check that the folder
        // exists.
        txtTaskSyncFolder.Text = folderSelector.GetSyncFolderPath();
		// Brings this dialog back to the front and gives it focus after the folder selector has
		// taken it.
		this.Activate();
		this.Focus();
	}

	/// <summary>
	/// Opens the same help topic as the F1 handler below, so the two topic strings must stay
	/// identical.
	/// </summary>
	private void btnHelp_Click(object sender, System.EventArgs e)
	{
		// The topic identifier is kept encoded and decoded by StringDecoder at each call, then
		// passed to the application's single shared instance to display.
		ModelApplication.GetInstance().ShowApplicationHelp(StringDecoder.Decode("ᒪᓍᓟᓊᓗᓌᓎᓍᒸᓞᓝᓕᓘᓘᓔᒽᓊᓜᓔᒼᓢᓗᓌᒼᓎᓝ"));
	}

	/// <summary>
	/// Handles F1 while the Help button has focus. It shows the same topic as a click on the
	/// button.
	/// </summary>
	private void btnHelp_HelpRequested(object sender, HelpEventArgs hlpevent)
	{
		ModelApplication.GetInstance().ShowApplicationHelp(StringDecoder.Decode("ᒪᓍᓟᓊᓗᓌᓎᓍᒸᓞᓝᓕᓘᓘᓔᒽᓊᓜᓔᒼᓢᓗᓌᒼᓎᓝ"));
	}
}
