/*
 * Dialog for editing task chooser options. LoadSettings stores the id and document, picks the
 * working options object (a fresh copy or the caller's own), and fills the controls. SaveSettings
 * and the button handlers rely on LoadSettings having set that working object. SaveSettings writes
 * the controls back into the working object, then copies it into the target when the target is a
 * different object. The sort order and result area buttons open nested dialogs that act on the
 * same working object, and the summary box shows its sort description.
 */
using System;

using System.ComponentModel;

using System.Windows.Forms;

using System.Collections;

using Infragistics.Win.UltraWinEditors;

using Infragistics.Win.Misc;

using Dalriza.Achieve.PTA.TaskChooser;

public partial class TaskChooserForm : Form
{
	private UltraGroupBox filterGroupBox;

	private Label filterLabel;

	private UltraGroupBox displayGroupBox;

	private Label displayLabel;

	private CheckBox includeSubtasksCheckBox;

	private CheckBox includeMilestonesCheckBox;

	private CheckBox includeSummariesCheckBox;

	private CheckBox includeArchivedCheckBox;

	private UltraButton okButton;

	private UltraButton cancelButton;

	private UltraButton helpButton;

	private Label upperScoreLabel;

	private Label lowerScoreLabel;

	private AutoCompleteCombo resultAreaFilterList;

	private CheckBox noTodayFilterCheckBox;

	private Label bonusLabel;

	private Label highPriorityLabel;

	private Label mediumLabel;

	private Label shortLabel;

	private CheckBox showDetailsCheckBox;

	private UltraButton resetButton;

	private UltraButton resultAreasButton;

	private CheckBox showDueDatesCheckBox;

	private UltraCheckEditor showProgressCheckEditor;

	private Label countLabel;

	private CheckBox showNotesCheckBox;

	private UltraCheckEditor showPriorityCheckEditor;

	private CheckBox showCategoriesCheckBox;

	private CheckBox showProjectNamesCheckBox;

	private CheckBox showTaskNamesCheckBox;

	private CheckBox showOwnersCheckBox;

	private Label sortOrderLabel;

	private TextBox summaryTextBox;

	private UltraButton sortOrderButton;

	private CheckBox showEmptyGroupsCheckBox;

	private CheckBox showHiddenItemsCheckBox;

	private CheckBox showAllTasksCheckBox;

	private Container components;

	/// <summary>
	/// The id passed to LoadSettings, handed on unchanged to the result area dialog and to a reset.
	/// </summary>
	private long settingsId;

	private DocumentModel document;

	/// <summary>
	/// The working options object: the caller's own or a private copy, depending on the copy flag.
	/// </summary>
	private TaskChooserOptions settings;

	public TaskChooserForm()
	{
		InitializeComponent();
		// Fills the filter combo with the TaskChooserResultAreaCategoryFilter values, so
		// LoadSettings can select one and SaveSettings can cast the selection back.
		ComboLoader.FillEnum(resultAreaFilterList, typeof(TaskChooserResultAreaCategoryFilter));
	}

	public void LoadSettings(long id, DocumentModel documentModel, TaskChooserOptions options, bool copy)
	{
		settingsId = id;
		document = documentModel;
		// With copy, edits go into a private copy, and the caller's object changes only when
		// SaveSettings copies into it. Without copy, the caller's object is edited directly.
		if (copy)
		{
			settings = new TaskChooserOptions();
			settings.CopySettings(options, true);
		}
		else
		{
			settings = options;
		}
		// The numeric editors hold decimals, so each double option is cast here and cast back to
		// double in SaveSettings.
		upperScoreLimitEditor.Value = (decimal)options.AvailabilityScheduled;
		lowerScoreLimitEditor.Value = (decimal)options.AvailabilityInProgress;
		highPriorityBonusEditor.Value = (decimal)options.PriorityMultiplierB;
		shortBonusEditor.Value = (decimal)options.AvailabilityFocused;
		mediumBonusEditor.Value = (decimal)options.PriorityMultiplierC;
		criticalBonusEditor.Value = (decimal)options.PriorityMultiplierA;
		maximumDurationEditor.Value = (decimal)options.AvailabilityExclusive;
		showProgressCheckEditor.Checked = options.ShowProgress;
		showPriorityCheckEditor.Checked = options.ShowPriority;
		viewHoursEditor.Value = options.TimeWindowLimit;
		includeSubtasksCheckBox.Checked = options.IncludeSubtasks;
		includeMilestonesCheckBox.Checked = options.IncludeMilestones;
		includeSummariesCheckBox.Checked = options.ConsiderEstimatedTimeFromProjects;
		includeArchivedCheckBox.Checked = options.IncludeArchived;
		// The checkbox shows the inverse of UseTodayFilter: checked means the today filter is off.
		// SaveSettings inverts it back.
		noTodayFilterCheckBox.Checked = !options.UseTodayFilter;
		showDetailsCheckBox.Checked = options.ShowDetails;
		showNotesCheckBox.Checked = options.ShowNotes;
		showDueDatesCheckBox.Checked = options.ShowDueDates;
		showOwnersCheckBox.Checked = options.ShowOwners;
		showCategoriesCheckBox.Checked = options.ShowCategories;
		showTaskNamesCheckBox.Checked = options.ShowTaskNames;
		showEmptyGroupsCheckBox.Checked = options.ShowEmptyGroups;
		showProjectNamesCheckBox.Checked = options.ShowProjectNames;
		showHiddenItemsCheckBox.Checked = options.ShowHiddenItems;
		resultAreaFilterList.SelectMatchingItem(options.ResultAreaCategoryFilter, 0);
		showAllTasksCheckBox.Checked = options.ShowAllTasks;
		// The summary is built from settings, which after a reset is the new default copy.
		UpdateSummaryText();
	}

