/*
 * Shows the document database's file items in a grid view and lets the user filter them, group
 * them and open one item in a detail form. The constructor starts with an empty SearchCriteria and
 * a list over the database. The filter dialog, the clear button and the quick-search button each
 * change that one criteria object and then call UpdateFileItemFilter, which swaps the filter's
 * criteria on the list and reloads it. The filter is saved and restored with the view's layout.
 * InformationForm opens a single item by id on one FileItemPage tab, which copies record fields
 * into editors and back, and gives the form its caption.
 */
using Dalriza.Achieve.Model;
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Dalriza.Command;
using Dalriza.Record;

public partial class Record2 : ChildViewBase
{
	public Record2(DocumentModel document) : base(document)
	{
		InitializeComponent();

		// Starts with an empty filter, so the list is unfiltered until LoadLayoutData or the
		// toolbar replaces or changes it.
		currentFilter = new SearchCriteria();
		goalList = new FileItemListBase(document.GetDatabase(), null);
		SetRecordList(goalList);
	}

    /// <summary>
    /// Built once for the type in the static constructor and shared by every Record2 instance.
    /// </summary>
    private static AttributeCommandRouter formRegistry;
    private SearchCriteria currentFilter;
    private FileItemListBase goalList;

    static Record2()
    {
        // ChildViewBase.DefaultRoute is passed as the router's third argument, after the Record2
        // type.
        formRegistry = new AttributeCommandRouter(typeof(Record2), null, ChildViewBase.DefaultRoute);
    }

    public override bool RouteCommand(CommandInfo hndlr, Dalriza.Command.CommandHandleCode code, Object parameter)
    {
        return formRegistry.Handle(this, hndlr, code, parameter);
    }
    public override long GetCommandContextId()
    {
        return (long)Dalriza.Achieve.CommandContexts.FileOrganizerView;
    }
    public override void NewItem()
    {
        //The first selected row is used as a template for the new item
        ArrayList rows = GetSelectedRecords();
        // Stays null when nothing is selected, so the new item then keeps the defaults of a fresh
        // record.
        FileItemRecordWithDefaults templateFile = null;
        if (rows.Count > 0)
        {
            // Only the first selected row is used. The cast throws InvalidCastException if that
            // row is not a FileItemRecordWithDefaults.
            templateFile = ((FileItemRecordWithDefaults)rows[0]);
        }

        FileItemRecordWithDefaults newFile = new FileItemRecordWithDefaults(this.GetModel().GetDatabase());
        CreateItemCommand newItem = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒯᓒᓕᓎᒉᒲᓝᓎᓖ"), newFile);
        if (templateFile != null)
        {
            // The template's fields are copied onto the record before the command runs, so the
            // created item already holds them.
            newFile.Location = templateFile.Location;
            newFile.Folder = templateFile.Folder;
        }

        // The command runs first, then the view is refreshed, and only then is the form opened on
        // the new record.
        base.ExecuteCommand(newItem);
        this.RefreshView();
        this.OpenRecordForm(newFile, true);
    }

    protected override void UpdateDocumentViews(IView doc, DocumentChangeLevel level)
    {
        base.UpdateDocumentViews(doc, level);
        if (this.GetModel() != null)
            this.GetModel().UpdateDocumentViews(doc, level);
    }

