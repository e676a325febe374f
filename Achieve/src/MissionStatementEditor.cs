/*
 * Edits the mission statement of the form's ResultArea record in a rich notes editor and shows
 * that result area's Principle records in a grid. The constructor stacks two panels vertically
 * with a Springer layout manager. InitializeControls registers the grid. LoadData copies the
 * mission text into the editor and, on the primary load only, binds the grid to filtered
 * principles. SaveData writes the text back and pushes the grid's edits, and opening a grid row
 * edits that principle in a dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Dalriza.Common.Layout;
using Dalriza.Record;

public class MissionStatementEditor : RecordDetailForm.OwnerFormInformation {

    private System.ComponentModel.IContainer components = null;
    private Dalriza.Common.Layout.Springer m_layoutManager;
    private PrincipleList m_recordSource;
    private System.Windows.Forms.Label m_missionLabel;
    private RichNotesEditor m_contentTextBox;
    private System.Windows.Forms.Panel m_upperPanel;
    private System.Windows.Forms.Panel rightDockArea;
    private RecordGrid m_resultAreaGrid;
    private System.Windows.Forms.Label m_resultAreaLabel;
    private System.Windows.Forms.Panel topDockArea;

    public MissionStatementEditor() {
    
        // This call is required by the Windows Form Designer.
        InitializeComponent();

        // Create the Layout Manager
        m_layoutManager = new Dalriza.Common.Layout.Springer( components );
        m_layoutManager.ContainerControl = this;
        m_layoutManager.Orientation = SpringerOrientation.Vertical;
        // The second argument weights each panel in the vertical layout, so the grid panel gets
        // 2.0 against 1.5 for the mission panel.
        m_layoutManager.AddControl( m_upperPanel, 1.5 );
        m_layoutManager.AddControl( rightDockArea, 2.0 );
    }

    protected override void InitializeControls() {
        base.InitializeControls();
        
        // register our record grid
        RegisterRecordGrid( m_resultAreaGrid );
    }

    /// <summary>
    /// The mission text is reloaded on every call, but the grid's record source is built only when
    /// primary is true, so the principle list is not rebuilt on later loads.
    /// </summary>
    protected override void LoadData(bool primary) {
        base.LoadData(primary);

        // grab the record of this form, we'll need it
        ResultArea resultArea = TypedInformationForm;

        // load the mission statement
        m_contentTextBox.Content = resultArea.MissionStatement;

        // if this is the primary form...
        if ( primary == true ) {
            // set up our filtering in the database
            ClonedDatabaseConnection().Principles.LoadRecords(CurrentDocument().GetDatabase().Principles, DetailRecordSelectCriteria());
            // Principles are first copied from the document's database into the cloned connection,
            // limited by the detail criteria, and the grid list is then built over that cloned
            // table.
            RegisterRecordTable(ClonedDatabaseConnection().Principles);
            m_recordSource = new PrincipleList( ClonedDatabaseConnection(), DetailRecordSelectCriteria() );
            // Passing the current record id limits the grid to principles that belong to this
            // result area.
            m_recordSource.FilterOnResultAreaId( CurrentRecordId() );
            m_resultAreaGrid.SetDataSource( m_recordSource );
            m_resultAreaGrid.ApplyGridLayout( CurrentDocument().GetGridLayout( 210L ) );
        }
    }

    /// <summary>
    /// The editor's text goes back to the record before the grid's pending edits are committed.
    /// </summary>
    protected override void SaveData() {
        base.SaveData();

        // save our data
        TypedInformationForm.MissionStatement = m_contentTextBox.Content;

        // update grids 
        m_resultAreaGrid.UpdateData();
    }

    protected override bool ValidateData() {
        if ( !base.ValidateData() ) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only rows from the principle grid are handled; the dialog's values reach the record only
    /// when it returns OK, and the grid is then refreshed to show them.
    /// </summary>
    protected override void OnGridRowOpen( RecordGrid grid, Infragistics.Win.UltraWinGrid.UltraGridRow row ) {
        if ( grid == m_resultAreaGrid ) {
            PrincipleRecord record = (PrincipleRecord)m_resultAreaGrid.GetRecord( row );
            if ( record != null ) {
                using ( ItemEditDialog dialog = new ItemEditDialog() ) {
                    dialog.PopulateFields( record );
                    if ( AppInfo.ShowDialog( dialog, null ) == DialogResult.OK ) {
                        dialog.ApplyToItem( record );
                        m_resultAreaGrid.Refresh();
                    }
                }
            }
        }
    }

    protected override void Dispose( bool disposing ) {
        if ( disposing && ( components != null ) ) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer Generated Code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.m_missionLabel = new System.Windows.Forms.Label();
        this.m_contentTextBox = new RichNotesEditor();
        this.m_upperPanel = new System.Windows.Forms.Panel();
        this.rightDockArea = new System.Windows.Forms.Panel();
        this.m_resultAreaGrid = new RecordGrid();
        this.m_resultAreaLabel = new System.Windows.Forms.Label();
        this.topDockArea = new System.Windows.Forms.Panel();
        this.m_upperPanel.SuspendLayout();
        this.rightDockArea.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_resultAreaGrid)).BeginInit();
        this.topDockArea.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_missionLabel
        // 
        this.m_missionLabel.Location = new System.Drawing.Point(8, 8);
        this.m_missionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.m_missionLabel.Size = new System.Drawing.Size(48, 23);
        StatusBarHelper.SetStatusBarText(this.m_missionLabel, "");
        this.m_missionLabel.TabIndex = 0;
        this.m_missionLabel.Text = StringDecoder.Decode("ᒏᒶᓒᓜᓜᓒᓘᓗᒣ");
        this.m_missionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_contentTextBox
        // 
        m_contentTextBox.AcceptsTab = false;
        this.m_contentTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this.m_contentTextBox.AutoScroll = true;
        this.m_contentTextBox.AutoExpand = true;
        m_contentTextBox.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
        this.m_contentTextBox.Font = new System.Drawing.Font(StringDecoder.Decode("ᒪᓛᓒᓊᓕ"), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.m_contentTextBox.Location = new System.Drawing.Point(2, 2);
        this.m_contentTextBox.Name = StringDecoder.Decode("ᓖᒶᓒᓜᓜᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
        this.m_contentTextBox.Size = new System.Drawing.Size(437, 85);
        StatusBarHelper.SetStatusBarText(this.m_contentTextBox, StringDecoder.Decode("ᒶᓒᓜᓜᓒᓘᓗᒉᓜᓝᓊᓝᓎᓖᓎᓗᓝᒉᓏᓘᓛᒉᓝᓑᓎᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊ"));
        this.m_contentTextBox.TabIndex = 1;
        // 
        // m_upperPanel
        // 
        this.m_upperPanel.Controls.Add(this.topDockArea);
        this.m_upperPanel.Controls.Add(this.m_missionLabel);
        this.m_upperPanel.Location = new System.Drawing.Point(0, 0);
        this.m_upperPanel.Name = StringDecoder.Decode("ᓖᒶᓒᓜᓜᓒᓘᓗᒹᓊᓗᓎᓕ");
        this.m_upperPanel.Size = new System.Drawing.Size(456, 128);
        StatusBarHelper.SetStatusBarText(this.m_upperPanel, "");
        this.m_upperPanel.TabIndex = 0;
        // 
        // rightDockArea
        // 
        this.rightDockArea.Controls.Add(this.m_resultAreaGrid);
        this.rightDockArea.Controls.Add(this.m_resultAreaLabel);
        this.rightDockArea.Location = new System.Drawing.Point(0, 144);
        this.rightDockArea.Name = StringDecoder.Decode("ᓖᒰᓞᓒᓍᓒᓗᓐᒹᓛᓒᓗᓌᓒᓙᓕᓎᓜᒹᓊᓗᓎᓕ");
        this.rightDockArea.Size = new System.Drawing.Size(456, 136);
        StatusBarHelper.SetStatusBarText(this.rightDockArea, "");
        this.rightDockArea.TabIndex = 1;
        // 
        // m_resultAreaGrid
        // 
        this.m_resultAreaGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this.m_resultAreaGrid.SetAutoSizing(true);
        this.m_resultAreaGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
        this.m_resultAreaGrid.SetHintText(StringDecoder.Decode("ᒰᓞᓒᓍᓒᓗᓐᒉᒹᓛᓒᓗᓌᓒᓙᓕᓎᓜᒉᒥᒹᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓊᒉᓗᓎᓠᒉᓛᓘᓠᒧ"));
        this.m_resultAreaGrid.Location = new System.Drawing.Point(8, 24);
        this.m_resultAreaGrid.Name = StringDecoder.Decode("ᓖᒰᓞᓒᓍᓒᓗᓐᒹᓛᓒᓗᓌᓒᓙᓕᓎᓜᒰᓛᓒᓍ");
        this.m_resultAreaGrid.SetCaption(StringDecoder.Decode("ᒰᓞᓒᓍᓒᓗᓐᒉᒹᓛᓒᓗᓌᓒᓙᓕᓎᓜ"));
        this.m_resultAreaGrid.SetAllowSort(true);
        this.m_resultAreaGrid.SetAutoSizing(true);
        this.m_resultAreaGrid.Size = new System.Drawing.Size(440, 104);
        StatusBarHelper.SetStatusBarText(this.m_resultAreaGrid, StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓒᓣᓎᓍᒉᒰᓞᓒᓍᓒᓗᓐᒉᒹᓛᓒᓗᓌᓒᓙᓕᓎᓜᒉᓏᓘᓛᒉᓝᓑᓎᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊ"));
        this.m_resultAreaGrid.SyncWithCurrencyManager = false;
        this.m_resultAreaGrid.TabIndex = 1;
        this.m_resultAreaGrid.Text = StringDecoder.Decode("ᒰᓞᓒᓍᓒᓗᓐᒉᒹᓛᓒᓗᓌᓒᓙᓕᓎᓜ");
        // 
        // m_resultAreaLabel
        // 
        this.m_resultAreaLabel.Location = new System.Drawing.Point(8, 8);
        this.m_resultAreaLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
        StatusBarHelper.SetStatusBarText(this.m_resultAreaLabel, "");
        this.m_resultAreaLabel.TabIndex = 0;
        this.m_resultAreaLabel.Text = StringDecoder.Decode("ᒏᒰᓞᓒᓍᓒᓗᓐᒉᒹᓛᓒᓗᓌᓒᓙᓕᓎᓜᒣ");
        // 
        // topDockArea
        // 
        this.topDockArea.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
        this.topDockArea.BackColor = System.Drawing.SystemColors.Window;
        this.topDockArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.topDockArea.Controls.Add(this.m_contentTextBox);
        this.topDockArea.Location = new System.Drawing.Point(8, 32);
        this.topDockArea.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᒮᓍᓒᓝᓘᓛᒹᓊᓗᓎᓕ");
        this.topDockArea.Size = new System.Drawing.Size(440, 88);
        StatusBarHelper.SetStatusBarText(this.topDockArea, "");
        this.topDockArea.TabIndex = 1;
        // 
        // MissionStatementEditor
        // 
        this.Controls.Add(this.m_upperPanel);
        this.Controls.Add(this.rightDockArea);
        this.Name = StringDecoder.Decode("ᒻᒪᒲᒶᓒᓜᓜᓒᓘᓗᒹᓊᓐᓎ");
        this.Size = new System.Drawing.Size(456, 384);
        StatusBarHelper.SetStatusBarText(this, "");
        this.m_upperPanel.ResumeLayout(false);
        this.rightDockArea.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_resultAreaGrid)).EndInit();
        this.topDockArea.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
