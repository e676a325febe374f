/*
 * Walks through project goals that still have open rewards, one goal at a time, and lets the user
 * mark selected rewards as awarded. The constructor builds the goal list once. currentIndex then
 * picks the goal that RefreshView shows, and the Previous and Next handlers change the index
 * before refreshing. LoadRewards reads the goal's rewards through a filter and sort, and tags each
 * list row with its reward so the award handler can update it. Moving past the last goal closes
 * the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Resources;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinEditors;
using Dalriza.Record;

/// <summary>
/// Steps one goal at a time through the projects that still have open rewards, with Next and
/// Previous moving the current index.
/// </summary>
public class RewardListForm : Form
{
	private System.Windows.Forms.Label detailsLabel;
	private Label titleLabel;
	private TextBox titleTextBox;
	private MultilineTextEditor definitionEditor;
	private Infragistics.Win.UltraWinListView.UltraListView rewardListView;
	private UltraButton awardButton;
	private UltraButton previousButton;
	private UltraButton nextButton;
	private System.ComponentModel.Container components;
	/// <summary>
	/// ProjectRecord goals, in the order of the projects passed in.
	/// </summary>
	private ArrayList items;
	/// <summary>
	/// Starts at 0, so the first goal is shown when the form opens.
	/// </summary>
	private int currentIndex;
	/// <summary>
	/// Keeps only the goals of non-hidden projects that have at least one unawarded, non-hidden
	/// reward. Projects without a goal record are skipped.
	/// </summary>
	public RewardListForm(ArrayList projects)
	{
		// Controls must exist before RefreshView at the end of the constructor writes to them.
		this.InitializeComponent();
		items = new ArrayList();
		foreach (ProjectEntity project in projects)
		{
			if (DataRecord.GetPriorityRange(project.Priority) != PriorityRange.D)
			{
				ProjectRecord goal = project.GetOrCreateGoalRecord(false);
				if (goal != null)
				{
					bool hasOpenRewards = false;
					// The loop does not break, and once set the flag stays true.
					foreach (MetricTrackingGroup reward in goal.Rewards)
						if (reward.Awarded == false && DataRecord.GetPriorityRange(reward.Priority) != PriorityRange.D)
							hasOpenRewards = true;
					if (hasOpenRewards)
						items.Add(goal);
				}
			}
		}
		this.RefreshView();
	}
	protected void RefreshView()
	{
		// Disabled on the first goal, since stepping back from 0 would stay at 0.
		previousButton.Enabled = currentIndex > 0;
		int count = items.Count;
		// With 3 goals, index 2 shows "Done". An empty list also shows "Done", since 0 >= -1.
		if (currentIndex >= count - 1)
			nextButton.Text = "Done";
		else
			nextButton.Text = "Next >>";
		// When the index is out of range, the fields are cleared instead of showing a goal.
		if (currentIndex >= 0 && currentIndex < count)
		{
			ProjectRecord goal = (ProjectRecord)items[currentIndex];
			titleTextBox.Text = goal.Title;
			definitionEditor.Text = goal.Definition;
			this.LoadRewards(goal);
		}
		else
		{
			titleTextBox.Text = string.Empty;
			definitionEditor.Text = string.Empty;
			rewardListView.Items.Clear();
		}
	}
	protected void LoadRewards(ProjectRecord goal)
	{
		// A null goal means the current goal is reloaded, as happens after awarding; only open rewards are listed.
		if (goal == null && currentIndex >= 0 && currentIndex < items.Count)
			goal = (ProjectRecord)items[currentIndex];
		// The filter and sort field names go through StringDecoder.Decode. The filter requires
		// that field to equal false, and the sort adds an order on a second field.
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒪᓠᓊᓛᓍᓎᓍ"), Dalriza.Record.RecordFilterOperator.Equal, false);
		criteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
		ArrayList rewards = goal.Rewards.SelectRecords(criteria);
		rewardListView.BeginUpdate();
		try
		{
			rewardListView.Items.Clear();
			foreach (MetricTrackingGroup reward in rewards)
			{
				// Hidden rewards are left out of the list even when they pass the filter.
				if (DataRecord.GetPriorityRange(reward.Priority) != PriorityRange.D)
				{
					// The row key text is the RewardId. Title and Condition fill the visible
					// columns.
					UltraListViewItem item = new UltraListViewItem(reward.RewardId.ToString());
					rewardListView.Items.Add(item);
					item.Value = reward.Title;
					// The "Condition" key must match the sub-item column key set in
					// InitializeComponent.
					item.SubItems["Condition"].Value = reward.Condition;
					// The tag lets awardButton_Click reach the reward from the selected row.
					item.Tag = reward;
				}
			}
		}
		finally
		{
			// Runs in finally so the list view leaves update mode even if loading throws.
			rewardListView.EndUpdate();
			// Repaints once after the batch of changes made inside the update block.
			rewardListView.Refresh();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		ResourceManager resources = new ResourceManager(typeof(RewardListForm));
		detailsLabel = new System.Windows.Forms.Label();
		titleLabel = new Label();
		titleTextBox = new TextBox();
		definitionEditor = new MultilineTextEditor();
		rewardListView = new UltraListView();
		awardButton = new UltraButton();
		previousButton = new UltraButton();
		nextButton = new UltraButton();
		this.definitionEditor.BeginInit();
		this.rewardListView.BeginInit();
		this.SuspendLayout();
		// 
		// xLabelDetails
		// 
		this.detailsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.detailsLabel.Location = new Point(8, 8);
		this.detailsLabel.Name = "xLabelDetails";
		this.detailsLabel.Size = new Size(686, 23);
		this.detailsLabel.TabIndex = 0;
		this.detailsLabel.Text = "This activity includes the following rewards that can be earned for the team.";
		// 
		// xLabelTitle
		// 
		this.titleLabel.Location = new Point(8, 32);
		this.titleLabel.Name = "xLabelTitle";
		this.titleLabel.Size = new Size(40, 23);
		this.titleLabel.TabIndex = 1;
		this.titleLabel.Text = "Title:";
		this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// xTextTitle
		// 
		this.titleTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.titleTextBox.Location = new Point(40, 32);
		this.titleTextBox.Name = "xTextTitle";
		this.titleTextBox.ReadOnly = true;
		this.titleTextBox.Size = new Size(654, 20);
		this.titleTextBox.TabIndex = 2;
		this.titleTextBox.Text = "";
		// 
		// xTextContent
		// 
		this.definitionEditor.AcceptsReturn = true;
		this.definitionEditor.AlwaysInEditMode = true;
		this.definitionEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.definitionEditor.Location = new Point(8, 64);
		this.definitionEditor.Multiline = true;
		this.definitionEditor.Name = "xTextContent";
		this.definitionEditor.ReadOnly = true;
		this.definitionEditor.Scrollbars = ScrollBars.Vertical;
		this.definitionEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.definitionEditor.Size = new Size(686, 48);
		this.definitionEditor.TabIndex = 3;
		// 
		// xRewardView
		// 
		this.rewardListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.rewardListView.ItemSettings.AllowEdit = DefaultableBoolean.False;
		this.rewardListView.ItemSettings.DefaultImage = ((Image)(resources.GetObject("evv.ItemSettings.DefaultImage")));
		this.rewardListView.Location = new Point(8, 120);
		this.rewardListView.MainColumn.AllowSorting = DefaultableBoolean.False;
		this.rewardListView.MainColumn.Text = "Award";
		this.rewardListView.MainColumn.Width = 350;
		this.rewardListView.Name = "evv";
		this.rewardListView.Size = new Size(686, 160);
		UltraListViewSubItemColumn conditionColumn = new UltraListViewSubItemColumn("Condition");
		conditionColumn.Key = "Condition";
		conditionColumn.Text = "Condition";
		conditionColumn.Width = 300;
		this.rewardListView.SubItemColumns.AddRange(new UltraListViewSubItemColumn[] {
                                                                              conditionColumn});
		this.rewardListView.TabIndex = 4;
		this.rewardListView.View = UltraListViewStyle.Details;
		this.rewardListView.ViewSettingsDetails.AllowColumnSorting = false;
		this.rewardListView.ViewSettingsDetails.FullRowSelect = true;
		//
		// Mark Award Button
		//
		awardButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		awardButton.Location = new Point(440, 288);
		awardButton.Name = "";
		awardButton.TabIndex = 5;
		awardButton.Text = "Mark Awarded";
		awardButton.Click += new EventHandler(this.awardButton_Click);
		//
		// Mark Not Awarded
		//
		previousButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		previousButton.Location = new Point(528, 288);
		previousButton.Name = "";
		previousButton.TabIndex = 6;
		previousButton.Text = "<< Unmark Award";
		previousButton.Click += new EventHandler(this.previousButton_Click);
		//
		// Next Button
		//
		nextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		nextButton.Location = new Point(616, 288);
		nextButton.Name = "";
		nextButton.TabIndex = 7;
		nextButton.Text = "Next >>";
		nextButton.Click += new EventHandler(this.nextButton_Click);
		// RewardsForm
		// 
		this.AutoScaleBaseSize = new Size(5, 13);
		this.ClientSize = new Size(702, 315);
		this.Controls.Add(this.nextButton);
		this.Controls.Add(this.previousButton);
		this.Controls.Add(this.awardButton);
		this.Controls.Add(this.rewardListView);
		this.Controls.Add(this.definitionEditor);
		this.Controls.Add(this.titleTextBox);
		this.Controls.Add(this.titleLabel);
		this.Controls.Add(this.detailsLabel);
		
		this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
		this.MinimizeBox = false;
		this.Name = "RewardsForm";
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Award/Unaward";
		this.definitionEditor.EndInit();
		this.rewardListView.EndInit();
		this.ResumeLayout(false);
	}
	private void awardButton_Click(object sender, EventArgs e)
	{
		if (AppInfo.ShowMessage(
		"Are you sure you want to award this reward? This will mark as awarded all selected rewards. If your selection includes range or formula names, then it may mark other rewards as awarded.",
		"Mark Awarded", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			return;
		// The list is reloaded only when at least one selected item carried a reward.
		bool changed = false;
		// Only selected rows are changed. With nothing selected, no reward changes and the list is
		// not reloaded.
		foreach (UltraListViewItem item in rewardListView.SelectedItems)
		{
			MetricTrackingGroup reward = item.Tag as MetricTrackingGroup;
			if (reward != null)
			{
				reward.Awarded = true;
				changed = true;
			}
		}

		if (changed)
			this.LoadRewards(null);
	}
	/// <summary>
	/// Only steps back to the previous goal. No reward flag is changed here.
	/// </summary>
	private void previousButton_Click(object sender, EventArgs e)
	{
		// Clamped so the index never goes below 0.
		currentIndex = Math.Max(0, currentIndex - 1);
		this.RefreshView();
	}
	private void nextButton_Click(object sender, EventArgs e)
	{
		currentIndex++;
		// Moving past the last goal closes the form instead of refreshing.
		if (currentIndex >= items.Count)
		{
			// Closes the form rather than refreshing, so the index never rests past the list while
			// the form is open.
			this.Close();
			return;
		}
		this.RefreshView();
	}
}
