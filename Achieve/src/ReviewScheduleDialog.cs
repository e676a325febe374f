/*
 * Steps through the goals whose progress review is due, one at a time, for a chosen review date.
 * LoadItems fills _goals and ShowCurrent fills the controls from the goal at _index. MoveNext and
 * MovePrevious shift _index, and may first call UpdateData, which writes the typed score and notes
 * into that goal's progress entries for the review date. Changing the date or the weekly check
 * restarts at the first goal. Leaving the last goal closes the dialog with OK. Entries are looked
 * up by date, so a different date shows and edits a different set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Dalriza.Record;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Achieve.DGP;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

/// <summary>
/// Steps through the goals that are due for a daily or weekly progress review.
/// </summary>
public partial class ReviewScheduleDialog: System.Windows.Forms.Form
	{
	private System.Windows.Forms.Label plainResultsScoreLabel;
	private System.Windows.Forms.Label plainResultsNotesLabel;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor projectText;
	private MultilineTextEditor projectDefinitionText;
	private MultilineTextEditor projectActionsText;
	private System.Windows.Forms.Label projectStrategyLabel;
	private System.Windows.Forms.Label projectDefinitionLabel;
	private MultilineTextEditor projectStrategyText;
	private System.Windows.Forms.Label projectActionsLabel;
	private DatePicker reviewDateControl;
	private System.Windows.Forms.Label currentPriorityLabel;
	private System.Windows.Forms.Label richResultsNotesLabel;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor plainResultsText;
	private Infragistics.Win.Misc.UltraButton finishButton;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor weeklyCheck;
	private Infragistics.Win.Misc.UltraButton cancelProjectButton;
	private Infragistics.Win.Misc.UltraButton previousButton;
	private Infragistics.Win.Misc.UltraButton nextButton;
	private Infragistics.Win.Misc.UltraButton postponeProjectButton;
	private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
	private System.Windows.Forms.Label plainResultsScorecardLabel;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor richResultsText;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor scorecardCheck;
	private Infragistics.Win.Misc.UltraButton changeDateButton;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private DocumentModel		_controller;
	private bool				_weekly;
	/// <summary>
	/// The position in _goals of the goal shown. It is left at Count when the last goal is passed,
	/// and the Stop Review handler can set it to -1 for a moment.
	/// </summary>
	private int                 _index;
	private ArrayList			_goals		 = new ArrayList();
	/// <summary>
	/// This value never has a time part: the initial value is Today, and SetReviewDate strips the
	/// time. GetResult and GetScorecard compare it by equality with entry.Date.Date.
	/// </summary>
	private DateTime            _reviewDate	 = DateTime.Today;

	public ReviewScheduleDialog(DocumentModel controller, bool weekly, DateTime date)
		{
		this.InitializeComponent();		
		_controller = controller;
		_weekly     = weekly;
		// _weekly is assigned first, so the CheckedChanged handler sees no difference here and
		// does not reload the goals.
		weeklyCheck.Checked = weekly;
		// Goals must be loaded before SetReviewDate, because that method calls ShowCurrent, which
		// reads _goals.
		LoadItems();
		SetReviewDate(date);
		}
	public void SetReviewDate(DateTime value)
		{
		value            = value.Date;
		_reviewDate      = value;
		reviewDateControl.DateTime = value;
		// A date change always starts again at the first goal, and it keeps the same goal list.
		_index = 0;
		ShowCurrent();
		Text = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉᓤᒚᓦ"), StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜᒉᒻᓎᓟᓒᓎᓠ"), value.ToLongDateString());
		}
	protected void LoadItems()
		{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), RecordFilterOperator.NotEquals, 0);
		criteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
		ProjectCollection projects = new ProjectCollection(_controller.GetDatabase(), criteria);
		_goals.Clear();
		ProjectStatus status;
		ProjectRecord progressNote;
		GoalReviewSchedule schedule;
		// A project's goal record is kept only when all of these hold: the priority has a range,
		// GetOrCreateGoalRecord(false) returns a record, and its review schedule is not None. On
		// top of that, a weekly review takes every scheduled goal, while a daily review takes only
		// daily ones.
		foreach (ProjectEntity proj in projects)
			{
			status = proj.Status;
			if (DataRecord.GetPriorityRange(proj.Priority) != PriorityRange.None)
				{
				progressNote = proj.GetOrCreateGoalRecord(false);
				if (progressNote != null)
					{
					schedule = progressNote.ProgressReviewSchedule;
					if (schedule != GoalReviewSchedule.None)
						{
						if (_weekly || schedule == GoalReviewSchedule.Daily)
							{
							// For cancelled and completed projects, the goal's schedule is set to
							// None rather than just being skipped. Postponed and proposed projects
							// keep their schedule and are only left out of this list.
							if ((status == ProjectStatus.Cancelled) || (status == ProjectStatus.Completed))
								{
								progressNote.ProgressReviewSchedule = GoalReviewSchedule.None;
								continue;
								}
							switch (status)
								{
								case ProjectStatus.Postponed:
								case ProjectStatus.Proposed:
									continue;
								}
							_goals.Add(progressNote);
							}
						}
					}
				}
			}
		}
	protected void ShowCurrent()
		{
		// A negative _index left by the Stop Review handler is raised to 0. With no goals at all,
		// the fields keep their old values and only the buttons are set.
		_index = Math.Max(0, _index);
		if (_index < _goals.Count)
			{
			ProjectRecord goal = (ProjectRecord)_goals[_index];
			ProjectEntity proj = goal.Project;
			// When a goal has a project, it shows the project's path name. Without one, it falls
			// back to the goal's own title.
			string title = (proj != null) ? proj.GetParentPathName(true, true) : goal.Title;
			projectText.Text = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉᓤᒚᓦ"), goal.PriorityText, title);
			projectDefinitionText.Text = goal.Definition;
			projectStrategyText.Text = goal.Strategy;
			scorecardCheck.Checked = goal.Scorecard;
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
			ArrayList actionItems = goal.Actions.SelectRecords(criteria);
			StringBuilder actionPlan = new StringBuilder();
			foreach (GoalActionRecord act in actionItems)
				{
				actionPlan.AppendFormat(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉᓤᒚᓦᓤᒛᓦ"), act.PriorityText, act.Title, AppInfo.LineSeparator);
				}
			projectActionsText.Text = actionPlan.ToString();
			// Passing false only looks entries up, so showing a goal never creates entries. When
			// there is no score entry, the score box gets a fixed placeholder.
			ScoredRecord result = GetResult(goal, false);
			if (result != null)
				{
				plainResultsScore.Text = result.Score.ToString();
				plainResultsText.Text  = result.Text;
				}
			else
				{
				plainResultsScore.Text = StringDecoder.Decode("ᒞ");
				plainResultsText.Clear();
				}
			ScoredRecord resultrtf = GetScorecard(goal, false);
			if (resultrtf != null)
				{
				richResultsText.Text = resultrtf.Text;
				}
			else
				{
				richResultsText.Clear();
				}
			}
		// Skip and the other button stay enabled only before the last goal. On the last goal, or
		// with none, only the finish button can move past the end.
		if (_index < (_goals.Count - 1))
			{
			finishButton.Text = StringDecoder.Decode("ᒏᒷᓎᓡᓝᒉᒧᒧ");
			nextButton.Enabled = true;
			postponeProjectButton.Enabled = true;
			}
		else
			{
			finishButton.Text = StringDecoder.Decode("ᒏᒯᓒᓗᓒᓜᓑ");
			nextButton.Enabled = false;
			postponeProjectButton.Enabled = false;
			}
		if (_index > 0)
			{
			previousButton.Enabled = true;
			}
		else
			{
			previousButton.Enabled = false;
			}
		}
	protected void MoveNext(bool next)
		{
		// Only the finish button passes true, so Skip moves on without storing what was typed for
		// the current goal.
		if (next)
			{
			UpdateData();
			}
		++_index;
		if (_index < _goals.Count)
			{
			ShowCurrent();
			plainResultsScore.Focus();
			plainResultsScore.SelectAll();
			}
		else
			{
			// Setting DialogResult on a modal form closes it. _index stays at Count.
			DialogResult = DialogResult.OK;
			}
		}
	protected void MovePrevious()
		{
		// The current goal's entries are stored before stepping back. On the first goal they are
		// still stored, but the index does not move.
		UpdateData();
		if (_index > 0)
			{
			--_index;
			ShowCurrent();
			}
		}
	/// <summary>
	/// The goal's scored progress entry of the review date; with create, a new one when it has
	/// none (it holds no score until one is stored).
	/// </summary>
	protected ScoredRecord GetResult(ProjectRecord goal, bool create)
		{
		// Scored entries are those with DetailSyncEnabled false. The first one dated on the review
		// day is returned, so a second entry for the same day is never shown or updated.
		foreach (ScoredRecord entry in goal.ProgressEntries)
			{
			if (entry.Date.Date == _reviewDate && !entry.DetailSyncEnabled)
				{
				return entry;
				}
			}
		return create ? NewEntry(goal) : null;
		}
	/// <summary>
	/// The goal's unscored entry of the review date (the scorecard notes); with create, a new one
	/// when it has none.
	/// </summary>
	protected ScoredRecord GetScorecard(ProjectRecord goal, bool create)
		{
		foreach (ScoredRecord entry in goal.ProgressEntries)
			{
			if (entry.Date.Date == _reviewDate && entry.DetailSyncEnabled)
				{
				return entry;
				}
			}
		if (!create)
			{
			return null;
			}
		ScoredRecord scorecard = NewEntry(goal);
		scorecard.TypedInformationForm();
		return scorecard;
		}
	/// <summary>
	/// The new entry is dated on the review date and associated with the goal right away. A later
	/// lookup therefore finds it among ProgressEntries.
	/// </summary>
	private ScoredRecord NewEntry(ProjectRecord goal)
		{
		ScoredRecord entry = new ScoredRecord(_controller.GetDatabase());
		entry.Date = _reviewDate;
		goal.ProgressEntries.Associate(entry);
		return entry;
		}
	/// <summary>
	/// Stores what was entered for the goal shown: its scorecard flag, the score and notes of the
	/// review date, and the scorecard notes (a scorecard entry is only made for some text).
	/// </summary>
	protected void UpdateData()
		{
		// With an empty list, or with _index past its end after the last goal, there is no goal to
		// write to.
		if ((_index < 0) || (_index >= _goals.Count))
			{
			return;
			}
		ProjectRecord goal = (ProjectRecord)_goals[_index];
		goal.Scorecard = scorecardCheck.Checked;
		int score;
		// A score is stored only when the box parses as an integer, so a blank or non-numeric box
		// leaves any entry and its notes untouched. The parsed value is clamped to 1..10: 0 stores
		// 1, 99 stores 10, and -5 (it fits MaxLength 2) stores 1.
		if (int.TryParse(plainResultsScore.Text, out score))
			{
			ScoredRecord result = GetResult(goal, true);
			result.Score = (byte)Math.Max(1, Math.Min(10, score));
			result.Text = plainResultsText.Text;
			}
		// A scorecard entry is created only when there is text. With the box empty, an existing
		// entry for the date is still found, and its text is set to empty.
		ScoredRecord scorecard = GetScorecard(goal, richResultsText.Text.Length > 0);
		if (scorecard != null)
			{
			scorecard.Text = richResultsText.Text;
			}
		}
	protected override void Dispose( bool disposing )
		{
		if( disposing && components != null )
			{
			components.Dispose();
			}
		base.Dispose( disposing );
		}
	private void onload(object sender, System.EventArgs e)
		{
		}
	private void weeklyCheck_CheckedChanged(object sender, System.EventArgs e)
		{
		// A real change reloads the goals for the new mode and starts at the first one. What was
		// typed for the goal shown is not stored.
		if (weeklyCheck.Checked != _weekly)
			{
			_weekly = weeklyCheck.Checked;
			LoadItems();
			_index = 0;
			ShowCurrent();
			}
		}
	private void okButton_Click(object sender, System.EventArgs e)
		{
		MoveNext(true);
		}
	private void previousButton_Click(object sender, System.EventArgs e)
		{
		MovePrevious();
		plainResultsScore.Focus();
		plainResultsScore.SelectAll();
		}
	private void nextButton_Click(object sender, System.EventArgs e)
		{
		MoveNext(false);
		}
	private void cancelProjectButton_Click(object sender, System.EventArgs e)
		{
		// The goal's schedule is cleared and the goal leaves the list. Stepping _index back makes
		// MoveNext's increment land on the goal that moved into its place. For example, removing
		// index 2 of 5 shows the new index 2. Removing the last or only goal leaves _index at
		// Count, which closes the dialog with OK, and nothing typed is stored.
		if ((_index >= 0) && (_index < _goals.Count))
			{
			ProjectRecord progressNote = (ProjectRecord)_goals[_index];
			progressNote.ProgressReviewSchedule = GoalReviewSchedule.None;
			_goals.Remove(progressNote);
			--_index;
			MoveNext(false);
			}
		}
	private void settingsButton_Click(object sender, System.EventArgs e)
		{
		using	(ScheduleSettingsDialog frm = new ScheduleSettingsDialog(_controller))
			{
			AppInfo.ShowDialog(frm, null);
			}
		}
	private void changeDataButton_Click(object sender, System.EventArgs e)
		{
		using	(DatePromptDialog picker = new DatePromptDialog())
			{
			picker.SetSelectedDate(_reviewDate);
			if (AppInfo.ShowDialog(picker, null) == DialogResult.OK)
				{
				// Only a different date is applied. The weekly check then follows whether the new
				// date falls on the calendar's first day of the week. If the check changes, its
				// handler reloads the goals and starts over.
				if (_reviewDate != picker.SelectedDate())
					{
					SetReviewDate(picker.SelectedDate());
					bool weekly = (picker.SelectedDate().DayOfWeek == _controller.CalendarViewSettings.FirstDayOfWeek);
					if (weekly != weeklyCheck.Checked)
						{
						weeklyCheck.Checked = weekly;
						}
					}
				}
			}
		}
	}

/// <summary>
/// The dialog's designer half (lost with the source; written from the fields and handlers above):
/// the goal shown with its definition, strategy and actions, the review date, the score and notes
/// of that date, the scorecard notes and the step buttons.
/// </summary>
public partial class ReviewScheduleDialog
	{
	private System.Windows.Forms.TextBox plainResultsScore;

	private void InitializeComponent()
		{
		this.components = new System.ComponentModel.Container();
		this.currentPriorityLabel = new System.Windows.Forms.Label();
		this.projectText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.reviewDateControl = new DatePicker();
		this.changeDateButton = new Infragistics.Win.Misc.UltraButton();
		this.weeklyCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.projectDefinitionLabel = new System.Windows.Forms.Label();
		this.projectDefinitionText = new MultilineTextEditor();
		this.projectStrategyLabel = new System.Windows.Forms.Label();
		this.projectStrategyText = new MultilineTextEditor();
		this.projectActionsLabel = new System.Windows.Forms.Label();
		this.projectActionsText = new MultilineTextEditor();
		this.plainResultsScoreLabel = new System.Windows.Forms.Label();
		this.plainResultsScore = new System.Windows.Forms.TextBox();
		this.plainResultsNotesLabel = new System.Windows.Forms.Label();
		this.plainResultsText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.scorecardCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.plainResultsScorecardLabel = new System.Windows.Forms.Label();
		this.richResultsNotesLabel = new System.Windows.Forms.Label();
		this.richResultsText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.previousButton = new Infragistics.Win.Misc.UltraButton();
		this.nextButton = new Infragistics.Win.Misc.UltraButton();
		this.finishButton = new Infragistics.Win.Misc.UltraButton();
		this.cancelProjectButton = new Infragistics.Win.Misc.UltraButton();
		this.postponeProjectButton = new Infragistics.Win.Misc.UltraButton();
		this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
		this.SuspendLayout();
		// 
		// currentPriorityLabel
		// 
		this.currentPriorityLabel.Location = new System.Drawing.Point(8, 8);
		this.currentPriorityLabel.Size = new System.Drawing.Size(88, 20);
		this.currentPriorityLabel.Text = "Goal:";
		// 
		// projectText
		// 
		this.projectText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.projectText.Location = new System.Drawing.Point(104, 8);
		this.projectText.ReadOnly = true;
		this.projectText.Size = new System.Drawing.Size(480, 21);
		this.projectText.TabStop = false;
		// 
		// reviewDateControl
		// 
		this.reviewDateControl.Location = new System.Drawing.Point(104, 36);
		this.reviewDateControl.ReadOnly = true;
		this.reviewDateControl.Size = new System.Drawing.Size(136, 21);
		this.reviewDateControl.TabStop = false;
		// 
		// changeDateButton
		// 
		this.changeDateButton.Location = new System.Drawing.Point(248, 36);
		this.changeDateButton.Size = new System.Drawing.Size(96, 23);
		this.changeDateButton.TabIndex = 1;
		this.changeDateButton.Text = "&Change Date...";
		this.changeDateButton.Click += new System.EventHandler(this.changeDataButton_Click);
		// 
		// weeklyCheck
		// 
		this.weeklyCheck.Location = new System.Drawing.Point(360, 36);
		this.weeklyCheck.Size = new System.Drawing.Size(224, 20);
		this.weeklyCheck.TabIndex = 2;
		this.weeklyCheck.Text = "&Weekly review";
		this.weeklyCheck.CheckedChanged += new System.EventHandler(this.weeklyCheck_CheckedChanged);
		// 
		// projectDefinitionLabel
		// 
		this.projectDefinitionLabel.Location = new System.Drawing.Point(8, 68);
		this.projectDefinitionLabel.Size = new System.Drawing.Size(88, 20);
		this.projectDefinitionLabel.Text = "Definition:";
		// 
		// projectDefinitionText
		// 
		this.projectDefinitionText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.projectDefinitionText.Location = new System.Drawing.Point(104, 68);
		this.projectDefinitionText.ReadOnly = true;
		this.projectDefinitionText.Size = new System.Drawing.Size(480, 48);
		this.projectDefinitionText.TabStop = false;
		// 
		// projectStrategyLabel
		// 
		this.projectStrategyLabel.Location = new System.Drawing.Point(8, 124);
		this.projectStrategyLabel.Size = new System.Drawing.Size(88, 20);
		this.projectStrategyLabel.Text = "Strategy:";
		// 
		// projectStrategyText
		// 
		this.projectStrategyText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.projectStrategyText.Location = new System.Drawing.Point(104, 124);
		this.projectStrategyText.ReadOnly = true;
		this.projectStrategyText.Size = new System.Drawing.Size(480, 48);
		this.projectStrategyText.TabStop = false;
		// 
		// projectActionsLabel
		// 
		this.projectActionsLabel.Location = new System.Drawing.Point(8, 180);
		this.projectActionsLabel.Size = new System.Drawing.Size(88, 20);
		this.projectActionsLabel.Text = "Actions:";
		// 
		// projectActionsText
		// 
		this.projectActionsText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.projectActionsText.Location = new System.Drawing.Point(104, 180);
		this.projectActionsText.ReadOnly = true;
		this.projectActionsText.Size = new System.Drawing.Size(480, 72);
		this.projectActionsText.TabStop = false;
		// 
		// plainResultsScoreLabel
		// 
		this.plainResultsScoreLabel.Location = new System.Drawing.Point(8, 264);
		this.plainResultsScoreLabel.Size = new System.Drawing.Size(88, 20);
		this.plainResultsScoreLabel.Text = "&Score (1-10):";
		// 
		// plainResultsScore
		// 
		this.plainResultsScore.Location = new System.Drawing.Point(104, 264);
		this.plainResultsScore.MaxLength = 2;
		this.plainResultsScore.Size = new System.Drawing.Size(48, 20);
		this.plainResultsScore.TabIndex = 3;
		// 
		// plainResultsNotesLabel
		// 
		this.plainResultsNotesLabel.Location = new System.Drawing.Point(8, 292);
		this.plainResultsNotesLabel.Size = new System.Drawing.Size(88, 20);
		this.plainResultsNotesLabel.Text = "&Notes:";
		// 
		// plainResultsText
		// 
		this.plainResultsText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.plainResultsText.Location = new System.Drawing.Point(104, 292);
		this.plainResultsText.Multiline = true;
		this.plainResultsText.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.plainResultsText.Size = new System.Drawing.Size(480, 64);
		this.plainResultsText.TabIndex = 4;
		// 
		// scorecardCheck
		// 
		this.scorecardCheck.Location = new System.Drawing.Point(104, 364);
		this.scorecardCheck.Size = new System.Drawing.Size(480, 20);
		this.scorecardCheck.TabIndex = 5;
		this.scorecardCheck.Text = "Keep a score&card for this goal";
		// 
		// plainResultsScorecardLabel
		// 
		this.plainResultsScorecardLabel.Location = new System.Drawing.Point(8, 364);
		this.plainResultsScorecardLabel.Size = new System.Drawing.Size(88, 20);
		this.plainResultsScorecardLabel.Text = "Scorecard:";
		// 
		// richResultsNotesLabel
		// 
		this.richResultsNotesLabel.Location = new System.Drawing.Point(8, 392);
		this.richResultsNotesLabel.Size = new System.Drawing.Size(88, 20);
		this.richResultsNotesLabel.Text = "Scorecard &notes:";
		// 
		// richResultsText
		// 
		this.richResultsText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.richResultsText.Location = new System.Drawing.Point(104, 392);
		this.richResultsText.Multiline = true;
		this.richResultsText.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.richResultsText.Size = new System.Drawing.Size(480, 64);
		this.richResultsText.TabIndex = 6;
		// 
		// previousButton
		// 
		this.previousButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.previousButton.Location = new System.Drawing.Point(184, 468);
		this.previousButton.Size = new System.Drawing.Size(96, 23);
		this.previousButton.TabIndex = 7;
		this.previousButton.Text = "<< &Previous";
		this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
		// 
		// finishButton
		// 
		this.finishButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.finishButton.Location = new System.Drawing.Point(288, 468);
		this.finishButton.Size = new System.Drawing.Size(96, 23);
		this.finishButton.TabIndex = 8;
		this.finishButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// nextButton
		// 
		this.nextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.nextButton.Location = new System.Drawing.Point(392, 468);
		this.nextButton.Size = new System.Drawing.Size(96, 23);
		this.nextButton.TabIndex = 9;
		this.nextButton.Text = "S&kip";
		this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
		// 
		// cancelProjectButton
		// 
		this.cancelProjectButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.cancelProjectButton.Location = new System.Drawing.Point(8, 468);
		this.cancelProjectButton.Size = new System.Drawing.Size(80, 23);
		this.cancelProjectButton.TabIndex = 11;
		this.cancelProjectButton.Text = "&Stop Review";
		this.cancelProjectButton.Click += new System.EventHandler(this.cancelProjectButton_Click);
		// 
		// postponeProjectButton
		// 
		this.postponeProjectButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.postponeProjectButton.Location = new System.Drawing.Point(496, 468);
		this.postponeProjectButton.Size = new System.Drawing.Size(88, 23);
		this.postponeProjectButton.TabIndex = 10;
		this.postponeProjectButton.Text = "S&ettings...";
		this.postponeProjectButton.Click += new System.EventHandler(this.settingsButton_Click);
		// 
		// ReviewScheduleDialog
		// 
		this.AcceptButton = this.finishButton;
		this.ClientSize = new System.Drawing.Size(592, 500);
		this.Controls.Add(this.currentPriorityLabel);
		this.Controls.Add(this.projectText);
		this.Controls.Add(this.reviewDateControl);
		this.Controls.Add(this.changeDateButton);
		this.Controls.Add(this.weeklyCheck);
		this.Controls.Add(this.projectDefinitionLabel);
		this.Controls.Add(this.projectDefinitionText);
		this.Controls.Add(this.projectStrategyLabel);
		this.Controls.Add(this.projectStrategyText);
		this.Controls.Add(this.projectActionsLabel);
		this.Controls.Add(this.projectActionsText);
		this.Controls.Add(this.plainResultsScoreLabel);
		this.Controls.Add(this.plainResultsScore);
		this.Controls.Add(this.plainResultsNotesLabel);
		this.Controls.Add(this.plainResultsText);
		this.Controls.Add(this.plainResultsScorecardLabel);
		this.Controls.Add(this.scorecardCheck);
		this.Controls.Add(this.richResultsNotesLabel);
		this.Controls.Add(this.richResultsText);
		this.Controls.Add(this.cancelProjectButton);
		this.Controls.Add(this.previousButton);
		this.Controls.Add(this.finishButton);
		this.Controls.Add(this.nextButton);
		this.Controls.Add(this.postponeProjectButton);
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Load += new System.EventHandler(this.onload);
		this.ResumeLayout(false);
		}
	}

