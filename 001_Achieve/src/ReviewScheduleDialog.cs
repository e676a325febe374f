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
	private DocumentToolbarForm projectDefinitionText;
	private DocumentToolbarForm projectActionsText;
	private System.Windows.Forms.Label projectStrategyLabel;
	private System.Windows.Forms.Label projectDefinitionLabel;
	private DocumentToolbarForm projectStrategyText;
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
	private int                 _index;
	private ArrayList			_goals		 = new ArrayList();
	private DateTime            _reviewDate	 = DateTime.Today;

	public ReviewScheduleDialog(DocumentModel controller, bool weekly, DateTime date)
		{
		this.InitializeComponent();		
		_controller = controller;
		_weekly     = weekly;
		weeklyCheck.Checked = weekly;
		LoadItems();
		SetReviewDate(date);
		}
	public void SetReviewDate(DateTime value)
		{
		value            = value.Date;
		_reviewDate      = value;
		reviewDateControl.DateTime = value;
		_index = 0;
		ShowCurrent();
		Text = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉᓤᒚᓦ"), StringDecoder.Decode("ᒰᓘᓊᓕᒉᒹᓛᓘᓐᓛᓎᓜᓜᒉᒻᓎᓟᓒᓎᓠ"), value.ToLongDateString());
		}
	protected void LoadItems()
		{
		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), RecordFilterOperator.Equal, 0);
		criteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
		ProjectCollection projects = new ProjectCollection(_controller.GetDatabase(), criteria);
		_goals.Clear();
		ProjectStatus status;
		ProjectRecord progressNote;
		GoalReviewSchedule schedule;
		foreach (ProjectRecord3 proj in projects)
			{
			status = proj.Status;
			if (Record2.GetPriority(proj.Priority) != PriorityRange.NotApplicable)
				{
				progressNote = proj.GetOrCreateGoalRecord(false);
				if (progressNote != null)
					{
					schedule = progressNote.ProgressReviewSchedule;
					if (schedule != GoalReviewSchedule.None)
						{
						if (_weekly || schedule == GoalReviewSchedule.Daily)
							{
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
		_index = Math.Max(0, _index);
		if (_index < _goals.Count)
			{
			ProjectRecord goal = (ProjectRecord)_goals[_index];
			ProjectRecord3 proj = goal.Project;
			string title = (proj != null) ? proj.GetParentPathName(true, true) : goal.Title;
			projectText.Text = string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉᓤᒚᓦ"), goal.PriorityText, title);
			projectDefinitionText.Text = goal.Definition;
			projectStrategyText.Text = goal.Strategy;
			scorecardCheck.Checked = goal.Scorecard;
			RecordSelectCriteria criteria = new RecordSelectCriteria(true);
			criteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
			ArrayList actionItems = goal.Actions.Select(criteria);
			StringBuilder actionPlan = new StringBuilder();
			foreach (GoalAction2 act in actionItems)
				{
				actionPlan.AppendFormat(StringDecoder.Decode("ᓤᒙᓦᒉᒖᒉᓤᒚᓦᓤᒛᓦ"), act.PriorityText, act.Title, AppInfo.LineSeparator);
				}
			projectActionsText.Text = actionPlan.ToString();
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
			DialogResult = DialogResult.OK;
			}
		}
	protected void MovePrevious()
		{
		UpdateData();
		if (_index > 0)
			{
			--_index;
			ShowCurrent();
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
		using	(TaskDependencyBrowser picker = new TaskDependencyBrowser())
			{
			picker.SetDate(_reviewDate);
			if (AppInfo.ShowDialog(picker, null) == DialogResult.OK)
				{
				if (_reviewDate != picker.SelectedDate())
					{
					SetReviewDate(picker.SelectedDate());
					bool weekly = (picker.SelectedDate().DayOfWeek == _controller.GetDatabase().ReviewSettings().WeeklyReviewDay());
					if (weekly != weeklyCheck.Checked)
						{
						weeklyCheck.Checked = weekly;
						}
					}
				}
			}
		}
	}
