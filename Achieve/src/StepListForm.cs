/*
 * Shows the document's goals in a record grid. The constructor restores the grid layout stored in
 * the document under this view's command context id. It then binds a ProjectCollection filtered to
 * the Goal project type. Commands reach the form through one static AttributeCommandRouter built
 * for the StepListForm type, which falls back to ChildViewBase.DefaultRoute. New goals and dreams
 * are created by running a CreateItemCommand through ExecuteCommand and are then opened in their
 * information form. The remaining overrides feed the grid its notification icons, cell priority
 * and state flags, and checks for children before delete, and they supply GoalMainForm as the
 * information form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Dalriza.Command;
using Dalriza.Record;
using Dalriza.Achieve;
using Dalriza.Achieve.MainForm;
using Dalriza.Achieve.Model;

public partial class StepListForm : ChildViewBase
{
	public StepListForm(DocumentModel document) : base(document)
	{
		InitializeComponent();
		// The grid keeps its column layout in the document, under the view's context id.
		contentView.ApplyGridLayout(document.GetGridLayout(GetCommandContextId()));

		// The view lists the document's goals.
		RecordSelectCriteria goalsOnly = new RecordSelectCriteria(true);
		goalsOnly.AddFilter("ProjectType", RecordFilterOperator.Equal, (int)Dalriza.Achieve.PTA.ProjectGoalType.Goal);
		// The collection is kept in savedView so that RefreshFilters can refresh it ahead of the
		// base filters.
		savedView = new ProjectCollection(document.GetDatabase(), goalsOnly);
		SetRecordList(savedView);
	}

	/// <summary>
	/// This router is shared by every instance and is created once by the static constructor.
	/// </summary>
	private static AttributeCommandRouter commandHandler;

	private System.ComponentModel.Container components;
	private System.Windows.Forms.Panel toolbarControlPanel;
	private Infragistics.Win.UltraWinEditors.UltraComboEditor selectionComboBox;
	private System.Windows.Forms.Label selectionLabel;
	private Infragistics.Win.Misc.UltraDropDownButton optionsButton;
	private UltraPopupControlContainer popupControlContainer1;
	private UltraTree explorerBarContainer;
	private System.Windows.Forms.Label optionsLabel;
	private RecordGrid contentView;
	private ProjectCollection savedView;
	/// <summary>
	/// This flag picks the branch RefreshTimekeeperFilter takes and starts as false, the field
	/// default.
	/// </summary>
	private bool isTimeCommitted;

	static StepListForm()
	{
		commandHandler = new AttributeCommandRouter(typeof(StepListForm), null, ChildViewBase.DefaultRoute);
	}

	#region DataActionsInterface

	/// <summary>
	/// Routes the command.
	/// </summary>
	/// <param name="cmd">The cmd.</param>
	/// <param name="handleCode">The handle code.</param>
	/// <param name="state">The state.</param>
	/// <returns></returns>
	public override bool RouteCommand(CommandInfo cmd, CommandHandleCode handleCode, object state)
	{
		// This form is passed as the handler target, and the router's result is returned as is.
		return commandHandler.Handle(this, cmd, handleCode, state);
	}

	#endregion

	#region Base Class Overrides

	/// <summary>
	/// Gets the command context id.
	/// </summary>
	/// <returns></returns>
	public override long GetCommandContextId()
	{
		// The same id also keys the grid layout that the constructor restores.
		return (long)CommandContexts.GoalView;
	}


	/// <summary>
	/// News the item.
	/// </summary>
	public override void NewItem()
	{
		// When records are selected, only the first one is used. The new goal copies its
		// ResultAreaId and ParentProjectId, so it becomes a sibling of that record and not its
		// child.
		ArrayList selection = contentView.GetSelectedRecords(true);

		ProjectEntity parent = null;
		if (selection.Count > 0)
		{
			// Cast assumes every selected record in this grid is a ProjectEntity and throws
			// otherwise.
			parent = (ProjectEntity)selection[0];
		}

		ProjectEntity newRecord = new ProjectEntity(GetModel().GetDatabase());

		// Made a goal before the command runs, so it is listed in this view.
		newRecord.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;

		CreateItemCommand command = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒰᓘᓊᓕ"), newRecord);

		// These fields are filled after the command is built but before it runs.
		if (parent != null)
		{
			newRecord.ResultAreaId = parent.ResultAreaId;
			newRecord.ParentProjectId = parent.ParentProjectId;
		}

		base.ExecuteCommand(command);

		// The view is refreshed after the command has run and before the new record's form opens.
		RefreshView();

		OpenRecordForm(newRecord, true);
	}

	/// <summary>
	/// File > New Dream: a new dream (a project of the dream type) is created as one undo step and
	/// opens in its information form.
	/// </summary>
	[Command((long)Dalriza.Achieve.Commands.FileNewDream)]
	protected void OnFileNewDream(CommandInfo command)
	{
		// Unlike NewItem, this ignores the grid selection, so no result area or parent is copied.
		ProjectEntity dream = new ProjectEntity(GetModel().GetDatabase());
		dream.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Dream;
		base.ExecuteCommand(new CreateItemCommand("New Dream", dream));
		OpenRecordForm(dream, true);
	}


	/// <summary>
	/// Called when the view container data is loaded.
	/// </summary>
	/// <param name="reLoad">if set to <c>true</c> [re load].</param>
	public override void OnViewContainerDataLoaded(bool reLoad)
	{
		// The check runs only on the first load. A stored id outside 440 to 460 is reset to 450:
		// for example 430 becomes 450, while 445 is kept. Reloads leave the stored value alone.
		if (reLoad == false)
		{
			Dalriza.Model.Preferences selectedView = GetFilterState();
			if (selectedView != null)
			{
				if (selectedView.HasProperty(StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒰᓛᓒᓍᒿᓒᓎᓠᒘᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒭᓊᓝᓊᒘᒿᓒᓎᓠᒲᓍ")))
				{
					long overDueId = selectedView.Long(StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒰᓛᓒᓍᒿᓒᓎᓠᒘᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒭᓊᓝᓊᒘᒿᓒᓎᓠᒲᓍ"));

					if (overDueId < 440L || overDueId > 460L)
					{
						selectedView.SetProperty(StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒰᓛᓒᓍᒿᓒᓎᓠᒘᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒭᓊᓝᓊᒘᒿᓒᓎᓠᒲᓍ"), 450L);
					}
				}
			}
		}
		// The base call comes after the correction, so it sees the adjusted preference.
		base.OnViewContainerDataLoaded(reLoad);
	}


	/// <summary>
	/// Initializes the grid icon images.
	/// </summary>
	/// <param name="gridIcons">The grid icons.</param>
	protected override void InitializeGridIconImages(RecordGrid gridIcons)
	{
		AchieveMainForm mainForm = GetMainForm() as AchieveMainForm;

		// If the host is not an AchieveMainForm, no images are set and the grid keeps whatever it
		// had.
		if (mainForm == null)
		{
			return;
		}

		gridIcons.SetNotificationImage(ProjectEntity.ItemIndexAttachment, mainForm.GetNotificationIcon(GridCellNotificationImages.Attachment));
		gridIcons.SetNotificationImage(ProjectEntity.ItemIndexRecurring, mainForm.GetNotificationIcon(GridCellNotificationImages.Recurrence));
		gridIcons.SetNotificationImage(ProjectEntity.ItemIndexNotes, mainForm.GetNotificationIcon(GridCellNotificationImages.Notes));
		gridIcons.SetNotificationImage(ProjectEntity.ItemIndexGoal, mainForm.GetNotificationIcon(GridCellNotificationImages.Goal));
		gridIcons.SetNotificationImage(ProjectEntity.ItemIndexDream, mainForm.GetNotificationIcon(GridCellNotificationImages.Dream));
		gridIcons.SetNotificationImage(ProjectEntity.ItemIndexPlanned, mainForm.GetNotificationIcon(GridCellNotificationImages.Email));
	}

    /// <summary>
    /// Refreshes the filters.
    /// </summary>
    protected override void RefreshFilters()
    {
        // The goal list is refreshed before the base filters.
        savedView.Refresh();
        base.RefreshFilters();
    }

	protected override void UpdateDocumentViews(IView change, DocumentChangeLevel level)
	{
		// The base runs first. The model update then sits between BeginUpdate and EndUpdate, and
		// the finally block makes sure EndUpdate runs even if an update throws.
		base.UpdateDocumentViews(change, level);

        if (GetModel() != null)
        {
            GetModel().BeginUpdate();
            try
            {
                GetModel().UpdateDocumentViews(change, level);

                GetModel().UpdateDocumentViews(change, level);
            }
            finally
            {
                GetModel().EndUpdate();
            }
        }
	}

	protected override void GetRecordCellAppearancePriorityInfo(bool forRow, DataRecord rec, long columnId, ref int prio, ref bool done, ref bool deleted, ref bool multiple, ref bool open)
	{
		ProjectEntity rinf = rec as ProjectEntity;
		// Column 460 and records that are not ProjectEntity keep the values passed in by the
		// caller.
		if ((rinf != null) && (columnId != 460L))
		{
			if (forRow)
			{
				// Whole rows take the effective priority, with both flags false. Single cells take
				// the record's own priority.
				prio = rinf.GetEffectivePriority(false, false);
			}
			else
			{
				prio = rinf.GetPriority();
			}
			// Done follows IsCompleted and open follows IsStarted.
			done = rinf.IsCompleted;
            open = rinf.IsStarted;
		}
	}

	protected override DocumentInformationForm CreateInformationForm(object id, DataRecord record, bool addToContainer)
	{
		// Only the id is passed on. It must be a boxed Guid, or the cast throws.
		return new GoalMainForm(GetModel(), (Guid)id, addToContainer);
	}

	protected void RefreshTimekeeperFilter()
	{
		// The caption is read only when the column exists. Otherwise null is passed on as the
		// group caption.
		string timekeeper = contentView.DisplayLayout.Bands[0].Columns.Exists(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒷᓊᓖᓎ")) ? contentView.DisplayLayout.Bands[0].Columns[StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒷᓊᓖᓎ")].Header.Caption : null;

		// While set, rows are grouped by result area under the column's caption; otherwise that
		// grouping is removed and the vertical band style is restored.
		if (isTimeCommitted)
		{
			// EndUpdate sits in finally, so the grid leaves update mode even if grouping throws.
			contentView.BeginUpdate();
			try
			{
				contentView.EnableGroupByBox(false);
				contentView.GroupByColumn(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒷᓊᓖᓎ"), false, timekeeper);
			}
			finally
			{
				contentView.EndUpdate(true);
			}
		}
		else
		{
			// The sort is removed only if the column is sorted, and the band style is then reset
			// to Vertical either way.
			if (contentView.IsColumnSorted(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒷᓊᓖᓎ")))
				contentView.RemoveSortedColumn(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒷᓊᓖᓎ"));

			contentView.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
		}
	}

	protected override void UpdateVisualStyles()
	{
		base.UpdateVisualStyles();
		// The panel style is applied after the base styles, so it is set last for the toolbar
		// panel.
		GetModel().GetSettings().ApplyPanelStyle(toolbarControlPanel);
	}

    protected override bool IsDeletingRecordWithChildren(DataRecord rec)
    {
        ProjectEntity prj = rec as ProjectEntity;
        if (prj != null)
        {
            // A project counts as having children when it has any child project or any task.
            // Records that are not projects are left to the base check.
            return (prj.ChildProjects.Count > 0 || prj.TaskCount > 0);
        }

        return base.IsDeletingRecordWithChildren(rec);
    }
	#endregion

	#region Properties

	/// <summary>
	/// Gets the information form id.
	/// </summary>
	/// <value>The information form id.</value>
	protected override int InformationFormId
	{
		get
		{
			return 80;
		}
	}


	protected override bool CanViewInOutline
	{
		get
		{
			return true;
		}
	}

	#endregion

	#region Component Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
		Infragistics.Win.UltraWinTree.Override _Override1 = new Infragistics.Win.UltraWinTree.Override();
		Infragistics.Win.Appearance Appearance2 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance Appearance3 = new Infragistics.Win.Appearance();
		toolbarControlPanel = new System.Windows.Forms.Panel();
		selectionComboBox = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
		selectionLabel = new System.Windows.Forms.Label();
		optionsButton = new Infragistics.Win.Misc.UltraDropDownButton();
		popupControlContainer1 = new UltraPopupControlContainer(components);
		explorerBarContainer = new UltraTree();
		optionsLabel = new System.Windows.Forms.Label();
		contentView = new RecordGrid();
		this.toolbarControlPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.selectionComboBox).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.explorerBarContainer).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.contentView).BeginInit();
		this.SuspendLayout();
		//
		//toolbarControlPanel
		//
		this.toolbarControlPanel.BackColor = System.Drawing.SystemColors.ControlDark;
		this.toolbarControlPanel.Controls.Add(this.selectionComboBox);
		this.toolbarControlPanel.Controls.Add(this.selectionLabel);
		this.toolbarControlPanel.Controls.Add(this.optionsButton);
		this.toolbarControlPanel.Controls.Add(this.optionsLabel);
		this.toolbarControlPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.toolbarControlPanel.Location = new System.Drawing.Point(0, 0);
		this.toolbarControlPanel.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒹᓊᓗᓎᓕ");
		this.toolbarControlPanel.Size = new System.Drawing.Size(608, 24);
		this.toolbarControlPanel.TabIndex = 1;
		//
		//selectionComboBox
		//
		this.selectionComboBox.AutoSize = true;
		this.selectionComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		this.selectionComboBox.Location = new System.Drawing.Point(240, 0);
		this.selectionComboBox.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒮᓍᓒᓝᓘᓛ");
		this.selectionComboBox.TabIndex = 3;
		//
		//selectionLabel
		//
		this.selectionLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8.0f, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.selectionLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.selectionLabel.Location = new System.Drawing.Point(192, 0);
		this.selectionLabel.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒵᓊᓋᓎᓕ");
		this.selectionLabel.Size = new System.Drawing.Size(40, 23);
		this.selectionLabel.TabIndex = 2;
		this.selectionLabel.Text = StringDecoder.Decode("ᒏᒿᓒᓎᓠᒣ");
		this.selectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		//optionsButton
		//
		Appearance1.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
		Appearance1.ForeColor = System.Drawing.Color.White;
		Appearance1.TextVAlignAsString = StringDecoder.Decode("ᒶᓒᓍᓍᓕᓎ");
		this.optionsButton.Appearance = Appearance1;
		this.optionsButton.AutoSize = true;
		this.optionsButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
		this.optionsButton.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.optionsButton.Location = new System.Drawing.Point(64, 0);
		this.optionsButton.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᓜᒫᓞᓝᓝᓘᓗ");
		this.optionsButton.PopupItemKey = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒽᓛᓎᓎ");
		this.optionsButton.PopupItemProvider = this.popupControlContainer1;
		this.optionsButton.Size = new System.Drawing.Size(118, 24);
		this.optionsButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
		this.optionsButton.TabIndex = 1;
		this.optionsButton.Text = StringDecoder.Decode("ᒪᓕᓕᒉᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᓜ");
		this.optionsButton.UseMnemonic = false;
		this.optionsButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		this.optionsButton.WrapText = false;
		//
		//explorerBarContainer
		//
		this.popupControlContainer1.PopupControl = this.explorerBarContainer;
		this.explorerBarContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.explorerBarContainer.FullRowSelect = true;
		this.explorerBarContainer.HideSelection = false;
		this.explorerBarContainer.Location = new System.Drawing.Point(8, 32);
		this.explorerBarContainer.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒽᓛᓎᓎ");
		Appearance2.BackColor = System.Drawing.SystemColors.Highlight;
		Appearance2.ForeColor = System.Drawing.SystemColors.HighlightText;
		_Override1.ActiveNodeAppearance = Appearance2;
		Appearance3.BackColor = System.Drawing.SystemColors.Highlight;
		Appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
		_Override1.SelectedNodeAppearance = Appearance3;
		_Override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
		_Override1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
		this.explorerBarContainer.Override = _Override1;
		this.explorerBarContainer.Size = new System.Drawing.Size(264, 368);
		this.explorerBarContainer.TabIndex = 2;
		this.explorerBarContainer.Visible = false;
		//
		//optionsLabel
		//
		this.optionsLabel.AutoSize = true;
		this.optionsLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8.0f, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.optionsLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
		this.optionsLabel.Location = new System.Drawing.Point(8, 0);
		this.optionsLabel.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒵᓊᓋᓎᓕ");
		this.optionsLabel.Size = new System.Drawing.Size(76, 18);
		this.optionsLabel.TabIndex = 0;
		this.optionsLabel.Text = StringDecoder.Decode("ᒏᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒣ");
		this.optionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		//
		//contentView
		//
		this.contentView.SetHeadersShown(true);
		this.contentView.SetCaption(null);
		this.contentView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.contentView.Location = new System.Drawing.Point(232, 56);
		this.contentView.Name = StringDecoder.Decode("ᓖᒰᓘᓊᓕᒰᓛᓒᓍ");
		this.contentView.SetCaption(null);
		this.contentView.SetAllowSort(true);
		this.contentView.SetShowRecordNumbers(true);
		this.contentView.Size = new System.Drawing.Size(320, 120);
		this.contentView.TabIndex = 0;
		//
		//StepListForm
		//
		this.Controls.Add(this.explorerBarContainer);
		this.Controls.Add(this.contentView);
		this.Controls.Add(this.toolbarControlPanel);
		this.Name = StringDecoder.Decode("ᒰᓘᓊᓕᓜᒿᓒᓎᓠ");
		this.SetCollectionName(StringDecoder.Decode("ᒰᓘᓊᓕᓜ"));
		base.SetItemName(StringDecoder.Decode("ᒰᓘᓊᓕ"));
		this.Size = new System.Drawing.Size(608, 424);
		this.toolbarControlPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.selectionComboBox).EndInit();
		((System.ComponentModel.ISupportInitialize)this.explorerBarContainer).EndInit();
		((System.ComponentModel.ISupportInitialize)this.contentView).EndInit();
		this.ResumeLayout(false);
	}

    #endregion
}
