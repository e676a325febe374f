/*
 * Shows the wishes of one result area in four grids laid out in a two-by-two arrangement, one grid
 * for each MotivationType. The constructor nests Springer layouts: a vertical one splits the form
 * into top and bottom panels, and a horizontal one inside each splits it into two quadrants.
 * LoadData, when on, copies wishes from the document's database into the cloned connection and
 * registers that table. It then gives each grid its own MotivationRecordSource, filtered on the
 * current record's id and on one type. SaveData saves the base data first and then asks every grid
 * to push its edits.
 */
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Dalriza.Common.Layout;
using Dalriza.Achieve.DGP;

/// <summary>
/// Form used to view and edit the motivations of a Result Area
/// </summary>
public partial class MotivationGridForm : RecordDetailForm.OwnerFormInformation
{
    #region Constructor

    /// <summary>
    /// Present a form to view and edit a Result Area
    /// </summary>
    public MotivationGridForm() : base()
    {
        // The panels must exist before the layouts below can attach to them and add them.
        InitializeComponent();

        //Create the top layout
        mainLayout = new Springer(components);
        // The vertical layout splits the form into top and bottom halves of equal weight (1.0
        // each), so they share the height evenly.
        mainLayout.ContainerControl = this;
        mainLayout.Orientation = SpringerOrientation.Vertical;
        mainLayout.AddControl(topPanel, 1.0);
        mainLayout.AddControl(bottomPanel, 1.0);

        //Upper Section layout
        topLayout = new Springer(components);
        // The top half is split horizontally into two equal quadrants, and the bottom half below
        // does the same.
        topLayout.ContainerControl = topPanel;
        topLayout.Orientation = SpringerOrientation.Horizontal;
        topLayout.AddControl(leftTopPanel, 1.0);
        topLayout.AddControl(rightTopPanel, 1.0);

        //Lower Section Layout
        bottomLayout = new Springer(components);
        bottomLayout.ContainerControl = bottomPanel;
        bottomLayout.Orientation = SpringerOrientation.Horizontal;
        bottomLayout.AddControl(leftBottomPanel, 1.0);
        bottomLayout.AddControl(rightBottomPanel, 1.0);
    }
    #endregion

    #region Control Initialization
    /// <summary>
    /// Allows the form to initialize just about any machinery it may 
    /// need or ought
    /// </summary>
    protected override void InitializeControls() 
    {
        // The base setup runs first, and then each quadrant grid is registered with the form.
        base.InitializeControls();
        // Every grid must be registered here before LoadData gives it a data source.
        RegisterRecordGrid(leftTopGrid);
        RegisterRecordGrid(rightTopGrid);
        RegisterRecordGrid(leftBottomGrid);
        RegisterRecordGrid(rightBottomGrid);
    }
    #endregion 	

    #region Load & Unload

