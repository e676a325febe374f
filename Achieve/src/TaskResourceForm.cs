/*
 * Shows one resource at a time from the user's resource list and fills a grid with that resource's
 * project time commitments for the planned week, with totals of available, committed and remaining
 * time below the grid. The item list is built on the first load. After that, every change of
 * current item, filter check box or commitment collection goes back through
 * SelectedResourceChanged, which rebinds the grid with a CommitmentFilter built from the three
 * check boxes and then calls ShowTotals. The grid layout built in the constructor is reused for
 * every rebinding. The check box states are read from the user's preferences on the first load and
 * written back in SaveData.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

/// <summary>
/// Planning page that lists schedule entries for project tasks. It shows details of the active row
/// and keeps three display filters in the user's preferences.
/// </summary>
public class TaskResourceForm : WeekPlannerForm.WeekPlannerInfo
{
	private System.Windows.Forms.Label label25;
	private System.Windows.Forms.Label label26;
	private System.Windows.Forms.TextBox item_name_label;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.TextBox item_author_label;
	private System.Windows.Forms.Label label17;
	private MultilineTextEditor item_description_label;
	private RecordGrid browserGridItems;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label33;
	private System.Windows.Forms.Label label34;
	private System.Windows.Forms.TextBox item_modified_date_label;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor item_modified_by_label;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor item_created_by_label;
	private Infragistics.Win.Misc.UltraButton btnNextItem;
	private System.Windows.Forms.TextBox textBoxStatistics;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMyResourceList;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMyTaskList;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMyEventList;
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Filled by the user's resource collection on the first load and handed once to SetItemList.
	/// After that it is reached through GetItemList and indexed by CurrentItemNumber.
	/// </summary>
	private ArrayList m_allItems;
	private SearchContext m_searchContext;
	/// <summary>
	/// Passed to every SetDataSource call, so column order, hidden columns and the sorting and
	/// grouping options stay the same for each resource shown.
	/// </summary>
	private GridLayout m_gridLayout;

	public TaskResourceForm()
	{
		// The search context is created before InitializeComponent, so it already exists when
		// control setup runs.
		this.m_searchContext = new RecordSearch(null, null);
		this.InitializeComponent();

		// The grid layout is built once per form and kept in m_gridLayout. Columns appear in the
		// order they are added.
		GridLayout gridLayout = new GridLayout(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒬᓘᓖᓖᓒᓝᓖᓎᓗᓝᒉᒿᓒᓎᓠ"), 0L);

		// Each column gets a fixed Guid, a field name and three width values, followed by a
		// caption and a tooltip. The three numbers are passed to ColumnSettings as they stand.
		ColumnSettings column = new ColumnSettings(new Guid(StringDecoder.Decode("ᓊᒢᓌᒝᒙᒞᒞᒛᒖᒛᓊᒢᓋᒖᒝᒛᒢᓎᒖᒡᓊᒠᒢᒖᒜᒢᒚᒙᒟᓎᓌᒢᒚᓊᒞᓊ")), StringDecoder.Decode("ᒪᓋᓋᓛᓎᓟᓒᓊᓝᓎᓍᒼᓝᓊᓝᓞᓜᒽᓎᓡᓝ"), 5, 7, 5);
		// This column's values come from an enum, so the column is told which enum type to
		// display.
		column.SetEnumType(typeof(Dalriza.Achieve.PTA.TaskChooser.AbbreviatedStateEnum));
		column.SetCaption(StringDecoder.Decode("ᒼᓝᓊᓝᓎ"));
		column.SetToolTipText(StringDecoder.Decode("ᒬᓞᓛᓛᓎᓗᓝᒉᓜᓝᓊᓝᓎᒉᓘᓏᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒟᒜᒛᒙᓎᒟᒝᒙᒖᓏᒢᓎᒟᒖᒝᒙᒞᒠᒖᒢᓏᓋᒛᒖᒠᒠᓎᒞᒚᓍᓎᒟᓏᒠᓊᒙ")), StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢᒽᓎᓡᓝ"), 5, 7, 5);
		column.SetCaption(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"));
		column.SetToolTipText(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢᒉᓘᓏᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝ"));
		// This column stays in the layout, so it can be shown again later, but it starts hidden.
		column.SetHidden(true);
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᓋᒢᒜᒝᒝᒡᓎᓏᒖᓌᒞᓏᒝᒖᒝᓊᓍᓏᒖᒡᒟᒞᒚᒖᒜᒞᓊᒝᓋᓏᒝᒞᒠᒜᒠᒚ")), StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒷᓊᓖᓎ"), 25, -1, 25);
		column.SetCaption(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒷᓊᓖᓎ"));
		column.SetToolTipText(StringDecoder.Decode("ᒷᓊᓖᓎᒉᓘᓏᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒡᒝᒚᒢᒞᒯᒮᒠᒖᒫᒠᒞᒙᒖᒝᓎᒟᒝᒖᒪᒭᒚᒯᒖᒢᒭᒡᒮᒠᒠᒞᒛᒙᒫᒫᒪ")), StringDecoder.Decode("ᒽᓊᓜᓔᒬᓘᓞᓗᓝᒽᓎᓡᓝ"), 7, 10, 7);
		column.SetCaption(StringDecoder.Decode("ᒽᓊᓜᓔᓜ"));
		column.SetToolTipText(StringDecoder.Decode("ᒽᓊᓜᓔᒉᓌᓘᓞᓗᓝᒉᓏᓘᓛᒉᓝᓑᓎᒉᓌᓞᓛᓛᓎᓗᓝᒉᓙᓛᓘᓓᓎᓌᓝᒉᒑᓊᓌᓝᓒᓟᓎᒘᓝᓘᓝᓊᓕᒒ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒜᓍᒡᓍᓌᒛᒞᓏᒖᓋᒙᓍᓏᒖᒝᓋᒡᒜᒖᒡᒜᒜᓍᒖᒟᓍᓋᒞᒛᒢᒚᓊᒛᒝᒙᓋ")), StringDecoder.Decode("ᒮᓏᓏᓘᓛᓝᒵᓎᓏᓝᒽᓎᓡᓝ"), 8, 10, 8);
		column.SetCaption(StringDecoder.Decode("ᒮᓏᓏᓘᓛᓝᒉᒵᓎᓏᓝ"));
		column.SetToolTipText(StringDecoder.Decode("ᒮᓡᓙᓎᓌᓝᓎᓍᒉᓎᓏᓏᓘᓛᓝᒉᓕᓎᓏᓝᒉᓝᓘᒉᓌᓘᓖᓙᓕᓎᓝᓎᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒠᓍᒛᒡᓍᓍᓋᒙᒖᓎᓋᒙᒟᒖᒝᓏᓊᓊᒖᓋᒙᓌᓍᒖᒟᒙᓊᒟᓊᓋᓋᒛᒝᓋᓋᓎ")), StringDecoder.Decode("ᒽᓒᓖᓎᒬᓘᓖᓖᓒᓝᓖᓎᓗᓝᒽᓎᓡᓝ"), 11, 11, 11);
		column.SetCaption(StringDecoder.Decode("ᒽᓒᓖᓎᒉᒬᓘᓖᓖᓒᓝᓝᓎᓍ"));
		column.SetToolTipText(StringDecoder.Decode("ᒪᓖᓘᓞᓗᓝᒉᓘᓏᒉᓝᓒᓖᓎᒉᓝᓘᒉᓌᓘᓖᓖᓒᓝᒉᓝᓘᒉᓝᓑᓒᓜᒉᓙᓛᓘᓓᓎᓌᓝᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓠᓎᓎᓔ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒙᓏᓌᒛᒜᒟᓌᒚᒖᓋᒢᓍᒝᒖᒝᒝᓋᒡᒖᒡᓋᒜᓏᒖᓌᒜᒢᓊᒙᓏᒠᒚᓊᒞᓋᒞ")), StringDecoder.Decode("ᒹᓎᓛᓌᓎᓗᓝᓊᓐᓎᒽᓎᓡᓝ"), 5, 7, 7);
		column.SetCaption(StringDecoder.Decode("ᒽᓒᓖᓎᒉᒎ"));
		column.SetToolTipText(StringDecoder.Decode("ᒹᓎᓛᓌᓎᓗᓝᒉᓘᓏᒉᓊᓟᓊᓒᓕᓊᓋᓕᓎᒉᓝᓒᓖᓎᒉᓝᓘᒉᓌᓘᓖᓖᓒᓝᒉᓝᓘᒉᓝᓑᓒᓜᒉᓙᓛᓘᓓᓎᓌᓝᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓠᓎᓎᓔ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒜᒟᓋᓌᓏᓊᒡᒢᒖᒝᓍᒙᒛᒖᒝᒠᓊᒢᒖᓋᒝᒟᓏᒖᒜᒡᒢᒠᓋᒙᓊᓋᓌᒚᒞᒛ")), StringDecoder.Decode("ᒭᓎᓊᓍᓕᓒᓗᓎ"), 10, 12, 10);
		column.SetCaption(StringDecoder.Decode("ᒭᓎᓊᓍᓕᓒᓗᓎ"));
		column.SetToolTipText(StringDecoder.Decode("ᒭᓎᓊᓍᓕᓒᓗᓎᒉᓏᓘᓛᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒛᓍᒞᒡᓊᒛᓌᓎᒖᓍᒟᒝᒞᒖᒝᓎᒜᒟᒖᒡᒟᓏᒚᒖᒚᒠᓍᓊᒙᓏᒜᒜᒟᓋᓍᒜ")), StringDecoder.Decode("ᒲᓜᒶᒿᒹ"), 10, 10, 10);
		column.SetCaption(StringDecoder.Decode("ᒯᓘᓌᓞᓜᒘᒶᒿᒹ"));
		column.SetToolTipText(StringDecoder.Decode("ᒬᓑᓎᓌᓔᓎᓍᒉᓒᓏᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝᒉᓒᓜᒉᓊᒉᒯᓘᓌᓞᓜᒘᒶᓘᓜᓝᒉᒿᓊᓕᓞᓊᓋᓕᓎᒉᒹᓛᓘᓓᓎᓌᓝᒉᒑᒶᒿᒹᒒᒉᓌᓊᓗᓍᓒᓍᓊᓝᓎᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓠᓎᓎᓔ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒝᓍᓌᒚᓏᒜᓎᒢᒖᓌᒢᒞᒙᒖᒝᓊᒢᒙᒖᓋᓍᒞᒝᒖᓏᓌᓊᒚᒜᓌᒛᒢᒜᒢᓍᒢ")), StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜ"), 8, 12, 12);
		column.SetCaption(StringDecoder.Decode("ᒼᓝᓊᓝᓞᓜ"));
		column.SetToolTipText(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒉᓜᓝᓊᓝᓞᓜᒉᓏᓘᓛᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝ"));
		gridLayout.AddColumn(column);

		column = new ColumnSettings(new Guid(StringDecoder.Decode("ᒮᒢᒙᒛᒯᒬᒜᒚᒖᒯᒢᒫᒟᒖᒝᒛᒞᓍᒖᒪᒙᒝᒜᒖᒡᒬᒡᒡᒭᒫᒚᒟᒜᒙᒪᒜ")), StringDecoder.Decode("ᒵᒪᒹᒹᓛᓒᓘᓛᓒᓝᓢᒽᓎᓡᓝ"), 5, 7, 5);
		column.SetCaption(StringDecoder.Decode("ᒵᒗᒪᒗᒹᒗ"));
		column.SetToolTipText(StringDecoder.Decode("ᒵᓘᓠᓎᓜᓝᒉᓊᓗᓌᓎᓜᓝᓘᓛᒉᓙᓛᓒᓘᓛᓒᓝᓢᒉᓏᓘᓛᒉᓝᓑᓎᒉᓙᓛᓘᓓᓎᓌᓝᒐᓜᒉᓋᓛᓊᓗᓌᓑᒉᓒᓗᒉᓝᓑᓎᒉᓘᓞᓝᓕᓒᓗᓎ"));
		// This column is also present but starts hidden.
		column.SetHidden(true);
		gridLayout.AddColumn(column);

		// Sorting and grouping apply to the whole layout, including the hidden columns.
		gridLayout.SetAllowSorting(true);
		gridLayout.SetAllowGrouping(true);
		// The layout is stored only after every column and option is set, so any SetDataSource
		// that uses it gets the complete layout.
		this.m_gridLayout = gridLayout;
	}

	
	/// <summary>
	/// Entering the page moves focus into the grid unless focus is already inside it, so keyboard
	/// navigation starts on the rows.
	/// </summary>
	protected override void OnEnter(EventArgs e)
	{
		base.OnEnter (e);
		if(!browserGridItems.ContainsFocus)
		{
			browserGridItems.Focus();
		}
	}


    protected override void InitializeControls()
    {
        base.InitializeControls();
        // The grid is registered after the base initialisation so the base class can manage it
        // like its other record grids.
        RegisterRecordGrid(browserGridItems);
    }
	

	protected override void LoadData(bool firstLoad)
	{
		base.LoadData (firstLoad);

		_ = base.DetailSyncEnabled;
		
		// The list and the check boxes are filled only on the first load, so later reloads do not
		// overwrite choices the user made since. Setting Checked here can raise the CheckedChanged
		// handlers below.
		if ( firstLoad )
		{
			this.m_allItems = new ArrayList ();

			// AddResources appends to the list it is given, so the list is created just before
			// this call and starts empty on each first load.
			this.CurrentDocument().GetUserResources().AddResources ( this.m_allItems );

			// Preferences map to the boxes by position: resource list to chkMyResourceList, task
			// list to chkMyTaskList, calendar list to chkMyEventList. SaveData writes them back in
			// the same pairing.
			chkMyResourceList.Checked = this.CurrentDocument().GetUserSettings().GetPreferences().GetResourceList();
			chkMyTaskList.Checked = this.CurrentDocument().GetUserSettings().GetPreferences().GetTaskList();
			chkMyEventList.Checked = this.CurrentDocument().GetUserSettings().GetPreferences().GetCalendarList();
		}

		// The binding over m_allItems is built only once. Later loads keep the existing binding
		// and just refresh the detail area, so the grid's sort, grouping and selection survive a
		// reload.
		if ( this.GetItemList() == null )
		{
			// After binding, the first resource becomes current. An empty list leaves nothing to
			// show because SelectedResourceChanged checks Count before indexing.
			this.SetItemList ( this.m_allItems );
			// Update current item ID
			this.CurrentItemNumber = 0;
			
		}
		else
		{
			// The list is already bound, so only the detail area and the grid are rebuilt for the
			// current item. This also picks up any check box change made since the last load.
			this.SelectedResourceChanged ();
		}
	}

	protected override void SaveData()
	{
		// Base saving runs before this page writes its own preferences.
		base.SaveData ();
		// The three filter choices are written back to the user's preferences. They are read again
		// on the next first load.
		this.CurrentDocument().GetUserSettings().GetPreferences().SetResourceList(chkMyResourceList.Checked);
		this.CurrentDocument().GetUserSettings().GetPreferences().SetTaskList(chkMyTaskList.Checked);
		this.CurrentDocument().GetUserSettings().GetPreferences().SetCalendarList(chkMyEventList.Checked);

		// Pending grid edits are committed after the preferences are saved.
		this.browserGridItems.UpdateData();
	}

	/// <summary>
	/// No checks are added beyond the base validation.
	/// </summary>
	protected override bool ValidateData()
	{
		if ( !base.ValidateData() ) 
			return false;

		return true;
	}

	
	/// <summary>
	/// Any change of the current item also refreshes the selected-resource details.
	/// </summary>
	protected override void UpdateItemInfo()
	{
		base.UpdateItemInfo ();
		this.SelectedResourceChanged ();
	}

	
	/// <summary>
	/// Shows the resource at the current item number and lists its time commitments of the
	/// planned week in the grid.
	/// </summary>
	protected virtual void SelectedResourceChanged()
	{
		IList items = this.GetItemList();
		// With a null or empty list, resource stays null. Only the name box is cleared, and the
		// grid and totals keep what they showed before.
		Resource resource = items != null && items.Count > 0 ? (Resource)items[this.CurrentItemNumber] : null;
		this.item_name_label.Text = resource != null ? resource.ResourceName : string.Empty;
		if (resource != null)
		{
			PIProjectCollection commitments = base.DetailSyncEnabled.GetProjectTimeCommitments(resource);
			// The page's check boxes: only projects with no sub-projects, no deferred projects
			// (deferred by their target start date too, when asked).
			commitments.FilterObject = new CommitmentFilter(this.CurrentDocument(), chkMyResourceList.Checked, chkMyTaskList.Checked, chkMyEventList.Checked);
			this.browserGridItems.SetDataSource(commitments, this.m_gridLayout);
			// Removing the handler before adding it keeps exactly one subscription when the same
			// collection object comes back on a later call, so ShowTotals runs once per change.
			commitments.Changed -= new EventHandler(this.Commitments_Changed);
			commitments.Changed += new EventHandler(this.Commitments_Changed);
			// Totals are computed after binding, from the same collection the grid now shows.
			this.ShowTotals(resource, commitments);
		}
	}

	/// <summary>
	/// The resource's description, its work time in the planned week, the time committed to its
	/// projects and what is left of the work time.
	/// </summary>
	private void ShowTotals(Resource resource, PIProjectCollection commitments)
	{
		// Available time starts at zero minutes and gains one term per day of the week.
		TimeDuration available = new TimeDuration(0);
		for (int day = 0; day < 7; day++)
		{
			// day runs from 0 to 6, so the seven dates are the week start and the six days after
			// it. Each day's work time comes from the resource's weekday setting and is passed
			// through ApplyCalendarHours with the resource's calendar for that date.
			DateTime date = base.DetailSyncEnabled.GetWeekStartDate().AddDays(day);
			available.Add(resource.ApplyCalendarHours(date, resource.Calendar, resource.GetDayWorkTime(date.DayOfWeek), 10000, 10000));
		}
		TimeDuration committed = new TimeDuration(0);
		// Sums GetCommittedTime over every entry the collection enumerates.
		foreach (ProjectScheduleEntry entry in commitments)
			committed.Add(entry.GetCommittedTime());
		// Example: 2,400 available minutes and 1,800 committed give 600 left. With 3,000 committed
		// the result is -600, so an overcommitted resource shows a negative remainder.
		TimeDuration left = new TimeDuration(available.TotalMinutes - committed.TotalMinutes);
		this.item_description_label.Text = resource.Description;
		this.item_author_label.Text = available.FormatWithUnitNameDefault(Dalriza.TimeDurationUnits.Hours);
		this.item_modified_date_label.Text = committed.FormatWithUnitNameDefault(Dalriza.TimeDurationUnits.Hours);
		this.item_modified_by_label.Text = left.FormatWithUnitNameDefault(Dalriza.TimeDurationUnits.Hours);
		// The remaining share is left over available. The double cast makes the division
		// floating-point, so 600 / 2,400 gives 0.25, which goes through FractionToBasisPoints and
		// is then formatted as a whole percent. When available is 0, the division is skipped and 0
		// is formatted, so a resource with no work time this week never divides by zero.
		this.item_created_by_label.Text = PercentConverter.FormatPercentWhole(available.TotalMinutes > 0 ? PercentConverter.FractionToBasisPoints((double)left.TotalMinutes / available.TotalMinutes) : 0);
	}

	private void Commitments_Changed(object sender, EventArgs e)
	{
		// The sender is the collection bound in SelectedResourceChanged. Its own resource is used,
		// so the totals match the collection that changed.
		PIProjectCollection commitments = (PIProjectCollection)sender;
		this.ShowTotals(commitments.GetResource(), commitments);
	}

	/// <summary>
	/// Decides which commitment rows are visible. Its settings are fixed at construction, so a
	/// check box change needs a new instance, which SelectedResourceChanged builds each time.
	/// </summary>
	private class CommitmentFilter : IRecordVisibilityFilter
	{
		private DocumentModel document;
		private bool leafOnly;
		private bool hideDeferred;
		private bool useTargetStart;

		public CommitmentFilter(DocumentModel document, bool leafOnly, bool hideDeferred, bool useTargetStart)
		{
			this.document = document;
			this.leafOnly = leafOnly;
			this.hideDeferred = hideDeferred;
			this.useTargetStart = useTargetStart;
		}

		public bool IsRecordVisible(DataRecord record)
		{
			ProjectScheduleEntry entry = record as ProjectScheduleEntry;
			ProjectEntity project = entry != null ? entry.GetProjectTask() : null;
			// Records that are not schedule entries, and entries without a project task, are
			// always visible.
			if (project == null)
				return true;
			// With leafOnly set, a project with any child projects is hidden, whatever its
			// deferred state.
			if (leafOnly && project.ChildProjects.Count > 0)
				return false;
			// useTargetStart is only passed to IsDeferredInHierarchy when hideDeferred is true,
			// because the && short-circuits. When hideDeferred is off, the third setting has no
			// effect.
			return !(hideDeferred && project.IsDeferredInHierarchy(document, useTargetStart));
		}

		public bool ShowChildrenOfHiddenParents
		{
			// Always true, whatever settings the filter was built with.
			get { return true; }
		}
	}

	/// <summary>
	/// Components are disposed only on an explicit dispose, not from the finalizer path.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	/// <summary>
	/// Overrides the default row formatting
	/// </summary>
	protected override void UpdateRowCellAppearance(RecordGrid grid, RecordGrid.RecordInsertEventArgs cellDisplayParams) 
	{
		// Base formatting runs first, so the colour set below overrides it for that single cell.
		base.UpdateRowCellAppearance (grid,cellDisplayParams);

        // Other grids registered with the base class get only the base formatting.
        if (grid == this.browserGridItems)
        {
            ProjectScheduleEntry record = (object)cellDisplayParams.Position as ProjectScheduleEntry;
            // Only rows backed by a ProjectScheduleEntry that has a task get coloured. The column
            // lookup is checked first because the indexer is used only when the cell exists in the
            // current layout. Only that cell's fore colour changes; the rest of the row keeps the
            // base formatting applied above.
            if (record != null && record.GetProjectTask() != null && cellDisplayParams.Row.Cells.Exists(StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜ")))
                cellDisplayParams.Row.Cells[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒼᓝᓊᓝᓞᓜ")].Appearance.ForeColor = ProjectEntity.GetScheduleStatusColor(record.GetProjectTask().ScheduleStatus, this.CurrentDocument());
        }
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.label25 = new System.Windows.Forms.Label();
		this.label26 = new System.Windows.Forms.Label();
		this.item_name_label = new System.Windows.Forms.TextBox();
		this.label3 = new System.Windows.Forms.Label();
		this.item_author_label = new System.Windows.Forms.TextBox();
		this.label17 = new System.Windows.Forms.Label();
		this.item_description_label = new MultilineTextEditor();
		this.browserGridItems = new RecordGrid();
		this.label1 = new System.Windows.Forms.Label();
		this.label33 = new System.Windows.Forms.Label();
		this.label34 = new System.Windows.Forms.Label();
		this.item_modified_date_label = new System.Windows.Forms.TextBox();
		this.item_modified_by_label = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.item_created_by_label = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.btnNextItem = new Infragistics.Win.Misc.UltraButton();
		this.textBoxStatistics = new System.Windows.Forms.TextBox();
		this.chkMyResourceList = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.chkMyTaskList = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.chkMyEventList = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		((System.ComponentModel.ISupportInitialize)(this.item_description_label)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.browserGridItems)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.item_modified_by_label)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.item_created_by_label)).BeginInit();
		this.SuspendLayout();
        // 
        // label25
        // 
		this.label25.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.label25.Location = new System.Drawing.Point(8, 8);
		this.label25.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.label25.Size = new System.Drawing.Size(720, 23);
		StatusBarHelper.SetStatusBarText(this.label25, "");
		this.label25.TabIndex = 0;
        this.label25.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒝᒉᒖᒉᒭᓎᓝᓎᓛᓖᓒᓗᓎᒉᓢᓘᓞᓛᒉᓝᓒᓖᓎᒉᓌᓘᓖᓖᓒᓝᓖᓎᓗᓝᒉᓝᓑᓒᓜᒉᓠᓎᓎᓔᒉᓝᓘᒉᓠᓘᓛᓔᒉᓊᓗᓍᒉᓙᓎᓛᓜᓘᓗᓊᓕᒉᓙᓛᓘᓓᓎᓌᓝᓜᒉᒑᓞᓜᓎᒉᒽᓒᓖᓎᒉᒬᓘᓖᓖᓒᓝᓎᓍᒉᓌᓘᓕᓞᓖᓗᒉᓋᓎᓕᓘᓠᒒ");
        // 
        // label26
        // 
		this.label26.Location = new System.Drawing.Point(8, 32);
		this.label26.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.label26.Size = new System.Drawing.Size(64, 23);
		StatusBarHelper.SetStatusBarText(this.label26, "");
		this.label26.TabIndex = 1;
		this.label26.Text = StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒣ");
		this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // item_name_label
        // 
		this.item_name_label.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.item_name_label.Location = new System.Drawing.Point(88, 32);
		this.item_name_label.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓘᓞᓛᓌᓎᒮᓍᓒᓝᓘᓛ");
		this.item_name_label.ReadOnly = true;
		this.item_name_label.Size = new System.Drawing.Size(360, 20);
		StatusBarHelper.SetStatusBarText(this.item_name_label, StringDecoder.Decode("ᒬᓞᓛᓛᓎᓗᓝᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓋᓎᓒᓗᓐᒉᓜᓌᓑᓎᓍᓞᓕᓎᓍ"));
		this.item_name_label.TabIndex = 2;
		this.item_name_label.TabStop = false;
		this.item_name_label.Text = "";
        // 
        // label3
        // 
		this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.label3.Location = new System.Drawing.Point(456, 32);
		this.label3.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
		this.label3.Size = new System.Drawing.Size(88, 23);
		StatusBarHelper.SetStatusBarText(this.label3, "");
		this.label3.TabIndex = 3;
		this.label3.Text = StringDecoder.Decode("ᒪᓟᓊᓒᓕᓊᓋᓕᓎᒉᒽᓒᓖᓎᒣ");
		this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // item_author_label
        // 
		this.item_author_label.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.item_author_label.Location = new System.Drawing.Point(544, 32);
		this.item_author_label.Name = StringDecoder.Decode("ᓖᒪᓟᓊᓒᓕᓊᓋᓕᓎᒽᓒᓖᓎᒮᓍᓒᓝᓘᓛ");
		this.item_author_label.ReadOnly = true;
		this.item_author_label.Size = new System.Drawing.Size(184, 20);
		StatusBarHelper.SetStatusBarText(this.item_author_label, StringDecoder.Decode("ᒪᓟᓊᓒᓕᓊᓋᓕᓎᒉᓠᓘᓛᓔᒉᓝᓒᓖᓎᒉᓏᓘᓛᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᒑᓊᓏᓝᓎᓛᒉᓜᓞᓋᓝᓛᓊᓌᓝᓒᓗᓐᒉᓘᓟᓎᓛᓑᓎᓊᓍᒒ"));
		this.item_author_label.TabIndex = 4;
		this.item_author_label.TabStop = false;
		this.item_author_label.Text = "";
        // 
        // label17
        // 
		this.label17.Location = new System.Drawing.Point(8, 56);
		this.label17.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒟ");
		StatusBarHelper.SetStatusBarText(this.label17, "");
		this.label17.TabIndex = 5;
		this.label17.Text = StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
        // 
        // item_description_label
        // 
		this.item_description_label.AcceptsReturn = true;
		this.item_description_label.AlwaysInEditMode = true;
		this.item_description_label.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.item_description_label.Location = new System.Drawing.Point(8, 72);
		this.item_description_label.Multiline = true;
		this.item_description_label.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.item_description_label.ReadOnly = true;
		this.item_description_label.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.item_description_label.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.item_description_label.Size = new System.Drawing.Size(720, 24);
		StatusBarHelper.SetStatusBarText(this.item_description_label, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒉᓘᓏᒉᓝᓑᓎᒉᓛᓎᓜᓘᓞᓛᓌᓎ"));
		this.item_description_label.TabIndex = 6;
		this.item_description_label.TabStop = false;
        // 
        // browserGridItems
        // 
		this.browserGridItems.SetAllowDelete(false);
		this.browserGridItems.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
		this.browserGridItems.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.browserGridItems.SetDragEnabled(true);
		this.browserGridItems.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.browserGridItems.SetHintText(null);
		this.browserGridItems.Location = new System.Drawing.Point(8, 152);
		this.browserGridItems.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᒪᓜᓜᓒᓐᓗᓖᓎᓗᓝᒰᓛᓒᓍ");
		this.browserGridItems.SetCaption(null);
		this.browserGridItems.SetAllowSort(true);
		this.browserGridItems.SetDragEnabled(false);
		this.browserGridItems.SetAutoSizing(false);
		this.browserGridItems.SetShowRecordNumbers(true);
		this.browserGridItems.Size = new System.Drawing.Size(720, 288);
		StatusBarHelper.SetStatusBarText(this.browserGridItems, StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᓝᓒᓖᓎᒉᓌᓘᓖᓖᓒᓝᓖᓎᓗᓝᓜᒉᓏᓘᓛᒉᓝᓑᓎᒉᓛᓎᓜᓘᓞᓛᓌᓎ"));
		this.browserGridItems.SyncWithCurrencyManager = false;
		this.browserGridItems.TabIndex = 7;
		this.browserGridItems.Text = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒉᒬᓘᓖᓖᓒᓝᓖᓎᓗᓝᓜ");
		this.browserGridItems.AfterRowActivate += new System.EventHandler(this.browserGridItems_AfterRowActivate);
        // 
        // label1
        // 
		this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.label1.Location = new System.Drawing.Point(432, 448);
		this.label1.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒠ");
		this.label1.Size = new System.Drawing.Size(56, 23);
		StatusBarHelper.SetStatusBarText(this.label1, "");
		this.label1.TabIndex = 11;
		this.label1.Text = StringDecoder.Decode("ᒽᓒᓖᓎᒉᒵᓎᓏᓝᒣ");
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label33
        // 
		this.label33.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.label33.Location = new System.Drawing.Point(592, 448);
		this.label33.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒡ");
		this.label33.Size = new System.Drawing.Size(40, 23);
		StatusBarHelper.SetStatusBarText(this.label33, "");
		this.label33.TabIndex = 13;
		this.label33.Text = StringDecoder.Decode("ᒎᒉᓕᓎᓏᓝᒣ");
		this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label34
        // 
		this.label34.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.label34.Location = new System.Drawing.Point(240, 448);
		this.label34.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒢ");
		StatusBarHelper.SetStatusBarText(this.label34, "");
		this.label34.TabIndex = 9;
		this.label34.Text = StringDecoder.Decode("ᒽᓘᓝᓊᓕᒉᒬᓘᓖᓖᓒᓝᓝᓎᓍᒣ");
		this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // item_modified_date_label
        // 
		this.item_modified_date_label.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.item_modified_date_label.Location = new System.Drawing.Point(328, 448);
		this.item_modified_date_label.Name = StringDecoder.Decode("ᓖᒽᓘᓝᓊᓕᒬᓘᓖᓖᓒᓝᓝᓎᓍᒮᓍᓒᓝᓘᓛ");
		this.item_modified_date_label.ReadOnly = true;
		StatusBarHelper.SetStatusBarText(this.item_modified_date_label, StringDecoder.Decode("ᒽᓘᓝᓊᓕᒉᓝᓒᓖᓎᒉᓌᓘᓖᓖᓒᓝᓝᓎᓍ"));
		this.item_modified_date_label.TabIndex = 10;
		this.item_modified_date_label.TabStop = false;
		this.item_modified_date_label.Text = "";
        // 
        // item_modified_by_label
        // 
		this.item_modified_by_label.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.item_modified_by_label.Location = new System.Drawing.Point(488, 448);
		this.item_modified_by_label.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒵᓎᓏᓝᒮᓍᓒᓝᓘᓛ");
		this.item_modified_by_label.ReadOnly = true;
		this.item_modified_by_label.Size = new System.Drawing.Size(96, 21);
		StatusBarHelper.SetStatusBarText(this.item_modified_by_label, StringDecoder.Decode("ᒪᓖᓘᓞᓗᓝᒉᓘᓏᒉᓊᓟᓊᓒᓕᓊᓋᓕᓎᒉᓝᓒᓖᓎᒉᓝᓑᓊᓝᒉᓑᓊᓜᒉᓗᓘᓝᒉᓋᓎᓎᓗᒉᓌᓘᓖᓖᓒᓝᓝᓎᓍ"));
		this.item_modified_by_label.TabIndex = 12;
		this.item_modified_by_label.TabStop = false;
        // 
        // item_created_by_label
        // 
		this.item_created_by_label.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.item_created_by_label.Location = new System.Drawing.Point(632, 448);
		this.item_created_by_label.Name = StringDecoder.Decode("ᓖᒹᓎᓛᓌᓎᓗᓝᒵᓎᓏᓝᒮᓍᓒᓝᓘᓛ");
		this.item_created_by_label.ReadOnly = true;
		this.item_created_by_label.Size = new System.Drawing.Size(96, 21);
		StatusBarHelper.SetStatusBarText(this.item_created_by_label, StringDecoder.Decode("ᒹᓎᓛᓌᓎᓗᓝᓊᓐᓎᒉᓘᓏᒉᓊᓟᓊᓒᓕᓊᓋᓕᓎᒉᓝᓒᓖᓎᒉᓝᓑᓊᓝᒉᓑᓊᓜᒉᓗᓘᓝᒉᓋᓎᓎᓗᒉᓌᓘᓖᓖᓒᓝᓝᓎᓍ"));
		this.item_created_by_label.TabIndex = 14;
		this.item_created_by_label.TabStop = false;
        // 
        // btnNextItem
        // 
		this.btnNextItem.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.btnNextItem.Location = new System.Drawing.Point(8, 448);
		this.btnNextItem.Name = StringDecoder.Decode("ᓖᒷᓎᓡᓝᒻᓎᓜᓘᓞᓛᓌᓎᒫᓞᓝᓝᓘᓗ");
		this.btnNextItem.Size = new System.Drawing.Size(104, 23);
		StatusBarHelper.SetStatusBarText(this.btnNextItem, "");
		this.btnNextItem.TabIndex = 8;
		this.btnNextItem.Text = StringDecoder.Decode("ᒷᓎᓡᓝᒉᒏᒻᓎᓜᓘᓞᓛᓌᓎ");
        this.btnNextItem.Click += new System.EventHandler(this.btnNextItem_Click);
        // 
        // textBoxStatistics
        // 
		this.textBoxStatistics.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right);
		this.textBoxStatistics.Location = new System.Drawing.Point(8, 128);
		this.textBoxStatistics.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᒯᓞᓕᓕᒹᓊᓝᓑᒮᓍᓒᓝᓘᓛ");
		this.textBoxStatistics.ReadOnly = true;
		this.textBoxStatistics.Size = new System.Drawing.Size(720, 20);
		StatusBarHelper.SetStatusBarText(this.textBoxStatistics, "");
		this.textBoxStatistics.TabIndex = 18;
		this.textBoxStatistics.TabStop = false;
		this.textBoxStatistics.Text = "";
        // 
        // chkMyResourceList
        // 
		this.chkMyResourceList.Checked = true;
		this.chkMyResourceList.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkMyResourceList.Location = new System.Drawing.Point(8, 104);
		this.chkMyResourceList.Name = StringDecoder.Decode("ᓖᒸᓗᓕᓢᒼᓑᓘᓠᒵᓎᓊᓏᒹᓛᓘᓓᓎᓌᓝᓜᒫᓘᓡ");
		this.chkMyResourceList.Size = new System.Drawing.Size(232, 20);
		StatusBarHelper.SetStatusBarText(this.chkMyResourceList, "");
		this.chkMyResourceList.TabIndex = 15;
		this.chkMyResourceList.Text = StringDecoder.Decode("ᒏᒸᓗᓕᓢᒉᓜᓑᓘᓠᒉᓙᓛᓘᓓᓎᓌᓝᓜᒉᓠᓒᓝᓑᒉᓗᓘᒉᓜᓞᓋᒖᓙᓛᓘᓓᓎᓌᓝᓜ");
		this.chkMyResourceList.UseMnemonics = true;
		this.chkMyResourceList.CheckedChanged += new System.EventHandler(this.chkMyResourceList_CheckedChanged);
        // 
        // chkMyTaskList
        // 
		this.chkMyTaskList.Location = new System.Drawing.Point(256, 104);
		this.chkMyTaskList.Name = StringDecoder.Decode("ᓖᒱᓒᓍᓎᒭᓎᓏᓎᓛᓛᓎᓍᒹᓛᓘᓓᓎᓌᓝᓜ");
		this.chkMyTaskList.Size = new System.Drawing.Size(136, 20);
		StatusBarHelper.SetStatusBarText(this.chkMyTaskList, "");
		this.chkMyTaskList.TabIndex = 16;
		this.chkMyTaskList.Text = StringDecoder.Decode("ᒱᓒᓍᓎᒉᒏᓍᓎᓏᓎᓛᓛᓎᓍᒉᓙᓛᓘᓓᓎᓌᓝᓜ");
		this.chkMyTaskList.UseMnemonics = true;
		this.chkMyTaskList.CheckedChanged += new System.EventHandler(this.chkMyTaskList_CheckedChanged);
        // 
        // chkMyEventList
        // 
		this.chkMyEventList.Location = new System.Drawing.Point(408, 104);
		this.chkMyEventList.Name = StringDecoder.Decode("ᓖᒾᓜᓎᒼᓝᓊᓛᓝᒭᓊᓝᓎᒯᓘᓛᒭᓎᓏᓎᓛᓛᓎᓍᒼᓝᓊᓝᓞᓜᒫᓘᓡ");
		this.chkMyEventList.Size = new System.Drawing.Size(256, 20);
		StatusBarHelper.SetStatusBarText(this.chkMyEventList, "");
		this.chkMyEventList.TabIndex = 17;
		this.chkMyEventList.Text = StringDecoder.Decode("ᒾᓜᓎᒉᒏᓜᓝᓊᓛᓝᒉᓍᓊᓝᓎᒉᓝᓘᒉᓍᓎᓝᓎᓛᓖᓒᓗᓎᒉᓍᓎᓏᓎᓛᓛᓎᓍᒉᓜᓝᓊᓝᓞᓜ");
		this.chkMyEventList.UseMnemonics = true;
		this.chkMyEventList.CheckedChanged += new System.EventHandler(this.chkMyEventList_CheckedChanged);
        // 
        // TaskResourceForm
        // 
		this.Controls.Add(this.chkMyTaskList);
		this.Controls.Add(this.chkMyResourceList);
		this.Controls.Add(this.textBoxStatistics);
		this.Controls.Add(this.btnNextItem);
		this.Controls.Add(this.item_created_by_label);
		this.Controls.Add(this.item_modified_by_label);
		this.Controls.Add(this.item_modified_date_label);
		this.Controls.Add(this.label34);
		this.Controls.Add(this.label33);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.browserGridItems);
		this.Controls.Add(this.item_description_label);
		this.Controls.Add(this.label17);
		this.Controls.Add(this.item_author_label);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.item_name_label);
		this.Controls.Add(this.label26);
		this.Controls.Add(this.label25);
		this.Controls.Add(this.chkMyEventList);
		this.Name = StringDecoder.Decode("ᓀᒹᓃᒻᓎᓜᓘᓞᓛᓌᓎᒹᓛᓘᓓᓎᓌᓝᒬᓘᓖᓖᓒᓝᓖᓎᓗᓝᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(736, 480);
		StatusBarHelper.SetStatusBarText(this, "");
		this.Load += new System.EventHandler(this.TaskResourceForm_Load);
		((System.ComponentModel.ISupportInitialize)(this.item_description_label)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.browserGridItems)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.item_modified_by_label)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.item_created_by_label)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Delegates to the base class's NextItem; this page adds nothing of its own to the step.
	/// </summary>
	private void btnNextItem_Click(object sender, System.EventArgs e)
	{
		this.NextItem ();
	}


	private void browserGridItems_AfterRowActivate(object sender, System.EventArgs e)
	{
		// GetRecord maps the active grid row back to its data record. The as cast yields null for
		// records of any other type.
		ProjectScheduleEntry pos = this.browserGridItems.GetRecord(browserGridItems.ActiveRow) as ProjectScheduleEntry;

		// The text changes only for a valid task. For any other row, the previous row's text stays
		// on screen.
		if ( pos != null && pos.GetProjectTask() != null && pos.GetProjectTask().IsValid ) 
		{
			// With a target start date set, the date is appended in the current culture's short
			// date format. Without one, only the parent path is shown.
			if ( pos.GetProjectTask().HasTargetStartDate )
			{
				// The format string takes two arguments: the task's parent path name and its
				// target start date.
				this.textBoxStatistics.Text = string.Format ( StringDecoder.Decode("ᓤᒙᓦᒉᒑᓤᒚᓦᒒ"),
					pos.GetProjectTask().GetParentPathName(false, true),
					pos.GetProjectTask().TargetStartDate.ToShortDateString());

			}
			else
				this.textBoxStatistics.Text = pos.GetProjectTask().GetParentPathName(false, true);
		}

	}
	/// <summary>
	/// The detail area is refreshed here only for the user's own clicks; while the page loads
	/// (IsDataUpdating) the refresh is left to the normal LoadData or UpdateItemInfo path.
	/// </summary>
	private void chkMyResourceList_CheckedChanged(object sender, System.EventArgs e)
	{
		if ( !IsDataUpdating ) 
			this.SelectedResourceChanged ();
	}

	/// <summary>
	/// Same guard as the resource-list box. A user click rebuilds the filter and the grid; a change
	/// made while data is updating does not.
	/// </summary>
	private void chkMyTaskList_CheckedChanged(object sender, System.EventArgs e)
	{
		if ( !IsDataUpdating ) 
			this.SelectedResourceChanged ();
	}	
	private void TaskResourceForm_Load(object sender, EventArgs e)
	{
	
	}

	/// <summary>
	/// Its value becomes useTargetStart in CommitmentFilter, so it only changes the visible rows
	/// while chkMyTaskList is checked.
	/// </summary>
	private void chkMyEventList_CheckedChanged(object sender, EventArgs e)
	{
		if (!IsDataUpdating)
			this.SelectedResourceChanged();
	}
}