	public void SaveSettings(TaskChooserOptions target)
	{
		TaskChooserOptions options = settings;
		options.AvailabilityScheduled = (double)upperScoreLimitEditor.Value;
		options.AvailabilityInProgress = (double)lowerScoreLimitEditor.Value;
		options.PriorityMultiplierB = (double)highPriorityBonusEditor.Value;
		options.AvailabilityFocused = (double)shortBonusEditor.Value;
		options.PriorityMultiplierC = (double)mediumBonusEditor.Value;
		options.PriorityMultiplierA = (double)criticalBonusEditor.Value;
		options.AvailabilityExclusive = (double)maximumDurationEditor.Value;
		options.ShowPriority = showPriorityCheckEditor.Checked;
		options.ShowProgress = showProgressCheckEditor.Checked;
		// Keeps whole hours at 1 or more. The cast truncates, so 2.7 gives 2, and 0 or a negative
		// value becomes 1.
		options.TimeWindowLimit = Math.Max(1, (int)viewHoursEditor.Value);
		options.IncludeSubtasks = includeSubtasksCheckBox.Checked;
		options.IncludeMilestones = includeMilestonesCheckBox.Checked;
		options.ConsiderEstimatedTimeFromProjects = includeSummariesCheckBox.Checked;
		options.IncludeArchived = includeArchivedCheckBox.Checked;
		options.UseTodayFilter = !noTodayFilterCheckBox.Checked;
		options.ShowDetails = showDetailsCheckBox.Checked;
		options.ShowNotes = showNotesCheckBox.Checked;
		options.ShowDueDates = showDueDatesCheckBox.Checked;
		options.ShowOwners = showOwnersCheckBox.Checked;
		// With nothing selected, the filter value already in settings is kept.
		if (resultAreaFilterList.HasSelectedItem())
		{
			options.ResultAreaCategoryFilter = (TaskChooserResultAreaCategoryFilter)resultAreaFilterList.GetSelectedValue();
		}
		options.ShowCategories = showCategoriesCheckBox.Checked;
		options.ShowTaskNames = showTaskNamesCheckBox.Checked;
		options.ShowEmptyGroups = showEmptyGroupsCheckBox.Checked;
		options.ShowProjectNames = showProjectNamesCheckBox.Checked;
		options.ShowHiddenItems = showHiddenItemsCheckBox.Checked;
		options.ShowAllTasks = showAllTasksCheckBox.Checked;
		// When the caller's object was loaded without copy, settings and target are the same
		// object and nothing more is needed.
		if (target != options)
		{
			target.CopySettings(options, true);
		}
	}

	protected void UpdateSummaryText()
	{
		// Because this reads settings directly, sort choices made in the sort dialog show up here
		// before SaveSettings runs.
		summaryTextBox.Text = settings.BuildSortDescription();
	}

	/// <summary>
	/// Designer components are released only on an explicit dispose.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void OnResetClick(object sender, EventArgs e)
	{
		// Reloads the controls from a new default options object. With copy set to true, the
		// previous working object is left unchanged and replaced by a copy of the defaults, so a
		// later SaveSettings writes the defaults and any further edits.
		LoadSettings(settingsId, document, new TaskChooserOptions(), true);
	}