    /// <summary>
    /// Have the form load its data from the search form to the gui
    /// </summary>
    protected override void LoadData(bool on)
    {
        // The base form loads first, and the quadrant grids are only set up when loading is
        // switched on.
        base.LoadData(on);
        ResultArea resultArea = TypedInformationForm;
        //Have the form load its data
        //
        if (on)
        {
            // All four sources read from this cloned Wishes table, not from the document's own
            // table.
            ClonedDatabaseConnection().Wishes.LoadRecords(CurrentDocument().GetDatabase().Wishes, DetailRecordSelectCriteria());
            // The merge must run before the table is registered, so the registered table already
            // holds the rows copied from the start database.
            RegisterRecordTable(ClonedDatabaseConnection().Wishes);
            // The same cloned table is registered as the detail record type for 29.
            RegisterDetailRecordType(29, ClonedDatabaseConnection().Wishes);

            // Each quadrant gets its own source with the same selection criteria, narrowed to the
            // current result area and to one want/have combination.
            wantNotHaveSource = new MotivationRecordSource(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
            // TypedInformationForm is a ResultArea, so the form's current record id is used as the
            // result-area filter.
            wantNotHaveSource.FilterOnResultAreaId(CurrentRecordId());
            wantNotHaveSource.FilterOnType(true, MotivationType.WantAndDontHave);
            // Quadrant mapping: left top is WantAndDontHave, left bottom is WantAndHave, right top
            // is DontWantAndHave, and right bottom is DontWantAndDontHave. A grid's place
            // therefore decides which type its rows have.
            leftTopGrid.SetDataSource(wantNotHaveSource);
            // All four grids use the same start setting as their initial filter.
            leftTopGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(220L));

            wantAndHaveSource = new MotivationRecordSource(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
            wantAndHaveSource.FilterOnResultAreaId(CurrentRecordId());
            wantAndHaveSource.FilterOnType(true, MotivationType.WantAndHave);
            leftBottomGrid.SetDataSource(wantAndHaveSource);
            leftBottomGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(220L));

            notWantAndHaveSource = new MotivationRecordSource(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
            notWantAndHaveSource.FilterOnResultAreaId(CurrentRecordId());
            notWantAndHaveSource.FilterOnType(true, MotivationType.DontWantAndHave);
            rightTopGrid.SetDataSource(notWantAndHaveSource);
            rightTopGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(220L));

            notWantNotHaveSource = new MotivationRecordSource(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
            notWantNotHaveSource.FilterOnResultAreaId(CurrentRecordId());
            notWantNotHaveSource.FilterOnType(true, MotivationType.DontWantAndDontHave);
            rightBottomGrid.SetDataSource(notWantNotHaveSource);
            rightBottomGrid.ApplyGridLayout(CurrentDocument().GetGridLayout(220L));
        }
    }
    #endregion

    #region Save, Validate
    /// <summary>
    /// Save the data of the form and of its grids.
    /// </summary>
    protected override void SaveData()
    {
        // The base data is saved before the four grids push their own edits.
        base.SaveData();

        //
        // Update our grids.
        //
        leftTopGrid.UpdateData();
        // Grids are updated in the same order they were registered in InitializeControls.
        rightTopGrid.UpdateData();
        leftBottomGrid.UpdateData();
        rightBottomGrid.UpdateData();
        return;
    }

    /// <summary>
    /// Allow the form to validate it's data.
    /// </summary>
    /// <returns>'TRUE' if all is well.</returns>
    protected override bool ValidateData()
    {
        // This adds no checks of its own, so only the base validation decides.
        if (!base.ValidateData()) return (false);
        return (true);
    }
    #endregion

    #region Dispose & Clean-Up
    /// <summary>
    /// Dispose of the resources if we did not get a normal shutdown.
    /// </summary>
    protected override void Dispose(bool on)
    {
        // on is the usual disposing flag, and the base dispose runs in both cases.
        if (on)
        {
            // The components container is disposed only on an explicit dispose, never from
            // finalization.
            if (components != null) components.Dispose();
        }
        base.Dispose(on);
    }
    #endregion

    #region Designer generated code
    /// <summary>
    /// Each quadrant panel holds a label at y=8 and a grid at y=32 anchored on all four sides, so
    /// the grid grows when Springer resizes its panel. Tab moves from a grid's last cell to the
    /// next control.
    /// </summary>
    private void InitializeComponent()
    {
        topPanel = new System.Windows.Forms.Panel();
        rightTopPanel = new System.Windows.Forms.Panel();
        rightTopGrid = new RecordGrid();
        rightTopLabel = new System.Windows.Forms.Label();
        leftTopPanel = new System.Windows.Forms.Panel();
        leftTopGrid = new RecordGrid();
        leftTopLabel = new System.Windows.Forms.Label();
        bottomPanel = new System.Windows.Forms.Panel();
        rightBottomPanel = new System.Windows.Forms.Panel();
        rightBottomGrid = new RecordGrid();
        rightBottomLabel = new System.Windows.Forms.Label();
        leftBottomPanel = new System.Windows.Forms.Panel();
        leftBottomGrid = new RecordGrid();
        leftBottomLabel = new System.Windows.Forms.Label();
        topPanel.SuspendLayout();
        rightTopPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(rightTopGrid)).BeginInit();
        leftTopPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(leftTopGrid)).BeginInit();
        bottomPanel.SuspendLayout();
        rightBottomPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(rightBottomGrid)).BeginInit();
        leftBottomPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(leftBottomGrid)).BeginInit();
        SuspendLayout();
        // 
        // topPanel
        // 
        topPanel.Controls.Add(leftTopPanel);
        topPanel.Controls.Add(rightTopPanel);
        topPanel.Location = new System.Drawing.Point(0, 0);
        topPanel.Name = "upperPanel";
        topPanel.Size = new System.Drawing.Size(520, 136);
        StatusBarHelper.SetStatusBarText(topPanel, "");
        topPanel.TabIndex = 0;
        // 
        // rightTopPanel
        // 
        rightTopPanel.Controls.Add(rightTopGrid);
        rightTopPanel.Controls.Add(rightTopLabel);
        rightTopPanel.Location = new System.Drawing.Point(240, 8);
        rightTopPanel.Name = "crRefPanel";
        rightTopPanel.Size = new System.Drawing.Size(264, 120);
        StatusBarHelper.SetStatusBarText(rightTopPanel, "");
        rightTopPanel.TabIndex = 1;
        // 
        // rightTopGrid
        // 
        rightTopGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        rightTopGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
        rightTopGrid.SetHintText(StringDecoder.Decode("ᒭᓘᓗᒐᓝᒉᓀᓊᓗᓝᒉᒪᓗᓍᒉᒱᓊᓟᓎᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓘᓠᒒ"));
        rightTopGrid.Location = new System.Drawing.Point(8, 32);
        rightTopGrid.Name = "dontWantAndHaveMotivationGrid";
        rightTopGrid.SetCaption(StringDecoder.Decode("ᒭᓘᓗᒐᓝᒉᓀᓊᓗᓝᒉᒪᓗᓍᒉᒱᓊᓟᓎ"));
        rightTopGrid.SetAllowSort(true);
        rightTopGrid.SetShowRecordNumbers(true);
        rightTopGrid.Size = new System.Drawing.Size(248, 80);
        StatusBarHelper.SetStatusBarText(rightTopGrid, StringDecoder.Decode("ᒽᓑᓒᓗᓐᓜᒉᓢᓘᓞᒉᓑᓊᓟᓎᒉᓋᓞᓝᒉᓍᓘᓗᒐᓝᒉᓠᓊᓗᓝᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓊᒉᓗᓎᓠᒉᓛᓘᓠᒒ"));
        rightTopGrid.TabIndex = 1;
        rightTopGrid.Text = "dontWantAndHaveMotivationGrid";
        // 
        // rightTopLabel
        // 
        rightTopLabel.Location = new System.Drawing.Point(8, 8);
        rightTopLabel.Name = "dontWantAndHaveMotivationLabel";
        rightTopLabel.Size = new System.Drawing.Size(120, 23);
        StatusBarHelper.SetStatusBarText(rightTopLabel, "");
        rightTopLabel.TabIndex = 0;
        rightTopLabel.Text = "Don't Want; Have";
        rightTopLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // leftTopPanel
        // 
        leftTopPanel.Controls.Add(leftTopGrid);
        leftTopPanel.Controls.Add(leftTopLabel);
        leftTopPanel.Location = new System.Drawing.Point(0, 8);
        leftTopPanel.Name = "wantAndDontHaveMotivationPanel";
        leftTopPanel.Size = new System.Drawing.Size(232, 120);
        StatusBarHelper.SetStatusBarText(leftTopPanel, "");
        leftTopPanel.TabIndex = 0;
        // 
        // leftTopGrid
        // 
        leftTopGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        leftTopGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
        leftTopGrid.SetHintText(StringDecoder.Decode("ᓀᓊᓗᓝᒉᓊᓗᓍᒉᒭᓘᓗᒐᓝᒉᒱᓊᓟᓎᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓘᓠᒒ"));
        leftTopGrid.Location = new System.Drawing.Point(8, 32);
        leftTopGrid.Name = "wantAndDontHaveMotivationGrid";
        leftTopGrid.SetCaption(StringDecoder.Decode("ᓀᓊᓗᓝᒉᓊᓗᓍᒉᒭᓘᓗᒐᓝᒉᒱᓊᓟᓎ"));
        leftTopGrid.SetAllowSort(true);
        leftTopGrid.SetShowRecordNumbers(true);
        leftTopGrid.Size = new System.Drawing.Size(216, 80);
        StatusBarHelper.SetStatusBarText(leftTopGrid, StringDecoder.Decode("ᒽᓑᓒᓗᓐᓜᒉᓢᓘᓞᒉᓠᓊᓗᓝᒉᓊᓗᓍᒉᓍᓘᓗᒐᓝᒉᓑᓊᓟᓎᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓊᒉᓗᓎᓠᒉᓛᓘᓠᒒ"));
        leftTopGrid.TabIndex = 1;
        leftTopGrid.Text = "wantAndDontHaveMotivationGrid";
        // 
        // leftTopLabel
        // 
        leftTopLabel.Location = new System.Drawing.Point(8, 8);
        leftTopLabel.Name = "wantAndDontHaveMotivationLabel";
        leftTopLabel.Size = new System.Drawing.Size(120, 23);
        StatusBarHelper.SetStatusBarText(leftTopLabel, "");
        leftTopLabel.TabIndex = 0;
        leftTopLabel.Text = "Want; Don't Have";
        leftTopLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // bottomPanel
        // 
        bottomPanel.Controls.Add(rightBottomPanel);
        bottomPanel.Controls.Add(leftBottomPanel);
        bottomPanel.Location = new System.Drawing.Point(0, 160);
        bottomPanel.Name = "lowerPanel";
        bottomPanel.Size = new System.Drawing.Size(520, 144);
        StatusBarHelper.SetStatusBarText(bottomPanel, "");
        bottomPanel.TabIndex = 1;
        // 
        // rightBottomPanel
        // 
        rightBottomPanel.Controls.Add(rightBottomGrid);
        rightBottomPanel.Controls.Add(rightBottomLabel);
        rightBottomPanel.Location = new System.Drawing.Point(240, 8);
        rightBottomPanel.Name = "dontWantAndDontHaveMotivationPanel";
        rightBottomPanel.Size = new System.Drawing.Size(264, 128);
        StatusBarHelper.SetStatusBarText(rightBottomPanel, "");
        rightBottomPanel.TabIndex = 1;
        // 
        // rightBottomGrid
        // 
        rightBottomGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        rightBottomGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
        rightBottomGrid.SetHintText(StringDecoder.Decode("ᓀᓊᓗᓝᒉᓝᓘᒉᒪᓟᓘᓒᓍᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓘᓠᒒ"));
        rightBottomGrid.Location = new System.Drawing.Point(8, 32);
        rightBottomGrid.Name = "dontWantAndDontHaveMotivationGrid";
        rightBottomGrid.SetCaption(StringDecoder.Decode("ᓀᓊᓗᓝᒉᓝᓘᒉᒪᓟᓘᓒᓍ"));
        rightBottomGrid.SetAllowSort(true);
        rightBottomGrid.SetShowRecordNumbers(true);
        rightBottomGrid.Size = new System.Drawing.Size(248, 88);
        StatusBarHelper.SetStatusBarText(rightBottomGrid, StringDecoder.Decode("ᒽᓑᓒᓗᓐᓜᒉᓢᓘᓞᒉᓍᓘᓗᒐᓝᒉᓑᓊᓟᓎᒉᓊᓗᓍᒉᓠᓊᓗᓝᒉᓝᓘᒉᓊᓟᓘᓒᓍᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓘᓠᒒ"));
        rightBottomGrid.TabIndex = 1;
        rightBottomGrid.Text = "dontWantAndDontHaveMotivationGrid";
        // 
        // rightBottomLabel
        // 
        rightBottomLabel.Location = new System.Drawing.Point(8, 8);
        rightBottomLabel.Name = "dontWantAndDontHaveMotivationLabel";
        rightBottomLabel.Size = new System.Drawing.Size(80, 23);
        StatusBarHelper.SetStatusBarText(rightBottomLabel, "");
        rightBottomLabel.TabIndex = 0;
        rightBottomLabel.Text = "Don't Want; Don't Have";
        rightBottomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // leftBottomPanel
        // 
        leftBottomPanel.Controls.Add(leftBottomGrid);
        leftBottomPanel.Controls.Add(leftBottomLabel);
        leftBottomPanel.Location = new System.Drawing.Point(0, 8);
        leftBottomPanel.Name = "dontWantAndHaveMotivationPanel";
        leftBottomPanel.Size = new System.Drawing.Size(232, 128);
        StatusBarHelper.SetStatusBarText(leftBottomPanel, "");
        leftBottomPanel.TabIndex = 0;
        // 
        // leftBottomGrid
        // 
        leftBottomGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        leftBottomGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
        leftBottomGrid.SetHintText(StringDecoder.Decode("ᓀᓊᓗᓝᒉᓊᓗᓍᒉᒱᓊᓟᓎᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓘᓠᒒ"));
        leftBottomGrid.Location = new System.Drawing.Point(8, 32);
        leftBottomGrid.Name = "wantAndHaveMotivationGrid";
        leftBottomGrid.SetCaption(StringDecoder.Decode("ᓀᓊᓗᓝᒉᓊᓗᓍᒉᒱᓊᓟᓎ"));
        leftBottomGrid.SetAllowSort(true);
        leftBottomGrid.SetShowRecordNumbers(true);
        leftBottomGrid.Size = new System.Drawing.Size(216, 88);
        StatusBarHelper.SetStatusBarText(leftBottomGrid, StringDecoder.Decode("ᒽᓑᓒᓗᓐᓜᒉᓢᓘᓞᒉᓠᓊᓗᓝᒕᒉᓊᓕᓛᓎᓊᓍᓢᒉᓑᓊᓟᓎᒕᒉᓊᓗᓍᒉᓖᓊᓢᒉᓠᓊᓗᓝᒉᓖᓘᓛᓎᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓛᓘᓠᒒ"));
        leftBottomGrid.TabIndex = 1;
        leftBottomGrid.Text = "wantAndHaveMotivationGrid";
        // 
        // leftBottomLabel
        // 
        leftBottomLabel.Location = new System.Drawing.Point(8, 8);
        leftBottomLabel.Name = "wantAndHaveMotivationLabel";
        leftBottomLabel.Size = new System.Drawing.Size(88, 23);
        StatusBarHelper.SetStatusBarText(leftBottomLabel, "");
        leftBottomLabel.TabIndex = 0;
        leftBottomLabel.Text = "Want; Have";
        leftBottomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // MotivationGridForm
        // 
        Controls.Add(topPanel);
        Controls.Add(bottomPanel);
        Name = "MotivationDetailForm";
        Size = new System.Drawing.Size(520, 304);
        StatusBarHelper.SetStatusBarText(this, "");
        topPanel.ResumeLayout(false);
        rightTopPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(rightTopGrid)).EndInit();
        leftTopPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(leftTopGrid)).EndInit();
        bottomPanel.ResumeLayout(false);
        rightBottomPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(rightBottomGrid)).EndInit();
        leftBottomPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(leftBottomGrid)).EndInit();
        ResumeLayout(false);

    }
    #endregion

    private System.ComponentModel.IContainer components = null;
    private Springer mainLayout;
    private Springer topLayout;
    private Springer bottomLayout;
    /// <summary>
    /// New sources are created on every LoadData(true) call. Each field holds the source its grid
    /// is currently bound to.
    /// </summary>
    private MotivationRecordSource wantNotHaveSource;
    private MotivationRecordSource wantAndHaveSource;
    private MotivationRecordSource notWantAndHaveSource;
    private MotivationRecordSource notWantNotHaveSource;
    private System.Windows.Forms.Panel topPanel;
    private System.Windows.Forms.Panel rightTopPanel;
    private RecordGrid rightTopGrid;
    private System.Windows.Forms.Label rightTopLabel;
    private System.Windows.Forms.Panel leftTopPanel;
    private RecordGrid leftTopGrid;
    private System.Windows.Forms.Label leftTopLabel;
    private System.Windows.Forms.Panel bottomPanel;
    private System.Windows.Forms.Panel rightBottomPanel;
    private RecordGrid rightBottomGrid;
    private System.Windows.Forms.Label rightBottomLabel;
    private System.Windows.Forms.Panel leftBottomPanel;
    private RecordGrid leftBottomGrid;
    private System.Windows.Forms.Label leftBottomLabel;
}
