/*
 * Lists wishes in a read-only record grid below a header strip with a drop-down button that pops
 * up a tree. The constructor applies the grid layout the document stores for this view's context
 * id and binds the grid to a WishListBase. Commands go through the attribute router alone, which
 * maps the two convert commands to their methods. New wishes take their result area and parent
 * from the first selected wish. Each change is then passed on to the document model, and each
 * row's appearance priority comes from its wish.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

public class WishGridPage : ChildViewBase
{
    /// <summary>
    /// RouteCommand returns only what this router reports and never calls the base class, so
    /// ChildViewBase.DefaultRoute is passed here as the router's fallback.
    /// </summary>
    private static readonly AttributeCommandRouter CommandRouter = new AttributeCommandRouter(typeof(WishGridPage), null, ChildViewBase.DefaultRoute);

    private System.Windows.Forms.Panel headerPanel;
    private RecordGrid dataGrid;
    private WishListBase _wishGridControl;
    private System.Windows.Forms.Label headerLabel;
    private Infragistics.Win.Misc.UltraDropDownButton dropDownButton;
    private Infragistics.Win.Misc.UltraPopupControlContainer popupContainer;
    private Infragistics.Win.UltraWinTree.UltraTree popupTree;
    private System.ComponentModel.IContainer components;

    #region RouteCommand
    /// <summary>Overridden to provide additional routing of commands.</summary>
    public override bool RouteCommand(CommandInfo source, Dalriza.Command.CommandHandleCode handleCode, object commandData)
    {
        return CommandRouter.Handle(this, source, handleCode, commandData);
    }
    #endregion RouteCommand

    public override long GetCommandContextId()
    {
        // The same id keys the grid layout the constructor loads from the document.
        return (long)Dalriza.Achieve.CommandContexts.WishListView;
    }

	public WishGridPage(DocumentModel document) : base(document)
	{
        InitializeComponent();

		// Fill overrides the grid's fixed location and size, so it takes the page below the
		// top-docked header panel.
		dataGrid.Dock = DockStyle.Fill;
		// The grid keeps its column layout in the document, under the view's context id.
		dataGrid.ApplyGridLayout(document.GetGridLayout(GetCommandContextId()));
        // The wish list uses the document's database and becomes the grid's record source, which
        // RefreshFilters later refreshes.
        _wishGridControl = new WishListBase(document.GetDatabase(), null);
        SetRecordList(_wishGridControl);
    }
    #region NewItem
    public override void NewItem()
    {
        // Only the first selected record serves as a template. With nothing selected the new wish
        // keeps its defaults.
        System.Collections.ArrayList wishes = GetSelectedRecords();
        MotivationWish previous = null;
        if (wishes.Count > 0)
        {
            previous = (MotivationWish)wishes[0];
        }
        MotivationWish wish = new MotivationWish(this.GetModel().GetDatabase());
        CreateItemCommand 
            wpNewWish = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᓀᓒᓜᓑ"), wish);
        // The fields are set on the same wish object before the command executes, so the created
        // wish already carries them.
        if (previous != null)
        {
            wish.ResultAreaId = previous.ResultAreaId;
            wish.ParentWishId = previous.ParentWishId;
        }
        this.ExecuteCommand(wpNewWish);
        // The view refreshes so the new row appears before its form opens.
        RefreshView();
        this.OpenRecordForm(wish, true);
    }
    #endregion

    /// <summary>
    /// Actions > Convert to Dream... / Convert to Goal...: each checked wish is shown in the wish
    /// conversion dialog (WishConversionDialog) to be rephrased; on OK it becomes a dream or a goal (a
    /// project of that type) in the wish's result area, with the dialog's title, description and
    /// purpose and the wish's priority, added as an undoable action (the goal tree and project views
    /// then list it). Cancel leaves that wish as it is.
    /// </summary>
    [Command((long)Dalriza.Achieve.Commands.WishActionsConvertToDream)]
    protected void ConvertToDream(CommandInfo command)
    {
        ConvertSelectedWishes(Dalriza.Achieve.PTA.ProjectGoalType.Dream);
    }

    [Command((long)Dalriza.Achieve.Commands.WishActionsConvertToGoal)]
    protected void ConvertToGoal(CommandInfo command)
    {
        ConvertSelectedWishes(Dalriza.Achieve.PTA.ProjectGoalType.Goal);
    }

    private void ConvertSelectedWishes(Dalriza.Achieve.PTA.ProjectGoalType type)
    {
        // Each selected wish gets its own dialog. The using block disposes it after every pass,
        // including one skipped by continue.
        foreach (MotivationWish wish in GetSelectedRecords())
        using (WishConversionDialog dialog = new WishConversionDialog())
        {
            dialog.NameText = wish.Title;
            dialog.NotesText = wish.Description;
            dialog.ExtraText = wish.Purpose;
            // Any result other than OK leaves this wish unconverted and moves on to the next one.
            if (AppInfo.ShowDialog(dialog, null) != DialogResult.OK)
                continue;
            ProjectEntity converted = new ProjectEntity(this.GetModel().GetDatabase());
            converted.ProjectType = type;
            converted.Name = dialog.NameText;
            converted.Description = dialog.NotesText;
            converted.Purpose = dialog.ExtraText;
            converted.Priority = wish.Priority;
            converted.ResultAreaId = wish.ResultAreaId;
            // The command name is the enum name, for example "Dream" for ProjectGoalType.Dream.
            this.ExecuteCommand(new CreateItemCommand(type.ToString(), converted));
            // Only goals get a goal record, and only after the create command has run. A converted
            // dream gets none.
            if (type == Dalriza.Achieve.PTA.ProjectGoalType.Goal)
                converted.GetOrCreateGoalRecord(true);
        }
    }

    protected override void RefreshFilters()
	{
		// The wish list is reloaded before the base class reapplies its filters.
		_wishGridControl.Refresh();
		base.RefreshFilters();
	}

    protected override void UpdateDocumentViews(IView documentRecord, Dalriza.Achieve.Model.DocumentChangeLevel changeLevel)
    {
        base.UpdateDocumentViews(documentRecord, changeLevel);
        // The model is checked because it can be null, in which case only the base view is
        // updated.
        if (this.GetModel() != null)
            this.GetModel().UpdateDocumentViews(documentRecord, changeLevel);
    }

    #region CreateInformationForm
    protected override DocumentInformationForm CreateInformationForm(object objBusRec, DataRecord writeChecker, bool copy)
    {
        // objBusRec must be a Guid here, since the cast throws for any other type.
        return new MotivationForm(this.GetModel(), (Guid)objBusRec, copy);
    }
    #endregion

    protected override void GetRecordCellAppearancePriorityInfo(bool forTopLevelWidget, DataRecord writeChecker, long parentId, ref int appearancePriority, ref bool showSortedColumnBackColorOverride, ref bool showSortedColumnForeColorOverride, ref bool showAlternateRowAppearance, ref bool useDimmedAppearance)
	{
        // We can assume that we'll always be asked about rows for Wish objects.
        MotivationWish wish = writeChecker as MotivationWish;
        // Rows that are not wishes keep the appearance priority passed in.
        if (wish != null)
		{
			appearancePriority = wish.GetDisplayAppearancePriority(forTopLevelWidget, false);
		}
	}

	protected override void UpdateVisualStyles()
	{
		base.UpdateVisualStyles();
		// The header panel is styled from the document's settings after the base styles are
		// applied.
		GetModel().GetSettings().ApplyPanelStyle(headerPanel);
	}

	protected override int InformationFormId
	{
		get
		{
			return 50;
		}
	}

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        this.headerPanel = new System.Windows.Forms.Panel();
        this.dropDownButton = new Infragistics.Win.Misc.UltraDropDownButton();
        this.popupContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
        this.popupTree = new Infragistics.Win.UltraWinTree.UltraTree();
        this.headerLabel = new System.Windows.Forms.Label();
        this.dataGrid = new RecordGrid();
        this.headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.popupTree)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
        this.SuspendLayout();
        // 
        // headerPanel
        // 
        this.headerPanel.BackColor = System.Drawing.SystemColors.ControlDark;
        this.headerPanel.Controls.Add(this.dropDownButton);
        this.headerPanel.Controls.Add(this.headerLabel);
        this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.headerPanel.Location = new System.Drawing.Point(0, 0);
        this.headerPanel.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒹᓊᓗᓎᓕ");
        this.headerPanel.Size = new System.Drawing.Size(560, 24);
        this.headerPanel.TabIndex = 1;
        // 
        // dropDownButton
        // 
        appearance1.FontData.BoldAsString = StringDecoder.Decode("ᒽᓛᓞᓎ");
        appearance1.ForeColor = System.Drawing.Color.White;
        appearance1.TextVAlignAsString = StringDecoder.Decode("ᒶᓒᓍᓍᓕᓎ");
        this.dropDownButton.Appearance = appearance1;
        this.dropDownButton.AutoSize = true;
        this.dropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
        this.dropDownButton.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.dropDownButton.Location = new System.Drawing.Point(92, 0);
        this.dropDownButton.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᓜᒫᓞᓝᓝᓘᓗ");
        this.dropDownButton.PopupItemKey = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒽᓛᓎᓎ");
        this.dropDownButton.PopupItemProvider = this.popupContainer;
        this.dropDownButton.Size = new System.Drawing.Size(125, 25);
        this.dropDownButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
        this.dropDownButton.TabIndex = 1;
        this.dropDownButton.Text = StringDecoder.Decode("ᒪᓕᓕᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᓜ");
        this.dropDownButton.UseMnemonic = false;
        this.dropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
        this.dropDownButton.WrapText = false;
        // 
        // popupContainer
        // 
        this.popupContainer.PopupControl = this.popupTree;
        // 
        // popupTree
        // 
        this.popupTree.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
        this.popupTree.Location = new System.Drawing.Point(8, 32);
        this.popupTree.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒽᓛᓎᓎ");
        this.popupTree.Size = new System.Drawing.Size(216, 184);
        this.popupTree.TabIndex = 2;
        this.popupTree.Visible = false;
        // 
        // headerLabel
        // 
        this.headerLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.headerLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        this.headerLabel.Location = new System.Drawing.Point(8, 0);
        this.headerLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.headerLabel.Size = new System.Drawing.Size(84, 22);
        this.headerLabel.TabIndex = 0;
        this.headerLabel.Text = StringDecoder.Decode("ᒏᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒣ");
        this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // dataGrid
        // 
        this.dataGrid.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
        this.dataGrid.SetAutoSizing(true);
        this.dataGrid.SetHintText(null);
        this.dataGrid.Location = new System.Drawing.Point(232, 56);
        this.dataGrid.Name = StringDecoder.Decode("ᓖᓀᓒᓜᓑᒰᓛᓒᓍ");
        this.dataGrid.SetCaption(null);
        this.dataGrid.SetEditable(false);
        this.dataGrid.SetDragEnabled(false);
        this.dataGrid.SetShowRecordNumbers(true);
        this.dataGrid.Size = new System.Drawing.Size(320, 120);
        this.dataGrid.SyncWithCurrencyManager = false;
        this.dataGrid.TabIndex = 0;
        // 
        // WishGridPage
        // 
        this.Controls.Add(this.popupTree);
        this.Controls.Add(this.dataGrid);
        this.Controls.Add(this.headerPanel);
        this.Name = StringDecoder.Decode("ᓀᓒᓜᓑᒵᓒᓜᓝᒿᓒᓎᓠ");
        base.SetCollectionName(StringDecoder.Decode("ᓀᓒᓜᓑᓎᓜ"));
        base.SetItemName(StringDecoder.Decode("ᓀᓒᓜᓑ"));
        this.Size = new System.Drawing.Size(560, 240);
        this.headerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.popupTree)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

}
