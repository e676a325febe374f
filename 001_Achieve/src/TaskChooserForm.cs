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

	private long settingsId;

	private DocumentModel document;

	private TaskChooserOptions settings;

	public TaskChooserForm()
	{
		InitializeComponent();
		ComboBinder.a(resultAreaFilterList, typeof(TaskChooserResultAreaCategoryFilter));
	}

	/// <summary>
	/// Fills the controls from options and keeps either a private copy (copy true) or the caller's
	/// object as the instance that SaveSettings writes to and the sort dialog edits directly.
	/// </summary>
	public void LoadSettings(long id, DocumentModel documentModel, TaskChooserOptions options, bool copy)
	{
		settingsId = id;
		document = documentModel;
		// With copy true, sort-order edits made in this dialog stay off the caller's object until
		// SaveSettings copies them across.
		if (copy)
		{
			settings = new TaskChooserOptions();
			settings.CopySettings(options, true);
		}
		else
		{
			settings = options;
		}
		upperScoreLimitEditor.a(options.ApplyHighlightColor());
		lowerScoreLimitEditor.a(options.CurrentDocument());
		highPriorityBonusEditor.a(options.GetHighPriorityBonus());
		shortBonusEditor.a(options.GetShortBonus());
		mediumBonusEditor.a(options.GetMediumBonus());
		criticalBonusEditor.a(options.GetCriticalBonus());
		maximumDurationEditor.a(options.GetMaximumDuration());
		showProgressCheckEditor.Checked = options.GetViewHours();
		showPriorityCheckEditor.Checked = options.GetShowPriority();
		viewHoursEditor.a(options.DetailSyncEnabled());
		includeSubtasksCheckBox.Checked = options.CurrentRecordId();
		includeMilestonesCheckBox.Checked = options.CurrentRecord();
		includeSummariesCheckBox.Checked = options.DetailRecordSelectCriteria();
		includeArchivedCheckBox.Checked = options.MainDatabaseConnection();
		// The box is the inverse of the stored flag: checked means the today filter is off, and
		// SaveSettings negates it back.
		noTodayFilterCheckBox.Checked = !options.GetUseTodayFilter();
		showDetailsCheckBox.Checked = options.GetShowDetails();
		showNotesCheckBox.Checked = options.GetPageSettings();
		showDueDatesCheckBox.Checked = options.GetStartTime();
		showOwnersCheckBox.Checked = options.GetEndTime();
		showCategoriesCheckBox.Checked = options.GetShowCategories();
		showTaskNamesCheckBox.Checked = options.GetShowTaskNames();
		showEmptyGroupsCheckBox.Checked = options.GetShowEmptyGroups();
		showProjectNamesCheckBox.Checked = options.GetShowProjectNames();
		showHiddenItemsCheckBox.Checked = options.GetShowHiddenItems();
		// Selects the list item matching the stored filter.
		resultAreaFilterList.SelectMatchingItem(options.GetResultAreaCategoryFilter(), 0);
		showAllTasksCheckBox.Checked = options.GetShowAllTasks();
		UpdateSummaryText();
	}

	/// <summary>
	/// Writes every control into the working settings, then into target when target is a different
	/// object.
	/// </summary>
	public void SaveSettings(TaskChooserOptions target)
	{
		TaskChooserOptions options = settings;
		options.SetUpperScoreLimit(upperScoreLimitEditor.b());
		options.SetLowerScoreLimit(lowerScoreLimitEditor.b());
		options.SetHighPriorityBonus(highPriorityBonusEditor.b());
		options.SetShortBonus(shortBonusEditor.b());
		options.SetMediumBonus(mediumBonusEditor.b());
		options.SetCriticalBonus(criticalBonusEditor.b());
		options.SetMaximumDuration(maximumDurationEditor.b());
		options.SetShowPriority(showPriorityCheckEditor.Checked);
		options.SetShowProgress(showProgressCheckEditor.Checked);
		// A view-hours value below 1 is saved as 1, so zero or a negative entry never reaches the
		// options.
		options.SetViewHours(Math.Max(1, viewHoursEditor.a()));
		options.SetIncludeSubtasks(includeSubtasksCheckBox.Checked);
		options.SetIncludeMilestones(includeMilestonesCheckBox.Checked);
		options.SetIncludeSummaries(includeSummariesCheckBox.Checked);
		options.SetIncludeArchived(includeArchivedCheckBox.Checked);
		options.SetUseTodayFilter(!noTodayFilterCheckBox.Checked);
		options.SetShowDetails(showDetailsCheckBox.Checked);
		options.SetShowNotes(showNotesCheckBox.Checked);
		options.SetShowDueDates(showDueDatesCheckBox.Checked);
		options.SetShowOwners(showOwnersCheckBox.Checked);
		// The filter is written only when this check on the list passes; otherwise the stored
		// filter is left as it was.
		if (resultAreaFilterList.HasSelectedItem())
		{
			options.SetResultAreaCategoryFilter((TaskChooserResultAreaCategoryFilter)resultAreaFilterList.GetSelectedValue());
		}
		options.SetShowCategories(showCategoriesCheckBox.Checked);
		options.SetShowTaskNames(showTaskNamesCheckBox.Checked);
		options.SetShowEmptyGroups(showEmptyGroupsCheckBox.Checked);
		options.SetShowProjectNames(showProjectNamesCheckBox.Checked);
		options.SetShowHiddenItems(showHiddenItemsCheckBox.Checked);
		options.SetShowAllTasks(showAllTasksCheckBox.Checked);
		// Reference comparison: when the form edits the caller's object in place, copying it onto
		// itself is skipped.
		if ((object)target != options)
		{
			target.CopySettings(options, true);
		}
	}

	/// <summary>
	/// Shows the sort description built from the working settings; call it after any sort-order
	/// change.
	/// </summary>
	protected void UpdateSummaryText()
	{
		summaryTextBox.Text = settings.BuildSortDescription();
	}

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
		// Fetches defaults for this settings id and reloads with copy true, so the dialog edits a
		// copy of the defaults rather than the returned object.
		TaskChooserOptions defaults = document.a(settingsId, true);
		LoadSettings(settingsId, document, defaults, true);
	}

	private void OnHelpClick(object sender, EventArgs e)
	{
		ModelApplication.GetInstance().ShowApplicationHelp(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒼᓎᓝᓝᓒᓗᓐᓜ"));
	}

	private void OnResultAreasClick(object sender, EventArgs e)
	{
		// Sort settings and this editor both act on the working settings object, which may be the
		// caller's own instance.
		using (ResultAreaEditor2 editor = new ResultAreaEditor2())
		{
			editor.a(settingsId, document, settings);
			if (AppInfo.ShowDialog(editor, null) == DialogResult.OK)
			{
				editor.a();
			}
		}
	}

	private void OnHelpRequested(object sender, HelpEventArgs e)
	{
		ModelApplication.GetInstance().ShowApplicationHelp(StringDecoder.Decode("ᒽᓊᓜᓔᒬᓑᓘᓘᓜᓎᓛᒼᓎᓝᓝᓒᓗᓐᓜ"));
	}

	/// <summary>
	/// Builds parallel lists of display text and sort values: index n of each list describes the
	/// same choice, so both must be extended together and in the same order.
	/// </summary>
	private void OnSortOrderClick(object sender, EventArgs e)
	{
		using (SortOrderDialog sortOrderSelectionDialog = new SortOrderDialog())
		{
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			// The first entry pairs with TaskChooserSortSource.None.
			arrayList.Add(StringDecoder.Decode("ᒑᓗᓘᓗᓎᒒ"));
			arrayList2.Add(TaskChooserSortSource.None);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.Score));
			arrayList2.Add(TaskChooserSortSource.Score);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.EarliestDeadline));
			arrayList2.Add(TaskChooserSortSource.EarliestDeadline);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.Context));
			arrayList2.Add(TaskChooserSortSource.Context);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.Deadline));
			arrayList2.Add(TaskChooserSortSource.Deadline);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.DeferredDate));
			arrayList2.Add(TaskChooserSortSource.DeferredDate);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.ItemPriority));
			arrayList2.Add(TaskChooserSortSource.ItemPriority);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.PriorityMultiplier));
			arrayList2.Add(TaskChooserSortSource.PriorityMultiplier);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.TargetStartDate));
			arrayList2.Add(TaskChooserSortSource.TargetStartDate);
			arrayList.Add(StepListForm.a(TaskChooserSortSource.TCPriority));
			arrayList2.Add(TaskChooserSortSource.TCPriority);
			sortOrderSelectionDialog.a(arrayList, arrayList2);
			// With no stored sort order, all three levels start at None and the three use flags
			// start true.
			if (!settings.HasSortOrder())
			{
				sortOrderSelectionDialog.a(TaskChooserSortSource.None);
				sortOrderSelectionDialog.b(TaskChooserSortSource.None);
				sortOrderSelectionDialog.c(TaskChooserSortSource.None);
				sortOrderSelectionDialog.a(true);
				sortOrderSelectionDialog.b(true);
				sortOrderSelectionDialog.c(true);
			}
			else
			{
				sortOrderSelectionDialog.a(settings.GetPrimarySortSource());
				sortOrderSelectionDialog.b(settings.TypedInformationForm());
				sortOrderSelectionDialog.c(settings.GetTertiarySortSource());
				sortOrderSelectionDialog.a(settings.GetUseSecondarySort());
				sortOrderSelectionDialog.b(settings.GetUseTertiarySort());
				sortOrderSelectionDialog.c(settings.GetUseFinalSort());
			}
			// The sort choice is written straight into the working settings on OK, before
			// SaveSettings; the summary refreshes whether OK or cancel was chosen.
			if (AppInfo.ShowDialog(sortOrderSelectionDialog, null) == DialogResult.OK)
			{
				settings.SetPrimarySortSource((TaskChooserSortSource)sortOrderSelectionDialog.b());
				settings.SetSecondarySortSource((TaskChooserSortSource)sortOrderSelectionDialog.d());
				settings.SetTertiarySortSource((TaskChooserSortSource)sortOrderSelectionDialog.f());
				settings.SetUseSecondarySort(sortOrderSelectionDialog.c());
				settings.SetUseTertiarySort(sortOrderSelectionDialog.e());
				settings.SetUseFinalSort(sortOrderSelectionDialog.g());
			}
		}
		UpdateSummaryText();
	}
}