	private void OnHelpClick(object sender, EventArgs e)
	{
		// Both help triggers open the same help topic.
		ModelApplication.GetInstance().ShowApplicationHelp(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒼᓎᓝᓝᓒᓗᓐᓜ"));
	}

	private void OnResultAreasClick(object sender, EventArgs e)
	{
		using (ResultAreaFilterDialog editor = new ResultAreaFilterDialog())
		{
			editor.LoadSettings(settingsId, document, settings);
			// The nested dialog's edits are saved only on OK.
			if (AppInfo.ShowDialog(editor, null) == DialogResult.OK)
			{
				editor.SaveSettings();
			}
		}
	}

	private void OnHelpRequested(object sender, HelpEventArgs e)
	{
		ModelApplication.GetInstance().ShowApplicationHelp(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒼᓎᓝᓝᓒᓗᓐᓜ"));
	}

	private void OnSortOrderClick(object sender, EventArgs e)
	{
		using (SortOrderSelectionDialog sortOrderSelectionDialog = new SortOrderSelectionDialog())
		{
			// Two parallel lists pair each display text with its sort source value by index. The
			// first text pairs with None.
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			arrayList.Add(StringDecoder.Decode("ᒑᓗᓘᓗᓎᒒ"));
			arrayList2.Add(TaskChooserSortSource.None);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.Score));
			arrayList2.Add(TaskChooserSortSource.Score);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.EarliestDeadline));
			arrayList2.Add(TaskChooserSortSource.EarliestDeadline);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.Context));
			arrayList2.Add(TaskChooserSortSource.Context);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.Deadline));
			arrayList2.Add(TaskChooserSortSource.Deadline);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.DeferredDate));
			arrayList2.Add(TaskChooserSortSource.DeferredDate);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.ItemPriority));
			arrayList2.Add(TaskChooserSortSource.ItemPriority);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.PriorityMultiplier));
			arrayList2.Add(TaskChooserSortSource.PriorityMultiplier);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.TargetStartDate));
			arrayList2.Add(TaskChooserSortSource.TargetStartDate);
			arrayList.Add(EnumDescription.GetName(TaskChooserSortSource.TCPriority));
			arrayList2.Add(TaskChooserSortSource.TCPriority);
			sortOrderSelectionDialog.SetChoices(arrayList, arrayList2);
			// Without a stored sort source, all three levels start at None in ascending order.
			if (!settings.HasSortSource)
			{
				sortOrderSelectionDialog.SetPrimarySource(TaskChooserSortSource.None);
				sortOrderSelectionDialog.SetSecondarySource(TaskChooserSortSource.None);
				sortOrderSelectionDialog.SetTertiarySource(TaskChooserSortSource.None);
				sortOrderSelectionDialog.SetPrimaryAscending(true);
				sortOrderSelectionDialog.SetSecondaryAscending(true);
				sortOrderSelectionDialog.SetTertiaryAscending(true);
			}
			else
			{
				sortOrderSelectionDialog.SetPrimarySource(settings.SortSource);
				sortOrderSelectionDialog.SetSecondarySource(settings.SortSourceSecondary);
				sortOrderSelectionDialog.SetTertiarySource(settings.SortSourceTertiary);
				sortOrderSelectionDialog.SetPrimaryAscending(settings.SortSourceAscending);
				sortOrderSelectionDialog.SetSecondaryAscending(settings.SortSourceSecondaryAscending);
				sortOrderSelectionDialog.SetTertiaryAscending(settings.SortSourceTertiaryAscending);
			}
			// Only on OK are the three sources and directions written into settings. The sources
			// come back from the dialog and are cast to TaskChooserSortSource.
			if (AppInfo.ShowDialog(sortOrderSelectionDialog, null) == DialogResult.OK)
			{
				settings.SortSource = (TaskChooserSortSource)sortOrderSelectionDialog.GetPrimarySource();
				settings.SortSourceSecondary = (TaskChooserSortSource)sortOrderSelectionDialog.GetSecondarySource();
				settings.SortSourceTertiary = (TaskChooserSortSource)sortOrderSelectionDialog.GetTertiarySource();
				settings.SortSourceAscending = sortOrderSelectionDialog.GetPrimaryAscending();
				settings.SortSourceSecondaryAscending = sortOrderSelectionDialog.GetSecondaryAscending();
				settings.SortSourceTertiaryAscending = sortOrderSelectionDialog.GetTertiaryAscending();
			}
		}
		// This runs after either outcome, so the summary matches settings whether or not the
		// dialog was accepted.
		UpdateSummaryText();
	}
}