    /// <summary>
    /// This method will propogate the current grid view setting to any other related fields.
    /// </summary>
    protected override void ChangeGridView()
    {
        base.ChangeGridView();

        // Update the FilterCriteria that is being used based on the current filter.
        if (currentFilter.IsFiltered())
        {
            // Same swap as UpdateFileItemFilter: the earlier criteria under this name are removed
            // before the rebuilt ones are added, so they are not stacked. When the filter is
            // empty, this block is skipped.
            goalList.BaseSelectCriteria.RemoveCriteria(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛᒼᓎᓕᓎᓌᓝᒬᓛᓒᓝᓎᓛᓒᓊ"));
            goalList.BaseSelectCriteria.AddCriteria(currentFilter.CreateSelectCriteria());
            goalList.Refresh();
        }

        // Keeps the checkbox in step with the grid's group-by box. Setting Checked raises
        // groupByCheck_CheckedChanged, which only writes the same Hidden value back.
        if (this.grid.DisplayLayout.GroupByBox.Hidden)
            groupByCheck.Checked = false;
        else
            groupByCheck.Checked = true;
    }

    protected override int InformationFormId
    {
        get
        {
            return 210;
        }
    }

    protected override DocumentInformationForm CreateInformationForm(object item, DataRecord parent, bool createNew)
    {
        return new InformationForm(this.GetModel(), item, createNew);
    }

    protected override void LoadLayoutData(Dalriza.Model.Preferences windowLayout)
    {
        base.LoadLayoutData(windowLayout);

        if (windowLayout.HasProperty(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛ")))
        {
            // The stored filter replaces the constructor's empty one and is applied at once.
            // Without the property, the current filter stays as it is.
            currentFilter = (SearchCriteria)windowLayout.GetProperty(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛ"));
            UpdateFileItemFilter();
        }
    }

    /// <summary>
    /// The current filter is kept in the view's layout data, where LoadLayoutData reads it back.
    /// </summary>
    protected override void SaveViewDataToDocument()
    {
        base.SaveViewDataToDocument();
        // Stores the same currentFilter object that the view keeps using, under the key that
        // LoadLayoutData checks.
        GetFilterState().SetProperty(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛ"), currentFilter, true);
    }

    protected override void RowCellAppearanceHandler(object sender, RecordGrid.RecordInsertEventArgs e)
    {
        base.RowCellAppearanceHandler(sender, e);
        FileItemRecordWithDefaults file = e.Position as FileItemRecordWithDefaults;
        if (file != null)
        {
            // Clears any earlier colouring before the rules below, so a row that no longer matches
            // a rule loses its colour.
            e.Row.Appearance = null;
            if (AllowColorInRowCellAppearance)
            {
                // Purging wins over review: a file that needs purging and is also past its review
                // date is shown red, not blue.
                if (file.NeedsPurging)
                {
                    e.Row.Appearance.ForeColor = Color.Red;
                }
                else if (file.HasReviewDate && DateTime.Now > file.ReviewDate)
                {
                    e.Row.Appearance.ForeColor = Color.Blue;
                }
            }
        }
    }

    protected override void GetPrintPageHeader(StringBuilder sb)
    {
        base.GetPrintPageHeader(sb);
        // The print header states only whether a filter is active, not what it contains.
        if (currentFilter.IsFiltered())
        {
            sb.Append(StringDecoder.Decode("ᑲᒯᓒᓕᓝᓎᓛᒣᒉᒯᓒᓕᓝᓎᓛᒉᒪᓙᓙᓕᓒᓎᓍ"));
        }
        else
        {
            sb.Append(StringDecoder.Decode("ᑲᒯᓒᓕᓝᓎᓛᒣᒉᒷᓘᒉᒯᓒᓕᓝᓎᓛ"));
        }
    }

    protected override void UpdateVisualStyles()
    {
        base.UpdateVisualStyles();
        GetModel().GetSettings().ApplyPanelStyle(headerPanel);
    }

    /// <summary>
    /// Puts the current filter on the file list: the criteria of the last filter are replaced by
    /// those of the current one (none when it is cleared) and the list is read again.
    /// </summary>
    private void UpdateFileItemFilter()
    {
        goalList.BaseSelectCriteria.RemoveCriteria(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛᒼᓎᓕᓎᓌᓝᒬᓛᓒᓝᓎᓛᓒᓊ"));
        // After the removal, the criteria are added back only when the filter is active. A cleared
        // filter therefore leaves the list with no filter criteria.
        if (currentFilter.IsFiltered())
            goalList.BaseSelectCriteria.AddCriteria(currentFilter.CreateSelectCriteria());
        goalList.Refresh();
        // Runs after the list is refreshed, so the grid tips reflect the filtered rows.
        ShowGridHelpTips();
    }

    private void groupByCheck_CheckedChanged(object sender, EventArgs e)
    {
        if (groupByCheck.Checked)
            this.grid.DisplayLayout.GroupByBox.Hidden = false;
        else
            this.grid.DisplayLayout.GroupByBox.Hidden = true;
    }

    private void filterButton_Click(object sender, EventArgs e)
    {
        // The dialog is disposed by the using block whether it was accepted or cancelled.
        using (SettingsForm settingsForm = new SettingsForm())
        {
            settingsForm.LoadSettings(currentFilter);
            // Only OK writes the dialog's settings into currentFilter and reapplies it. Cancel
            // leaves both the filter and the list as they were.
            if (settingsForm.ShowDialog() == DialogResult.OK)
            {
                settingsForm.SaveSettings(currentFilter);
                UpdateFileItemFilter();
            }
        }
    }

    private void clearButton_Click(object sender, EventArgs e)
    {
        // The same SearchCriteria object is emptied in place, then the list criteria are rebuilt
        // from it.
        currentFilter.ClearFilters();
        UpdateFileItemFilter();
    }

    private void applyButton_Click(object sender, EventArgs e)
    {
        // The combo's typed text becomes the quick search and is applied to the list before the
        // text is saved as an item.
        currentFilter.SetQuickSearch(operatorCombo.Text);
        UpdateFileItemFilter();
        // Adds the text only if it is not already an item, so applying the same text again does
        // not duplicate it.
        if (!operatorCombo.Items.Contains(operatorCombo.Text))
            operatorCombo.Items.Add(operatorCombo.Text);
        if (grid.ContainsFocus)
            grid.Focus();
    }
}

/// <summary>
/// Information form of a file item of the file organizer (id 210), selected by its FileItemId and shown on one detail tab.
/// </summary>
public class InformationForm : DocumentInformationForm{
    protected override bool RouteFormCommand(CommandInfo ctx, CommandHandleCode code, object commandData){
        // The form's own router is tried first. The base routing runs only when that router
        // reports the command unhandled.
        bool changed = CommandRouter.Handle(this, ctx, code, commandData);
        if (!changed){
            changed = base.RouteFormCommand(ctx, code, commandData);
        }
        return changed;
    }
    public InformationForm(DocumentModel epl, object id, bool boss) : base(epl, boss){
        // The controls are built before the criteria and main table are registered, and
        // CommonInitialization runs last, after all of them are set.
        InitializeComponent();
        // The criteria match exactly one file item, the row whose FileItemId equals the id passed in.
        RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
        selectCriteria.AddFilter("FileItemId", RecordFilterOperator.EqualTo, id);
        DetailRecordCriteria = selectCriteria;
        RegisterMainRecordTable(epl.GetDatabase().FileItems, id);
        RequiresDatabaseClone = false;
        CommonInitialization();
    }
    protected override void InitializeFormControls() {
        AddStandardMenus(true, -1, false, false, false, false);
        RegisterTab(0, this.detailPage);
        SetActiveTab(this.detailPage);
        base.InitializeFormControls();
    }
    protected override void UpdateCaption() {
        string oldCaption = CurrentCaption;
        // The caption follows the title typed on the page.
        string newCaption = detailPage.DetailSyncEnabled() + " - File Item";
        // Text is set only when the caption changes. For example, a title of "Budget" gives
        // "Budget - File Item".
        if (oldCaption != newCaption) {
            Text = newCaption;
        }
        base.UpdateCaption();
    }
    protected override void UpdateDocumentViews() {
        base.UpdateDocumentViews();
        if (Document != null){
            // Passes a null view and DocumentChangeLevel.Model to the document.
            Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
        }
    }
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            // The components container owns the toolbar manager, which was created with it in
            // InitializeComponent.
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    protected override global::Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager {
        get {return toolbarManager;}
    }
    protected override global::Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar {get{return statusBarControl;}}
    protected override global::ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip {get{return tabStripControl;}}
    protected override global::System.Int32 ApplicationFormId {get{return 210;}}
    protected FileItemRecordWithDefaults GetRecord(){return (FileItemRecordWithDefaults)Record;}
    protected void SetRecord(FileItemRecordWithDefaults value){Record = value;}
    /// <summary>
    /// Lays out three toolbars, the dock areas, a status bar and a tab strip whose one page holds
    /// the FileItemPage.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MenuBarToolbar");
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainToolbar");
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("CurrentRecordToolbar");
        ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
        this.statusBarControl = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
        this.toolbarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
        this.tabPanel = new System.Windows.Forms.Panel();
        this.detailPage = new FileItemPage();
        this.leftDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.rightDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.topDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.bottomDock = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.tabStripControl = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
        this.detailTabPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
        ((System.ComponentModel.ISupportInitialize)(this.toolbarManager)).BeginInit();
        this.tabPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tabStripControl)).BeginInit();
        this.tabStripControl.SuspendLayout();
        this.detailTabPage.SuspendLayout();
        this.SuspendLayout();
        this.statusBarControl.Location = new System.Drawing.Point(0, 380);
        this.statusBarControl.Name = "statusBar";
        this.statusBarControl.Size = new System.Drawing.Size(640, 23);
        this.statusBarControl.TabIndex = 0;
        this.statusBarControl.Text = "ultraStatusBar1";
        this.toolbarManager.DesignerFlags = 1;
        this.toolbarManager.DockWithinContainer = this;
        this.toolbarManager.ShowFullMenusDelay = 500;
        ultraToolbar1.DockedColumn = 0;
        ultraToolbar1.DockedRow = 0;
        ultraToolbar1.IsMainMenuBar = true;
        ultraToolbar1.Text = "MenuBarToolbar";
        ultraToolbar2.DockedColumn = 0;
        ultraToolbar2.DockedRow = 1;
        ultraToolbar2.Text = "MainToolbar";
        ultraToolbar3.DockedColumn = 1;
        ultraToolbar3.DockedRow = 1;
        ultraToolbar3.Text = "CurrentRecordToolbar";
        this.toolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3});
        this.tabPanel.Controls.Add(this.tabStripControl);
        this.tabPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabPanel.Location = new System.Drawing.Point(0, 42);
        this.tabPanel.Name = "ContainerBaseControlFormPanel";
        this.tabPanel.Size = new System.Drawing.Size(640, 338);
        this.tabPanel.TabIndex = 1;
        ((DetailRecordController)this.detailPage).DetailSyncEnabled = true;
        this.detailPage.Dock = System.Windows.Forms.DockStyle.Fill;
        this.detailPage.InformationForm = null;
        this.detailPage.Location = new System.Drawing.Point(0, 0);
        this.detailPage.Name = "fileItemPage";
        this.detailPage.Size = new System.Drawing.Size(640, 316);
        this.detailPage.TabIndex = 1;
        this.leftDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.leftDock.BackColor = System.Drawing.SystemColors.Control;
        this.leftDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
        this.leftDock.ForeColor = System.Drawing.SystemColors.ControlText;
        this.leftDock.Location = new System.Drawing.Point(0, 42);
        this.leftDock.Name = "ContainerBaseControlFormToolbarsDockAreaLeft";
        this.leftDock.Size = new System.Drawing.Size(0, 338);
        this.leftDock.ToolbarsManager = this.toolbarManager;
        this.rightDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.rightDock.BackColor = System.Drawing.SystemColors.Control;
        this.rightDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
        this.rightDock.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rightDock.Location = new System.Drawing.Point(640, 42);
        this.rightDock.Name = "ContainerBaseControlFormToolbarsDockAreaRight";
        this.rightDock.Size = new System.Drawing.Size(0, 338);
        this.rightDock.ToolbarsManager = this.toolbarManager;
        this.topDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.topDock.BackColor = System.Drawing.SystemColors.Control;
        this.topDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
        this.topDock.ForeColor = System.Drawing.SystemColors.ControlText;
        this.topDock.Location = new System.Drawing.Point(0, 0);
        this.topDock.Name = "ContainerBaseControlFormToolbarsDockAreaTop";
        this.topDock.Size = new System.Drawing.Size(640, 42);
        this.topDock.ToolbarsManager = this.toolbarManager;
        this.bottomDock.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.bottomDock.BackColor = System.Drawing.SystemColors.Control;
        this.bottomDock.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
        this.bottomDock.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bottomDock.Location = new System.Drawing.Point(0, 380);
        this.bottomDock.Name = "ContainerBaseControlFormToolbarsDockAreaBottom";
        this.bottomDock.Size = new System.Drawing.Size(640, 0);
        this.bottomDock.ToolbarsManager = this.toolbarManager;
        this.tabStripControl.AutoSetFocusOnClick = true;
        this.tabStripControl.Controls.Add(this.detailTabPage);
        this.tabStripControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabStripControl.Location = new System.Drawing.Point(0, 0);
        this.tabStripControl.Name = "tabStrip";
        this.tabStripControl.Renderer = visualStudio2005ToolWindowTabStripRenderer1;
        this.tabStripControl.Size = new System.Drawing.Size(640, 338);
        this.tabStripControl.TabIndex = 0;
        this.detailTabPage.Anchor = AnchorStyles.None;
        this.detailTabPage.Controls.Add(this.detailPage);
        this.detailTabPage.Key = StringDecoder.Decode("ᒰᓎᓗᓎᓛᓊᓕᒹᓊᓐᓎ");
        this.detailTabPage.Location = new System.Drawing.Point(0, 22);
        this.detailTabPage.Name = "fileItemPageTabItem";
        this.detailTabPage.Size = new System.Drawing.Size(640, 316);
        this.detailTabPage.TabIndex = 0;
        this.detailTabPage.Text = "File Item";
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(640, 403);
        this.Controls.Add(this.tabPanel);
        this.Controls.Add(this.leftDock);
        this.Controls.Add(this.rightDock);
        this.Controls.Add(this.topDock);
        this.Controls.Add(this.bottomDock);
        this.Controls.Add(this.statusBarControl);
        this.MinimumSize = new System.Drawing.Size(568, 440);
        this.Name = "ContainerBaseControlForm";
        this.Text = "ContainerBaseControlForm";
        ((System.ComponentModel.ISupportInitialize)(this.toolbarManager)).EndInit();
        this.tabPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.tabStripControl)).EndInit();
        this.tabStripControl.ResumeLayout(false);
        this.detailTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    static InformationForm() {
        // Built once for the type and shared by every InformationForm. Null is passed for both
        // later arguments.
        CommandRouter = new AttributeCommandRouter(typeof(InformationForm), null, null);
    }
    public class InformationFormPageBase : DetailRecordController {
        /// <summary>
        /// Valid only after InformationForm has been set to a InformationForm; otherwise the cast
        /// fails or returns null.
        /// </summary>
        protected global::InformationForm DetailSyncEnabled() {
            return (global::InformationForm)InformationForm;
        }
        protected FileItemRecordWithDefaults TypedInformationForm() {
            // Casts the owning form's Record, so it fails the same way as DetailSyncEnabled until
            // the form is set.
            return (FileItemRecordWithDefaults)DetailSyncEnabled().Record;
        }
        public InformationFormPageBase() {
        }
    }
    private static AttributeCommandRouter CommandRouter;
    private System.ComponentModel.IContainer components;
    private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBarControl;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarManager;
    private System.Windows.Forms.Panel tabPanel;
    private FileItemPage detailPage;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDock;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDock;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDock;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDock;
    private ActiproSoftware.UIStudio.TabStrip.TabStrip tabStripControl;
    private ActiproSoftware.UIStudio.TabStrip.TabStripPage detailTabPage;
}

