/*
 * Daily planner page that steps through high-priority leaf goals one at a time and shows each
 * goal's texts and actions. DetailSyncEnabled builds the goal list once into m_scedOutcomes, and
 * LoadData wraps it as the base item list. The base navigation then moves CurrentItemNumber, and
 * UpdateItemInfo turns each move into a SelectedGoalChanged call. SelectedGoalChanged reads the
 * goal at that index into read-only boxes and filters the action grid to it. The action grid works
 * on the main database connection, and SaveData only adds the grid's update to the base save.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dalriza.Achieve.PTA;
using Dalriza.Record;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;

public class GoalsControl : DateRangeForm.DateRangeInfo
{


	public GoalsControl() : base()
	{
		InitializeComponent();
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();
		RegisterRecordGrid( m_gridChallenge ) ;
		//  Register these as non-modifying
		base.DetailSyncEnabled.RegisterNonModifyControl(m_tbTodaysGoal) ;
		base.DetailSyncEnabled.RegisterNonModifyControl(m_tbTodaysGoalWhy) ;
	}

	protected override void LoadData(bool bLoad)
	{
		base.LoadData(bLoad);
		// This calls the base version, and its result is discarded. The goal list below is built
		// only while m_scedOutcomes is still null, so later loads reuse the first list.
		_ = base.DetailSyncEnabled;
		if(m_scedOutcomes == null)
			DetailSyncEnabled();

		if( bLoad )
		{
			// The action list starts with null criteria and no goal filter. SelectedGoalChanged at
			// the end of LoadData narrows it to the current goal.
			RegisterRecordTable(MainDatabaseConnection().Projects);
			m_drvGoalActions = new GoalActionList( MainDatabaseConnection(),null);
			m_gridChallenge.SetDataSource(m_drvGoalActions);
			m_gridChallenge.ApplyGridLayout(CurrentDocument().GetGridLayout(520L));
		}

		// The adapter wraps m_scedOutcomes once and resets CurrentItemNumber to 0. It keeps
		// pointing at that list instance.
		if(GetItemList() == null)
		{
			SetItemList(ArrayList.Adapter(m_scedOutcomes));
			CurrentItemNumber = 0;
		}

		// This runs on every load, not only when bLoad is true, so the texts and the grid filter
		// follow the current index after each reload.
		SelectedGoalChanged( );
	}

	/// <summary>
	/// Hides the base member. It rebuilds m_scedOutcomes from projects and keeps only Goal records
	/// that are not closed, fall in the High priority range, are neither
	/// Proposed nor Postponed, and have no qualifying Goal or Dream child. When note commands are
	/// not allowed, the list is empty rather than null.
	/// </summary>
	protected new void DetailSyncEnabled()
	{
		if ( AchieveApplication.GetApplication().AllowsNoteCommands )
		{
			RecordSelectCriteria factory = new RecordSelectCriteria(true);
			factory.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), RecordFilterOperator.Equal, 1);
			factory.AddFilter(StringDecoder.Decode("ᒲᓜᒬᓘᓖᓙᓕᓎᓝᓎᓍ"), RecordFilterOperator.Equal, false);
			factory.AddSort( StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true ) ;
			// Goals are appended in the order SelectBase returns them, so the kept list keeps the
			// query's sort.
			ArrayList alItems = MainDatabaseConnection().Projects.SelectBase(factory);
			// The capacity is the unfiltered count. The list usually ends up shorter.
			m_scedOutcomes = new ArrayList(alItems.Count);
			foreach (ProjectEntity outcome in alItems)
			{
				if (outcome.ProjectType == ProjectGoalType.Goal && !outcome.IsClosed)
				{
					if (DataRecord.GetPriorityRange(outcome.GetEffectivePriority(true, true)) == PriorityRange.High)
					{   
						ProjectStatus status = outcome.Status;
						if(status == ProjectStatus.Proposed || status == ProjectStatus.Postponed)
							continue;

						// Only leaf goals are kept. One child Goal or Dream that passes the same
						// check is enough to drop the parent.
						if(outcome.ChildProjects.Count > 0)
						{
							bool hasGoals = false;
							// A closed child does not count, and neither does a child of any other
							// type. For example, a goal whose only children are a closed Goal and
							// an open non-Goal, non-Dream project is still kept.
							foreach(ProjectEntity childGoal in outcome.ChildProjects)
							{
								ProjectGoalType childType = childGoal.ProjectType;
								if (childType == ProjectGoalType.Goal || childType == ProjectGoalType.Dream)
								{
									if(!childGoal.IsClosed)
									{
										hasGoals = true;
										break;
									}
								}
							}
							if(hasGoals)
								continue;
						}

						m_scedOutcomes.Add(outcome);
					}
				}
			}
		}
		else
		{
			m_scedOutcomes = new ArrayList();
		}
	}

	protected override void SaveData()
	{
		base.SaveData();
		m_gridChallenge.UpdateData();
	}

	protected override bool ValidateData()
	{
		// Adds no checks of its own, so base validation decides.
		if(!base.ValidateData())
			return false;
		return true;
	}

	public override bool NextItem()
	{
		// Navigation runs before base.NextItem(), so it opens the goal at the current index, not
		// the next one. The count check skips it when the index is past the end or the list is
		// empty.
		if(m_chkServerAddAgenda.Checked && m_scedOutcomes.Count > CurrentItemNumber)
		{
			ProjectEntity outcome = (ProjectEntity)m_scedOutcomes[CurrentItemNumber];
			ImportHelpers.ShowOwnerImages(CurrentDocument(),outcome.ProjectId);
		}
		return base.NextItem();
		
	}


	protected override void UpdateItemInfo()
	{
		base.UpdateItemInfo();
		// The displayed goal is refreshed after every item change so it follows CurrentItemNumber.
		SelectedGoalChanged();
	}


	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	protected override string ToolbarItemName
	{
		get
		{
			// The toolbar name comes from the document's GetDisplayName, not from the selected
			// goal.
			return CurrentDocument().GetDisplayName();
		}
	}

	#region Visual Studio Designer Code
	private void InitializeComponent()
	{
		this.m_lbMyAgendaExplanation = new System.Windows.Forms.Label();
		this.m_lbGoalName = new System.Windows.Forms.Label();
		this.m_tbTodaysGoal = new MultilineTextEditor();
		this.m_lbAnswer = new System.Windows.Forms.Label();
		this.m_tbTodaysGoalWhy = new MultilineTextEditor();
		this.m_lbQuestion = new System.Windows.Forms.Label();
		this.m_tbAnswer = new MultilineTextEditor();
		this.m_btOpenTodaysOutcome = new Infragistics.Win.Misc.UltraButton();
		this.m_gridChallenge = new RecordGrid();
		this.m_lbLegend = new System.Windows.Forms.Label();
		this.m_lbTaskInProgressTxt = new System.Windows.Forms.Label();
		this.m_tbTaskInProgressTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.m_lbNextTaskTxt = new System.Windows.Forms.Label();
		this.m_tbNextTaskTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.m_lbCompletedTaskTxt = new System.Windows.Forms.Label();
		this.m_tbCompletedTaskTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.m_chkServerAddAgenda = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.m_tbCompletedTaskWhy = new MultilineTextEditor();
		((System.ComponentModel.ISupportInitialize)(this.m_tbTodaysGoal)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbTodaysGoalWhy)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbAnswer)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_gridChallenge)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbTaskInProgressTxt)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbNextTaskTxt)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbCompletedTaskTxt)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbCompletedTaskWhy)).BeginInit();
		this.SuspendLayout();
		// 
		// m_lbMyAgendaExplanation
		// 
		this.m_lbMyAgendaExplanation.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_lbMyAgendaExplanation.Location = new System.Drawing.Point(8, 8);
		this.m_lbMyAgendaExplanation.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.m_lbMyAgendaExplanation.Size = new System.Drawing.Size(816, 23);
        StatusBarHelper.SetStatusBarText(this.m_lbMyAgendaExplanation, "");
		this.m_lbMyAgendaExplanation.TabIndex = 0;
		this.m_lbMyAgendaExplanation.Text = StringDecoder.Decode("ᒼᓝᓎᓙᒉᒚᒉᒖᒉᒻᓎᓟᓒᓎᓠᒉᓊᓗᓍᒉᒸᓙᓝᓒᓘᓗᓊᓕᓕᓢᒉᒻᓎᓠᓛᓒᓝᓎᒉᓢᓘᓞᓛᒉᓝᓘᓙᒉᓐᓘᓊᓕᓜᒉᒑᓘᓗᓕᓢᒉᒐᒷᓎᓠᒐᒉᓊᓗᓍᒉᒐᒪᓌᓝᓒᓟᓎᒐᒉᓐᓘᓊᓕᓜᒉᓠᓒᓝᓑᒉᓊᒉᓙᓛᓒᓘᓛᓒᓝᓢᒉᓘᓏᒉᒪᒉᓘᓛᒉᓑᓒᓐᓑᓎᓛᒉᓊᓛᓎᒉᓜᓑᓘᓠᓗᒒ");
		// 
		// m_lbGoalName
		// 
		this.m_lbGoalName.Location = new System.Drawing.Point(8, 32);
		this.m_lbGoalName.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.m_lbGoalName.Size = new System.Drawing.Size(72, 18);
		this.m_lbGoalName.TabIndex = 1;
		this.m_lbGoalName.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒣ");
        StatusBarHelper.SetStatusBarText(this.m_lbGoalName, "");
		// 
		// m_tbTodaysGoal
		// 
		this.m_tbTodaysGoal.AcceptsReturn = true;
		this.m_tbTodaysGoal.AlwaysInEditMode = true;
		this.m_tbTodaysGoal.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_tbTodaysGoal.Location = new System.Drawing.Point(8, 48);
		this.m_tbTodaysGoal.Multiline = true;
		this.m_tbTodaysGoal.Name = StringDecoder.Decode("ᓖᒰᓘᓊᓕᒮᓍᓒᓝᓘᓛ");
		this.m_tbTodaysGoal.ReadOnly = true;
		this.m_tbTodaysGoal.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbTodaysGoal.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbTodaysGoal.Size = new System.Drawing.Size(736, 32);
        StatusBarHelper.SetStatusBarText(this.m_tbTodaysGoal, StringDecoder.Decode("ᒰᓘᓊᓕᒉᓜᓝᓊᓝᓎᓖᓎᓗᓝ"));
		this.m_tbTodaysGoal.TabIndex = 2;
		this.m_tbTodaysGoal.TabStop = false;
		// 
		// m_lbAnswer
		// 
		this.m_lbAnswer.Location = new System.Drawing.Point(8, 88);
		this.m_lbAnswer.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.m_lbAnswer.Size = new System.Drawing.Size(72, 18);
		this.m_lbAnswer.TabIndex = 4;
        StatusBarHelper.SetStatusBarText(this.m_lbAnswer, "");
		this.m_lbAnswer.Text = StringDecoder.Decode("ᒭᓎᓏᓒᓗᓒᓝᓒᓘᓗᒣ");
		// 
		// m_tbTodaysGoalWhy
		// 
		this.m_tbTodaysGoalWhy.AcceptsReturn = true;
		this.m_tbTodaysGoalWhy.AlwaysInEditMode = true;
		this.m_tbTodaysGoalWhy.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_tbTodaysGoalWhy.Location = new System.Drawing.Point(8, 104);
		this.m_tbTodaysGoalWhy.Multiline = true;
		this.m_tbTodaysGoalWhy.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.m_tbTodaysGoalWhy.ReadOnly = true;
		this.m_tbTodaysGoalWhy.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbTodaysGoalWhy.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbTodaysGoalWhy.Size = new System.Drawing.Size(816, 40);
        StatusBarHelper.SetStatusBarText(this.m_tbTodaysGoalWhy, StringDecoder.Decode("ᒰᓘᓊᓕᒉᓍᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ"));
		this.m_tbTodaysGoalWhy.TabIndex = 5;
		this.m_tbTodaysGoalWhy.TabStop = false;
		// 
		// m_lbQuestion
		// 
		this.m_lbQuestion.Location = new System.Drawing.Point(8, 152);
		this.m_lbQuestion.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒝ");
		this.m_lbQuestion.Size = new System.Drawing.Size(56, 18);
		this.m_lbQuestion.TabIndex = 6;
		this.m_lbQuestion.Text = StringDecoder.Decode("ᒻᓎᒏᓠᓛᓒᓝᓎᒣ");
        StatusBarHelper.SetStatusBarText(this.m_lbQuestion, "");
		// 
		// m_tbAnswer
		// 
		this.m_tbAnswer.AcceptsReturn = true;
		this.m_tbAnswer.AlwaysInEditMode = true;
		this.m_tbAnswer.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_tbAnswer.Location = new System.Drawing.Point(8, 168);
		this.m_tbAnswer.Multiline = true;
		this.m_tbAnswer.Name = StringDecoder.Decode("ᓖᒰᓘᓊᓕᒻᓎᓠᓛᓒᓝᓎᒮᓍᓒᓝᓘᓛ");
		this.m_tbAnswer.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbAnswer.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbAnswer.Size = new System.Drawing.Size(816, 40);
        StatusBarHelper.SetStatusBarText(this.m_tbAnswer, StringDecoder.Decode("ᒻᓎᓠᓛᓒᓝᓎᒉᓝᓑᓎᒉᓐᓘᓊᓕᒉᓜᓝᓊᓝᓎᓖᓎᓗᓝ"));
		this.m_tbAnswer.TabIndex = 7;
		// 
		// m_btOpenTodaysOutcome
		// 
		this.m_btOpenTodaysOutcome.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.m_btOpenTodaysOutcome.Location = new System.Drawing.Point(752, 48);
		this.m_btOpenTodaysOutcome.Name = StringDecoder.Decode("ᓖᒻᓎᓟᓒᓎᓠᒫᓞᓝᓝᓘᓗ");
        StatusBarHelper.SetStatusBarText(this.m_btOpenTodaysOutcome, StringDecoder.Decode("ᒻᓎᓟᓒᓎᓠᒉᓝᓑᓎᒉᓐᓘᓊᓕ"));
		this.m_btOpenTodaysOutcome.TabIndex = 3;
		this.m_btOpenTodaysOutcome.Text = StringDecoder.Decode("ᒏᒻᓎᓟᓒᓎᓠ");
		this.m_btOpenTodaysOutcome.Click += new System.EventHandler(this.DoOpenTodaysGoal);
		// 
		// m_gridChallenge
		// 
		this.m_gridChallenge.SetAllowExpand(false);
		this.m_gridChallenge.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
		this.m_gridChallenge.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_gridChallenge.SetAllowAddNew(true);
		this.m_gridChallenge.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.m_gridChallenge.SetHintText(null);
		this.m_gridChallenge.Location = new System.Drawing.Point(8, 432);
		this.m_gridChallenge.Name = StringDecoder.Decode("ᓖᒰᓘᓊᓕᒪᓌᓝᓒᓘᓗᓜᒰᓛᓒᓍ");
		this.m_gridChallenge.SetCaption(null);
		this.m_gridChallenge.SetAllowSort(true);
		this.m_gridChallenge.DisplayLayout.GroupByBox.Hidden = true;
		this.m_gridChallenge.SetShowRecordNumbers(true);
		this.m_gridChallenge.Size = new System.Drawing.Size(816, 104);
        StatusBarHelper.SetStatusBarText(this.m_gridChallenge, StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒉᓊᓜᓜᓘᓌᓒᓊᓝᓎᓍᒉᓠᓒᓝᓑᒉᓝᓑᓎᒉᓐᓘᓊᓕ"));
		this.m_gridChallenge.SyncWithCurrencyManager = false;
		this.m_gridChallenge.TabIndex = 15;
		this.m_gridChallenge.Text = StringDecoder.Decode("ᒰᓘᓊᓕᒉᒪᓌᓝᓒᓘᓗᓜ");
		// 
		// m_lbLegend
		// 
		this.m_lbLegend.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_lbLegend.Location = new System.Drawing.Point(8, 320);
		this.m_lbLegend.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒟ");
		this.m_lbLegend.Size = new System.Drawing.Size(816, 35);
        StatusBarHelper.SetStatusBarText(this.m_lbLegend, "");
		this.m_lbLegend.TabIndex = 14;
		this.m_lbLegend.Text = StringDecoder.Decode("ᒿᓒᓜᓞᓊᓕᓒᓣᓎᒉᓢᓘᓞᓛᓜᓎᓕᓏᒉᓠᓘᓛᓔᓒᓗᓐᒉᓘᓗᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕᒕᒉᓝᓊᓔᓒᓗᓐᒉᓝᓑᓎᒉᓜᓝᓎᓙᓜᒉᓊᓗᓍᒉᓊᓌᓝᓒᓘᓗᓜᒉᓝᓘᒉᓌᓘᓖᓙᓕᓎᓝᓎᒉᓒᓝᒗᒉᒽᓑᓎᓗᒉᓟᓒᓜᓞᓊᓕᓒᓣᓎᒉᓒᓝᒉᓏᓞᓕᓕᓢᒉᓌᓘᓖᓙᓕᓎᓝᓎᓍᒗ");
		// 
		// m_lbTaskInProgressTxt
		// 
		this.m_lbTaskInProgressTxt.Location = new System.Drawing.Point(8, 216);
		this.m_lbTaskInProgressTxt.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒞ");
		this.m_lbTaskInProgressTxt.Size = new System.Drawing.Size(64, 23);
        StatusBarHelper.SetStatusBarText(this.m_lbTaskInProgressTxt, "");
		this.m_lbTaskInProgressTxt.TabIndex = 8;
		this.m_lbTaskInProgressTxt.Text = StringDecoder.Decode("ᒪᓏᓏᓒᓛᓖᓊᓝᓒᓘᓗᒣ");
		this.m_lbTaskInProgressTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_tbTaskInProgressTxt
		// 
		this.m_tbTaskInProgressTxt.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_tbTaskInProgressTxt.Location = new System.Drawing.Point(64, 216);
		this.m_tbTaskInProgressTxt.Name = StringDecoder.Decode("ᓖᒪᓏᓏᓒᓛᓖᓊᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.m_tbTaskInProgressTxt.ReadOnly = true;
		this.m_tbTaskInProgressTxt.Size = new System.Drawing.Size(760, 21);
        StatusBarHelper.SetStatusBarText(this.m_tbTaskInProgressTxt, "");
		this.m_tbTaskInProgressTxt.TabIndex = 9;
		this.m_tbTaskInProgressTxt.TabStop = false;
		// 
		// m_lbNextTaskTxt
		// 
		this.m_lbNextTaskTxt.Location = new System.Drawing.Point(8, 248);
		this.m_lbNextTaskTxt.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒠ");
		this.m_lbNextTaskTxt.Size = new System.Drawing.Size(64, 23);
        StatusBarHelper.SetStatusBarText(this.m_lbNextTaskTxt, "");
		this.m_lbNextTaskTxt.TabIndex = 10;
		this.m_lbNextTaskTxt.Text = StringDecoder.Decode("ᒺᓞᓎᓜᓝᓒᓘᓗᒣ");
		this.m_lbNextTaskTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_tbNextTaskTxt
		// 
		this.m_tbNextTaskTxt.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_tbNextTaskTxt.Location = new System.Drawing.Point(64, 248);
		this.m_tbNextTaskTxt.Name = StringDecoder.Decode("ᓖᒺᓞᓎᓜᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.m_tbNextTaskTxt.ReadOnly = true;
		this.m_tbNextTaskTxt.Size = new System.Drawing.Size(760, 21);
        StatusBarHelper.SetStatusBarText(this.m_tbNextTaskTxt, "");
		this.m_tbNextTaskTxt.TabIndex = 11;
		this.m_tbNextTaskTxt.TabStop = false;
		// 
		// m_lbCompletedTaskTxt
		// 
		this.m_lbCompletedTaskTxt.Location = new System.Drawing.Point(8, 280);
		this.m_lbCompletedTaskTxt.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒡ");
		this.m_lbCompletedTaskTxt.Size = new System.Drawing.Size(64, 23);
        StatusBarHelper.SetStatusBarText(this.m_lbCompletedTaskTxt, "");
		this.m_lbCompletedTaskTxt.TabIndex = 12;
		this.m_lbCompletedTaskTxt.Text = StringDecoder.Decode("ᒿᓊᓕᓞᓎᓜᒣ");
		this.m_lbCompletedTaskTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_tbCompletedTaskTxt
		// 
		this.m_tbCompletedTaskTxt.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_tbCompletedTaskTxt.Location = new System.Drawing.Point(64, 280);
		this.m_tbCompletedTaskTxt.Name = StringDecoder.Decode("ᓖᒿᓊᓕᓞᓎᓜᒮᓍᓒᓝᓘᓛ");
		this.m_tbCompletedTaskTxt.ReadOnly = true;
		this.m_tbCompletedTaskTxt.Size = new System.Drawing.Size(760, 21);
        StatusBarHelper.SetStatusBarText(this.m_tbCompletedTaskTxt, "");
		this.m_tbCompletedTaskTxt.TabIndex = 13;
		this.m_tbCompletedTaskTxt.TabStop = false;
		// 
		// m_chkServerAddAgenda
		// 
		this.m_chkServerAddAgenda.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.m_chkServerAddAgenda.Checked = true;
		this.m_chkServerAddAgenda.CheckState = System.Windows.Forms.CheckState.Checked;
		this.m_chkServerAddAgenda.Location = new System.Drawing.Point(8, 544);
		this.m_chkServerAddAgenda.Name = StringDecoder.Decode("ᓖᒻᓎᓟᓒᓎᓠᒰᓘᓊᓕᒲᓖᓊᓐᓎᓜᒫᓘᓡ");
		this.m_chkServerAddAgenda.Size = new System.Drawing.Size(128, 20);
        StatusBarHelper.SetStatusBarText(this.m_chkServerAddAgenda, "");
		this.m_chkServerAddAgenda.TabIndex = 16;
		this.m_chkServerAddAgenda.Text = StringDecoder.Decode("ᒻᓎᓟᓒᓎᓠᒉᓐᓘᓊᓕᒉᓒᒏᓖᓊᓐᓎᓜ");
		this.m_chkServerAddAgenda.UseMnemonics = true;
		// 
		// m_tbCompletedTaskWhy
		// 
		this.m_tbCompletedTaskWhy.AcceptsReturn = true;
		this.m_tbCompletedTaskWhy.AlwaysInEditMode = true;
		this.m_tbCompletedTaskWhy.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_tbCompletedTaskWhy.Location = new System.Drawing.Point(8, 352);
		this.m_tbCompletedTaskWhy.Multiline = true;
		this.m_tbCompletedTaskWhy.Name = StringDecoder.Decode("ᓖᒿᓒᓜᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.m_tbCompletedTaskWhy.ReadOnly = true;
		this.m_tbCompletedTaskWhy.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbCompletedTaskWhy.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.m_tbCompletedTaskWhy.Size = new System.Drawing.Size(816, 72);
        StatusBarHelper.SetStatusBarText(this.m_tbCompletedTaskWhy, StringDecoder.Decode("ᒰᓘᓊᓕᒉᒿᓒᓜᓒᓘᓗ"));
		this.m_tbCompletedTaskWhy.TabIndex = 30;
		this.m_tbCompletedTaskWhy.TabStop = false;
		// 
		// GoalsControl
		// 
		this.Controls.Add(this.m_tbCompletedTaskWhy);
		this.Controls.Add(this.m_chkServerAddAgenda);
		this.Controls.Add(this.m_tbCompletedTaskTxt);
		this.Controls.Add(this.m_tbNextTaskTxt);
		this.Controls.Add(this.m_tbTaskInProgressTxt);
		this.Controls.Add(this.m_lbTaskInProgressTxt);
		this.Controls.Add(this.m_tbTodaysGoal);
		this.Controls.Add(this.m_tbTodaysGoalWhy);
		this.Controls.Add(this.m_tbAnswer);
		this.Controls.Add(this.m_gridChallenge);
		this.Controls.Add(this.m_lbLegend);
		this.Controls.Add(this.m_btOpenTodaysOutcome);
		this.Controls.Add(this.m_lbQuestion);
		this.Controls.Add(this.m_lbAnswer);
		this.Controls.Add(this.m_lbGoalName);
		this.Controls.Add(this.m_lbMyAgendaExplanation);
		this.Controls.Add(this.m_lbNextTaskTxt);
		this.Controls.Add(this.m_lbCompletedTaskTxt);
		this.Name = StringDecoder.Decode("ᒭᒹᓃᒰᓘᓊᓕᒻᓎᓟᓒᓎᓠᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(832, 568);
        StatusBarHelper.SetStatusBarText(this, "");
		((System.ComponentModel.ISupportInitialize)(this.m_tbTodaysGoal)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbTodaysGoalWhy)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbAnswer)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_gridChallenge)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbTaskInProgressTxt)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbNextTaskTxt)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbCompletedTaskTxt)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_tbCompletedTaskWhy)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion
	#region Methods
	private void DoOpenTodaysGoal(object sender,EventArgs e)
	{
		// The bounds check makes the button do nothing on an empty list or an out-of-range index.
		if(CurrentItemNumber >=0 && CurrentItemNumber< m_scedOutcomes.Count)
		{
			ProjectEntity outcome = (ProjectEntity) m_scedOutcomes[CurrentItemNumber] ;
            ViewFactory.OpenInformationForm(CurrentDocument(), 80, outcome.ProjectId, typeof(GoalMainForm), false);
		}
	}

	/// <summary>
	/// Shows the goal at the current item number: its name, definition and vision, affirmation,
	/// question and values, an empty rewrite box, and the goal's actions in the grid.
	/// </summary>
	protected virtual void SelectedGoalChanged()
	{
		ProjectEntity outcome = null;
		// The null check lets this run before the list exists. An index out of range, such as 0 on
		// an empty list, clears every field.
		if(m_scedOutcomes != null && CurrentItemNumber >= 0 && CurrentItemNumber < m_scedOutcomes.Count)
			outcome = (ProjectEntity) m_scedOutcomes[CurrentItemNumber];
		// The goal's details are only read here: a goal without its detail record shows empty texts.
		ProjectRecord goal = outcome != null ? outcome.GetOrCreateGoalRecord(false) : null;
		m_tbTodaysGoal.Text = outcome != null ? outcome.Name : string.Empty;
		m_tbTodaysGoalWhy.Text = goal != null ? goal.Definition : string.Empty;
		m_tbCompletedTaskWhy.Text = goal != null ? goal.Vision : string.Empty;
		m_tbTaskInProgressTxt.Text = goal != null ? goal.Affirmation : string.Empty;
		m_tbNextTaskTxt.Text = goal != null ? goal.Question : string.Empty;
		m_tbCompletedTaskTxt.Text = goal != null ? goal.Values : string.Empty;
		// The rewrite box is cleared on every goal change, so text typed there does not carry over
		// to the next goal.
		m_tbAnswer.Text = string.Empty;
		if(m_drvGoalActions != null)
			m_drvGoalActions.FilterOnGoalId(outcome != null ? outcome.ProjectId : Guid.Empty);
	}

	#endregion

	
	#region Main Members
	private System.Windows.Forms.Label m_lbMyAgendaExplanation;
	private System.Windows.Forms.Label m_lbGoalName;
	private MultilineTextEditor m_tbTodaysGoal;
	private System.Windows.Forms.Label m_lbAnswer;
	private MultilineTextEditor m_tbTodaysGoalWhy;
	private System.Windows.Forms.Label m_lbQuestion;
	private MultilineTextEditor m_tbAnswer;
	private Infragistics.Win.Misc.UltraButton m_btOpenTodaysOutcome;
	private RecordGrid m_gridChallenge;
	private System.Windows.Forms.Label m_lbLegend;
	private System.Windows.Forms.Label m_lbTaskInProgressTxt;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor m_tbTaskInProgressTxt;
	private System.Windows.Forms.Label m_lbNextTaskTxt;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor m_tbNextTaskTxt;
	private System.Windows.Forms.Label m_lbCompletedTaskTxt;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor m_tbCompletedTaskTxt;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_chkServerAddAgenda;
	private MultilineTextEditor m_tbCompletedTaskWhy;
	private System.ComponentModel.IContainer components = null;
	/// <summary>
	/// Built once by DetailSyncEnabled and then shared with the base item list through the adapter
	/// in LoadData. Assigning a new list here would leave the adapter wrapping the old one.
	/// </summary>
	private ArrayList m_scedOutcomes;
	/// <summary>
	/// Null until the first LoadData(true). SelectedGoalChanged skips filtering while it is null.
	/// </summary>
	private GoalActionList m_drvGoalActions;
	#endregion
}

public partial class DocumentModel
{
	/// <summary>
	/// The name of a goal in the daily planner's item captions ("Go to Next ..."): the display name
	/// the goal records give their type.
	/// </summary>
	public string GetDisplayName()
	{
		// Returns the same decoded text on every call, whatever the document holds.
		return StringDecoder.Decode("ᒰᓘᓊᓕ");
	}
}
