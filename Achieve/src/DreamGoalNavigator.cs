/*
 * Steps the user through two levels of records: high-priority open dreams from the Projects table
 * and, for the dream shown, its high-priority open goals with their sub-goals flattened in tree
 * order. dreamIndex and goalIndex form a shared cursor; the navigation methods change them and
 * then call UpdateDreamNavigator, which reloads goals only when the dream under the cursor changes
 * and fills the read-only boxes. One step past the last dream is an end position with no dream,
 * where the goals shown are those with no parent. The dream list is built only when LoadData runs
 * with Initialize true, and canLoadItems gates every query.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Common;
using Dalriza.Common.Layout;
using Dalriza.Record;

/// <summary>
/// For when the user wants to refocus quickly.
/// </summary>
public partial class DreamGoalNavigator : WeekPlannerForm.WeekPlannerInfo
{
    /// <summary>
    /// Our default constructor.
    /// </summary>
    public DreamGoalNavigator()
    {
        dreamItems = new ArrayList();
        // A fresh random id differs from every dream id and from Guid.Empty, so the first
        // UpdateDreamNavigator call always loads goals.
        selectedDreamId = Guid.NewGuid();
        goalItems = new ArrayList();
        // -1 marks "not loaded yet"; LoadData checks it to set the starting position and focus.
        dreamIndex = -1;
        goalIndex = -1;
        isFirstEnter = true;
        currentDreamId = Guid.Empty;
        currentGoalId = Guid.Empty;

        //
        // Required for designer support.
        //
        InitializeComponent();

        // The two panels get equal weights, so mainPanel's height is shared evenly between the
        // dream half and the goal half.
        layout = new Springer();
        layout.ContainerControl = mainPanel;
        layout.Orientation = SpringerOrientation.Vertical;
        layout.AddControl(dreamPanel, 1d);
        layout.AddControl(goalPanel, 1d);
    }


    /// <summary>
    /// Move to the next item.
    /// </summary>
    /// <returns>TRUE if we moved; otherwise, FALSE.</returns>
    public override bool NextItem()
    {
        if (CanMoveToNextItem == true)
        {
            // Once goalIndex is at or past the end, including the int.MaxValue that PreviousItem
            // sets, it is pinned to Count instead of incremented, so it cannot overflow.
            goalIndex = (goalIndex >= goalItems.Count) ? goalItems.Count : goalIndex + 1;
            // The last goal was passed, so the step moves to the next dream. With 2 goals,
            // goalIndex 1 becomes 2 here, and the dream advances with goalIndex reset to 0.
            if (goalIndex >= goalItems.Count)
            {
                // Called with the dream id recorded by the last UpdateDreamNavigator, before the
                // index moves.
                ImportHelpers.ShowOwnerImages(CurrentDocument(), currentDreamId);
                dreamIndex++;
                int ciDream = dreamItems.Count;
                // dreamIndex may equal the dream count, which is the end position. The goal note
                // gets focus there because no dream is shown.
                if (dreamIndex <= ciDream)
                {
                    goalIndex = 0;
                    dreamNoteBox.Clear();
                    goalNoteBox.Clear();
                    if (dreamIndex < ciDream)
                        dreamNoteBox.Focus();
                    else
                        goalNoteBox.Focus();
                }
            }
            else // If on a new goal....
            {
                // Uses the goal id recorded by the last update, before UpdateDreamNavigator moves
                // it to the new goal.
                ImportHelpers.ShowOwnerImages(CurrentDocument(), currentGoalId);
                goalNoteBox.Clear(); // Clear the goal note box.
                goalNoteBox.Focus(); // Focus on this box.
            }
            UpdateDreamNavigator();
            // The result comes from the new position, so it tells whether a further forward step
            // exists, not whether this one happened.
            return CanMoveToNextItem;
        }
        return false;
    }


    /// <summary>
    /// Move to the previous item.
    /// </summary>
    /// <returns>TRUE if we moved; otherwise, FALSE.</returns>
    public override bool PreviousItem()
    {
        if (CanMoveToPreviousItem == true)
        {
            goalIndex--;
            // Are we moving back into the dream note edit box?
            if (goalIndex < 0)
            {
                // Steps back to the previous dream, staying at 0 for the first one. goalIndex set
                // to int.MaxValue leaves the goal boxes empty, and the next back step clamps it to
                // the last goal.
                dreamIndex = Math.Max(0, dreamIndex - 1);
                goalIndex = int.MaxValue;
                dreamNoteBox.Clear();
                goalNoteBox.Clear();
                dreamNoteBox.Focus();
            }
            else
            {
                // Clamps a past-the-end index such as int.MaxValue - 1 down to the last goal. With
                // no goals, Max(0, -1) gives 0.
                goalIndex = Math.Max(0, Math.Min(goalIndex, goalItems.Count - 1));
                goalNoteBox.Clear();
                goalNoteBox.Focus();
            }

            UpdateDreamNavigator();
            return true;
        }
        return false;
    }


    /// <summary>
    /// Move to the start of the "counter" (i.e.: the record number displayed on the bottom of your navigator).
    /// </summary>
    public override void MoveItemCounterToStart()
    {
        // The base counter is reset first, then the cursor goes to the first dream and its first
        // goal.
        base.MoveItemCounterToStart();
        dreamIndex = 0;
        goalIndex = 0;
        UpdateDreamNavigator();
        dreamNoteBox.Clear();
        dreamNoteBox.Focus();
    }


    /// <summary>
    /// Move to the end of the "counter" (i.e.: the record number displayed on the bottom of your navigator).
    /// </summary>
    public override void MoveItemCounterToEnd()
    {
        base.MoveItemCounterToEnd();
        // The end position loads the goals that have no parent dream.
        dreamIndex = dreamItems.Count;
        UpdateDreamNavigator();

        if (goalItems.Count > 0)
        {
            goalIndex = Math.Max(0, goalItems.Count - 1);
            UpdateDreamNavigator();
        }
        else // goals count == 0.
        {
            // With no parentless goals, the cursor falls back to the last dream. Setting goalIndex
            // to 0 and updating loads that dream's goals, so the second update can pick the last
            // of them. For 3 dreams this gives dreamIndex 2 and its final goal.
            dreamIndex = Math.Max(0, dreamItems.Count - 1);
            goalIndex = 0;
            UpdateDreamNavigator();
            goalIndex = Math.Max(0, goalItems.Count - 1);
            UpdateDreamNavigator();
        }
        dreamNoteBox.Clear();
        goalNoteBox.Clear();
        // Focus follows whether a goal ended up under the cursor.
        if (goalItems.Count > 0)
            goalNoteBox.Focus();
        else
            dreamNoteBox.Focus();
    }


    #region Base Record Trigger Form Methods.

    /// <summary>
    /// Initialize our control values.
    /// </summary>
    protected override void InitializeControls()
    {
        base.InitializeControls();
        // All six boxes are registered, including the two editable note boxes.
        base.DetailSyncEnabled.RegisterNonModifyControl(dreamNameBox);
        base.DetailSyncEnabled.RegisterNonModifyControl(dreamDetailBox);
        base.DetailSyncEnabled.RegisterNonModifyControl(dreamNoteBox);
        base.DetailSyncEnabled.RegisterNonModifyControl(this.goalNameBox);
        base.DetailSyncEnabled.RegisterNonModifyControl(this.goalDetailBox);
        base.DetailSyncEnabled.RegisterNonModifyControl(this.goalNoteBox);
    }


    /// <summary>
    /// Load our data.
    /// </summary>
    /// <param name="Initialize"></param>
    protected override void LoadData(bool Initialize)
    {
        base.LoadData(Initialize);
        AchieveApplication ciGlobal = AchieveApplication.GetApplication();

        // Read before the dream list is built, because DetailSyncEnabled and LoadGoalsForDream
        // both check this flag.
        canLoadItems = ciGlobal.AllowsNoteCommands;
        _ = base.DetailSyncEnabled;

        // If initializing....
        if (Initialize == true)
        {
            // Both tables are registered before the dream list is queried.
            RegisterRecordTable(MainDatabaseConnection().Projects);
            RegisterRecordTable(MainDatabaseConnection().ProjectCategories);
            //
            // Load our dreams.
            //
            DetailSyncEnabled();
        }

        // If just starting....
        if (dreamIndex < 0)
        {
            dreamIndex = 0;
            goalIndex = 0;
            goalNoteBox.Text = string.Empty;
            dreamNoteBox.Text = string.Empty;

            if (dreamItems.Count > 0)
                dreamNoteBox.Focus();
            else
                goalNoteBox.Focus();
        }

        // Runs on every load, so the boxes and goals follow any rebuilt dream list.
        UpdateDreamNavigator();
    }

    /// <summary>
    /// Save our data.
    /// </summary>
    protected override void SaveData()
    {
        base.SaveData();
    }


    /// <summary>
    /// Validate our data.
    /// </summary>
    /// <returns></returns>
    protected override bool ValidateData()
    {
        if (!base.ValidateData())
            return false;
        return true;
    }


    /// <summary>
    /// Update our item info.  This updates the counter on the bottom of your navigator.
    /// </summary>
    protected override void UpdateItemInfo()
    {
        base.UpdateItemInfo();
        // Refreshes the boxes after the base class updates its counter.
        UpdateDreamNavigator();
    }

    #endregion Base Record Trigger Form Methods.


    /// <summary>
    /// When our loading or refreshing, we need to compile the collection of dreams.
    /// </summary>
    protected void DetailSyncEnabled()
    {
        if (canLoadItems == true)
        {
            // The query is narrowed by a type value of 2 and sorted, then each record is checked
            // again in code.
            RecordSelectCriteria loSelectCriteria = new RecordSelectCriteria(true);
            loSelectCriteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), RecordFilterOperator.Equal, 2);
            loSelectCriteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
            ArrayList pclItems = MainDatabaseConnection().Projects.SelectBase(loSelectCriteria);

            // Capacity is the query count, an upper bound since records are skipped below.
            // dreamIndex is not reset here, so a rebuilt list keeps the old index.
            dreamItems = new ArrayList(pclItems.Count);
            ProjectEntity loItem;
            ProjectStatus lStatus;
            foreach (object item in pclItems)
            {
                loItem = (ProjectEntity)item;
                if (loItem.ProjectType != ProjectGoalType.Dream)
                    continue;
                if (loItem.IsClosed == true)
                    continue;
                lStatus = loItem.Status;
                if (lStatus == ProjectStatus.Proposed || lStatus == ProjectStatus.Postponed)
                    continue;
                // Dreams are ranked by effective priority; only those in the High range are kept.
                if (DataRecord.GetPriorityRange(loItem.GetEffectivePriority(true, true)) != PriorityRange.High)
                    continue;

                dreamItems.Add(loItem);
            }
        }
        else
        {
            // With the flag off the list is empty, so only the end position is reachable.
            dreamItems = new ArrayList();
            return;
        }
    }


    /// <summary>
    /// Load our goals collection from our dreams.
    /// </summary>
    /// <param name="pgDreamGuid"></param>
    protected void LoadGoalsForDream(Guid pgDreamGuid)
    {
        if (canLoadItems == true)
        {
            RecordSelectCriteria loSelectCriteria = new RecordSelectCriteria(true);
            // The same query as for dreams, but with a type value of 1.
            loSelectCriteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), RecordFilterOperator.Equal, 1);
            // A goal under no dream holds no parent id, so the end position (no dream) asks for none.
            loSelectCriteria.AddRecordIdFilter(StringDecoder.Decode("ᒹᓊᓛᓎᓗᓝᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.Equal, DataRecord.IsValidId(pgDreamGuid) ? (object)pgDreamGuid : null);
            // Recorded so UpdateDreamNavigator skips reloading while the same dream stays under
            // the cursor. With canLoadItems false neither this id nor goalItems changes.
            selectedDreamId = pgDreamGuid;
            loSelectCriteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
            ArrayList pclItems = MainDatabaseConnection().Projects.SelectBase(loSelectCriteria);

            goalItems = new ArrayList(pclItems.Count);

            ProjectEntity loItem;
            ProjectStatus lStatus;
            foreach (object item in pclItems)
            {
                loItem = (ProjectEntity)item;
                if (loItem.ProjectType != ProjectGoalType.Goal)
                    continue;
                if (loItem.IsClosed == true)
                    continue;
                lStatus = loItem.Status;
                if (lStatus == ProjectStatus.Proposed || lStatus == ProjectStatus.Postponed)
                    continue;
                if (DataRecord.GetPriorityRange(loItem.GetEffectivePriority(true, true)) != PriorityRange.High)
                    continue;

                goalItems.Add(loItem);
                // Each goal is followed at once by its kept descendants, depth first. Goals A
                // (children A1, A2) and B give A, A1, A2, B.
                LoadChildGoals(goalItems, loItem);  // Yeah we're calling a recursion method.
            }
        }
    }


    /// <summary>
    /// Recursion to load all sub-goals.
    /// </summary>
    /// <param name="pcGoals"></param>
    /// <param name="poItem"></param>
    protected void LoadChildGoals(ArrayList pcGoals, ProjectEntity poItem)
    {
        RecordSelectCriteria loSelectCriteria = new RecordSelectCriteria(true);
        loSelectCriteria.AddFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓢᓙᓎ"), RecordFilterOperator.Equal, 1);
        loSelectCriteria.AddSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true);
        // Queries the direct children of poItem with the same type filter and sort as the
        // top-level goals.
        ArrayList pclSubItems = poItem.ChildProjects.SelectRecords(loSelectCriteria);

        ProjectEntity loItem;
        ProjectStatus lStatus;

        foreach (object subitem in pclSubItems)
        {
            loItem = (ProjectEntity)subitem;
            if (loItem.ProjectType != ProjectGoalType.Goal)
                continue;
            if (loItem.IsClosed == true)
                continue;
            lStatus = loItem.Status;
            if (lStatus == ProjectStatus.Proposed || lStatus == ProjectStatus.Postponed)
                continue;
            // Child goals are tested on their own Priority, while top-level goals use
            // GetEffectivePriority.
            if (DataRecord.GetPriorityRange(loItem.Priority) != PriorityRange.High)
                continue;

            pcGoals.Add(loItem);
            // A skipped child is not recursed into, so its whole subtree is left out. Recursion
            // depth equals the goal nesting depth.
            LoadChildGoals(pcGoals, loItem);  // Yeah we're calling a recursion method.
        }
    }


    /// <summary>
    /// Shows the dream at dreamIndex and the goal at goalIndex. Past the last dream (the end
    /// position) no dream is shown and the goals are those under no dream. The goals are reloaded
    /// only when the dream changes; an index out of range shows empty boxes.
    /// </summary>
    protected void UpdateDreamNavigator()
    {
        ProjectEntity dream = null;
        if (dreamIndex >= 0 && dreamIndex < dreamItems.Count)
            dream = (ProjectEntity)dreamItems[dreamIndex];
        Guid dreamId = (dream != null) ? dream.ProjectId : Guid.Empty;
        // Compared with the id the goals were last loaded for, not with the previous cursor, so
        // rebuilding the dream list alone does not reload goals.
        if (dreamId != selectedDreamId)
            LoadGoalsForDream(dreamId);
        // Kept for NextItem, which passes it to ShowOwnerImages before moving on.
        currentDreamId = dreamId;
        dreamNameBox.Text = (dream != null) ? dream.Name : string.Empty;
        dreamDetailBox.Text = (dream != null) ? dream.Description : string.Empty;
        // The open button is enabled only when a dream is shown, and is off at the end position.
        dreamOpenButton.Enabled = (dream != null);

        ProjectEntity goal = null;
        if (goalIndex >= 0 && goalIndex < goalItems.Count)
            goal = (ProjectEntity)goalItems[goalIndex];
        currentGoalId = (goal != null) ? goal.ProjectId : Guid.Empty;
        goalNameBox.Text = (goal != null) ? goal.Name : string.Empty;
        goalDetailBox.Text = (goal != null) ? goal.Description : string.Empty;
        goalOpenButton.Enabled = (goal != null);
    }


    /// <summary>
    /// When we first enter this record trigger form, we focus on the dream note.
    /// </summary>
    /// <param name="evtArgs"></param>
    protected override void OnEnter(EventArgs evtArgs)
    {
        base.OnEnter(evtArgs);
        // Focus is set only on the first entry; later entries keep whatever the user focused.
        if (isFirstEnter == true)
        {
            isFirstEnter = false;
            dreamNoteBox.Focus();
        }
    }


    /// <summary>
    /// Dispose our controls.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (ownedResource != null)
                ownedResource.Dispose();
        }
        base.Dispose(disposing);
    }


    /// <summary>
    /// Determines whether we can move to the next item.
    /// </summary>
    public override bool CanMoveToNextItem
    {
        get
        {
            // At the end position dreamIndex equals the dream count, so only the remaining goals
            // allow a forward step.
            if (goalIndex < goalItems.Count)
                return true;
            if (dreamIndex < dreamItems.Count)
                return true;
            return false;
        }
    }


    /// <summary>
    /// Determines whether we can move to the previous item.
    /// </summary>
    public override bool CanMoveToPreviousItem
    {
        get
        {
            // At dream 0 with goalIndex 0, there is nothing earlier.
            if (dreamIndex > 0 || goalIndex > 0)
                return true;
            return false;
        }
    }


    /// <summary>
    /// The name to show for the toolbar's name.
    /// </summary>
    protected override string ToolbarItemName
    {
        get
        {
            // The page's own caption format (a lost message resource taking the document's dream and
            // goal words) did not come with the source: the wizard's item word stands in.
            return base.ToolbarItemName;
        }
    }


    #region Windows Form Designer generated code
    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
        this.pageTitleLabel = new System.Windows.Forms.Label();
        this.headerLabel = new System.Windows.Forms.Label();
        this.dreamNameBox = new MultilineTextEditor();
        this.dreamDetailLabel = new System.Windows.Forms.Label();
        this.dreamDetailBox = new MultilineTextEditor();
        this.mainPanel = new System.Windows.Forms.Panel();
        this.goalPanel = new System.Windows.Forms.Panel();
        this.goalOpenButton = new Infragistics.Win.Misc.UltraButton();
        this.goalNoteBox = new MultilineTextEditor();
        this.goalNoteLabel = new System.Windows.Forms.Label();
        this.goalDetailBox = new MultilineTextEditor();
        this.goalDetailLabel = new System.Windows.Forms.Label();
        this.goalNameBox = new MultilineTextEditor();
        this.goalNameLabel = new System.Windows.Forms.Label();
        this.dreamPanel = new System.Windows.Forms.Panel();
        this.dreamOpenButton = new Infragistics.Win.Misc.UltraButton();
        this.dreamNoteBox = new MultilineTextEditor();
        this.dreamNoteLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.dreamNameBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dreamDetailBox)).BeginInit();
        this.mainPanel.SuspendLayout();
        this.goalPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.goalNoteBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.goalDetailBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.goalNameBox)).BeginInit();
        this.dreamPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dreamNoteBox)).BeginInit();
        this.SuspendLayout();
        // 
        // pageTitleLabel
        // 
        this.pageTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.pageTitleLabel.Location = new System.Drawing.Point(8, 8);
        this.pageTitleLabel.Name = "labelHome";
        this.pageTitleLabel.Size = new System.Drawing.Size(448, 32);
        this.StatusBarHelper.SetStatusBarText(this.pageTitleLabel, "");
        this.pageTitleLabel.TabIndex = 1;
        this.pageTitleLabel.Text = "This section lets you refocus quickly on your dreams and goals.  For your Dreams " +
            "& Goals in Order of Priority screen, you can change the order of your projects b" +
            "y going to ? then Resolutions and Priorities.";
        // 
        // headerLabel
        // 
        this.headerLabel.Location = new System.Drawing.Point(8, 8);
        this.headerLabel.Name = "labelName";
        this.headerLabel.Size = new System.Drawing.Size(208, 23);
        this.StatusBarHelper.SetStatusBarText(this.headerLabel, "");
        this.headerLabel.TabIndex = 3;
        this.headerLabel.Text = "Title of Goal:";
        this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // dreamNameBox
        // 
        this.dreamNameBox.AcceptsReturn = true;
        this.dreamNameBox.AlwaysInEditMode = true;
        this.dreamNameBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.dreamNameBox.Location = new System.Drawing.Point(8, 32);
        this.dreamNameBox.Multiline = true;
        this.dreamNameBox.Name = "pgTopic";
        this.dreamNameBox.ReadOnly = true;
        this.dreamNameBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.dreamNameBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.dreamNameBox.Size = new System.Drawing.Size(368, 32);
        this.StatusBarHelper.SetStatusBarText(this.dreamNameBox, "Title of Goal Text Box");
        this.dreamNameBox.TabIndex = 4;
        this.dreamNameBox.TabStop = false;
        // 
        // dreamDetailLabel
        // 
        this.dreamDetailLabel.Location = new System.Drawing.Point(8, 72);
        this.dreamDetailLabel.Name = "labelTopic";
        this.dreamDetailLabel.Size = new System.Drawing.Size(64, 32);
        this.StatusBarHelper.SetStatusBarText(this.dreamDetailLabel, "");
        this.dreamDetailLabel.TabIndex = 5;
        this.dreamDetailLabel.Text = "Description:";
        // 
        // dreamDetailBox
        // 
        this.dreamDetailBox.AcceptsReturn = true;
        this.dreamDetailBox.AlwaysInEditMode = true;
        this.dreamDetailBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.dreamDetailBox.Location = new System.Drawing.Point(8, 88);
        this.dreamDetailBox.Multiline = true;
        this.dreamDetailBox.Name = "pgHowWillYouAlign";
        this.dreamDetailBox.ReadOnly = true;
        this.dreamDetailBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.dreamDetailBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.dreamDetailBox.Size = new System.Drawing.Size(448, 64);
        this.StatusBarHelper.SetStatusBarText(this.dreamDetailBox, "Title of Goal\'s Description Text Box");
        this.dreamDetailBox.TabIndex = 6;
        this.dreamDetailBox.TabStop = false;
        // 
        // mainPanel
        // 
        this.mainPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.mainPanel.Controls.Add(this.goalPanel);
        this.mainPanel.Controls.Add(this.dreamPanel);
        this.mainPanel.Location = new System.Drawing.Point(0, 40);
        this.mainPanel.Name = "AchieveTopic";
        this.mainPanel.Size = new System.Drawing.Size(464, 448);
        this.StatusBarHelper.SetStatusBarText(this.mainPanel, "");
        this.mainPanel.TabIndex = 0;
        // 
        // goalPanel
        // 
        this.goalPanel.Controls.Add(this.goalOpenButton);
        this.goalPanel.Controls.Add(this.goalNoteBox);
        this.goalPanel.Controls.Add(this.goalNoteLabel);
        this.goalPanel.Controls.Add(this.goalDetailBox);
        this.goalPanel.Controls.Add(this.goalDetailLabel);
        this.goalPanel.Controls.Add(this.goalNameBox);
        this.goalPanel.Controls.Add(this.goalNameLabel);
        this.goalPanel.Location = new System.Drawing.Point(0, 232);
        this.goalPanel.Name = "panelGoal";
        this.goalPanel.Size = new System.Drawing.Size(464, 208);
        this.StatusBarHelper.SetStatusBarText(this.goalPanel, "");
        this.goalPanel.TabIndex = 1;
        // 
        // goalOpenButton
        // 
        this.goalOpenButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.goalOpenButton.Location = new System.Drawing.Point(384, 24);
        this.goalOpenButton.Name = "br_ClearGoalNote";
        this.StatusBarHelper.SetStatusBarText(this.goalOpenButton, "");
        this.goalOpenButton.TabIndex = 2;
        this.goalOpenButton.TabStop = false;
        this.goalOpenButton.Text = "Clear";
        this.goalOpenButton.Click += new System.EventHandler(this.goalOpenButton_Click);
        // 
        // goalNoteBox
        // 
        this.goalNoteBox.AcceptsReturn = true;
        this.goalNoteBox.AlwaysInEditMode = true;
        this.goalNoteBox.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.goalNoteBox.Location = new System.Drawing.Point(8, 168);
        this.goalNoteBox.Multiline = true;
        this.goalNoteBox.Name = "textBoxEditor55";
        this.goalNoteBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.goalNoteBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.goalNoteBox.Size = new System.Drawing.Size(448, 32);
        this.StatusBarHelper.SetStatusBarText(this.goalNoteBox, "Goal Note Text Box");
        this.goalNoteBox.TabIndex = 1;
        // 
        // goalNoteLabel
        // 
        this.goalNoteLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
        this.goalNoteLabel.Location = new System.Drawing.Point(8, 152);
        this.goalNoteLabel.Name = "labelTextBoxControl3";
        this.StatusBarHelper.SetStatusBarText(this.goalNoteLabel, "");
        this.goalNoteLabel.TabIndex = 0;
        this.goalNoteLabel.Text = "Goal Note:";
        // 
        // goalDetailBox
        // 
        this.goalDetailBox.AcceptsReturn = true;
        this.goalDetailBox.AlwaysInEditMode = true;
        this.goalDetailBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.goalDetailBox.Location = new System.Drawing.Point(8, 80);
        this.goalDetailBox.Multiline = true;
        this.goalDetailBox.Name = "textBoxEditor51";
        this.goalDetailBox.ReadOnly = true;
        this.goalDetailBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.goalDetailBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.goalDetailBox.Size = new System.Drawing.Size(448, 64);
        this.StatusBarHelper.SetStatusBarText(this.goalDetailBox, "Goal Name Title of Goal\'s Description Text Box");
        this.goalDetailBox.TabIndex = 6;
        this.goalDetailBox.TabStop = false;
        // 
        // goalDetailLabel
        // 
        this.goalDetailLabel.Location = new System.Drawing.Point(8, 64);
        this.goalDetailLabel.Name = "labelTextBoxControl1";
        this.StatusBarHelper.SetStatusBarText(this.goalDetailLabel, "");
        this.goalDetailLabel.TabIndex = 5;
        this.goalDetailLabel.Text = "Description:";
        // 
        // goalNameBox
        // 
        this.goalNameBox.AcceptsReturn = true;
        this.goalNameBox.AlwaysInEditMode = true;
        this.goalNameBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.goalNameBox.Location = new System.Drawing.Point(8, 24);
        this.goalNameBox.Multiline = true;
        this.goalNameBox.Name = "textBoxEditor53";
        this.goalNameBox.ReadOnly = true;
        this.goalNameBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.goalNameBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.goalNameBox.Size = new System.Drawing.Size(368, 32);
        this.StatusBarHelper.SetStatusBarText(this.goalNameBox, "Goal Name of Goal Text Box");
        this.goalNameBox.TabIndex = 4;
        this.goalNameBox.TabStop = false;
        // 
        // goalNameLabel
        // 
        this.goalNameLabel.Location = new System.Drawing.Point(8, 8);
        this.goalNameLabel.Name = "ltbl_GoalTitle";
        this.goalNameLabel.Size = new System.Drawing.Size(216, 23);
        this.StatusBarHelper.SetStatusBarText(this.goalNameLabel, "");
        this.goalNameLabel.TabIndex = 3;
        this.goalNameLabel.Text = "Title of Goal:";
        // 
        // dreamPanel
        // 
        this.dreamPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.dreamPanel.Controls.Add(this.dreamOpenButton);
        this.dreamPanel.Controls.Add(this.dreamNoteBox);
        this.dreamPanel.Controls.Add(this.dreamNoteLabel);
        this.dreamPanel.Controls.Add(this.dreamDetailBox);
        this.dreamPanel.Controls.Add(this.dreamDetailLabel);
        this.dreamPanel.Controls.Add(this.headerLabel);
        this.dreamPanel.Controls.Add(this.dreamNameBox);
        this.dreamPanel.Location = new System.Drawing.Point(0, 8);
        this.dreamPanel.Name = "panelDream";
        this.dreamPanel.Size = new System.Drawing.Size(464, 216);
        this.StatusBarHelper.SetStatusBarText(this.dreamPanel, "");
        this.dreamPanel.TabIndex = 0;
        // 
        // dreamOpenButton
        // 
        this.dreamOpenButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.dreamOpenButton.Location = new System.Drawing.Point(384, 32);
        this.dreamOpenButton.Name = "br_ClearDreamNote";
        this.StatusBarHelper.SetStatusBarText(this.dreamOpenButton, "");
        this.dreamOpenButton.TabIndex = 2;
        this.dreamOpenButton.TabStop = false;
        this.dreamOpenButton.Text = "Clear";
        this.dreamOpenButton.Click += new System.EventHandler(this.dreamOpenButton_Click);
        // 
        // dreamNoteBox
        // 
        this.dreamNoteBox.AcceptsReturn = true;
        this.dreamNoteBox.AlwaysInEditMode = true;
        this.dreamNoteBox.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.dreamNoteBox.Location = new System.Drawing.Point(8, 176);
        this.dreamNoteBox.Multiline = true;
        this.dreamNoteBox.Name = "textBoxEditorGoalNote";
        this.dreamNoteBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.dreamNoteBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
        this.dreamNoteBox.Size = new System.Drawing.Size(448, 32);
        this.StatusBarHelper.SetStatusBarText(this.dreamNoteBox, "Dream Note Between Title of Goal\'s Description Text Box And This One");
        this.dreamNoteBox.TabIndex = 1;
        // 
        // dreamNoteLabel
        // 
        this.dreamNoteLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.dreamNoteLabel.Location = new System.Drawing.Point(8, 160);
        this.dreamNoteLabel.Name = "labelTextBoxControl4";
        this.dreamNoteLabel.Size = new System.Drawing.Size(48, 32);
        this.StatusBarHelper.SetStatusBarText(this.dreamNoteLabel, "");
        this.dreamNoteLabel.TabIndex = 0;
        this.dreamNoteLabel.Text = "Dream Note:";
        // 
        // DreamGoalNavigator
        // 
        this.Controls.Add(this.mainPanel);
        this.Controls.Add(this.pageTitleLabel);
        this.Name = "WFRefocusQuicklyTasksForm";
        this.Size = new System.Drawing.Size(464, 496);
        this.StatusBarHelper.SetStatusBarText(this, "");
        ((System.ComponentModel.ISupportInitialize)(this.dreamNameBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dreamDetailBox)).EndInit();
        this.mainPanel.ResumeLayout(false);
        this.goalPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.goalNoteBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.goalDetailBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.goalNameBox)).EndInit();
        this.dreamPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dreamNoteBox)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion


    #region Event Handlers

    /// <summary>
    /// Called when user clicked on the dream's button; opens the current dream.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dreamOpenButton_Click(object sender, EventArgs e)
    {
        // Guards the end position, where dreamIndex equals the count and no dream exists.
        if (dreamIndex >= 0 && dreamIndex < dreamItems.Count)
        {
            ProjectEntity d = (ProjectEntity)dreamItems[dreamIndex];
            // Opens the dream's record in GoalMainForm, using the same call as the goal button.
            ViewFactory.OpenInformationForm(CurrentDocument(), 80, d.ProjectId, typeof(GoalMainForm), false);
        }
    }


    /// <summary>
    /// Called when user clicked on the goal's button; opens the current goal.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void goalOpenButton_Click(object sender, EventArgs e)
    {
        // goalIndex may be int.MaxValue or past the end after navigation, so it is range-checked.
        if (goalIndex >= 0 && goalIndex < goalItems.Count)
        {
            ProjectEntity g = (ProjectEntity)goalItems[goalIndex];
            ViewFactory.OpenInformationForm(CurrentDocument(), 80, g.ProjectId, typeof(GoalMainForm), false);
        }
    }

    #endregion Event Handlers

    #region Variable Declarations

    private MultilineTextEditor dreamNameBox;
    private Label dreamDetailLabel;
    private MultilineTextEditor dreamDetailBox;
    private Panel mainPanel;
    private Panel dreamPanel;
    private Label dreamNoteLabel;
    private MultilineTextEditor dreamNoteBox;
    private Panel goalPanel;
    private Label goalNameLabel;
    private Label goalDetailLabel;
    private Label goalNoteLabel;
    private Infragistics.Win.Misc.UltraButton dreamOpenButton;
    private Infragistics.Win.Misc.UltraButton goalOpenButton;
    private Label pageTitleLabel;
    private MultilineTextEditor goalNameBox;
    private MultilineTextEditor goalDetailBox;
    private MultilineTextEditor goalNoteBox;
    private Label headerLabel;
    private IContainer ownedResource;
    /// <summary>
    /// Lays out the two panels inside mainPanel, set up in the constructor.
    /// </summary>
    private Springer layout;
    /// <summary>
    /// Holds only dreams that pass the filters in DetailSyncEnabled, in query order.
    /// </summary>
    private ArrayList dreamItems;
    /// <summary>
    /// The dream id whose goals are in goalItems, or Guid.Empty for the goals with no parent.
    /// </summary>
    private Guid selectedDreamId;
    private ArrayList goalItems;
    /// <summary>
    /// Ranges from 0 to dreamItems.Count after loading, where Count is the end position.
    /// </summary>
    private int dreamIndex;
    /// <summary>
    /// Can sit past the end, up to int.MaxValue; those values show empty goal boxes.
    /// </summary>
    private int goalIndex;
    private bool isFirstEnter;
    /// <summary>
    /// Set in each LoadData call from the application's AllowsNoteCommands.
    /// </summary>
    private bool canLoadItems;
    /// <summary>
    /// Set by UpdateDreamNavigator and read by NextItem; it is Guid.Empty when no item is shown.
    /// </summary>
    private Guid currentDreamId;
    private Guid currentGoalId;

    #endregion Variable Declarations
}