/// <summary>
/// Page of the file item information form: title, location, folder, description, keywords,
/// categories, review date and whether the file needs purging.
/// </summary>
public class FileItemPage : InformationForm.InformationFormPageBase
{
	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.TextBox titleTextBox;
	private System.Windows.Forms.Label locationLabel;
	private System.Windows.Forms.TextBox locationTextBox;
	private System.Windows.Forms.Label folderLabel;
	private System.Windows.Forms.TextBox folderTextBox;
	private System.Windows.Forms.Label keywordsLabel;
	private System.Windows.Forms.TextBox keywordsTextBox;
	private System.Windows.Forms.Label categoriesLabel;
	private System.Windows.Forms.TextBox categoriesTextBox;
	private System.Windows.Forms.Label reviewDateLabel;
	private DatePicker reviewDatePicker;
	private System.Windows.Forms.CheckBox purgeCheckBox;
	private System.Windows.Forms.Label descriptionLabel;
	private System.Windows.Forms.TextBox descriptionTextBox;

	public FileItemPage()
	{
		InitializeComponent();
	}

	protected override void LoadData(bool setOldValues)
	{
		// The base load runs first. Each field is then copied from the record into its editor.
		base.LoadData(setOldValues);

		FileItemRecordWithDefaults file = TypedInformationForm();
		titleTextBox.Text = file.Title;
		locationTextBox.Text = file.Location;
		folderTextBox.Text = file.Folder;
		keywordsTextBox.Text = file.Keywords;
		categoriesTextBox.Text = file.Categories;
		// Passes the HasReviewDate flag along with the date, so a record without a review date
		// loads as having no date.
		reviewDatePicker.SetDate(file.ReviewDate, file.HasReviewDate);
		purgeCheckBox.Checked = file.NeedsPurging;
		descriptionTextBox.Text = file.Description;
	}

