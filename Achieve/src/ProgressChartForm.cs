/*
 * Lists projects from the document model in a grid and plots their progress over time as a line
 * chart. The constructor restores the check boxes from preferences, then RefreshProjectList
 * queries projects, groups them by result area, fills the list and calls RefreshChart.
 * RefreshChart plots up to three items around the active one or, through RefreshSingleItemChart,
 * only the active item. Both chart methods store the plotted date range in m_startDate and
 * m_refreshDate for UpdateTickmarks. Check box handlers wait for m_processEvents, and OnClosed
 * writes the box states back to preferences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Dalriza.Achieve.DGP;
using Dalriza.Achieve.Model;

public partial class ProgressChartForm : Form
{
	/// <summary>
	/// define a set of pretty colors for the chart lines.
	/// </summary>
	protected static Color[] SeriesPalette = new Color[] { Color.Red, Color.Navy, Color.Green, Color.Firebrick, Color.Purple, Color.DarkOrange, Color.Black };

	/// <summary>
	/// Shown in the chart's place, with the same location and size, whenever there is nothing to
	/// plot.
	/// </summary>
	Label emptyProjectListLabel;
	UltraCheckEditor allCheckBox;
	UltraCheckEditor completeCheckBox;
	UltraCheckEditor activeOnlyCheckBox;
	private System.ComponentModel.IContainer components;
	UltraButton CloseButton;
	UltraButton exportButton;
	/// <summary>
	/// When checked, RefreshChart draws only the active item, and the print button is enabled only
	/// while this is checked and the chart is visible.
	/// </summary>
	UltraCheckEditor schesduledCheckbox;
	/// <summary>
	/// Its click prints the chart through ExportChart_Click. Its Enabled state follows
	/// schesduledCheckbox and the chart's visibility.
	/// </summary>
	UltraButton ProjectNameFilter;
	/// <summary>
	/// Its click opens a reward list through ExportProjects_Click.
	/// </summary>
	UltraButton ExportProjects;
	Panel panel2;
	Panel panel3;
	/// <summary>
	/// Each item's Tag holds its ProjectEntity, and the chart code reads items back by index, so
	/// list order decides which projects are charted together.
	/// </summary>
	UltraListView projectList;
	UltraChart chart;
	/// <summary>
	/// Its click opens a date range dialog through ProjectNameFilter_Clicked.
	/// </summary>
	UltraButton hideNameFilterButton;
	UltraCheckEditor nameFilterCheckBox;
	UltraButton filterButton;
	UltraCheckEditor codeFilterButton;
	ImageList m_smallIcons;
	
	DocumentModel m_context;
	/// <summary>
	/// Turned on at the end of the constructor, after the check boxes have been restored.
	/// </summary>
	bool m_processEvents = false;
	/// <summary>
	/// Both chart methods first set this range to the 30 days ending today, then narrow it to the
	/// first and last day with data. UpdateTickmarks reads it to pick the tick spacing.
	/// </summary>
	DateTime m_refreshDate;
	DateTime m_startDate;

	/// <summary>
	/// Opens on the document's goals; the check boxes start as the user left them (kept with the
	/// options when the form closes).
	/// </summary>
	public ProgressChartForm(DocumentModel context)
	{
		// InitializeComponent must run first, because it creates the check boxes that are set
		// below.
		InitializeComponent();
		m_context = context;

		// Each check box maps to one preference property, and OnClosed writes the same six back,
		// so a new box needs a line in both places.
		DocumentModel.ProgressChartPreferences prefs = context.MasterContext.Preferences;
		nameFilterCheckBox.Checked = prefs.ShowTaskTracker2NameFilter;
		codeFilterButton.Checked = prefs.ShowTaskTracker2CodeFilter;
		schesduledCheckbox.Checked = prefs.ShowTaskTracker2ScheduledTasks;
		completeCheckBox.Checked = prefs.ShowTaskTracker2ActiveOnly;
		allCheckBox.Checked = prefs.ShowTaskTracker2AllTasks;
		activeOnlyCheckBox.Checked = prefs.ShowTaskTracker2MyActiveOnly;
		// The print button starts enabled only in single-item mode, the same rule
		// scheduleCheckbox_CheckedChanged applies later.
		ProjectNameFilter.Enabled = schesduledCheckbox.Checked;

		// While the flag was still false, setting the boxes above triggered no refreshes, so the
		// list is built only once here.
		m_processEvents = true;
		RefreshProjectList();
	}

	/// <summary>
	/// Lists the goals (projects of a goal type), grouped by result area: completed ones only with
	/// "complete" checked, and those without a progress review schedule only with "all" checked.
	/// The name and code check boxes fill their columns. The chart follows the list.
	/// </summary>
	protected void RefreshProjectList()
	{
		// The criteria always get a NotEquals 0 filter and a sort. The Equals false filter is
		// added only while completeCheckBox is unchecked. ExportProjects_Click and
		// HideNameFilterButton_Clicked build the same criteria.
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), Dalriza.Record.RecordFilterOperator.NotEquals, 0);
		if (!completeCheckBox.Checked)
			criteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), Dalriza.Record.RecordFilterOperator.Equals, false);
		criteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);

		ArrayList projects = new ArrayList();
		foreach (ProjectEntity project in m_context.MasterContext.SelectProjectReferences(criteria))
		{
			ProjectRecord goal = project.GetOrCreateGoalRecord(false);
			// A project with no goal record (null) or with a None schedule is dropped unless
			// allCheckBox is checked.
			if (allCheckBox.Checked || (goal != null && goal.ProgressReviewSchedule != GoalReviewSchedule.None))
				projects.Add(project);
		}
		// GroupByResultArea reorders the list in place, so its return value is not needed here.
		GroupByResultArea(projects);

		// BeginUpdate and EndUpdate in try/finally batch all item changes into one repaint, and
		// the list is unlocked even if a project property throws.
		projectList.BeginUpdate();
		try
		{
			projectList.Items.Clear();
			foreach (ProjectEntity project in projects)
			{
				// Every later step gets the project back from this Tag.
				UltraListViewItem item = projectList.Items.Add(null, project.Name);
				item.Tag = project;
				// When the name or code box is unchecked, that subitem is left empty and the
				// column stays visible.
				if (nameFilterCheckBox.Checked)
					item.SubItems["project"].Value = project.GetParentPathName(true, true);
				if (codeFilterButton.Checked)
					item.SubItems["code"].Value = project.ProjectType.ToString();
				item.SubItems["catalog"].Value = project.ResultAreaName;
			}
			// Activating the first item gives RefreshChart a window starting at index 0. With an
			// empty list, no item is activated.
			if (projectList.Items.Count > 0)
				projectList.ActiveItem = projectList.Items[0];
		}
		finally
		{
			projectList.EndUpdate(true);
		}
		// The chart is redrawn only after EndUpdate, so it reads the finished list.
		RefreshChart();
	}
		
	public static ArrayList GroupByResultArea(ArrayList projectReferences)
	{
		// Groups projects by result area name and sorts the groups by name. Within a group, the
		// original order is kept. The passed list is cleared and refilled in place, and the same
		// instance is returned. A null ResultAreaName makes the Hashtable indexer throw
		// ArgumentNullException.
		Hashtable catLookup = new Hashtable();
		
		System.Collections.ArrayList headerArray = new ArrayList();
					
		foreach (ProjectEntity pr in projectReferences)
		{
			string catName = pr.ResultAreaName;
			
			// A missing key returns null from the Hashtable, which marks the first project of a
			// new area.
			ArrayList aList = (ArrayList) catLookup[catName];
			if (aList == null)
			{
				aList = new ArrayList();
				catLookup[catName] = aList;
				// Each name is recorded once, in order of first appearance, and sorting comes
				// later.
				headerArray.Add(catName);
			}
			
			aList.Add(pr);
		}
		
		// Only the group names are sorted, not the projects inside each group.
		headerArray.Sort();
		// Clearing happens only after every project is held in catLookup, so no project is lost.
		// For example, areas B, A, B for projects p1, p2, p3 give groups A:[p2] and B:[p1, p3],
		// and the list becomes p2, p1, p3.
		projectReferences.Clear();
		
		foreach (string str in headerArray)
		{
			projectReferences.AddRange((ArrayList) catLookup[str]);
		}
		
		return projectReferences;
	}
	
	protected void RefreshChart()
	{
		// Refreshes can arrive from events after the form is disposed or before a context is set,
		// and both cases are ignored.
		if (m_context == null || this.IsDisposed)
			return;
		
		// When this box is checked, only the active item is charted, and the multi-series path
		// below is skipped.
		if (schesduledCheckbox.Checked)
		{
			RefreshSingleItemChart();
			return;					
		}
		
		this.chart.TitleTop.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜ");
		// The label is hidden first and shown again only for an empty list or, further down, when
		// there are fewer than two days of data.
		emptyProjectListLabel.Visible = false;
		
		if (projectList.Items.Count == 0)
		{
			chart.Visible = false;
			emptyProjectListLabel.Visible = true;
		}
		else {
			chart.Visible = true;
		}
		
		// Without an active item, the window is computed as if item 0 were active.
		int selectedItemIndex = 0;
		if (projectList.ActiveItem != null)
			selectedItemIndex = projectList.ActiveItem.Index;
		
		// The chart shows a window of up to three neighbouring items around the active one. For
		// example, with active item 5 of 10 the window is 4..6, and with active item 0 it is 0..2.
		int firstIndex = System.Math.Max(0, selectedItemIndex - 1);
		int lastIndex = System.Math.Max(2, selectedItemIndex + 1);
		// Near the end of the list, the window is shifted back so it still covers three items
		// where possible. For example, with active item 9 of 10 the window is 7..9, and with 2
		// items it is 0..1.
		if (lastIndex >= projectList.Items.Count)
		{
			lastIndex = projectList.Items.Count - 1;
			firstIndex = System.Math.Max(0, lastIndex - 2);
		}
		
		// This caps the window at the list size, so a list of one item yields a single candidate
		// series.
		int nSeries = System.Math.Min(projectList.Items.Count, lastIndex - firstIndex + 1);
		ArrayList selectedRowIndexes = new ArrayList(nSeries);
		
		int nIndex;
		for (nIndex = 0; nIndex < nSeries; ++nIndex)
		{
			// The bounds check skips window positions that fall past the end of a short list.
			if (nIndex + firstIndex < projectList.Items.Count)
			{
				ProjectEntity candidate = projectList.Items[firstIndex + nIndex].Tag as ProjectEntity;
				if (candidate != null)
				{
					ProjectRecord candidateGoal = candidate.GetOrCreateGoalRecord(false);
					// Only items whose goal has a review schedule other than None become series,
					// so fewer than three lines can be drawn.
					if (candidateGoal != null && candidateGoal.ProgressReviewSchedule != GoalReviewSchedule.None)
						selectedRowIndexes.Add(nIndex + firstIndex);
				}
			}
		}
		
		// Column 0 holds the dates, followed by one int column per charted item. Each column name
		// ends with the item's list index, so the names stay distinct.
		DataTable chartData = new DataTable();
		
		DataColumn column = new DataColumn(StringDecoder.Decode("ᒮᓗᓝᓛᓢᒭᓊᓝᓎ"), typeof(DateTime));
		chartData.Columns.Add(column);
		
		foreach (int i in selectedRowIndexes)
		{
			// The loop below fills these columns by position, so their order must match
			// selectedRowIndexes.
			column = new DataColumn(StringDecoder.Decode("ᒰᓘᓊᓕ") + i.ToString(), typeof(int));
			chartData.Columns.Add(column);
		}
		
		m_refreshDate = DateTime.Today;
		m_startDate = m_refreshDate.AddDays(-30);
		
		bool bDailyTasks = this.activeOnlyCheckBox.Checked;
		{
			Hashtable allValues = new Hashtable();
			ArrayList allLists = new ArrayList();
			
			foreach (int i in selectedRowIndexes)
			{
				if (i < projectList.Items.Count)
				{
					ProjectEntity project = projectList.Items[i].Tag as ProjectEntity;
					if (project != null)
					{
						ProjectRecord goal = project.GetOrCreateGoalRecord(true);
						Hashtable table = new Hashtable();
						// Tables are added in selectedRowIndexes order, so allLists[j] lines up
						// with data column j + 1.
						allLists.Add(table);
						
						// allValues collects the union of days across all projects, while each
						// table holds one project's values keyed by day.
						goal.CollectProgressDates(bDailyTasks, m_startDate, m_refreshDate, allValues, table);
					}
				}
			}
			
			// make a result
			
			ArrayList sortedDays = new ArrayList(allValues.Keys);
			
			// Sorting the DateTime keys puts the rows in time order, because Hashtable key order
			// is not defined.
			sortedDays.Sort();
			
			// A line needs at least two distinct days. With none or one, the empty label is shown
			// instead of the chart.
			if (selectedRowIndexes.Count > 0 && sortedDays.Count > 1)
			{
				// The date range shrinks to the first and last day that actually has data, and
				// UpdateTickmarks reads these fields.
				m_startDate = (DateTime) sortedDays[0];
				m_refreshDate = (DateTime) sortedDays[sortedDays.Count - 1];

				int selectedRowCount = selectedRowIndexes.Count;
				
				foreach (DateTime day in sortedDays)
				{
					DataRow row = chartData.NewRow();
					
					// Only the date part is stored in the row.
					row[0] = day.Date;
					for (var j = 0; j < selectedRowCount; ++j)
					{
						// A day with no recorded value for a project is plotted at 5, the middle
						// of the 0..10 Y range set in InitializeComponent.
						row[j + 1] = 5;
						// allLists can be shorter than the selected rows when an item's Tag is not
						// a ProjectEntity, so later series keep the default value.
						if (j < allLists.Count)
						{
							Hashtable list = (Hashtable) allLists[j];
							
							object value = list[day];
							if (value != null)
								row[j + 1] = (int) (byte) value;
						}
					}
					
					chartData.Rows.Add(row);
				}
				
				chart.ChartType = ChartType.LineChart;
				
				// rebind the chart
				chart.Data.ResetDataSource();
				chart.Data.ResetDataFilter();
				chart.DataSource = null;
				
				chart.DataSource = chartData;
				// Swapping rows and columns makes each project column a series, with column 0 (the
				// dates) supplying the labels.
				chart.Data.SwapRowsAndColumns = true;
				chart.Data.RowLabelsColumn = 0;
				
				// The X scroll scale lets the user zoom. Zooming raises Scaling, and its handler
				// recomputes the tickmarks.
				chart.Axis.X.ScrollScale.Visible = true;
				
				chart.DataBind();
				chart.Data.DataBind();
				
				// Series take palette colours in column order, matching the ordinal used below to
				// colour the list items.
				chart.ColorModel.CustomPalette = SeriesPalette;
				chart.ColorModel.ModelStyle = ColorModels.CustomSkin;
				
				// The ordinal counts only charted items, so the first charted item gets palette
				// colour 0 even when the window starts further down the list.
				int unselectedSeriesOrinal = 0;

				// give the series a color to bind it to the table view
				foreach (int i in selectedRowIndexes)
				{
					if (i < projectList.Items.Count)
					{
						UltraListViewItem item = projectList.Items[i];
						// The list item gets the same palette colour as its chart line, which
						// links the table to the chart.
						item.Appearance.ForeColor = GetPaletteColor(unselectedSeriesOrinal);
						item.Appearance.FontData.Bold = DefaultableBoolean.True;
						
						++unselectedSeriesOrinal;
					}
				}
				
				// The X labels follow the current culture's short date pattern.
				string pattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				
				// Four-digit years are shortened to two to keep the axis labels narrow.
				pattern = pattern.Replace("yyyy", "yy");
				
				chart.Axis.X.Labels.ItemFormatString = string.Format("xxx{0}xx", pattern);
				
				chart.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.ItemValue;
				chart.Axis.Y.Labels.ItemFormatString = "xxx<VALUE_3:0>xx";
				
				// Tickmarks are set last, after the date fields hold the narrowed range.
				UpdateTickmarks();
			}
			else
			{
				chart.Visible = false;
				emptyProjectListLabel.Visible = true;
			}
		}
	}

	protected void UpdateTickmarks()
	{
		//using the current scroll scale, reset the tickmarks
		var timespan = m_refreshDate - m_startDate;
		// The visible span is the data range multiplied by the scroll scale, so zooming changes
		// the tick spacing. For example, 200 days at scale 0.5 gives 100, which means ticks every
		// 2 weeks.
		double nDays = timespan.TotalDays * chart.Axis.X.ScrollScale.Scale;
		// The thresholds are checked from widest to narrowest, so the first match wins. For
		// example, a 30-day range at scale 1 falls through to weekly ticks, and 400 days gives
		// ticks every 2 months.
		if (nDays > 720)
		{
			chart.Axis.X.TickmarkIntervalType = AxisIntervalType.Months;
			chart.Axis.X.TickmarkInterval = 4;
		}
		else if (nDays > 360)
		{
			chart.Axis.X.TickmarkIntervalType = AxisIntervalType.Months;
			chart.Axis.X.TickmarkInterval = 2;
		}
		else if (nDays > 160)
		{
			chart.Axis.X.TickmarkIntervalType = AxisIntervalType.Months;
			chart.Axis.X.TickmarkInterval = 1;
		}
		else if (nDays > 120)
		{
			chart.Axis.X.TickmarkIntervalType = AxisIntervalType.Weeks;
			chart.Axis.X.TickmarkInterval = 3;
		}
		else if (nDays > 80)
		{
			chart.Axis.X.TickmarkIntervalType = AxisIntervalType.Weeks;
			chart.Axis.X.TickmarkInterval = 2;
		}
		else
		{
			chart.Axis.X.TickmarkIntervalType = AxisIntervalType.Weeks;
			chart.Axis.X.TickmarkInterval = 1;
		}
	}

	/// <summary>
	/// Draws a single series for the active list item, using the same table layout, binding and
	/// colour steps as RefreshChart.
	/// </summary>
	protected void RefreshSingleItemChart()
	{
		emptyProjectListLabel.Visible = false;
		
		if (projectList.Items.Count == 0)
		{
			chart.Visible = false;
			emptyProjectListLabel.Visible = true;
		}
		else {
			chart.Visible = true;
		}
		
		int selectedItemIndex = 0;
		if (projectList.ActiveItem != null)
		{
			selectedItemIndex = projectList.ActiveItem.Index;
		}
		else
		{
			// With no active item there is nothing to chart, so the empty label is shown.
			chart.Visible = false;
			emptyProjectListLabel.Visible = true;
			return;
		}

		// The table has only two columns: the dates and the active item's values.
		DataTable chartData = new DataTable();
		
		DataColumn column = new DataColumn(StringDecoder.Decode("ᒮᓗᓝᓛᓢᒭᓊᓝᓎ"), typeof(DateTime));
		chartData.Columns.Add(column);
		
		column = new DataColumn(StringDecoder.Decode("ᒰᓘᓊᓕᒼᓌᓘᓛᓎ"), typeof(int));
		chartData.Columns.Add(column);
		
		m_refreshDate = DateTime.Today;
		m_startDate = m_refreshDate.AddDays(-30);

		bool useCompletedTasks = this.activeOnlyCheckBox.Checked;
		
		Hashtable allValues = new Hashtable();
		ArrayList allLists = new ArrayList();
		
		bool bSelectedProjectInList = false;
		
		// Only ActiveItem is read, so the active item is charted whatever else is selected.
		ProjectEntity selectedPR = projectList.Items[selectedItemIndex].Tag as ProjectEntity;
		if (selectedPR != null)
		{
			this.chart.TitleTop.Text = string.Format(StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜᒣᒉᓤᒙᓦ"), selectedPR.Name);
			
			ProjectRecord goal = selectedPR.GetOrCreateGoalRecord(true);
			
			// A goal without a review schedule is not charted, and the else branch then shows the
			// empty label.
			if (goal.ProgressReviewSchedule != GoalReviewSchedule.None)
			{
				bSelectedProjectInList = true;
				
				Hashtable table = new Hashtable();
				allLists.Add(table);
				
				goal.CollectProgressDates(useCompletedTasks, m_startDate, m_refreshDate, allValues, table);
				
				//allValues contains the entire union of all key sets...
			}
		}
		
		ArrayList sortedDays = new ArrayList(allValues.Keys);
		
		sortedDays.Sort();
		
		// As in the multi-series path, fewer than two days gives no line, and the chart is hidden.
		if (bSelectedProjectInList && sortedDays.Count > 1)
		{
			//regenrate the values
			m_startDate = (DateTime) sortedDays[0];
			m_refreshDate = (DateTime) sortedDays[sortedDays.Count - 1];

			foreach (DateTime day in sortedDays)
			{
				DataRow row = chartData.NewRow();
				
				// Unlike RefreshChart, the full DateTime is stored, and the X label format below
				// includes hours and minutes.
				row[0] = day;
				row[1] = 5;
				// allLists always holds exactly one table here, because bSelectedProjectInList is
				// set only after adding it.
				Hashtable list = (Hashtable) allLists[0];
				
				object value = list[day];
				if (value != null)
					row[1] = (int) (byte) value;
				
				chartData.Rows.Add(row);
			}
			
			chart.ChartType = ChartType.LineChart;
			
			// rebind the chart
			chart.DataSource = null;
			
			chart.DataSource = chartData;
			chart.Data.SwapRowsAndColumns = true;
			chart.Data.RowLabelsColumn = 0;
			
			chart.Axis.X.ScrollScale.Visible = true;
			
			chart.DataBind();
			chart.Data.DataBind();
			
			chart.ColorModel.CustomPalette = SeriesPalette;
			chart.ColorModel.ModelStyle = ColorModels.CustomSkin;
			
			// The active item always takes palette colour 0, the colour of the single series.
			int dwPos = selectedItemIndex;
			
			if (dwPos < projectList.Items.Count)
			{
				UltraListViewItem item = projectList.Items[dwPos];
				item.Appearance.ForeColor = GetPaletteColor(0);
				item.Appearance.FontData.Bold = DefaultableBoolean.True;
			}
			
			chart.Axis.X.Labels.ItemFormatString = "xxx<ω\r\nHH:mm>xx";
			chart.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.ItemValue;
			chart.Axis.Y.Labels.ItemFormatString = "xxx<VALUE_3:0>xx";

			UpdateTickmarks();
		}
		else
		{
			chart.Visible = false;
			emptyProjectListLabel.Visible = true;
		}
	}

	/// <summary>
	/// GetPaletteColor
	/// </summary>
	protected Color GetPaletteColor(int nIndex)
	{
		// Indexes outside the seven palette entries fall back to black.
		if (nIndex >= 0 && nIndex < SeriesPalette.Length)
			return SeriesPalette[nIndex];
		
		return Color.Black;
	}

	protected override void OnClosed(EventArgs e)
	{
		base.OnClosed(e);
		
		// Preferences are written only when a context exists. Closing before one is assigned saves
		// nothing.
		if (m_context != null)
		{
			// save prefs
			DocumentModel context = m_context;
			
			// These six writes mirror the six reads in the constructor, property for property.
			context.MasterContext.Preferences.ShowTaskTracker2NameFilter = nameFilterCheckBox.Checked;
			context.MasterContext.Preferences.ShowTaskTracker2CodeFilter = codeFilterButton.Checked;
			context.MasterContext.Preferences.ShowTaskTracker2ScheduledTasks = schesduledCheckbox.Checked;
			context.MasterContext.Preferences.ShowTaskTracker2ActiveOnly = completeCheckBox.Checked;
			context.MasterContext.Preferences.ShowTaskTracker2AllTasks = allCheckBox.Checked;
			context.MasterContext.Preferences.ShowTaskTracker2MyActiveOnly = activeOnlyCheckBox.Checked;
		}
	}

	/// <summary>
	/// OpenProjectEditor
	/// </summary>
	protected void OpenProjectEditor(UltraListViewItem item)
	{
		if (item != null && item.Tag != null)
		{
			ProjectEntity pr = item.Tag as ProjectEntity;
			
			if (pr != null)
			{
				// The result is cast with as, so any other form type gives null, and
				// TypedInformationForm is then skipped.
				GoalMainForm form = ViewFactory.OpenInformationForm(m_context, 80, pr.ProjectId, typeof(GoalMainForm), false) as GoalMainForm;
				
				if (form != null)
				{
					form.TypedInformationForm();
				}
			}//if
		}//if
	}//OpenProjectEditor

	/// <summary>
	/// Creates and lays out the controls and wires their handlers. The Print button calls
	/// ExportChart_Click, the Hide Filter button calls ProjectNameFilter_Clicked, and exportButton
	/// calls HideNameFilterButton_Clicked. The Y axis uses a custom range with a maximum of 10.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
		Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
		Infragistics.UltraChart.Resources.Appearance.LineChartAppearance lineChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.LineChartAppearance();
		Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn NAME = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("project");
		Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn CODE = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("code");
		Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn FOLDER = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("catalog");
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressChartForm));
		this.panel2 = new System.Windows.Forms.Panel();
		this.codeFilterButton = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.ExportProjects = new Infragistics.Win.Misc.UltraButton();
		this.ProjectNameFilter = new Infragistics.Win.Misc.UltraButton();
		this.schesduledCheckbox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.exportButton = new Infragistics.Win.Misc.UltraButton();
		this.CloseButton = new Infragistics.Win.Misc.UltraButton();
		this.hideNameFilterButton = new Infragistics.Win.Misc.UltraButton();
		this.panel3 = new System.Windows.Forms.Panel();
		this.nameFilterCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.allCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.activeOnlyCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.filterButton = new Infragistics.Win.Misc.UltraButton();
		this.chart = new Infragistics.Win.UltraWinChart.UltraChart();
		this.projectList = new Infragistics.Win.UltraWinListView.UltraListView();
		this.m_smallIcons = new System.Windows.Forms.ImageList(this.components);
		this.emptyProjectListLabel = new System.Windows.Forms.Label();
		this.completeCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.panel2.SuspendLayout();
		this.panel3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.projectList)).BeginInit();
		this.SuspendLayout();
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this.codeFilterButton);
		this.panel2.Controls.Add(this.ExportProjects);
		this.panel2.Controls.Add(this.ProjectNameFilter);
		this.panel2.Controls.Add(this.schesduledCheckbox);
		this.panel2.Controls.Add(this.exportButton);
		this.panel2.Controls.Add(this.panel3);
		this.panel2.Controls.Add(this.CloseButton);
		this.panel2.Controls.Add(this.hideNameFilterButton);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel2.Location = new System.Drawing.Point(0, 0);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(840, 563);
		this.panel2.TabIndex = 0;
		// 
		// codeFilterButton
		// 
		this.codeFilterButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.codeFilterButton.Location = new System.Drawing.Point(248, 536);
		this.codeFilterButton.Name = "codeFilterButton";
		this.codeFilterButton.Size = new System.Drawing.Size(160, 20);
		this.codeFilterButton.TabIndex = 2;
		this.codeFilterButton.Text = "Show C&ode Filter";
		this.codeFilterButton.UseMnemonics = true;
		this.codeFilterButton.CheckedChanged += new System.EventHandler(this.codeFilterButton_Changed);
		// 
		// ExportProjects
		// 
		this.ExportProjects.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.ExportProjects.Location = new System.Drawing.Point(496, 536);
		this.ExportProjects.Name = "ExportProjects";
		this.ExportProjects.TabIndex = 4;
		this.ExportProjects.Text = "E&xport ...";
		this.ExportProjects.Click += new System.EventHandler(this.ExportProjects_Click);
		// 
		// ProjectNameFilter
		// 
		this.ProjectNameFilter.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.ProjectNameFilter.Location = new System.Drawing.Point(672, 536);
		this.ProjectNameFilter.Name = "ProjectNameFilter";
		this.ProjectNameFilter.TabIndex = 6;
		this.ProjectNameFilter.Text = "&Print...";
		this.ProjectNameFilter.Click += new System.EventHandler(this.ExportChart_Click);
		// 
		// schesduledCheckbox
		// 
		this.schesduledCheckbox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.schesduledCheckbox.Checked = true;
		this.schesduledCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.schesduledCheckbox.Location = new System.Drawing.Point(8, 536);
		this.schesduledCheckbox.Name = "schesduledCheckbox";
		this.schesduledCheckbox.Size = new System.Drawing.Size(232, 20);
		this.schesduledCheckbox.TabIndex = 1;
		this.schesduledCheckbox.Text = "Show Smoot&hed Only";
		this.schesduledCheckbox.UseMnemonics = true;
		this.schesduledCheckbox.CheckedChanged += new System.EventHandler(this.scheduleCheckbox_CheckedChanged);
		// 
		// exportButton
		// 
		this.exportButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.exportButton.Location = new System.Drawing.Point(760, 536);
		this.exportButton.Name = "exportButton";
		this.exportButton.TabIndex = 7;
		this.exportButton.Text = "E&xport ...";
		this.exportButton.Click += new System.EventHandler(this.HideNameFilterButton_Clicked);
		// 
		// CloseButton
		// 
		this.CloseButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.CloseButton.Location = new System.Drawing.Point(584, 536);
		this.CloseButton.Name = "CloseButton";
		this.CloseButton.TabIndex = 5;
		this.CloseButton.Text = "&Close";
		this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
		// 
		// hideNameFilterButton
		// 
		this.hideNameFilterButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.hideNameFilterButton.Location = new System.Drawing.Point(408, 536);
		this.hideNameFilterButton.Name = "hideNameFilterButton";
		this.hideNameFilterButton.TabIndex = 3;
		this.hideNameFilterButton.Text = "&Hide Filter";
		this.hideNameFilterButton.Click += new System.EventHandler(this.ProjectNameFilter_Clicked);
		// 
		// panel3
		// 
		this.panel3.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
																	| System.Windows.Forms.AnchorStyles.Left)
																	| System.Windows.Forms.AnchorStyles.Right);
		this.panel3.Controls.Add(this.nameFilterCheckBox);
		this.panel3.Controls.Add(this.allCheckBox);
		this.panel3.Controls.Add(this.activeOnlyCheckBox);
		this.panel3.Controls.Add(this.filterButton);
		this.panel3.Controls.Add(this.chart);
		this.panel3.Controls.Add(this.projectList);
		this.panel3.Controls.Add(this.emptyProjectListLabel);
		this.panel3.Controls.Add(this.completeCheckBox);
		this.panel3.Location = new System.Drawing.Point(0, 0);
		this.panel3.Name = "panel3";
		this.panel3.Size = new System.Drawing.Size(840, 528);
		this.panel3.TabIndex = 0;
		// 
		// nameFilterCheckBox
		// 
		this.nameFilterCheckBox.Checked = true;
		this.nameFilterCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.nameFilterCheckBox.Location = new System.Drawing.Point(368, 184);
		this.nameFilterCheckBox.Name = "nameFilterCheckBox";
		this.nameFilterCheckBox.TabIndex = 3;
		this.nameFilterCheckBox.Text = "Show Na&me Filter";
		this.nameFilterCheckBox.UseMnemonics = true;
		this.nameFilterCheckBox.CheckedChanged += new System.EventHandler(this.nameFilterCheckBox_Changed);
		// 
		// allCheckBox
		// 
		this.allCheckBox.Location = new System.Drawing.Point(168, 184);
		this.allCheckBox.Name = "allCheckBox";
		this.allCheckBox.Size = new System.Drawing.Size(192, 20);
		this.allCheckBox.TabIndex = 2;
		this.allCheckBox.Text = "Show &All Projects";
		this.allCheckBox.UseMnemonics = true;
		this.allCheckBox.CheckedChanged += new System.EventHandler(this.allCheckBox_CheckedChanged);
		// 
		// activeOnlyCheckBox
		// 
		this.activeOnlyCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.activeOnlyCheckBox.Location = new System.Drawing.Point(712, 184);
		this.activeOnlyCheckBox.Name = "activeOnlyCheckBox";
		this.activeOnlyCheckBox.TabIndex = 5;
		this.activeOnlyCheckBox.Text = "Show M&y Projects";
		this.activeOnlyCheckBox.UseMnemonics = true;
		this.activeOnlyCheckBox.CheckedChanged += new System.EventHandler(this.MyActiveOnly_CheckedChanged);
		// 
		// filterButton
		// 
		this.filterButton.Location = new System.Drawing.Point(16, 184);
		this.filterButton.Name = "filterButton";
		this.filterButton.Size = new System.Drawing.Size(144, 23);
		this.filterButton.TabIndex = 1;
		this.filterButton.Text = "C&lear Filter";
		this.filterButton.Click += new System.EventHandler(this.filterButton_Click);
		// 
		// chart
		// 
		this.chart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
		this.chart.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
																   | System.Windows.Forms.AnchorStyles.Left)
																   | System.Windows.Forms.AnchorStyles.Right;
		this.chart.Axis.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(248)), ((byte)(220)));
		paintElement1.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
		paintElement1.Fill = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(248)), ((byte)(220)));
		this.chart.Axis.PE = paintElement1;
		this.chart.Axis.X.Labels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
		this.chart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
		this.chart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
		this.chart.Axis.X.Labels.SeriesLabels.FormatString = "";
		this.chart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
		this.chart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
		this.chart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.X.LineThickness = 1;
		this.chart.Axis.X.TickmarkInterval = 1;
		this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
		this.chart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
		this.chart.Axis.X2.Labels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
		this.chart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
		this.chart.Axis.X2.Labels.SeriesLabels.FormatString = "";
		this.chart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
		this.chart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.X2.Labels.Visible = false;
		this.chart.Axis.X2.LineThickness = 1;
		this.chart.Axis.X2.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Months;
		this.chart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
		this.chart.Axis.Y.Labels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
		this.chart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
		this.chart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
		this.chart.Axis.Y.Labels.SeriesLabels.FormatString = "";
		this.chart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
		this.chart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
		this.chart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.Y.LineThickness = 1;
		this.chart.Axis.Y.RangeMax = 10;
		this.chart.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
		this.chart.Axis.Y.TickmarkInterval = 1;
		this.chart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
		this.chart.Axis.Y2.Labels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
		this.chart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
		this.chart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
		this.chart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
		this.chart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
		this.chart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
		this.chart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.Y2.Labels.Visible = false;
		this.chart.Axis.Y2.LineThickness = 1;
		this.chart.Axis.Y2.TickmarkInterval = 40;
		this.chart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
		this.chart.Axis.Z.Labels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
		this.chart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
		this.chart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
		this.chart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
		this.chart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
		this.chart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.Z.Labels.Visible = false;
		this.chart.Axis.Z.LineThickness = 1;
		this.chart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
		this.chart.Axis.Z2.Labels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
		this.chart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
		this.chart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
		this.chart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
		this.chart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
		this.chart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
		this.chart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
		this.chart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
		this.chart.Axis.Z2.Labels.Visible = false;
		this.chart.Axis.Z2.LineThickness = 1;
		this.chart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
		this.chart.ColorModel.AlphaLevel = 150;
		this.chart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
		this.chart.Effects.Effects.Add(gradientEffect1);
		lineChartAppearance1.TreatDateTimeAsString = false;
		this.chart.LineChart = lineChartAppearance1;
		this.chart.Location = new System.Drawing.Point(8, 216);
		this.chart.Name = "chart";
		this.chart.Size = new System.Drawing.Size(824, 304);
		this.chart.TabIndex = 1;
		this.chart.TitleBottom.Visible = false;
		this.chart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
		this.chart.TitleTop.Text = "Tasks";
		this.chart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
		this.chart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
		this.chart.VisibleChanged += new System.EventHandler(this.chart_VisibleChanged);
		this.chart.Scaling += new Infragistics.UltraChart.Shared.Events.ChartScrollScaleEventHandler(this.chart_Scaling);
		// 
		// projectList
		// 
		this.projectList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
																		  | System.Windows.Forms.AnchorStyles.Right);
		this.projectList.Location = new System.Drawing.Point(8, 8);
		this.projectList.MainColumn.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
		this.projectList.MainColumn.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
		this.projectList.MainColumn.DataType = typeof(string);
		this.projectList.MainColumn.Key = "name";
		this.projectList.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
		this.projectList.MainColumn.Text = "Name";
		this.projectList.MainColumn.VisiblePositionInDetailsView = 0;
		this.projectList.MainColumn.Width = 750;
		this.projectList.Name = "projectList";
		CODE.DataType = typeof(string);
		CODE.Key = "code";
		CODE.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
		CODE.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
		CODE.VisiblePositionInDetailsView = 3;

		NAME.DataType = typeof(string);
		NAME.Key = "project";
		NAME.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
		NAME.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
		NAME.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
		NAME.VisiblePositionInDetailsView = 2;
		FOLDER.Key = "catalog";
		FOLDER.Text = "Results Area";
		FOLDER.VisiblePositionInDetailsView = 1;
		FOLDER.Width = 150;
		this.projectList.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
																													   NAME,
																													   CODE,
																													   FOLDER});
		this.projectList.Size = new System.Drawing.Size(824, 168);
		this.projectList.TabIndex = 0;
		this.projectList.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
		this.projectList.ViewSettingsDetails.AllowColumnMoving = false;
		this.projectList.ViewSettingsDetails.AllowColumnSorting = false;
		this.projectList.ViewSettingsDetails.ColumnsShowSortIndicators = false;
		this.projectList.ViewSettingsDetails.FullRowSelect = true;
		this.projectList.ViewSettingsDetails.ImageList = this.m_smallIcons;
		this.projectList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProjectList_KeyDown);
		this.projectList.ItemActivated += new Infragistics.Win.UltraWinListView.ItemActivatedEventHandler(this.ItemActivated);
		this.projectList.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.ProjectListDoubleClick);
		// 
		// m_smallIcons
		// 
		this.m_smallIcons.ImageSize = new System.Drawing.Size(16, 16);
		this.m_smallIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_smallIcons.ImageStream")));
		this.m_smallIcons.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// emptyProjectListLabel
		// 
		this.emptyProjectListLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
																				   | System.Windows.Forms.AnchorStyles.Left)
																				   | System.Windows.Forms.AnchorStyles.Right;
		this.emptyProjectListLabel.Font = new System.Drawing.Font("Sego UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.emptyProjectListLabel.Location = new System.Drawing.Point(8, 216);
		this.emptyProjectListLabel.Name = "emptyProjectListLabel";
		this.emptyProjectListLabel.Size = new System.Drawing.Size(824, 304);
		this.emptyProjectListLabel.TabIndex = 6;
		this.emptyProjectListLabel.Text = "No Projects with checked Task Tracking";
		this.emptyProjectListLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.emptyProjectListLabel.Visible = false;
		// 
		// completeCheckBox
		// 
		this.completeCheckBox.Checked = true;
		this.completeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.completeCheckBox.Location = new System.Drawing.Point(504, 184);
		this.completeCheckBox.Name = "completeCheckBox";
		this.completeCheckBox.Size = new System.Drawing.Size(136, 20);
		this.completeCheckBox.TabIndex = 4;
		this.completeCheckBox.Text = "Show C&omplete";
		this.completeCheckBox.UseMnemonics = true;
		this.completeCheckBox.CheckedChanged += new System.EventHandler(this.completeCheckBox_CheckedChanged);
		// 
		// TaskTracker2Form
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(840, 563);
		this.Controls.Add(this.panel2);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("Icon")));
		this.MinimumSize = new System.Drawing.Size(848, 600);
		this.Name = "TaskTracker2Form";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Task Tracker Analysis";
		this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		this.panel2.ResumeLayout(false);
		this.panel3.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.projectList)).EndInit();
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Runs when the user activates a list item, so the chart window moves with the active item.
	/// </summary>
	void ItemActivated(object sender, ItemActivatedEventArgs e)
	{
		// BeginUpdate is paired with EndUpdate in the finally block, so the list repaints even if
		// RefreshChart throws.
		projectList.BeginUpdate();

		try
		{
			// Every item's colour and bold font is cleared first, because RefreshChart only
			// recolours the items it charts.
			foreach (UltraListViewItem item in projectList.Items)
			{
				// reset the appearance of the items we used as headers
				// restore the forecolor
				item.Appearance.ResetForeColor();
				// restore the font 
				item.Appearance.ResetFontData();
			}

			RefreshChart();
		}
		finally
		{
			projectList.EndUpdate(true);
			// Refresh after EndUpdate makes the reset and new colours paint right away.
			projectList.Refresh();
		}
	}

	void completeCheckBox_CheckedChanged(object o, System.EventArgs e)
	{
		// m_processEvents suppresses refreshes while checkbox states are being set
		// programmatically.
		if (m_processEvents)
			RefreshProjectList();
	}

	/// <summary>
	/// The list is rebuilt because this box decides whether goals without a schedule are listed.
	/// </summary>
	void allCheckBox_CheckedChanged(object o, System.EventArgs e)
	{
		if (m_processEvents)
			RefreshProjectList();
	}

	/// <summary>
	/// scheduleCheckbox_CheckedChanged
	/// </summary>
	void scheduleCheckbox_CheckedChanged(object o, System.EventArgs e)
	{
		if (m_processEvents)
			RefreshProjectList();

		// This runs whether or not events are being processed, so the print button stays in step
		// with the checkbox during setup.
		this.ProjectNameFilter.Enabled = schesduledCheckbox.Checked;
	}

	/// <summary>
	/// Only the chart is redrawn, because this box changes what CollectProgressDates gathers, not
	/// which items are listed.
	/// </summary>
	void MyActiveOnly_CheckedChanged(object o, System.EventArgs e)
	{
		if (m_processEvents)
			RefreshChart();
	}

	/// <summary>
	/// CloseButton_Click
	/// </summary>
	void CloseButton_Click(object o, System.EventArgs e)
	{
		this.Close();
	}

	/// <summary>
	/// ExportChart
	/// </summary>
	void ExportChart_Click(object o, System.EventArgs e)
	{
		// Printing runs only if both the page setup and print dialogs return OK. Any exception
		// along the way is shown in a message box.
		try
		{
			// The using block disposes the chart's PrintDocument once printing is done.
			using (System.Drawing.Printing.PrintDocument doc = chart.PrintDocument)
			{
				using (System.Windows.Forms.PageSetupDialog setup = new PageSetupDialog())
				{
					setup.Document = doc;

					if (AppInfo.ShowDialog(setup, null) == System.Windows.Forms.DialogResult.OK)
					{
						using (System.Windows.Forms.PrintDialog printDialog = new PrintDialog())
						{
							printDialog.Document = doc;

							if (AppInfo.ShowDialog(printDialog, null) == System.Windows.Forms.DialogResult.OK)
							{
								// Scroll bars are hidden so they don't print. Their previous
								// visibility is restored in the finally block even if printing
								// fails.
								bool bScrollVisible = chart.Axis.X.ScrollScale.Visible;
								bool bVScrollVisible = chart.Axis.Y.ScrollScale.Visible;

								chart.Axis.X.ScrollScale.Visible = false;
								chart.Axis.Y.ScrollScale.Visible = false;

								try
								{
									chart.PrintChart(printDialog.PrinterSettings, doc.DefaultPageSettings);
								}
								finally
								{
									chart.Axis.X.ScrollScale.Visible = bScrollVisible;
									chart.Axis.Y.ScrollScale.Visible = bVScrollVisible;
								}
							}
						}
					}
				}
			}
		}
		catch (System.Exception exp)
		{
			AppInfo.ShowMessage(exp.Message, "Exception while printing");
		}
	}

	/// <summary>
	/// chart_VisibleChanged
	/// </summary>
	void chart_VisibleChanged(object o, System.EventArgs e)
	{
		// Printing is disabled while the chart is hidden, because there is nothing to print.
		if (!chart.Visible)
		{
			this.ProjectNameFilter.Enabled = false;
			return;
		}

		// When the chart becomes visible, printing follows the single-item check box again.
		this.ProjectNameFilter.Enabled = schesduledCheckbox.Checked;
	}//chart_VisibleChanged

	void chart_Scaling(object sender, ChartScrollScaleEventArgs e)
	{
		// Raised when the user zooms the X scroll scale, so the tick spacing is recomputed from
		// the new scale.
		UpdateTickmarks();
	}//chart_Scaling
	
	
	void ProjectListDoubleClick(object o, ItemDoubleClickEventArgs e)
	{
		// A double-click opens the editor for the clicked item only.
		this.OpenProjectEditor(e.Item);
	}
			
	/// <summary>
	/// ExportProjects_Click
	/// </summary>
	void ExportProjects_Click(object sender, System.EventArgs e)
	{
		// These are the same criteria as RefreshProjectList, but with the Equals false filter
		// always on, so the check boxes do not affect the reward list.
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), Dalriza.Record.RecordFilterOperator.NotEquals, 0);
		criteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), Dalriza.Record.RecordFilterOperator.Equals, false);
		criteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);

		// The query result goes straight to the RewardListForm, and the using block disposes the
		// form after the modal dialog closes.
		using (RewardListForm form = new RewardListForm(m_context.MasterContext.SelectProjectReferences(criteria)))
		{
			AppInfo.ShowDialog(form, null);
		}//using
	}//ExportProjects_Click

	/// <summary>
	/// ProjectNameFilter_Clicked
	/// </summary>
	void ProjectNameFilter_Clicked(object sender, System.EventArgs e)
	{
		// The dialog defaults to the last seven days, ending today.
		DateRangeDialog form = new DateRangeDialog(m_context,
		                                                       DateTime.Today.AddDays(-7), DateTime.Today);
		
		using (form)
		{
			AppInfo.ShowDialog(form, null);
		}
	}//ProjectNameFilter_Clicked

	/// <summary>
	/// HideNameFilterButton_Clicked
	/// </summary>
	void HideNameFilterButton_Clicked(object sender, System.EventArgs e)
	{
		// The user's Yes or No answer is kept and read below, when the filters are chosen.
		DialogResult result = AppInfo.ShowMessage(StringDecoder.Decode("ᓀᓘᓞᓕᓍᒉᓢᓘᓞᒉᓕᓒᓔᓎᒉᓝᓘᒉᓒᓗᓌᓕᓞᓍᓎᒉᓠᓒᓗᓜᒉᓏᓛᓘᓖᒉᓌᓘᓖᓙᓕᓎᓝᓎᓍᒉᓐᓘᓊᓕᓜᒨ"), StringDecoder.Decode("ᒲᓗᓌᓕᓞᓍᓎᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍᒉᒰᓘᓊᓕᓜ"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), Dalriza.Record.RecordFilterOperator.NotEquals, 0);
		// Answering No adds the second filter and narrows the report, while Yes leaves it out and
		// includes those projects.
		if (result == DialogResult.No)
			criteria.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), Dalriza.Record.RecordFilterOperator.Equals, false);
		criteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);

		// Every project that matches the criteria is reported, not only the ones shown in the
		// list.
		ArrayList projects = m_context.MasterContext.SelectProjectReferences(criteria);
		StringBuilder exportableText = new StringBuilder();

		foreach (ProjectEntity project in projects)
		{
			// Projects without a goal record add nothing to the report.
			ProjectRecord goal = project.GetOrCreateGoalRecord(false);
			if (goal != null)
				goal.AppendProgressReport(exportableText);
		}

		// An empty report still opens the dialog, showing a placeholder line.
		if (exportableText.Length == 0)
			exportableText.Append("No projects selected for export.");
		
		
		// The dialog gets a fixed title and the report text, and it is disposed after it closes.
		using (ProgressReportDialog xdlg = new ProgressReportDialog())
		{
			xdlg.Text = "Export by Folder";
			xdlg.SetTextContent(exportableText.ToString());
			AppInfo.ShowDialog(xdlg, null);
		}
	}//HideNameFilterButton_Clicked
	
	
	void nameFilterCheckBox_Changed(object sender, System.EventArgs e)
	{
		// Subitem columns are filled only while the list is built, so toggling this box rebuilds
		// the whole list.
		if (m_processEvents)
			RefreshProjectList();
	}//nameFilterCheckBox_Changed
	
	/// <summary>
	/// filterButton_Click
	/// </summary>
	void filterButton_Click(object sender, System.EventArgs e)
	{
		// The document's views are refreshed before redrawing, so the chart reads the updated data.
		m_context.UpdateDocumentViews(null, DocumentChangeLevel.Model);
		
		RefreshChart();
	}//filterButton_Click
	
	/// <summary>
	/// ProjectList_KeyDown
	/// </summary>
	void ProjectList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Only Return is handled here. Other keys pass through to the list unchanged.
		if ((e.KeyCode == Keys.Return))
		{
			// Marking the key as handled keeps Return from reaching the form.
			e.Handled = true;
			
			if (projectList.SelectedItems.Count > 0)
			{
				// Every selected item opens its own editor.
				foreach (UltraListViewItem item in projectList.SelectedItems)
				{
					this.OpenProjectEditor(item);
				}
			}//if
		}//if
	}//ProjectList_KeyDown
	
	/// <summary>
	/// codeFilterButton_Changed
	/// </summary>
	void codeFilterButton_Changed(object sender, System.EventArgs e)
	{
		// Same rebuild as the name box, for the code column.
		if (m_processEvents)
			RefreshProjectList();
	}//codeFilterButton_Changed
	
}