	protected override void SaveData()
	{
		base.SaveData();

		FileItemRecordWithDefaults file = TypedInformationForm();
		file.Title = titleTextBox.Text;
		file.Location = locationTextBox.Text;
		file.Folder = folderTextBox.Text;
		file.Keywords = keywordsTextBox.Text;
		file.Categories = categoriesTextBox.Text;
		// When the picker has no date, ReviewDate is left as it was and not overwritten.
		if (reviewDatePicker.HasDate)
			file.ReviewDate = reviewDatePicker.GetDate(file.ReviewDate);
		file.NeedsPurging = purgeCheckBox.Checked;
		file.Description = descriptionTextBox.Text;
	}

	/// <summary>
	/// The title entered on this page (the form's caption).
	/// </summary>
	public new string DetailSyncEnabled()
	{
		// Hides the base method of the same name. UpdateCaption calls it through the
		// FileItemPage-typed field, so it gets this text.
		return titleTextBox.Text;
	}

	private void AddRow(Label label, Control editor, string text, int top, int height)
	{
		// Labels sit 3 pixels below their editor's top. For example, top 36 puts the label at (8,
		// 39) and the editor at (112, 36).
		label.Location = new System.Drawing.Point(8, top + 3);
		label.Size = new System.Drawing.Size(100, 16);
		label.Text = text;
		// The editor keeps its left edge and stretches to the right as the page widens.
		editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		editor.Location = new System.Drawing.Point(112, top);
		editor.Size = new System.Drawing.Size(512, height);
		this.Controls.Add(label);
		this.Controls.Add(editor);
	}

	/// <summary>
	/// Rows start 28 pixels apart from top 8. The review date and purge checkbox share row 148.
	/// </summary>
	private void InitializeComponent()
	{
		this.titleLabel = new System.Windows.Forms.Label();
		this.titleTextBox = new System.Windows.Forms.TextBox();
		this.locationLabel = new System.Windows.Forms.Label();
		this.locationTextBox = new System.Windows.Forms.TextBox();
		this.folderLabel = new System.Windows.Forms.Label();
		this.folderTextBox = new System.Windows.Forms.TextBox();
		this.keywordsLabel = new System.Windows.Forms.Label();
		this.keywordsTextBox = new System.Windows.Forms.TextBox();
		this.categoriesLabel = new System.Windows.Forms.Label();
		this.categoriesTextBox = new System.Windows.Forms.TextBox();
		this.reviewDateLabel = new System.Windows.Forms.Label();
		this.reviewDatePicker = new DatePicker();
		this.purgeCheckBox = new System.Windows.Forms.CheckBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.descriptionTextBox = new System.Windows.Forms.TextBox();
		this.SuspendLayout();
		AddRow(this.titleLabel, this.titleTextBox, "Title:", 8, 20);
		AddRow(this.locationLabel, this.locationTextBox, "Location:", 36, 20);
		AddRow(this.folderLabel, this.folderTextBox, "Folder:", 64, 20);
		AddRow(this.keywordsLabel, this.keywordsTextBox, "Keywords:", 92, 20);
		AddRow(this.categoriesLabel, this.categoriesTextBox, "Categories:", 120, 20);
		this.reviewDateLabel.Location = new System.Drawing.Point(8, 151);
		this.reviewDateLabel.Size = new System.Drawing.Size(100, 16);
		this.reviewDateLabel.Text = "Review date:";
		this.reviewDatePicker.Location = new System.Drawing.Point(112, 148);
		this.reviewDatePicker.Size = new System.Drawing.Size(120, 21);
		this.purgeCheckBox.Location = new System.Drawing.Point(248, 148);
		this.purgeCheckBox.Size = new System.Drawing.Size(200, 20);
		this.purgeCheckBox.Text = "Needs purging";
		this.Controls.Add(this.reviewDateLabel);
		this.Controls.Add(this.reviewDatePicker);
		this.Controls.Add(this.purgeCheckBox);
		AddRow(this.descriptionLabel, this.descriptionTextBox, "Description:", 176, 120);
		this.descriptionTextBox.Multiline = true;
		this.descriptionTextBox.ScrollBars = ScrollBars.Vertical;
		this.descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.Size = new System.Drawing.Size(640, 316);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
